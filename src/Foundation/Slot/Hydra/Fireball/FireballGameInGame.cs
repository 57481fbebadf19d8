/*
 * Abstract base for one mini-game shown on its own reel set; subclasses supply the reel count,
 * coordinate IDs, sprites, layer numbers, top-paying symbol and jackpot sample. InitReelSet builds
 * the reels and registers HandleReelLandedEvent, and InitPhantomSprites must run before the
 * update, reset, fade and draw methods, which use the sprites it creates. For each spin,
 * SetupGigToSpin clears the anticipation counters. As each reel lands, HandleAnySymbolLanding
 * advances those counters and HandleReelLandedEvent stops the next reel, so the reels stop one
 * after another. On the last reel, a full line of the top symbol starts the jackpot sound and a
 * delay that UpdateGameObjects later clears.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Fireball {

[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public abstract class FireballGameInGame
{
	// MEMBERS-----------------------------------------------------------------------------------
	#region Members.
	// PRIVATE.
	private FireballAssetMap _assetMap;
	private PaylineConfigData _paylineConfigData;
	private HydraReelSet _reelSet;
	private PhantomSprite _sprite_Reel;
	private PhantomSprite _sprite_Glow;
	private PhantomSprite _sprite_Logo;
	private PhantomSprite _sprite_PayTable;
	private PhantomSprite _sprite_ReelBackground;
	private PhantomSprite _sprite_WinFont;
	/// <summary>
	/// Writes into the win font sprite, counts wins up, and reports when the count-up has finished.
	/// </summary>
	private CreditAccumulator _creditAccumulator;
	/// <summary>
	/// The reel sprite's composition: the glow and win font sprites are set into its layers, and
	/// the payline and win meter toggles act on it.
	/// </summary>
	private AnimatingAEComposition _aeComp_Reel;

	private bool _bShowAsCash = true;
	/// <summary>
	/// True from SetupGigToSpin until the last reel lands.
	/// </summary>
	private bool _bAreAnyReelsSpinning;
	/// <summary>
	/// Set when a full line of the top symbol lands; UpdateGameObjects clears it once
	/// HydraTime.Time passes _fJackpotTimer by more than 1250.
	/// </summary>
	private bool _bIsInJackpotWonDelay;

	/// <summary>
	/// Number of reels, counted from reel 0 with no gap, whose checked position showed the
	/// top-paying symbol; it is reset for each spin.
	/// </summary>
	private int _iHighestPayingSymbolCount;
	/// <summary>
	/// Next index into samples_gig_ant; it advances with each counted reel, so each reel in the run
	/// plays the next sample.
	/// </summary>
	private int _iAnticipationSampleIndex;

	private float _fJackpotTimer;
	/// <summary>
	/// Length of the last anticipation sample played; the jackpot sound is queued to start after
	/// it.
	/// </summary>
	private float fLandingSoundDuration;
	#endregion	

	// ABSTRACT METHODS--------------------------------------------------------------------------
	#region Abstract Methods.
	public abstract PhantomRect GetPayTableRect();
	public abstract PhantomPoint GetPayTableTransitionStart();
	public abstract PhantomPoint GetPayTableTransitionEnd();
	public abstract PhantomPoint GetLogoMidPoint();
	public abstract PhantomPoint GetPayTableProjectileEnd();
	public abstract PhantomPoint GetPayTableProjectileStart();
	public abstract string GetName();
	public abstract int GetReelCount();

	protected abstract int[] GetRectCoords();
	protected abstract int GetVisibleRowCount();
	protected abstract int GetPaylineLayer();
	protected abstract int GetWinMeterLayer();
	protected abstract int GetGlowAttachLayer();
	protected abstract int GetFontAttachLayer();
	protected abstract int GetHighestPayingSymbol(int iReelID);
	protected abstract PhantomSprite CreateSpriteReel();
	protected abstract PhantomSprite CreateSpriteGlow();
	protected abstract PhantomSprite CreateSpriteLogo();
	protected abstract PhantomSprite CreateSpritePayTable();
	protected abstract PhantomSprite CreateSpriteReelBackground();
	protected abstract int GetNumberOfSymbolsNeededToAnticipate();
	protected abstract PhantomSample GetJackpotSample();
	#endregion

	// CONSTRUCTORS------------------------------------------------------------------------------
	#region Constructors.
	public FireballGameInGame(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true)
	{
		this.ShowAsCash = bShowAsCash;
		this._assetMap = assetMap;
		this._paylineConfigData = paylineConfigData;
		// The reel set is created once here with the cash setting, and InitReelSet later fills and
		// configures this same object.
		this._reelSet = new HydraReelSet(this.ShowAsCash);
	}
	#endregion
	
	// PROPERTIES-------------------------------------------------------------------------------------
	#region Properties.
	protected virtual FireballAssetMap assetMap {
		get {
			return _assetMap;
		}
	}
	protected virtual PaylineConfigData paylineConfigData {
		get {
			return _paylineConfigData;
		}
	}
	protected virtual HydraReelSet reelSet {
		get {
			return _reelSet;
		}
	}
	/// <summary>
	/// Defaults to true; InitReelSet copies it into the reel set's UsesPayoutEvaluator.
	/// </summary>
	protected virtual bool bShouldEvaluatePayoutsInMathModel {
		get {
			return true;
		}
	}

	protected virtual bool bShouldStopAnimationsWhenCyclingPaylines {
		get {
			return false;
		}
	}
	protected bool ShowAsCash {
		get {
			return _bShowAsCash;
		}
		set {
			_bShowAsCash = value;
		}
	}

	protected virtual int iHighestPayingSymbolCount {
		get {
			return _iHighestPayingSymbolCount;
		}
		set {
			_iHighestPayingSymbolCount = value;
		}
	}

	protected virtual int iAnticipationSampleIndex {
		get {
			return _iAnticipationSampleIndex;
		}
		set {
			_iAnticipationSampleIndex = value;
		}
	}
	#endregion

	// PUBLIC METHODS------------------------------------------------------------------------------
	#region Public Methods.
	public virtual void InitReelSet(HydraReelSet.DelegateGetMultiplierForPayout delegateGetMultiplierForPayout, PhantomArrayList<HydraReelSet> reelSets,
		FireballMathModel mathModel, long lPaylinesBetCount, int iReelSetID, long lBetPerLine, HydraSymbol[] symbols)
	{
		// Size.
		int iReelCount = this.GetReelCount();

		// Coords.
		int[] iReelRectCoordIDs = this.GetRectCoords();
		
		// Probs table.
		int[][] tableReelWeights = mathModel.GetReelProbsForSet(iReelSetID);

		// Configure ReelSet.
		this.reelSet.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);
		// The landed handler registered just above is what lets each reel landing stop the next
		// reel during a spin.
		this.reelSet.AttachGetMultiplierForPayoutDelegate(delegateGetMultiplierForPayout);
		this.reelSet.AttachPaylineShapes(this.paylineConfigData.GetPaylineShapes());
		this.reelSet.AttachPaylineColors(this.paylineConfigData.GetPaylineColors());
		this.reelSet.SetMathModel(mathModel);
		this.reelSet.UsesPayoutEvaluator = this.bShouldEvaluatePayoutsInMathModel;

		// Create each HydraReel with its symbols set.
		for (int iReel = 0; iReel < iReelCount; iReel++)
		{
			// GetRectCoords and the reel weight table are both indexed by reel, so each needs at
			// least GetReelCount entries; for example, with IDs {43, 42, 41}, reel 0 is placed in
			// rect 43.
			PhantomRect rect = assetMap.Coords.GetRect(iReelRectCoordIDs[iReel]);
			HydraSlotReel reel = new HydraSlotReel(iReel, symbols, tableReelWeights[iReel], this.GetVisibleRowCount(), rect, true);
			reel.SetReelStopSound(this.assetMap.sample_gig_stop);
			reel.SetBounceEnabled(false);
			// Every reel gets the same symbol height, a quarter of rect 38's height; a height of
			// 400 gives 100.
			reel.fSlotSymbolHeight = this.assetMap.Coords.GetRect(38).h / (float)4;

			this.reelSet.Add(reel);
		}

		// Set reel set fields.
		this.reelSet.SetNumberOfReels(iReelCount);
		// The set starts inactive and hidden; FadeInForBonus makes it visible and SetReelSetActive
		// switches it on.
		this.reelSet.SetIsActive(false);
		this.reelSet.SetIsVisible(false);
		this.reelSet.SetDoBroadcastLineInfo(false);
		this.reelSet.SetReelSetID(iReelSetID);
		this.reelSet.SetBetPerLine(lBetPerLine);
		this.reelSet.SetPaylinesBetCount(lPaylinesBetCount);
		this.reelSet.SetShouldStopAnimationsWhenCyclingPaylines(this.bShouldStopAnimationsWhenCyclingPaylines);
		this.reelSet.Init();

		// Add new ReelSet to the list of reel sets.
		reelSets.Add(this.reelSet);	
	}

	// Populate the reel set with all the dummy paylines for the mini game.
	public virtual void SetupGigToSpin(long lTotalBet, long lBetPerLine, bool bIsDoingFreeSpins)
	{
		// Called before each mini-game spin. It fills the set with dummy paylines for the given
		// bet, sets a 150 fade-in on the long spin sound, and zeroes the counters so anticipation
		// restarts from reel 0.
		this.reelSet.GetDummyPaylines(lTotalBet, lBetPerLine, bIsDoingFreeSpins);
		assetMap.sample_gig_reelspin_long.SetFadeIn(150f);
		iHighestPayingSymbolCount = 0;
		iAnticipationSampleIndex = 0;
		_bAreAnyReelsSpinning = true;
	}

	public virtual bool AreAnyReelsSpinning()
	{
		return this._bAreAnyReelsSpinning;
	}
	#endregion

	// PUBLIC METHODS FOR MAIN GAME ENGINE--------------------------------------------------------
	#region Public Methods for Main Game Engine.
	public virtual void InitPhantomSprites()
	{
		// Every sprite is created here, so the update, reset, fade and draw methods must not run
		// before this method.
		this._sprite_Reel = this.CreateSpriteReel();
		this._sprite_Glow = this.CreateSpriteGlow();
		this._sprite_Logo = this.CreateSpriteLogo();
		this._sprite_PayTable = this.CreateSpritePayTable();
		this._sprite_ReelBackground = this.CreateSpriteReelBackground();
		this._sprite_WinFont = assetMap.CreateSpriteGigWinFont();

		this._aeComp_Reel = this._sprite_Reel.GetAEComp();
		// Glow and win font become layers of the reel composition, so they are drawn with it and
		// shown or hidden through its layer toggles.
		this._aeComp_Reel.ReplaceLayerWithPhantomSprite(this.GetGlowAttachLayer(), this._sprite_Glow, false);
		this._aeComp_Reel.ReplaceLayerWithPhantomSprite(this.GetFontAttachLayer(), this._sprite_WinFont, false);

		// Keeps the win text within the width of the layer it replaced.
		this._sprite_WinFont.SetDrawWithinWidth(this._aeComp_Reel.GetLayer(this.GetFontAttachLayer()).GetDrawWidth());

		// Only the first bangup sample is attached, with no stinger, and the accumulator starts
		// from zero.
		_creditAccumulator = new CreditAccumulator(this._sprite_WinFont);
		_creditAccumulator.ShowAsCash = this.ShowAsCash;
		_creditAccumulator.AttachBangupAndStinger(assetMap.samples_Bangups[0], null);
		_creditAccumulator.SetUsesAbbreviatedMoneyString(true);
		_creditAccumulator.Reset();
	}

	public virtual void UpdateGameObjects(SlotMachineDenominations slotMachineDenominations, bool bShouldShowCash, long lBetPerLine)
	{
		_sprite_Reel.Update();
		_sprite_Logo.Update();
		_sprite_PayTable.Update();
		_sprite_ReelBackground.Update();
		
		_creditAccumulator.Update(slotMachineDenominations, bShouldShowCash, lBetPerLine);

		// Jp delay expire
		if (this._bIsInJackpotWonDelay && HydraTime.Time > (this._fJackpotTimer + 1250))
		{
			this._bIsInJackpotWonDelay = false;
		}
	}

	public virtual void ResetDefaultValues()
	{
		// Hard clear any animations queued up.
		this._sprite_Reel.ClearActionsQueue();
		this._sprite_Glow.ClearActionsQueue();
		this._sprite_Logo.ClearActionsQueue();
		this._sprite_PayTable.ClearActionsQueue();
		this._sprite_ReelBackground.ClearActionsQueue();

		// Init opacities.
		this._sprite_Reel.SetFadeLevel(0.00f);
		this._sprite_Glow.SetFadeLevel(0.00f);
		this._sprite_Logo.SetFadeLevel(1.00f);
		this._sprite_PayTable.SetFadeLevel(0.00f);
		this._sprite_ReelBackground.SetFadeLevel(0.00f);

		this.HidePayline();
		this.HideWinMeter();

		// Also ends any running jackpot delay and zeroes the accumulator.
		this.iAnticipationSampleIndex = 0;
		this.iHighestPayingSymbolCount = 0;
		this._bIsInJackpotWonDelay = false;
		this._fJackpotTimer = 0;
		this._creditAccumulator.Reset();
	}

	public virtual void FadeInForBonus(float fTime)
	{
		// All three fades are queued for fTime + 1050, with 150 as the last argument: the
		// background and the reel overlay go from 0 to 1, while the logo goes from 1 to 0.
		this._sprite_ReelBackground.QueueFade(fTime + 1050, 0f, 1f, 150);
		this._sprite_Reel.QueueFade(fTime + 1050, 0f, 1f, 150);
		this.reelSet.SetIsVisible(true);
		// The symbols take the reel sprite's render transform and fade with it, so they appear
		// together with the overlay.
		this.reelSet.SetRenderTransformForSymbols(this._sprite_Reel.GetRenderTransform());
		this.reelSet.SetFadingControlledByRenderTransform(true);
		this._sprite_Logo.QueueFade(fTime + 1050, 1f, 0f, 150);
	}

	public virtual void CountupWin(float fTime, long lWinAmount)
	{
		// Adds the win to the accumulator with 5800 as the second argument; IsCountUpCompleted
		// turns true once the accumulator stops adjusting.
		_creditAccumulator.Add(lWinAmount, 5800, fTime);
	}

	public virtual void ShowPayline()
	{
		this._aeComp_Reel.SetLayerDisabled(this.GetPaylineLayer(), false);
	}

	public virtual void HidePayline()
	{
		this._aeComp_Reel.SetLayerDisabled(this.GetPaylineLayer(), true);
	}

	public virtual void ShowWinMeter()
	{
		this._aeComp_Reel.SetLayerDisabled(this.GetWinMeterLayer(), false);
		this._aeComp_Reel.SetLayerDisabled(this.GetFontAttachLayer(), false);
	}

	public virtual void HideWinMeter()
	{
		this._aeComp_Reel.SetLayerDisabled(this.GetWinMeterLayer(), true);
		this._aeComp_Reel.SetLayerDisabled(this.GetFontAttachLayer(), true);
	}

	public virtual bool IsReadyForPayTableTransition()
	{
		// True once the logo's queued actions, such as the fade from FadeInForBonus, have all
		// finished.
		return this._sprite_Logo.ActionsComplete();
	}

	public virtual bool IsCountUpCompleted()
	{
		return !this._creditAccumulator.IsAdjusting();
	}

	public virtual void FadeInPayTable(float fTime)
	{
		this._sprite_PayTable.QueueFade(fTime + 500, 0f, 1f, 0f);
	}
	public virtual void HidePayTable()
	{
		this._sprite_PayTable.SetFadeLevel(0f);
	}
	public virtual void FadeInGlow(float fTime)
	{
		this._sprite_Glow.QueueFade(fTime + 500, 0f, 1f, 500);
	}

	public virtual void FadeOutGlow(float fTime)
	{
		this._sprite_Glow.QueueFade(fTime + 500, 1f, 0f, 500);
	}

	public virtual void SetReelSetActive(bool bIsActive)
	{
		this.reelSet.SetIsActive(bIsActive);
	}

	public virtual void SetReelSetVisible(bool bIsVisible)
	{
		this.reelSet.SetIsVisible(bIsVisible);
	}

	public virtual bool IsReelSetVisible()
	{
		return this.reelSet.GetIsVisible();
	}

	public virtual void DrawLogo()
	{
		this._sprite_Logo.Draw();
	}

	public virtual void DrawReelSetOverlay()
	{
		this._sprite_Reel.Draw();
	}

	public virtual void DrawReelBackground()
	{
		this._sprite_ReelBackground.Draw();
	}

	public virtual void DrawPayTable()
	{
		this._sprite_PayTable.Draw();
	}

	public virtual void AwardRemainingCredits(float fTime)
	{
		// Skips the rest of the count-up and stops the jackpot sound.
		_creditAccumulator.AwardRemainingCredits();
		this.GetJackpotSample().Stop();
	}

	public virtual bool IsJackpotDelayOver()
	{
		return !this._bIsInJackpotWonDelay;
	}	
	#endregion

	// PROTECTED METHODS------------------------------------------------------------------------------
	#region Callback Methods.
	protected virtual void HandleReelLandedEvent(int iSetID, int iReelID)
	{
		// Only the reel numbered GetNumberOfReels() - 1 counts as last; any other reel landing
		// triggers the stop of reel iReelID + 1.
		bool bLast = iReelID == this.reelSet.GetNumberOfReels() - 1;
		int iReelStopNumber = iReelID + 1;

		// Determine if any symbol is landing
		this.HandleAnySymbolLanding(iReelID);
		
		PhantomSample sample = assetMap.sample_gigwindup2sec;

		// Any windup sound from an earlier landing is stopped on every landing, then restarted
		// only when anticipating.
		if (sample.IsPlaying())
		{
			sample.Stop();
		}
		if (!bLast)
		{
			// When exactly the threshold number of reels show the top symbol, the windup plays and
			// the next reel stops after 1500 instead of 400. Example: with a threshold of 2, reels
			// 0 and 1 both showing it make reel 2 stop after 1500.
			if (this.iHighestPayingSymbolCount == this.GetNumberOfSymbolsNeededToAnticipate())
			{
				sample.Play();
				this.reelSet.StopReel(iReelStopNumber, 1500);
			}
			else
			{
				this.reelSet.StopReel(iReelStopNumber, 400);
			}
		}
		else
		{
			this.assetMap.sample_gig_reelspin_long.SetFadeOut(150f);
			this._bAreAnyReelsSpinning = false;
			
			// Every reel showed the top symbol, so the jackpot sound is queued to follow the last
			// anticipation sample and the jackpot delay begins.
			if (this.iHighestPayingSymbolCount == this.GetReelCount())
			{
				this._sprite_Reel.QueuePlaySound(HydraTime.Time + this.fLandingSoundDuration, this.GetJackpotSample(), false);
				this._bIsInJackpotWonDelay = true;
				this._fJackpotTimer = HydraTime.Time;
			}
		}
	}
	#endregion Callback Methods.

	#region Helper Methods.
	protected virtual void HandleAnySymbolLanding(int iReelID)
	{
		// Only line index 3 is checked. The count grows only while it equals the reel ID, so
		// counting ends at the first reel in order without the symbol. Example: reels 0 and 1
		// match, giving 2; a miss on reel 2 keeps it at 2; reel 3 then cannot match, since 2 is
		// not 3.
		int iLineID = 3;
		if (	(this.reelSet.GetSymbolImageIndex(iReelID, iLineID) == this.GetHighestPayingSymbol(iReelID)) &&
				(this.iHighestPayingSymbolCount == iReelID))
		{
			// Once the index runs past the end of samples_gig_ant, no sample plays, but the index
			// and the count still advance.
			if (this.iAnticipationSampleIndex < this.assetMap.samples_gig_ant.Length)
			{
				this.assetMap.samples_gig_ant[this.iAnticipationSampleIndex].Play();
				this.fLandingSoundDuration = this.assetMap.samples_gig_ant[this.iAnticipationSampleIndex].GetSampleLength();
			}
			this.iAnticipationSampleIndex++;
			this.iHighestPayingSymbolCount++;
		}
	}
	#endregion
}//End Class.

}//End Namespace.
