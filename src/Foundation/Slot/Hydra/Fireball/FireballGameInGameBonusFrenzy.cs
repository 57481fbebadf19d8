/*
 * Bonus Frenzy mini-game on four reels. It supplies its own coordinate IDs, sprites and layer
 * numbers, an under sprite for the four-reel base, and the second progressive win bell as its
 * jackpot sound. Its top symbol differs by reel, so a full line is red sevens on the first three
 * reels and a ruby on the last.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Fireball {
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class FireballGameInGameBonusFrenzy : FireballGameInGameFourReeler
{
	// MEMBERS---------------------------------------------------------------------------------------
	#region Members.
	// PRIVATE.
	private int[] _iBonusFrenzyReelRectCoordIDs = { 23, 22, 21, 20 };
	#endregion	

	// CONSTRUCTORS------------------------------------------------------------------------------
	#region Construction.
	public FireballGameInGameBonusFrenzy(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true) : base(assetMap, paylineConfigData, bShowAsCash)
	{
	}
	#endregion

	// INTERFACES----------------------------------------------------------------------------------------------
	#region Abstract Implementations.
	public override PhantomPoint GetLogoMidPoint() {
		return assetMap.Coords.GetMidPoint(18);
	}
	public override PhantomPoint GetPayTableProjectileEnd() {
		return assetMap.Coords.GetMidPoint(24);
	}
	public override PhantomPoint GetPayTableProjectileStart() {
		PhantomRect bonusFrenzyReel1Rect = assetMap.Coords.GetRect(23);
		// Starts at the left edge of the first reel's rect, at its vertical center.
		return new PhantomPoint(bonusFrenzyReel1Rect.LowerLeft.x, bonusFrenzyReel1Rect.Center().y);
	}
	public override PhantomPoint GetPayTableTransitionStart() {
		PhantomRect payTableRect = this.GetPayTableRect();
		// The opposite direction to the three-reel games: the transition runs along the horizontal
		// center from y + h back to y; for example, y 50 and h 300 give 350 and then 50.
		return new PhantomPoint(payTableRect.x + payTableRect.w / 2, payTableRect.y + payTableRect.h);
	}
	public override PhantomPoint GetPayTableTransitionEnd() {
		PhantomRect payTableRect = this.GetPayTableRect();
		return new PhantomPoint(payTableRect.x + payTableRect.w / 2, payTableRect.y);
	}
	public override String GetName()
	{
		return "Bonus Frenzy";
	}
	#endregion Interface.

	// UNIQUE INTERFACES---------------------------------------------------------------------
	#region FireballGameInGame Abstract Implementations.
	protected override int[] GetRectCoords()
	{
		return this._iBonusFrenzyReelRectCoordIDs;
	}
	protected override PhantomSprite CreateSpriteReel()
	{
		return this.assetMap.CreateSpriteGigBonusFrenzy();
	}
	protected override PhantomSprite CreateSpriteGlow()
	{
		return this.assetMap.CreateSpriteFourWheelPGMaskRect();
	}
	protected override PhantomSprite CreateSpriteLogo()
	{
		return this.assetMap.CreateSpriteGigBonusFrenzyLogo();
	}
	protected override PhantomSprite CreateSpritePayTable()
	{
		return this.assetMap.CreateSpriteGigBonusFrenzyMiniPay();
	}
	protected override PhantomSprite CreateSpriteReelBackground()
	{
		return this.assetMap.CreateSpriteFourReelWhiteBkg(assetMap.Coords.GetMidPoint(19));
	}
	protected override int GetGlowAttachLayer()
	{
		return 2;
	}
	protected override int GetPaylineLayer()
	{
		return 3;
	}
	protected override int GetWinMeterLayer()
	{
		return 5;
	}
	protected override int GetHighestPayingSymbol(int iReelID)
	{
		// With four reels, only reel 3 asks for RUBY, and both the anticipation count and the
		// full-line jackpot check use this per-reel symbol.
		int iSymbol = (int)FireballSymbolTypes_Base.SEVEN_RED;
		if (iReelID == this.GetReelCount() - 1)
		{
			iSymbol = (int)FireballSymbolTypes_Base.RUBY;
		}
		return iSymbol;
	}
	public override PhantomRect GetPayTableRect()
	{
		return this.assetMap.Coords.GetRect(3);
	}
	protected override int GetFontAttachLayer()
	{
		return 6;
	}
	protected override PhantomSample GetJackpotSample()
	{
		// Index 1 of the win bell samples.
		return this.assetMap.samples_progressive_winbell_[1];
	}
	protected override PhantomSprite GetFourWheelUnderSprite()
	{
		// Supplies the under sprite that the four-reel base class asks for.
		return this.assetMap.CreateSpriteFourWheelUnderBF();
	}
	#endregion FireballGameInGame Interface.
}//End Class.
}//End Namespace.
