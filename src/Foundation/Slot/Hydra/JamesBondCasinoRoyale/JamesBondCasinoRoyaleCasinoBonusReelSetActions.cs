/*
 * Runs the casino bonus for three character reel sets. A frame-by-frame state machine in
 * UpdateBonus reveals each card pick, slides the frames left and right, spins each active reel
 * set, pays it out and tidies up between hands. Each state's Init method runs once on its first
 * frame and schedules timed sprite, sound and reel actions. It also queues a dummy action on a
 * timer sprite, and the state ends when that finishes or when insta spins are on. Nothing here
 * enters states 1 or 2, so a sequence starts through the public iReelSetStateID and returns to 0
 * when done. UpdateGameObjects must run every frame to advance all queued actions, and
 * RenderGameOverlay draws everything in a fixed layer order. Character i plays on _reelSets[i +
 * 1], and GetTotalWinAmountAndResetBonus ends the bonus by summing every character's accumulated
 * wins.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale {
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
  public partial class JamesBondCasinoRoyaleCasinoBonusReelSetActions
  {
	  // Public Interface

    public JamesBondCasinoRoyaleCasinoBonusReelSetActions(JamesBondCasinoRoyaleAssetMap assetMap_Game, JamesBondCasinoRoyaleMathModel mathModel, PhantomArrayList<HydraReelSet> reelSets, DelegateSetSlotToPayout setSlotToPayout, bool bShowAsCash, bool bInstaSpinsEnabledIn,DelegateInstaSpinReels instaSpinReels)
    {
      // Stores the collaborators and builds every sprite up front, so UpdateGameObjects and
      // RenderGameOverlay can run before InitBonus is called.
      _assetMap_Game = assetMap_Game;
      _mathModel = mathModel;
      _reelSets = reelSets;
      _setSlotToPayout = setSlotToPayout;
      _bShowAsCash = bShowAsCash;
      _bInstaSpinsEnabled = bInstaSpinsEnabledIn;
      _instaSpinReels = instaSpinReels;
      InitPhantomSpritesAndOtherVariables();
    }

    // **************************************************************************
    // ** Private Variables
    // **************************************************************************
	  DelegateSetSlotToPayout _setSlotToPayout;
    /// <summary>
    /// Called with false right after a reel set starts spinning while insta spins are enabled.
    /// </summary>
    DelegateInstaSpinReels _instaSpinReels;
    JamesBondCasinoRoyaleAssetMap _assetMap_Game;
    JamesBondCasinoRoyaleMathModel _mathModel;
    /// <summary>
    /// Index 0 is the reel set given back control at bonus end. Character i plays on index i + 1,
    /// so only indices 1 to 3 are moved and rendered here.
    /// </summary>
    PhantomArrayList<HydraReelSet> _reelSets;

    /// <summary>
    /// Filled by GetActivateReelsetDuration from the math model and emptied by InitActivateReelSet
    /// as it schedules each symbol, so for every pick the two must be called in that order.
    /// </summary>
    List<SlotSymbolPosition> _symbolPositions_Reelset;

    /// <summary>
    /// One random picker per voice sample group; each range bounds the index into the matching
    /// sample array in GetVOForCardPick.
    /// </summary>
    RandomWithoutRepeat _random_LeChiffreVO;
    RandomWithoutRepeat _random_FelixVO;
    RandomWithoutRepeat _random_BondVO;
    RandomWithoutRepeat _random_WildVO;
    RandomWithoutRepeat _random_MultVO;

    PhantomColor[] _colors_Characters;
    /// <summary>
    /// Mid point of coordinate 0, where the card-scale, all-unlocked and unlock animations play.
    /// </summary>
    PhantomPoint _point_WorldMid;
    /// <summary>
    /// Five slot positions, 0 to 4, shared by all characters, with index 2 the centre where the
    /// current character sits. Multiplier points come from descending coordinates, but both arrays
    /// are indexed by the same position number.
    /// </summary>
    PhantomPoint[] _points_ReelSetMovePoints;
    PhantomPoint[] _points_MultiplierMovePoints;
    /// <summary>
    /// One accumulator per character, driving the count-up text on its tally sprite.
    /// </summary>
    CreditAccumulator[] _creditAccumulator_Tally;
    /// <summary>
    /// Null until a spun reel set has to slide; UpdateGameObjects skips null entries.
    /// </summary>
    StackedReelsetMover[] _movers_ReelSets;

    /// <summary>
    /// Shows no image and only queues sounds at future times.
    /// </summary>
    PhantomSprite _sprite_Sounds;
    /// <summary>
    /// Timer sprite: each Init method queues a dummy action spanning its timeline, and
    /// ActionsComplete on it ends most states.
    /// </summary>
    PhantomSprite _sprite_ReelSetActionsBonusTimer;
    PhantomSprite _sprite_MultiplierCard;
    PhantomSprite _sprite_MultiplierScaleAnimation;
    PhantomSprite _sprite_AllReelsUnlocked;
    PhantomSprite _sprite_AllReelsUnlockedAttachParticle;
    PhantomSprite _sprite_MultiplierUpgradeParticle;
    PhantomSprite[] _sprites_ReelFrames;
    PhantomSprite[] _sprites_Unlock;
    PhantomSprite[] _sprites_UnlockBurstParticle;
    PhantomSprite[] _sprites_SpinEndlessBackParticle;
    PhantomSprite[] _sprites_SpinEndlessFrontParticle;
    PhantomSprite[] _sprites_SpinBurstParticle;
    PhantomSprite[] _sprites_Tally;
    PhantomSprite[] _sprites_TallyBackground;
    /// <summary>
    /// Five paybox particles shared by all three reel sets, cleared by ResetPayboxes after each
    /// payout.
    /// </summary>
    public PhantomSprite[] sprites_PayBox;
    PhantomSprite[] _sprites_3x;
    PhantomSprite[] _sprites_5x;
    PhantomSprite[] _sprites_MultiplierChaserAnimation;
    PhantomSprite[] _sprites_MultiplierTopChaser;
    PhantomSprite[] _sprites_MultiplierBottomChaser;
    PhantomSprite[] _sprites_MultiplierFrameBorder;
    /// <summary>
    /// Overlay symbol sprites indexed [character][reel][row] with rows 1 to 5; row slot 0 is
    /// allocated but never filled or used.
    /// </summary>
    PhantomSprite[][][] _sprites_ReelSetSymbols;

    /// <summary>
    /// Alternates between 0 and 1 to pick one of two bust voice samples.
    /// </summary>
    int _iBustVOIndex;
    /// <summary>
    /// Index into the spin-music array, set from the number of active reel sets when the first
    /// active character spins.
    /// </summary>
    int _iReelSpinMusicToBePlayed;
	/// <summary>
	/// Current state of UpdateBonus; 0 is idle.
	/// </summary>
	public int iReelSetStateID;
    /// <summary>
    /// Character whose frame is in the centre slot; InitMoveReelSet changes it by one per slide.
    /// </summary>
    public int iCurrentCharacterID;
    long _lBetPerLine;
    /// <summary>
    /// Start time for the card-pick timelines of states 1 and 2.
    /// </summary>
    public float fTimeAfterCardPick;
    /// <summary>
    /// Set by GetActivateReelsetDuration to the time after which a multiplier may attach to the
    /// newly centred reel set.
    /// </summary>
    float _fAttachMultiplierToNextReelsetDelay;
    public float fMultiplierCardRotation;
    float _fReelFrameAnimationDuration;
    float _fMultilpierScaleAnimationDuration;
    float _fUnlockAnimationDuration;
    float _fAllReelsetsUnlockedAnimationDuration;
    /// <summary>
    /// Set true when a hand finishes; nothing here sets it back to false.
    /// </summary>
    public bool bIsThisHandDone;
    bool _bShowAsCash;
    public bool bIsCheatingBonus;
    public bool bDoingCasinoBonusPayout;
    /// <summary>
    /// First-frame flag shared by every state. While false, the next UpdateBonus runs the state's
    /// Init method, and each state sets it back to false as it leaves.
    /// </summary>
    bool _bInitHasBeenCalled;
    /// <summary>
    /// Per character, reel and row (1 to 5): whether an overlay symbol was flown onto that cell.
    /// InitSetReelSetVariables turns each true cell into a locked sub-reel and clears the flag.
    /// </summary>
    public bool[][][] bHasSymbolOverlay;
    /// <summary>
    /// Computed in state 2 once the last character's card is resolved, and read by states 4 and 5.
    /// </summary>
    bool _bAreAllReelsetsActive;
    /// <summary>
    /// True from InitAttachMultiplier until the next InitActivateReelSet, which reads it to decide
    /// how far a multiplier reset spreads.
    /// </summary>
    bool _bWasLastPickTheMultilpier;
    bool _bInstaSpinsEnabled;

    /// <summary>
    /// First and last characters whose reel sets spin this hand, with -1 meaning none. Only
    /// ResetReelsetForNextHand assigns them here.
    /// </summary>
    public int iFirstActiveCharacter = -1;
    public int iLastActiveCharacter = -1;
    /// <summary>
    /// Coordinate index where the multiplier card and overlay symbols start their flight.
    /// </summary>
    public int iCurrentActivateCoordID = 89;
    /// <summary>
    /// Symbol type each character's overlay cells become; 0 selects the small wild texture and wild
    /// voice lines, -1 is unset.
    /// </summary>
    public int[] iSymbolTypeForCharacter = new int[] { -1, -1, -1 };
    /// <summary>
    /// Slot position (0 to 4) of each character's frame. Starting at 2, 3, 4 puts character 0 in
    /// the centre with the others to its right.
    /// </summary>
    int[] _iCharacterPosition = new int[] { 2, 3, 4 };
    /// <summary>
    /// Per-character multiplier. Values above 1 show the multiplier art, and state 11 can raise 3
    /// to 5.
    /// </summary>
    public int[] iReelsetMultiplier = new int[] { 1, 1, 1 };
    /// <summary>
    /// Running win per character across all hands, summed and cleared by
    /// GetTotalWinAmountAndResetBonus.
    /// </summary>
    long[] _lReelSetWinAmounts = new long[3];
    /// <summary>
    /// Character 0 starts full size in the centre, and the others start slightly smaller.
    /// </summary>
    float[] _fReelFrameStartScales = new float[] { 1.0f, 0.9f, 0.9f };
    public bool[] bIsReelSetActive = new bool[3];
    /// <summary>
    /// Marks reel sets that have spun this hand; only those are slid by movers and kept visible.
    /// </summary>
    bool[] _bHasCharacterReelSetSpun = new bool[3];

    public bool bIsLastHand = true;
    /// <summary>
    /// Count-up times in milliseconds, paired by index with the thresholds below.
    /// </summary>
    float[] _fCountUpDurations = new float[] { 1000.0f, 4000.0f, 6000.0f };
    int[] _iWinAmounts = new int[] { 0, 24, 10000000 }; // When the win amount is greater than 24, we'll go to the next index in _fCountUpDurations

    // **************************************************************************
    // ** Init Functions
    // **************************************************************************
    void InitPhantomSpritesAndOtherVariables()
    {
      // Durations read once here set the length of every later timeline.
      _fReelFrameAnimationDuration = _assetMap_Game.aeComp_CB_ReelFrame_AECompData.GetAnimationDuration();
      _fUnlockAnimationDuration = _assetMap_Game.aeComp_CB_Unlock_AECompData.GetAnimationDuration();
      _fMultilpierScaleAnimationDuration = _assetMap_Game.aeComp_Multi_Card_AECompData.GetAnimationDuration();
      _fAllReelsetsUnlockedAnimationDuration = _assetMap_Game.aeComp_AllReelsUnlocked_AECompData.GetAnimationDuration();
      // Each range bounds the index into the matching voice sample array used by GetVOForCardPick.
      _random_LeChiffreVO = new RandomWithoutRepeat(0, 3);
      _random_FelixVO = new RandomWithoutRepeat(0, 3);
      _random_BondVO = new RandomWithoutRepeat(0, 5);
      _random_WildVO = new RandomWithoutRepeat(0, 11);
      _random_MultVO = new RandomWithoutRepeat(0, 9);

      // One tint per character, used on its unlock animation and, except for character 1, on its
      // tally text.
      _colors_Characters = new PhantomColor[3];
      _colors_Characters[0] = new PhantomColor(1.0f, 0.0f, 0.0f);
      _colors_Characters[1] = new PhantomColor(0.0f / 255.0f, 66.0f / 255.0f, 255.0f / 255.0f);
      _colors_Characters[2] = new PhantomColor(255.0f / 255.0f, 219.0f / 255.0f, 96.0f / 255.0f);

      _point_WorldMid = _assetMap_Game.Coords.GetMidPoint(0);
      _points_ReelSetMovePoints = new PhantomPoint[5];
      _points_MultiplierMovePoints = new PhantomPoint[5];
      // Position i maps to reel-set coordinate 84 + i and multiplier coordinate 266 - i, so
      // position 2 is 86 and 264.
      for (int i = 0; i < 5; i++)
      {
        _points_ReelSetMovePoints[i] = _assetMap_Game.Coords.GetMidPoint(84 + i);
        _points_MultiplierMovePoints[i] = _assetMap_Game.Coords.GetMidPoint(266 - i);
      }

      _sprite_Sounds = new PhantomSprite();
      _sprite_ReelSetActionsBonusTimer = new PhantomSprite();
      // A single card sprite serves every multiplier pick; InitAttachMultiplier resets its
      // position, scale and rotation each time.
      _sprite_MultiplierCard = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_CasinoBonusClonedMultiplier);
      _sprite_MultiplierCard.SetScale(0.8f);
      _sprite_MultiplierScaleAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_Multi_Card_AECompData, _point_WorldMid);
      _sprite_AllReelsUnlockedAttachParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_ATTACH_AllReelsUnlocked);
      // The composition asset is changed in place, not cloned, so its layer 9 plays the attached
      // particle together with the animation.
      AnimatingAEComposition allReelsUnlockedAEComposition = _assetMap_Game.aeComp_AllReelsUnlocked_AECompData;
      allReelsUnlockedAEComposition.ReplaceLayerWithPhantomSprite(9, _sprite_AllReelsUnlockedAttachParticle);
      allReelsUnlockedAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
      _sprite_AllReelsUnlocked = PhantomSpriteFactory.CreateAnimatingAECompSprite(allReelsUnlockedAEComposition, _point_WorldMid);
      _sprite_MultiplierUpgradeParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_MultiUpgradeEFX, _points_MultiplierMovePoints[2]);

      _sprites_ReelFrames = new PhantomSprite[3];
      _sprites_Unlock = new PhantomSprite[3];
      _sprites_UnlockBurstParticle = new PhantomSprite[3];
      _sprites_SpinEndlessBackParticle = new PhantomSprite[3];
      _sprites_SpinEndlessFrontParticle = new PhantomSprite[3];
      _sprites_SpinBurstParticle = new PhantomSprite[3];
      _sprites_Tally = new PhantomSprite[3];
      _sprites_TallyBackground = new PhantomSprite[3];
      _sprites_3x = new PhantomSprite[3];
      _sprites_5x = new PhantomSprite[3];
      _sprites_MultiplierChaserAnimation = new PhantomSprite[3];
      _sprites_MultiplierTopChaser = new PhantomSprite[3];
      _sprites_MultiplierBottomChaser = new PhantomSprite[3];
      _sprites_MultiplierFrameBorder = new PhantomSprite[3];
      _creditAccumulator_Tally = new CreditAccumulator[3];
      _movers_ReelSets = new StackedReelsetMover[3];
      _sprites_ReelSetSymbols = new PhantomSprite[3][][];
      bHasSymbolOverlay = new bool[3][][];
      sprites_PayBox = new PhantomSprite[5];

      // Per-character sprites are built here. Compositions and particles that get changed are
      // cloned so the three characters don't share animation state.
      for (int i = 0; i < 3; i++)
      {
        bHasSymbolOverlay[i] = new bool[5][];
        _sprites_ReelSetSymbols[i] = new PhantomSprite[5][];

        _sprites_ReelFrames[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComps_ReelFrames[i], new PhantomPoint());
        // The unlock art starts hidden and takes the character's tint.
        _sprites_Unlock[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_CB_Unlock_AECompData.Clone(), _point_WorldMid, 1.0f);
        _sprites_Unlock[i].SetColor(_colors_Characters[i]);
        _sprites_Unlock[i].SetFadeLevel(0.0f);
        _sprites_UnlockBurstParticle[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particles_UnlockBurst[i], _point_WorldMid);
        _sprites_SpinEndlessBackParticle[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particles_SpinEndlessBack[i], _points_ReelSetMovePoints[2]);
        _sprites_SpinEndlessFrontParticle[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particles_SpinEndlessFront[i], _points_ReelSetMovePoints[2]);
        _sprites_SpinBurstParticle[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particles_SpinBurst[i], _points_ReelSetMovePoints[2]);
        // Tally text starts empty and invisible, with the width of rect 252.
        _sprites_Tally[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game.font_CBTally, new PhantomPoint(), 0.0f, string.Empty, _assetMap_Game.Coords.GetRect(252).w);
        _sprites_Tally[i].SetColor(i == 1 ? new PhantomColor(120.0f / 255.0f, 200.0f / 255.0f, 1.0f) : _colors_Characters[i]);
        _sprites_Tally[i].SetFadeLevel(0.0f);
        _sprites_TallyBackground[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_CBTally, _assetMap_Game.Coords.GetMidPoint(252));
        _sprites_3x[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_3x, _points_MultiplierMovePoints[2]);
        _sprites_5x[i] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.texture_5x, _points_MultiplierMovePoints[2]);
        _sprites_MultiplierBottomChaser[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_MultiEFX_ChaserParticleBOTTOM.Clone(), new PhantomPoint(), 1f, false);
        _sprites_MultiplierTopChaser[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_MultiEFX_ChaserParticleTOP.Clone(), new PhantomPoint(), 1f, false);
        // A cloned composition with layers 0 and 1 replaced by the two chaser particles; it loops
        // until KillChaserAnimations stops it.
        AnimatingAEComposition multipleChaserAEComposition = _assetMap_Game.aeComp_MultiEFX_AECompData.Clone();
        multipleChaserAEComposition.ReplaceLayerWithPhantomSprite(0, _sprites_MultiplierBottomChaser[i]);
        multipleChaserAEComposition.ReplaceLayerWithPhantomSprite(1, _sprites_MultiplierTopChaser[i]);
        multipleChaserAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
        multipleChaserAEComposition.SetLoopFlag(true);
        _sprites_MultiplierChaserAnimation[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(multipleChaserAEComposition, _points_ReelSetMovePoints[2]);
        _sprites_MultiplierFrameBorder[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_MultiEFX_FrameBorder.Clone(), _points_ReelSetMovePoints[2]);
        _creditAccumulator_Tally[i] = new CreditAccumulator(_sprites_Tally[i]);
        _creditAccumulator_Tally[i].SetUsesAbbreviatedMoneyString(true);
        // Movers are created only when a spun reel set has to slide.
        _movers_ReelSets[i] = null;

        for (int j = 0; j < 5; j++)
        {
          // Paybox sprites are shared, so they are created on the first character's pass only.
          if (i == 0)
          {
            sprites_PayBox[j] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_CB_Paybox.Clone());
          }

          bHasSymbolOverlay[i][j] = new bool[6];
          _sprites_ReelSetSymbols[i][j] = new PhantomSprite[6];
          // Rows run 1 to 5 as in the rest of this class, and every symbol sprite starts at
          // coordinate 89.
          for (int k = 1; k <= 5; k++)
          {
            bHasSymbolOverlay[i][j][k] = false;
            _sprites_ReelSetSymbols[i][j][k] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game.textures_CBCharacterSymbols[i], _assetMap_Game.Coords.GetMidPoint(89));
          }
        }
      }
    }

    /// <summary>
    /// Prepares a new bonus. Hides and deactivates reel sets 0 to 10, clears win totals and
    /// tallies, and lays the frames out at positions 2, 3 and 4 with character 0 centred. Character
    /// i's tally goes to coordinate 252 + 3i, the same as 246 + 3 * position for positions 2 to 4.
    /// </summary>
    public void InitBonus(long lBetPerLine)
    {
      int iPositionIndex = 2;
      _iBustVOIndex = 0;
      float fTime = PhantomUtil.PhantomGetTimeMS();
      iCurrentCharacterID = 0;
      _lBetPerLine = lBetPerLine;
      bDoingCasinoBonusPayout = false;
      _iReelSpinMusicToBePlayed = 0;

      // Includes reel set 0, so it stops being active and visible during the bonus.
      for (int i = 0; i < 11; i++)
      {
        _reelSets[i].SetIsActive(false);
        _reelSets[i].SetIsVisible(false);
        _reelSets[i].SetDoBroadcastLineInfo(false);
      }

      for (int i = 0; i < 3; i++)
      {
        _lReelSetWinAmounts[i] = 0;
        bIsReelSetActive[i] = false;
        _creditAccumulator_Tally[i].Reset();
        _movers_ReelSets[i] = null;
        _sprites_Tally[i].SetMidPosition(_assetMap_Game.Coords.GetMidPoint(252 + 3 * i));
        _sprites_TallyBackground[i].SetMidPosition(_assetMap_Game.Coords.GetMidPoint(252 + 3 * i));
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(6, false);
        _sprites_ReelFrames[i].SetMidPosition(_points_ReelSetMovePoints[iPositionIndex]);
        _sprites_ReelFrames[i].SetScale(_fReelFrameStartScales[i]);
        _sprites_ReelFrames[i].QueueFade(fTime, 0.0f, 1.0f);
        _iCharacterPosition[i] = iPositionIndex;
        iPositionIndex++;
      }

      // Layer 7 is enabled only on the centred frame.
      _sprites_ReelFrames[0].GetAEComp().SetLayerDisabled(7, false);
      // The machine stays idle until a pick state is set.
      iReelSetStateID = 0;
    }

    // **************************************************************************
    // ** Update Function
    // **************************************************************************
    public void UpdateBonus()
    {
      // A typical flow has a pick entering state 2 for the reveal, then state 3 to slide to the
      // next character and back to 0. After the last pick, state 4 slides back to the first active
      // character, and states 5, 6 and 7 run per active reel set with state 8 stepping between
      // them. States 9 and 10 tidy up for the next hand.
      switch (iReelSetStateID)
      {
        case 0: // Waiting to be called
          break;
        // Multiplier card pick: the card animates onto the centre frame, then the machine goes
        // idle.
        case 1:
          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            InitAttachMultiplier();
            break;
          }
          // On at least some second frame, wait until actions are done
          if (_sprite_ReelSetActionsBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
          {
            _bInitHasBeenCalled = false;
            iReelSetStateID = 0;
            break;
          }
          break;
        // Card reveal for the current character.
        case 2:
          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            InitActivateReelSet();
            break;
          }
          // On at least some second frame, wait until actions are done
          if (_sprite_ReelSetActionsBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
          {
            _bInitHasBeenCalled = false;
            KillChaserAnimations(PhantomUtil.PhantomGetTimeMS(), 2);

            // Character 2 is the last pick, so the code now decides whether any reel set will
            // spin.
            if (iCurrentCharacterID == 2)
            {
              bool bIsReelSetPlayable = false;
              _bAreAllReelsetsActive = true;
              for (int i = 0; i < 3; i++)
              {
                _bAreAllReelsetsActive = _bAreAllReelsetsActive && bIsReelSetActive[i];
                bIsReelSetPlayable = bIsReelSetPlayable || bIsReelSetActive[i];
              }

              if (bIsReelSetPlayable)
              {
                // Character 2 is already centred when it is the first active one, so no slide is
                // needed.
                if (iCurrentCharacterID == iFirstActiveCharacter)
                {
                  iReelSetStateID = 5;
                }
                else
                {
                  // Move Character 1 (From spot 2 to middle)
                  iReelSetStateID = 4;
                }
                break;
              }

              // No reel set won a spin. The music switches when another hand follows; otherwise
              // the hand ends.
              if (!bIsLastHand)
              {
                if(_assetMap_Game.sample_FS_PICK_SCREEN_MUSIC.IsPlaying())
                {
                  _sprite_Sounds.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), 250, _assetMap_Game.sample_FS_PICK_SCREEN_MUSIC, false);
                  _sprite_Sounds.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS(), 250, _assetMap_Game.sample_FS_PICK_SCREEN_MUSIC2, true, 100);
                }

                iReelSetStateID = 9;
                break;
              }

              bIsThisHandDone = true;
              iReelSetStateID = 0;
              break;
            }

            // Move Character 2 (From spot 3 to spot 2)
            iReelSetStateID = 3;
            break;
          }

          break;
        case 3:
          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            float fAdditionalAttachTime = 500;
            // InitMoveReelSet(-1) makes the next character current before the multiplier check
            // below reads it.
            InitMoveReelSet(-1);

            // A multiplier already on the new character is attached by its own timeline. Otherwise
            // the chasers of characters to its left restart 500 ms from now.
            if (iReelsetMultiplier[iCurrentCharacterID] > 1)
            {
              InitAttachMultiplierToNewReelSet();
              fAdditionalAttachTime += _fMultilpierScaleAnimationDuration;
            }
            else
            {
              PlayChaserAnimations(PhantomUtil.PhantomGetTimeMS() + fAdditionalAttachTime, iCurrentCharacterID);
            }

            break;
          }

          // On at least some second frame, wait until actions are done
          if (_sprite_ReelSetActionsBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
          {
            _bInitHasBeenCalled = false;
            // Enables layer 7 on the frame that is now centred.
            _sprites_ReelFrames[iCurrentCharacterID].GetAEComp().SetLayerDisabled(7, false);
            iReelSetStateID = 0;
            break;
          }
          break;
        case 4:
          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            // Slides everything one position right, making the previous character current.
            InitMoveReelSet(1);
            break;
          }
          // On at least some second frame, wait until actions are done
          if (_sprite_ReelSetActionsBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
          {
            _bInitHasBeenCalled = false;

            // Skip Character 1
            if (iCurrentCharacterID != iFirstActiveCharacter)
            {
              iReelSetStateID = 4;
              break;
            }

            // Character 0 and doing all reelsets + multiplier is 3x
            if (_bAreAllReelsetsActive && (iReelsetMultiplier[0] > 1 || iReelsetMultiplier[1] > 1 || iReelsetMultiplier[2] > 1))
            {
              iReelSetStateID = 11;
              break;
            }

            iReelSetStateID = 5;
            break;
          }

          break;
        case 5:
          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            InitSetReelSetVariables();
            break;
          }
          // On at least some second frame, wait until actions are done
          if (_sprite_ReelSetActionsBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
          {
            _bInitHasBeenCalled = false;
            iReelSetStateID = 6;
            break;
          }

          break;
        case 6:
          if (bIsCheatingBonus)
          { // Jump around outside of state machine because we need to step through differently in cheat mode
            break;
          }

          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            InitSpinReelSet();
            break;
          }

          // Update function (nothing to do but wait for HydraReelSet to say it's done)
          if (_reelSets[iCurrentCharacterID + 1].AllReelsAreDoneShifting())
          {
            _bInitHasBeenCalled = false;
            iReelSetStateID = 7;
            break;
          }

          break;
        case 7:
          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            InitDoPayouts();
            break;
          }

          // Update function, Only the last update of this state will complete all actions
          if (_reelSets[iCurrentCharacterID + 1].HasShownAllWinningPaylines())
          {
            // Waits for every winning payline to be shown and also for the minimum payout time
            // queued by InitDoPayouts.
            if (_sprite_ReelSetActionsBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
            {
              _bInitHasBeenCalled = false;
              ResetPayboxes();

              // More active characters remain, so the frames slide left to bring the next higher
              // character to the centre.
              if (iCurrentCharacterID != iLastActiveCharacter)
              {
                KillChaserAnimations(PhantomUtil.PhantomGetTimeMS(), 2);
                iReelSetStateID = 8;
              }
              else
              {
                // The last active reel set has paid: spin music fades out, then the next hand is
                // prepared or the hand ends.
                _sprite_Sounds.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), 250, _assetMap_Game.samples_CBReelSpinMusic[_iReelSpinMusicToBePlayed], false);

                if (!bIsLastHand)
                {
                  _sprite_Sounds.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS(), 250, _assetMap_Game.sample_FS_PICK_SCREEN_MUSIC2, true, 100);
                  iReelSetStateID = 9;
                }
                else
                {
                  bIsThisHandDone = true;
                  iReelSetStateID = 0;
                }
              }

              break;
            }
          }

          break;
        case 8:
          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            InitMoveReelSet(-1);
            break;
          }
          // On at least some second frame, wait until actions are done
          if (_sprite_ReelSetActionsBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
          {
            _bInitHasBeenCalled = false;
            // Inactive characters are passed over by sliding again.
            if (bIsReelSetActive[iCurrentCharacterID])
            {
              iReelSetStateID = 5;
              break;
            }
            else
            {
              iReelSetStateID = 8;
              break;
            }
          }

          break;
        case 9:
          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            InitResetReelsetForNextHandActions();
            break;
          }

          // On at least some second frame, wait until actions are done
          if (_sprite_ReelSetActionsBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
          {
            _bInitHasBeenCalled = false;
            ResetReelsetForNextHand();

            // Character 0 is already centred, so the slide back is skipped.
            if (iCurrentCharacterID == 0)
            {
              _sprites_ReelFrames[0].GetAEComp().SetLayerDisabled(7, false);
              bIsThisHandDone = true;
              iReelSetStateID = 0;
              break;
            }

            iReelSetStateID = 10;
            break;
          }

          break;
        case 10:
          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            InitMoveReelSet(1);
            break;
          }

          // On at least some second frame, wait until actions are done
          if (_sprite_ReelSetActionsBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
          {
            _bInitHasBeenCalled = false;

            // State 10 repeats, sliding right one position per pass until character 0 is centred
            // again.
            if (iCurrentCharacterID == 0)
            {
              _sprites_ReelFrames[0].GetAEComp().SetLayerDisabled(7, false);
              bIsThisHandDone = true;
              iReelSetStateID = 0;
              break;
            }

            iReelSetStateID = 10;
            break;
          }      

          break;
        case 11:
          // First frame init
          if (!_bInitHasBeenCalled)
          {
            _bInitHasBeenCalled = true;
            // Raises the first 3x multiplier to 5x and plays the all-unlocked animation, then
            // state 5 sets up the first reel set.
            InitAllReelsetsAreActive();
            break;
          }

          // On at least some second frame, wait until actions are done
          if (_sprite_ReelSetActionsBonusTimer.ActionsComplete() || _bInstaSpinsEnabled)
          {
            _bInitHasBeenCalled = false;
            iReelSetStateID = 5;
            break;
          }

          break;
      }
    }

    /// <summary>
    /// Matches the InitAttachMultiplier timeline: 400 ms of flight plus 200 ms of scale-up, then
    /// the full scale animation.
    /// </summary>
    public float GetAttachMultiplierDuration()
    {
      float fAttachMultiplierDuration = 600.0f + _fMultilpierScaleAnimationDuration;
      return fAttachMultiplierDuration;
    }

    // iReelSetStateID = 1
    void InitAttachMultiplier()
    {
      // Timeline from fTimeAfterCardPick. From 0 to 400 ms the card moves from the pick coordinate
      // to coordinate 261 while rotating to 0, and from 400 to 600 ms it scales from 0.8 to 1.5.
      // It then hides while the scale animation plays in full, after which frame layers 3 and 4
      // are enabled. The dummy action covers all of it, so state 1 lasts
      // GetAttachMultiplierDuration.
      float fTime = fTimeAfterCardPick;
      float fAdditionalTime = 0.0f;
      PhantomPoint point_Start = _assetMap_Game.Coords.GetMidPoint(iCurrentActivateCoordID);
      PhantomPoint point_End = _assetMap_Game.Coords.GetMidPoint(261);

      // Tells the next InitActivateReelSet that this pick was a multiplier.
      _bWasLastPickTheMultilpier = true;

      // Move Card
      _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FS_MULT_CARD_FLIES_UP);
      _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_CHANCECARD_REVEAL_B);
      _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_SPCH_FS_MULT_GNRC_1);
      _sprite_MultiplierCard.SetMidPosition(point_Start);
      _sprite_MultiplierCard.SetScale(0.8f);
      _sprite_MultiplierCard.SetRotation(fMultiplierCardRotation);
      _sprite_MultiplierCard.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
      _sprite_MultiplierCard.QueueMove(fTime, point_Start, point_End, 400.0f);
      _sprite_MultiplierCard.QueueRotation(fTime, 400.0f, fMultiplierCardRotation, 0.0f);
      fAdditionalTime = fAdditionalTime + 400.0f;
      _sprite_MultiplierCard.QueueScale(fTime + fAdditionalTime, 0.8f, 1.5f, 200.0f);
      fAdditionalTime = fAdditionalTime + 200.0f;
      _sprite_MultiplierCard.QueueFade(fTime + fAdditionalTime, 1.0f, 0.0f, 0.0f);

      // Attach Multiplier EFX
      _sprite_MultiplierScaleAnimation.QueueFade(fTime + fAdditionalTime, 0.0f, 1.0f, 0.0f);
      _sprite_MultiplierScaleAnimation.QueueStartAnimation(fTime + fAdditionalTime);
      _sprite_Sounds.QueuePlaySound(fTime + fAdditionalTime, _assetMap_Game.sample_FS_MULT_GRAPHIC_SLIDES_IN);
      fAdditionalTime = fAdditionalTime + _fMultilpierScaleAnimationDuration;
      _sprite_MultiplierScaleAnimation.QueueFade(fTime + fAdditionalTime, 1.0f, 0.0f, 0.0f);
      _sprites_ReelFrames[iCurrentCharacterID].QueueDisableAECompLayer(fTime + fAdditionalTime, 3, false);
      _sprites_ReelFrames[iCurrentCharacterID].QueueDisableAECompLayer(fTime + fAdditionalTime, 4, false);

      // Queue Actions to end this state and go to the next one
      _sprite_ReelSetActionsBonusTimer.QueueDummyAction(fTime, fAdditionalTime);
    }

    // iReelSetStateID = 3
    void InitAttachMultiplierToNewReelSet()
    {
      // Starts after the reveal delay recorded by GetActivateReelsetDuration, plus another 500 ms
      // before the scale animation, so the multiplier appears on the newly centred frame only
      // after the previous reveal's timeline.
      float fTime = fTimeAfterCardPick + _fAttachMultiplierToNextReelsetDelay;
      float fAdditionalTime = 500.0f;

      PlayChaserAnimations(fTime, iCurrentCharacterID);

      // Attach Multiplier EFX
      _sprite_MultiplierScaleAnimation.QueueFade(fTime + fAdditionalTime, 0.0f, 1.0f, 0.0f);
      _sprite_MultiplierScaleAnimation.QueueStartAnimation(fTime + fAdditionalTime);
      _sprite_Sounds.QueuePlaySound(fTime + fAdditionalTime, _assetMap_Game.sample_FS_MULT_GRAPHIC_SLIDES_IN);
      fAdditionalTime = fAdditionalTime + _fMultilpierScaleAnimationDuration;
      _sprite_MultiplierScaleAnimation.QueueFade(fTime + fAdditionalTime, 1.0f, 0.0f, 0.0f);
      _sprites_ReelFrames[iCurrentCharacterID].QueueDisableAECompLayer(fTime + fAdditionalTime, 3, false);
      _sprites_ReelFrames[iCurrentCharacterID].QueueDisableAECompLayer(fTime + fAdditionalTime, 4, false);

      // Queue Actions to end this state and go to the next one
      _sprite_ReelSetActionsBonusTimer.QueueDummyAction(fTime, fAdditionalTime);
    }

    /// <summary>
    /// Besides returning a length, it loads the overlay positions from the math model into
    /// _symbolPositions_Reelset and records the multiplier delay, so it must run before state 2.
    /// For an active reel set with 4 overlay cells the result is 500 + frame + unlock + 600 + 350
    /// ms, plus the scale duration and 500 more when a multiplier applies.
    /// </summary>
    public float GetActivateReelsetDuration()
    {
      int i;

      float fDurration = 500.0f;
      // Active with symbols
      if (bIsReelSetActive[iCurrentCharacterID])
      {
        _symbolPositions_Reelset = _mathModel.GetOverlaySymbolPostions();
        fDurration = fDurration + _fReelFrameAnimationDuration + _fUnlockAnimationDuration + (_symbolPositions_Reelset.Count * 150.0f) + 350.0f;
        _fAttachMultiplierToNextReelsetDelay = fDurration;

        if (iReelsetMultiplier[iCurrentCharacterID] > 1)
        {
          fDurration = fDurration + _fMultilpierScaleAnimationDuration + 500.0f;
        }
      }
      // Add extra delay if there was a multiplier on our left, to make room for the extra animation
      else
      {
        _fAttachMultiplierToNextReelsetDelay = fDurration;

        // Only one extra block of time is added, however many characters to the left carry a
        // multiplier.
        for (i = 0; i < iCurrentCharacterID; i++)
        {
          if (iReelsetMultiplier[i] > 1)
          {
            fDurration = fDurration + _fMultilpierScaleAnimationDuration + 500.0f;
            break;
          }
        }
      }

      return fDurration;
    }

    // iReelSetStateID = 2
    void InitActivateReelSet()
    {
      // Reveals the current character's card, always playing the frame animation, a voice line and
      // the chasers. For an active reel set, the tally moves into place, the unlock plays after
      // the frame animation, and each overlay symbol flies in 150 ms after the previous one. An
      // inactive reel set with a multiplier has it cleared instead.
      int i, j, iFrameIndex;
      float fTime = fTimeAfterCardPick;
      float fAdditionalTime = 0.0f;

      PhantomSprite sprite_Symbol;
      PhantomPoint point_Start;
      PhantomPoint point_End;
      PhantomPoint point_MultiplierEnd;

      // Stuff that happens either way
      PhantomSample sample_VO = GetVOForCardPick();
      _sprites_ReelFrames[iCurrentCharacterID].SetAnimationFlipped(false);
      _sprites_ReelFrames[iCurrentCharacterID].QueueStartAnimation(fTime);
      _sprite_Sounds.QueuePlaySound(fTime, sample_VO);

      PlayChaserAnimations(fTime, iCurrentCharacterID);

      // and Symbol and Multiply
      if (bIsReelSetActive[iCurrentCharacterID])
      {
        // Tally Move
        point_Start = _sprites_Tally[iCurrentCharacterID].GetMidPosition();
        // The tally target is coordinate 246 + 3 * position; the current character is centred, so
        // this is 252.
        point_End = _assetMap_Game.Coords.GetMidPoint(246 + (3 * _iCharacterPosition[iCurrentCharacterID]));
        _sprites_Tally[iCurrentCharacterID].QueueMove(fTime, point_Start, point_End, _fReelFrameAnimationDuration);
        _sprites_Tally[iCurrentCharacterID].QueueScale(fTime, 0.5f, 1.0f, _fReelFrameAnimationDuration);

        // Tally Backing
        if (_sprites_Tally[iCurrentCharacterID].GetFadeLevel() > 0.0f)
        {
          _sprites_TallyBackground[iCurrentCharacterID].SetMidPosition(point_End);
          _sprites_TallyBackground[iCurrentCharacterID].QueueFade(fTime, 0.0f, 0.85f, _fReelFrameAnimationDuration);
        }

        // Unlock, Symbols, and Multiply
        _sprites_ReelFrames[iCurrentCharacterID].QueueDisableAECompLayer(fTime, 6, true);
        _sprites_Unlock[iCurrentCharacterID].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
        fAdditionalTime = fAdditionalTime + _fReelFrameAnimationDuration;

        // Multiply
        if (iReelsetMultiplier[iCurrentCharacterID] > 1)
        {
          // The multiplier line follows the card-pick voice line.
          _sprite_Sounds.QueuePlaySound(fTime + sample_VO.GetSampleLength(), _assetMap_Game.sample_SPCH_FS_MULT_3X_3);
          _sprites_ReelFrames[iCurrentCharacterID].QueueDisableAECompLayer(fTime, 3, true);
          _sprites_ReelFrames[iCurrentCharacterID].QueueDisableAECompLayer(fTime + fAdditionalTime, 4, true);
          _sprites_ReelFrames[iCurrentCharacterID].QueueDisableAECompLayer(fTime + fAdditionalTime, 2, false);
          point_MultiplierEnd = _points_MultiplierMovePoints[2];
          _sprites_3x[iCurrentCharacterID].SetMidPosition(point_MultiplierEnd);
          _sprites_3x[iCurrentCharacterID].QueueFade(fTime + fAdditionalTime, 0.0f, 1.0f, 0.0f);

          // Multiply Chaser
          point_End = _points_ReelSetMovePoints[2];
          _sprites_MultiplierChaserAnimation[iCurrentCharacterID].SetMidPosition(point_End);
          _sprites_MultiplierChaserAnimation[iCurrentCharacterID].SetFadeLevel(1.0f);
          _sprites_MultiplierChaserAnimation[iCurrentCharacterID].QueueStartAnimation(fTime + fAdditionalTime);

          // Multiply Border
          _sprites_MultiplierFrameBorder[iCurrentCharacterID].SetMidPosition(point_End);
          _sprites_MultiplierFrameBorder[iCurrentCharacterID].QueueStartAnimation(fTime + fAdditionalTime);
        }

        _sprites_Unlock[iCurrentCharacterID].QueueStartAnimation(fTime + fAdditionalTime);
        _sprites_UnlockBurstParticle[iCurrentCharacterID].QueueStartAnimation(fTime + fAdditionalTime);
        _sprite_Sounds.QueuePlaySound(fTime + fAdditionalTime + 300.0f, _assetMap_Game.sample_FS_UNLOCK_ARRAY_1);
        fAdditionalTime = fAdditionalTime + _fUnlockAnimationDuration;
        _sprites_Unlock[iCurrentCharacterID].QueueFade(fTime + fAdditionalTime, 1.0f, 0.0f, 0.0f);

        // Play Reel Symbol Sounds
        _sprite_Sounds.QueuePlaySound(fTime + fAdditionalTime, _assetMap_Game.sample_FS_SYMBOLS_FLY_UP);
        // Symbols are taken in random order and removed from the list as they are scheduled, so
        // this loop empties the list.
        while (_symbolPositions_Reelset.Count > 0)
        {
          iFrameIndex = UnityEngine.Random.Range(0, _symbolPositions_Reelset.Count);
          i = _symbolPositions_Reelset[iFrameIndex].reel;
          j = _symbolPositions_Reelset[iFrameIndex].row;
          sprite_Symbol = _sprites_ReelSetSymbols[iCurrentCharacterID][i][j];
          point_Start = _assetMap_Game.Coords.GetMidPoint(iCurrentActivateCoordID);
          // The target is the centre slot's sub-reel coordinate, 155 + reel + (row - 1) * 5; reel
          // 2, row 3 gives 167.
          point_End = _assetMap_Game.Coords.GetMidPoint(155 + GetSubReelIDFromPosition(i, j - 1));
          bHasSymbolOverlay[iCurrentCharacterID][i][j] = true;

          if (iSymbolTypeForCharacter[iCurrentCharacterID] == 0)
          {
            sprite_Symbol.SetPhantomTexture(_assetMap_Game.texture_CBWildSymbolSmall);
          }
          else
          {
            sprite_Symbol.SetPhantomTexture(_assetMap_Game.textures_CBCharacterSymbols[iCurrentCharacterID]);
          }

          sprite_Symbol.SetMidPosition(point_Start);
          // All symbols fade in together when the unlock ends, but each starts moving at its own
          // staggered time.
          sprite_Symbol.QueueFade(fTime + _fReelFrameAnimationDuration + _fUnlockAnimationDuration, 0.0f, 1.0f, 0.0f);
          sprite_Symbol.QueueMove(fTime + fAdditionalTime, point_Start, point_End, 350.0f);

          _symbolPositions_Reelset.RemoveAt(iFrameIndex);
          fAdditionalTime = fAdditionalTime + 150.0f;
        }

        _sprite_Sounds.QueueFadeOutSound(fTime + fAdditionalTime, 350.0f, _assetMap_Game.sample_FS_SYMBOLS_FLY_UP);
        fAdditionalTime = fAdditionalTime + 350.0f;
      }
      // Multiply to next reel, without symbols
      else if (iReelsetMultiplier[iCurrentCharacterID] > 1) // Not Active
      {
        // After a multiplier pick, this character and every later one drop to 1; otherwise only
        // this character does.
        if (_bWasLastPickTheMultilpier)
        {
          // Next set of reels has normal multiplier
          SetMultiplierOnCharacter(iCurrentCharacterID, 1);
        }
        else
        {
          // This set of reels will have multiplier dragged to it from left later
          iReelsetMultiplier[iCurrentCharacterID] = 1;
        }

        _sprites_ReelFrames[iCurrentCharacterID].QueueDisableAECompLayer(fTime, 4, true);
      }

      // Cleared so only the pick right after a multiplier card sees it.
      _bWasLastPickTheMultilpier = false;

      // Queue Actions to end this state and go to the next one
      _sprite_ReelSetActionsBonusTimer.QueueDummyAction(fTime, fAdditionalTime);
    }

    /// <summary>
    /// Chooses in priority order: the multiplier line, the wild line when the symbol type is 0,
    /// then the character's own line. An inactive reel set gets one of two bust lines in turn.
    /// Returns null for an active character outside 0 to 2.
    /// </summary>
    PhantomSample GetVOForCardPick()
    {
      PhantomSample sample_VO = null;
      if (bIsReelSetActive[iCurrentCharacterID])
      {
        if (iReelsetMultiplier[iCurrentCharacterID] > 1)
        {
          sample_VO = _assetMap_Game.samples_SPCH_MULT[_random_MultVO.GetNextIndex()];
        }
        else if (iSymbolTypeForCharacter[iCurrentCharacterID] == 0)
        {
          sample_VO = _assetMap_Game.samples_SPCH_WILD[_random_WildVO.GetNextIndex()];
        }
        else if (iCurrentCharacterID == 0)
        {
          sample_VO = _assetMap_Game.samples_SPCH_LECHIFFRE[_random_LeChiffreVO.GetNextIndex()];
        }
        else if (iCurrentCharacterID == 1)
        {
          sample_VO = _assetMap_Game.samples_SPCH_FELIX[_random_FelixVO.GetNextIndex()];
        }
        else if (iCurrentCharacterID == 2)
        {
          sample_VO = _assetMap_Game.samples_SPCH_BOND[_random_BondVO.GetNextIndex()];
        }
      }
      else
      {
        sample_VO = _assetMap_Game.samples_SPCH_BUST[_iBustVOIndex];
        // Gives 0, 1, 0, 1 on successive busts.
        _iBustVOIndex = (_iBustVOIndex + 1) % 2;
      }

      return sample_VO;
    }

    // iReelSetStateID = 3, 4, 8, 10
    void InitMoveReelSet(int iDirection)
    {
      // Slides all three frames one slot. Direction -1 moves them left and makes the next higher
      // character current, and +1 moves them right and makes the previous one current. For
      // example, positions 2, 3, 4 with character 0 current become 1, 2, 3 with character 1
      // current after a -1 slide. Every move lasts 500 ms, matching the dummy action.
      int i, j, k;
      int iCurrentCharacterMovement = iDirection * -1;
      float fTime = PhantomUtil.PhantomGetTimeMS();
      float fSpace = _assetMap_Game.Coords.GetMidPoint(249).x - _assetMap_Game.Coords.GetMidPoint(246).x; // Use difference in tally x-positions to dictate movement
      float fMidDirectionalSpace = fSpace * iDirection;

      for (i = 0; i < 3; i++)
      {
        PhantomPoint pointReelFrameStart = _assetMap_Game.Coords.GetMidPoint(84 + _iCharacterPosition[i]);
        PhantomPoint pointReelFrameEnd = _assetMap_Game.Coords.GetMidPoint(84 + (_iCharacterPosition[i] + iDirection));
        _sprites_ReelFrames[i].QueueMove(fTime, pointReelFrameStart, pointReelFrameEnd, 500.0f);

        PhantomPoint pointTallyStart = _sprites_Tally[i].GetMidPosition();
        PhantomPoint pointTallyMid = new PhantomPoint(pointTallyStart.x + fMidDirectionalSpace, pointTallyStart.y);
        PhantomPoint pointTallyBackgroundStart = _assetMap_Game.Coords.GetMidPoint(246 + (3 * _iCharacterPosition[i]));
        _sprites_TallyBackground[i].QueueMove(fTime, pointTallyBackgroundStart, pointTallyMid, 500.0f);

        PhantomPoint pointTallyMidEnd = pointTallyStart;
        PhantomPoint pointTallyBackgroundEnd = pointTallyMid;
        // The current character leaves the centre without playing, so its tally and frame shrink
        // back to side size.
        if (!bIsReelSetActive[i] && i == iCurrentCharacterID) // Not Active
        {
          _sprites_Tally[i].QueueScale(fTime, 0.5f, 0.45f, 500.0f);
          _sprites_ReelFrames[i].QueueScale(fTime, 1.0f, 0.9f, 500.0f);
          pointTallyMidEnd = _assetMap_Game.Coords.GetMidPoint(247 + (3 * _iCharacterPosition[i])); // Use difference in tally x-positions to dictate movement
          pointTallyBackgroundEnd = _assetMap_Game.Coords.GetMidPoint(248 + (3 * (_iCharacterPosition[i] + iDirection)));
        }
        else if (bIsReelSetActive[i])
        {
          // Only spun reel sets are visible, so only they need their actual reels slid by a mover.
          if (_bHasCharacterReelSetSpun[i])
          {
            _movers_ReelSets[i] = new StackedReelsetMover(_reelSets[i + 1],
                                                  GetReelRectsFromPosition(_iCharacterPosition[i]),
                                                  GetReelRectsFromPosition(_iCharacterPosition[i] + iDirection),
                                                  GetSubReelRectsFromPosition(_iCharacterPosition[i]),
                                                  GetSubReelRectsFromPosition(_iCharacterPosition[i] + iDirection));
            _movers_ReelSets[i].Start(fTime, 500.0f);

            PhantomPoint pointParticleStart = _assetMap_Game.Coords.GetMidPoint(84 + _iCharacterPosition[i]);
            PhantomPoint pointParticleEnd = _assetMap_Game.Coords.GetMidPoint(84 + (_iCharacterPosition[i] + iDirection));
            _sprites_SpinEndlessBackParticle[i].QueueMove(fTime, pointParticleStart, pointParticleEnd, 500.0f);
            _sprites_SpinEndlessFrontParticle[i].QueueMove(fTime, pointParticleStart, pointParticleEnd, 500.0f);
          }

          // Overlay Symbol
          for (j = 0; j < 5; j++)
          {
            for (k = 1; k <= 5; k++)
            {
              if (bHasSymbolOverlay[i][j][k])
              {
                // Sub-reel coordinates step by 30 per position from 95, as in
                // GetSubReelRectsFromPosition.
                PhantomPoint pointSymbolStart = _assetMap_Game.Coords.GetMidPoint(95 + (30 * _iCharacterPosition[i]) + GetSubReelIDFromPosition(j, k - 1));
                PhantomPoint pointSymbolEnd = _assetMap_Game.Coords.GetMidPoint(95 + (30 * (_iCharacterPosition[i] + iDirection)) + GetSubReelIDFromPosition(j, k - 1));
                _sprites_ReelSetSymbols[i][j][k].QueueMove(fTime, pointSymbolStart, pointSymbolEnd, 500.0f);
              }
            }
          }

          if (iReelsetMultiplier[i] > 1)
          {
            PhantomPoint point3xStart = _points_MultiplierMovePoints[_iCharacterPosition[i]];
            PhantomPoint point3xEnd = _points_MultiplierMovePoints[_iCharacterPosition[i] + iDirection];
            PhantomPoint pointEmitterStart = _points_ReelSetMovePoints[_iCharacterPosition[i]];
            PhantomPoint pointEmitterEnd = _points_ReelSetMovePoints[_iCharacterPosition[i] + iDirection];

            _sprites_5x[i].QueueMove(fTime, point3xStart, point3xEnd, 500.0f);
            _sprites_3x[i].QueueMove(fTime, point3xStart, point3xEnd, 500.0f);
            _sprites_MultiplierChaserAnimation[i].QueueMove(fTime, pointEmitterStart, pointEmitterEnd, 500.0f);
            _sprites_MultiplierFrameBorder[i].QueueMove(fTime, pointEmitterStart, pointEmitterEnd, 500.0f);
          }
        }
        else if (i == iCurrentCharacterID + iCurrentCharacterMovement)
        {
          // The character arriving in the centre grows to full size.
          _sprites_Tally[i].QueueScale(fTime, 0.45f, 0.5f, 500.0f);
          _sprites_ReelFrames[i].QueueScale(fTime, 0.9f, 1.0f, 500.0f);
          pointTallyMidEnd = _assetMap_Game.Coords.GetMidPoint(248 + (3 * _iCharacterPosition[i]));
          pointTallyBackgroundEnd = _assetMap_Game.Coords.GetMidPoint(247 + (3 * (_iCharacterPosition[i] + iDirection)));
        }

        _sprites_Tally[i].QueueMove(fTime, pointTallyMidEnd, pointTallyBackgroundEnd, 500.0f);
        // The position is updated only after every move above has used the old value.
        _iCharacterPosition[i] = _iCharacterPosition[i] + iDirection;
      }

      // Must follow the loop, which compares against the old current character.
      iCurrentCharacterID = iCurrentCharacterID + iCurrentCharacterMovement;
      _sprite_ReelSetActionsBonusTimer.QueueDummyAction(fTime, 500.0f);
    }

    // iReelSetStateID = 5
    void InitSetReelSetVariables()
    {
      // Prepares the current reel set to spin: only it is active and broadcasting. Cells where an
      // overlay landed get the character's symbol type and are locked, other cells get type 12,
      // and the overlay sprites are hidden because the reel now shows those symbols. When all reel
      // sets are active and this multiplier is 5, the 3x art swaps to 5x with an 800 ms pulse that
      // sets the state's length; otherwise the dummy action has zero length.
      float fDurration = 0.0f;
      int i, j;
      float fTime = PhantomUtil.PhantomGetTimeMS();
      PlayChaserAnimations(fTime, 3);

      if (_bAreAllReelsetsActive && iReelsetMultiplier[iCurrentCharacterID] == 5)
      {
        _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_FS_5X_MULT_ANIM);
        _sprite_MultiplierUpgradeParticle.QueueStartAnimation(fTime);
        _sprites_3x[iCurrentCharacterID].QueueFade(fTime, 1.0f, 0.0f);
        _sprites_5x[iCurrentCharacterID].SetMidPosition(_points_MultiplierMovePoints[2]);
        _sprites_5x[iCurrentCharacterID].QueueFade(fTime, 0.0f, 1.0f);
        _sprites_5x[iCurrentCharacterID].QueueScale(fTime, 1.0f, 1.4f, 400.0f);
        fDurration = fDurration + 400.0f;
        _sprites_5x[iCurrentCharacterID].QueueScale(fTime + fDurration, 1.4f, 1.0f, 400.0f);
        fDurration = fDurration + 400.0f;
      }

      for (i = 1; i <= 3; i++)
      {
        _reelSets[i].SetIsActive(i == iCurrentCharacterID + 1);
        _reelSets[i].SetDoBroadcastLineInfo(i == iCurrentCharacterID + 1);
        // Reel sets that already spun stay visible in their side slots.
        _reelSets[i].SetIsVisible(i == iCurrentCharacterID + 1 || _bHasCharacterReelSetSpun[i - 1]);
      }

      i = iCurrentCharacterID + 1;
      for (int ii = 0; ii < 5; ii++)
      {
        HydraStackedSlotReel stackedReel = _reelSets[i].GetReel(ii) as HydraStackedSlotReel;
        for (j = 1; j <= 5; j++)
        {
          HydraSlotReel subReel = stackedReel.GetSubReel(j - 1);
          HydraSymbol tmpSymbol = subReel.GetReelSymbol(1);
          tmpSymbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTime, 0.0f, 0.0f, 1.0f));

          subReel.SetReelLocked(bHasSymbolOverlay[iCurrentCharacterID][ii][j]);
          int iSymbolType = bHasSymbolOverlay[iCurrentCharacterID][ii][j] ? iSymbolTypeForCharacter[iCurrentCharacterID] : 12;
          // Once cleared, later slides no longer move an overlay sprite for this cell.
          bHasSymbolOverlay[iCurrentCharacterID][ii][j] = false;

          subReel.SetSymbolType(1, iSymbolType);
          _sprites_ReelSetSymbols[iCurrentCharacterID][ii][j].ClearActionsQueue();
          _sprites_ReelSetSymbols[iCurrentCharacterID][ii][j].SetFadeLevel(0.0f);
        }
      }

      _sprite_ReelSetActionsBonusTimer.QueueDummyAction(fTime, fDurration);
    }

    // iReelSetStateID = 6
    void InitSpinReelSet()
    {
      // Marks the reel set as spun, starts its spin particles and spins reel set current + 1;
      // state 6 then waits for the reels to stop.
      int i;
      float fTime = PhantomUtil.PhantomGetTimeMS();
      _bHasCharacterReelSetSpun[iCurrentCharacterID] = true;

      _sprites_SpinEndlessBackParticle[iCurrentCharacterID].QueueStartAnimation(fTime);
      _sprites_SpinEndlessFrontParticle[iCurrentCharacterID].QueueStartAnimation(fTime);
      _sprites_SpinBurstParticle[iCurrentCharacterID].QueueStartAnimation(fTime);

      // Music is set up once per hand, on the first active character's spin.
      if (iCurrentCharacterID == iFirstActiveCharacter)
      {
        // The music index is the active count minus one, so 2 active reel sets give index 1.
        _iReelSpinMusicToBePlayed = -1;

        for(i = 0; i < 3; i++)
        {
          if (bIsReelSetActive[i])
          {
            _iReelSpinMusicToBePlayed = _iReelSpinMusicToBePlayed + 1;
          }
        }

        // Fades out whichever pick-screen track is playing before the spin track fades in.
        if (_assetMap_Game.sample_FS_PICK_SCREEN_MUSIC.IsPlaying())
        {
          _sprite_Sounds.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), 250, _assetMap_Game.sample_FS_PICK_SCREEN_MUSIC, false);
        }
        else
        {
          _sprite_Sounds.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), 250, _assetMap_Game.sample_FS_PICK_SCREEN_MUSIC2, false);
        }

        _sprite_Sounds.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS(), 250, _assetMap_Game.samples_CBReelSpinMusic[_iReelSpinMusicToBePlayed], false, 100);
      }

      _reelSets[iCurrentCharacterID + 1].SpinAllReels(500f, _mathModel);
      if(_bInstaSpinsEnabled)
      {
        _instaSpinReels(false);
      }
    }

    // iReelSetStateID = 7
    void InitDoPayouts()
    {
      // Enables payline and scatter payouts and adds the reel set's line wins to the character's
      // tally and running total. The state is held for the count-up time or 3000 ms, whichever is
      // longer.
      long lTotalWinAmount;
      float fCountupDuration;
      float fTime = PhantomUtil.PhantomGetTimeMS();
      bDoingCasinoBonusPayout = true;
      _setSlotToPayout(true, true, false);

      // Count up and create tally text
      lTotalWinAmount = GetTotalWinAmount();
      fCountupDuration = GetCountupDuration(lTotalWinAmount);
      _creditAccumulator_Tally[iCurrentCharacterID].Add(lTotalWinAmount, fCountupDuration, fTime);
      // On the character's first payout, the tally and its background are shown.
      if (_sprites_Tally[iCurrentCharacterID].GetFadeLevel() < 1.0f)
      {
        _sprites_Tally[iCurrentCharacterID].QueueFade(fTime, 0, 1);
        _sprites_TallyBackground[iCurrentCharacterID].SetMidPosition(_assetMap_Game.Coords.GetMidPoint(252));
        _sprites_TallyBackground[iCurrentCharacterID].QueueFade(fTime, 0.0f, 0.85f);
      }
      // The total carries across hands until GetTotalWinAmountAndResetBonus.
      _lReelSetWinAmounts[iCurrentCharacterID] = _lReelSetWinAmounts[iCurrentCharacterID] + lTotalWinAmount;

      // Queue unlock bonus to end state
      _sprite_ReelSetActionsBonusTimer.QueueDummyAction(fTime, fCountupDuration > 3000 ? fCountupDuration : 3000 );
    }

    // iReelSetStateID = 9
    void InitResetReelsetForNextHandActions()
    {
      // Plays each frame's animation flipped with the multiplier layers off, and stops the spin
      // and multiplier effects. Spun reel sets snap back to the centre slot after 250 ms while
      // their symbols fade out over 250 ms. Tallies shrink to side size except the current
      // character's, and the state lasts one frame animation.
      int i, j, k, iTallyPosition;
      float fTime = PhantomUtil.PhantomGetTimeMS();

      for (i = 0; i < 3; i++)
      {
        int iReelsetIndex = i + 1;

        _sprites_ReelFrames[i].SetAnimationFlipped(true);
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(6, false);
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(2, true);
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(3, true);
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(4, true);
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(7, true);
        _sprites_ReelFrames[i].QueueStartAnimation(fTime);

        _sprites_SpinEndlessBackParticle[i].QueueStopAnimation(fTime);
        _sprites_SpinEndlessFrontParticle[i].QueueStopAnimation(fTime);

        _sprites_3x[i].ClearActionsQueue();
        _sprites_3x[i].SetFadeLevel(0.0f);
        _sprites_5x[i].ClearActionsQueue();
        _sprites_5x[i].SetFadeLevel(0.0f);
        _sprites_MultiplierChaserAnimation[i].ClearActionsQueue();
        _sprites_MultiplierChaserAnimation[i].StopAnimation();
        _sprites_MultiplierChaserAnimation[i].SetFadeLevel(0.0f);
        _sprites_MultiplierFrameBorder[i].ClearActionsQueue();
        _sprites_MultiplierFrameBorder[i].KillParticles();

        float fNewTallyScale;
        if (i != iCurrentCharacterID)
        {
          _sprites_ReelFrames[i].QueueScale(fTime + 250, _sprites_ReelFrames[i].GetScale(), 0.9f, 250);
          fNewTallyScale = 0.45f;
          iTallyPosition = 248;
        }
        else
        {
          fNewTallyScale = 0.5f;
          iTallyPosition = 247;
        }

        if (_bHasCharacterReelSetSpun[i])
        {
          _movers_ReelSets[i] = new StackedReelsetMover(_reelSets[iReelsetIndex],
                                                GetReelRectsFromPosition(_iCharacterPosition[i]),
                                                GetReelRectsFromPosition(2),
                                                GetSubReelRectsFromPosition(_iCharacterPosition[i]),
                                                GetSubReelRectsFromPosition(2));
          // A zero duration makes the move instant once it starts.
          _movers_ReelSets[i].Start(fTime + 250, 0);

          for (j = 0; j < 5; j++)
          {
            HydraStackedSlotReel stackedReel = _reelSets[iReelsetIndex].GetReel(j) as HydraStackedSlotReel;
            for (k = 1; k <= 5; k++)
            {
              HydraSlotReel subReel = stackedReel.GetSubReel(k - 1);
              HydraSymbol tmpSymbol = subReel.GetReelSymbol(1);
              tmpSymbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTime, 0.0f, 1.0f, 0.0f, 250.0f));
            }
          }

          PhantomPoint pointTallyStart = _sprites_Tally[i].GetMidPosition();
          PhantomPoint pointTallyEnd = _assetMap_Game.Coords.GetMidPoint(iTallyPosition + (3 * _iCharacterPosition[i]));
          _sprites_Tally[i].QueueMove(fTime, pointTallyStart, pointTallyEnd, _fReelFrameAnimationDuration);
          _sprites_Tally[i].QueueScale(fTime, 1.0f, fNewTallyScale, _fReelFrameAnimationDuration);
          _sprites_TallyBackground[i].QueueFadeFromCurrent(fTime, 0, _fReelFrameAnimationDuration);
        }
      }

      _sprite_ReelSetActionsBonusTimer.QueueDummyAction(fTime, _fReelFrameAnimationDuration);
    }

    // iReelSetStateID = 9
    void ResetReelsetForNextHand()
    {
      // Clears per-hand state: active and spun flags, multipliers, symbol types, winning lines,
      // reel set visibility, and the multiplier and spin effects. Frame positions, win totals and
      // tallies are kept.
      iFirstActiveCharacter = -1;
      iLastActiveCharacter = -1;
      bDoingCasinoBonusPayout = false;
      fMultiplierCardRotation = 0.0f;

      _sprite_MultiplierUpgradeParticle.ClearActionsQueue();
      _sprite_MultiplierUpgradeParticle.KillParticles();
      _sprite_MultiplierCard.ClearActionsQueue();
      _sprite_MultiplierCard.SetFadeLevel(0.0f);
      _sprite_MultiplierScaleAnimation.ClearActionsQueue();
      _sprite_MultiplierScaleAnimation.SetFadeLevel(0.0f);
      _sprite_MultiplierScaleAnimation.StopAnimation();
      _sprite_AllReelsUnlocked.ClearActionsQueue();
      _sprite_AllReelsUnlocked.SetFadeLevel(0.0f);
      _sprite_AllReelsUnlocked.StopAnimation();

      for (int i = 0; i < 3; i++)
      {
        iSymbolTypeForCharacter[i] = -1;
        bIsReelSetActive[i] = false;
        _bHasCharacterReelSetSpun[i] = false;
        iReelsetMultiplier[i] = 1;

        _reelSets[i + 1].ClearWinningLines();
        _reelSets[i + 1].SetIsActive(false);
        _reelSets[i + 1].SetIsVisible(false);
        _reelSets[i + 1].SetDoBroadcastLineInfo(false);

        _sprites_SpinEndlessBackParticle[i].ClearActionsQueue();
        _sprites_SpinEndlessBackParticle[i].KillParticles();
        _sprites_SpinEndlessBackParticle[i].SetMidPosition(_points_ReelSetMovePoints[2]);
        _sprites_SpinEndlessFrontParticle[i].ClearActionsQueue();
        _sprites_SpinEndlessFrontParticle[i].KillParticles();
        _sprites_SpinEndlessFrontParticle[i].SetMidPosition(_points_ReelSetMovePoints[2]);
        _sprites_3x[i].ClearActionsQueue();
        _sprites_3x[i].SetFadeLevel(0.0f);
        _sprites_5x[i].ClearActionsQueue();
        _sprites_5x[i].SetFadeLevel(0.0f);

        _sprites_MultiplierChaserAnimation[i].ClearActionsQueue();
        _sprites_MultiplierChaserAnimation[i].StopAnimation();
        _sprites_MultiplierChaserAnimation[i].SetFadeLevel(0.0f);
        _sprites_MultiplierFrameBorder[i].ClearActionsQueue();
        _sprites_MultiplierFrameBorder[i].KillParticles();
      }
    }

    // iReelSetStateID = 11
    void InitAllReelsetsAreActive()
    {
      // Raises the first character with multiplier 3 to 5, which through SetMultiplierOnCharacter
      // also sets every later character to 5, then plays the all-unlocked animation. The 5x voice
      // line starts when the all-unlocked line ends.
      float fTime = PhantomUtil.PhantomGetTimeMS();
      PlayChaserAnimations(fTime, 3);

      _sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_SPCH_FS_ALL_ARRAYS_UNLOCKED_1);
      _sprite_Sounds.QueuePlaySound(fTime + _assetMap_Game.sample_SPCH_FS_ALL_ARRAYS_UNLOCKED_1.GetSampleLength(), _assetMap_Game.sample_SPCH_FS_MULT_5X_1);

      for (int i = 0; i < 3; i++)
      {
        if (iReelsetMultiplier[i] == 3)
        {
          SetMultiplierOnCharacter(i, 5);
          break;
        }
      }

      _sprite_AllReelsUnlocked.QueueFade(fTime, 0.0f, 1.0f);
      _sprite_AllReelsUnlocked.QueueStartAnimation(fTime);
      _sprite_AllReelsUnlocked.QueueFade(fTime + _fAllReelsetsUnlockedAnimationDuration, 1.0f, 0.0f);

      _sprite_ReelSetActionsBonusTimer.QueueDummyAction(fTime, _fAllReelsetsUnlockedAnimationDuration);
    }

    /// <summary>
    /// Starts chasers for active, multiplied characters below iCharacterLimit. A limit of 3 covers
    /// all three, while passing the current character covers only those to its left.
    /// </summary>
    void PlayChaserAnimations(float fTime, int iCharacterLimit)
    {
      for (int i = 0; i < iCharacterLimit; i++)
      {
        if (bIsReelSetActive[i] && iReelsetMultiplier[i] > 1)
        {
          _sprites_MultiplierChaserAnimation[i].QueueStartAnimation(fTime);
        }
      }
    }

    /// <summary>
    /// Unlike PlayChaserAnimations, the limit here is inclusive, so 2 stops all three characters.
    /// </summary>
    void KillChaserAnimations(float fTime, int iCharacterLimit)
    {
      for (int i = 0; i <= iCharacterLimit; i++)
      {
        _sprites_MultiplierChaserAnimation[i].QueueStopAnimation(fTime);
        _sprites_MultiplierBottomChaser[i].QueueKillParticles(fTime);
        _sprites_MultiplierTopChaser[i].QueueKillParticles(fTime);
      }
    }

    // **************************************************************************
    // ** End Game
    // **************************************************************************
    public long GetTotalWinAmountAndResetBonus()
    {
      // Ends the bonus. Clears per-hand state, gives control back to reel set 0, snaps the bonus
      // reel sets to the centre slot and resets every position to 2. Returns the sum of all
      // characters' accumulated wins and zeroes them; totals of 100, 0 and 250 return 350.
      int i, j;
      long lTotalWinAmount = 0;
      float fTime = PhantomUtil.PhantomGetTimeMS();

      ResetReelsetForNextHand();
      // Covers reel sets 0 to 3, of which only 0 stays active, visible and broadcasting.
      for (i = 0; i <= 3; i++)
      {
        _reelSets[i].SetIsActive(i == 0);
        _reelSets[i].SetIsVisible(i == 0);
        _reelSets[i].SetDoBroadcastLineInfo(i == 0);
      }

      iReelSetStateID = 0;
      iCurrentCharacterID = 0;
      for (i = 0; i < 3; i++)
      {
        _movers_ReelSets[i] = new StackedReelsetMover(_reelSets[i + 1],
                                                      GetReelRectsFromPosition(_iCharacterPosition[i]),
                                                      GetReelRectsFromPosition(2),
                                                      GetSubReelRectsFromPosition(_iCharacterPosition[i]),
                                                      GetSubReelRectsFromPosition(2));
        _movers_ReelSets[i].Start(fTime + 250, 0.0f);
        _iCharacterPosition[i] = 2;

        lTotalWinAmount = lTotalWinAmount + _lReelSetWinAmounts[i];
        _lReelSetWinAmounts[i] = 0;
        _creditAccumulator_Tally[i].Reset();

        _sprites_ReelFrames[i].ClearActionsQueue();
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(2, true);
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(3, true);
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(4, true);
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(7, true);
        _sprites_ReelFrames[i].GetAEComp().SetLayerDisabled(6, false);
        _sprites_ReelFrames[i].StopAnimation();
        _sprites_ReelFrames[i].SetFadeLevel(0);

        _sprites_Tally[i].ClearActionsQueue();
        _sprites_Tally[i].SetFadeLevel(0);
        _sprites_Tally[i].SetScale(1.0f);        
        _sprites_TallyBackground[i].ClearActionsQueue();
        _sprites_TallyBackground[i].SetFadeLevel(0);

        for (j = 0; j < 5; j++)
        {
          HydraStackedSlotReel stackedReel = _reelSets[i + 1].GetReel(j) as HydraStackedSlotReel;
          for (int k = 1; k <= 5; k++)
          {
            HydraSlotReel subReel = stackedReel.GetSubReel(k - 1);
            HydraSymbol tmpSymbol = subReel.GetReelSymbol(1);
            tmpSymbol.AddHydraActionToQueue(new HydraSymbolActionFadeSymbol(fTime, 0.0f, 1.0f, 0.0f, 0.0f));
          }
        }
      }

      return lTotalWinAmount;
    }

    /// <summary>
    /// Called after each payout so paybox particles from one reel set don't linger onto the next.
    /// </summary>
    void ResetPayboxes()
    {
      for (int i = 0; i < 5; i++)
      {
        sprites_PayBox[i].ClearActionsQueue();
        sprites_PayBox[i].KillParticles();
      }
    }

    // **************************************************************************
    // ** Util
    // **************************************************************************
    public long GetTotalWinAmount()
    {
      // Sums the credits on every current winning line of the current character's reel set; with
      // no lines the result is 0.
      int i;
      int iTargetReelSet = iCurrentCharacterID + 1;
      long lTotalWinAmount = 0;
      WinningLineInfo winningLine;
      PhantomArrayList<WinningLineInfo> winningLines;

      winningLines = _reelSets[iTargetReelSet].GetCurrentWinningLines();
      for (i = 0; i < winningLines.Size(); i++)
      {
        winningLine = winningLines[i];
        lTotalWinAmount = lTotalWinAmount + winningLine.creditsWon;
      }

      return lTotalWinAmount;
    }

    /// <summary>
    /// Scans the thresholds from the top and takes the first one the per-line win exceeds. With a
    /// bet per line of 10, a win of 300 is 30 per line, above 24, giving 4000 ms. A win of 240 is
    /// exactly 24 and gives 1000 ms, and a win of 0 exceeds nothing and keeps the default tier 0.
    /// </summary>
    float GetCountupDuration(long lTotalWinAmount)
    {
      long lLocalizedWinAmount = lTotalWinAmount / _lBetPerLine;
      int iTierIndex = 0;
      for(int i = (_iWinAmounts.Length - 1); i >= 0; i--)
      {
        if(lLocalizedWinAmount > _iWinAmounts[i])
        {
          iTierIndex = i;
          break;
        }
      }

      return _fCountUpDurations[iTierIndex];
    }

    /// <summary>
    /// Returns five reel rects starting at 120 + 30 * position; a position outside 0 to 4 starts at
    /// 0.
    /// </summary>
    List<PhantomRect> GetReelRectsFromPosition(int iPosition)
    {
      int start = 0;
      List<PhantomRect> rects = new List<PhantomRect>();

      switch (iPosition)
      {
        case 0:
          start = 120;
          break;
        case 1:
          start = 150;
          break;
        case 2:
          start = 180;
          break;
        case 3:
          start = 210;
          break;
        case 4:
          start = 240;
          break;
      }

      for (int i = 0; i < 5; i++)
      {
        rects.Add(_assetMap_Game.Coords.GetRect(start + i));
      }

      return rects;
    }

    /// <summary>
    /// Returns 25 sub-reel rects, one per reel and row, starting at 95 + 30 * position; list
    /// indices match GetSubReelIDFromPosition.
    /// </summary>
    List<PhantomRect> GetSubReelRectsFromPosition(int iPosition)
    {
      int start = 0;
      List<PhantomRect> rects = new List<PhantomRect>();

      switch (iPosition)
      {
        case 0:
          start = 95;
          break;
        case 1:
          start = 125;
          break;
        case 2:
          start = 155;
          break;
        case 3:
          start = 185;
          break;
        case 4:
          start = 215;
          break;
      }

      for (int i = 0; i < 25; i++)
      {
        rects.Add(_assetMap_Game.Coords.GetRect(start + i));
      }

      return rects;
    }

    /// <summary>
    /// Applies to the target and every higher index, so (1, 5) on 3, 3, 3 gives 3, 5, 5.
    /// </summary>
    public void SetMultiplierOnCharacter(int iTargetCharacter, int iMultiplier)
    {
      for (int i = iTargetCharacter; i < iReelsetMultiplier.Length; i++)
      {
        iReelsetMultiplier[i] = iMultiplier;
      }
    }

    /// <summary>
    /// Must run every frame. It advances queued actions on every sprite, including the timer sprite
    /// UpdateBonus polls, updates active movers and tally count-ups, and refreshes each tally's
    /// text from its accumulator's current value.
    /// </summary>
    public void UpdateGameObjects()
    {
      int i, j;

      _sprite_Sounds.Update();
      _sprite_ReelSetActionsBonusTimer.Update();
      _sprite_MultiplierCard.Update();
      _sprite_MultiplierScaleAnimation.Update();
      _sprite_AllReelsUnlocked.Update();
      _sprite_MultiplierUpgradeParticle.Update();

      for (i = 0; i < 3; i++)
      {
        if (_movers_ReelSets[i] != null)
        {
          _movers_ReelSets[i].Update();
        }

        _creditAccumulator_Tally[i].Update(SlotMachineDenominations.PENNY, _bShowAsCash, _lBetPerLine);
        _sprites_Tally[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(_creditAccumulator_Tally[i].GetCurrentValue(), true, _lBetPerLine >= 100, true, 1, _bShowAsCash));
        _sprites_ReelFrames[i].Update();
        _sprites_Unlock[i].Update();
        _sprites_UnlockBurstParticle[i].Update();
        _sprites_SpinEndlessBackParticle[i].Update();
        _sprites_SpinEndlessFrontParticle[i].Update();
        _sprites_SpinBurstParticle[i].Update();
        _sprites_Tally[i].Update();
        _sprites_TallyBackground[i].Update();
        _sprites_3x[i].Update();
        _sprites_5x[i].Update();
        _sprites_MultiplierChaserAnimation[i].Update();
        _sprites_MultiplierFrameBorder[i].Update();
        for (j = 0; j < 5; j++)
        {
          for (int k = 1; k <= 5; k++)
          {
            _sprites_ReelSetSymbols[i][j][k].Update();
          }
        }
      }

      for (i = 0; i < 5; i++)
      {
        sprites_PayBox[i].Update();
      }
    }

    /// <summary>
    /// Draw order sets the layering. Back spin particles go under the frames, then the multiplier
    /// art, then bonus reel sets 1 to 3. Paybox, front and burst particles, unlock effects, overlay
    /// symbols, tallies and the multiplier card are drawn over them.
    /// </summary>
    public void RenderGameOverlay()
    {
      int i;

      for (i = 0; i < 3; i++)
      {
        _sprites_SpinEndlessBackParticle[i].Draw();
      }

      for (i = 0; i < 3; i++) // Reel Frame
      {
        _sprites_ReelFrames[i].Draw();
      }

      for (i = 0; i < 3; i++) // Multiplier Front Border
      {
        _sprites_MultiplierFrameBorder[i].Draw();
      }

      for (i = 0; i < 3; i++) // 3x Multiplier
      {
        _sprites_3x[i].Draw();
      }

      _sprite_MultiplierUpgradeParticle.Draw();

      for (i = 0; i < 3; i++) // 5x Multiplier
      {
        _sprites_5x[i].Draw();
      }

      for (i = 0; i < 3; i++) // Multiplier Chaser
      {
        _sprites_MultiplierChaserAnimation[i].Draw();
      }

      int j, k;
      for (i = 1; i <= 3; i++) // Reel Sets
      {
        _reelSets[i].Render();
      }

      for (i = 0; i < 5; i++) // Paybox on Reel Sets
      {
        sprites_PayBox[i].Draw();
      }

      for (i = 0; i < 3; i++) // Reel Frame End Particle
      {
        _sprites_SpinEndlessFrontParticle[i].Draw();
      }

      for (i = 0; i < 3; i++) // Reel Frame Burst Particle
      {
        _sprites_SpinBurstParticle[i].Draw();
      }

      for (i = 0; i < 3; i++) // Unlock
      {
        _sprites_Unlock[i].Draw();
      }

      for (i = 0; i < 3; i++) // Unlock Particles
      {
        _sprites_UnlockBurstParticle[i].Draw();
      }

      for (i = 0; i < 3; i++) // Reel Symbols
      {
        for (j = 0; j < 5; j++)
        {
          for (k = 1; k <= 5; k++)
          {
            _sprites_ReelSetSymbols[i][j][k].Draw();
          }
        }
      }

      for (i = 0; i < 3; i++) // Tally Background
      {
        _sprites_TallyBackground[i].Draw();
      }

      for (i = 0; i < 3; i++) // Tally
      {
        _sprites_Tally[i].Draw();
      }

      _sprite_MultiplierCard.Draw();
      _sprite_MultiplierScaleAnimation.Draw();
      _sprite_AllReelsUnlocked.Draw();
    }

    /// <summary>
    /// Row-major index across five reels: reel 3, row 2 gives 13.
    /// </summary>
    int GetSubReelIDFromPosition(int iReelID, int iRowID)
    {
      return iReelID + (iRowID * 5);
    }

    // **************************************************************************
    // ** Delegate Definitions
    // **************************************************************************
    public delegate void DelegateSetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout);
    /// <summary>
    /// Receives false when InitSpinReelSet starts a spin.
    /// </summary>
    public delegate void DelegateInstaSpinReels(bool bBroadcastSpinStarted);
  }
}
