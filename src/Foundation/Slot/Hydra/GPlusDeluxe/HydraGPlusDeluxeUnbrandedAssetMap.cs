namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
	/// <summary>
	/// The unbranded art of the GPlus Deluxe games ("HydraGPlusDeluxeHDUnbranded.unity3d", or the
	/// "Wide" bundle on the wide stage): the start button and the overlay shown while it is held.
	/// </summary>
	public class HydraGPlusDeluxeUnbrandedAssetMap : AssetMap
	{
		/// <summary>
		/// Both sprites sit at the middle of the stage and start hidden; the game fades them in and
		/// out around the click to start.
		/// </summary>
		public PhantomSprite pSprite_StartButton;
		public PhantomSprite pSprite_StartButtonOnClickOverlay;

		public HydraGPlusDeluxeUnbrandedAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			PhantomPoint pPoint_Center = new PhantomPoint(0.5f, 0.5f);
			pSprite_StartButton = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition("StartButtonAECompData"), pPoint_Center, 0f);
			pSprite_StartButtonOnClickOverlay = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("StartButtonOnClick"), pPoint_Center, 0f);
		}
	}
}
