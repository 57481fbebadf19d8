namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	public partial class LuckyMeerkatsAssetMap : AssetMap
	{
		/// <summary>
		/// Indexes into pAEComp_LuckyMeerkats of the meerkat compositions the pick-a-crate screen
		/// plays, as loaded by InitializeAssets.
		/// </summary>
		public readonly AnimIndexes Anim = new AnimIndexes();

		public class AnimIndexes
		{
			public readonly int MEERKAT_JUMP_ON_BRANCH = 9;		// Meerkat_Jumping_InHole
			public readonly int MEERKAT_JUMP_OUT_OF_BOX = 14;	// Meerkat_Jumping_out_box
			public readonly int MEERKAT_WALKING = 16;			// Meerkat_Walking
		}
	}
}
