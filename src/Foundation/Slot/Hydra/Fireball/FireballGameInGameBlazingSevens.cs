/*
 * Blazing 7s mini-game on three reels. It fills in the base class hooks with its own coordinate
 * IDs, sprites and layer numbers, uses BAR as the top symbol on every reel, and uses the first
 * progressive win bell as its jackpot sound. Spinning, anticipation and jackpot handling come from
 * the base classes.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Fireball {
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class FireballGameInGameBlazingSevens : FireballGameInGameThreeReeler
{
	// MEMBERS---------------------------------------------------------------------------------------
	#region Members.
	// PRIVATE.
	private readonly int[] _iBlazingSevensReelRectCoordIDs = { 43, 42, 41 };
	#endregion	

	// CONSTRUCTORS------------------------------------------------------------------------------
	#region Construction.
	public FireballGameInGameBlazingSevens(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true) : base(assetMap, paylineConfigData, bShowAsCash)
	{
	}
	#endregion

	// INTERFACES----------------------------------------------------------------------------------------------
	#region Abstract Implementations.
	public override PhantomPoint GetLogoMidPoint() {
		return assetMap.Coords.GetMidPoint(39);
	}
	public override PhantomPoint GetPayTableProjectileEnd() {
		return assetMap.Coords.GetMidPoint(44);
	}
	public override PhantomPoint GetPayTableProjectileStart() {
		// Starts at the left edge of rect 43, the first reel's rect, at its vertical center.
		PhantomRect blazing7sReel1Rect = assetMap.Coords.GetRect(43);
		return new PhantomPoint(blazing7sReel1Rect.LowerLeft.x, blazing7sReel1Rect.Center().y);
	}
	public override PhantomPoint GetPayTableTransitionStart() {
		PhantomRect payTableRect = this.GetPayTableRect();
		// Runs along the pay table's horizontal center, from y to y + h; for example, x 100, w
		// 200, y 50 and h 300 give (200, 50) and then (200, 350).
		return new PhantomPoint(payTableRect.x + payTableRect.w / 2, payTableRect.y);
	}
	public override PhantomPoint GetPayTableTransitionEnd() {
		PhantomRect payTableRect = this.GetPayTableRect();
		return new PhantomPoint(payTableRect.x + payTableRect.w / 2, payTableRect.y + payTableRect.h);
	}
	public override String GetName()
	{
		return "Blazing 7s";
	}
	#endregion Interface.

	// UNIQUE INTERFACES---------------------------------------------------------------------
	#region FireballGameInGame Abstract Implementations.
	protected override int[] GetRectCoords()
	{
		return this._iBlazingSevensReelRectCoordIDs;
	}
	protected override PhantomSprite CreateSpriteReel()
	{
		return this.assetMap.CreateSpriteGigBlazingSevens();
	}
	protected override PhantomSprite CreateSpriteGlow()
	{
		return this.assetMap.CreateSpriteThreeWheelLBGMaskRect();
	}
	protected override PhantomSprite CreateSpriteLogo()
	{
		return this.assetMap.CreateSpriteGigBlazingSevensLogo();
	}
	protected override PhantomSprite CreateSpritePayTable()
	{
		return this.assetMap.CreateSpriteGigBlazingSevensMiniPay();
	}
	protected override PhantomSprite CreateSpriteReelBackground()
	{
		return this.assetMap.CreateSpriteThreeReelWhiteBkg(assetMap.Coords.GetMidPoint(40));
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
		// The same symbol is used for every reel, so a full line means BAR at the checked position
		// of each reel.
		return (int)FireballSymbolTypes_Base.BAR;
	}
	public override PhantomRect GetPayTableRect()
	{
		return this.assetMap.Coords.GetRect(7);
	}
	protected override int GetFontAttachLayer()
	{
		return 6;
	}
	protected override PhantomSample GetJackpotSample()
	{
		// Index 0 of the win bell samples; Bonus Frenzy uses 1 and Diamond Line uses 2.
		return this.assetMap.samples_progressive_winbell_[0];
	}
	#endregion FireballGameInGame Interface.
}//End Class.
}//End Namespace.
