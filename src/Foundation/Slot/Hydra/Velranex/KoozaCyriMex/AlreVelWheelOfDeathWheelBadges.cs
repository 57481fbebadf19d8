/*
 * Builds and drives two badge sprites from one composition: the primary uses it directly and the
 * secondary uses a clone, each tinted on layers 0 to 4. A badge shows either a free-games count
 * or, for the secondary badge only, a multiplier, chosen by enabling and disabling fixed layers.
 * The count is text in a font sprite that replaces layer 19, so the matching font setter must run
 * before the amount setter. Update and Draw handle the primary badge first, then the secondary.
 */
#pragma warning disable 109
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.KoozaCyriMex {
[global::Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
[global::Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[global::Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
public class AlreVelWheelOfDeathWheelBadges
{
	private PhantomSprite pSprite_PrimaryBadge;

	/// <summary>
	/// Stored and returned only; this class never reads the font coordinates itself.
	/// </summary>
	private int primaryBadgeFontCoord;

	private PhantomSprite pSprite_PrimaryFreeGamesFont;

	private AnimatingAEComposition primaryAEComp;

	private int primaryFreeGamesAmount;

	private PhantomSprite pSprite_SecondaryBadge;

	private int secondaryBadgeFontCoord;

	private PhantomSprite pSprite_SecondaryFreeGamesFont;

	private AnimatingAEComposition secondaryAEComp;

	private int secondaryFreeGamesAmount;

	public AlreVelWheelOfDeathWheelBadges(AnimatingAEComposition aEComp, PhantomColor color)
	{
		primaryAEComp = aEComp;
		primaryAEComp.SetColorForLayer(0, color);
		primaryAEComp.SetColorForLayer(1, color);
		primaryAEComp.SetColorForLayer(2, color);
		primaryAEComp.SetColorForLayer(3, color);
		primaryAEComp.SetColorForLayer(4, color);
		pSprite_PrimaryBadge = PhantomSpriteFactory.CreateAnimatingAECompSprite(primaryAEComp, default(PhantomPoint), 0f);
		// The secondary composition is tinted on its own after cloning, on the same five layers as
		// the primary.
		secondaryAEComp = aEComp.Clone();
		secondaryAEComp.SetColorForLayer(0, color);
		secondaryAEComp.SetColorForLayer(1, color);
		secondaryAEComp.SetColorForLayer(2, color);
		secondaryAEComp.SetColorForLayer(3, color);
		secondaryAEComp.SetColorForLayer(4, color);
		pSprite_SecondaryBadge = PhantomSpriteFactory.CreateAnimatingAECompSprite(secondaryAEComp, default(PhantomPoint), 0f);
	}

	/// <summary>
	/// pSprite_PrimaryFreeGamesFont is assigned only in SetPrimaryBadgeFreeGamesFont, so that must
	/// be called before this.
	/// </summary>
	public void SetPrimaryBadgeFreeGamesAmount(int nNumberOfFreeGames)
	{
		pSprite_PrimaryFreeGamesFont.SetText(nNumberOfFreeGames.ToString());
		AnimatingAEComposition aEComp = pSprite_PrimaryBadge.GetAEComp();
		// Count mode turns layers 13, 14 and 19 on, and layers 15 to 18, the multiplier layers,
		// off.
		aEComp.SetLayerDisabled(19, false);
		aEComp.SetLayerDisabled(13, false);
		aEComp.SetLayerDisabled(14, false);
		aEComp.SetLayerDisabled(16, true);
		aEComp.SetLayerDisabled(17, true);
		aEComp.SetLayerDisabled(18, true);
		aEComp.SetLayerDisabled(15, true);
		primaryFreeGamesAmount = nNumberOfFreeGames;
	}

	/// <summary>
	/// Multiplier mode hides the count layers 13, 14 and 19 and shows 15, then exactly one of 16,
	/// 17, 18. For example, multiplier 3 enables 17 and disables 16 and 18. Any value other than 2,
	/// 3 or 4 leaves 16 to 18 as they were. The stored amount and font text are untouched.
	/// </summary>
	public void SetSecondaryBadgeMultiplier(int multiplier)
	{
		AnimatingAEComposition aEComp = pSprite_SecondaryBadge.GetAEComp();
		aEComp.SetLayerDisabled(19, true);
		aEComp.SetLayerDisabled(13, true);
		aEComp.SetLayerDisabled(14, true);
		aEComp.SetLayerDisabled(15, false);
		switch (multiplier)
		{
		case 2:
			aEComp.SetLayerDisabled(16, false);
			aEComp.SetLayerDisabled(17, true);
			aEComp.SetLayerDisabled(18, true);
			break;
		case 3:
			aEComp.SetLayerDisabled(16, true);
			aEComp.SetLayerDisabled(17, false);
			aEComp.SetLayerDisabled(18, true);
			break;
		case 4:
			aEComp.SetLayerDisabled(16, true);
			aEComp.SetLayerDisabled(17, true);
			aEComp.SetLayerDisabled(18, false);
			break;
		}
	}

	/// <summary>
	/// Same layer settings as the primary count mode, which also switches the secondary badge back
	/// from multiplier mode.
	/// </summary>
	public void SetSecondaryBadgeFreeGamesAmount(int nNumberOfFreeGames)
	{
		pSprite_SecondaryFreeGamesFont.SetText(nNumberOfFreeGames.ToString());
		AnimatingAEComposition aEComp = pSprite_SecondaryBadge.GetAEComp();
		aEComp.SetLayerDisabled(19, false);
		aEComp.SetLayerDisabled(13, false);
		aEComp.SetLayerDisabled(14, false);
		aEComp.SetLayerDisabled(16, true);
		aEComp.SetLayerDisabled(17, true);
		aEComp.SetLayerDisabled(18, true);
		aEComp.SetLayerDisabled(15, true);
		secondaryFreeGamesAmount = nNumberOfFreeGames;
	}

	public PhantomSprite GetPrimaryBadgeSprite()
	{
		return pSprite_PrimaryBadge;
	}

	public void SetPrimaryBadgeMidpoint(PhantomPoint coord)
	{
		pSprite_PrimaryBadge.SetMidPosition(coord);
	}

	public PhantomPoint GetPrimaryBadgeMidpoint()
	{
		return pSprite_PrimaryBadge.GetMidPosition();
	}

	public void SetPrimaryBadgeFontCoord(int coord)
	{
		primaryBadgeFontCoord = coord;
	}

	public int GetPrimaryBadgeFontCoord()
	{
		return primaryBadgeFontCoord;
	}

	public void SetPrimaryBadgeFreeGamesFont(PhantomSprite fontSprite)
	{
		pSprite_PrimaryFreeGamesFont = fontSprite;
		// Layer 19 now draws the font sprite, which is why the amount setters toggle layer 19 to
		// show the count.
		pSprite_PrimaryBadge.GetAEComp().ReplaceLayerWithPhantomSprite(19, pSprite_PrimaryFreeGamesFont, false);
	}

	public int GetPrimaryFreeGamesAmount()
	{
		return primaryFreeGamesAmount;
	}

	public PhantomSprite GetSecondaryBadgeSprite()
	{
		return pSprite_SecondaryBadge;
	}

	public void SetSecondaryBadgeMidpoint(PhantomPoint coord)
	{
		pSprite_SecondaryBadge.SetMidPosition(coord);
	}

	public PhantomPoint GetSecondaryBadgeMidpoint()
	{
		return pSprite_SecondaryBadge.GetMidPosition();
	}

	public void SetSecondaryBadgeFontCoord(int coord)
	{
		secondaryBadgeFontCoord = coord;
	}

	public int GetSecondaryBadgeFontCoord()
	{
		return secondaryBadgeFontCoord;
	}

	public void SetSecondaryBadgeFreeGamesFont(PhantomSprite fontSprite)
	{
		pSprite_SecondaryFreeGamesFont = fontSprite;
		pSprite_SecondaryBadge.GetAEComp().ReplaceLayerWithPhantomSprite(19, pSprite_SecondaryFreeGamesFont, false);
	}

	public int GetSecondaryFreeGamesAmount()
	{
		return secondaryFreeGamesAmount;
	}

	/// <summary>
	/// The primary badge updates and draws first, so the secondary badge is drawn after it.
	/// </summary>
	public void Update()
	{
		pSprite_PrimaryBadge.Update();
		pSprite_SecondaryBadge.Update();
	}

	public void Draw()
	{
		pSprite_PrimaryBadge.Draw();
		pSprite_SecondaryBadge.Draw();
	}
}
}
