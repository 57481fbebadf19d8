/*
 * Diamond Line mini-game on three reels, with DIAMOND as the top symbol and the third progressive
 * win bell as its jackpot sound. Unlike the other three-reel game, the middle reel counts toward
 * anticipation only when two diamonds land on it, at line indices 2 and 4, rather than one at line
 * index 3. Its pay table projectile starts at the right edge of its last reel rather than the left
 * edge of its first.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Fireball {
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class FireballGameInGameDiamondLine : FireballGameInGameThreeReeler
{
	// MEMBERS---------------------------------------------------------------------------------------
	#region Members.
	// PRIVATE.
	private int[] _iDiamondLineReelRectCoordIDs = { 48, 47, 46 };
	#endregion	

	// CONSTRUCTORS------------------------------------------------------------------------------
	#region Construction.
	public FireballGameInGameDiamondLine(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true) : base(assetMap, paylineConfigData, bShowAsCash)
	{
		
	}
	#endregion

	#region Members.
	protected override void HandleAnySymbolLanding(int iReelID)
	{
		// Special logic for the middle reel, needs to check for two diamonds to anticipate.
		if (iReelID != 1)
		{
			base.HandleAnySymbolLanding(iReelID);
		}
		else
		{
			int iUpperLineID = 2;
			int iLowerLineID = 4;
			// Reel 1 counts only if both positions show DIAMOND and reel 0 has already counted.
			// Example: reel 0 counts, giving 1; reel 1 with diamonds at both positions gives 2;
			// reel 2 with a DIAMOND at line index 3 gives 3, which equals the reel count, so the
			// jackpot follows.
			if (	(this.reelSet.GetSymbolImageIndex(iReelID, iUpperLineID) == this.GetHighestPayingSymbol(iReelID)) &&
					(this.reelSet.GetSymbolImageIndex(iReelID, iLowerLineID) == this.GetHighestPayingSymbol(iReelID)) &&
					(this.iHighestPayingSymbolCount == iReelID))
			{
				// Once the index runs past the end of samples_gig_ant, no sample plays, but the
				// counters still advance.
				if (this.iAnticipationSampleIndex < this.assetMap.samples_gig_ant.Length)
				{
					this.assetMap.samples_gig_ant[this.iAnticipationSampleIndex].Play();
				}
				this.iAnticipationSampleIndex++;
				this.iHighestPayingSymbolCount++;
			}
		}
	}
	#endregion Members.

	// INTERFACES----------------------------------------------------------------------------------------------
	#region Abstract Implementations.
	public override PhantomPoint GetLogoMidPoint() {
		return assetMap.Coords.GetMidPoint(44);
	}
	public override PhantomPoint GetPayTableProjectileEnd() {
		return assetMap.Coords.GetMidPoint(39);
	}
	public override PhantomPoint GetPayTableProjectileStart() {
		PhantomRect diamondLineReel3rect =  assetMap.Coords.GetRect(46);
		// Starts at the right edge of rect 46, the last reel's rect, at its vertical center.
		return new PhantomPoint(diamondLineReel3rect.LowerRight.x, diamondLineReel3rect.Center().y);
	}
	public override PhantomRect GetPayTableRect() {
		return this.assetMap.Coords.GetRect(8);
	}
	public override PhantomPoint GetPayTableTransitionStart() {		
		PhantomRect payTableRect = this.GetPayTableRect();
		// Runs along the pay table's horizontal center, from y to y + h, in the same direction as
		// Blazing 7s.
		return new PhantomPoint(payTableRect.x + payTableRect.w / 2, payTableRect.y);		
	}
	public override PhantomPoint GetPayTableTransitionEnd() {
		PhantomRect payTableRect = this.GetPayTableRect();
		return new PhantomPoint(payTableRect.x + payTableRect.w / 2, payTableRect.y + payTableRect.h);
	}	
	public override String GetName()
	{
		return "Diamond Line";
	}
	#endregion Interface.

	// UNIQUE INTERFACES---------------------------------------------------------------------
	#region FireballGameInGame Abstract Implementations.
	protected override int[] GetRectCoords()
	{
		return this._iDiamondLineReelRectCoordIDs;
	}
	protected override PhantomSprite CreateSpriteReel()
	{
		return this.assetMap.CreateSpriteGigDiamondLine();
	}
	protected override PhantomSprite CreateSpriteGlow()
	{
		return this.assetMap.CreateSpriteThreeWheelLBGMaskRect();
	}
	protected override PhantomSprite CreateSpriteLogo()
	{
		return this.assetMap.CreateSpriteGigDiamondLineLogo();
	}
	protected override PhantomSprite CreateSpritePayTable()
	{
		return this.assetMap.CreateSpriteGigDiamondLineMiniPay();
	}
	protected override PhantomSprite CreateSpriteReelBackground()
	{
		return this.assetMap.CreateSpriteThreeReelWhiteBkg(assetMap.Coords.GetMidPoint(45));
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
		// The same symbol is used on every reel; only the positions checked on reel 1 differ.
		return (int)FireballSymbolTypes_Base.DIAMOND;
	}
	protected override int GetFontAttachLayer()
	{
		return 6;
	}
	protected override PhantomSample GetJackpotSample()
	{
		// Index 2 of the win bell samples.
		return this.assetMap.samples_progressive_winbell_[2];
	}
	#endregion FireballGameInGame Interface.
}//End Class.
}//End Namespace.
