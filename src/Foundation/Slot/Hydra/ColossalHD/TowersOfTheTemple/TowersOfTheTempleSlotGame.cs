/*
 * Defines a slot game with five 4-row main reels beside five 12-row colossal reels and 100
 * paylines, built on HydraColossalSlotGameHD through overrides. Setup runs through the Init*
 * overrides, which build two 58-entry symbol tables (base and free spins), the reel sets that use
 * them, and pooled sprites for bonus landings, wild transfers and wild nudges. As reels stop,
 * HandleReelLandedEventForFreeNormalSet decides free-spin nudges on main reels, and
 * UpdateSpinningReelsState starts transfers from each main reel to its colossal partner, then
 * works out scatter pay once nothing spins. Nudge shifts are deferred: PerformReelNudge pushes
 * parameters onto a FIFO that RequestToShiftReel pops when a timer fires, or at once with
 * instaspins. Free-spin bonus steps are dispatched by ID through InitBonus and UpdateBonus, and
 * per-spin state is cleared in ResetSpinBasedVariables.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.TowersOfTheTemple
{
    /// <summary>
    /// In IL2CPP builds these three attributes remove the generated null, array-bounds and
    /// divide-by-zero checks for this class. Every index into the fixed arrays below therefore has
    /// to be kept in range by the game logic itself: 5 reels, 10 by 12 transfer sprites, 58 symbol
    /// slots and 5 timer IDs.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class TowersOfTheTempleSlotGame : HydraColossalSlotGameHD
    {
        /// <summary>
        /// Float Zero
        /// </summary>
        private const float _FLOAT_ZERO = 0.0f;

        /// <summary>
        /// Float One
        /// </summary>
        private const float _FLOAT_ONE = 1.0f;

        /// <summary>
        /// Game asset map
        /// </summary>
        public TowersOfTheTempleAssetMap assetMap_TOTT;

        /// <summary>
        /// Infotext object (overridden version)
        /// </summary>
        protected HydraInfotext pInfoText_Base;

        /// <summary>
        /// Sprite for FS info text
        /// </summary>
        private PhantomSprite pSprite_FSInfoText;

        /// <summary>
        /// Sprite for "transition IN" phase 
        /// </summary>
        private PhantomSprite pSprite_TransIn;

        /// <summary>
        /// Sprite for tally screen background 
        /// </summary>
        private PhantomSprite pSprite_TallyScreenBlack;

        /// <summary>
        /// Redefined sprite array for info texts
        /// </summary>
        private PhantomSprite[] pSprites_InfoTexts;

        /// <summary>
        /// Redefined array of wild transfer SPRITES
        /// </summary>
        private PhantomSprite[][] pSprites_WildTransfer;

        /// <summary>
        /// Redefined array of particle transfer SPRITES
        /// </summary>
        private PhantomSprite[][] pSprite_ParticleTransfer;

        /// <summary>
        /// Nudge wild SPRITES
        /// </summary>
        private PhantomSprite[][] pSprite_WildNudge;

        /// <summary>
        /// Draw rectangle for standard sized symbols
        /// </summary>
        private PhantomRect mainSymbolRect;

        /// <summary>
        /// Draw rectangle for colossal sized symbols
        /// </summary>
        private PhantomRect colossalSymbolRect;

        /// <summary>
        /// Does a wild transfer cover the free spins 
        /// </summary>
        private bool bDoesTransferCoverBonus;

        /// <summary>
        /// Holds the extra scatter payout for a transfer
        /// </summary>
        private long fExtraScatterPayout;

        /// <summary>
        /// Number of transfers covering a bonus symbol
        /// </summary>
        private int numberOfTransfersCoveringBonus;

        /// <summary>
        /// Normal list of symbol types
        /// </summary>
        public HydraSymbol[] pSymbols_BG = new HydraSymbol[58];

        /// <summary>
        /// Free spins list of symbol types
        /// </summary>
        public HydraSymbol[] pSymbols_FS = new HydraSymbol[58];

        /// <summary>
        /// List of shift parameters to delay shifting of reels until removed from queue
        /// </summary>
        private PhantomArrayList<TowersOfTheTempleShiftParameters> shiftParameters = new PhantomArrayList<TowersOfTheTempleShiftParameters>();

        /// <summary>
        /// Main strip sprites
        /// </summary>
        private PhantomSprite[] pSprites_NormalBonus = new PhantomSprite[5];

        /// <summary>
        /// Colossal strip sprites
        /// </summary>
        private PhantomSprite[] pSprites_ColossalBonus = new PhantomSprite[5];

        /// <summary>
        /// Bonus strips for LO
        /// </summary>
        private PhantomSprite[] pTexture_Extra_Strips = new PhantomSprite[2];

        /// <summary>
        /// Redefined middle point
        /// </summary>
        private PhantomPoint pPoint_Mid = new PhantomPoint(0.5f, 0.5f);

        /// <summary>
        /// Time in ms that it takes for the landing bounce to occur
        /// </summary>
        private float fLandingBounceTime = 375f;

        /// <summary>
        /// Int Array of unique timers id
        /// </summary>
        private int[] iTimeIDs = new int[5];

        /// <summary>
        /// A int for the timer indexing
        /// </summary>
        private int iTimerIndex = -1;

        //========================================================================================================================================================================================================================== CONSTRUCTOR
        public TowersOfTheTempleSlotGame() { }

        //========================================================================================================================================================================================================================== VIRTUAL
        public override int RequiredNumberOfSymbolsForAnticipation => IsDoingFreeSpins ? NumberOfRequiredBonusSymbols : NumberOfRequiredBonusSymbols - 1;

        //========================================================================================================================================================================================================================== START OVERRIDES
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            // The base bundles load first. The game's asset map then reads from its own bundle
            // key, which must be present in pLoadedBundles or the dictionary lookup throws
            // KeyNotFoundException.
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            assetMap_TOTT = new TowersOfTheTempleAssetMap(pLoadedBundles["TowersOfTheTempleHD.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Replaces the model built by the base with the game-specific math model. The asset map
        /// from InitAssetBundles must already exist because the loader comes from it, and
        /// InitMathVars is called only after the loader is set. Several methods below cast
        /// mathModel back to TowersOfTheTempleMathModel, so they depend on this replacement.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new TowersOfTheTempleMathModel();
            mathModel.SetMathLoader(assetMap_TOTT.mathLoader_TOTT);
            mathModel.InitMathVars();
        }

        /// <summary>
        /// Sets the board shape used by almost every loop in the class. There are 5 main reels (IDs
        /// 0-4) and 5 colossal reels (IDs 5-9), 10 in total. Main reels have 4 rows and colossal
        /// reels have 12, so one main row lines up with 12 / 4 = 3 colossal rows. The payline count
        /// and the paid-line count are both 100.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = 100;
            m_iPaylinesBetCount = 100;
            nNumberOfNormalReels = 5;
            nNumberOfColossalReels = 5;
            nNumberOfTotalReels = nNumberOfNormalReels + nNumberOfColossalReels;
            nNumberOfNormalRows = 4;
            nNumberOfColossalRows = 12;

            // Explicitly initialize arrays.  Needed for IL2CPP
            for (int iIndex = 0; iIndex < iTimeIDs.Length; iIndex++)
            {
                // -1 marks a slot with no timer yet. PerformReelNudge passes the stored value back
                // into HydraTime.StartTimer and keeps the ID it returns.
                iTimeIDs[iIndex] = -1;
            }
            
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Turns nudging on for this game. HandleReelLandedEventForFreeNormalSet still checks
            // DoReelsNudge before it considers any nudge.
            bReelsNudge = true;
        }
        
        /// <summary>
        /// Builds the base-game table pSymbols_BG and the free-spin table pSymbols_FS using the
        /// same rules; they differ only in which tilemap supplies the art. Indices 0-22 take the
        /// main symbol size and 23-57 the colossal size, matching the 23 returned by
        /// GetNumberOfNormalSymbols and GetFirstColossalSymbolImageIndex. Clump indices 19-22 and
        /// 50-57 are skipped, so those slots stay null in both arrays. The flag calls further down
        /// index specific slots directly, none of which is a clump index.
        /// </summary>
        protected override void InitSymbolLists()
        {
            int iIndex = 0;
            int iReelCount = 0;
            
            CoordLoader pCoordLoader = assetMap_Colossal_Graphics.coordLoader_HydraColossal;
            // Coordinate rects 156 and 157 supply the sizes for normal and colossal symbols. Both
            // rects are also kept in fields because PlayBonusLanding derives its half-symbol
            // offsets from their heights.
            mainSymbolRect = pCoordLoader.GetRect(156);
            colossalSymbolRect = pCoordLoader.GetRect(157);

            float fMainHeight = mainSymbolRect.h;
            float fMainWidth = mainSymbolRect.w;
            float fColossalHeight = colossalSymbolRect.h;
            float fColossalWidth = colossalSymbolRect.w;

            #region Init Symbols for Main Game
            for (iIndex = 0; iIndex < 58; iIndex++)
            {
                if (!IsClumpSymbol(iIndex))
                {
                    float fHeight = 0f;
                    float fWidth = 0f;
                    if (iIndex < 23)
                    {
                        fHeight = fMainHeight;
                        fWidth = fMainWidth;
                    }
                    else
                    {
                        fHeight = fColossalHeight;
                        fWidth = fColossalWidth;
                    }

                    HydraSymbol symbol = new HydraSymbol(iIndex, assetMap_TOTT.pAnimTilemap_BG_Symbols[iIndex], fWidth, fHeight);

                    // Symbols that the math model reports as bonus become scatters, paid from the
                    // model's bonus pay array and set not to act as wild. Every other non-clump
                    // symbol takes its regular pays from GetHydraSymbolPays.
                    if ((mathModel as TowersOfTheTempleMathModel).IsBonusSymbol(iIndex))
                    {
                        symbol.SetIsScatterSymbol(true);
                        symbol.SetSymbolPay((mathModel as TowersOfTheTempleMathModel).GetBonusPayArray());
                        symbol.SetWildBehavior(false, false);
                    }
                    else
                    {
                        symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(iIndex));
                    }

                    pSymbols_BG[iIndex] = symbol;
                }

            }

            // Repeats the pass above for the free-spin table, but reads art from
            // pAnimTilemap_FS_Symbols. Any change to size or pay rules has to be made in both
            // loops, or the two tables stop matching.
            for (iIndex = 0; iIndex < 58; iIndex++)
            {
                if (!IsClumpSymbol(iIndex))
                {
                    float fHeight = 0f;
                    float fWidth = 0f;
                    if (iIndex < 23)
                    {
                        fHeight = fMainHeight;
                        fWidth = fMainWidth;
                    }
                    else
                    {
                        fHeight = fColossalHeight;
                        fWidth = fColossalWidth;
                    }

                    HydraSymbol symbol = new HydraSymbol(iIndex, assetMap_TOTT.pAnimTilemap_FS_Symbols[iIndex], fWidth, fHeight);

                    if ((mathModel as TowersOfTheTempleMathModel).IsBonusSymbol(iIndex))
                    {
                        symbol.SetIsScatterSymbol(true);
                        symbol.SetSymbolPay((mathModel as TowersOfTheTempleMathModel).GetBonusPayArray());
                        symbol.SetWildBehavior(false, false);
                    }
                    else
                    {
                        symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(iIndex));
                    }

                    pSymbols_FS[iIndex] = symbol;
                }

            }

            #endregion

            // Set Tall symbol status
            // The symbols with 2x1 height only need to be set on the first Symbol in the range, not the second

            // First Set: Main Tower Symbols
            for (iReelCount = 1; iReelCount <= 4; iReelCount++)
            {
                // SetupTallSymbol receives each symbol together with the first and last index of
                // its group, so it knows where the symbol sits in the stack. For example, index 2
                // is passed with the range 1-4. Every range is applied to both tables.
                SetupTallSymbol(pSymbols_BG[iReelCount], iReelCount, 1, 4);
                SetupTallSymbol(pSymbols_FS[iReelCount], iReelCount, 1, 4);
            }

            // Second set: WildTransfer
            for (iReelCount = 5; iReelCount <= 8; iReelCount++)
            {
                SetupTallSymbol(pSymbols_BG[iReelCount], iReelCount, 5, 8);
                SetupTallSymbol(pSymbols_FS[iReelCount], iReelCount, 5, 8);
            }

            // Third set: PaytableA
            for (iReelCount = 24; iReelCount <= 31; iReelCount++)
            {
                SetupTallSymbol(pSymbols_BG[iReelCount], iReelCount, 24, 31);
                SetupTallSymbol(pSymbols_FS[iReelCount], iReelCount, 24, 31);
            }

            // Fourth set: PaytableB
            for (iReelCount = 32; iReelCount <= 39; iReelCount++)
            {
                SetupTallSymbol(pSymbols_BG[iReelCount], iReelCount, 32, 39);
                SetupTallSymbol(pSymbols_FS[iReelCount], iReelCount, 32, 39);
            }

            // Fifth set: WildNudge
            for (iReelCount = 17; iReelCount <= 18; iReelCount++)
            {
                SetupTallSymbol(pSymbols_BG[iReelCount], iReelCount, 17, 18);
                SetupTallSymbol(pSymbols_FS[iReelCount], iReelCount, 17, 18);
            }

            // Sixth set: Colossal Wild Nudge
            for (iReelCount = 48; iReelCount <= 49; iReelCount++)
            {
                SetupTallSymbol(pSymbols_BG[iReelCount], iReelCount, 48, 49);
                SetupTallSymbol(pSymbols_FS[iReelCount], iReelCount, 48, 49);
            }

            // And Setup Bonus Symbols
            pSymbols_BG[1].SetRenderBehavior(true, true);
            // Together with index 1 just above, only the outer index of each tall group gets this
            // render behavior: 1 and 4, 17 and 18, 24 and 31, 48 and 49. The inner indices 2-3 and
            // 25-30 keep whatever SetupTallSymbol gave them.
            pSymbols_BG[4].SetRenderBehavior(true, true);
            pSymbols_BG[17].SetRenderBehavior(true, true);
            pSymbols_BG[18].SetRenderBehavior(true, true);
            pSymbols_BG[24].SetRenderBehavior(true, true);
            pSymbols_BG[31].SetRenderBehavior(true, true);
            pSymbols_BG[48].SetRenderBehavior(true, true);
            pSymbols_BG[49].SetRenderBehavior(true, true);

            // Init bonus symbol behaviors
            pSymbols_BG[17].SetIsBonusSymbol(true);
            pSymbols_BG[18].SetIsBonusSymbol(true);
            // Besides the bonus flag, 17 and 18 count toward scatter totals. GetBonusSymbolOnReel
            // and PlayBonusLanding test IsBonusSymbol, so these flags decide which landings
            // animate and which transfers count as covering a bonus.
            pSymbols_BG[17].SetScatterCountingBehavior(true);
            pSymbols_BG[18].SetScatterCountingBehavior(true);

            // Init colossal bonus symbol behaviors
            pSymbols_BG[48].SetIsBonusSymbol(true);
            pSymbols_BG[49].SetIsBonusSymbol(true);
            pSymbols_BG[48].SetScatterCountingBehavior(true);
            pSymbols_BG[49].SetScatterCountingBehavior(true);

            // Setup Wilds
            pSymbols_BG[0].SetWildBehavior(true, true);
            // Index 0 is the main-size wild and 23, the first colossal-size index, is made wild
            // the same way, so both reel sizes have a wild.
            pSymbols_BG[23].SetWildBehavior(true, true);


            // And Setup Bonus Symbols
            pSymbols_FS[1].SetRenderBehavior(true, true);
            // The free-spin table repeats every flag set on the base table. The two blocks must
            // stay identical, or features would behave differently between reel set 0 and reel set
            // 1.
            pSymbols_FS[4].SetRenderBehavior(true, true);
            pSymbols_FS[17].SetRenderBehavior(true, true);
            pSymbols_FS[18].SetRenderBehavior(true, true);
            pSymbols_FS[24].SetRenderBehavior(true, true);
            pSymbols_FS[31].SetRenderBehavior(true, true);
            pSymbols_FS[48].SetRenderBehavior(true, true);
            pSymbols_FS[49].SetRenderBehavior(true, true);

            // Init bonus symbol behaviors
            pSymbols_FS[17].SetIsBonusSymbol(true);
            pSymbols_FS[18].SetIsBonusSymbol(true);
            pSymbols_FS[17].SetScatterCountingBehavior(true);
            pSymbols_FS[18].SetScatterCountingBehavior(true);

            // Init colossal bonus symbol behaviors
            pSymbols_FS[48].SetIsBonusSymbol(true);
            pSymbols_FS[49].SetIsBonusSymbol(true);
            pSymbols_FS[48].SetScatterCountingBehavior(true);
            pSymbols_FS[49].SetScatterCountingBehavior(true);

            // Setup Wilds
            pSymbols_FS[0].SetWildBehavior(true, true);
            pSymbols_FS[23].SetWildBehavior(true, true);
        }
        
        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
            // InitReelSets reads the payline shapes and colors from pPaylineConfigData, so it
            // depends on this assignment.
            pPaylineConfigData = assetMap_TOTT.paylineConfigData;
        }
        
        /// <summary>
        /// Creates every sprite the game owns. Shared compositions (bonus landing, wild transfer,
        /// wild nudge, particles) are cloned per reel or per cell, so each copy keeps its own
        /// animation time and fade; one shared instance would make all reels animate together. Most
        /// sprites start hidden with fade 0. The base reel plate, the free-spin info text and the
        /// extra strips start at 1.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            int iReelCount = 0;
            int iRowCount = 0;
            int iIndex = 0;

            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOTT.pAEComp_BG_ReelPlate, pPoint_Mid, _FLOAT_ONE);
            spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOTT.pAEComp_FS_ReelPlate, pPoint_Mid, 0f);
            pSprite_FSInfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOTT.pAEComp_FSInfoText, pPoint_Mid, _FLOAT_ONE);
            pSprite_TransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOTT.pAEComp_FSTransIn, pPoint_Mid, 0f);
            pSprite_TallyScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOTT.pAEComp_FSTallyScreen, pPoint_Mid, 0f);
            pSprite_TallyScreenBlack = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOTT.pAEComp_FSTallyScreenBlack, pPoint_Mid, 0f);
            // The tally amount font is centered on coord rect 1 and limited to that rect's width.
            // It starts hidden with empty text, and InitTally fills the text and fades it in.
            pSprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(assetMap_TOTT.pFont_TallyFont, assetMap_TOTT.coordLoader_TOTT.GetRect(1).Center(), 0f, string.Empty, assetMap_TOTT.coordLoader_TOTT.GetRect(1).w);

            for (iIndex = 0; iIndex < pTexture_Extra_Strips.Length; iIndex++)
            {
                pTexture_Extra_Strips[iIndex] = PhantomSpriteFactory.CreateTextureSprite(assetMap_TOTT.pTexture_Extra_Strips[iIndex], pPoint_Mid, _FLOAT_ONE);
                // Extra strip i is placed at coord midpoint 2 + i, so the two strips use midpoints
                // 2 and 3.
                pTexture_Extra_Strips[iIndex].SetMidPosition(assetMap_TOTT.coordLoader_TOTT.GetMidPoint(2 + iIndex));
            }

            for (iReelCount = 0; iReelCount < pSprites_NormalBonus.Length; iReelCount++)
            {
                // Creates one normal and one colossal bonus-landing sprite for each reel index
                // 0-4. Colossal sprite i is later drawn clipped to reel i + 5.
                pSprites_NormalBonus[iReelCount] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOTT.pAEComp_MainReelBonusSymbol.Clone(), pPoint_Mid, 0f);
                pSprites_ColossalBonus[iReelCount] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOTT.pAEComp_ColossalReelBonusSymbol.Clone(), pPoint_Mid, 0f);
            }

            // The 10 by 12 grid gives one wild-transfer sprite and one particle sprite for each
            // row of the tallest reel. CreateTransferSprites uses all 12 rows for the reel index
            // it is given.
            pSprites_WildTransfer = new PhantomSprite[10][];
            pSprite_ParticleTransfer = new PhantomSprite[10][];
            for (iReelCount = 0; iReelCount < 10; iReelCount++)
            {
                pSprites_WildTransfer[iReelCount] = new PhantomSprite[12];
                pSprite_ParticleTransfer[iReelCount] = new PhantomSprite[12];

                for (iRowCount = 0; iRowCount < 12; iRowCount++)
                {
                    pSprites_WildTransfer[iReelCount][iRowCount] = new PhantomSprite();
                    pSprites_WildTransfer[iReelCount][iRowCount].CreateFromAnimatingAEComposition(assetMap_TOTT.pAEComp_WildTransfer.Clone());

                    pSprite_ParticleTransfer[iReelCount][iRowCount] = new PhantomSprite();
                    pSprite_ParticleTransfer[iReelCount][iRowCount].CreateFromParticleSystem(assetMap_TOTT.pParticle_WildTransfer.Clone());

                    // Place the particle system sprite into the wildtransfer sprite on top of the shimmer layer
                    pSprites_WildTransfer[iReelCount][iRowCount].GetAEComp().ReplaceLayerWithPhantomSprite(1, pSprite_ParticleTransfer[iReelCount][iRowCount], false);
                }
            }

            pSprite_WildNudge = new PhantomSprite[5][];
            for (iReelCount = 0; iReelCount < 5; iReelCount++)
            {
                // 4 Wild Nudges on a reel are possible
                pSprite_WildNudge[iReelCount] = new PhantomSprite[4];

                for (iRowCount = 0; iRowCount < 4; iRowCount++)
                {
                    pSprite_WildNudge[iReelCount][iRowCount] = new PhantomSprite();
                    pSprite_WildNudge[iReelCount][iRowCount].CreateFromAnimatingAEComposition(assetMap_TOTT.pAEComp_WildNudge.Clone());
                    // Nudge sprites start hidden. RequestToConvertToWild positions and shows the
                    // four sprites of one reel, and FadeParticleTransfer hides them again.
                    pSprite_WildNudge[iReelCount][iRowCount].SetFadeLevel(0f);
                }
            }
        }
        
        /// <summary>
        /// Builds the game's own info-text cycle instead of calling the base. It creates one sprite
        /// per composition in the asset map; each starts hidden and is registered with the same
        /// fade-in and fade-out delegates below.
        /// </summary>
        public override void InitInfotexts()
        {
            pSprites_InfoTexts = new PhantomSprite[assetMap_TOTT.pAEComp_InfoText.Length];

            pInfoText_Base = new HydraInfotext(1, 3); // Infotexts are different in TOTT

            for (int iIndex = 0; iIndex < assetMap_TOTT.pAEComp_InfoText.Length; iIndex++)
            {
                pSprites_InfoTexts[iIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TOTT.pAEComp_InfoText[iIndex], pPoint_Mid, 0f);
                pSprites_InfoTexts[iIndex].SetFadeLevel(0.0f);
                pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(pSprites_InfoTexts[iIndex], TransInInfotext, TransOutInfotext);
            }

            pInfoText_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);
        }

        /// <summary>
        /// Queues a 150 ms fade from 0 to 1 but reports 200 ms as the step's length, so the next
        /// info-text step waits 50 ms after the fade ends. The return value is a duration measured
        /// from fStartTime, not an absolute time.
        /// </summary>
        protected float TransInInfotext(PhantomSprite pSprite, float fStartTime, int iIndex)
        {
            float fTime = fStartTime;

            pSprite.QueueFade(fTime, 0f, 1f, 150f);
            fTime += 200f;

            return fTime - fStartTime;
        }

        /// <summary>
        /// Fades from 1 to 0 over 400 ms and reports exactly that duration, so nothing follows
        /// until the sprite is fully hidden.
        /// </summary>
        protected float TransOutInfotext(PhantomSprite pSprite, float fStartTime, int iIndex)
        {
            float fTime = fStartTime;

            pSprite.QueueFade(fTime, 1f, 0f, 400f);
            fTime += 400f;

            return fTime - fStartTime;
        }

        /// <summary>
        /// Symbol indices from 23 upward take the colossal height, matching the split used in
        /// InitSymbolLists.
        /// </summary>
        protected override int GetColossalSymbolHeightIndex()
        {
            return 23;
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("TowersOfTheTemple");
        }

        /// <summary>
        /// Replaces the base paychart setup with the on-demand paychart, drawn into coord rect 0.
        /// base.InitPaycharts is not called.
        /// </summary>
        public override void InitPaycharts()
        {
            m_pPaychartObject = GetNewHydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(assetMap_TOTT.coordLoader_TOTT.GetRect(0));
        }
        
        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
        }
        
        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
        }
        
        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
        }
        
        /// <summary>
        /// Reel set 0 is the base game, built from pSymbols_BG, and reel set 1 is free spins, built
        /// from pSymbols_FS. Each uses the math model's reel probabilities for the same set index,
        /// and the same table is passed for both symbol arguments. GetAppropriateReelSet picks
        /// between the two sets at run time.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();
            
            InitColossalReelSet(0, m_iBetPerLine,
                                pSymbols_BG, pSymbols_BG,
                                pPaylineConfigData.GetPaylineShapes(),
                                pPaylineConfigData.GetPaylineColors(),
                                (mathModel as TowersOfTheTempleMathModel).GetReelProbsForSet(0));

            InitColossalReelSet(1, m_iBetPerLine,
                                pSymbols_FS, pSymbols_FS,
                                pPaylineConfigData.GetPaylineShapes(),
                                pPaylineConfigData.GetPaylineColors(),
                                (mathModel as TowersOfTheTempleMathModel).GetReelProbsForSet(1));
        }

        /// <summary>
        /// Uses the game's own payline renderer on the shared payline drawable. It is linked to the
        /// reel-scaling control sprite so that drawn lines follow the reel scaling.
        /// </summary>
        protected override HydraPaylineRendererHD GetPaylineRenderer()
        {
            TowersOfTheTempleHydraPaylineRender paylineRender = new TowersOfTheTempleHydraPaylineRender(assetMap_HydraBase.paylineDrawable, null);
            paylineRender.SetControlSpriteForReelScaling(pControlSprite_ReelScaling);
            return paylineRender;
        }

        //======================================================================================================================================================================= OVERRIDE
        public override bool CollectablesEnabled()
        {
            return true;
        }
        
        /// <summary>
        /// Registers collectable settings for reel sets 0 and 1 through SetReelSetInfo. It then
        /// adds the same reel filter value to each colossal reel ID 5-9 in both sets.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            // Collectable set retriggering based on reels, row
            collectableInfo.SetReelSetInfo(0, 20, -1);
            collectableInfo.SetReelSetInfo(1, 20, 94);

            // Do not collect blank symbols in the middle of the colossoal reels. Filter them out.
            for (int reelID = 5; reelID < 10; reelID++)
            {
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, reelID, 63);
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, reelID, 63);
            }
        }
       
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_TOTT.pSample_Towers_of_the_Temple_GameIntro;
        }
        
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // Hands the free-spin loop, bang-up loop and bang-up end samples to the celebration
            // manager after base setup. InitClickToContinue and the tally steps then start and
            // stop that music.
            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_TOTT.pSample_Towers_of_the_Temple_Loop,
                                                        assetMap_TOTT.pSample_Towers_of_the_Temple_Bangup_Loop, 
                                                        assetMap_TOTT.pSample_Towers_of_the_Temple_Bangup_End);
        }

        /// <summary>
        /// Returning true makes the base anticipation logic take full-reel wilds into account for
        /// this game.
        /// </summary>
        protected override bool ShouldGameAnticipateFullReelWilds()
        {
            return true;
        }

        /// <summary>
        /// Places and plays the landing strip for a bonus symbol on one reel. The strip is centered
        /// on the reel's bonus midpoint and shifted by half a symbol: up when row 1 holds a bonus
        /// but row 2 does not, otherwise down. For a colossal reel moving up, half-height minus
        /// 0.005 plus the extra 0.005 gives exactly half the colossal height; moving down, the
        /// offset stays 0.005 short. A colossal reel already queued for a transfer gets no strip.
        /// </summary>
        protected override void PlayBonusLanding(int iReelID, float fTime)
        {
            base.PlayBonusLanding(iReelID, fTime);

            // Must center on second row
            float pyOffset = 0.005f;

            float hMain = mainSymbolRect.h / 2f;
            float hColossal = (colossalSymbolRect.h / 2) - pyOffset;

            // Reel IDs 0-4 are main reels. With 5 main reels, any ID above 4 is colossal.
            bool bIsColossalReel = (iReelID > nNumberOfNormalReels - 1);
            
            float height = bIsColossalReel ? hColossal : hMain;

            PhantomPoint midPoint = GetMidPositionForBonusSymbol(iReelID);
            
            // If only the 3rd row has the bonus, it should go "higher up" then the previous strips.
            if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, 1).IsBonusSymbol() &&
                !pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, 2).IsBonusSymbol())
            {
                float yExtraOffset = bIsColossalReel ? 0.005f : 0;

                midPoint.y -= height + yExtraOffset;
            }
            else
            {
                // Have the bonus strips expand downwards
                midPoint.y += height;
            }
            
            // Only draw bonus transfer strips for Main Reels
            // Any special effects for Colossal Reels are done in PerformTransferOnSprites/CreateTransferSprites
            if (iReelID > nNumberOfNormalReels - 1 && bReelIsQueuedToTurnToTransferedSymbol[iReelID])
            {
                return;
            }

            // Starting after fLandingBounceTime (375 ms) lets the reel's landing bounce finish
            // before the strip appears.
            fTime += fLandingBounceTime;

            if (iReelID < nNumberOfNormalReels)
            {
                // The sprite is shown at fTime and animated, then hidden and stopped once its
                // composition's duration has passed, so a single landing leaves nothing on screen.
                pSprites_NormalBonus[iReelID].SetMidPosition(midPoint);
                pSprites_NormalBonus[iReelID].QueueFade(fTime, 1f, 0f);
                pSprites_NormalBonus[iReelID].QueueStartAnimation(fTime);
                pSprites_NormalBonus[iReelID].QueueFade(fTime + pSprites_NormalBonus[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1f), 0f, 0f);
                pSprites_NormalBonus[iReelID].QueueStopAnimation(fTime + pSprites_NormalBonus[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1f));
                // PlayBonusLandingSample plays the first trigger sound when this is the first
                // bonus counted so far, and the second sound for any later one.
                PlayBonusLandingSample(pSprites_NormalBonus[iReelID], GetNumberOfBonusSymbolsSoFar(iReelID), fTime);
            }
            else
            {
                // Colossal reel IDs 5-9 are rebased to 0-4 to index the five-entry colossal sprite
                // array. For example, reel 7 uses pSprites_ColossalBonus[2].
                iReelID -= nNumberOfNormalReels;
                pSprites_ColossalBonus[iReelID].SetMidPosition(midPoint);
                pSprites_ColossalBonus[iReelID].QueueFade(fTime, 1f, 0f);
                pSprites_ColossalBonus[iReelID].QueueStartAnimation(fTime);
                pSprites_ColossalBonus[iReelID].QueueFade(fTime + pSprites_ColossalBonus[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1f), 0f, 0f);
                pSprites_ColossalBonus[iReelID].QueueStopAnimation(fTime + pSprites_ColossalBonus[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1f));
                PlayBonusLandingSample(pSprites_NormalBonus[iReelID], GetNumberOfBonusSymbolsSoFar(iReelID), fTime);
            }

        }
        
        protected override int GetNumberOfNormalSymbols()
        {
            return 23;
        }
        
        protected override int GetFirstColossalSymbolImageIndex()
        {
            return 23;
        }

        /// <summary>
        /// Gives the base class a 1700 ms delay to apply before the colossal reels stop.
        /// </summary>
        protected override float GetDelayBeforeColossalReelsStop()
        {
            return 1700f;
        }

        /// <summary>
        /// Counts bonus symbols across all 10 reels, taking the count so far at the last reel (ID
        /// 9), and adds iNumberOfBonusSymbolsBeforeTransfer. The math model then maps that total to
        /// the number of initial free spins.
        /// </summary>
        protected override int GetNumberOfFreeSpinsAwarded()
        {
            return mathModel.GetNumberOfInitialFreeSpins(GetNumberOfBonusSymbolsSoFar(nNumberOfTotalReels - 1) + iNumberOfBonusSymbolsBeforeTransfer);
        }

        /// <summary>
        /// Uses the same total as GetNumberOfFreeSpinsAwarded, mapped through the math model's
        /// retrigger table instead.
        /// </summary>
        protected override int GetNumberOfRetriggerSpinsAwarded()
        {
            return mathModel.GetNumberOfRetriggerFreeSpins(GetNumberOfBonusSymbolsSoFar(nNumberOfTotalReels - 1) + iNumberOfBonusSymbolsBeforeTransfer);
        }
        
        /// <summary>
        /// m_bDoingAnticipation is reset only after the base cleanup has run.
        /// </summary>
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            
            // Stop queueing additional sounds
            if (m_bDoingAnticipation)
            {
                m_bDoingAnticipation = false;
            }
        }

        //======================================================================================================================================================================= WILDS
        protected override void CreateTransferSprites(int iReelID)
        {
            // Stacks the 12 transfer sprites of a main reel over its 4 visible rows, three per
            // row. With yMax = 12 / 4 = 3, sprites 0-2 sit on row 1, 3-5 on row 2, 6-8 on row 3
            // and 9-11 on row 4. Each sprite is also appended to that reel's border list, which
            // PerformTransferOnSprites walks by position.
            int iRowCount = 0;
            int iSymbolHeightIndex = 1;
            int yCount = 0;
            int yMax = nNumberOfColossalRows / nNumberOfNormalRows;

            for (iRowCount = 0; iRowCount < nNumberOfColossalRows; iRowCount++)
            {
                pSprites_WildTransfer[iReelID][iRowCount].SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, iSymbolHeightIndex));
                pList_TransferSpritesBorders[iReelID].Add(pSprites_WildTransfer[iReelID][iRowCount]);

                yCount++;

                if (yCount >= yMax)
                {
                    yCount = 0;
                    iSymbolHeightIndex++;
                }
            }
        }
        
        /// <summary>
        /// Queues the transfer animation. Each border sprite i flies from its stacked spot on main
        /// reel iReelID to row i + 1 of colossal reel iReelID + 5 over fLandingBounceTime,
        /// shrinking to 0.665 by 0.685; its particle sprite starts at the same moment. With
        /// instaspins nothing is queued. The input time is returned unchanged, so a caller does not
        /// wait out the 375 ms flight.
        /// </summary>
        protected override float PerformTransferOnSprites(float fTime, int iReelID)
        {
            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_Colossal_Sounds.pSample_BonusTransfer);

                // Do Border of Transfering Symbol
                if (pList_TransferSpritesBorders[iReelID].Size() > 0)
                {
                    // Don't need to be accessed since these sprites won't live past the modified spin
                    for (int iSpriteID = 0; iSpriteID < pList_TransferSpritesBorders[iReelID].Size(); iSpriteID++)
                    {
                        // This index uses iReelID as there are 5 reels for the colossal set and the normal set does not have the proper number of elements for its backgrounds
                        PhantomPoint endPos = GetSymbolMidPosition(GetAppropriateReelSet(), iReelID + nNumberOfNormalReels, iSpriteID + 1);

                        // First queue up the particles. Queuing an action with an effective duration and using "QueueStartAnimation" seems to stop working after 1 effect in the animation
                        pSprite_ParticleTransfer[iReelID][iSpriteID].QueueFade(fTime, 0f, 1f, 0f);
                        pSprite_ParticleTransfer[iReelID][iSpriteID].QueueStartAnimation(fTime);

                        // Queue up the wildtransfer sprite to play the AE Comp effect
                        pList_TransferSpritesBorders[iReelID].At(iSpriteID).QueueFade(fTime, 0f, 1f, 0f);

                        // Queue up the move to the primary reel
                        pList_TransferSpritesBorders[iReelID].At(iSpriteID).QueueMove(fTime, pList_TransferSpritesBorders[iReelID].At(iSpriteID).GetMidPosition(), endPos, fLandingBounceTime);

                        // Add a scale down to the movement with a xscale and a yscale action
                        pList_TransferSpritesBorders[iReelID].At(iSpriteID).QueueXScale(fTime, 1f, 0.665f, fLandingBounceTime);
                        pList_TransferSpritesBorders[iReelID].At(iSpriteID).QueueYScale(fTime, 1f, 0.685f, fLandingBounceTime);
                        pList_TransferSpritesBorders[iReelID].At(iSpriteID).QueueStartAnimation(fTime);

                    }
                }
            }
            return fTime;
        }
        
        //======================================================================================================================================================================= NUDGES
        protected override bool IsSymbolNudgeable(HydraSymbol pSymbol)
        {
            // Only the four tower pieces, indices 1-4, are nudgeable. ShouldReelNudge counts them,
            // and ResetSpinBasedVariables writes them back after a nudge.
            bool bNudge = false;
            if (pSymbol.GetIndex() == 1 ||
                pSymbol.GetIndex() == 2 ||
                pSymbol.GetIndex() == 3 ||
                pSymbol.GetIndex() == 4)
            {
                bNudge = true;
            }
            return bNudge;
        }

        /// <summary>
        /// Runs the nudge check once per main reel per free spin as each reel lands;
        /// bReelHasBeenCheckedForNudge guards against repeats. A qualifying reel is always flagged
        /// as queued to nudge, even during a skill stop, and UpdateSpinningReelsState later treats
        /// that flag as a transfer. Sprites and the shift are set up only when there is no skill
        /// stop. The base handler runs afterwards in every case.
        /// </summary>
        protected override void HandleReelLandedEventForFreeNormalSet(int iSetID, int iReelID)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (IsDoingFreeSpins && iReelID < nNumberOfNormalReels && DoReelsNudge())
            {
                // Nudges start after fDelayBeforeNudgingSymbols, or at once with instaspins.
                fTime += (bInstaSpinsEnabled) ? 0 : fDelayBeforeNudgingSymbols;

                if (!bReelHasBeenCheckedForNudge[iReelID])
                {
                    bReelHasBeenCheckedForNudge[iReelID] = true;
                    if (ShouldReelNudge(iReelID))
                    {
                        bReelIsQueuedToNudge[iReelID] = true;
                        DetermineNudgedSymbolForReel(iReelID);
                        if (!m_bDoingSkillStop)
                        {
                            CreateNudgingSprites(iReelID);
                            
                            // When a wild nudge is present, the wild "nudges" away and then returns + affects
                            // the rest of the symbols on the same reel simultaneously
                            if (DoReelsNudgeSimultaneously())
                            {
                                // In simultaneous mode fTime is not advanced by this call.
                                // Otherwise fTime takes the end time that PerformReelNudge
                                // returns.
                                PerformReelNudge(fTime, iReelID);
                            }
                            else
                            {
                                fTime = PerformReelNudge(fTime, iReelID);
                            }
                        }
                    }
                }
            }

            base.HandleReelLandedEventForFreeNormalSet(iSetID, iReelID);
        }
        
        protected override void HandleReelLandedEventForMainNormalSet(int iSetID, int iReelID)
        {
            base.HandleReelLandedEventForMainNormalSet(iSetID, iReelID);
        }
        
        /// <summary>
        /// Every nudge moves the reel by exactly one symbol position, whatever the reel or
        /// direction.
        /// </summary>
        protected override int GetNumberOfSymbolPositionsToMove(int iReelID, int iNudgeDirection)
        {
            return 1;
        }
        
        /// <summary>
        /// Fills the first nNumberOfNormalReels entries of pNudgedSymbols with element 0 of the
        /// reel's pListSymbols, so every one of those slots holds that same symbol.
        /// </summary>
        protected override void DetermineNudgedSymbolForReel(int iReelID)
        {
            // for a trigger event all the symbols get nudged
            int iRow = 0;
            HydraSymbol[] pSymbols = pListReelSets[GetAppropriateReelSet()].GetReel(iReelID).pListSymbols;
            
            for (iRow = 0; iRow < nNumberOfNormalReels; iRow++)
            {
                pNudgedSymbols[iRow] = pSymbols[0];
            }
        }
        
        /// <summary>
        /// Chooses the nudge from the symbol in row 1. Tower piece 1 gives -1, which
        /// PerformReelNudge treats as no shift and converts in place. Piece 2 gives 0, which
        /// RequestToShiftReel scrolls down. Any other symbol gives 1, which scrolls up; for
        /// example, piece 3 in row 1 means an upward shift of one position.
        /// </summary>
        protected override int GetNudgeDirection(int iReelID)
        {
            int iNudgeDirection = -1;
            HydraSymbol nudgeSymbol = pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, 1);
            if (nudgeSymbol.GetIndex() == 1)
            {
                iNudgeDirection = -1;
            }
            else if (nudgeSymbol.GetIndex() == 2)
            {
                iNudgeDirection = 0;
            }
            else
            {
                iNudgeDirection = 1;
            }
            return iNudgeDirection;
        }
        
        /// <summary>
        /// Returns the first row from 0 to 3 that shows tower piece 1, or 0 when none does.
        /// </summary>
        protected override int GetStartingRowForNudge(int iReelID, int iNudgeDirection)
        {
            int iStartingRow = 0;
            int iRow = 0;

            for (iRow = 0; iRow < nNumberOfNormalRows; iRow++)
            {
                HydraSymbol pSymbol = pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, iRow);

                if (pSymbol.GetIndex() == 1)
                {
                    iStartingRow = iRow;
                    break;
                }
            }

            return iStartingRow;
        }
        
        /// <summary>
        /// Outside free spins this always returns false. In free spins it counts tower pieces
        /// (indices 1-4) in rows 1-4 and needs more than nudgeMinimum, so at least 3. For example,
        /// rows showing 2, 3, 4 and a non-tower symbol give 3 &gt; 2, so the reel nudges; two
        /// pieces are not enough.
        /// </summary>
        protected override bool ShouldReelNudge(int iReelID)
        {
            bool bShouldNudge = false;
            int iSymbol;
            int nudgeSymbolCount = 0;
            int nudgeMinimum = 2; //To nudge, we need more than 2 wild reel symbols.
            HydraReelSet pSet = pListReelSets[GetAppropriateReelSet()];

            if (IsDoingFreeSpins)
            {
                for (iSymbol = 1; iSymbol <= nNumberOfNormalRows; iSymbol++)
                {
                    HydraSymbol thisSymbol = pSet.GetHydraSymbolImage(iReelID, iSymbol);
                    if (IsSymbolNudgeable(thisSymbol))
                    {
                        nudgeSymbolCount++;
                    }
                }
                if (nudgeSymbolCount > nudgeMinimum)
                {
                    bShouldNudge = true;
                }
            }
            return bShouldNudge;
        }
        
        /// <summary>
        /// Direction -1 means no shift: the wild conversion is queued right after the 375 ms
        /// bounce, or with no delay under instaspins. Any other direction pushes parameters onto
        /// shiftParameters for RequestToShiftReel to consume, either from a 375 ms timer or
        /// immediately with instaspins. In the timed case the returned time includes the reel's
        /// shift duration.
        /// </summary>
        protected override float PerformReelNudge(float fTime, int iReelID)
        {
            HydraReelSet pSet = pListReelSets[GetAppropriateReelSet()];
            int iDirection = GetNudgeDirection(iReelID);

            if (iDirection != -1)
            {
                // iTimerIndex starts each spin at -1 and moves up once per shifted reel. The five
                // iTimeIDs slots therefore allow one shift per main reel each spin;
                // ResetSpinBasedVariables resets the index.
                iTimerIndex++;
                
                if (!bInstaSpinsEnabled)
                {
                    // We are going to fire off the event by using the timer system and only if we are not instaspinning
                    iTimeIDs[iTimerIndex] = HydraTime.StartTimer(fLandingBounceTime, false, iTimeIDs[iTimerIndex], RequestToShiftReel);
                    fTime += pSet.GetReel(iReelID).GetShiftDuration();
                    TowersOfTheTempleShiftParameters parameters = new TowersOfTheTempleShiftParameters(iReelID, iDirection, pSet);
                    // The push order must match the order in which timers fire, because
                    // RequestToShiftReel always pops the front entry. Each timer uses the same
                    // fLandingBounceTime, so earlier pushes belong to timers that were started
                    // earlier.
                    shiftParameters.PushBack(parameters);
                }
                else
                {
                    // Use the exact same functions we would use for timers but remove the timing
                    TowersOfTheTempleShiftParameters parameters = new TowersOfTheTempleShiftParameters(iReelID, iDirection, pSet);
                    shiftParameters.PushBack(parameters);
                    RequestToShiftReel();
                }
            }
            else
            {
                fTime += (bInstaSpinsEnabled) ? 0 : fLandingBounceTime;
                // Do not nudge the reel, only turn the wild to become land/clear.
                RequestToConvertToWild(fTime, iReelID, pSet);
            }

            return fTime;
        }

        /// <summary>
        /// Checks only main reel IDs 0-4 of the current reel set and stops at the first one still
        /// spinning. Colossal reels are not checked.
        /// </summary>
        public override bool AreNormalReelsDoneSpinning()
        {
            bool bAreNormalReelsDoneSpinning = true;

            for (int iReelID = 0; bAreNormalReelsDoneSpinning && iReelID < nNumberOfNormalReels; iReelID++)
            {
                if (pListReelSets[GetAppropriateReelSet()].IsReelSpinning(iReelID))
                {
                    bAreNormalReelsDoneSpinning = false;
                }
            }
            return bAreNormalReelsDoneSpinning;
        }

        /// <summary>
        /// Runs per update while reels spin. When no reel at all is spinning, the bonus scatter pay
        /// is checked and computed; this happens on every call made in that state, and
        /// ResetSpinBasedVariables clears what it accumulates. Once the main reels alone have
        /// stopped and the game transfers wilds, each main reel is checked for a transfer once per
        /// spin. The base update runs last.
        /// </summary>
        public override void UpdateSpinningReelsState()
        {
            int iReelID;

            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (!AreAnyReelsSpinning())
            {
                CheckForBonusScatterPay();
                SetBonusScatterPay();
            }

            // Some behaviors cannot happen until all reels stop.
            if (AreNormalReelsDoneSpinning() && bTransfersWildSymbols)
            {
                // Step 2. Go through each Reel and perform Transfer.
                for (iReelID = 0; iReelID < nNumberOfNormalReels; iReelID++)
                {
                    if (!bReelHasBeenCheckedForTransfer[iReelID])
                    {
                        bReelHasBeenCheckedForTransfer[iReelID] = true;

                        // A reel queued to nudge is also treated as a transfer reel. The flag is
                        // set on its colossal partner, so main reel 2 marks reel 7;
                        // PlayBonusLanding and CheckForBonusScatterPay read that flag later.
                        // During a skill stop the transferred symbol is still determined, but no
                        // sprites are created.
                        if (DoesReelMeetTransferRequirements(iReelID) || bReelIsQueuedToNudge[iReelID])
                        {
                            //Set the Flag as the Index above
                            bReelIsQueuedToTurnToTransferedSymbol[iReelID + nNumberOfNormalReels] = true;
                            DetermineTransferedSymbolForReel(iReelID);
                            if (!m_bDoingSkillStop)
                            {
                                CreateTransferSprites(iReelID);

                                // Perform Transfer Symbol
                                PerformTransferOnSprites(fTime, iReelID);
                            }
                        }
                    }
                }
            }

            base.UpdateSpinningReelsState();
        }

        /// <summary>
        /// With instaspins off, stops and hides every particle sprite and every wild-nudge sprite.
        /// With instaspins on it does nothing.
        /// </summary>
        private void FadeParticleTransfer()
        {
            if (!bInstaSpinsEnabled)
            {
                foreach (PhantomSprite[] particleReel in pSprite_ParticleTransfer)
                {
                    foreach(PhantomSprite particleRow in particleReel)
                    {
                        particleRow.StopAnimation();
                        particleRow.SetFadeLevel(0f);
                    }
                }

                foreach (PhantomSprite[] particleReel in pSprite_WildNudge)
                {
                    foreach (PhantomSprite particleRow in particleReel)
                    {
                        particleRow.StopAnimation();
                        particleRow.SetFadeLevel(0f);
                    }
                }
            }
        }
        /// <summary>
        /// Draws each bonus sprite clipped to its reel's rect: main sprite i to reel i and colossal
        /// sprite i to reel i + 5, so a strip reaching past its reel is cut off. Each AddClipRect
        /// is paired with RemoveLastClipRectAdded, which keeps the clip stack balanced.
        /// </summary>
        private void DrawBonusLandingSymbols()
        {
            int iSprite = 0;
            
            for (iSprite = 0; iSprite < pSprites_NormalBonus.Length; iSprite++)
            {
                DrawUtils.AddClipRect(GetRectForReel(GetAppropriateReelSet(), iSprite));
                pSprites_NormalBonus[iSprite].Draw();
                DrawUtils.RemoveLastClipRectAdded();

                DrawUtils.AddClipRect(GetRectForReel(GetAppropriateReelSet(), iSprite + nNumberOfNormalReels));
                pSprites_ColossalBonus[iSprite].Draw();
                DrawUtils.RemoveLastClipRectAdded();
            }
        }

        /// <summary>
        /// Clump indices are the ones InitSymbolLists leaves null in both symbol tables: 19-22 on
        /// the main side and 50-57 on the colossal side.
        /// </summary>
        private bool IsClumpSymbol(int iSymbolType)
        {
            return IsMainClumpSymbol(iSymbolType) || IsColossalClumpSymbol(iSymbolType);
        }

        private bool IsMainClumpSymbol(int iSymbolID)
        {
            return iSymbolID == 19
                || iSymbolID == 20
                || iSymbolID == 21
                || iSymbolID == 22;
        }

        private bool IsColossalClumpSymbol(int iSymbolID)
        {
            return iSymbolID == 50
                || iSymbolID == 51
                || iSymbolID == 52
                || iSymbolID == 53
                || iSymbolID == 54
                || iSymbolID == 55
                || iSymbolID == 56
                || iSymbolID == 57;
        }

        /// <summary>
        /// A count of exactly 1 plays the first trigger sample. Any other count, including 0, plays
        /// the second.
        /// </summary>
        private void PlayBonusLandingSample(PhantomSprite pSprite_Symbol, int iGetNumberOfBonusSymbolsSoFar, float fTime)
        {
            if (iGetNumberOfBonusSymbolsSoFar == 1)
            {
                pSprite_Symbol.QueuePlaySound(fTime, assetMap_TOTT.pSample_Bonus_Trigger_1);
            }
            else
            {
                pSprite_Symbol.QueuePlaySound(fTime, assetMap_TOTT.pSample_Bonus_Trigger_2);
            }
        }

        /// <summary>
        /// Timer callback, and the direct path under instaspins, for a deferred nudge. It pops the
        /// oldest shift parameters, waits 1000 ms (none with instaspins), then scrolls the reel by
        /// one position. The shift speed is one twentieth of the reel's standard spin speed, times
        /// 100 with instaspins; a standard speed of 40 gives 2, or 200 with instaspins. The wild
        /// conversion is queued for the moment the shift ends.
        /// </summary>
        private void RequestToShiftReel()
        {
            TowersOfTheTempleShiftParameters parameters = shiftParameters.PopFront();

            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fDelayTime = 1000f;
            int iReelID = parameters.iReelID;
            int iDirection = parameters.iDirection;
            HydraReelSet pSet = parameters.pSet;
            int iSpacesToMove = GetNumberOfSymbolPositionsToMove(iReelID, iDirection);
            float fShiftSpeed = 0;

            // The nudge must feel fast in instaspins as instaspins is meant to be a very fast spin, similar to quickspin on old slots
            fTime += (bInstaSpinsEnabled) ? 0f : fDelayTime;

            fShiftSpeed = ((pSet.GetReel(iReelID).fStandardReelSpinSpeed / 20) * ((bInstaSpinsEnabled) ? 100f : 1f));
            // Direction 0 maps to SCROLL_DOWN and any other value to SCROLL_UP. Only 0 or 1 arrive
            // here, since PerformReelNudge never queues -1.
            ReelSpinDirections enumShiftDir = (ReelSpinDirections)(iDirection == 0 ? (int)REEL_USES_THIS_DIRECTION_TO_SCROLL.SCROLL_DOWN : (int)REEL_USES_THIS_DIRECTION_TO_SCROLL.SCROLL_UP);

            pSet.GetReel(iReelID).QueueShift(fTime, iSpacesToMove, enumShiftDir, fShiftSpeed);
            fTime += pSet.GetReel(iReelID).GetShiftDuration();

            RequestToConvertToWild(fTime, iReelID, pSet);
        }

        /// <summary>
        /// Places one nudge-wild sprite on each of the reel's four visible rows (rows 1-4). Each
        /// sprite is shown and started at fTime, and the nudge-wild sound is queued on all four
        /// sprites for that same time.
        /// </summary>
        private void RequestToConvertToWild(float fTime, int iReelID, HydraReelSet pSet)
        {
            int iRow = 0;

            for (iRow = 0; iRow < 4; iRow++)
            {
                pSprite_WildNudge[iReelID][iRow].SetMidPosition(pSet.GetReel(iReelID).GetSymbolMidPosition(iRow + 1));
                pSprite_WildNudge[iReelID][iRow].QueueFade(fTime, 1f, 0f);
                pSprite_WildNudge[iReelID][iRow].QueueStartAnimation(fTime);
                pSprite_WildNudge[iReelID][iRow].QueuePlaySound(fTime, assetMap_TOTT.pSample_Towers_of_the_Temple_NudgeWild);
            }
        }
        
        //======================================================================================================================================================================= BONUSES
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Change pay order to increment free spin wins before free spins are paid out, but after base game is paid out. 

            // The secondary condition bypasses HD Towers of the Temple heat meter rendering.
            if (bInstaSpinsEnabled && bTestBaseGameOnly)
            {
                return;
            }
            // In every other case the base pre-pay bonuses are queued as normal.
            base.AddPrePayBonusRoundsToQueue(theQueue);

        }

        /// <summary>
        /// Builds the free-spins bonus entry: the HUD stays visible, triggered text and payline
        /// info are shown, the spin count comes from GetNumberOfFreeSpinsAwarded, and payouts run
        /// through the bonus's own task queue. A click-to-continue step is added only when
        /// instaspins are off and touch-to-start is on. Winning lines are filled from the current
        /// reel set before the entry is queued.
        /// </summary>
        protected override void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = true;
            bonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonus.iUniqueID = (int)BONUS_IDS.BONUS_FREE_SPINS;
            bonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonus.iUniqueID);
            bonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonus.iUniqueID);
            bonus.m_bUsePayoutTaskQueue = true;
            bonus.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            bonus.line.iReelSet = 0;

            if (!bInstaSpinsEnabled && bDoTouchToStart)
            {
                AddClickToContinueBonusToFreeSpinsQueue(bonus.m_TaskQueue);
            }

            SetWinningLinesForBonus(bonus, GetAppropriateReelSet());

            AddBonusToQueue(bonus, theQueue);
        }
        
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            
            switch (GetCurrentBonusID())
            {
                // When free spins start, the required count drops to 2.
                // RequiredNumberOfSymbolsForAnticipation equals the required count during free
                // spins (and is one less outside them), so it also becomes 2; InitTransOut
                // restores 3. The extra scatter payout from SetBonusScatterPay is added to the
                // free-spin win offset only when at least three transfers covered a bonus symbol.
                case (int)BONUS_IDS.BONUS_TRANS_IN:
                    // The number of scatters required after the triggering of freespins for the free spins to retrigger should be 2, not 3
                    NumberOfRequiredBonusSymbols = 2;
                    
                    // Calculates total FS payout
                    SetFreeSpinWinOffset();
                    
                    // Offset for transfered bonus symbols
                    if (numberOfTransfersCoveringBonus >= 3)
                    {
                        iFreeSpinWinOffset += fExtraScatterPayout;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Dispatches the start of each bonus step by ID; IDs without a case start nothing here.
        /// Steps with an Update case end when that method calls CheckPayoutStatus. The heat meter
        /// calls it immediately when there are no dummy lines.
        /// </summary>
        public override void InitBonus()
        {
            switch (GetCurrentBonusID())
            {
                case (int)BONUS_IDS.BONUS_TRANS_IN:
                    InitTransIn();
                    break;

                case (int)BONUS_IDS.BONUS_CLICK_TO_CONTINUE:
                    InitClickToContinue();
                    break;

                case (int)BONUS_IDS.BONUS_RE_TRIGGER:
                    InitReTrigger();
                    break;

                case (int)BONUS_IDS.BONUS_TALLY:
                    InitTally();
                    break;

                case (int)BONUS_IDS.BONUS_TRANS_OUT:
                    InitTransOut();
                    break;

                case (int)BONUS_IDS.BONUS_HEAT_METER:
                    InitHeatMeterBonus();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Runs base.UpdateBonus first, then the per-frame check for trans-in, click-to-continue
        /// and tally. All other IDs rely on the base update alone.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            switch (GetCurrentBonusID())
            {
                case (int)BONUS_IDS.BONUS_TRANS_IN:
                    UpdateTransIn();
                    break;

                case (int)BONUS_IDS.BONUS_CLICK_TO_CONTINUE:
                    UpdateClickToContinue();
                    break;

                case (int)BONUS_IDS.BONUS_TALLY:
                    UpdateTally();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Shows and starts the transition composition with its opening sound. Unless instaspins
        /// are on, it then queues a 5 ms dummy action at half the transition's length.
        /// UpdateTransIn waits for that action, so the game moves on mid-transition while the rest
        /// of the animation still plays.
        /// </summary>
        private void InitTransIn()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float animationDelayTimeMs = assetMap_TOTT.pAEComp_FSTransIn.GetAnimationDuration(-1, -1, -1f) / 2f;

            // Transtition Sprite In & Out
            pSprite_TransIn.QueueFade(fTime, _FLOAT_ZERO, _FLOAT_ONE, 0);
            pSprite_TransIn.QueueStartAnimation(fTime);
            pSprite_TransIn.QueuePlaySound(fTime, assetMap_TOTT.pSample_Towers_of_the_Temple_Bonus_Open);

            fTime += animationDelayTimeMs;

            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(fTime, 5f);
            }
        }

        /// <summary>
        /// Once the dummy timer has no pending actions, hides the base info text, calibrates the
        /// free spins and moves on through CheckPayoutStatus.
        /// </summary>
        private void UpdateTransIn()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                pInfoText_Base.SetEnabled(false);
                CalibrateFreeSpins();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// The click prompt is skipped under instaspins, but free-spin music always starts.
        /// </summary>
        private void InitClickToContinue()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                InitClickToContinueBonus(fTime);
            }

            // Play free spin music
            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        /// <summary>
        /// Advances on any mouse-button release; there is no timeout.
        /// </summary>
        private void UpdateClickToContinue()
        {
            if (PhantomUtil.IsMouseButtonUp())
            {
                CheckPayoutStatus();
            }
        }
        
        /// <summary>
        /// Dims the screen to half black and fades the tally screen in over 250 ms; the amount
        /// fades in 550 ms later. With instaspins off, the amount text is set from the celebration
        /// manager's current value and a 1 ms dummy action is queued 3000 ms ahead, which
        /// UpdateTally waits on.
        /// </summary>
        private void InitTally()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float betweenScreenFadesMS = 3000f;

            float scoreUpDelayMS = 550f;

            // Stop bonus music earlier to make room for big win.
            pSlotCelebrationManager.StopFreeSpinMusic(250f);

            pSprite_TallyScreenBlack.QueueFade(fTime, 0f, 0.5f, 250f);
            pSprite_TallyScreenBlack.QueueStartAnimation(fTime);

            pSprite_TallyScreen.QueueFade(fTime, 0f, 1f, 250f);
            pSprite_TallyScreen.QueueStartAnimation(fTime);

            pSprite_TallyFont.QueueFade(fTime + scoreUpDelayMS, 0f, 1f, 250f);

            pSprite_TransIn.QueuePlaySound(fTime, assetMap_TOTT.pSample_Bonus_End_Transition);

            if (!bInstaSpinsEnabled)
            {
                pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(pSlotCelebrationManager.GetCurrentValue(), true, m_iBetPerLine >= 100, false, 1, true));

                // Wait a couple seconds before continuing
                fTime += betweenScreenFadesMS;

                pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
            }
        }

        /// <summary>
        /// Once the dummy wait ends, fades out the amount and the black layer over 50 ms, the black
        /// layer starting from its current fade. The tally screen fades out over 250 ms, then the
        /// flow moves to the next step.
        /// </summary>
        private void UpdateTally()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();

                pSlotCelebrationManager.StopFreeSpinMusic(250f);

                pSprite_TallyFont.QueueFade(fTime, 1f, 0f, 50f);
                pSprite_TallyScreenBlack.QueueFade(fTime, pSprite_TallyScreenBlack.GetFadeLevel(), 0f, 50f);
                pSprite_TallyScreen.QueueFade(fTime, 1f, 0f, 250f);

                CheckPayoutStatus();
            }
        }
        
        /// <summary>
        /// Brings the base info text back from its first frame and restores the required bonus
        /// count to 3 for the base game. Unless instaspins are on, a 1 ms dummy action is queued
        /// 500 ms ahead. UpdateBonus has no case for this ID, so only base.UpdateBonus runs for it.
        /// </summary>
        private void InitTransOut()
        {
            // Make info text enabled again
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float betweenAnimationsMS = 500f;

            pInfoText_Base.SetEnabled(true);
            pInfoText_Base.ResetToFirstFrame();

            fTime += betweenAnimationsMS;

            // Reset the scatters to three so that it can trigger other freespins
            NumberOfRequiredBonusSymbols = 3;

            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
            }
        }

        /// <summary>
        /// With instaspins off, plays the base retrigger presentation and queues a 1 ms dummy
        /// action at the time it reports as its end. With instaspins on, nothing is queued.
        /// </summary>
        private void InitReTrigger()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                float fReturnTime = InitRetriggerBonusAndReturnDuration(fTime);
                pSprite_DummyTimer.QueueDummyAction(fReturnTime, 1f);
            }
        }
        
        /// <summary>
        /// Runs the count-up only when the current reel set reports at least one dummy payline;
        /// otherwise the step finishes at once. The meter timer fades from 0 to 1 over (lines - 1)
        /// / 100 of 8250 ms. For example, 41 lines give 0.4 * 8250 = 3300 ms, and a single line
        /// gives 0 ms.
        /// </summary>
        private void InitHeatMeterBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (pListReelSets[GetAppropriateReelSet()].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins).Size() > 0)
            {
                // Clearing the timer's queue and resetting its fade to 0 starts each count-up from
                // empty, whatever an earlier one left behind.
                pSprite_HeatMeterTimer.ClearActionsQueue();
                pSprite_HeatMeterTimer.SetFadeLevel(0);
                
                bDoingHeatMeterCountup = true;
                
                // The current winning lines are replaced by the dummy paylines, and iteration
                // restarts at the first line.
                pList_CurrentWinningLines = pListReelSets[GetAppropriateReelSet()].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
                iCurrentWinningLine = 0;

                // time in ms that the animation for the heat meter takes
                float totalCountupTimeMS = 8250f;

                float countupRatio = (float)((float)(pList_CurrentWinningLines.Size() - 1) / (float)m_iNumberOfPaylines);
                float heatMeterAnimTimeMS = countupRatio * totalCountupTimeMS;
                
                pSprite_HeatMeterTimer.QueueFade(fTime, 0, 1, heatMeterAnimTimeMS);
                
                PlayHeatMeterSample();
            }
            else
            {
                CheckPayoutStatus();
                
            }
        }

        /// <summary>
        /// Gets the bonus symbol on a reel.
        /// </summary>
        /// <params>the set to check if the symbol is bonus and the reel ID</params>
        /// <returns>a HydraSymbol / null</returns>
        private HydraSymbol GetBonusSymbolOnReel(HydraReelSet pSet, int iReelID)
        {
            // Scans rows 1 through the reel's visible row count and returns the first bonus symbol
            // found. Null means the reel shows none.
            for (int row = 1; row <= pSet.GetNumberOfVisibleRowsForReel(iReelID); row++)
            {
                HydraSymbol pSymbol = pSet.GetHydraSymbolImage(iReelID, row);
                if (pSymbol.IsBonusSymbol())
                {
                    return pSymbol;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Checks each colossal reel to see if the reel was queued to transfer symbols + the bonus symbol is on the reel AFTER the transfer.
        /// </summary>
        private void CheckForBonusScatterPay()
        {
            // Checks only colossal reels 5-9 that UpdateSpinningReelsState flagged. Each one
            // showing a bonus symbol adds 1 to numberOfTransfersCoveringBonus, and
            // InitBonusTriggered adds the extra payout once that count reaches 3.
            for (int reelID = nNumberOfNormalReels; reelID < nNumberOfTotalReels; reelID++)
            {
                if (bReelIsQueuedToTurnToTransferedSymbol[reelID])
                {
                    HydraSymbol bonusSymbol = GetBonusSymbolOnReel(pListReelSets[GetAppropriateReelSet()], reelID);
                    if (bonusSymbol != null && bonusSymbol.IsBonusSymbol())
                    {
                        numberOfTransfersCoveringBonus++;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the bonus scatter pay.
        /// </summary>
        private void SetBonusScatterPay()
        {
            // Mark that we have noticed the transfer covered the bonus and that we should no longer bother calculating the payout
            bDoesTransferCoverBonus = true;

            // Calculate the proper payouts with transfers & nudges
            pListReelSets[GetAppropriateReelSet()].SetScatterPayout(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

            // Calculate our extra scatter payouts excluding wilds
            PhantomArrayList<WinningLineInfo> bonusPays = pListReelSets[GetAppropriateReelSet()].GetDummyScatterOnlyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);

            // Sums creditsWon over the scatter-only dummy lines into fExtraScatterPayout, which
            // InitBonusTriggered may add to the free-spin win offset. The flag above is set on
            // every call regardless of what the reels show, so SetScatterPayout skips the base
            // calculation until ResetSpinBasedVariables clears it.
            for (int iIndex = 0; iIndex < bonusPays.Size(); iIndex++)
            {
                fExtraScatterPayout += bonusPays.At(iIndex).creditsWon;
            }
        }
        /// <summary>
        /// Uses the base scatter calculation only while bDoesTransferCoverBonus is false. After
        /// SetBonusScatterPay has run this spin, it does nothing.
        /// </summary>
        public override void SetScatterPayout()
        {
            if (!bDoesTransferCoverBonus)
            {
                base.SetScatterPayout();
            }

            // Even if the bonus exists already, we will not do anything as we already calculated the bonus payout
        }

        //====================================================================================================================================================================== TEXT/INFOTEXT
        public override void UpdateGameLogoAndInfoBanners()
        {
            // Both info-text sprites are updated every frame, even when
            // RenderGameLogoAndInfoBanners is not drawing them.
            base.UpdateGameLogoAndInfoBanners();
            pInfoText_Base.Update();
            pSprite_FSInfoText.Update();
        }
        
        /// <summary>
        /// With instaspins nothing game-specific is drawn. The base info text shows only in the
        /// base game outside a big win, and the free-spin info text only during free spins.
        /// </summary>
        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();
            
            if (bInstaSpinsEnabled)
            {
                return;
            }
            
            if (!IsDoingFreeSpins && !(pSlotCelebrationManager as HydraColossalSlotCelebrationsHD).CurrentlyDoingBigWin())
            {
                pInfoText_Base.Draw();
            }

            if (IsDoingFreeSpins)
            {
                pSprite_FSInfoText.Draw();
            }
        }

        //======================================================================================================================================================================= RENDER
        protected override void UpdateGameLayers()
        {
            // Updates the tally sprites every frame. Bonus-landing and wild-nudge sprites are
            // updated only without instaspins, matching when RenderSymbolsLayer and
            // RenderGameOverlay draw them.
            int iReelID = 0;

            base.UpdateGameLayers();

            pSprite_TallyScreen.Update();
            pSprite_TallyFont.Update();

            if (!bInstaSpinsEnabled)
            {
                for (iReelID = 0; iReelID < pSprites_NormalBonus.Length; iReelID++)
                {
                    pSprites_NormalBonus[iReelID].Update();
                    pSprites_ColossalBonus[iReelID].Update();
                }

                // Theoratically, only one of these should actually be playing
                foreach (PhantomSprite[] reelWilds in pSprite_WildNudge)
                {
                    foreach (PhantomSprite rowWild in reelWilds)
                    {
                        rowWild.Update();
                    }
                    
                }
                
            }
        }

        //==================================================================================================================================================================== VIRTUAL Render
        public override void RenderGameOverlay()
        {
            // Wild-nudge sprites and extra strips are drawn before the base overlay and the tally
            // layers after it, so the tally screen sits on top. pSprite_TallyScreenBlack is
            // updated here rather than in UpdateGameLayers.
            if (!bInstaSpinsEnabled)
            {

                foreach (PhantomSprite[] rowWild in pSprite_WildNudge)
                {
                    foreach (PhantomSprite spriteWild in rowWild)
                    {
                        spriteWild.Draw();
                    }
                }

                foreach (PhantomSprite pSpr in pTexture_Extra_Strips)
                {
                    pSpr.Draw();
                }
            }

            base.RenderGameOverlay();

            if (!bInstaSpinsEnabled)
            {
                pSprite_TallyScreenBlack.Update();
                pSprite_TallyScreenBlack.Draw();
                pSprite_TallyScreen.Draw();
                pSprite_TallyFont.Draw();
            }
        }
        
        /// <summary>
        /// The transition sprite is updated even with instaspins so its queued actions still run,
        /// but it is drawn only without them.
        /// </summary>
        public override void RenderTouchToStartLayer()
        {
            base.RenderTouchToStartLayer();

            pSprite_TransIn.Update();

            if (!bInstaSpinsEnabled)
            {
                pSprite_TransIn.Draw();
            }
        }
        
        /// <summary>
        /// Bonus-landing strips are drawn right after the base symbols so they appear above them.
        /// </summary>
        public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();

            if (!bInstaSpinsEnabled)
            {
                DrawBonusLandingSymbols();
            }
        }

        //======================================================================================================================================================================= SPIN BASED
        
        protected override void ResetSpinBasedVariables()
        {
            // iTimerIndex returns to -1 so the next spin's first shift uses iTimeIDs[0]. In free
            // spins, every main reel that nudged gets rows 1-4 set to symbol types 1-4 (row r gets
            // type r), and its nudging sprite list is cleared. This reads bReelIsQueuedToNudge
            // before base.ResetSpinBasedVariables runs.
            iTimerIndex = -1;
            int iReelID = 0;
            int iRowID = 0;

            if (IsDoingFreeSpins)
            {
                for (iReelID = 0; iReelID < nNumberOfNormalReels; iReelID++)
                {
                    if (bReelIsQueuedToNudge[iReelID])
                    {
                        for (iRowID = 0; iRowID < nNumberOfNormalRows; iRowID++)
                        {
                            SetSymbolType(GetAppropriateReelSet(), iReelID, iRowID + 1, 1 + iRowID);
                        }
                        pList_NudgingSprites[iReelID].Clear();
                    }
                }
            }

            base.ResetSpinBasedVariables();

            if (!bInstaSpinsEnabled)
            {
                // Without instaspins, every wild-transfer sprite is stopped and hidden so no
                // transfer stays visible into the next spin.
                foreach (PhantomSprite[] reelColossalWild in pSprites_WildTransfer)
                {
                    foreach (PhantomSprite colossalWild in reelColossalWild)
                    {
                        colossalWild.StopAnimation();
                        colossalWild.SetFadeLevel(0);
                    }
                }
            }

            // Reset the bool for the next spin/free spin
            bDoesTransferCoverBonus = false;
            // These must be zeroed because CheckForBonusScatterPay and SetBonusScatterPay add to
            // them rather than assign them.
            fExtraScatterPayout = 0;
            numberOfTransfersCoveringBonus = 0;
        }
        /// <summary>
        /// Particles and nudge wilds are hidden before the base clears overlays and sets symbol
        /// types.
        /// </summary>
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            // Faded after spin, not on bonus presentation
            FadeParticleTransfer();

            base.ClearOverlaysAndSetSymbolTypes();
        }
        
        //================================================================================================================================================================================== CHEAT-O-MATIC
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Builds two preset stop combinations covering all 10 reels, one stop per reel, and
            // registers them as the free-spin cheat. The named custom cheats below each map to a
            // handler in this class.
            int[][][] iCombos = HydraUtil.CreateActiveReelStops(2, nNumberOfTotalReels);

            iCombos[0][0][0] = 73;
            iCombos[0][1][0] = 24;
            iCombos[0][2][0] = 134;
            iCombos[0][3][0] = 133;
            iCombos[0][4][0] = 55;

            iCombos[0][5][0] = 11;
            iCombos[0][6][0] = 160;
            iCombos[0][7][0] = 104;
            iCombos[0][8][0] = 110;
            iCombos[0][9][0] = 118;


            iCombos[1][0][0] = 15;
            iCombos[1][1][0] = 178;
            iCombos[1][2][0] = 168;
            iCombos[1][3][0] = 177;
            iCombos[1][4][0] = 142;

            iCombos[1][5][0] = 56;
            iCombos[1][6][0] = 54;
            iCombos[1][7][0] = 106;
            iCombos[1][8][0] = 103;
            iCombos[1][9][0] = 113;

            pCheatWindow.ActivateFreeSpinCheat(iCombos);

            pCheatWindow.AddCustomCheat("Trigger Free Spins", TriggerFreeSpins, true);
            pCheatWindow.AddCustomCheat("Trigger Wild Transfer", TriggerWildTransfer, true);
            pCheatWindow.AddCustomCheat("Trigger Wild Transfer + FS", TriggerWildTransferAndFreeSpins, true);
            pCheatWindow.AddCustomCheat("Nudge Symbol FS Mode", NudgeSymbolFSMode, true);
            pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins, true);
        }

        private void Cheat_KillFreeSpins(ButtonEvent e)
        {
            // This kills current free spins
            if (AreAnyReelsSpinning()) { SetNumberOfFreeSpins(0); }
            // This sets free spins left to 1 - causing exit game after spin.
            else { SetNumberOfFreeSpins(1); } ;
        }

        /// <summary>
        /// Forces symbol 17 to land on every main reel and a random stop on each colossal reel. It
        /// writes those positions to all reels of the current set, then passes the same combination
        /// to the cheat system. The array holds 10 entries, one per reel ID.
        /// </summary>
        private void TriggerFreeSpins(ButtonEvent e)
        {
            int reelID;
            int[][] iCombo = new int[10][];
            for (reelID = 0; reelID < iCombo.Length; reelID++)
            {
                iCombo[reelID] = new int[1];
            }

            HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());
            for (reelID = 0; reelID < iCombo.Length; reelID++)
            {
                // Force scatters onto desired reels
                if (reelID < nNumberOfNormalReels)
                {
                    iCombo[reelID][0] = pSet.GetReel(reelID).GetRandomReelStopForDesiredLandingSymbol(17);
                }
                else
                {
                    iCombo[reelID][0] = pSet.GetReel(reelID).GetRandomReelStop();
                }
            }

            // We enabled this on all 10 reels for TOTT as we found an instance where a scatter could appear on either column of reels
            for (reelID = 0; reelID < pSet.GetNumberOfReels(); reelID++)
            {
                pSet.GetReel(reelID).SetReelPosition(iCombo[reelID][0]);
            }
            
            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(iCombo);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        /// <summary>
        /// Uses fixed stops for reels 0-4, with different values for reels 3 and 4 depending on
        /// whether free spins are running, and random stops for reels 5-9. The combination is then
        /// passed to the cheat system.
        /// </summary>
        private void NudgeSymbolFSMode(ButtonEvent e)
        {
            int i;
            int[][] iCombo = new int[10][];
            for (i = 0; i < iCombo.Length; i++)
            {
                iCombo[i] = new int[1];
            }

            HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());

            // Reel 1 and 2
            iCombo[0][0] = 1;
            iCombo[1][0] = 1;
            // Reel 3 is the first reel that can generate the wild transfer
            iCombo[2][0] = 77;
            // Reels 4 and 5 are the nudging reels
            iCombo[3][0] = IsDoingFreeSpins ? 64 : 179;
            iCombo[4][0] = IsDoingFreeSpins ? 0 : 179;
            // Reel 6 to 10 will be randomized
            iCombo[5][0] = pSet.GetReel(5).GetRandomReelStop();
            iCombo[6][0] = pSet.GetReel(6).GetRandomReelStop();
            iCombo[7][0] = pSet.GetReel(7).GetRandomReelStop();
            iCombo[8][0] = pSet.GetReel(8).GetRandomReelStop();
            iCombo[9][0] = pSet.GetReel(9).GetRandomReelStop();


            for (i = 0; i < pSet.GetNumberOfReels(); i++)
            {
                pSet.GetReel(i).SetReelPosition(iCombo[i > 5 ? i - 5 : i][0]);
            }
            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(iCombo);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        /// <summary>
        /// Uses fixed stops for the main reels, chosen by whether free spins are running, and
        /// random stops for the colossal reels. The stops are written to the reels and then passed
        /// to the cheat system.
        /// </summary>
        private void TriggerWildTransfer(ButtonEvent e)
        {
            int i;
            int[][] iCombo = new int[10][];
            for (i = 0; i < iCombo.Length; i++)
            {
                iCombo[i] = new int[1];
            }
            HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());

            // Reel 1, 2, 4 and 5 can both engage the wildtransfer OR wild nudge
            iCombo[0][0] = IsDoingFreeSpins ? 9 : 10; //WILD_NUDGE_TOP
            iCombo[1][0] = IsDoingFreeSpins ? 12 : 27; //WILD_NUDGE_BOTTOM
            iCombo[2][0] = IsDoingFreeSpins ? 64 : 55;
            iCombo[3][0] = IsDoingFreeSpins ? 9 : 38; //WILD_NUDGE_TOP
            iCombo[4][0] = IsDoingFreeSpins ? 133 : 43; //WILD_NUDGE_BOTTOM

            // Reels 6 - 10 can only engage in the wildtransfer which will cause a shift of every reel, requires that we prevent double landing
            iCombo[5][0] = pSet.GetReel(5).GetRandomReelStop();
            iCombo[6][0] = pSet.GetReel(6).GetRandomReelStop();
            iCombo[7][0] = pSet.GetReel(7).GetRandomReelStop();
            iCombo[8][0] = pSet.GetReel(8).GetRandomReelStop();
            iCombo[9][0] = pSet.GetReel(9).GetRandomReelStop();

            for (i = 0; i < pSet.GetNumberOfReels(); i++)
            {
                pSet.GetReel(i).SetReelPosition(iCombo[i][0]);
            }

            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(iCombo);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        /// <summary>
        /// Works like TriggerWildTransfer, except that each colossal reel 5-9 gets a random stop
        /// that lands symbol 48. Transfers onto those reels then sit over colossal bonus symbols.
        /// </summary>
        private void TriggerWildTransferAndFreeSpins(ButtonEvent e)
        {
            int i;
            int[][] iCombo = new int[10][];
            for (i = 0; i < iCombo.Length; i++)
            {
                iCombo[i] = new int[1];
            }
            HydraReelSet pSet = pListReelSets.At(GetAppropriateReelSet());

            // Reel 1, 2, 4 and 5 can both engage the wildtransfer OR wild nudge
            iCombo[0][0] = IsDoingFreeSpins ? 9 : 10; //WILD_NUDGE_TOP
            iCombo[1][0] = IsDoingFreeSpins ? 12 : 27; //WILD_NUDGE_BOTTOM
            iCombo[2][0] = IsDoingFreeSpins ? 64 : 135; //dummy wild to nudge
            iCombo[3][0] = IsDoingFreeSpins ? 9 : 38; //WILD_NUDGE_TOP
            iCombo[4][0] = IsDoingFreeSpins ? 133 : 29; //WILD_NUDGE_BOTTOM

            // Reels 6 - 10 can only engage in the wildtransfer which will cause a shift of every reel, requires that we prevent double landing
            iCombo[5][0] = pSet.GetReel(5).GetRandomReelStopForDesiredLandingSymbol(48);
            iCombo[6][0] = pSet.GetReel(6).GetRandomReelStopForDesiredLandingSymbol(48);
            iCombo[7][0] = pSet.GetReel(7).GetRandomReelStopForDesiredLandingSymbol(48);
            iCombo[8][0] = pSet.GetReel(8).GetRandomReelStopForDesiredLandingSymbol(48);
            iCombo[9][0] = pSet.GetReel(9).GetRandomReelStopForDesiredLandingSymbol(48);


            for (i = 0; i < pSet.GetNumberOfReels(); i++)
            {
                pSet.GetReel(i).SetReelPosition(iCombo[i][0]);
            }

            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(iCombo);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }
    }
}
