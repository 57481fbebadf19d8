/*
 * Configures one reels game on top of the HydraAwesomeReels base. It loads its own asset bundle,
 * builds matching main-game and free-spin symbol arrays, creates one reel set for each mode, and
 * supplies the feature hooks the base class calls during play. The init overrides depend on each
 * other's results: InitAssetBundles sets pAssetMap_LW, and InitMathModel sets mathModel and
 * LW_MathClass. InitSymbolLists and InitReelSets read those values, so they must run after them.
 * Feature hooks such as the multiplier lookup, clump and burst animations and free-spin checks
 * query the reel set that GetAppropriateReelSet picks, and push timed sprites into lists owned by
 * the base class. Symbol appearance is switched between normal and dark by swapping compositions
 * on the shared symbol objects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.PrincessTales
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class PrincessTalesSlotGame : HydraAwesomeReelsSlotGame
    {
        /// <summary>
        /// Set by InitAssetBundles from the bundle named PrincessTales.unity3d; nearly every other
        /// method reads textures, particles, samples or coordinates from it, so it must be assigned
        /// first.
        /// </summary>
        protected PrincessTalesAssetMap pAssetMap_LW;
        /// <summary>
        /// Typed reference to mathModel made in InitMathModel, so InitReelSets can read per-set
        /// reel probabilities without casting.
        /// </summary>
        protected PrincessTalesMathModel LW_MathClass;
		public CoordLoader coordLoader_LW;

        //Lists of main game and free spin symbols
        public HydraSymbol[] pSymbols_Main = new HydraSymbol[20];
        /// <summary>
        /// Both arrays are filled index for index in InitSymbolLists, so index i holds the symbol
        /// with ID i; the main and free arrays differ only in their animation source.
        /// </summary>
        public HydraSymbol[] pSymbols_Free = new HydraSymbol[20];

        #region Phantom Sprites
        #region Animation Sprites
        //Animated Multiplier
        protected PhantomSprite pSprite_MultiplierScaleEffect = new PhantomSprite();
        /// <summary>
        /// Rebuilt from a number texture on every SetupMultiplierScaleEffect call. The scale-effect
        /// sprite above is replaced by a new object on each call, while this sprite and the blank
        /// symbol are reused.
        /// </summary>
        protected PhantomSprite pSprite_MultiplierNumber = new PhantomSprite();

        //Blank multiplier, placed behind animation
        protected PhantomSprite pSprite_BlankMultiplierSymbol = new PhantomSprite();
         
        //Wolf sprites for triggered wolfs
        protected List<PhantomSprite> list_Wolf = new List<PhantomSprite>();
        #endregion
        #endregion

        public override PhantomSample GetIntroMusic()
        {
            return pAssetMap_LW.pSample_WolfIntro;
        }

        #region Init Methods
        #region Assets
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // Indexing the dictionary throws KeyNotFoundException if the game's bundle is not
            // among the loaded bundles.
            pAssetMap_LW = new PrincessTalesAssetMap(pLoadedBundles["PrincessTales.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
            // Separate reel plates are used for the base game and free spins; they are assigned
            // after the base call, so these values are the ones that remain.
            reelPlateDrawable = pAssetMap_LW.pTexture_BSReelPlate;
            freeSpinReelPlateDrawable = pAssetMap_LW.pTexture_FSReelPlate;
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
        }
        #endregion

        #region Gameplay Setup

        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();

			// Replaces only the first base coordinate with rect 0 from this game's coord loader;
			// the other entries keep the values the base call built.
			pList_HydraBaseCoords.ReplaceAt(0, pAssetMap_LW.coordLoader.GetNewRect(0));
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            // Paychart data is loaded on demand under the game name PrincessTales.
            return new HydraOnDemandPaychart("PrincessTales");
        }

		public override void InitPaycharts()
		{
			m_pPaychartObject = GetNewHydraPaychart();
			// The payglass is drawn in rect 1 of this game's coord loader.
			m_pPaychartObject.SetPayglassDrawRect(pAssetMap_LW.coordLoader.GetRect(1));
		}

        protected override void InitSymbolLists()
        { 
            int i = 0;
            // Symbol width and height come from rect 1 of the shared AwesomeReels coord loader,
            // not from this game's loader.
            PhantomRect rect = pAssetMap_AwesomeReels.coordLoader.GetRect(1);

            // Both loops run to NUM_IDS while the arrays hold 20 entries, and the calls below
            // touch indices up to 19, so NUM_IDS must be exactly 20. A smaller value leaves null
            // entries that throw below, and a larger one overruns the arrays. Pays come from
            // mathModel, so InitMathModel must already have run.
            for (i = 0; i < ((int)SymbolID.NUM_IDS); i++)
            {
                HydraSymbol newSymbol = new HydraSymbol(i, pAssetMap_LW.pAnims_Main[i], rect.w, rect.h);
                newSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                newSymbol.SetSymbolRank(iSymbolRank[i]);
                newSymbol.SetAnimationDuration(4000f);
                pSymbols_Main[i] = newSymbol;
            }

            for (i = 0; i < ((int)SymbolID.NUM_IDS); i++)
            {
                HydraSymbol newSymbol = new HydraSymbol((int)(i), pAssetMap_LW.pAnims_Free[i], rect.w, rect.h);
                newSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                newSymbol.SetSymbolRank(iSymbolRank[i]);
                newSymbol.SetAnimationDuration(4000f);
                pSymbols_Free[i] = newSymbol;
            }

            // Symbol 0 and symbols 13 to 19 get wild behavior, and symbol 12 is flagged as the
            // bonus symbol. Every special symbol is configured identically in the main and free
            // arrays.
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Free[0].SetWildBehavior(true, true);
            pSymbols_Main[0].SetRenderBehavior(true, true);
            pSymbols_Free[0].SetRenderBehavior(true, true);

            pSymbols_Main[12].SetRenderBehavior(true, true);
            pSymbols_Free[12].SetRenderBehavior(true, true);
            pSymbols_Main[12].SetIsBonusSymbol(true);
            pSymbols_Free[12].SetIsBonusSymbol(true);

            pSymbols_Main[13].SetWildBehavior(true, true);
            pSymbols_Free[13].SetWildBehavior(true, true);
            pSymbols_Main[13].SetRenderBehavior(true, true);
            pSymbols_Free[13].SetRenderBehavior(true, true);

            pSymbols_Main[14].SetRenderBehavior(true, true);
            pSymbols_Free[14].SetRenderBehavior(true, true);
            pSymbols_Main[14].SetWildBehavior(true, true);
            pSymbols_Free[14].SetWildBehavior(true, true);

            pSymbols_Main[15].SetRenderBehavior(true, true);
            pSymbols_Free[15].SetRenderBehavior(true, true);
            pSymbols_Main[15].SetWildBehavior(true, true);
            pSymbols_Free[15].SetWildBehavior(true, true);

            pSymbols_Main[16].SetRenderBehavior(true, true);
            pSymbols_Free[16].SetRenderBehavior(true, true);
            pSymbols_Main[16].SetWildBehavior(true, true);
            pSymbols_Free[16].SetWildBehavior(true, true);

            pSymbols_Main[17].SetRenderBehavior(true, true);
            pSymbols_Free[17].SetRenderBehavior(true, true);
            pSymbols_Main[17].SetWildBehavior(true, true);
            pSymbols_Free[17].SetWildBehavior(true, true);

            pSymbols_Main[18].SetRenderBehavior(true, true);
            pSymbols_Free[18].SetRenderBehavior(true, true);
            pSymbols_Main[18].SetWildBehavior(true, true);
            pSymbols_Free[18].SetWildBehavior(true, true);

            pSymbols_Main[19].SetRenderBehavior(true, true);
            pSymbols_Free[19].SetRenderBehavior(true, true);
            pSymbols_Main[19].SetWildBehavior(true, true);
            pSymbols_Free[19].SetWildBehavior(true, true);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            // The base call runs first and mathModel is then replaced, so any model the base
            // created is discarded. The loader must be attached before InitMathVars runs.
            mathModel = new PrincessTalesMathModel();
            mathModel.SetMathLoader(pAssetMap_LW.mathLoader);
            mathModel.InitMathVars();
            LW_MathClass = (mathModel as PrincessTalesMathModel);
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();
                        
			// The main set is added to pListReelSets before the free-spin set. Neither set gets
			// payline shapes or colors, because both sets are configured as any-way-pay games
			// below.
			InitReelSet((int) SetID.MAIN_GAME, m_iBetPerLine, pSymbols_Main, null, null,  LW_MathClass.GetReelProbsForSet((int) SetID.MAIN_GAME));
			InitReelSet((int) SetID.FREE_SPINS, m_iBetPerLine, pSymbols_Free, null, null,  LW_MathClass.GetReelProbsForSet((int) SetID.FREE_SPINS));
        }

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {

			HydraAwesomeReelsPaylineRenderer pReelSetPaylineRenderer = new HydraAwesomeReelsPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable, pAssetMap_AwesomeReels.pAEComp_GoldFrame);
			pReelSetPaylineRenderer.SetPaylineThickness(12);

            PrincessTalesReelSet pReelSet;

            // Only the main set gets the moon particle system; both sets get the wolf particles.
            if (iSetID == (int) SetID.MAIN_GAME)
            {
                pReelSet = new PrincessTalesReelSet(pAssetMap_LW.pPart_MoonAnim, pAssetMap_LW.pPart_WolfAnim, ShowAsCash);
            }
            else
            {
                pReelSet = new PrincessTalesReelSet(null, pAssetMap_LW.pPart_WolfAnim, ShowAsCash);
            }

			// Landed-reel events go to the handler the base class returns for this set ID.
			pReelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
			// Reel sets obtain their payout multiplier from GetMultiplierForPayout through this
			// delegate.
			pReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
			pReelSet.SetReelSetID(iSetID);
			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.SetBetPerLine(betPerLine);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
			pReelSet.SetUseConstantPaylineCycleRate(true);
            
			pReelSet.AttachPaylineRenderer(pReelSetPaylineRenderer);

            // The free-spin set starts inactive, invisible and without line-info broadcasting, so
            // only the main set is live after init.
            if (iSetID == (int)SetID.FREE_SPINS)
            {
                pReelSet.SetIsActive(false);
                pReelSet.SetIsVisible(false);
                pReelSet.SetDoBroadcastLineInfo(false);
            }

            else
            {
                pReelSet.SetIsActive(true);
                pReelSet.SetIsVisible(true);
                pReelSet.SetDoBroadcastLineInfo(true);
            }

			// Each reel is built with its own probability strip, reelProbs[i], so reelProbs needs
			// at least iNumberOfReels entries. Every reel shares the same symbol array and row
			// count.
			for (int i = 0; i < iNumberOfReels; i++)
			{
				PhantomRect newReelRect = GetRectForReel(iSetID, i);
				HydraSlotReel newReel = new HydraSlotReel(i, symbols,  reelProbs[i], iNumberOfRows, newReelRect, true);
				newReel.SetReelStopSound(pAssetMap_AwesomeReels.pSample_Reelstop);

				// Reels scale toward the center of rect 0 of the AwesomeReels coord loader.
				newReel.SetMinimumScalePosition(pAssetMap_AwesomeReels.coordLoader.GetRect(0).Center());

				pReelSet.Add(newReel);
			}

			pReelSet.SetRenderTransformForSymbols(rt_ControlSprite);
			// All attachments and flags are set before Init is called, and Init is the last step
			// before the set is registered.
			pReelSet.SetIsAnywayPayGame(true, true, false);
	        pReelSet.Init();
			
			pListReelSets.Add(pReelSet);
        }

        public override PhantomParticleSystem GetBigWinParticle()
        {
            return pAssetMap_AwesomeReels.pPart_BigWinVariation;
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            //Setting up dummy reel positions
            int i, j;
            // The table is indexed as mode, then reel, then one stop per reel; index 0 is used for
            // the base game and index 1 for free spins. The writes below go up to reel 5, so at
            // least six reels are required.
            int[][][] dummyReelPositions = new int[2][][];

            for (i = 0; i < 2; i++)
            {
                dummyReelPositions[i] = new int[iNumberOfReels][];

                for (j = 0; j < iNumberOfReels; j++)
                {
                    dummyReelPositions[i][j] = new int[1];
                }
            }

            //Setting base game scatter - Spinning Animation
            dummyReelPositions[0][0][0] = 48;
            dummyReelPositions[0][1][0] = 48;
            dummyReelPositions[0][2][0] = 48;
            dummyReelPositions[0][3][0] = 48;
            dummyReelPositions[0][4][0] = 48;
            dummyReelPositions[0][5][0] = 48;

            //Setting free spin scatter - Spinning Animation
            dummyReelPositions[1][0][0] = 48;
            dummyReelPositions[1][1][0] = 48;
            dummyReelPositions[1][2][0] = 48;
            dummyReelPositions[1][3][0] = 48;
            dummyReelPositions[1][4][0] = 48;
            dummyReelPositions[1][5][0] = 48;

            //Activating free spin cheat with the dummy values
            pCheatWindow.ActivateFreeSpinCheat(dummyReelPositions);

            // Each custom cheat binds a button to one of the private handlers below.
            pCheatWindow.AddCustomCheat("Clump Symbol Animations", TriggerClumpSymbolAnimation, true);
            pCheatWindow.AddCustomCheat("Awesome Burst", TriggerBurst, true);
            pCheatWindow.AddCustomCheat("Awesome Multiplier", TriggerMultiplier, true);
            pCheatWindow.AddCustomCheat("Awesome Respin", TriggerRespin, true);
            pCheatWindow.AddCustomCheat("Freespins", TriggerFreeSpins, true);
        }

        private void TriggerClumpSymbolAnimation(ButtonEvent e)
        {
            int i;
            // Six one-stop entries are created, so the loop below requires the reel set to have at
            // most six reels. Each value is a reel position index.
            int[][] dummyReelPositions = new int[6][];
            dummyReelPositions[0] = new int[1];
            dummyReelPositions[1] = new int[1];
            dummyReelPositions[2] = new int[1];
            dummyReelPositions[3] = new int[1];
            dummyReelPositions[4] = new int[1];
            dummyReelPositions[5] = new int[1];
            
            HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());
            dummyReelPositions[0][0] = 66;
            dummyReelPositions[1][0] = 1;
            dummyReelPositions[2][0] = 3;
            dummyReelPositions[3][0] = 12;
            dummyReelPositions[4][0] = 16;
            dummyReelPositions[5][0] = 10;

            // Each reel is moved to its position immediately, and the two calls after the loop
            // also pass the same table to the set-level cheat.
            for (i = 0; i < pReelSet.GetNumberOfReels(); i++)
            {
                pReelSet.GetReel(i).SetReelPosition(dummyReelPositions[i][0]);
            }

            
            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(dummyReelPositions);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        /// <summary>
        /// Forces only the last reel, iNumberOfReels - 1, to stop index 0, both immediately and as
        /// its cheat position. The multiplier and respin handlers below follow the same pattern
        /// with other indices.
        /// </summary>
        private void TriggerBurst(ButtonEvent e)
        {
            //cheat awesome burst on last reel
            pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelPosition(0);
            pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelToCheat(0);
        }

        private void TriggerMultiplier(ButtonEvent e)
        {
            //cheat awesome multiplier on last reel
            pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelPosition(274);
            pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelToCheat(274);
        }

        private void TriggerRespin(ButtonEvent e)
        {
            //cheat awesome respin on last reel
            pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelPosition(13);
            pListReelSets.At(GetAppropriateReelSet()).GetReel(iNumberOfReels - 1).SetReelToCheat(13);
        }

        /// <summary>
        /// Forces reels 0, 1 and 2 to position 48, both immediately and as their cheat stop; the
        /// remaining reels are not touched.
        /// </summary>
        private void TriggerFreeSpins(ButtonEvent e)
        {
            //cheat free spins
            pListReelSets.At(GetAppropriateReelSet()).GetReel(0).SetReelPosition(48);
            pListReelSets.At(GetAppropriateReelSet()).GetReel(0).SetReelToCheat(48);
            pListReelSets.At(GetAppropriateReelSet()).GetReel(1).SetReelPosition(48);
            pListReelSets.At(GetAppropriateReelSet()).GetReel(1).SetReelToCheat(48);
            pListReelSets.At(GetAppropriateReelSet()).GetReel(2).SetReelPosition(48);
            pListReelSets.At(GetAppropriateReelSet()).GetReel(2).SetReelToCheat(48);
        }
        #endregion

        #endregion

        #region Feature Methods

        #region Clump Symbol Animations
        protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
			// For free spins the triggered display time is 4500, shortened to 5 when insta spins
			// are on; every other bonus uses the base timing.
			if (iBonusID == (int) BonusID.FREESPINS)
			{
				return (bInstaSpinsEnabled) ? 5 : 4500; 
			}
			else
			{
				return base.GetTimeToShowTriggeredForBonus(iBonusID);
			}
        }

        protected override int GetClumpSymbolIndex()
        {
            return (int) SymbolID.MOON;
        }

        /// <summary>
        /// Builds two sprites for a vertical clump: a static surround chosen by size, and a
        /// particle animation chosen by size and reel. The surround texture index is iClumpSize -
        /// 1, so a clump of 3 uses pTextures_ClumpSymbol[2]. Sizes 2, 3 and 4 pick the two-, three-
        /// or four-tall particle array at [iReelID], and any other size leaves the moving sprite
        /// without a particle system.
        /// </summary>
        protected override void GenerateClumpSprite(int iReelID, int iClumpSize, PhantomPoint pPoint_Mid)
        {
            PhantomSprite pSprite_Surround = new PhantomSprite();
            PhantomSprite pSprite_Move = new PhantomSprite();
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (iClumpSize > 1)
            {
                pSprite_Surround.CreateFromPhantomTexture(pAssetMap_LW.pTextures_ClumpSymbol[(iClumpSize - 1)]);
            }

            switch (iClumpSize)
            {
                case 2:
                    pSprite_Move.CreateFromParticleSystem(pAssetMap_LW.pPart_TwoTallClumpAnim[iReelID]);
                    break;

                case 3:
                    pSprite_Move.CreateFromParticleSystem(pAssetMap_LW.pPart_ThreeTallClumpAnim[iReelID]);
                    break;

                case 4:
                    pSprite_Move.CreateFromParticleSystem(pAssetMap_LW.pPart_FourTallClumpAnim[iReelID]);
                    break;
            }

            // With insta spins on, nothing is queued or added, so no clump visuals appear.
            // Otherwise the particle starts at fTime, and the surround starts invisible and fades
            // from 0 to 1 beginning 500 later; for fTime = 10000 the fade starts at 10500.
            if (!bInstaSpinsEnabled)
            {
                pSprite_Surround.SetFadeLevel(0);
                pSprite_Surround.SetMidPosition(pPoint_Mid);

                pSprite_Move.SetMidPosition(pPoint_Mid);
                pSprite_Move.QueueStartAnimation(fTime);

                fTime += 500f;

                pSprite_Surround.QueueFade(fTime, 0, 1, 1);

                list_ClumpSprites.Add(pSprite_Surround);
                list_ClumpSprites.Add(pSprite_Move);
            }
        }
        #endregion

        #region Multippliers
        protected override int GetMultiplierSymbolIndexOnReel()
        {
            // Scans IDs MULTI_2X through MULTI_20X in enum order on the last reel of the active
            // set and returns the first one present. If two multipliers show, the one with the
            // lower ID wins, and -1 means none is present.
            for (int i = (int) SymbolID.MULTI_2X; i <= (int) SymbolID.MULTI_20X; i++)
            {
                if (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), iNumberOfReels - 1, i) > 0)
                {
                    return i;
                }
            }

            return -1;
        }

        public override int GetMultiplierForPayout()
        {
            // Maps the found multiplier symbol to its factor; for example, MULTI_10X gives 10.
            // When no multiplier is on the last reel, the -1 matches no case and the method
            // returns 1, leaving the payout unchanged.
            switch (GetMultiplierSymbolIndexOnReel())
            {
                case (int) SymbolID.MULTI_2X:
                    return 2;

                case (int) SymbolID.MULTI_3X:
                    return 3;

                case (int) SymbolID.MULTI_5X:
                    return 5;

                case (int) SymbolID.MULTI_10X:
                    return 10;

                case (int) SymbolID.MULTI_20X:
                    return 20;

            }

            return 1;
        }

        protected override int SetupMultiplierScaleEffect(float fTime, int iMultiplierSymbol, PhantomPoint pPoint_SymbolMid)
        {
            //Setting mid position of blank symbol to get nice offset from animated part
            pSprite_BlankMultiplierSymbol.CreateFromPhantomTexture(pAssetMap_LW.pTexture_BlankMultiplierSymbol);
            // The blank symbol sits at the unshifted symbol center, while the scale effect below
            // is positioned only after a vertical offset is added.
            pSprite_BlankMultiplierSymbol.SetMidPosition(pPoint_SymbolMid);

            // iTempIndex selects the number texture to match the effect index: 2x, 3x, 5x, 10x and
            // 20x map to 0 through 4. An unlisted ID keeps 0 and leaves the effect sprite without
            // a composition.
            int iTempIndex = 0;

            pSprite_MultiplierScaleEffect = new PhantomSprite();

            //Deciding which animation to use
            switch (iMultiplierSymbol)
            {
                case (int) SymbolID.MULTI_2X:
                    iTempIndex = 0;
                    pSprite_MultiplierScaleEffect.CreateFromAnimatingAEComposition(pAssetMap_LW.pAEComp_MultiplyScaleEffect[0]);
                    break;

                case (int) SymbolID.MULTI_3X:
                    iTempIndex = 1;
                    pSprite_MultiplierScaleEffect.CreateFromAnimatingAEComposition(pAssetMap_LW.pAEComp_MultiplyScaleEffect[1]);
                    break;

                case (int) SymbolID.MULTI_5X:
                    iTempIndex = 2;
                    pSprite_MultiplierScaleEffect.CreateFromAnimatingAEComposition(pAssetMap_LW.pAEComp_MultiplyScaleEffect[2]);
                    break;

                case (int) SymbolID.MULTI_10X:
                    iTempIndex = 3;
                    pSprite_MultiplierScaleEffect.CreateFromAnimatingAEComposition(pAssetMap_LW.pAEComp_MultiplyScaleEffect[3]);
                    break;

                case (int) SymbolID.MULTI_20X:
                    iTempIndex = 4;
                    pSprite_MultiplierScaleEffect.CreateFromAnimatingAEComposition(pAssetMap_LW.pAEComp_MultiplyScaleEffect[4]);
                    break;
            }

            //Setting sprite to draw symbol behind animation
            pSprite_MultiplierNumber.CreateFromPhantomTexture(pAssetMap_LW.pTextures_MultiplierNumber[iTempIndex]);

            // The effect is positioned, started and added to the list only when insta spins are
            // off. The offset added to y is (1/48 × 1/3) / 4 = 1/576, about 0.00174.
            if (!bInstaSpinsEnabled)
            {
                //Need to offset to the center of the symbol
                pPoint_SymbolMid.y += (((1.0f/48.0f) * (1.0f/3.0f)) / 4.0f);

                pSprite_MultiplierScaleEffect.SetMidPosition(pPoint_SymbolMid);
                pSprite_MultiplierScaleEffect.QueueStartAnimation(fTime);

                list_MultiplierSprites.Add(pSprite_BlankMultiplierSymbol);
                list_MultiplierSprites.Add(pSprite_MultiplierScaleEffect);
            }

            //Returning appropraite shake id
            switch (iMultiplierSymbol)
            {
                // The shake ID rises with the multiplier: 2x and 3x return 0, 5x returns 1, and
                // 10x, 20x and any other ID return 2.
                case (int) SymbolID.MULTI_2X:
                    return 0;

                case (int) SymbolID.MULTI_3X:
                    return 0;

                case (int) SymbolID.MULTI_5X:
                    return 1;

                case (int) SymbolID.MULTI_10X:
                    return 2;

                case (int) SymbolID.MULTI_20X:
                    return 2;
            }

            return 2;
        }
        #endregion

        #region Awesmoe Wilds
        protected override List<int> GetSymbolRankListLowToHigh()
        {
            int i;
            List<int> pList = new List<int>();

            // Counts down from HIGH_1 to WILD inclusive, so the list starts at HIGH_1's ID and
            // ends at WILD's. If HIGH_1's value were below WILD's, the list would come back empty.
            for (i = (int) SymbolID.HIGH_1; i >= (int) SymbolID.WILD; i--)
            {
                pList.Add(i);
            }

            return pList;
        }

        protected override int GetAwesomeBurstSymbolIndex()
        {
            return (int) SymbolID.WOLF_PLUS;
        }

        protected override List<SlotSymbolPosition> GetAwesomeBurstPlacement(List<SlotSymbolPosition> validLocaitons)
        {
            // Wild placement is delegated to the math model, which receives the active set ID and
            // the candidate positions; the returned list is passed back unchanged.
            return (mathModel as PrincessTalesMathModel).GetWildPlacement(GetAppropriateReelSet(),validLocaitons);
        }

        protected override int GetAwesomeRespinSymbolIndex()
        {
            return (int) SymbolID.WOLF_MINUS;
        }

        protected override bool GetSymbolIndexIsWild(int iSymbolID)
        {
            return (iSymbolID == (int) SymbolID.WILD);
        }

        protected override void SetNonAwesomeSymbolsToBeGray()
        {
            int i;

            // Darkens symbols WILD through WOLF_ON_REEL_ON_BURST in the active mode's array only,
            // by swapping in the dark composition at the same index. Symbols outside that range,
            // and the other mode's array, keep their current look.
            if (!IsDoingFreeSpins)
            {
                for (i = (int) SymbolID.WILD; i <= (int) SymbolID.WOLF_ON_REEL_ON_BURST; i++)
                {
                    pSymbols_Main[i].SetAnimatingComposition(pAssetMap_LW.pAnims_DarkMain[i]);
                }    
            }
            else
            {
                for (i = (int) SymbolID.WILD; i <= (int) SymbolID.WOLF_ON_REEL_ON_BURST; i++)
                {
                    pSymbols_Free[i].SetAnimatingComposition(pAssetMap_LW.pAnims_DarkFree[i]);
                }    
            }   
        }

        protected override void SetSymbolToBeFadedIn(int iSymbolID)
        {
            // Restores the normal composition in both arrays regardless of mode, which covers a
            // symbol darkened in either mode.
            pSymbols_Main[iSymbolID].SetAnimatingComposition(pAssetMap_LW.pAnims_Main[iSymbolID]);
            pSymbols_Free[iSymbolID].SetAnimatingComposition(pAssetMap_LW.pAnims_Free[iSymbolID]);


            //Using overlapping behavior to mae wilds look like they have a surround - Particle System still used in one localised place, hence the need for an if.
            if (iSymbolID != (int)SymbolID.WOLF_ON_REEL_ON_BURST)
            {
                // Unless the restored symbol is WOLF_ON_REEL_ON_BURST, WILD is restored too, so
                // fading in any other symbol brings wilds back with it.
                pSymbols_Main[(int)SymbolID.WILD].SetAnimatingComposition(pAssetMap_LW.pAnims_Main[(int)SymbolID.WILD]);
                pSymbols_Free[(int)SymbolID.WILD].SetAnimatingComposition(pAssetMap_LW.pAnims_Free[(int)SymbolID.WILD]);
            }
        }

        protected override void SetAllSymbolsToBeFadedIn()
        {
            // Restores every ID from 0 through WOLF_ON_REEL_ON_BURST in both arrays, undoing
            // darkening from either mode in one pass.
            for (int i = 0; i <= (int) SymbolID.WOLF_ON_REEL_ON_BURST; i++)
            {
                pSymbols_Main[i].SetAnimatingComposition(pAssetMap_LW.pAnims_Main[i]);
                pSymbols_Free[i].SetAnimatingComposition(pAssetMap_LW.pAnims_Free[i]);
            }
        }

        protected override void AddWildToRespinLockingList()
        {
            list_RespinLockingSymbols.Add((int)SymbolID.WILD);
        }

        #endregion

        #region Wolf Bonus
        protected override bool GetSymbolIndexIsBonus(int iSymbolID)
        {
            // The same ID is counted per reel by GetNumberOfValidBonusSymbols to decide free
            // spins.
            return iSymbolID == (int)SymbolID.WOLF_ON_REEL_ON_BURST;
        }

        protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
        {
            if (line == null)
            {
                return;
            }
            
            int i;
            // One wolf particle is made for each symbol in the winning line, taken from
            // pPart_WolfAnim by the symbol's position in the line, so that array needs at least as
            // many entries as the line has symbols. Each particle starts at fTime and fades from 1
            // to 0 starting 4000 later; for fTime = 2000 the fade starts at 6000.
            PhantomArrayList<HydraSymbol> symbolList = line.GetSymbolsInPayline();
            
            PhantomSprite wolf;
            float fTime = PhantomUtil.PhantomGetTimeMS();

            for (i = 0; i < symbolList.Size(); i++)
            {
                wolf = new PhantomSprite();
                if (!bInstaSpinsEnabled)
                {
                    wolf.CreateFromParticleSystem(pAssetMap_LW.pPart_WolfAnim[i]);
                    wolf.SetMidPosition(symbolList.At(i).GetMidPosition());
                    wolf.QueueStartAnimation(fTime);
                    wolf.QueueFade(fTime + 4000f, 1, 0, 1);
                    list_BurstSprites.Add(wolf);
                }
            }

            // When insta spins are off, the reel set at index line.iReelSet also animates the
            // line, and the feature sound for the line's winning symbol plays.
            if (!bInstaSpinsEnabled)
            {
                pListReelSets[line.iReelSet].SetTriggeredBonusSymbolsToAnimate(line);
                PlayTriggeredFeatureSound(line.GetWinningSymbol());
            }
            
        }
        #endregion

        #region Free Spins related methods
        protected override bool FreeSpinsConditionsMet()
        {
            // More than two means at least three consecutive reels, starting from the left, must
            // each show the bonus symbol.
            return (GetNumberOfValidBonusSymbols() > 2);
        }

        protected override int GetNumberOfValidBonusSymbols()
        {
            int i = 0;
            int j = 0;

            // Counts reels from reel 0 rightward while each holds at least one
            // WOLF_ON_REEL_ON_BURST, stopping at the first reel without one. Bonus symbols on
            // reels 0, 1 and 3 give 2, because reel 2 breaks the run, while bonus symbols on reels
            // 0 to 2 give 3. Several bonus symbols on one reel still count once.
            while (i < iNumberOfReels)
            {
                if (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), i, (int)SymbolID.WOLF_ON_REEL_ON_BURST) > 0)
                {
                    j += 1;
                    i++;
                }
                else
                {
                    return j;
                }
            }
            return j;
        }

        protected override PhantomSample GetFreeSpinIntroSample()
        {
            return pAssetMap_LW.pSample_WolfFreeSpinIntro;
        }

        protected override PhantomSample GetFreeSpinMusicSample()
        {
            return pAssetMap_LW.pSample_WolfFreeSpinLoop;
        }

        protected override PhantomSample GetFreeSpinOutroSample()
        {
            return pAssetMap_LW.pSample_WolfFreeSpinOutro;
        }
        #endregion

#region Utility

        public override int GetBonusIDForCollectibles(int iSetID)
        {
            // The free-spin set reports FREESPINS_TEASE for collectibles; other sets use the base
            // mapping.
            if (iSetID == (int)SetID.FREE_SPINS)
            {
                return (int)BonusID.FREESPINS_TEASE;
            }

            return base.GetBonusIDForCollectibles(iSetID);
        }
#endregion

#endregion
    }
}
