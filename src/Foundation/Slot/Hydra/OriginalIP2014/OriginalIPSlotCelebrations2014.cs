namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014
{
	/// <summary>
	/// The celebrations of the 2014 games: those of the 2015 games, with a still texture in place of
	/// the animated label for each of the levels 6 to 9, shown at the point the game gives.
	/// </summary>
	public class OriginalIPSlotCelebrations2014 : OriginalIP2015.OriginalIPSlotCelebrations2015
	{
		public OriginalIPSlotCelebrations2014(bool showingCash) : base(showingCash)
		{
		}

		public void SetTextures(int iCelLevel, PhantomTexture texture, PhantomPoint midPoint)
		{
			pSprite_CelebrationAnims[iCelLevel] = new PhantomSprite();
			pSprite_CelebrationAnims[iCelLevel].CreateFromPhantomTexture(texture);
			pSprite_CelebrationAnims[iCelLevel].SetMidPosition(midPoint);
			pSprite_CelebrationAnims[iCelLevel].SetFadeLevel(0);
		}
	}
}
