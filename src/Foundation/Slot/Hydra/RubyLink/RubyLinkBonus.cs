namespace RENNOTIA.Foundation.Slot.Hydra.RubyLink
{
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Controller class that handles Ruby Link Feature.
	/// </summary>
	/// <remarks>
	/// This is the base class for Ruby Link Features, but is basically for
	/// Autumn Sun, but can be overridden for other bonus games that implement
	/// this feature.
	/// </remarks>
	public class RubyLinkBonus : BonusInformation
	{
		//---------------------- CONSTANTS -------------------

		/// <summary>
		/// The minimum required locked reels to play the anticipation sound
		/// and stop spinning streak reels slowly.
		/// </summary>
		private const int MIN_COUNT_OF_LOCKED_REELS_FOR_ANTICIPATION = 12;

		/// <summary>
		/// The inaudible trailing sound duration. This is used to delay until the
		/// last channel/seconds of a sound ends. Needed to prevent audible pop due
		/// to instantaneous cutting of sound on the last channel.
		/// </summary>
		private const float INAUDIBLE_TRAILING_SOUND_DURATION = 1000f;

		/// <summary>
		/// Name says it all.
		/// </summary>
		private const float DELAY_TWO_SECONDS = 2000f;

		/// <summary>
		/// Also name says it all.
		/// </summary>
		private const float DELAY_THREE_SECONDS = 3000f;

		//---------------------- MEMBER VARIABLES -------------------

		/// <summary>
		/// Max number of spins given during the bonus.
		/// </summary>
		private int _iMaxNumberOfRespins = -1;

		/// <summary>
		/// Tells the bonus to show the credits as $XXX.XX or XXX.XX credits
		/// </summary>
		private bool _bShowAsCash = true;

		/// <summary>
		/// Number of reels that the regular reelset has (inintially)
		/// </summary>
		private int _iNumberOfReels = -1;

		/// <summary>
		/// Number of stacked reels that a stacked reel has
		/// </summary>
		private int _iNumberOfStackedSubReels = -1;

		//---------------------- STATE VARIABLES -------------------
		/// <summary>
		/// Current state of the bonus game FSM.
		/// </summary>
		private int _iState;

		/// <summary>
		/// Init state for starting the RL feature
		/// </summary>
		public int _STATE_INIT;

		/// <summary>
		/// State to show the respin meter and all UI
		/// txtures.
		/// </summary>
		public int _STATE_SHOW_UI = 1;

		/// <summary>
		/// State to show the press Spin To Respin
		/// text.
		/// </summary>
		public int _STATE_SHOW_PRESS_TO_SPIN = 2;

		/// <summary>
		/// State to fade out the press spin to respin texture
		/// </summary>
		public int _STATE_FADE_INFOTEXT_FOR_SPIN = 3;

		/// <summary>
		/// State to spin all the reels and sub reels for Ruby Link
		/// </summary>
		public int _STATE_SPINREELS_INIT = 4;

		/// <summary>
		///  State to asynchronously stop spinning all the RL Reels.
		/// </summary>
		public int _STATE_STOP_REELS = 5;

		/// <summary>
		/// State for inserting cheat.
		/// </summary>
		public int _STATE_GAFFREELS = 6;
		/// <summary>
		/// State to lock in any reels that have been hit
		/// with a triggering symbol.
		/// </summary>
		public int _STATE_LOCK_SYMBOLS = 7;

		/// <summary>
		/// State to trigger the jackpot if all the reels
		/// have been locked in.
		/// </summary>
		public int _STATE_JACKPOT = 8;

		/// <summary>
		/// State to show the faded tally
		/// </summary>
		public int _STATE_TALLY_REVEAL = 9;

		/// <summary>
		/// State to update the tally amount based on
		/// the symbol.
		/// </summary>
		public int _STATE_TALLY_UPDATE_WIN_AMOUNT = 10;

		/// <summary>
		/// State to check if all the symbols in a stacked reels
		/// have been awarded.
		/// </summary>
		public int _STATE_TALLY_CHECK_IF_COMPLETE = 11;

		/// <summary>
		/// State to remove all the feature assets on the game window.
		/// </summary>
		public int _STATE_REMOVE_FEATURE_GRAPHICS = 12;

		/// <summary>
		/// State to reset and reuse the feature/bonus
		/// game for the next feature.
		/// </summary>
		public int _STATE_RESET_FEATURE = 13;

		/// <summary>
		/// State that indicates the end of the feature.
		/// </summary>
		public int _STATE_END = 14;

		//--------------------- MEMBER VARIABLES ----------------------
		/// <summary>
		/// Bonus reel set that shows only stacked reels.
		/// </summary>
		private HydraStackedReelsReelSet _reelSet_RubyLink;

		/// <summary>
		/// Check if the Ruby Link feature is complete.
		/// </summary>
		private bool _bIsFeatureComplete;

		/// <summary>
		/// Check if we are seeing the Ruby Link feature for the first time.
		/// </summary>
		private bool _bIsFirstTime;

		/// <summary>
		/// Timer sprite to be used for state transitioning.
		/// </summary>
		private PhantomSprite _sprite_StateTimer;

		/// <summary>
		/// Timer sprite to be used for click through.
		/// </summary>
		private PhantomSprite _sprite_ClickThroughTimer;

		/// <summary>
		/// Check if the click through tally is available.
		/// </summary>
		private bool _bClickThroughTallyAvailable;

		/// <summary>
		/// Dummy sprite to be used for playing SFX.
		/// </summary>
		private PhantomSprite _sprite_DummySFX;

		/// <summary>
		/// Check if the anticipation needs to be played.
		/// </summary>
		private bool _bShouldPlayAntipication;

		/// <summary>
		/// Check that there are some locked sub reels available.
		/// </summary>
		private int _iLockedSubReelsCount;

		/// <summary>
		/// Check if we should check the spin meter state.
		/// </summary>
		private bool _bNeedToSeeSpinMeter;

		/// <summary>
		/// Flag to disable input for stopping the feature.
		/// </summary>
		private bool _bInstaSpinsEnabledOut;

		/// <summary>
		/// Value of the win amount
		/// </summary>
		private long _lTallyAmount;

		/// <summary>
		/// Check if we are starting/entering the feature.
		/// </summary>
		private PhantomSprite _sprite_RubyLinkIntroAEComp;

		/// <summary>
		/// Special for Ruby Link
		/// </summary>
		private PhantomSprite _sprite_RubyLinkIntroFrameStack;

		/// <summary>
		/// Special animation for RL
		/// </summary>
		private PhantomSprite _sprite_RubyLinkIntroExitAEComp;

		/// <summary>
		/// Check if feature needs to show initial entry
		/// sequence.
		/// </summary>
		private bool _bNeedToShowFeatureIntro;

		/// <summary>
		/// Check if feature needs to show Jackpot
		/// Tally sequence.
		/// </summary>
		private bool _bNeedToShowJackpotTally;

		/// <summary>
		/// Sprite containing Jackpot Tally entry sequence.
		/// </summary>
		private PhantomSprite _sprite_RubyLinkJackpotTallyIntroAEComp;

		/// <summary>
		/// Jackpot RL AECOmposition Intro Frame Stack
		/// </summary>
		private PhantomSprite _sprite_RubyLinkJackpotTallyIntroFrameStack;

		/// <summary>
		/// Jackpot RL AECOmposition Outro AE Composition
		/// </summary>
		private PhantomSprite _sprite_RubyLinkJackpotTallyOutroAEComp;

		/// <summary>
		/// Jackpot RL AECOmposition Font Sprite
		/// </summary>
		private PhantomSprite _sprite_RubyLinkJackpotTallyFont;

		/// <summary>
		/// Reel that triggered the feature.
		/// </summary>
		private HydraReelSet _reelSet_Triggering;

		/// <summary>
		/// Check if the jackpot is triggered.
		/// </summary>
		private bool _bDidTriggerJackpot;

		/// <summary>
		/// Check if the jackpot is triggered and instantly fired.
		/// </summary>
		private bool _bTriggeredJackpotImmediately;

		/// <summary>
		/// Amount awarded after jackpot is triggered.
		/// </summary>
		private long _lGrandJackpotWinAmount;

		/// <summary>
		/// Visually respect any length in stacked reels
		/// </summary>
		private HydraSlotReel.DelegateHandleReelLandedEvent[] _handleReelLandedForStackedSlotReels;

		/// <summary>
		/// Delegate of visually respecting stack lengths
		/// proper on bounces
		/// </summary>
		private HydraSlotReel.DelegateOnBounceFinished[] _handleBounceFinishedForStackedSlotReels;

		/// <summary>
		/// There rects for each stacked sub reel
		/// </summary>
		private PhantomRect[][] _rects_StackedSubReels;

		/// <summary>
		/// Number of spins left and is displayed in a meter.
		/// </summary>
		private int _iCurrentRespin;

		/// <summary>
		/// Duration of anticipation. Anticipation sound
		/// is slowed down accordingly based on this variable.
		/// </summary>
		private float _fAntipicationDuration;

		/// <summary>
		/// Sprite containing the spin meter in numeric form.
		/// </summary>
		private PhantomSprite _sprite_SpinMeter;

		/// <summary>
		/// Sprite containing info to display to user that
		/// the feature has been triggered
		/// </summary>
		private PhantomSprite _sprite_FeatureTriggeredText;

		/// <summary>
		/// Sprite containing text of getting respins for next
		/// </summary>
		private PhantomSprite _sprite_PressSpinToContinueText;

		/// <summary>
		/// Various text/counter sprites for visually stating how
		/// many spins the player has left
		/// </summary>
		private PhantomSprite _sprite_SpinCounterFont;

		/// <summary>
		/// Sprite containing text of Free spins for the meter.
		/// </summary>
		private PhantomSprite _sprite_SpinMeterMultipleFreeSpinsRemainingText;

		/// <summary>
		/// Sprite containing text of Free spins for the meter.
		/// </summary>
		private PhantomSprite _sprite_SpinMeterOneFreeSpinRemainingText;

		/// <summary>
		/// Special particle tally when recapping all the wins to the player
		/// </summary>
		private PhantomSprite _sprite_RubyLinkTallyParticle;

		/// <summary>
		/// Sprite containing text of the tally amount.
		/// </summary>
		private PhantomSprite _sprite_TallyFont;

		/// <summary>
		///  Rect of the tally amount.
		/// </summary>
		private PhantomRect _rect_TallyFontRect;

		/// <summary>
		/// Number of awards given during the tally phase.
		/// </summary>
		private int _iNumberOfAwardsGiven;

		/// <summary>
		/// Sprite containing sparkles to show the winning symbol.
		/// </summary>
		private PhantomSprite _sprite_SymRevealParticle;

		/// <summary>
		/// Number of symbols on all the reels needed to trigger feature.
		/// </summary>
		private int _iNumberSymbolsNeededToTriggerFeature;

		/// <summary>
		/// Track current sub reel for tally.
		/// </summary>
		private int _iCurrentReelForTally;

		/// <summary>
		/// Track current reel for tally.
		/// </summary>
		private int _iCurrentRowForTally;

		/// <summary>
		/// Symbol ID of a feature symbol clear label
		/// </summary>
		private List<int> _ints_FeatureSymbolDefinitions;

		/// <summary>
		/// Symbol ID fo a Mini Jackpot
		/// </summary>
		private int _iMiniJackpotSymbolId;

		/// <summary>
		/// Symbol ID of a Minor Jackpot
		/// </summary>
		private int _iMinorJackpotSymbolId;

		/// <summary>
		/// Symbol ID of a Major Jackpotot symbol to winning symbol pay matrix.
		/// </summary>
		private int _iMajorJackpotSymbolId;

		/// <summary>
		/// Sound when a reel is stopped.
		/// </summary>
		private PhantomSample[] _samples_reelStopSounds;
		/// <summary>
		/// Keep track of number of reels that have locked.
		/// </summary>
		private bool[] _bIsReelStopped;

		/// <summary>
		/// Current bet per line to calculate the win amount.
		/// </summary>
		private long _iBetPerLine;

		/// <summary>
		/// Check if cheating is on.
		/// </summary>
		private bool _bGaffReels;

		/// <summary>
		/// Check if the auto spin is available.
		/// </summary>
		private bool _bAutoSpinAvailable;

		/// <summary>
		/// Check if we are waiting to display press to spin.
		/// </summary>
		private bool _bWaitingToDisplayPressToSpin;

		/// <summary>
		/// Check if we are waiting to auto spin.
		/// </summary>
		private bool _bWaitingToAutoSpin;

		/// <summary>
		/// Check if we are waiting to hit the tally.
		/// </summary>
		private bool _bNeedToGoToTally;

		/// <summary>
		/// Check if all the reels have locked in.
		/// </summary>
		private bool _bAllReelsLocked;

		/// <summary>
		/// Check if we have played the anticipation on the first
		/// reel.
		/// </summary>
		private bool _bHaveAntipicatedFirstReel;

		/// <summary>
		/// Ruby Link game model class representing the main probability
		/// logic for the bonus.
		/// </summary>
		private PhantomMathModel _mathModel;

		/// <summary>
		/// Access point for visual assets used in the feature.
		/// </summary>
		private RubyLinkAssetMap _assetMap_RubyLink;

		/// <summary>
		/// Initializes a new instance of the <see cref="RubyLinkBonus"/> class.
		/// </summary>
		/// <param name="iNumberOfReels">ID of the initial reel sets that is the base reel sets for bonuses.</param>
		/// <param name="iNumberOfStackedSubReels">Number of reels (rows per regular reels) in the stacked reel.</param>
		/// <param name="bShowAsCash">Show tally amount as cash.</param>
		/// <param name="iNumberSymbolsNeededToTriggerFeature">Number of symbols to trigger the Feature.</param>
		/// <param name="rects_StackedSubReels">Rects of the sub reels of a given stacked reels.</param>
		/// <param name="iFeatureSymbolIDs">List of feature symbols that resulted on the trigger.</param>
		/// <param name="maxNumberOfRespins">Highest number of respins given.</param>
		/// <param name="assetMap">Asset map with assets including particles, textures, FSs.</param>
		/// <param name="mathModel">Gaffing Math Model</param>
		/// <param name="bInstaSpinsEnabledIn">In sta spins enabled.</param>
		public RubyLinkBonus(
			int iNumberOfReels,
			int iNumberOfStackedSubReels,
			bool bShowAsCash,
			int iNumberSymbolsNeededToTriggerFeature,
			PhantomRect[][] rects_StackedSubReels,
			List<int> iFeatureSymbolIDs,
			int maxNumberOfRespins,
			RubyLinkAssetMap assetMap,
			HydraPhantomMathModel mathModel,
			bool bInstaSpinsEnabledIn)
		{
			this._iNumberOfReels = iNumberOfReels;
			this._iNumberOfStackedSubReels = iNumberOfStackedSubReels;
			this._bShowAsCash = bShowAsCash;
			this._iNumberSymbolsNeededToTriggerFeature = iNumberSymbolsNeededToTriggerFeature;
			this._rects_StackedSubReels = rects_StackedSubReels;
			this._iMaxNumberOfRespins = maxNumberOfRespins;
			this._ints_FeatureSymbolDefinitions = iFeatureSymbolIDs;
			this._assetMap_RubyLink = assetMap;
			this._mathModel = mathModel;
			this._bInstaSpinsEnabledOut = bInstaSpinsEnabledIn;
			// One flag per top level reel marks whether it has already been stopped during the
			// current spin. The array length is fixed here from the reel count.
			this._bIsReelStopped = new bool[_iNumberOfReels];
			for (int i = 0; i < _bIsReelStopped.Length; i++)
			{
				_bIsReelStopped[i] = false;
			}

			this.InitGraphics();
			this._sprite_StateTimer = new PhantomSprite();
			this._sprite_ClickThroughTimer = new PhantomSprite();
			this._bClickThroughTallyAvailable = false;
			this._sprite_DummySFX = new PhantomSprite();
			// The feature starts out complete so a caller polling IsFeatureComplete does not wait
			// on a bonus that has not been started. InitBonus clears it.
			this._bIsFeatureComplete = true;
			this._iLockedSubReelsCount = 0;
			// The anticipation length is the sample length minus the 1000 ms inaudible tail. Reels
			// slow down for only the audible part, so a 4000 ms sample gives a 3000 ms
			// anticipation. The anticipation sample must be longer than the tail, or the duration
			// is zero or negative.
			this._fAntipicationDuration = this._assetMap_RubyLink._sample_RLFeatureAnticipation.GetSampleLength() - RubyLinkBonus.INAUDIBLE_TRAILING_SOUND_DURATION;
		}

		/// <summary>
		/// Gets the current state of the FSM. Used by controller to check
		/// if we reach _STATE_END.
		/// </summary>
		/// <returns>Current game state of the bonus FSM.</returns>
		public int CurrentState { get { return this._iState; } }

		/// <summary>
		/// Sets the reel landed events array for all stacked reels. The array has the same size as the number of reels.
		/// Implemented to respect stack positions on the reel landed
		/// </summary>
		/// <value>The reel stop delegates. Each stacked reels call its sub reels passing their sub reel ID</value>
		public HydraSlotReel.DelegateHandleReelLandedEvent[] HandleReelLandedEvents
		{
			private get { return this._handleReelLandedForStackedSlotReels; }
			set { this._handleReelLandedForStackedSlotReels = value; }
		}

		/// <summary>
		/// Sets the on bounce finished events array for all the stacked reels. The array has the same size as the number of reels.
		/// </summary>
		/// <value>On bounce finished delegates. Stacked reels pass their stack symbols to this method to keep track of the win amount.</value>
		public HydraSlotReel.DelegateOnBounceFinished[] OnBounceFinishedEvents
		{
			private get { return this._handleBounceFinishedForStackedSlotReels; }
			set { this._handleBounceFinishedForStackedSlotReels = value; }
		}

		/// <summary>
		/// Gets or sets the value of the win amount. This value is continously updated and is shown in the tally.
		/// </summary>
		/// <value>Win amount.</value>
		public long WinAmount { get { return this._lTallyAmount; } set { this._lTallyAmount = value; } }

		/// <summary>
		/// Gets or sets the reel set that triggers the stacked reels.
		/// </summary>
		/// <value>Reel set that triggers the stacked reels.</value>
		public HydraReelSet TriggeringReelSet
		{
			get
			{
				return this._reelSet_Triggering;
			}
			set
			{
				this._reelSet_Triggering = value;
			}
		}

		/// <summary>
		/// Gets or sets the grand jackpot value.
		/// </summary>
		/// <value>The grand jackpot value.</value>
		public long GrandJackpotWinAmount { get { return this._lGrandJackpotWinAmount; } set { this._lGrandJackpotWinAmount = value; } }

		/// <summary>
		/// Initializes the graphics assets.
		/// </summary>
		private void InitGraphics()
		{
			// The numbers passed to Coords are layout indices into the asset map's coordinate
			// data. The meter, counter texts and tally font each read from their own index.
			PhantomPoint phantomPoint_FeatureEntryMidPoint = _assetMap_RubyLink.Coords.GetMidPoint(0);
			PhantomPoint phantomPoint_SpinsMeterMidPoint = _assetMap_RubyLink.Coords.GetMidPoint(34);

			// Textures
			this._sprite_FeatureTriggeredText = PhantomSpriteFactory.CreateTextureSprite(this._assetMap_RubyLink._texture_FeatureTriggeredText, phantomPoint_SpinsMeterMidPoint);
			this._sprite_FeatureTriggeredText.SetScale(0.5f);

			this._sprite_PressSpinToContinueText = PhantomSpriteFactory.CreateTextureSprite(this._assetMap_RubyLink._texture_PressSpinToContinueText, phantomPoint_SpinsMeterMidPoint);
			this._sprite_PressSpinToContinueText.SetScale(0.5f);

			this._sprite_SpinMeter = PhantomSpriteFactory.CreateTextureSprite(this._assetMap_RubyLink._texture_SpinsMeter, phantomPoint_SpinsMeterMidPoint);

			this._sprite_SpinMeterMultipleFreeSpinsRemainingText = PhantomSpriteFactory.CreateTextureSprite(this._assetMap_RubyLink._texture_SpinsMeter_FreeSpins, this._assetMap_RubyLink.Coords.GetMidPoint(36));
			this._sprite_SpinMeterMultipleFreeSpinsRemainingText.SetScale(0.5f);

			this._sprite_SpinMeterOneFreeSpinRemainingText = PhantomSpriteFactory.CreateTextureSprite(this._assetMap_RubyLink._texture_SpinsMeter_FreeSpin, this._assetMap_RubyLink.Coords.GetMidPoint(35));
			this._sprite_SpinMeterOneFreeSpinRemainingText.SetScale(0.5f);

			// Fonts
			PhantomRect rect_SpinCounterFontRect = this._assetMap_RubyLink.Coords.GetRect(37);
			this._sprite_SpinCounterFont = PhantomSpriteFactory.CreateFontSprite(this._assetMap_RubyLink._font_FeatureTally, rect_SpinCounterFontRect.Center(), 0f, string.Empty, 1f);
			this._sprite_SpinCounterFont.SetScale(0.5f);

			// Frame Stacks
			_sprite_RubyLinkIntroFrameStack = new PhantomSprite();
			_sprite_RubyLinkIntroFrameStack.CreateFromAnimatingTileMap(_assetMap_RubyLink._animatingTileMap_RubyLinkIntro);
			_sprite_RubyLinkIntroFrameStack.SetAdditive(true);
			_sprite_RubyLinkIntroFrameStack.SetScale(4f);

			var aecomp = _assetMap_RubyLink._aeComp_RubyLink_Intro_AECompData;
			// The intro frame stack replaces layer 2 of the intro composition, so it plays inside
			// that composition. It still needs its own start and stop calls.
			aecomp.ReplaceLayerWithPhantomSprite(2, _sprite_RubyLinkIntroFrameStack, false);

			// AE Composition
			_sprite_RubyLinkIntroAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp, phantomPoint_FeatureEntryMidPoint);

			_sprite_RubyLinkIntroExitAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_RubyLink._aeComp_RubyLink_Outro_AECompData, phantomPoint_FeatureEntryMidPoint);

			_sprite_RubyLinkJackpotTallyIntroFrameStack = new PhantomSprite();
			// The jackpot intro uses a clone of the intro tile map, so its frame stack animates
			// apart from the regular intro's.
			_sprite_RubyLinkJackpotTallyIntroFrameStack.CreateFromAnimatingTileMap(_assetMap_RubyLink._animatingTileMap_RubyLinkIntro.Clone());
			_sprite_RubyLinkJackpotTallyIntroFrameStack.SetAdditive(true);
			_sprite_RubyLinkJackpotTallyIntroFrameStack.SetScale(4f);

			aecomp = _assetMap_RubyLink._aeComp_RubyLink_JackpotTally_Intro_AECompData;
			aecomp.ReplaceLayerWithPhantomSprite(2, _sprite_RubyLinkJackpotTallyIntroFrameStack, false);

			// The jackpot font is created as wide as layer 18, which it then replaces. The same
			// font sprite also replaces layer 3 of the outro below, so one SetText updates both
			// compositions.
			_sprite_RubyLinkJackpotTallyFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_SymFeature, default(PhantomPoint), 1.0f, string.Empty, aecomp.GetLayer(18).GetWidth());
			aecomp.ReplaceLayerWithPhantomSprite(18, _sprite_RubyLinkJackpotTallyFont, false);
			aecomp.SetLayerDisabled(3, true);
			aecomp.SetLayerDisabled(4, true);

			_sprite_RubyLinkJackpotTallyIntroAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp, phantomPoint_FeatureEntryMidPoint);

			aecomp = _assetMap_RubyLink._aeComp_RubyLink_JackpotTally_Outro_AECompData;
			aecomp.ReplaceLayerWithPhantomSprite(3, _sprite_RubyLinkJackpotTallyFont, false);
			aecomp.SetLayerDisabled(1, true);

			_sprite_RubyLinkJackpotTallyOutroAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp, phantomPoint_FeatureEntryMidPoint);

			// Tally Font
			this._rect_TallyFontRect = this._assetMap_RubyLink.Coords.GetRect(38);
			this._sprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(this._assetMap_RubyLink._font_FeatureTally, this._rect_TallyFontRect.Center(), 0f, string.Empty, this._rect_TallyFontRect.w);
			this._sprite_TallyFont.SetScale(0.5f);

			// Particles
			this._sprite_RubyLinkTallyParticle = PhantomSpriteFactory.CreateParticleSprite(this._assetMap_RubyLink._particle_RubyLink_Tally, default(PhantomPoint), 1f, false, true);
			this._sprite_SymRevealParticle = PhantomSpriteFactory.CreateParticleSprite(this._assetMap_RubyLink._particle_RubyLink_SymReveal, default(PhantomPoint), 1f, true, true);
		}

		/// <summary>
		/// Determines whether this feature is complete.
		/// </summary>
		/// <returns><c>true</c> if this instance is feature complete; otherwise, <c>false</c>.</returns>
		public bool IsFeatureComplete()
		{
			return this._bIsFeatureComplete;
		}

		/// <summary>
		/// Increments the feature symbols count by the number of symbol definition on reelsets.
		/// </summary>
		public void IncrementSubReelLocked()
		{
			// This count feeds the anticipation check in BonusStateSpinReels. It is set by
			// HasFeatureTriggered, only grows here, and is cleared in the end state.
			this._iLockedSubReelsCount++;
		}

		/// <summary>
		/// Inits the bonus. Resets some variables so feature can be played.
		/// </summary>
		/// <param name="m_iBetPerLine">Bet per line used for computing win amount.</param>
		public void InitBonus(long m_iBetPerLine)
		{
			this._iBetPerLine = m_iBetPerLine;
			this._bAllReelsLocked = false;
			this._iNumberOfAwardsGiven = 0;
			this._iCurrentReelForTally = 0;
			// Rows are 1 based in the reel set symbol lookups, while sub reel indices are 0 based.
			// The tally therefore starts at row 1 of reel 0.
			this._iCurrentRowForTally = 1;
			this._bNeedToGoToTally = false;
			this._bIsFeatureComplete = false;
			this._bIsFirstTime = true;
			this._bDidTriggerJackpot = false;
			this._bTriggeredJackpotImmediately = false;
			this._bAutoSpinAvailable = false;
			this._bWaitingToDisplayPressToSpin = false;
			this._bWaitingToAutoSpin = false;
			this._bNeedToSeeSpinMeter = false;
			this._bNeedToShowFeatureIntro = false;
			this._bNeedToShowJackpotTally = false;
			this._iState = _STATE_INIT;
		}

		/// <summary>
		/// Update the bonus FSM and FSS.
		/// </summary>
		public void UpdateBonusStates()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// A tap or insta spins skips the remaining wait. This runs before the timer check, so
			// it can cut a queued delay short by clearing the state timer.
			if (PhantomUtil.IsMouseButtonUp() || _bInstaSpinsEnabledOut)
			{
				if (_bWaitingToDisplayPressToSpin)
				{
					this._bWaitingToDisplayPressToSpin = false;
					this._sprite_StateTimer.ClearActionsQueue();
					_iState = _STATE_SPINREELS_INIT;
				}
				else if (_bWaitingToAutoSpin)
				{
					this._bWaitingToAutoSpin = false;
					this._sprite_StateTimer.ClearActionsQueue();
					this._iState = this._STATE_FADE_INFOTEXT_FOR_SPIN;
				}
			}

			// The state machine only advances once every queued action on the state timer has run.
			// Each state sets its own delay by queuing a dummy action at the time it wants to
			// resume.
			if (this._sprite_StateTimer.ActionsComplete())
			{
				if (_iState == _STATE_INIT)
				{
					BonusStateInitFeature(fTime);

					// Check the reels if they are all locked.
					if (_bAllReelsLocked)
					{
						this._bTriggeredJackpotImmediately = true;
						this._iState = this._STATE_JACKPOT;
					}
					else
					{
						_iState = _STATE_SHOW_UI;
					}
				}
				else if (_iState == _STATE_SHOW_UI)
				{
					this._bNeedToShowFeatureIntro = false;
					BonusStateShowUI(fTime);
					this._iState = this._STATE_SHOW_PRESS_TO_SPIN;
				}
				else if (_iState == _STATE_SHOW_PRESS_TO_SPIN)
				{
					this._bWaitingToDisplayPressToSpin = false;
					this.BonusStateShowPressToSpin(fTime);
					this._iState = this._STATE_FADE_INFOTEXT_FOR_SPIN;
				}
				else if (this._iState == this._STATE_FADE_INFOTEXT_FOR_SPIN)
				{
					// The first time through, the press spin prompt waits for a tap or insta
					// spins. Later passes continue on their own once the timer ends.
					if ((this._bIsFirstTime && (PhantomUtil.IsMouseButtonUp() || this._bInstaSpinsEnabledOut)) ||
						!this._bIsFirstTime)
					{
						this.BonusStateFadeInfotextForSpin(fTime);
						this._bIsFirstTime = false;
						this._bWaitingToAutoSpin = false;
						this._iState = this._STATE_SPINREELS_INIT;
					}
				}
				else if (_iState == _STATE_SPINREELS_INIT)
				{
					// While the cheat flag is set, the machine waits in the gaff state and spins
					// only after it is cleared. The respin is not counted until then.
					if (this._bGaffReels)
					{
						this._iState = this._STATE_GAFFREELS;
					}
					else
					{
						// The meter goes down before the spin starts. A spin that starts at 1
						// leaves 0, which sends the lock state to the tally.
						DecrementRespinMeter();
						BonusStateSpinReels(fTime);
						_iState = _STATE_STOP_REELS;
					}
				}
				else if (_iState == _STATE_STOP_REELS)
				{
					this.CheckToStopNextReel();
					// CheckToStopNextReel is called every update until no reel is still spinning,
					// because the reels are stopped one after another.
					if (!_reelSet_RubyLink.AnyReelIsSpinning())
					{
						if (!_bAutoSpinAvailable)
						{
							_bAutoSpinAvailable = true;
						}

						this._iState = this._STATE_LOCK_SYMBOLS;
					}
				}
				else if (_iState == _STATE_LOCK_SYMBOLS)
				{
					// The full check must come before the zero respins check, so that filling the
					// last position on the final respin still awards the jackpot.
					this.LockAnyNewSubReelsWithFeatureSymbols();
					if (this._bAllReelsLocked)
					{
						this._iState = this._STATE_JACKPOT;
					}
					else if (this._iCurrentRespin == 0)
					{
						this._iState = this._STATE_TALLY_REVEAL;
					}
					else
					{
						this._bWaitingToDisplayPressToSpin = true;
						// There is a two second pause before the prompt. A tap during it jumps
						// straight to spinning through the waiting flag checked at the top.
						this._sprite_StateTimer.QueueDummyAction(fTime + RubyLinkBonus.DELAY_TWO_SECONDS, 0f);
						this._iState = this._STATE_SHOW_PRESS_TO_SPIN;
					}
				}
				else if (this._iState == this._STATE_GAFFREELS)
				{
					if (!this._bGaffReels)
					{
						this._iState = this._STATE_SPINREELS_INIT;
					}
				}
				else if (_iState == _STATE_JACKPOT)
				{
					_bDidTriggerJackpot = true;
					BonusStateJackpot(fTime);
					_iState = _STATE_TALLY_REVEAL;
				}
				else if (_iState == _STATE_TALLY_REVEAL)
				{
					this._bNeedToShowJackpotTally = false;
					// After a jackpot the tally font was already faded in by the jackpot state, so
					// the reveal is skipped.
					if (!this._bDidTriggerJackpot)
					{
						this.BonusStateTallyReveal(fTime);
					}

					this._iState = this._STATE_TALLY_UPDATE_WIN_AMOUNT;
					this._bClickThroughTallyAvailable = true;
				}
				else if (_iState == _STATE_TALLY_UPDATE_WIN_AMOUNT)
				{
					// Positions without a feature symbol are passed over with no delay. The check
					// state still advances the reel and row cursor.
					if (
						this.IsSymbolAFeatureSymbol(this._reelSet_RubyLink.GetSymbolImageIndex(this._iCurrentReelForTally, this._iCurrentRowForTally)))
					{
						BonusStateTallyUpdateWinAmount(fTime);
					}

					this._iState = _STATE_TALLY_CHECK_IF_COMPLETE;
				}

				else if (_iState == _STATE_TALLY_CHECK_IF_COMPLETE)
				{
					BonusStateTallyCheckIfComplete(fTime);
					if (this._bNeedToGoToTally)
					{
						this._iState = _STATE_REMOVE_FEATURE_GRAPHICS;
					}
					else
					{
						this._iState = _STATE_TALLY_UPDATE_WIN_AMOUNT;
					}
				}

				else if (_iState == _STATE_REMOVE_FEATURE_GRAPHICS)
				{
					this._bClickThroughTallyAvailable = false;
					this.BonusStateRemoveFeatureGraphics(fTime);
					this._iState = _STATE_RESET_FEATURE;
				}
				else if (_iState == _STATE_RESET_FEATURE)
				{
					// Switch back to initial state
					this.TriggeringReelSet.SetIsActive(true);
					this._reelSet_RubyLink.SetIsActive(false);
					this._bNeedToSeeSpinMeter = false;

					this.ResetBonus(fTime);
					this._iState = _STATE_END;
				}
				else if (_iState == this._STATE_END)
				{
					this._bIsFeatureComplete = true;
					this._iLockedSubReelsCount = 0;
					this._bShouldPlayAntipication = false;
				}
			}

			// Check if user has hit stop to tally feature win.
			else if (PhantomUtil.IsMouseButtonUp() || this._bInstaSpinsEnabledOut)
			{
				if (this._bClickThroughTallyAvailable)
				{
					HandleClickThroughTally(fTime);
					this._bClickThroughTallyAvailable = false;
					this._iState = _STATE_REMOVE_FEATURE_GRAPHICS;
				}
			}
		}

		/// <summary>
		/// Bonuses the state init feature.
		/// </summary>
		/// <param name="fTime">F time.</param>
		private void BonusStateInitFeature(float fTime)
		{
			// Copying with locking on also sets whether every position holds a feature symbol. The
			// init state reads that result to choose between a jackpot and the respins.
			this.SetSymbolsOnReelSet(
				this.TriggeringReelSet,
				this._reelSet_RubyLink,
				true);
			this._reelSet_RubyLink.SetIsActive(true);
			this._reelSet_RubyLink.SetIsVisible(true);
			this.TriggeringReelSet.SetIsActive(false);
			this.TriggeringReelSet.SetIsVisible(false);

			float fAnimDurationMS = 0f;
			float fFinalAnimDurationMS = 0f;
			// On an immediate jackpot no intro is queued, so both durations stay 0 and the timer
			// resumes at once.
			if (!this._bAllReelsLocked)
			{
				this._iCurrentRespin = this._iMaxNumberOfRespins;
				this._sprite_SpinCounterFont.SetText(this._iCurrentRespin.ToString());

				this._sprite_DummySFX.QueuePlaySound(fTime, this._assetMap_RubyLink._sample_RLFeatureActivated);
				_bNeedToShowFeatureIntro = true;
				_sprite_RubyLinkIntroAEComp.QueueFade(fTime, 0f, 1f, 0f);
				_sprite_RubyLinkIntroAEComp.QueueStartAnimation(fTime);

				// The frame stack starts 566 ms into the intro composition, not together with it.
				float fRubyLinkIntroAEComp_Frame_StackStartDelay_MS = 566f;
				_sprite_RubyLinkIntroFrameStack.QueueStartAnimation(fTime + fRubyLinkIntroAEComp_Frame_StackStartDelay_MS);

				fAnimDurationMS = _sprite_RubyLinkIntroAEComp.GetAnimatingComposition().GetAnimationDuration();
				_sprite_RubyLinkIntroAEComp.QueueFade(fTime + fAnimDurationMS, 1f, 0f, 0f);
				_sprite_RubyLinkIntroAEComp.QueueStopAnimation(fTime + fAnimDurationMS);
				_sprite_RubyLinkIntroFrameStack.QueueStopAnimation(fTime + fAnimDurationMS);

				_sprite_RubyLinkIntroExitAEComp.QueueFade(fTime + fAnimDurationMS, 0f, 1f, 0f);
				_sprite_RubyLinkIntroExitAEComp.QueueStartAnimation(fTime + fAnimDurationMS);

				fFinalAnimDurationMS = _sprite_RubyLinkIntroExitAEComp.GetAnimatingComposition().GetAnimationDuration();
				_sprite_RubyLinkIntroExitAEComp.QueueFade(fTime + fAnimDurationMS + fFinalAnimDurationMS, 1f, 0f, 0f);
				_sprite_RubyLinkIntroExitAEComp.QueueStopAnimation(fTime + fAnimDurationMS + fFinalAnimDurationMS);
			}

			// The state resumes after the intro and exit compositions have both played in
			// sequence.
			this._sprite_StateTimer.QueueDummyAction(fTime + fAnimDurationMS + fFinalAnimDurationMS, 0f);
		}

		/// <summary>
		/// Sets the symbols on reel set.
		/// </summary>
		/// <param name="reelSetToCopyFrom">Reel set to copy from.</param>
		/// <param name="reelSetToCopyTo">Reel set to copy to.</param>
		private void SetSymbolsOnReelSet(HydraReelSet reelSetToCopyFrom, HydraReelSet reelSetToCopyTo, bool shouldLockReels)
		{
			if (shouldLockReels)
			{
				// This assumes everything is locked until a position without a feature symbol
				// clears the flag.
				this._bAllReelsLocked = true;
			}

			for (int i = 0; i < _iNumberOfReels; i++)
			{
				// Rows run from 1 to the number of stacked sub reels. Sub reel locks are 0 based,
				// hence j - 1.
				for (int j = 1; j <= _iNumberOfStackedSubReels; j++)
				{
					HydraSymbol symbol = reelSetToCopyFrom.GetHydraSymbolImage(i, j);
					reelSetToCopyTo.SetSymbolType(i, j, symbol.GetIndex());

					// Lock the reel if symbol is a featured symbol
					if (shouldLockReels)
					{
						if (this._ints_FeatureSymbolDefinitions.Contains(symbol.GetIndex()))
						{
							this.SetSubReelLocked(i, j - 1, true);
						}
						else
						{
							this._bAllReelsLocked = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Bonuses the state show UI, based on timing from the QA.
		/// </summary>
		/// <param name="fTime">Current Environment time.</param>
		private void BonusStateShowUI(float fTime)
		{
			this._bNeedToSeeSpinMeter = true;

			float fNormalCounterFadeDurationMS = 300f;
			float fFadeFeatureInitTriggerTextInMs = 1500f;
			ShowHideTheRespinMeter(fTime, fNormalCounterFadeDurationMS, true);
			this._sprite_FeatureTriggeredText.QueueFade(fTime, 0f, 1f, fNormalCounterFadeDurationMS);
			this._sprite_FeatureTriggeredText.QueueFade(fTime + fNormalCounterFadeDurationMS + fFadeFeatureInitTriggerTextInMs, 1f, 0f, fNormalCounterFadeDurationMS);
			// Resuming waits for a fade in, the 1500 ms hold and a fade out: 300 + 1500 + 300 =
			// 2100 ms.
			this._sprite_StateTimer.QueueDummyAction(fTime + (2 * fNormalCounterFadeDurationMS) + fFadeFeatureInitTriggerTextInMs, 0.0f);
		}

		/// <summary>
		/// Bonuses the state show press to spin.
		/// </summary>
		/// <param name="fTime">F time.</param>
		private void BonusStateShowPressToSpin(float fTime)
		{
			float fCounterFadeDuration = 300.0f;
			float fSpinCounterFadeOffsetMs = 0f;
			float fSpinCounterFadeDelayAfterFadeMs = 0f;
			// Autospin is available only after the first stop. From then on the counter fades out
			// and the prompt shows, then the machine continues by itself after 300 + 300 + 3000
			// ms.
			if (_bAutoSpinAvailable)
			{
				_bWaitingToAutoSpin = true;
				ToggleCounterGraphics(fTime, fCounterFadeDuration, false);
				fSpinCounterFadeOffsetMs = fCounterFadeDuration;

				fSpinCounterFadeDelayAfterFadeMs = 3000f;
			}

			this._sprite_PressSpinToContinueText.QueueFade(fTime + fSpinCounterFadeOffsetMs, 0.0f, 1f, fCounterFadeDuration);
			this._sprite_StateTimer.QueueDummyAction(fTime + fCounterFadeDuration + fSpinCounterFadeOffsetMs + fSpinCounterFadeDelayAfterFadeMs, 0.0f);
		}

		/// <summary>
		/// Bonuses the state fade UI.
		/// </summary>
		/// <param name="fTime">F time.</param>
		private void BonusStateFadeInfotextForSpin(float fTime)
		{
			float fCounterFadeDuration = 300.0f;
			// Pending prompt fades are cleared first so the fade out starts from the current level
			// and is not overridden by a fade in still queued.
			this._sprite_PressSpinToContinueText.ClearActionsQueue();
			this._sprite_PressSpinToContinueText.QueueFadeFromCurrent(fTime, 0f, fCounterFadeDuration);
			this.ToggleCounterGraphics(fTime + fCounterFadeDuration, fCounterFadeDuration, true);
			// The wait is the prompt fade out and counter fade in, 300 + 300 ms, plus the 1000 ms
			// tail.
			this._sprite_StateTimer.QueueDummyAction(fTime + fCounterFadeDuration + fCounterFadeDuration + RubyLinkBonus.INAUDIBLE_TRAILING_SOUND_DURATION, 0.0f);
		}

		/// <summary>
		/// Bonuses the state spin reels.
		/// </summary>
		/// <param name="fTime">Current environment time in milliseconds.</param>
		private void BonusStateSpinReels(float fTime)
		{
			this.ResetReelCheckArray();
			float fSampleTimeOffset = RubyLinkBonus.INAUDIBLE_TRAILING_SOUND_DURATION;

			this._bHaveAntipicatedFirstReel = false;
			// Once enough positions are locked, the spin length is stretched to the anticipation
			// duration instead of the 1000 ms default.
			if (this._iLockedSubReelsCount >= RubyLinkBonus.MIN_COUNT_OF_LOCKED_REELS_FOR_ANTICIPATION)
			{
				this._bShouldPlayAntipication = true;
				fSampleTimeOffset = this._fAntipicationDuration;
			}

			this._assetMap_RubyLink._sample_RLSpin.Play();
			this._reelSet_RubyLink.SpinAllReels(fSampleTimeOffset, this._mathModel);

			if (_bInstaSpinsEnabledOut)
			{
				this.InstaSpinReelsForRubyLinkFeature();
			}

			this._sprite_StateTimer.QueueDummyAction(fTime, 0.0f);
		}

		/// <summary>
		/// Insta spins all the reels of this feature. Needed to make this
		/// nested for loop since reels is not of the same size and this is self contained and has no inhertiance.
		/// Base code is mostly for outer reelset
		/// </summary>
		private void InstaSpinReelsForRubyLinkFeature()
		{
			HydraStackedSlotReel stackedReels;
			for (int i = 0; i < this._reelSet_RubyLink.GetNumberOfReels(); i++)
			{
				// Stacked reels are landed sub reel by sub reel, skipping locked ones. Plain reels
				// land as a whole.
				if ((stackedReels = this._reelSet_RubyLink.GetReel(i) as HydraStackedSlotReel) != null)
				{
					for (int j = 0; j < stackedReels.GetNumberOfStackedReels(); j++)
					{
						if (!stackedReels.GetSubReel(j).GetIsReelLocked())
						{
							stackedReels.GetSubReel(j).InstaSpinHandleReelLandedEvent(j);
							stackedReels.GetSubReel(j).OnBounceFinished(j);
						}
					}
				}
				else
				{
					this._reelSet_RubyLink.GetReel(i).InstaSpinHandleReelLandedEvent(i);
				}

				// The reel set's own landed and bounce handlers run for every reel, so its state
				// matches a normal stop.
				this._reelSet_RubyLink.HandleReelLandedEvent(i);
				this._reelSet_RubyLink.OnBounceFinished(i);
			}
		}

		/// <summary>
		/// Bonuses the state jackpot.
		/// </summary>
		/// <param name="fTime">Current environment time in milliseconds.</param>
		private void BonusStateJackpot(float fTime)
		{
			this._bNeedToSeeSpinMeter = true;
			this._bNeedToShowJackpotTally = true;

			// The jackpot figure is the grand jackpot amount times the bet per line; a bet per
			// line of 100 or more turns on the fourth formatting flag, the same threshold every
			// tally string in this class uses.
			this._sprite_RubyLinkJackpotTallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.GrandJackpotWinAmount * this._iBetPerLine, true, (this._iBetPerLine >= 100), false, 1, this._bShowAsCash));
			float fAnimDurationMS = _sprite_RubyLinkJackpotTallyIntroAEComp.GetAnimatingComposition().GetAnimationDuration();
			_sprite_RubyLinkJackpotTallyIntroAEComp.QueueFade(fTime, 0f, 1f, 0f);
			_sprite_RubyLinkJackpotTallyIntroAEComp.QueueStartAnimation(fTime);

			float fRubyLinkIntroAEComp_Frame_StackStartDelay_MS = 566f;
			_sprite_RubyLinkJackpotTallyIntroFrameStack.QueueStartAnimation(fTime + fRubyLinkIntroAEComp_Frame_StackStartDelay_MS);


			_sprite_DummySFX.QueuePlaySound(fTime, _assetMap_RubyLink._sample_RLGrandTrig);

			_sprite_RubyLinkJackpotTallyOutroAEComp.QueueFade(fTime + fAnimDurationMS, 0f, 1f, 0f);
			_sprite_RubyLinkJackpotTallyOutroAEComp.QueueStartAnimation(fTime + fAnimDurationMS);
			_sprite_RubyLinkJackpotTallyIntroAEComp.QueueFade(fTime + fAnimDurationMS, 1f, 0f, 0f);
			_sprite_RubyLinkJackpotTallyIntroAEComp.QueueStopAnimation(fTime + fAnimDurationMS);
			_sprite_RubyLinkJackpotTallyIntroFrameStack.QueueStopAnimation(fTime + fAnimDurationMS);

			float fFinalAnimDurationMS = _sprite_RubyLinkJackpotTallyOutroAEComp.GetAnimatingComposition().GetAnimationDuration();

			float fNormalCounterFadeDurationMS = 0f;
			float fJackpotCounterFadeDurationMS = 0f;
			// On an immediate jackpot the meter was never shown, so it fades in. Otherwise only
			// the counter fades out. Each path adds its own 300 ms to the timeline.
			if (_bTriggeredJackpotImmediately)
			{
				fNormalCounterFadeDurationMS = 300f;
				this.ShowHideTheRespinMeter(fTime + fAnimDurationMS + fFinalAnimDurationMS, fNormalCounterFadeDurationMS, true);
			}
			else
			{
				fJackpotCounterFadeDurationMS = 300f;
				this.ToggleCounterGraphics(fTime + fAnimDurationMS + fFinalAnimDurationMS, fJackpotCounterFadeDurationMS, false);
			}

			float fTallyFadeDurationMS = 300f;
			this._sprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(WinAmount, true, (_iBetPerLine >= 100), false, 1, this._bShowAsCash));
			this._sprite_TallyFont.QueueFade(fTime + fAnimDurationMS + fFinalAnimDurationMS + fJackpotCounterFadeDurationMS, 0.0f, 1f, fTallyFadeDurationMS);

			// The tally is overwritten, not added to, so by the time the per symbol tally starts
			// it already holds the grand jackpot times the bet per line. Each symbol then adds on
			// top of it. The tally text above was formatted before this assignment, so it shows
			// the value from before the jackpot.
			this.WinAmount = GrandJackpotWinAmount * _iBetPerLine;
			this.ChangeTallyText(fTime + fAnimDurationMS + fFinalAnimDurationMS + fNormalCounterFadeDurationMS + fJackpotCounterFadeDurationMS);

			_sprite_DummySFX.QueuePlaySound(fTime + fAnimDurationMS + fFinalAnimDurationMS + fNormalCounterFadeDurationMS + fJackpotCounterFadeDurationMS, _assetMap_RubyLink._sample_RLGrandTally);
			float fInaudibleTrailingSoundDuration = RubyLinkBonus.INAUDIBLE_TRAILING_SOUND_DURATION;
			this._sprite_StateTimer.QueueDummyAction(fTime + fAnimDurationMS + fFinalAnimDurationMS + fNormalCounterFadeDurationMS + fJackpotCounterFadeDurationMS + fInaudibleTrailingSoundDuration, 0.0f);
		}

		/// <summary>
		/// Bonuses the state tally reveal.
		/// </summary>
		/// <param name="fTime">F time.</param>
		private void BonusStateTallyReveal(float fTime)
		{
			float fCounterFadeDurationMS = 300f;
			this.ToggleCounterGraphics(fTime, fCounterFadeDurationMS, false);

			this._sprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(WinAmount, true, (_iBetPerLine >= 100), false, 1, this._bShowAsCash));
			this._sprite_TallyFont.QueueFade(fTime, 0.0f, 1f, fCounterFadeDurationMS);
			float fTallyPauseMs = 500.0f;
			this._sprite_StateTimer.QueueDummyAction(fTime + fTallyPauseMs, 0.0f);
		}

		/// <summary>
		/// Toggles the counter graphics.
		/// </summary>
		/// <param name="fTime">F time.</param>
		/// <param name="fFadeTime">F fade time.</param>
		/// <param name="bTurnOn">If set to <c>true</c> b turn on.</param>
		private void ToggleCounterGraphics(float fTime, float fFadeTime, bool bTurnOn)
		{
			float fFadeLevelToGoTo = 0f;
			if (bTurnOn)
			{
				fFadeLevelToGoTo = 1f;
			}

			// Only one of the two "remaining" captions is in use: the single spin one when exactly
			// 1 respin is left.
			if (this._iCurrentRespin != 1)
			{
				this._sprite_SpinMeterMultipleFreeSpinsRemainingText.QueueFadeFromCurrent(fTime, fFadeLevelToGoTo, fFadeTime);
			}
			else
			{
				this._sprite_SpinMeterOneFreeSpinRemainingText.QueueFadeFromCurrent(fTime, fFadeLevelToGoTo, fFadeTime);
			}

			this._sprite_SpinCounterFont.QueueFadeFromCurrent(fTime, fFadeLevelToGoTo, fFadeTime);
		}

		/// <summary>
		/// Bonuses the state tally update win amount.
		/// </summary>
		/// <param name="fTime">F time.</param>
		private void BonusStateTallyUpdateWinAmount(float fTime)
		{
			RubyLinkDecoratedHydraSymbol symbol = this._reelSet_RubyLink.GetHydraSymbolImage(this._iCurrentReelForTally, this._iCurrentRowForTally) as RubyLinkDecoratedHydraSymbol;

			// Each locked feature symbol adds its base credit value times the bet per line, so a
			// value of 50 at a bet per line of 2 adds 100. The cast result is used without a null
			// check, so every feature symbol on this reel set must be a
			// RubyLinkDecoratedHydraSymbol.
			this.WinAmount += (symbol.BaseCreditValue * _iBetPerLine);
			this._sprite_DummySFX.QueuePlaySound(fTime, this._assetMap_RubyLink._sample_RLRubyShatter);
			// Random.Range with int arguments excludes the upper bound, so this picks index 0, 1
			// or 2. The launch sample array needs at least three entries.
			int iLaunchSoundIndex = Random.Range(0, 3);
			this._sprite_DummySFX.QueuePlaySound(fTime, this._assetMap_RubyLink._samples_RLRubyLaunch[iLaunchSoundIndex]);

			// Stop the particle and move it to its starting location.
			float fParticleMoveOffsetDelayMs = 500.0f;
			// Particles are killed before the move so trails from the previous symbol do not
			// streak across the screen.
			this._sprite_RubyLinkTallyParticle.QueueKillParticles(fTime);
			this._sprite_RubyLinkTallyParticle.QueueMove(fTime, symbol.GetMidPosition(), this._rect_TallyFontRect.Center(), fParticleMoveOffsetDelayMs);
			this._sprite_RubyLinkTallyParticle.QueueStartAnimation(fTime);

			this._sprite_SymRevealParticle.QueueMove(fTime, symbol.GetMidPosition(), 0f);
			this._sprite_SymRevealParticle.QueueKillParticles(fTime);
			this._sprite_SymRevealParticle.QueueStartAnimation(fTime);

			// The symbol is hidden once it has been counted, so what is left on screen shows what
			// remains to tally.
			symbol.SetShouldTurnOffSymbolOnly(true);
			symbol.SetVisibility(false);

			float fDelayForTally = 1500f;
			int symbolIndex = symbol.GetIndex();
			if (symbolIndex == this._iMiniJackpotSymbolId)
			{
				this._sprite_DummySFX.QueuePlaySound(fTime + fParticleMoveOffsetDelayMs, this._assetMap_RubyLink._sample_RLMiniTally);
			}
			else if (symbolIndex == this._iMinorJackpotSymbolId)
			{
				this._sprite_DummySFX.QueuePlaySound(fTime + fParticleMoveOffsetDelayMs, this._assetMap_RubyLink._sample_RLMinorTally);
			}
			else if (symbolIndex == this._iMajorJackpotSymbolId)
			{
				this._sprite_DummySFX.QueuePlaySound(fTime + fParticleMoveOffsetDelayMs, this._assetMap_RubyLink._sample_RLMajorTally);
			}
			else
			{
				// Play one awarded symbol at a time.
				this._sprite_DummySFX.QueuePlaySound(fTime + fParticleMoveOffsetDelayMs, this._assetMap_RubyLink._samples_RLFeatureTally[this._iNumberOfAwardsGiven++]);
				// Ordinary symbols wait only the trailing sound duration of 1000 ms after the 500
				// ms particle move. Mini, minor and major symbols keep the 1500 ms wait so their
				// longer tally sounds can finish.
				fDelayForTally = RubyLinkBonus.INAUDIBLE_TRAILING_SOUND_DURATION;
			}

			this.ChangeTallyText(fTime + fParticleMoveOffsetDelayMs);
			this._sprite_StateTimer.QueueDummyAction(fTime + fParticleMoveOffsetDelayMs + fDelayForTally, 0f);
		}

		/// <summary>
		/// Changes the tally text.
		/// </summary>
		/// <param name="fTime">F time.</param>
		private void ChangeTallyText(float fTime)
		{
			this._sprite_TallyFont.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(WinAmount, true, (_iBetPerLine >= 100), false, 1, this._bShowAsCash));
			float fParticleMoveOffsetDelayMs = 500.0f;
			// The tally grows to 0.65 and back to 0.5 over two 500 ms steps, a one second pulse.
			this._sprite_TallyFont.QueueScale(fTime, 0.5f, 0.65f, fParticleMoveOffsetDelayMs);
			this._sprite_TallyFont.QueueScale(fTime + fParticleMoveOffsetDelayMs, 0.65f, 0.5f, fParticleMoveOffsetDelayMs);
		}

		/// <summary>
		/// Bonuses the state tally check complete.
		/// </summary>
		/// <param name="fTime">F time.</param>
		private void BonusStateTallyCheckIfComplete(float fTime)
		{
			// go from bottom to top to display the tally
			if (this._iCurrentRowForTally == this._iNumberOfStackedSubReels)
			{
				// The cursor moves down the rows of one reel, then on to the next reel. The tally
				// ends after the last row of the last reel.
				if (_iCurrentReelForTally == _iNumberOfReels - 1)
				{
					_bNeedToGoToTally = true;
				}
				else
				{
					_iCurrentReelForTally++;
					_iCurrentRowForTally = 1;
				}
			}
			else
			{
				_iCurrentRowForTally++;
			}
		}

		/// <summary>
		/// Handles the click through tally.
		/// </summary>
		/// <param name="fTime">F time.</param>
		private void HandleClickThroughTally(float fTime)
		{
			// Calculate total number of features that 
			// resulted in a win
			int i, j;
			// The total is rebuilt from every feature symbol on the reels, plus the jackpot if it
			// fired. Anything already added is counted again from zero, not on top.
			long tempWinCounter = 0;
			for (i = 0; i < _iNumberOfReels; i++)
			{
				for (j = 1; j <= _iNumberOfStackedSubReels; j++)
				{
					if (
						this.IsSymbolAFeatureSymbol(
							this._reelSet_RubyLink.GetHydraSymbolImage(i, j).GetIndex()))
					{
						RubyLinkDecoratedHydraSymbol symbol = this._reelSet_RubyLink.GetHydraSymbolImage(i, j) as RubyLinkDecoratedHydraSymbol;

						tempWinCounter += symbol.BaseCreditValue * _iBetPerLine;
						symbol.SetShouldTurnOffSymbolOnly(true);
						symbol.SetVisibility(false);
					}
				}
			}

			if (this._bDidTriggerJackpot)
			{
				tempWinCounter += (this.GrandJackpotWinAmount * _iBetPerLine);
			}

			this.WinAmount = tempWinCounter;
			// This uses the same rule as ToggleCounterGraphics for which caption is showing, so
			// the visible one is cleared.
			if (this._iCurrentRespin != 1)
			{
				this._sprite_SpinMeterMultipleFreeSpinsRemainingText.ClearActionsQueue();
				this._sprite_SpinMeterMultipleFreeSpinsRemainingText.SetFadeLevel(0f);
			}
			else
			{
				this._sprite_SpinMeterOneFreeSpinRemainingText.ClearActionsQueue();
				this._sprite_SpinMeterOneFreeSpinRemainingText.SetFadeLevel(0f);
			}

			this._sprite_SpinCounterFont.ClearActionsQueue();
			this._sprite_SpinCounterFont.SetFadeLevel(0f);

			// Update the tally
			this._sprite_TallyFont.ClearActionsQueue();
			this._sprite_TallyFont.SetScale(0.5f);
			this._sprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.WinAmount, true, (_iBetPerLine >= 100), false, 1, this._bShowAsCash));
			this._sprite_TallyFont.SetFadeLevel(1f);

			// Kill anything that is currently
			// still playing.
			this._sprite_DummySFX.ClearActionsQueue();
			this._sprite_RubyLinkTallyParticle.ClearActionsQueue();
			this._sprite_RubyLinkTallyParticle.StopAnimation();
			this._sprite_RubyLinkTallyParticle.KillParticles();
			this._sprite_SymRevealParticle.ClearActionsQueue();
			this._sprite_SymRevealParticle.StopAnimation();
			this._sprite_SymRevealParticle.KillParticles();

			// Queue an instant dummy action
			float fClickThroughTallyPause = 500.0f;
			// The timer is cleared, then given a 500 ms pause so the final total shows before the
			// graphics are removed.
			this._sprite_StateTimer.ClearActionsQueue();
			this._sprite_StateTimer.QueueDummyAction(fTime + fClickThroughTallyPause, 0f);
		}

		/// <summary>
		/// Bonuses the state remove feature graphics.
		/// </summary>
		/// <param name="fTime">F time.</param>
		private void BonusStateRemoveFeatureGraphics(float fTime)
		{
			float fNormalCounterFadeDurationMS = 300.0f;
			ShowHideTheRespinMeter(fTime, fNormalCounterFadeDurationMS, false);
			this._sprite_StateTimer.QueueDummyAction(fTime + fNormalCounterFadeDurationMS, 0.0f);
		}

		/// <summary>
		/// Updates graphics based on the current FSS and state of the Free Spins.
		/// </summary>
		public void UpdateGraphics()
		{
			this._sprite_StateTimer.Update();
			this._sprite_ClickThroughTimer.Update();
			this._sprite_DummySFX.Update();
			// Each group of sprites is updated and drawn only while its flag is set. This keeps
			// hidden compositions from advancing.
			if (this._bNeedToSeeSpinMeter)
			{
				this._sprite_SpinMeter.Update();
				this._sprite_FeatureTriggeredText.Update();
				this._sprite_PressSpinToContinueText.Update();
				this._sprite_SpinMeterMultipleFreeSpinsRemainingText.Update();
				this._sprite_SpinMeterOneFreeSpinRemainingText.Update();

				this._sprite_SpinCounterFont.Update();
			}

			if (this._bNeedToShowFeatureIntro)
			{
				this._sprite_RubyLinkIntroAEComp.Update();
				this._sprite_RubyLinkIntroExitAEComp.Update();
			}

			this._sprite_TallyFont.Update();
			this._sprite_SymRevealParticle.Update();

			if (this._bNeedToShowJackpotTally)
			{
				this._sprite_RubyLinkJackpotTallyIntroAEComp.Update();
				this._sprite_RubyLinkJackpotTallyOutroAEComp.Update();
			}

			this._sprite_RubyLinkTallyParticle.Update();
		}

		/// <summary>
		/// Renders the reel set.
		/// </summary>
		public void RenderReelSetLayer()
		{
			this._reelSet_RubyLink.Render();
		}

		/// <summary>
		/// Renders the game overlay layer's graphics for Replay Tumble.
		/// </summary>
		public void RenderGameOverlayLayer()
		{
			if (this._bNeedToSeeSpinMeter)
			{
				this._sprite_SpinMeter.Draw();
				this._sprite_FeatureTriggeredText.Draw();
				this._sprite_PressSpinToContinueText.Draw();
				this._sprite_SpinMeterMultipleFreeSpinsRemainingText.Draw();
				this._sprite_SpinMeterOneFreeSpinRemainingText.Draw();

				this._sprite_SpinCounterFont.Draw();
			}

			if (this._bNeedToShowFeatureIntro)
			{
				this._sprite_RubyLinkIntroAEComp.Draw();
				this._sprite_RubyLinkIntroExitAEComp.Draw();
			}

			this._sprite_TallyFont.Draw();
			this._sprite_SymRevealParticle.Draw();

			if (this._bNeedToShowJackpotTally)
			{
				this._sprite_RubyLinkJackpotTallyIntroAEComp.Draw();
				this._sprite_RubyLinkJackpotTallyOutroAEComp.Draw();
			}

			this._sprite_RubyLinkTallyParticle.Draw();
		}

		/// <summary>
		/// Inits the reel set.
		/// </summary>
		/// <returns>The reel set.</returns>
		/// <param name="iSetID">I set I.</param>
		/// <param name="symbols">Symbols.</param>
		/// <param name="reelProbs">Reel probs.</param>
		/// <param name="reelStopSounds">SFX for when a reel has stopped.</param>
		public HydraStackedReelsReelSet InitReelSet(int iSetID, HydraSymbol[] symbols, int[][] reelProbs, PhantomSample[] reelStopSounds)
		{
			int i = 0;
			// Each top level reel is a stacked reel holding one single row slot reel per position.
			HydraStackedReelsReelSet tempReelSet = new HydraStackedReelsReelSet(true);
			int j = 0;

			this._samples_reelStopSounds = reelStopSounds;

			tempReelSet.SetNumberOfReels(this._iNumberOfReels);
			tempReelSet.SetReelSetID(iSetID);
			tempReelSet.SetUseStackedReelIndex(true);
			for (i = 0; i < _iNumberOfReels; i++)
			{
				// create a stacked reel of reels
				HydraStackedSlotReel stackedReel = new HydraStackedSlotReel(
						i,
						symbols,
						reelProbs[i],
						this._iNumberOfStackedSubReels,
						this.GetRectForStackedReel(i));

				stackedReel.SetNumberOfStackedReels(this._iNumberOfStackedSubReels);
				for (j = 0; j < _iNumberOfStackedSubReels; j++)
				{
					HydraSlotReel slotReel = new HydraSlotReel(
							j,
							symbols,
							reelProbs[GetSubReelIDFromPosition(i, j)],
							1,
							this._rects_StackedSubReels[i][j],
							true);
					// The landed and bounce delegates are read per top level reel, and every sub
					// reel of that reel shares them. They must be set before this call to take
					// effect.
					if (this.HandleReelLandedEvents != null &&
						this.HandleReelLandedEvents[i] != null)
					{
						slotReel.AttachHandleReelLandedEventDelegate(HandleReelLandedEvents[i]);
					}

					if (this.OnBounceFinishedEvents != null &&
						this.OnBounceFinishedEvents[i] != null)
					{
						slotReel.AttachOnBounceFinishedDelegate(OnBounceFinishedEvents[i]);
					}

					slotReel.bBounceDisabled = true;
					slotReel.SetDoesReelWindUpBeforeSpinning(false);
					slotReel.SetSlowDownAmount(0.0027f);
					stackedReel.AttachSlotReel(j, slotReel);
				}

				stackedReel.SetMappingForAttachedReels();
				tempReelSet.Add(stackedReel);
				tempReelSet.SetReelIsStacked(i);
			}

			tempReelSet.SetDelayBetweenStackedReels(0f);
			tempReelSet.m_bInstaSpinsEnabled = this._bInstaSpinsEnabledOut;
			tempReelSet.SetIsActive(false);
			tempReelSet.SetIsVisible(false);
			tempReelSet.SetDoBroadcastLineInfo(false);
			this._reelSet_RubyLink = tempReelSet;

			// Special Override
			this._reelSet_RubyLink.Init();
			return this._reelSet_RubyLink;
		}

		/// <summary>
		/// Gets the sub reel ID from position.
		/// </summary>
		/// <returns>The sub reel ID from position.</returns>
		/// <param name="iReel">I reel.</param>
		/// <param name="iRow">I row.</param>
		private int GetSubReelIDFromPosition(int iReel, int iRow)
		{
			// For example, with 5 reels, reel 3 row 2 gives 3 + 2 * 5 = 13.
			return iReel + (iRow * _iNumberOfReels);
		}

		/// <summary>
		/// Gets the rect for stacked reel.
		/// </summary>
		/// <returns>The rect for stacked reel.</returns>
		/// <param name="iReelID">I reel ID.</param>
		private PhantomRect GetRectForStackedReel(int iReelID)
		{
			// The rect spans from the top left of the first sub reel to the bottom right of the
			// last one.
			PhantomPoint pPoint1 = new PhantomPoint(_rects_StackedSubReels[iReelID][0].x, _rects_StackedSubReels[iReelID][0].y);
			PhantomPoint pPoint2 = new PhantomPoint(
										_rects_StackedSubReels[iReelID][_iNumberOfStackedSubReels - 1].x +
										_rects_StackedSubReels[iReelID][_iNumberOfStackedSubReels - 1].w,
										_rects_StackedSubReels[iReelID][_iNumberOfStackedSubReels - 1].y +
										_rects_StackedSubReels[iReelID][_iNumberOfStackedSubReels - 1].h);
			return new PhantomRect(pPoint1.x, pPoint1.y, pPoint2.x - pPoint1.x, pPoint2.y - pPoint1.y);
		}

		/// <summary>
		/// Sets the mini minor major jackpot symbol IDs.
		/// </summary>
		/// <param name="miniJackpotId">Mini jackpot identifier.</param>
		/// <param name="minorJackpotId">Minor jackpot identifier.</param>
		/// <param name="majorJackpotId">Major jackpot identifier.</param>
		public void SetMiniMinorMajorJackpotSymbolIDs(int miniJackpotId, int minorJackpotId, int majorJackpotId)
		{
			this._iMiniJackpotSymbolId = miniJackpotId;
			this._iMinorJackpotSymbolId = minorJackpotId;
			this._iMajorJackpotSymbolId = majorJackpotId;
		}

		/// <summary>
		/// Locks any new sub reels with feature symbols.
		/// </summary>
		private void LockAnyNewSubReelsWithFeatureSymbols()
		{
			// This again assumes everything is locked until an open position is found. It also
			// locks positions that newly show a feature symbol.
			this._bAllReelsLocked = true;

			for (int i = 0; i < _iNumberOfReels; i++)
			{
				for (int j = 0; j < _iNumberOfStackedSubReels; j++)
				{
					bool bIsSubreelLocked = (this._reelSet_RubyLink.GetReel(i) as HydraStackedSlotReel).GetSubReel(j).GetIsReelLocked();

					if (!bIsSubreelLocked)
					{
						// Sub reels are 0 based and symbol rows 1 based, hence j + 1.
						if (this.IsSymbolAFeatureSymbol(this._reelSet_RubyLink.GetHydraSymbolImage(i, j + 1).GetIndex()))
						{
							this.SetSubReelLocked(i, j, true);
							bIsSubreelLocked = true;
						}
					}

					if (!bIsSubreelLocked)
					{
						this._bAllReelsLocked = false;
					}
				}
			}
		}

		/// <summary>
		/// Sets the sub reel locked.
		/// </summary>
		/// <param name="iReel">I reel.</param>
		/// <param name="iSubReelID">I sub reel I.</param>
		/// <param name="bLocked">If set to <c>true</c> b locked.</param>
		private void SetSubReelLocked(int iReel, int iSubReelID, bool bLocked)
		{
			HydraStackedSlotReel stackedReels = this._reelSet_RubyLink.GetReel(iReel) as HydraStackedSlotReel;
			stackedReels.GetSubReel(iSubReelID).SetReelLocked(bLocked);
		}

		/// <summary>
		/// Unlocks all sub reels.
		/// </summary>
		private void UnlockAllSubReels()
		{
			this._reelSet_RubyLink.ResetAllLockedReels();
			this._bAllReelsLocked = false;
		}

		/// <summary>
		/// Determines whether a symbol is a feature symbol.
		/// </summary>
		/// <returns><c>true</c> if this symbol is a feature symbol; otherwise, <c>false</c>.</returns>
		/// <param name="iSymbolID">Symbol index.</param>
		private bool IsSymbolAFeatureSymbol(int iSymbolID)
		{
			int i;
			bool bIsSubReelSymbol = false;
			for (i = 0; i < this._ints_FeatureSymbolDefinitions.Count; i++)
			{
				if (this._ints_FeatureSymbolDefinitions[i] == iSymbolID)
				{
					bIsSubReelSymbol = true;
				}
			}

			return bIsSubReelSymbol;
		}

		/// <summary>
		/// Shows the hide the respin meter.
		/// </summary>
		/// <param name="fTimeToDisplayMeter">Time to display the spin meter.</param>
		/// <param name="fFadeDuration">Fade duration.</param>
		/// <param name="bShowMeter">Does the user want to see the meter.</param>
		private void ShowHideTheRespinMeter(float fTimeToDisplayMeter, float fFadeDuration, bool bShowMeter)
		{
			if (bShowMeter)
			{
				this._sprite_SpinMeter.QueueFade(fTimeToDisplayMeter, 0f, 1f, fFadeDuration);
				this._sprite_TallyFont.SetFadeLevel(0f);
			}
			else
			{
				this._sprite_SpinMeter.QueueFade(fTimeToDisplayMeter, 1f, 0f, fFadeDuration);
				this._sprite_TallyFont.QueueFade(fTimeToDisplayMeter, 1f, 0f, fFadeDuration);
			}
		}

		/// <summary>
		/// Decrements the respin meter.
		/// </summary>
		private void DecrementRespinMeter()
		{
			this._iCurrentRespin--;
			this._sprite_SpinCounterFont.SetText(this._iCurrentRespin.ToString());

			// At 1 the single spin caption shows. At 0 the plural caption shows again, as in "0
			// spins".
			if (_iCurrentRespin == 1)
			{
				this._sprite_SpinMeterMultipleFreeSpinsRemainingText.SetFadeLevel(0f);
				this._sprite_SpinMeterOneFreeSpinRemainingText.SetFadeLevel(1f);
			}
			else if (_iCurrentRespin == 0)
			{
				this._sprite_SpinMeterMultipleFreeSpinsRemainingText.SetFadeLevel(1f);
				this._sprite_SpinMeterOneFreeSpinRemainingText.SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Determines if the feature has triggered.
		/// </summary>
		/// <returns><c>true</c> if this instance has feature triggered the specified iCurrentNumberOfSymbolsOnReels; otherwise, <c>false</c>.</returns>
		/// <param name="iCurrentNumberOfSymbolsOnReels">I current number of symbols on reels.</param>
		public bool HasFeatureTriggered(int iCurrentNumberOfSymbolsOnReels)
		{
			bool didTriggeredFeature = false;
			if (iCurrentNumberOfSymbolsOnReels >= this._iNumberSymbolsNeededToTriggerFeature)
			{
				didTriggeredFeature = true;
				// The count of symbols from the triggering spin becomes the starting locked count
				// for the anticipation checks.
				_iLockedSubReelsCount = iCurrentNumberOfSymbolsOnReels;
			}

			return didTriggeredFeature;
		}

		/// <summary>
		/// Switches to the triggering reel set.
		/// </summary>
		public void SwitchToTriggeringReelSet()
		{
			this.SetSymbolsOnReelSet(
				this._reelSet_RubyLink,
				this.TriggeringReelSet,
				false);
			this.TriggeringReelSet.SetIsVisible(true);

			for (int i = 0; i < this._iNumberOfReels; i++)
			{
				for (int j = 1; j <= this._iNumberOfStackedSubReels; j++)
				{
					HydraSymbol symbol = this.TriggeringReelSet.GetHydraSymbolImage(i, j);
					this.TriggeringReelSet.SetSymbolType(i, j, symbol.GetIndex());

					// Feature symbols are hidden on the base reel set after the return, matching
					// their hidden state at the end of the tally.
					if (this._ints_FeatureSymbolDefinitions.Contains(symbol.GetIndex()))
					{
						symbol.SetVisibility(false);
						(symbol as RubyLinkDecoratedHydraSymbol).SetShouldTurnOffSymbolOnly(true);
					}
				}
			}

			this._reelSet_RubyLink.SetIsVisible(false);
		}

		/// <summary>
		/// Clears the win amount.
		/// </summary>
		/// <param name="fStartTime">Environment time in milliseconds when called.</param>
		/// <param name="fFadeDuration">Duration of the fade in milliseconds.</param>
		public virtual void ClearWinAmount(float fStartTime, float fFadeDuration)
		{
			this.WinAmount = 0L;
			// Fade out the meter and the win amount
			this._sprite_SpinMeter.SetFadeLevel(0f);
			this._sprite_TallyFont.SetFadeLevel(0f);
		}

		/// <summary>
		/// Resets the respin meter.
		/// </summary>
		public void ResetRespinMeter()
		{
			// The counter is reset and animated only when its value actually changes.
			if (this._iCurrentRespin != this._iMaxNumberOfRespins)
			{
				this._iCurrentRespin = this._iMaxNumberOfRespins;
				this._sprite_SpinCounterFont.SetText(this._iCurrentRespin.ToString());
				float fTime = PhantomUtil.PhantomGetTimeMS();

				float fShrinkFontSizeTimeMS = 100f;
				this._sprite_SpinCounterFont.QueueScale(fTime, 0.5f, 0.6f, fShrinkFontSizeTimeMS);

				float fGrowFontSizeTimeMS = 100f;
				this._sprite_SpinCounterFont.QueueScale(fTime + fShrinkFontSizeTimeMS, 0.6f, 0.45f, fGrowFontSizeTimeMS);

				float fShrinkToForPlaceOnMeterSizeTimeMS = 66f;
				this._sprite_SpinCounterFont.QueueScale(fTime + fShrinkFontSizeTimeMS + fGrowFontSizeTimeMS, 0.45f, 0.50f, fShrinkToForPlaceOnMeterSizeTimeMS);

				this._sprite_SpinMeterMultipleFreeSpinsRemainingText.SetFadeLevel(1f);
				this._sprite_SpinMeterOneFreeSpinRemainingText.SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Gets the unlocked rows on reel.
		/// </summary>
		/// <returns>The unlocked rows on reel.</returns>
		/// <param name="iReelID">ID of reel a reelset.</param>
		public List<int> GetUnlockedRowsOnReel(int iReelID)
		{
			List<int> indices = new List<int>();
			for (int i = 0; i < this._iNumberOfStackedSubReels; i++)
			{
				bool bIsSubreelLocked = (this._reelSet_RubyLink.GetReel(iReelID) as HydraStackedSlotReel).GetSubReel(i).GetIsReelLocked();

				if (!bIsSubreelLocked)
				{
					indices.Add(i + 1);
				}
			}

			return indices;
		}

		/// <summary>
		/// Sets the gaffing cheat.
		/// </summary>
		/// <param name="bGaffReels">If set to <c>true</c> b gaff reels.</param>
		public void SetGaffingCheat(bool bGaffReels)
		{
			this._bGaffReels = bGaffReels;
		}

		/// <summary>
		/// Resets the bonus.
		/// </summary>
		/// <param name="fTime">F time.</param>
		private void ResetBonus(float fTime)
		{
			this.UnlockAllSubReels();

			this._sprite_DummySFX.ClearActionsQueue();
			this._sprite_StateTimer.ClearActionsQueue();
		}

		/// <summary>
		/// Checks to stop next reel.
		/// </summary>
		private void CheckToStopNextReel()
		{
			for (int i = 0; i < this._reelSet_RubyLink.GetNumberOfReels(); i++)
			{
				bool bIsReelLocked = this._reelSet_RubyLink.GetReel(i).GetIsReelLocked();
				// Each reel is handled once per spin. Locked top level reels are passed over.
				if (!bIsReelLocked && !this._bIsReelStopped[i])
				{
					// This is a new reel that we are trying to stop, so we need to
					// check if it should anitcipated (spin streak) do that 
					// before stopping the active reel.
					if (this._bShouldPlayAntipication && !this._bHaveAntipicatedFirstReel)
					{
						this.StopSpinStreakStackedReels(i, false);
						this._bHaveAntipicatedFirstReel = true;
					}

					if (this._reelSet_RubyLink.IsReelDoneSpinning(i))
					{
						this.PlayReelStopSound(i);
						this._bIsReelStopped[i] = true;
						HydraStackedSlotReel stackReel = this._reelSet_RubyLink.GetReel(i) as HydraStackedSlotReel;
						int iNumLockedSubReels = 0;

						// Check the new reel we are trying to stop for symbols
						// that could trigger anticipation
						for (int j = 0; j < stackReel.GetNumberOfStackedReels(); j++)
						{
							if (!stackReel.GetSubReel(j).GetIsReelLocked())
							{
								HydraSymbol symbolForReel = this._reelSet_RubyLink.GetHydraSymbolImage(i, j + 1);
								if (this.IsSymbolAFeatureSymbol(symbolForReel.GetIndex()))
								{
									iNumLockedSubReels++;
								}
							}
						}

						// Symbols just landed on open positions count toward the 12 needed.
						// Anticipation can therefore switch on partway through a spin.
						if (this._iLockedSubReelsCount + iNumLockedSubReels >= RubyLinkBonus.MIN_COUNT_OF_LOCKED_REELS_FOR_ANTICIPATION)
						{
							this._bShouldPlayAntipication = true;
						}

						// now look forward and try to find
						// unstopped reels to stop
						for (int j = i + 1; j < this._reelSet_RubyLink.GetNumberOfReels(); j++)
						{
							bool bIsNextReelLocked = this._reelSet_RubyLink.GetReel(j).GetIsReelLocked();
							if (!bIsNextReelLocked)
							{
								this.StopSpinStreakStackedReels(j, false);
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Resets the reel check array.
		/// </summary>
		private void ResetReelCheckArray()
		{
			for (int i = 0; i < this._bIsReelStopped.Length; i++)
			{
				this._bIsReelStopped[i] = false;
			}
		}

		/// <summary>
		/// Stops the spin streak stacked reels.
		/// </summary>
		/// <param name="iReelID">I reel I.</param>
		/// <param name="bDoSkillStop">If set to <c>true</c> b do skill stop.</param>
		private void StopSpinStreakStackedReels(int iReelID, bool bDoSkillStop)
		{
			int i;
			// A normal sub reel stop takes 75 ms. Under anticipation it takes the anticipation
			// duration.
			float fStopTime = 75.0f;

			for (i = 0; i < (_reelSet_RubyLink.GetReel(iReelID) as HydraStackedSlotReel).GetNumberOfStackedReels(); i++)
			{
				if (this._bShouldPlayAntipication)
				{
					HydraStackedSlotReel stackedReel = (this._reelSet_RubyLink.GetReel(iReelID) as HydraStackedSlotReel);
					// first reel does not propogate down, so we should exclude it
					if (!stackedReel.GetIsReelLocked())
					{
						this._assetMap_RubyLink._sample_RLFeatureAnticipation.Play();
						stackedReel.GetSubReel(i).QueueSlowDown(PhantomUtil.PhantomGetTimeMS(), this._fAntipicationDuration);

						fStopTime = this._fAntipicationDuration;
					}
				}

				_reelSet_RubyLink.StopStackedReel(iReelID, i, fStopTime);
			}
		}

		/// <summary>
		/// Plays the reel stop sound.
		/// </summary>
		/// <param name="iReelID">Identifier.</param>
		private void PlayReelStopSound(int iReelID)
		{
			if (this._samples_reelStopSounds != null)
			{
				if (this._samples_reelStopSounds.Length == 1)
				{
					this._samples_reelStopSounds[0].Play();
				}
				else if (iReelID >= this._samples_reelStopSounds.Length - 1)
				{
					this._samples_reelStopSounds[this._samples_reelStopSounds.Length - 1].Play();
				}
				else
				{
					this._samples_reelStopSounds[iReelID].Play();
				}
			}
		}
	}
}
