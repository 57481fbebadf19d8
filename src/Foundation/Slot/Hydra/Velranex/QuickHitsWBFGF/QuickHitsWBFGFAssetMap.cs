/*
 * Loads, by name, the animation compositions, sound samples, font, particle systems, textures,
 * layout, payline and math data the game uses from an asset bundle into public fields. The
 * constructor only forwards the bundle and stage size to the base, and InitializeAssets does all
 * the lookups after the base class's own setup. Several assets sit in arrays whose index order
 * gives each slot its meaning. The last step builds pools of locking-wild compositions, each with
 * a particle sprite in layer 2, so it reads the symbol array and the locking-wild particle system
 * and must run after both are loaded.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWBFGF
{
  /// <summary>
  /// Each asset is a public field, and none is set at construction, so reading a field before
  /// InitializeAssets has run gives null.
  /// </summary>
  public class QuickHitsWBFGFAssetMap : AssetMap
  {
    /// <summary>
    /// Four background compositions (base, fever, locking and multiply), each fetched once by its
    /// exported name.
    /// </summary>
    public AnimatingAEComposition pAEComp_Backgrounds_BaseBackground_AECompData;
    public AnimatingAEComposition pAEComp_Backgrounds_FeverBackground_AECompData;
    public AnimatingAEComposition pAEComp_Backgrounds_LockingBackground_AECompData;
    public AnimatingAEComposition pAEComp_Backgrounds_MultiplyBackground_AECompData;
    /// <summary>
    /// Eleven symbol compositions indexed by position: 0 wild, 1 to 7 the A to G symbols, 8 free
    /// games, 9 locking wild, 10 quick hit. Index 9 is also the template cloned for the
    /// locking-blue pools.
    /// </summary>
    public AnimatingAEComposition[] pAEComps_Symbols;
    public AnimatingAEComposition pAEComp_SymbolAnimations_QuickHitFeverShake_AECompData;
    public AnimatingAEComposition pAEComp_Symbol_QuickHitFever;
    public AnimatingAEComposition pAEComp_SymbolAnimations_FreeGamesSymbolLand_AECompData;
    /// <summary>
    /// Four pick-em grow compositions in the order fever, locking wilds, 3x, 2x.
    /// </summary>
    public AnimatingAEComposition[] pAEComps_PickEmSymbols;
    public AnimatingAEComposition pAEComp_QHFeverLayout_BaseReelPlate_AECompData;
    public AnimatingAEComposition pAEComp_QHFeverLayout_BonusFeverReelPlate_AECompData;
    public AnimatingAEComposition pAEComp_QHFeverLayout_LockingWildReelPlate_AECompData;
    public AnimatingAEComposition pAEComp_QHFeverLayout_MultiplyReelPlate_AECompData;
    public AnimatingAEComposition pAEComp_QHFeverLayout_PickUmBG_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_LockingWildTransition_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_5ofakind_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_BigWinCycle_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_BigWinIn_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_BigWinOut_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_BlankButton_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_NotSelectedButton_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_Pick3_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_PickUmStarCelebration_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_StationaryButton_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_TallyScreenEndless_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_TallyScreenEnter_AECompData;
    public AnimatingAEComposition pAEComp_TransitionandCelebrationScreens_TallyScreenExit_AECompData;
    /// <summary>
    /// Seven help-page compositions, Help01 at index 0 through Help07 at index 6.
    /// </summary>
    public AnimatingAEComposition[] pAEComps_PayScreens;
    /// <summary>
    /// Nine credit-rack sounds; index i holds QHB_CreditRack_0(i+1), so index 0 is _01 and index 8
    /// is _09.
    /// </summary>
    public PhantomSample[] pSamples_Pays;
    public PhantomSample pSample_GameIntro;
    public PhantomSample pSample_BigWinSound;
    public PhantomSample pSample_credit_end;
    public PhantomSample pSample_credit;
    public PhantomSample pSample_FG_CreditRack;
    public PhantomSample pSample_FG_CreditRackEnd;
    public PhantomSample pSample_jackpot_celebration;
    public PhantomSample pSample_ProgressiveAlarm;
    public PhantomSample pSample_ProgressiveAlarmLong;
    public PhantomSample pSample_QHBG_LockingWilds_MusicTransition;
    public PhantomSample pSample_QHBG_Multiplier_MusicTransition;
    public PhantomSample pSample_QHBG_QHFever_MusicTransition_02;
    public PhantomSample pSample_QHBG_QHFever_TransFX;
    public PhantomSample pSample_QHB_5aK;
    public PhantomSample pSample_QHB_Ant1;
    public PhantomSample pSample_QHB_Ant2;
    public PhantomSample pSample_QHB_Ant3;
    public PhantomSample pSample_QHB_FG_2X3X_Credit_Sync;
    public PhantomSample pSample_QHB_FG_2X3X_Loop;
    public PhantomSample pSample_QHB_FG_2X_TransIn;
    public PhantomSample pSample_QHB_FG_3X_TransIn;
    public PhantomSample pSample_QHB_FG_Credit_Stop;
    public PhantomSample pSample_QHB_FG_LockingWilds_Loop;
    public PhantomSample pSample_QHB_FG_LockingWild_Credit_Sync;
    public PhantomSample pSample_QHB_FG_QuickHitFever_Credit_Sync;
    public PhantomSample pSample_QHB_FG_QuickHitFever_Loop;
    public PhantomSample pSample_QHB_FinalRackUp_Loop;
    public PhantomSample pSample_QHB_FinalRackUp_Stop;
    public PhantomSample pSample_QHB_QuickHitAnt;
    public PhantomSample pSample_QHB_TransIn_LockingWild;
    public PhantomSample pSample_QHB_TransIn_QuickHitFever;
    public PhantomSample pSample_QHB_TransOut;
    public PhantomSample pSample_QHF_Alarm;
    public PhantomSample pSample_QHF_IntroFX;
    public PhantomSample pSample_QHF_LockedWild;
    public PhantomSample pSample_QHF_LockingWilds_TransFX_02;
    public PhantomSample pSample_QHF_Multiplier_TransFX;
    public PhantomSample pSample_QHF_QHFever_TransFX_02;
    public PhantomSample pSample_QHF_StackedQH_JK;
    /// <summary>
    /// Three slots, each loaded from the same sample name.
    /// </summary>
    public PhantomSample[] pSample_QHPasses;
    /// <summary>
    /// Four reel-spin sounds, reelspin1 at index 0 to reelspin4 at index 3.
    /// </summary>
    public PhantomSample[] pSamples_reelSpins;
    public PhantomSample pSample_Set3_BG_ReelStop1_4;
    public PhantomSample pSample_Set3_BG_ReelStop5;
    public PhantomSample pSample_Set3_Coins;
    public PhantomSample pSample_Set3_CoinsAndGems;
    public PhantomSample pSample_SJSFGRack;
    public PhantomSample pSample_SJSFGRackEnd;
    public PhantomSample pSample_Checkmarks;
    public PhantomSample pSample_QHB_FG_WaitLoop;
    public PhantomSample pSample_QHB_TransIn_ToPick;
    public PhantomSample pSample_QHBG_Select_02;
    public PhantomSample pSample_Set3_AlarmBell;
    public PhantomSample pSample_Siren_11;
    public PhantomFont pFont_TallyFont;
    public PhantomParticleSystem pParticle_QuickHitAnticipation;
    public PhantomParticleSystem pParticle_YellowBurst;
    public PhantomParticleSystem pParticle_BlueBurst;
    public PhantomParticleSystem pParticle_FGMultTransition;
    public PhantomParticleSystem pParticle_FGFeverTransition;
    public PhantomParticleSystem pParticle_LockingWildTransfer;
    public PhantomParticleSystem pParticle_PickemTransferScreen;
    public PhantomParticleSystem pParticle_PickumTransferScreenCounters;
    public PhantomParticleSystem pParticle_BigWinParticle;
    public PhantomParticleSystem pParticle_LockTransferParticle;
    public PhantomParticleSystem pParticle_LockingWildSymbol;
    public PhantomParticleSystem pParticle_WCBlue;
    /// <summary>
    /// Payline, layout and math data are filled late in InitializeAssets, after the sounds and
    /// particle systems.
    /// </summary>
    public PaylineConfigData pPaylineConfig;
    public CoordLoader pCoords;
    public MathLoader pMath;
    public PhantomTexture pPickemBGTextutre;
    public PhantomTexture pPickemBGLeftTexture;
    public PhantomTexture pPickemBGRightTexture;
    public PhantomTexture pPickemQuestionTexture;
    public PhantomTexture pPickem3XCountTexture;
    public PhantomTexture pPickem2XCountTexture;
    public PhantomTexture pPickemQHFCountTexture;
    public PhantomTexture pPickemLockingCountTexture;
    public PhantomTexture pPickemCheckMark;
    public PhantomTexture pPickemUntil;
    public PhantomTexture pUnselectedButton;
    public PhantomTexture pPickemSymbol;
    /// <summary>
    /// Three pools of locking-wild compositions with matching sprite arrays. Entry i of each sprite
    /// array is the particle sprite placed into layer 2 of entry i of its paired composition array.
    /// The plain and Win pools hold 5 entries, the Landed pool 16.
    /// </summary>
    public PhantomSprite[] pArray_LockingBlueSprites;
    public AnimatingAEComposition[] pArray_LockingBlueAnimation;
    public PhantomSprite[] pArray_LockingBlueSpritesWin;
    public AnimatingAEComposition[] pArray_LockingBlueAnimationWin;
    public PhantomSprite[] pArray_LockingBlueSpritesLanded;
    public AnimatingAEComposition[] pArray_LockingBlueAnimationLanded;

    /// <summary>
    /// Only passes the bundle and stage size to the base, and no asset is looked up here.
    /// </summary>
    public QuickHitsWBFGFAssetMap(
      PhantomAssetBundle pBundle,
      int stageWidth,
      int stageHeight)
      : base(pBundle, stageWidth, stageHeight, true)
    {
    }

    /// <summary>
    /// Fills the fields in a fixed order where later steps depend on earlier ones, since the pool
    /// loops at the end read pAEComps_Symbols[9] and pParticle_LockingWildSymbol.
    /// </summary>
    protected override void InitializeAssets()
    {
      // Runs the base class's asset setup before this subclass's own lookups.
      base.InitializeAssets();
      this.pAEComp_Backgrounds_BaseBackground_AECompData = this.GetAeComposition("Backgrounds_BaseBackground_AECompData");
      this.pAEComp_Backgrounds_FeverBackground_AECompData = this.GetAeComposition("Backgrounds_FeverBackground_AECompData");
      this.pAEComp_Backgrounds_LockingBackground_AECompData = this.GetAeComposition("Backgrounds_LockingBackground_AECompData");
      this.pAEComp_Backgrounds_MultiplyBackground_AECompData = this.GetAeComposition("Backgrounds_MultiplyBackground_AECompData");
      // The size 7 must match the loop bound below, because a larger bound would index past the
      // end of the array.
      this.pAEComps_PayScreens = new AnimatingAEComposition[7];
      // Names are built from index + 1 behind a fixed "0": index 0 gives
      // HelpPages_Help01_AECompData and index 6 gives HelpPages_Help07_AECompData. Because the
      // zero is fixed, an index of 9 or more would give a name like Help010.
      for (int index = 0; index < 7; ++index)
        this.pAEComps_PayScreens[index] = this.GetAeComposition("HelpPages_Help0" + (object) (index + 1) + "_AECompData");
      // The line order here fixes what each index means. The pool loops at the end read index 9,
      // so moving these lines changes which composition they clone.
      this.pAEComps_Symbols = new AnimatingAEComposition[11];
      this.pAEComps_Symbols[0] = this.GetAeComposition("SymbolAnimations_WildSymbolAnimation_AECompData");
      this.pAEComps_Symbols[1] = this.GetAeComposition("SymbolAnimations_ASymbol_AECompData");
      this.pAEComps_Symbols[2] = this.GetAeComposition("SymbolAnimations_BSymbol_AECompData");
      this.pAEComps_Symbols[3] = this.GetAeComposition("SymbolAnimations_CSymbol_AECompData");
      this.pAEComps_Symbols[4] = this.GetAeComposition("SymbolAnimations_DSymbol_AECompData");
      this.pAEComps_Symbols[5] = this.GetAeComposition("SymbolAnimations_ESymbol_AECompData");
      this.pAEComps_Symbols[6] = this.GetAeComposition("SymbolAnimations_FSymbol_AECompData");
      this.pAEComps_Symbols[7] = this.GetAeComposition("SymbolAnimations_GSymbol_AECompData");
      this.pAEComps_Symbols[8] = this.GetAeComposition("SymbolAnimations_FreeGamesSymbol_AECompData");
      this.pAEComps_Symbols[9] = this.GetAeComposition("SymbolAnimations_LockingWildSymbol_AECompData");
      this.pAEComps_Symbols[10] = this.GetAeComposition("SymbolAnimations_QuickHitSymbol_AECompData");
      // Each slot's position here is what gives it its meaning, as with the symbol array above.
      this.pAEComps_PickEmSymbols = new AnimatingAEComposition[4];
      this.pAEComps_PickEmSymbols[0] = this.GetAeComposition("TransitionandCelebrationScreens_FeverGrow_AECompData");
      this.pAEComps_PickEmSymbols[1] = this.GetAeComposition("TransitionandCelebrationScreens_LockingWildsGrow_AECompData");
      this.pAEComps_PickEmSymbols[2] = this.GetAeComposition("TransitionandCelebrationScreens_3xGrow_AECompData");
      this.pAEComps_PickEmSymbols[3] = this.GetAeComposition("TransitionandCelebrationScreens_2xGrow_AECompData");
      this.pAEComp_SymbolAnimations_QuickHitFeverShake_AECompData = this.GetAeComposition("SymbolAnimations_QuickHitFeverShake_AECompData");
      this.pAEComp_Symbol_QuickHitFever = this.GetAeComposition("SymbolAnimations_QuickHitFeverSymbol_AECompData");
      this.pAEComp_SymbolAnimations_FreeGamesSymbolLand_AECompData = this.GetAeComposition("SymbolAnimations_FreeGamesSymbolLand_AECompData");
      this.pAEComp_QHFeverLayout_BaseReelPlate_AECompData = this.GetAeComposition("QHFeverLayout_BaseReelPlate_AECompData");
      this.pAEComp_QHFeverLayout_BonusFeverReelPlate_AECompData = this.GetAeComposition("QHFeverLayout_BonusFeverReelPlate_AECompData");
      this.pAEComp_QHFeverLayout_LockingWildReelPlate_AECompData = this.GetAeComposition("QHFeverLayout_LockingWildReelPlate_AECompData");
      this.pAEComp_QHFeverLayout_MultiplyReelPlate_AECompData = this.GetAeComposition("QHFeverLayout_MultiplyReelPlate_AECompData");
      this.pAEComp_QHFeverLayout_PickUmBG_AECompData = this.GetAeComposition("QHFeverLayout_PickUmBG_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_LockingWildTransition_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_LockingWildTransition_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_5ofakind_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_5ofakind_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_BigWinCycle_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_BigWinCycle_AECompData");
      // Set to loop right after lookup, so every reader of this field gets the looping form; the
      // In and Out compositions next to it are left as loaded.
      this.pAEComp_TransitionandCelebrationScreens_BigWinCycle_AECompData.SetLoopFlag(true, -1f);
      this.pAEComp_TransitionandCelebrationScreens_BigWinIn_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_BigWinIn_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_BigWinOut_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_BigWinOut_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_BlankButton_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_BlankButton_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_NotSelectedButton_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_NotSelectedButton_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_Pick3_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_Pick3_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_PickUmStarCelebration_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_PickUmStarCelebration_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_StationaryButton_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_StationaryButton_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_TallyScreenEndless_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_TallyScreenEndless_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_TallyScreenEnter_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_TallyScreenEnter_AECompData");
      this.pAEComp_TransitionandCelebrationScreens_TallyScreenExit_AECompData = this.GetAeComposition("TransitionandCelebrationScreens_TallyScreenExit_AECompData");
      // The explicit size 9 must equal the number of listed entries, or the code does not compile.
      // Adding a sound therefore means changing both.
      this.pSamples_Pays = new PhantomSample[9]
      {
        this.GetPhantomSample("QHB_CreditRack_01"),
        this.GetPhantomSample("QHB_CreditRack_02"),
        this.GetPhantomSample("QHB_CreditRack_03"),
        this.GetPhantomSample("QHB_CreditRack_04"),
        this.GetPhantomSample("QHB_CreditRack_05"),
        this.GetPhantomSample("QHB_CreditRack_06"),
        this.GetPhantomSample("QHB_CreditRack_07"),
        this.GetPhantomSample("QHB_CreditRack_08"),
        this.GetPhantomSample("QHB_CreditRack_09")
      };
      this.pSamples_reelSpins = new PhantomSample[4];
      // Index 0 loads reelspin1 and index 3 loads reelspin4, since the name is built from index +
      // 1.
      for (int index = 0; index < 4; ++index)
        this.pSamples_reelSpins[index] = this.GetPhantomSample("reelspin" + (object) (index + 1));
      this.pSample_GameIntro = this.GetPhantomSample("GameIntro");
      this.pSample_BigWinSound = this.GetPhantomSample("BigWinSound");
      this.pSample_credit_end = this.GetPhantomSample("credit-end");
      this.pSample_credit = this.GetPhantomSample("credit");
      this.pSample_FG_CreditRack = this.GetPhantomSample("FG_CreditRack");
      this.pSample_FG_CreditRackEnd = this.GetPhantomSample("FG_CreditRackEnd");
      this.pSample_jackpot_celebration = this.GetPhantomSample("jackpot-celebration");
      this.pSample_ProgressiveAlarm = this.GetPhantomSample("ProgressiveAlarm");
      this.pSample_ProgressiveAlarmLong = this.GetPhantomSample("ProgressiveAlarmLong");
      this.pSample_QHBG_LockingWilds_MusicTransition = this.GetPhantomSample("QHBG_LockingWilds_MusicTransition");
      this.pSample_QHBG_Multiplier_MusicTransition = this.GetPhantomSample("QHBG_Multiplier_MusicTransition");
      this.pSample_QHBG_QHFever_MusicTransition_02 = this.GetPhantomSample("QHBG_QHFever_MusicTransition_02");
      this.pSample_QHBG_QHFever_TransFX = this.GetPhantomSample("QHBG_QHFever_TransFX");
      this.pSample_QHB_5aK = this.GetPhantomSample("QHB_5aK");
      this.pSample_QHB_Ant1 = this.GetPhantomSample("QHB_Ant1");
      this.pSample_QHB_Ant2 = this.GetPhantomSample("QHB_Ant2");
      this.pSample_QHB_Ant3 = this.GetPhantomSample("QHB_Ant3");
      this.pSample_QHB_FG_2X3X_Credit_Sync = this.GetPhantomSample("QHB_FG_2X3X_Credit_Sync");
      this.pSample_QHB_FG_2X3X_Loop = this.GetPhantomSample("QHB_FG_2X3X_Loop");
      this.pSample_QHB_FG_2X_TransIn = this.GetPhantomSample("QHB_FG_2X_TransIn");
      this.pSample_QHB_FG_3X_TransIn = this.GetPhantomSample("QHB_FG_3X_TransIn");
      this.pSample_QHB_FG_Credit_Stop = this.GetPhantomSample("QHB_FG_Credit_Stop");
      this.pSample_QHB_FG_LockingWilds_Loop = this.GetPhantomSample("QHB_FG_LockingWilds_Loop");
      this.pSample_QHB_FG_LockingWild_Credit_Sync = this.GetPhantomSample("QHB_FG_LockingWild_Credit_Sync");
      this.pSample_QHB_FG_QuickHitFever_Credit_Sync = this.GetPhantomSample("QHB_FG_QuickHitFever_Credit_Sync");
      this.pSample_QHB_FG_QuickHitFever_Loop = this.GetPhantomSample("QHB_FG_QuickHitFever_Loop");
      this.pSample_QHB_FinalRackUp_Loop = this.GetPhantomSample("QHB_FinalRackUp_Loop");
      this.pSample_QHB_FinalRackUp_Stop = this.GetPhantomSample("QHB_FinalRackUp_Stop");
      this.pSample_QHB_QuickHitAnt = this.GetPhantomSample("QHB_QuickHitAnt");
      this.pSample_QHB_TransIn_LockingWild = this.GetPhantomSample("QHB_TransIn_LockingWild");
      this.pSample_QHB_TransIn_QuickHitFever = this.GetPhantomSample("QHB_TransIn_QuickHitFever");
      this.pSample_QHB_TransOut = this.GetPhantomSample("QHB_TransOut");
      this.pSample_QHF_Alarm = this.GetPhantomSample("QHF_Alarm");
      this.pSample_QHF_IntroFX = this.GetPhantomSample("QHF_IntroFX");
      this.pSample_QHF_LockedWild = this.GetPhantomSample("QHF_LockedWild");
      this.pSample_QHF_LockingWilds_TransFX_02 = this.GetPhantomSample("QHF_LockingWilds_TransFX_02");
      this.pSample_QHF_Multiplier_TransFX = this.GetPhantomSample("QHF_Multiplier_TransFX");
      this.pSample_QHF_QHFever_TransFX_02 = this.GetPhantomSample("QHF_QHFever_TransFX_02");
      this.pSample_QHF_StackedQH_JK = this.GetPhantomSample("QHF_StackedQH_JK");
      // All three entries are fetched by the same name, so each index yields that one sound; the
      // explicit size must match the entry count, as above.
      this.pSample_QHPasses = new PhantomSample[3]
      {
        this.GetPhantomSample("QHPass2mix"),
        this.GetPhantomSample("QHPass2mix"),
        this.GetPhantomSample("QHPass2mix")
      };
      // The stored name for the first four reel stops contains a hyphen, while the field name uses
      // an underscore.
      this.pSample_Set3_BG_ReelStop1_4 = this.GetPhantomSample("Set3_BG_ReelStop1-4");
      this.pSample_Set3_BG_ReelStop5 = this.GetPhantomSample("Set3_BG_ReelStop5");
      this.pSample_Set3_Coins = this.GetPhantomSample("Set3_Coins");
      this.pSample_Set3_CoinsAndGems = this.GetPhantomSample("Set3_CoinsAndGems");
      this.pSample_SJSFGRack = this.GetPhantomSample("SJSFGRack");
      this.pSample_SJSFGRackEnd = this.GetPhantomSample("SJSFGRackEnd");
      this.pSample_Checkmarks = this.GetPhantomSample("Checkmarks");
      this.pSample_QHB_FG_WaitLoop = this.GetPhantomSample("QHB_FG_WaitLoop");
      this.pSample_QHB_TransIn_ToPick = this.GetPhantomSample("QHB_TransIn_ToPick");
      this.pSample_QHBG_Select_02 = this.GetPhantomSample("QHBG_Select_02");
      this.pSample_Set3_AlarmBell = this.GetPhantomSample("Set3_AlarmBell");
      this.pSample_Siren_11 = this.GetPhantomSample("Siren_11");
      // Unlike the other lookups, the font takes two names.
      this.pFont_TallyFont = this.GetPhantomFont("Fonts1", "TallyFont_");
      // Layout coordinates come from a single loader fetched by name.
      this.pCoords = this.GetCoordLoader("QHUnityLayout");
      this.pParticle_QuickHitAnticipation = this.GetParticleSystem("QuickHitAnticipation");
      this.pParticle_BlueBurst = this.GetParticleSystem("BlueBurst");
      // Only the two burst systems get ActivateFullOffset(true), each right after its own lookup;
      // the other particle systems are left as loaded.
      this.pParticle_BlueBurst.ActivateFullOffset(true);
      this.pParticle_YellowBurst = this.GetParticleSystem("YellowBurst");
      this.pParticle_YellowBurst.ActivateFullOffset(true);
      this.pParticle_FGMultTransition = this.GetParticleSystem("MultiplierTransferScreen");
      this.pParticle_FGFeverTransition = this.GetParticleSystem("FeverTransferScreen");
      this.pParticle_PickemTransferScreen = this.GetParticleSystem("PickUmTransferScreen");
      this.pParticle_LockingWildTransfer = this.GetParticleSystem("LockingWildTransfer");
      this.pParticle_PickumTransferScreenCounters = this.GetParticleSystem("PickUmTransferScreenCounters");
      this.pParticle_BigWinParticle = this.GetParticleSystem("BigWinBackgroundParticle");
      this.pParticle_LockTransferParticle = this.GetParticleSystem("LockSwitch");
      // Must be loaded before the pool loops at the end, which call Clone() on it once per entry.
      this.pParticle_LockingWildSymbol = this.GetParticleSystem("LockingWildSymbol");
      this.pParticle_WCBlue = this.GetParticleSystem("WC_Blue");
      // Unlike the other fields, this one is built by constructing PaylineConfigData from raw
      // text-asset data rather than taken straight from a lookup.
      this.pPaylineConfig = new PaylineConfigData(this.GetTextAssetData("QuickHitsWRFGFPaylineConfigData"));
      // Pick-em textures are fetched with the JSON texture lookup, one name per field.
      this.pPickemBGTextutre = this.GetPhantomTextureFromJSON("PickUmBGBase");
      this.pPickemBGLeftTexture = this.GetPhantomTextureFromJSON("PickUmLeftBase");
      this.pPickemBGRightTexture = this.GetPhantomTextureFromJSON("PickUmRightBase");
      this.pPickemQuestionTexture = this.GetPhantomTextureFromJSON("button1_1");
      this.pPickem3XCountTexture = this.GetPhantomTextureFromJSON("3xPickUmCounter");
      this.pPickem2XCountTexture = this.GetPhantomTextureFromJSON("2xPickUmCounter");
      this.pPickemQHFCountTexture = this.GetPhantomTextureFromJSON("QHFeverPickUmCounter");
      this.pPickemLockingCountTexture = this.GetPhantomTextureFromJSON("LockingWildsPickUmCounter");
      this.pPickemCheckMark = this.GetPhantomTextureFromJSON("2xCheck_1");
      this.pPickemUntil = this.GetPhantomTextureFromJSON("PickUntil");
      this.pUnselectedButton = this.GetPhantomTextureFromJSON("BlackButton");
      // Math data is fetched without a name argument, unlike every other lookup here.
      this.pMath = this.GetMathLoader();
      // Pool sizes are 5 for the plain and Win pools and 16 for Landed. Each composition array
      // must match its sprite array in size, because the loops fill both with the same index.
      this.pArray_LockingBlueAnimation = new AnimatingAEComposition[5];
      this.pArray_LockingBlueSprites = new PhantomSprite[5];
      this.pArray_LockingBlueAnimationWin = new AnimatingAEComposition[5];
      this.pArray_LockingBlueSpritesWin = new PhantomSprite[5];
      this.pArray_LockingBlueAnimationLanded = new AnimatingAEComposition[16];
      this.pArray_LockingBlueSpritesLanded = new PhantomSprite[16];
      // Each of the 5 passes builds one plain entry and one Win entry. Each entry gets the results
      // of its own separate Clone() calls on the particle system and on the locking-wild
      // composition.
      for (int index = 0; index < 5; ++index)
      {
        this.pArray_LockingBlueSprites[index] = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_LockingWildSymbol.Clone());
        // The as cast yields null if Clone() returns anything other than an
        // AnimatingAEComposition, and the next line would then throw.
        this.pArray_LockingBlueAnimation[index] = this.pAEComps_Symbols[9].Clone() as AnimatingAEComposition;
        // Layer 2 of this composition is replaced with this entry's particle sprite, tying sprite
        // i to composition i.
        this.pArray_LockingBlueAnimation[index].ReplaceLayerWithPhantomSprite(2, this.pArray_LockingBlueSprites[index]);
        this.pArray_LockingBlueSpritesWin[index] = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_LockingWildSymbol.Clone());
        this.pArray_LockingBlueAnimationWin[index] = this.pAEComps_Symbols[9].Clone() as AnimatingAEComposition;
        this.pArray_LockingBlueAnimationWin[index].ReplaceLayerWithPhantomSprite(2, this.pArray_LockingBlueSpritesWin[index]);
        // The same simultaneous-animation flag is set on every entry of all three pools.
        this.pArray_LockingBlueAnimationWin[index].SetAttachedLayersToAnimateSimultaneously(true);
        this.pArray_LockingBlueAnimation[index].SetAttachedLayersToAnimateSimultaneously(true);
      }
      // The 16 Landed entries are built the same way, in their own loop because their count
      // differs from the other two pools.
      for (int index = 0; index < 16; ++index)
      {
        this.pArray_LockingBlueSpritesLanded[index] = PhantomSpriteFactory.CreateParticleSprite(this.pParticle_LockingWildSymbol.Clone());
        this.pArray_LockingBlueAnimationLanded[index] = this.pAEComps_Symbols[9].Clone() as AnimatingAEComposition;
        this.pArray_LockingBlueAnimationLanded[index].ReplaceLayerWithPhantomSprite(2, this.pArray_LockingBlueSpritesLanded[index]);
        this.pArray_LockingBlueAnimationLanded[index].SetAttachedLayersToAnimateSimultaneously(true);
      }
    }
  }
}
