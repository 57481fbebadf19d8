/*
 * Holds the art, sound, font, particle, layout, payline and math assets for one slot game, each
 * pulled once by name out of an asset bundle and kept in public fields for other code to read.
 * Each field stays null until InitializeAssets runs. That method first lets the base map set
 * itself up, then fills each group in turn through the base lookup helpers. Several groups are
 * fixed-length arrays whose index order is set only by the order of assignment, so that order is
 * the index-to-asset mapping. Two assets get extra setup after loading: one composition is set to
 * loop and two particle systems get their full offset turned on.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWRFGF
{
    /// <summary>
    /// These IL2CPP options drop the generated null, array-bounds and divide-by-zero checks for
    /// this class's code, so an index past the fixed array sizes below is not trapped by a
    /// generated check and must be kept in range by hand.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class QuickHitsWRFGFAssetMap : AssetMap
    {
        //Composition Data...
        public AnimatingAEComposition pAEComp_Backgrounds_BaseBackground_AECompData;
        /// <summary>
        /// The Fever, Locking and Multiply backgrounds sit beside the base background and are each
        /// loaded under a key that matches the field name without its pAEComp_ prefix.
        /// </summary>
        public AnimatingAEComposition pAEComp_Backgrounds_FeverBackground_AECompData;
        public AnimatingAEComposition pAEComp_Backgrounds_LockingBackground_AECompData;
        public AnimatingAEComposition pAEComp_Backgrounds_MultiplyBackground_AECompData;
        /// <summary>
        /// Eleven slots: 0 is the wild animation, 1 to 7 the A to G symbols, 8 free games, 9
        /// locking wild and 10 quick hit, in the order they are assigned in InitializeAssets.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_Symbols;
        /// <summary>
        /// The Fever shake, Fever symbol and free-games land animations are held apart from the
        /// pAEComps_Symbols array, so they have no index there.
        /// </summary>
        public AnimatingAEComposition pAEComp_SymbolAnimations_QuickHitFeverShake_AECompData;
        public AnimatingAEComposition pAEComp_Symbol_QuickHitFever;
        public AnimatingAEComposition pAEComp_SymbolAnimations_FreeGamesSymbolLand_AECompData;
        /// <summary>
        /// Four grow animations in fixed order: 0 Fever, 1 locking wilds, 2 the 3x grow, 3 the 2x
        /// grow.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_PickEmSymbols;
        /// <summary>
        /// Reel plate compositions for the base game and for each bonus mode, plus the pick
        /// background, all loaded from the QHFeverLayout_ group of keys.
        /// </summary>
        public AnimatingAEComposition pAEComp_QHFeverLayout_BaseReelPlate_AECompData;
        public AnimatingAEComposition pAEComp_QHFeverLayout_BonusFeverReelPlate_AECompData;
        public AnimatingAEComposition pAEComp_QHFeverLayout_LockingWildReelPlate_AECompData;
        public AnimatingAEComposition pAEComp_QHFeverLayout_MultiplyReelPlate_AECompData;
        public AnimatingAEComposition pAEComp_QHFeverLayout_PickUmBG_AECompData;
        /// <summary>
        /// Transition, big win, button, pick and tally compositions; of these only BigWinCycle is
        /// set to loop when loaded.
        /// </summary>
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
        /// Seven help pages, filled in a loop so that index 0 holds HelpPages_Help01 and index 6
        /// holds HelpPages_Help07.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_PayScreens;

        //Sound Data...
        public PhantomSample[] pSamples_Pays;
        /// <summary>
        /// Single sounds, each loaded once with the same true flag as the sound arrays, under a key
        /// that mostly matches the field name.
        /// </summary>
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
        /// Three slots, each filled by its own call for the same sample name.
        /// </summary>
        public PhantomSample[] pSample_QHPasses;
        /// <summary>
        /// Four reel spin sounds, where index i holds the sample named reelspin followed by i plus
        /// one.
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

        //Font Data...
        public PhantomFont pFont_TallyFont;

        //Particle Data...
        public PhantomParticleSystem pParticle_QuickHitAnticipation;
        /// <summary>
        /// Field order here differs from load order in InitializeAssets; only assignment matters,
        /// and BlueBurst and YellowBurst are the two that get ActivateFullOffset.
        /// </summary>
        public PhantomParticleSystem pParticle_YellowBurst;
        public PhantomParticleSystem pParticle_BlueBurst;
        public PhantomParticleSystem pParticle_FGMultTransition;
        public PhantomParticleSystem pParticle_FGFeverTransition;
        public PhantomParticleSystem pParticle_LockingWildTransfer;
        public PhantomParticleSystem pParticle_PickemTransferScreen;
        public PhantomParticleSystem pParticle_PickumTransferScreenCounters;
        public PhantomParticleSystem pParticle_BigWinParticle;
        public PhantomParticleSystem pParticle_LockTransferParticle;

        //PayLine...
        public PaylineConfigData pPaylineConfig;

        //Coord...
        public CoordLoader pCoords;

        //Math...
        public MathLoader pMath;

        // PickEm
        public PhantomTexture pPickemBGTextutre;
        /// <summary>
        /// Pick screen textures are read through the JSON texture lookup, and several of the asset
        /// names differ from the field names, such as BlackButton for pUnselectedButton.
        /// </summary>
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

        
        //----------------------------------------------------------------------------------------
        public QuickHitsWRFGFAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {

        }//End Constructor...
        //---------------------------------------------------------------------------------------- 

        //---------------------------------------------------------------------------------------- 
        protected override void InitializeAssets()
        {
            // The base set-up runs before any lookup here, so whatever the base map prepares is in
            // place before this class reads its own assets.
            base.InitializeAssets();

            // Each call passes the key that matches the field name without its pAEComp_ prefix.
            pAEComp_Backgrounds_BaseBackground_AECompData = GetAeComposition("Backgrounds_BaseBackground_AECompData");
            pAEComp_Backgrounds_FeverBackground_AECompData = GetAeComposition("Backgrounds_FeverBackground_AECompData");
            pAEComp_Backgrounds_LockingBackground_AECompData = GetAeComposition("Backgrounds_LockingBackground_AECompData");
            pAEComp_Backgrounds_MultiplyBackground_AECompData = GetAeComposition("Backgrounds_MultiplyBackground_AECompData");

            // The length of seven must match the loop bound below; the array is sized first so the
            // loop can assign by index.
            pAEComps_PayScreens = new AnimatingAEComposition[7];

            // The key is built by appending aeObj plus one after a literal zero, which gives
            // two-digit names only for pages 1 to 9; with a bound of 10 or more, page ten would
            // become Help010.
            for (int aeObj = 0; aeObj < 7; aeObj++)
            {
                // Worked case: for aeObj 0 the parentheses make the addition happen before the
                // string join, giving "HelpPages_Help0" + 1 = HelpPages_Help01_AECompData; without
                // them the join would produce Help001.
                pAEComps_PayScreens[aeObj] = GetAeComposition("HelpPages_Help0" + (aeObj + 1) + "_AECompData");
            }

            // Eleven entries, indices 0 to 10, each set by an explicit assignment below.
            pAEComps_Symbols = new AnimatingAEComposition[11];

            // Wild is placed first, then the letter symbols in order, then the three feature
            // symbols, so any change to this order moves which animation each index returns.
            pAEComps_Symbols[0] = GetAeComposition("SymbolAnimations_WildSymbolAnimation_AECompData");
            pAEComps_Symbols[1] = GetAeComposition("SymbolAnimations_ASymbol_AECompData");
            pAEComps_Symbols[2] = GetAeComposition("SymbolAnimations_BSymbol_AECompData");
            pAEComps_Symbols[3] = GetAeComposition("SymbolAnimations_CSymbol_AECompData");
            pAEComps_Symbols[4] = GetAeComposition("SymbolAnimations_DSymbol_AECompData");
            pAEComps_Symbols[5] = GetAeComposition("SymbolAnimations_ESymbol_AECompData");
            pAEComps_Symbols[6] = GetAeComposition("SymbolAnimations_FSymbol_AECompData");
            pAEComps_Symbols[7] = GetAeComposition("SymbolAnimations_GSymbol_AECompData");
            pAEComps_Symbols[8] = GetAeComposition("SymbolAnimations_FreeGamesSymbol_AECompData");
            pAEComps_Symbols[9] = GetAeComposition("SymbolAnimations_LockingWildSymbol_AECompData");
            pAEComps_Symbols[10] = GetAeComposition("SymbolAnimations_QuickHitSymbol_AECompData");

            // Four entries, set in the order Fever, locking wilds, 3x, 2x, which is not the order
            // of their names.
            pAEComps_PickEmSymbols = new AnimatingAEComposition[4];
            pAEComps_PickEmSymbols[0] = GetAeComposition("TransitionandCelebrationScreens_FeverGrow_AECompData");
            pAEComps_PickEmSymbols[1] = GetAeComposition("TransitionandCelebrationScreens_LockingWildsGrow_AECompData");
            pAEComps_PickEmSymbols[2] = GetAeComposition("TransitionandCelebrationScreens_3xGrow_AECompData");
            pAEComps_PickEmSymbols[3] = GetAeComposition("TransitionandCelebrationScreens_2xGrow_AECompData");

            // These three symbol animations are stored in their own fields rather than as further
            // pAEComps_Symbols slots.
            pAEComp_SymbolAnimations_QuickHitFeverShake_AECompData = GetAeComposition("SymbolAnimations_QuickHitFeverShake_AECompData");
            pAEComp_Symbol_QuickHitFever = GetAeComposition("SymbolAnimations_QuickHitFeverSymbol_AECompData");
            pAEComp_SymbolAnimations_FreeGamesSymbolLand_AECompData = GetAeComposition("SymbolAnimations_FreeGamesSymbolLand_AECompData");

            // One reel plate per layout is loaded, with keys taken straight from the field names.
            pAEComp_QHFeverLayout_BaseReelPlate_AECompData = GetAeComposition("QHFeverLayout_BaseReelPlate_AECompData");
            pAEComp_QHFeverLayout_BonusFeverReelPlate_AECompData = GetAeComposition("QHFeverLayout_BonusFeverReelPlate_AECompData");
            pAEComp_QHFeverLayout_LockingWildReelPlate_AECompData = GetAeComposition("QHFeverLayout_LockingWildReelPlate_AECompData");
            pAEComp_QHFeverLayout_MultiplyReelPlate_AECompData = GetAeComposition("QHFeverLayout_MultiplyReelPlate_AECompData");
            pAEComp_QHFeverLayout_PickUmBG_AECompData = GetAeComposition("QHFeverLayout_PickUmBG_AECompData");

            // Transition and celebration compositions share one key prefix and are loaded one by
            // one.
            pAEComp_TransitionandCelebrationScreens_LockingWildTransition_AECompData = GetAeComposition("TransitionandCelebrationScreens_LockingWildTransition_AECompData");
            pAEComp_TransitionandCelebrationScreens_5ofakind_AECompData = GetAeComposition("TransitionandCelebrationScreens_5ofakind_AECompData");
            pAEComp_TransitionandCelebrationScreens_BigWinCycle_AECompData = GetAeComposition("TransitionandCelebrationScreens_BigWinCycle_AECompData");
            // The loop flag is set at once on the loaded cycle composition, so it loops from its
            // first play; this call needs the lookup to have returned an object.
            pAEComp_TransitionandCelebrationScreens_BigWinCycle_AECompData.SetLoopFlag(true);

            // The In and Out compositions on each side of the cycle are left with their default
            // loop setting.
            pAEComp_TransitionandCelebrationScreens_BigWinIn_AECompData = GetAeComposition("TransitionandCelebrationScreens_BigWinIn_AECompData");
            pAEComp_TransitionandCelebrationScreens_BigWinOut_AECompData = GetAeComposition("TransitionandCelebrationScreens_BigWinOut_AECompData");
            pAEComp_TransitionandCelebrationScreens_BlankButton_AECompData = GetAeComposition("TransitionandCelebrationScreens_BlankButton_AECompData");
            pAEComp_TransitionandCelebrationScreens_NotSelectedButton_AECompData = GetAeComposition("TransitionandCelebrationScreens_NotSelectedButton_AECompData");
            pAEComp_TransitionandCelebrationScreens_Pick3_AECompData = GetAeComposition("TransitionandCelebrationScreens_Pick3_AECompData");
            pAEComp_TransitionandCelebrationScreens_PickUmStarCelebration_AECompData = GetAeComposition("TransitionandCelebrationScreens_PickUmStarCelebration_AECompData");
            pAEComp_TransitionandCelebrationScreens_StationaryButton_AECompData = GetAeComposition("TransitionandCelebrationScreens_StationaryButton_AECompData");
            pAEComp_TransitionandCelebrationScreens_TallyScreenEndless_AECompData = GetAeComposition("TransitionandCelebrationScreens_TallyScreenEndless_AECompData");
            pAEComp_TransitionandCelebrationScreens_TallyScreenEnter_AECompData = GetAeComposition("TransitionandCelebrationScreens_TallyScreenEnter_AECompData");
            pAEComp_TransitionandCelebrationScreens_TallyScreenExit_AECompData = GetAeComposition("TransitionandCelebrationScreens_TallyScreenExit_AECompData");

            // Nine credit rack sounds in an array literal, so index 0 holds QHB_CreditRack_01 and
            // index 8 holds QHB_CreditRack_09; the length comes from the entry count.
            pSamples_Pays = new PhantomSample[]{
                GetPhantomSample("QHB_CreditRack_01", true),
                GetPhantomSample("QHB_CreditRack_02", true),
                GetPhantomSample("QHB_CreditRack_03", true),
                GetPhantomSample("QHB_CreditRack_04", true),
                GetPhantomSample("QHB_CreditRack_05", true),
                GetPhantomSample("QHB_CreditRack_06", true),
                GetPhantomSample("QHB_CreditRack_07", true),
                GetPhantomSample("QHB_CreditRack_08", true),
                GetPhantomSample("QHB_CreditRack_09", true),
            };

            // Sized to four to match the loop bound below.
            pSamples_reelSpins = new PhantomSample[4];

            // The loop variable reuses the name from the help-page loop; here it indexes sounds.
            for (int aeObj = 0; aeObj < 4; aeObj++)
            {
                // Worked case: for aeObj 3 the key is "reelspin" + 4, giving reelspin4; the
                // parentheses make the number add before the join.
                pSamples_reelSpins[aeObj] = GetPhantomSample("reelspin" + (aeObj + 1), true);
            }

            //Sounds...
            pSample_GameIntro = GetPhantomSample("GameIntro", true);
            // Every single sound uses the true flag, matching the arrays above.
            pSample_BigWinSound = GetPhantomSample("BigWinSound", true);
            // Bundle keys are matched exactly, so hyphenated names such as credit-end and
            // jackpot-celebration keep their hyphens even though the fields use underscores.
            pSample_credit_end = GetPhantomSample("credit-end", true);
            pSample_credit = GetPhantomSample("credit", true);
            pSample_FG_CreditRack = GetPhantomSample("FG_CreditRack", true);
            pSample_FG_CreditRackEnd = GetPhantomSample("FG_CreditRackEnd", true);
            pSample_jackpot_celebration = GetPhantomSample("jackpot-celebration", true);
            pSample_ProgressiveAlarm = GetPhantomSample("ProgressiveAlarm", true);
            pSample_ProgressiveAlarmLong = GetPhantomSample("ProgressiveAlarmLong", true);
            pSample_QHBG_LockingWilds_MusicTransition = GetPhantomSample("QHBG_LockingWilds_MusicTransition", true);
            pSample_QHBG_Multiplier_MusicTransition = GetPhantomSample("QHBG_Multiplier_MusicTransition", true);
            pSample_QHBG_QHFever_MusicTransition_02 = GetPhantomSample("QHBG_QHFever_MusicTransition_02", true);
            pSample_QHBG_QHFever_TransFX = GetPhantomSample("QHBG_QHFever_TransFX", true);
            pSample_QHB_5aK = GetPhantomSample("QHB_5aK", true);
            pSample_QHB_Ant1 = GetPhantomSample("QHB_Ant1", true);
            pSample_QHB_Ant2 = GetPhantomSample("QHB_Ant2", true);
            pSample_QHB_Ant3 = GetPhantomSample("QHB_Ant3", true);
            pSample_QHB_FG_2X3X_Credit_Sync = GetPhantomSample("QHB_FG_2X3X_Credit_Sync", true);
            pSample_QHB_FG_2X3X_Loop = GetPhantomSample("QHB_FG_2X3X_Loop", true);
            pSample_QHB_FG_2X_TransIn = GetPhantomSample("QHB_FG_2X_TransIn", true);
            pSample_QHB_FG_3X_TransIn = GetPhantomSample("QHB_FG_3X_TransIn", true);
            pSample_QHB_FG_Credit_Stop = GetPhantomSample("QHB_FG_Credit_Stop", true);
            pSample_QHB_FG_LockingWilds_Loop = GetPhantomSample("QHB_FG_LockingWilds_Loop", true);
            pSample_QHB_FG_LockingWild_Credit_Sync = GetPhantomSample("QHB_FG_LockingWild_Credit_Sync", true);
            pSample_QHB_FG_QuickHitFever_Credit_Sync = GetPhantomSample("QHB_FG_QuickHitFever_Credit_Sync", true);
            pSample_QHB_FG_QuickHitFever_Loop = GetPhantomSample("QHB_FG_QuickHitFever_Loop", true);
            pSample_QHB_FinalRackUp_Loop = GetPhantomSample("QHB_FinalRackUp_Loop", true);
            pSample_QHB_FinalRackUp_Stop = GetPhantomSample("QHB_FinalRackUp_Stop", true);
            pSample_QHB_QuickHitAnt = GetPhantomSample("QHB_QuickHitAnt", true);
            pSample_QHB_TransIn_LockingWild = GetPhantomSample("QHB_TransIn_LockingWild", true);
            pSample_QHB_TransIn_QuickHitFever = GetPhantomSample("QHB_TransIn_QuickHitFever", true);
            pSample_QHB_TransOut = GetPhantomSample("QHB_TransOut", true);
            pSample_QHF_Alarm = GetPhantomSample("QHF_Alarm", true);
            pSample_QHF_IntroFX = GetPhantomSample("QHF_IntroFX", true);
            pSample_QHF_LockedWild = GetPhantomSample("QHF_LockedWild", true);
            pSample_QHF_LockingWilds_TransFX_02 = GetPhantomSample("QHF_LockingWilds_TransFX_02", true);
            pSample_QHF_Multiplier_TransFX = GetPhantomSample("QHF_Multiplier_TransFX", true);
            pSample_QHF_QHFever_TransFX_02 = GetPhantomSample("QHF_QHFever_TransFX_02", true);
            pSample_QHF_StackedQH_JK = GetPhantomSample("QHF_StackedQH_JK", true);
            // The array is made before its slots are filled; all three indices request QHPass2mix,
            // so index 0, 1 and 2 each hold whatever that lookup returns.
            pSample_QHPasses = new PhantomSample[3];
            pSample_QHPasses[0] = GetPhantomSample("QHPass2mix", true);
            pSample_QHPasses[1] = GetPhantomSample("QHPass2mix", true);
            pSample_QHPasses[2] = GetPhantomSample("QHPass2mix", true);
            // The key uses a hyphen in ReelStop1-4 while the field uses an underscore; keep the
            // key exactly as it is in the bundle.
            pSample_Set3_BG_ReelStop1_4 = GetPhantomSample("Set3_BG_ReelStop1-4", true);
            pSample_Set3_BG_ReelStop5 = GetPhantomSample("Set3_BG_ReelStop5", true);
            pSample_Set3_Coins = GetPhantomSample("Set3_Coins", true);
            pSample_Set3_CoinsAndGems = GetPhantomSample("Set3_CoinsAndGems", true);
            pSample_SJSFGRack = GetPhantomSample("SJSFGRack", true);
            pSample_SJSFGRackEnd = GetPhantomSample("SJSFGRackEnd", true);
            pSample_Checkmarks = GetPhantomSample("Checkmarks", true);
            pSample_QHB_FG_WaitLoop = GetPhantomSample("QHB_FG_WaitLoop", true);
            pSample_QHB_TransIn_ToPick = GetPhantomSample("QHB_TransIn_ToPick", true);
            pSample_QHBG_Select_02 = GetPhantomSample("QHBG_Select_02", true);
            pSample_Set3_AlarmBell = GetPhantomSample("Set3_AlarmBell", true);
            pSample_Siren_11 = GetPhantomSample("Siren_11", true);
            
            //Fonts...
            pFont_TallyFont = this.GetPhantomFont("Fonts1", "TallyFont_");

            //Coords...
            pCoords = GetCoordLoader("QHUnityLayout");

            //Particles...
            pParticle_QuickHitAnticipation = GetParticleSystem("QuickHitAnticipation");
            // BlueBurst and YellowBurst each call ActivateFullOffset right after loading, and that
            // call needs the lookup to have returned a system.
            pParticle_BlueBurst = GetParticleSystem("BlueBurst");
            pParticle_BlueBurst.ActivateFullOffset();
            pParticle_YellowBurst = GetParticleSystem("YellowBurst");
            pParticle_YellowBurst.ActivateFullOffset();
            // Several particle fields load under names unlike their own, such as
            // MultiplierTransferScreen for the multiplier transition, BigWinBackgroundParticle for
            // the big win particle and LockSwitch for the lock transfer.
            pParticle_FGMultTransition = GetParticleSystem("MultiplierTransferScreen");
            pParticle_FGFeverTransition = GetParticleSystem("FeverTransferScreen");
            pParticle_PickemTransferScreen = GetParticleSystem("PickUmTransferScreen");
            pParticle_LockingWildTransfer = GetParticleSystem("LockingWildTransfer");
            pParticle_PickumTransferScreenCounters = GetParticleSystem("PickUmTransferScreenCounters");
            pParticle_BigWinParticle = GetParticleSystem("BigWinBackgroundParticle");
            pParticle_LockTransferParticle = GetParticleSystem("LockSwitch");

            //PayLine...
            pPaylineConfig = new PaylineConfigData(GetTextAssetData("QuickHitsWRFGFPaylineConfigData"));

            // PickEm
            pPickemBGTextutre = GetPhantomTextureFromJSON("PickUmBGBase");
            // Left and right pick backgrounds come from the JSON texture data, as does the base
            // pick background above.
            pPickemBGLeftTexture = GetPhantomTextureFromJSON("PickUmLeftBase");
            pPickemBGRightTexture = GetPhantomTextureFromJSON("PickUmRightBase");
            // The question texture is loaded from the asset named button1_1.
            pPickemQuestionTexture = GetPhantomTextureFromJSON("button1_1");
            // Counter textures for the 3x, 2x, Fever and locking wilds picks are loaded in that
            // order.
            pPickem3XCountTexture = GetPhantomTextureFromJSON("3xPickUmCounter");
            pPickem2XCountTexture = GetPhantomTextureFromJSON("2xPickUmCounter");
            pPickemQHFCountTexture = GetPhantomTextureFromJSON("QHFeverPickUmCounter");
            pPickemLockingCountTexture = GetPhantomTextureFromJSON("LockingWildsPickUmCounter");
            // The check mark texture comes from the asset named 2xCheck_1.
            pPickemCheckMark = GetPhantomTextureFromJSON("2xCheck_1");
            pPickemUntil = GetPhantomTextureFromJSON("PickUntil");
            // The unselected button is the texture named BlackButton, the last pick texture loaded
            // before the math loader.
            pUnselectedButton = GetPhantomTextureFromJSON("BlackButton");

            //Math...
            pMath = GetMathLoader();

        }//End InitializeAssets()...
        //---------------------------------------------------------------------------------------- 

    }//End Class...
}//End Namespace...
