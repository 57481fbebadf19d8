/*
 * Runs one five-reel, 50-line slot game. It builds four reel sets: the main set, a free-spin set,
 * a spin set used after the choice screen, and a 5x3 grid of single-row stacked sub-reels. It
 * wires their landing, multiplier and render callbacks back into this class, and drives a bonus
 * queue whose entries are told apart by integer IDs. Three or more heart symbols (11 to 15) in one
 * row move the clumped hearts onto the stacked set, where each newly landed heart locks in place
 * and joining a clump of three or more resets the respin meter. Each bonus is an Init/Update pair
 * dispatched from InitBonus and UpdateBonus; the pair advances iBonusSubstate against waits queued
 * on sprite_Timer and finishes with CheckPayoutStatus. The grid snapshots, heart credit values and
 * meter index are shared fields, refreshed in AddPrePayBonusRoundsToQueue and after the set 2
 * spin, before the credit, tally and meter handlers read them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
{
    /// <summary>
    /// These IL2CPP options turn off the generated null, array-bounds and divide-by-zero checks for
    /// this class, so the index ranges noted below have to hold by construction rather than being
    /// caught at run time.
    /// </summary>
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class LockItLinkNightLifeSlotGame : HydraReelSlotGame, IBonusController
    {
        public LockItLinkNightLifeSlotGame()
        {
        }

        /// <summary>
        /// Allocates containers that need no assets: a 5x3 credit table, one landed-heart list per
        /// visible row and one direction flag per respin button. m_iPaylinesBetCount is copied from
        /// the 50 lines, and InitReelSet passes it to every reel set.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = (long)((ulong)m_iNumberOfPaylines);
            // The (0.5, 0.5) anchor at which the full-frame compositions and particles in
            // InitPhantomSprites are placed.
            pointMid = new PhantomPoint(0.5f, 0.5f);
            lockitHeartSymbolCredits = new long[5][];
            for (int i = 0; i < lockitHeartSymbolCredits.Length; i++)
            {
                lockitHeartSymbolCredits[i] = new long[3];
            }
            // The index is row - 1, for rows 1 to 3. Each list holds the reel indices where a
            // heart landed in that row during the current spin on set 0.
            // ShouldPlayHeartHitAnimation adds to it, and ResetSpinBasedVariables and
            // InitChooseBonus clear it.
            pList_LandedHeartsPositions = new PhantomArrayList<int>[3];
            for (int j = 0; j < pList_LandedHeartsPositions.Length; j++)
            {
                pList_LandedHeartsPositions[j] = new PhantomArrayList<int>();
            }
            // Uses the same 2000 ms interval that InitReelSet gives the payline renderers, so the
            // base cycling and the renderer stay in step.
            SetBasePaylineCycleRate(GetPaylineCycleInterval());
            pList_SymbolsOnOverlayLayer_SecondLayer = new PhantomArrayList<HydraSymbol>();
            sprites_WinAllHearts = new List<PhantomSprite>();
            sprites_HeartFlashAnims = new List<PhantomSprite>();
            sprites_HeartTriggerAnim = new List<PhantomSprite>();
            // One flag per respin-meter button. ActivateButton and DeactivateButton read it to
            // decide whether the button composition must be flipped before playing.
            bSpinMeterAECompIsPlayingInTheActivateDirection = new bool[5];
        }

        /// <summary>
        /// The bundle is looked up by key, so a missing entry throws KeyNotFoundException before
        /// any game asset exists. Every later init step reads assetmap_LILNightLife, so this has to
        /// run before the coordinate, math, symbol and sprite setup.
        /// </summary>
        public override void InitAssetBundles(global::System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            assetmap_LILNightLife = new LockItLinkNightLifeAssetMap(pLoadedBundles["LockItLinkNightLife.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Caches the coordinate table that every GetRect and GetMidPoint call in this class reads;
        /// the numeric IDs used below are keys into it.
        /// </summary>
        protected override void InitCoords()
        {
            base.InitCoords();
            coordLoader_LILNightLife = assetmap_LILNightLife.coordLoader_LILNightLife;
        }

        /// <summary>
        /// Replaces the base math model with this game's model and loads its data from the asset
        /// map. InitSymbolLists, InitReelSets and the tally code cast mathModel to
        /// LockItLinkNightLifeMathModel, so they depend on this running first.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new LockItLinkNightLifeMathModel();
            mathModel.SetMathLoader(assetmap_LILNightLife.mathLoader_LILNightLife);
            mathModel.InitMathVars();
        }

        /// <summary>
        /// Builds the bounding box of all five base reels, from the top-left of reel 0 to the
        /// bottom-right of reel 4. GetReelRect maps reel 0 to coord 6 and reel 4 to coord 2, so the
        /// width is coord 2's right edge minus coord 6's left edge. The height runs from reel 0's
        /// top to reel 4's bottom.
        /// </summary>
        private PhantomRect CalculateRectForAllReels()
        {
            int numberOfReelsForReelSet = 5;
            PhantomPoint phantomPoint = new PhantomPoint(GetReelRect(0).x, GetReelRect(0).y);
            PhantomPoint phantomPoint2 = new PhantomPoint(GetReelRect(numberOfReelsForReelSet - 1).x + GetReelRect(numberOfReelsForReelSet - 1).w, GetReelRect(numberOfReelsForReelSet - 1).y + GetReelRect(numberOfReelsForReelSet - 1).h);
            return new PhantomRect(phantomPoint.x, phantomPoint.y, phantomPoint2.x - phantomPoint.x, phantomPoint2.y - phantomPoint.y);
        }

        public override PhantomSample GetIntroMusic()
        {
            return assetmap_LILNightLife.samples_LILNL_GameIntro;
        }

        /// <summary>
        /// Respin count the meter resets to. SetInitialNumberOfLockItSpin keeps it between 1 and 5,
        /// and ResetGamesRemainingToMax, ResetRespinMeterToMax and InitLinkingBonus index the meter
        /// buttons with value - 1.
        /// </summary>
        public int INumInitialLockitSpin
        {
            get
            {
                return iNumInitialLockitSpin;
            }
            set
            {
                iNumInitialLockitSpin = value;
            }
        }

        /// <summary>
        /// Creates every sprite this class later updates and draws. Positions come from
        /// coordLoader_LILNightLife and textures from the asset map, so InitAssetBundles and
        /// InitCoords must have run. Sprites created with FLOAT_ZERO fade start hidden and are
        /// revealed by fades queued in the bonus handlers.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            // sprite_Timer, pSprite_AudioDummy and pSprite_BonusHitAnimTimer carry no image. They
            // are used only for their action queues: a wait timer for bonus substates, a scheduler
            // for timed sounds, and a hold that AreAnyReelsSpinning checks.
            sprite_Timer = new PhantomSprite();
            pSprite_AudioDummy = new PhantomSprite();
            pSprite_BonusHitAnimTimer = new PhantomSprite();
            sprite_FSMultiplierIntro = new PhantomSprite[6];
            sprite_FSMultiplierLoop = new PhantomSprite[6];
            spriteMultiplier = new PhantomSprite[6];
            // The black box is scaled to the span of the five reels, with a small extra height
            // added to the reel area's height, and centred on it. CalibrateLockItReelset and
            // CalibrateLockItGuaranteeReelset later fade it to 0.6 behind the feature.
            PhantomRect phantomRect = CalculateRectForAllReels();
            pSprite_BlackBox.SetScale(FLOAT_ONE);
            pSprite_BlackBox.SetDesiredDimensions(phantomRect.w, phantomRect.h + 0.00868055643f);
            pSprite_BlackBox.SetMidPosition(phantomRect.Center());
            // One multiplier texture sprite per entry. HandleStartPayoutsEvent picks entry
            // multiplier - 3 among these six.
            for (int i = 0; i < spriteMultiplier.Length; i++)
            {
                spriteMultiplier[i] = PhantomSpriteFactory.CreateTextureSprite(assetmap_LILNightLife.texture_WildMultiplier[i], pointMid, FLOAT_ONE);
            }
            for (int j = 0; j < sprite_FSMultiplierIntro.Length; j++)
            {
                // Each intro composition gets a clone of its multiplier sprite in layer 2. The
                // loop compositions below place the original sprite in layer 4. All of them sit at
                // coord 47.
                sprite_FSMultiplierIntro[j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_FSMultiplierIntro.Clone(), coordLoader_LILNightLife.GetMidPoint(47), FLOAT_ZERO);
                sprite_FSMultiplierIntro[j].GetAEComp().ReplaceLayerWithPhantomSprite(2, spriteMultiplier[j].Clone(), false);
            }
            for (int k = 0; k < sprite_FSMultiplierLoop.Length; k++)
            {
                sprite_FSMultiplierLoop[k] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_FSMultiplierLoop.Clone(), coordLoader_LILNightLife.GetMidPoint(47), FLOAT_ZERO);
                sprite_FSMultiplierLoop[k].GetAEComp().ReplaceLayerWithPhantomSprite(4, spriteMultiplier[k], false);
            }
            // The left and right particles sit on coords 31 and 30, the same rectangles
            // InitButtons uses for button_Lockit and button_FS. They light the side the player
            // picks on the choice screen.
            sprite_PickemParticleLeft = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_PickEm_Glowe.Clone(), coordLoader_LILNightLife.GetMidPoint(31), 1f, true, true);
            sprite_PickemParticleRight = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_PickEm_Glowe.Clone(), coordLoader_LILNightLife.GetMidPoint(30), 1f, true, true);
            sprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_ReelPlate, pointMid, 1f);
            sprite_ReelPlateFG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_ReelPlateFG, pointMid, 1f);
            sprite_Pickem = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Pickem, pointMid, FLOAT_ZERO);
            PhantomSprite phantomSprite = new PhantomSprite();
            // Two particle systems are built here and swapped into layers 32 and 19 of the
            // choice-screen composition, so they play as part of sprite_Pickem.
            phantomSprite.CreateFromParticleSystem(assetmap_LILNightLife.particle_PickEm_SelectFeature.Clone());
            PhantomSprite phantomSprite2 = new PhantomSprite();
            phantomSprite2.CreateFromParticleSystem(assetmap_LILNightLife.particle_PickEm_SelectFeatureBkg.Clone());
            sprite_Pickem.GetAEComp().ReplaceLayerWithPhantomSprite(32, phantomSprite, false);
            sprite_Pickem.GetAEComp().ReplaceLayerWithPhantomSprite(19, phantomSprite2, false);
            // A scaled, fully transparent box over each choice button. UpdateChooseBonus raises
            // the box on the side not chosen to 0.7 and fades both out again in substate 3.
            sprite_PickemBlackOverlayLeft = PhantomSpriteFactory.CreateTextureSprite(assetmap_LILNightLife.texture_coloredBox, coordLoader_LILNightLife.GetMidPoint(31), FLOAT_ZERO);
            sprite_PickemBlackOverlayLeft.SetScale(3.7f);
            sprite_PickemBlackOverlayLeft.SetFadeLevel(FLOAT_ZERO);
            sprite_PickemBlackOverlayRight = PhantomSpriteFactory.CreateTextureSprite(assetmap_LILNightLife.texture_coloredBox, coordLoader_LILNightLife.GetMidPoint(30), FLOAT_ZERO);
            sprite_PickemBlackOverlayRight.SetScale(3.7f);
            sprite_PickemBlackOverlayRight.SetFadeLevel(FLOAT_ZERO);
            sprite_FSMultiplierParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_Multiplier.Clone(), assetmap_LILNightLife.coordLoader_LILNightLife.GetMidPoint(47), FLOAT_ZERO, true, true);
            pSprite_BGReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_BGReelFrame, pointMid, FLOAT_ONE);
            pSprite_FSReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_FSReelFrame, pointMid, FLOAT_ZERO);
            sprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_ReelPlate, pointMid, 1f);
            sprite_ReelPlateFG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_ReelPlateFG, pointMid, 1f);
            pSprite_Bkg_Anims_LockIt = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_LI_Transition_AECompData, pointMid, FLOAT_ZERO);
            pSprite_LockIt_BGTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_LI_Transition_AECompData, pointMid, FLOAT_ZERO);
            pSprite_LongLockIt_BGTrans = assetmap_LILNightLife.GetLongTransitionIntoRespinAnimation();
            pSprite_LockItReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Backgrounds_LIBkg_AECompData, pointMid, FLOAT_ZERO);
            pSprite_LockItReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Backgrounds_LIReelFrame_AECompData, pointMid, FLOAT_ZERO);
            pSprite_LockItReelSymBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_LISymBkg_AECompData, pointMid, FLOAT_ZERO);
            // Five respin-meter buttons. Button i shows i + 1 spins remaining and is placed by
            // GetGamesRemainingButtonMidpoint.
            pSprite_GamesRemain_Buttons = new PhantomSprite[5];
            for (int l = 0; l < pSprite_GamesRemain_Buttons.Length; l++)
            {
                pSprite_GamesRemain_Buttons[l] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_GamesRemain_Buttons[l], GetGamesRemainingButtonMidpoint(l), FLOAT_ZERO);
                pSprite_GamesRemain_Buttons[l].GetAEComp().SetPlaybackInfo(0, 9, 30f, false, FLOAT_ZERO, 0, 0);
            }
            // Placed on button 4 at first; ResetRespinMeterToMax moves it to whichever button
            // holds the reset count.
            sprite_RespinMeterMaxSpinParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_SpinMax, GetGamesRemainingButtonMidpoint(4), FLOAT_ZERO, true, true);
            sprite_LockItLinkMeterIntro = assetmap_LILNightLife.GetLockItLinkMeterIntro(5);
            sprite_LockItStaticMeter = assetmap_LILNightLife.GetLockItLinkMeterStatic();
            // Credit text per cell of the stacked grid, indexed [reel][row - 1]. Each is centred
            // on its sub-reel rectangle and drawn within that cell's width. Text starts empty and
            // is filled by CreateHeartSpritesInTheInitialClump and the credit and tally handlers.
            heartCreditSprites = new PhantomSprite[5][];
            for (int m = 0; m < heartCreditSprites.Length; m++)
            {
                heartCreditSprites[m] = new PhantomSprite[3];
                for (int n = 0; n < heartCreditSprites[m].Length; n++)
                {
                    heartCreditSprites[m][n] = PhantomSpriteFactory.CreateFontSprite(assetmap_LILNightLife.font_HeartFont, GetRectForStackedSubReel(m, n).Center(), FLOAT_ZERO, string.Empty, GetRectForStackedSubReel(m, n).w);
                }
            }
            // One slot per reel, left null until CreateHeartSpritesInTheInitialClump stores a
            // jackpot heart's animation there. Update and draw loops skip null entries.
            pSprites_GoldHeartBannerInitial = new PhantomSprite[5];
            // Starts as zeros. IsJackpotHeartSymbol(0) is false, so reels that never received a
            // jackpot heart add nothing in the tally. ClearHeartSprites later resets entries to
            // -1.
            accumulatedJackpotTypes = new int[5];
            pList_HeartBackground = new List<PhantomSprite>();
            list_HeartJoinAnimation = new List<PhantomSprite>();
            lockItLinkDecoratedSymbols_BackdropAssigned = new List<LockItLinkDecoratedSymbol>(5);
            pSprite_SmallTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_SmallTally, pointMid, FLOAT_ZERO);
            // Small tally text at coord 51, shown at half scale. UpdateLockItTallyBonus rewrites
            // it as each heart's value is added.
            pSprite_SmallTallyFont = PhantomSpriteFactory.CreateFontSprite(assetmap_LILNightLife.font_Tally, coordLoader_LILNightLife.GetMidPoint(51), FLOAT_ZERO, string.Empty, coordLoader_LILNightLife.GetRect(51).w);
            pSprite_SmallTallyFont.SetScale(0.5f);
            pSprite_BigTallyLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_LI_TallyIdleLarge_AECompData, pointMid, FLOAT_ZERO);
            pSprite_BigTallyFont = PhantomSpriteFactory.CreateFontSprite(assetmap_LILNightLife.font_Tally, coordLoader_LILNightLife.GetMidPoint(48), FLOAT_ZERO, string.Empty, coordLoader_LILNightLife.GetRect(48).w);
            pSprite_SmallToBigTallyTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_LI_TallyGrow_AECompData, pointMid, FLOAT_ZERO);
            pSprite_LockItTransin_IntroParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_LITransLong, pointMid, FLOAT_ONE, true, true);
            pSprite_LockItTransin_OutroParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_LITrans, pointMid, FLOAT_ONE, true, true);
            sprite_GrandBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Banners_GrandIntro_AECompData, pointMid, FLOAT_ZERO);
            sprite_MajorBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Banners_MajorIntro_AECompData, pointMid, FLOAT_ZERO);
            sprite_GrandBannerLoop = assetmap_LILNightLife.GetGrandBannerLoopSprite();
            sprite_MajorBannerLoop = assetmap_LILNightLife.GetMajorBannerLoopSprite();
            // Font sprite at coord 49 that RenderCelebrations draws. ShowJackpotIntro also points
            // the celebration win font at coord 49.
            sprite_BigTallyFont = PhantomSpriteFactory.CreateFontSprite(assetmap_LILNightLife.font_BigWin, assetmap_LILNightLife.coordLoader_LILNightLife.GetMidPoint(49), FLOAT_ZERO, string.Empty, assetmap_LILNightLife.coordLoader_LILNightLife.GetRect(49).w);
            // Created with a nominal width of 1, then limited to the width of coord 50 and centred
            // on it. ShowJackpotIntro fills it with the jackpot amount.
            sprite_BannerFont = PhantomSpriteFactory.CreateFontSprite(assetmap_LILNightLife.font_Banner, pointMid, FLOAT_ZERO, string.Empty, 1f);
            sprite_BannerFont.SetDrawWithinWidth(assetmap_LILNightLife.coordLoader_LILNightLife.GetRect(50).w);
            sprite_BannerFont.SetMidPosition(assetmap_LILNightLife.coordLoader_LILNightLife.GetRect(50).Center());
            pSprite_HeartOutlineFliesToMiniTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Sym_HeartFly_AECompData, pointMid, FLOAT_ZERO);
            pSprite_WinAllChain = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_WinAllChain, pointMid, FLOAT_ZERO, true, true);
            // Hands the base-game reel plate sprite to the base class field.
            spriteReelPlate = sprite_ReelPlate;
        }

        /// <summary>
        /// Button i maps to coord 12 - i: button 0 uses coord 12 and button 4 uses coord 8. Any
        /// other index falls through to coord 0.
        /// </summary>
        private PhantomPoint GetGamesRemainingButtonMidpoint(int index)
        {
            int iCoordID = 0;
            switch (index)
            {
                case 0:
                    iCoordID = 12;
                    break;
                case 1:
                    iCoordID = 11;
                    break;
                case 2:
                    iCoordID = 10;
                    break;
                case 3:
                    iCoordID = 9;
                    break;
                case 4:
                    iCoordID = 8;
                    break;
            }
            return coordLoader_LILNightLife.GetMidPoint(iCoordID);
        }

        /// <summary>
        /// Builds four 16-entry symbol arrays indexed by symbol ID: pSymbols_Main for set 0,
        /// pSymbols_Free for set 1, pSymbols_LockItGuarantee for set 2 and pSymbols_LockIt for set
        /// 3. Hearts 11 to 15 become LockItLinkDecoratedSymbol on every set except the free-spin
        /// set. Must run after InitMathModel because pays are read from the cast math model.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            // Empty tile map used for symbols whose static image slot is null, so every index
            // still gets a symbol object.
            AnimatingTileMap symbolAnimTileMap = new AnimatingTileMap(null, null, 0, 0, 0, 0f);
            // Coord 28 supplies the symbol cell size used for every symbol in all four arrays. The
            // decorator font rectangles are centred horizontally by starting at -w/2.
            PhantomRect rect = coordLoader_LILNightLife.GetRect(28);
            pSymbols_Main = new HydraSymbol[16];
            pSymbols_LockIt = new HydraSymbol[16];
            pSymbols_LockItGuarantee = new HydraSymbol[16];
            pSymbols_Free = new HydraSymbol[16];
            HydraSymbol hydraSymbol = null;
            for (int i = 0; i < 16; i++)
            {
                // Symbol 11 on the main set carries a font whose text follows its credit value
                // (AutoMatchTextToCredit). It is given the total-bet and bet-per-line getters so
                // the shown value can follow the bet. Its underlay is drawn in
                // RenderPreSymbolLayer.
                if (IsNormalHeartSymbol(i))
                {
                    hydraSymbol = new LockItLinkDecoratedSymbol(assetmap_LILNightLife.font_HeartFont, new PhantomRect((float)(-(float)rect.w / 2), (float)FLOAT_ZERO, (float)rect.w, 0f), null, default(PhantomRect), i, symbolAnimTileMap, (float)rect.w, (float)rect.h, true);
                    (hydraSymbol as LockItLinkDecoratedSymbol).SetUnderlayDrawnInPresymbolLayer(true);
                    (hydraSymbol as LockItLinkDecoratedSymbol).AutoMatchTextToCredit = true;
                    (hydraSymbol as LockItLinkDecoratedSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
                    (hydraSymbol as LockItLinkDecoratedSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
                    (hydraSymbol as LockItLinkDecoratedSymbol).AddUnderlayAnimationSprite(assetmap_LILNightLife.GetHeartBackgroundAEComp());
                    (hydraSymbol as LockItLinkDecoratedSymbol).SetLandingAimationSprite(assetmap_LILNightLife.aeComp_SymHeartLanding);
                    (hydraSymbol as LockItLinkDecoratedSymbol).SetAnimatingComposition(assetmap_LILNightLife.static_MainSymbols[i]);
                }
                else if (IsJackpotHeartSymbol(i))
                {
                    // Jackpot hearts 12 to 15 get the same underlay and landing animation as
                    // symbol 11, but no bet getters or auto text. Their face is the gold
                    // background composition for that index.
                    hydraSymbol = new LockItLinkDecoratedSymbol(assetmap_LILNightLife.font_HeartFont, new PhantomRect((float)(-(float)rect.w / 2), (float)FLOAT_ZERO, (float)rect.w, 0f), null, default(PhantomRect), i, symbolAnimTileMap, (float)rect.w, (float)rect.h, true);
                    (hydraSymbol as LockItLinkDecoratedSymbol).SetUnderlayDrawnInPresymbolLayer(true);
                    (hydraSymbol as LockItLinkDecoratedSymbol).AddUnderlayAnimationSprite(assetmap_LILNightLife.GetHeartBackgroundAEComp());
                    (hydraSymbol as LockItLinkDecoratedSymbol).SetLandingAimationSprite(assetmap_LILNightLife.aeComp_SymHeartLanding);
                    (hydraSymbol as LockItLinkDecoratedSymbol).SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartBackgroundAEComp(i));
                }
                else
                {
                    // Non-heart symbols use their static image when one exists and fall back to
                    // the empty tile map otherwise.
                    if (assetmap_LILNightLife.static_MainSymbols[i] != null)
                    {
                        hydraSymbol = new HydraSymbol(i, assetmap_LILNightLife.static_MainSymbols[i], (float)rect.w, (float)rect.h);
                    }
                    else
                    {
                        hydraSymbol = new HydraSymbol(i, symbolAnimTileMap, (float)rect.w, (float)rect.h);
                    }
                    hydraSymbol.SetRenderBehavior(true, true);
                }
                // Every main-set symbol, hearts included, takes its pay table from the math model.
                hydraSymbol.SetSymbolPay((mathModel as LockItLinkNightLifeMathModel).GetHydraSymbolPays(i));
                pSymbols_Main[i] = hydraSymbol;
            }
            // Symbol 0 is the wild on the main set and is given multiplier behaviour with a value
            // of 2.
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Main[0].SetPaylineMultiplierBehavior(2, false);
            pSymbols_Main[0].SetWildOnlyMultiplierBehavior(2, false);
            pSymbols_Main[0].SetRenderBehavior(true, true);
            pSymbols_Main[12].SetRenderBehavior(true, true);
            pSymbols_Main[13].SetRenderBehavior(true, true);
            pSymbols_Main[15].SetRenderBehavior(true, true);
            pSymbols_Main[14].SetRenderBehavior(true, true);
            pSymbols_Main[11].SetRenderBehavior(true, true);
            pSymbols_Main[10].SetRenderBehavior(true, true);
            // Symbol 10 is flagged as both bonus and scatter. AddPrePayBonusRoundsToQueue counts
            // it on reels 1 to 3 to queue the choice or retrigger bonus.
            pSymbols_Main[10].SetIsBonusSymbol(true);
            pSymbols_Main[10].SetIsScatterSymbol(true);
            // Free-spin symbols are all plain HydraSymbol objects, hearts included. The as-casts
            // in RenderPreSymbolLayer therefore yield null for every free-set symbol and draw no
            // underlay.
            for (int j = 0; j < 16; j++)
            {
                if (assetmap_LILNightLife.static_MainSymbols[j] != null)
                {
                    hydraSymbol = new HydraSymbol(j, assetmap_LILNightLife.static_MainSymbols[j], (float)rect.w, (float)rect.h);
                }
                else
                {
                    hydraSymbol = new HydraSymbol(j, symbolAnimTileMap, (float)rect.w, (float)rect.h);
                }
                hydraSymbol.SetSymbolPay((mathModel as LockItLinkNightLifeMathModel).GetHydraSymbolPays(j));
                pSymbols_Free[j] = hydraSymbol;
            }
            // The free-spin wild gets no multiplier behaviour; in bonus 1 the multiplier comes
            // from GetMultiplierForPayout instead.
            pSymbols_Free[0].SetWildBehavior(true, true);
            pSymbols_Free[0].SetRenderBehavior(true, true);
            pSymbols_Free[10].SetRenderBehavior(true, true);
            pSymbols_Free[10].SetIsBonusSymbol(true);
            pSymbols_Free[10].SetIsScatterSymbol(true);
            // Set 3 hearts are decorated symbols with no font and AutoMatchTextToCredit off.
            // Credit values on this set are shown through heartCreditSprites, and BaseCreditValue
            // is written by CalibrateLockItReelset and the credit and tally handlers.
            for (int k = 0; k < 16; k++)
            {
                if (IsHeartBonusSymbol(k))
                {
                    hydraSymbol = new LockItLinkDecoratedSymbol(null, default(PhantomRect), null, default(PhantomRect), k, assetmap_LILNightLife.static_LockItSymbols[k], (float)rect.w, (float)rect.h, true);
                    (hydraSymbol as LockItLinkDecoratedSymbol).AutoMatchTextToCredit = false;
                    (hydraSymbol as LockItLinkDecoratedSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
                    (hydraSymbol as LockItLinkDecoratedSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
                    hydraSymbol.SetRenderBehavior(true, true);
                }
                else
                {
                    hydraSymbol = new HydraSymbol(k, assetmap_LILNightLife.static_LockItSymbols[k], (float)rect.w, (float)rect.h);
                }
                pSymbols_LockIt[k] = hydraSymbol;
            }
            // Jackpot hearts on set 3 get the jackpot version of the gold heart composition as
            // their symbol animation.
            pSymbols_LockIt[15].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(15));
            pSymbols_LockIt[15].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(15));
            pSymbols_LockIt[14].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(14));
            pSymbols_LockIt[13].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(13));
            pSymbols_LockIt[12].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(12));
            // Set 2 hearts keep a font with auto-matched credit text, like the main set.
            // CalibrateLockItReelset copies their BaseCreditValue onto set 3 when the feature
            // starts from the choice screen.
            for (int l = 0; l < 16; l++)
            {
                if (IsHeartBonusSymbol(l))
                {
                    hydraSymbol = new LockItLinkDecoratedSymbol(assetmap_LILNightLife.font_HeartFont, new PhantomRect((float)(-(float)rect.w / 2), (float)FLOAT_ZERO, (float)rect.w, 0f), null, default(PhantomRect), l, assetmap_LILNightLife.static_LockItSymbols[l], (float)rect.w, (float)rect.h, true);
                    (hydraSymbol as LockItLinkDecoratedSymbol).AutoMatchTextToCredit = true;
                    (hydraSymbol as LockItLinkDecoratedSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
                    (hydraSymbol as LockItLinkDecoratedSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
                    hydraSymbol.SetRenderBehavior(true, true);
                }
                else
                {
                    hydraSymbol = new HydraSymbol(l, assetmap_LILNightLife.static_LockItSymbols[l], (float)rect.w, (float)rect.h);
                }
                pSymbols_LockItGuarantee[l] = hydraSymbol;
            }
            pSymbols_LockItGuarantee[15].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(15));
            pSymbols_LockItGuarantee[14].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(14));
            pSymbols_LockItGuarantee[13].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(13));
            pSymbols_LockItGuarantee[12].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(12));
        }

        /// <summary>
        /// Loads the 50-line payline shapes and colours from a named text asset. InitReelSets reads
        /// the result for sets 0 to 2.
        /// </summary>
        protected override void InitPaylineConfigData()
        {
            pPaylineConfigData = new PaylineConfigData(assetmap_LILNightLife.GetTextAssetData("PaylineConfiguration_50_Lines_LockItLinkNightLife"));
        }

        /// <summary>
        /// Interval in ms between payline changes. It is also scaled by 0.4 for the renderer's
        /// animation timing in InitReelSet.
        /// </summary>
        public override float GetPaylineCycleInterval()
        {
            return 2000f;
        }

        /// <summary>
        /// Builds reel sets 0 to 3 in that order. The rest of the class reads set n as
        /// pListReelSets.At(n), which holds as long as these are the first four sets appended to
        /// pListReelSets.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();
            int[][] reelProbsForSet = (mathModel as LockItLinkNightLifeMathModel).GetReelProbsForSet(0);
            int[][] reelProbsForSet2 = (mathModel as LockItLinkNightLifeMathModel).GetReelProbsForSet(1);
            int[][] reelProbsForSet3 = (mathModel as LockItLinkNightLifeMathModel).GetReelProbsForSet(2);
            int[][] reelProbsForSet4 = (mathModel as LockItLinkNightLifeMathModel).GetReelProbsForSet(3);
            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), reelProbsForSet);
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), reelProbsForSet2);
            InitReelSet(2, m_iBetPerLine, pSymbols_LockItGuarantee, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), reelProbsForSet3);
            // Set 3 gets no payline shapes or colours. Its wins are added by the tally, not by
            // lines.
            InitReelSet(3, m_iBetPerLine, pSymbols_LockIt, new int[0][], new PhantomColor[0], reelProbsForSet4);
        }

        /// <summary>
        /// Builds one reel set, attaches the shared callbacks and appends it to pListReelSets. Set
        /// 3 is a stacked set of five columns with three one-row sub-reels each. Sets 0 to 2 are
        /// ordinary five-reel, three-row sets.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            // Only set 0 starts active and visible. The calibrate methods switch the others on as
            // features begin.
            bool active = iSetID == 0;
            HydraReelSet hydraReelSet;
            int iReelID;
            if (iSetID == 3)
            {
                // Each column is a HydraStackedSlotReel over the three sub-reel rectangles of that
                // column, using strip iReelID for itself.
                hydraReelSet = new HydraStackedReelsReelSet(true);
                int iSubReelID = 0;
                hydraReelSet.SetNumberOfReels(5);
                for (iReelID = 0; iReelID < 5; iReelID++)
                {
                    HydraStackedSlotReel hydraStackedSlotReel = new HydraStackedSlotReel(iReelID, symbols, reelProbs[iReelID], 3, GetRectForStackedReel(iReelID));
                    hydraStackedSlotReel.SetNumberOfStackedReels(3);
                    iSubReelID = 0;
                    while (iSubReelID < 3)
                    {
                        // Each sub-reel shows one row and uses its own strip, numbered column +
                        // row × 5 by GetSubReelIDFromPosition. For example, column 2 row 1 uses
                        // strip 7, so the math model must supply 15 strips for set 3.
                        HydraSlotReel hydraSlotReel = new HydraSlotReel(iSubReelID, symbols, reelProbs[GetSubReelIDFromPosition(iReelID, iSubReelID)], 1, GetRectForStackedSubReel(iReelID, iSubReelID), true);
                        // Every sub-reel in a column reports its landing to that column's handler,
                        // which forwards to HandleReelLandedEventForStackedReels with set 3.
                        hydraSlotReel.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(iReelID));
                        // Sub-reels land without bounce or wind-up, so a heart is locked and
                        // animated the moment its cell stops.
                        hydraSlotReel.bBounceDisabled = true;
                        hydraSlotReel.SetDoesReelWindUpBeforeSpinning(false);
                        hydraStackedSlotReel.AttachSlotReel(iSubReelID, hydraSlotReel);
                        iSubReelID++;
                    }
                    hydraStackedSlotReel.SetMappingForAttachedReels();
                    hydraReelSet.Add(hydraStackedSlotReel);
                    (hydraReelSet as HydraStackedReelsReelSet).SetReelIsStacked(iReelID);
                }
                (hydraReelSet as HydraStackedReelsReelSet).SetDelayBetweenStackedReels(FLOAT_ZERO);
                // The insta-spin setting is copied when the set is built; later changes to
                // bInstaSpinsEnabled do not reach this set through this line.
                hydraReelSet.m_bInstaSpinsEnabled = bInstaSpinsEnabled;
            }
            else
            {
                hydraReelSet = new HydraReelSet(true);
                for (iReelID = 0; iReelID < 5; iReelID++)
                {
                    HydraSlotReel hydraSlotReel;
                    // The free-spin set uses plain reels. Sets 0 and 2 use LockItLinkReel, given
                    // symbol 11 and GetValueForNormalLockItSymbol to look up a heart's value.
                    if (iSetID == 1)
                    {
                        hydraSlotReel = new HydraSlotReel(iReelID, symbols, reelProbs[iReelID], 3, GetReelRect(iReelID), true);
                    }
                    else
                    {
                        hydraSlotReel = new LockItLinkReel(iReelID, symbols, reelProbs[iReelID], 3, GetReelRect(iReelID), 11, GetValueForNormalLockItSymbol, true, 2);
                    }
                    // The secondary clip rectangle runs the full width from x = 0 and is limited
                    // vertically to the reel's own top and height.
                    hydraSlotReel.SetSecondaryClipRect(new PhantomRect(FLOAT_ZERO, GetReelRect(iReelID).y, 1f, GetReelRect(iReelID).h));
                    hydraReelSet.Add(hydraSlotReel);
                }
                // Only sets 0 and 1 get a payline renderer, because set 2 is never used for line
                // wins here.
                if (iSetID != 2)
                {
                    // The renderer scales symbols by 1.08, times its animation at 0.4 of the
                    // payline interval, and centres on the bottom-middle point from
                    // GetReelFrameMinCenter.
                    LockItLinkNightLifeScalingPaylineRenderer lockItLinkNightLifeScalingPaylineRenderer = new LockItLinkNightLifeScalingPaylineRenderer(GetGlobalReelframeScale, null, 1.08f, GetPaylineCycleInterval() * 0.4f, GetReelFrameMinCenter(), null, null, null, new PhantomPoint(0.0048828125f, 0.00868055643f));
                    lockItLinkNightLifeScalingPaylineRenderer.SetWildSymbolAnimation(assetmap_LILNightLife.aeComp_SymWild.Clone(), assetmap_LILNightLife.particle_Wild, assetmap_LILNightLife.particle_WildSwirl, 9, 10);
                    lockItLinkNightLifeScalingPaylineRenderer.SetScatterSymbolAnimation(assetmap_LILNightLife.aeComp_SymScatter.Clone(), assetmap_LILNightLife.particle_Scatter, 5);
                    lockItLinkNightLifeScalingPaylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
                    lockItLinkNightLifeScalingPaylineRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
                    // Heart symbols 11 to 15 are kept out of the renderer's cloned-symbol drawing,
                    // since they are drawn by their own decoration and landing animations.
                    lockItLinkNightLifeScalingPaylineRenderer.AddSymbolIndexToIgnoreDrawing(11);
                    lockItLinkNightLifeScalingPaylineRenderer.AddSymbolIndexToIgnoreDrawing(12);
                    lockItLinkNightLifeScalingPaylineRenderer.AddSymbolIndexToIgnoreDrawing(13);
                    lockItLinkNightLifeScalingPaylineRenderer.AddSymbolIndexToIgnoreDrawing(14);
                    lockItLinkNightLifeScalingPaylineRenderer.AddSymbolIndexToIgnoreDrawing(15);
                    hydraReelSet.AttachPaylineRenderer(lockItLinkNightLifeScalingPaylineRenderer);
                }
            }
            // Sets 2 and 3 draw RenderShadowLayer after their first symbol layer, putting the
            // black box and feature reel frame between symbol layers.
            if (iSetID == 2 || iSetID == 3)
            {
                hydraReelSet.AttachRenderAfterFirstSymbolsLayerDelegate(RenderShadowLayer);
            }
            // All sets share the same landing handler and multiplier callback.
            // HandleReelLandedEvent receives the set ID, so it can tell them apart.
            hydraReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            hydraReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            hydraReelSet.AttachPaylineShapes(paylines);
            hydraReelSet.AttachPaylineColors(paylineColors);
            hydraReelSet.SetReelSetID(iSetID);
            hydraReelSet.SetBetPerLine(m_iBetPerLine);
            hydraReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            hydraReelSet.SetIsActive(active);
            hydraReelSet.SetIsVisible(active);
            hydraReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            hydraReelSet.SetDoBroadcastLineInfo(true);
            // Init runs after every setting above, so the set is fully configured before it first
            // builds.
            hydraReelSet.Init();
            pListReelSets.Add(hydraReelSet);
        }

        /// <summary>
        /// Value callback handed to LockItLinkReel for sets 0 and 2. It asks the math model for
        /// symbol 11's value at the given set and reel.
        /// </summary>
        private long GetValueForNormalLockItSymbol(int iReelSetID, int iSlotReelID)
        {
            return (mathModel as LockItLinkNightLifeMathModel).GetValueForHeartSymbol(iReelSetID, iSlotReelID, 11);
        }

        /// <summary>
        /// Only in bonus 1 does the payout multiplier depend on the wilds counted in
        /// HandleReelLandedEvent; every other state pays ×1.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            if (GetCurrentBonusID() == 1)
            {
                return (mathModel as LockItLinkNightLifeMathModel).GetFSMultiplier(iNumWildSymbolsLanded);
            }
            return 1;
        }

        /// <summary>
        /// Maps a stacked-grid cell to its coordinate ID, 32 + 3 × reel + row. For example, reel 2
        /// row 1 gives 39 and reel 4 row 2 gives 46. Any reel or row outside 0 to 4 and 0 to 2
        /// leaves the ID at -1, which is passed to GetRect as is.
        /// </summary>
        private PhantomRect GetRectForStackedSubReel(int iReelID, int iSubReelID)
        {
            int iCoordID = -1;
            switch (iSubReelID)
            {
                case 0:
                    switch (iReelID)
                    {
                        case 0:
                            iCoordID = 32;
                            break;
                        case 1:
                            iCoordID = 35;
                            break;
                        case 2:
                            iCoordID = 38;
                            break;
                        case 3:
                            iCoordID = 41;
                            break;
                        case 4:
                            iCoordID = 44;
                            break;
                    }
                    break;
                case 1:
                    switch (iReelID)
                    {
                        case 0:
                            iCoordID = 33;
                            break;
                        case 1:
                            iCoordID = 36;
                            break;
                        case 2:
                            iCoordID = 39;
                            break;
                        case 3:
                            iCoordID = 42;
                            break;
                        case 4:
                            iCoordID = 45;
                            break;
                    }
                    break;
                case 2:
                    switch (iReelID)
                    {
                        case 0:
                            iCoordID = 34;
                            break;
                        case 1:
                            iCoordID = 37;
                            break;
                        case 2:
                            iCoordID = 40;
                            break;
                        case 3:
                            iCoordID = 43;
                            break;
                        case 4:
                            iCoordID = 46;
                            break;
                    }
                    break;
            }
            return coordLoader_LILNightLife.GetRect(iCoordID);
        }

        /// <summary>
        /// Rectangle covering a whole stacked column, from the top-left of row 0's cell to the
        /// bottom-right of row 2's cell.
        /// </summary>
        private PhantomRect GetRectForStackedReel(int iReelID)
        {
            PhantomPoint phantomPoint = new PhantomPoint(GetRectForStackedSubReel(iReelID, 0).x, GetRectForStackedSubReel(iReelID, 0).y);
            PhantomPoint phantomPoint2 = new PhantomPoint(GetRectForStackedSubReel(iReelID, 2).x + GetRectForStackedSubReel(iReelID, 2).w, GetRectForStackedSubReel(iReelID, 2).y + GetRectForStackedSubReel(iReelID, 2).h);
            return new PhantomRect(phantomPoint.x, phantomPoint.y, phantomPoint2.x - phantomPoint.x, phantomPoint2.y - phantomPoint.y);
        }

        /// <summary>
        /// Returns the midpoint of the bottom edge of the reel area. The rectangle runs from reel
        /// 0's left edge (coord 6) to reel 4's right edge (coord 2). It is then moved down by its
        /// own height and flattened to zero height, so Center() lands on that bottom line.
        /// </summary>
        private PhantomPoint GetReelFrameMinCenter()
        {
            PhantomRect phantomRect = new PhantomRect(coordLoader_LILNightLife.GetRect(6).x, coordLoader_LILNightLife.GetRect(6).y, coordLoader_LILNightLife.GetRect(2).x + coordLoader_LILNightLife.GetRect(2).w - coordLoader_LILNightLife.GetRect(6).x, coordLoader_LILNightLife.GetRect(6).h);
            phantomRect.y += phantomRect.h;
            phantomRect.h = FLOAT_ZERO;
            return phantomRect.Center();
        }

        /// <summary>
        /// Passed as the scale delegate to the payline renderer; the reel frame is never scaled
        /// here.
        /// </summary>
        private float GetGlobalReelframeScale()
        {
            return 1f;
        }

        /// <summary>
        /// Reel r maps to coord 6 - r: reel 0 uses coord 6 and reel 4 uses coord 2. Any other index
        /// falls through to coord 0.
        /// </summary>
        private PhantomRect GetReelRect(int reelID)
        {
            int id = 0;
            switch (reelID)
            {
                case 0:
                    id = 6;
                    break;
                case 1:
                    id = 5;
                    break;
                case 2:
                    id = 4;
                    break;
                case 3:
                    id = 3;
                    break;
                case 4:
                    id = 2;
                    break;
            }
            return coordLoader_LILNightLife.GetRect(id);
        }

        /// <summary>
        /// The paychart loads its content on demand under this game's key.
        /// </summary>
        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("LockItLinkNightLife");
        }

        /// <summary>
        /// The pay glass is drawn within coord 1 once the base paychart exists.
        /// </summary>
        public override void InitPaycharts()
        {
            base.InitPaycharts();
            PhantomRect payGlassDrawRect = coordLoader_LILNightLife.GetRect(1);
            m_pPaychartObject.SetPayglassDrawRect(payGlassDrawRect);
        }

        /// <summary>
        /// Paychart navigation sounds use entry 1 of each shared sample array.
        /// </summary>
        public override void HandleNextPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_helpNext[1].Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_helpPrevious[1].Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
        }

        /// <summary>
        /// Configures the celebration manager: win thresholds paired with count-up durations,
        /// bang-up and free-spin samples, coin particles, the win fonts at coord 48 and this game's
        /// big-win frame.
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // The two arrays are paired by position, so both must keep the same number of entries,
            // 16 here.
            int[] winAmounts = new int[]
            {
                0,
                9,
                17,
                25,
                41,
                65,
                97,
                129,
                161,
                201,
                241,
                281,
                520,
                800,
                1250,
                1500
            };
            float[] countupDurations = new float[]
            {
                1055f,
                1880f,
                2340f,
                3350f,
                4320f,
                6285f,
                6820f,
                7125f,
                8350f,
                9800f,
                12920f,
                14800f,
                18260f,
                19800f,
                29800f,
                44800f
            };
            PhantomRect rect = assetmap_LILNightLife.coordLoader_LILNightLife.GetRect(48);
            // The manager is told whether amounts are shown as cash, which affects how its win
            // text is formatted.
            pSlotCelebrationManager = new LockItLinkNightLifeCelebrations(ShowAsCash);
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winAmounts, countupDurations);
            pSlotCelebrationManager.InitBaseSamples(assetmap_LILNightLife.samples_Bangups, null);
            pSlotCelebrationManager.SetThreshold(1, 20f);
            pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(125f);
            pSlotCelebrationManager.InitFreeSpinSamples(assetmap_LILNightLife.sample_FSLoop, null, null);
            pSlotCelebrationManager.AddMainParticleSystem(assetmap_LILNightLife.particle_Coins, 1);
            pSlotCelebrationManager.InitWinFonts(assetmap_LILNightLife.font_BigWin, assetmap_LILNightLife.font_BigWin, rect, rect);
            // The win amount starts hidden; RenderCelebrations decides when the win meter text is
            // drawn.
            pSlotCelebrationManager.SetWinAmountFadeLevel(FLOAT_ZERO);
            (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).AddBigWinSamples(assetmap_LILNightLife.samples_hopperCoins, null);
            (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).AddBigWinFrame(assetmap_LILNightLife.aeComp_Tally_AECompData, rect.Center());
        }

        /// <summary>
        /// Two hit areas for the choice screen: button_Lockit on coord 31 and button_FS on coord
        /// 30, matching the particles and overlays built in InitPhantomSprites. The base class's
        /// buttons are not set up by this override.
        /// </summary>
        public override void InitButtons()
        {
            button_Lockit = new HydraPhantomButton(coordLoader_LILNightLife.GetRect(31), coordLoader_LILNightLife.GetMidPoint(31), null, null, null, null);
            button_FS = new HydraPhantomButton(coordLoader_LILNightLife.GetRect(30), coordLoader_LILNightLife.GetMidPoint(30), null, null, null, null);
        }

        /// <summary>
        /// Creates objects that need the reel sets, then resets per-spin flags and registers the
        /// two jackpot timers with their callbacks.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Needs pListReelSets already filled, since it takes sets 0, 2 and 3 by index.
            InitLockitBonusObjects();
            bReelCheckedAfterStopping = new bool[5];
            for (int i = 0; i < bReelCheckedAfterStopping.Length; i++)
            {
                bReelCheckedAfterStopping[i] = false;
            }
            pList_OldPositionsBeforeInitialClump = new List<Cell>();
            pList_NewPositionsAfterInitialClump = new List<Cell>();
            // When the jackpot timer fires it calls KillJackpotLoops; the other timer calls
            // SetOkayToShowWinMeter. Both are started in FinishOutJackpotDisplay.
            iJackpot_Timer = HydraTime.InitializeTimer(iJackpot_Timer, new System.Action(KillJackpotLoops));
            iOkayToShowWinMeterForJackpotCelebration_Timer = HydraTime.InitializeTimer(iOkayToShowWinMeterForJackpotCelebration_Timer, new System.Action(SetOkayToShowWinMeter));
            for (int j = 0; j < 5; j++)
            {
                bSpinMeterAECompIsPlayingInTheActivateDirection[j] = false;
            }
        }

        /// <summary>
        /// Changing the bet flags every heart visible on set 0 with BetLevelChanged, so its shown
        /// credit can follow the new bet.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);
            // Skipped while the reel sets do not exist yet.
            if (pListReelSets != null && pListReelSets.Size() > 0)
            {
                HydraReelSet hydraReelSet = pListReelSets.At(0);
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 1; j <= 3; j++)
                    {
                        HydraSymbol hydraHydraSymbolImage = hydraReelSet.GetHydraSymbolImage(i, j);
                        if (IsHeartBonusSymbol(hydraHydraSymbolImage.GetIndex()))
                        {
                            (hydraHydraSymbolImage as LockItLinkDecoratedSymbol).BetLevelChanged = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the respin feature's logic objects: a grid fed from set 0's heart positions, a
        /// clumping rule, rope visuals over the 5x3 cells, the feature visuals and the
        /// AddToLockitBonus that queues bonus 7 entries.
        /// </summary>
        private void InitLockitBonusObjects()
        {
            ICellAdjacencyTest cellAdjacencyTester = new ManhattanCellAdjacencyTest();
            HydraReelSet reelSet = pListReelSets.At(0);
            HydraReelSet lockitReelset = pListReelSets.At(3);
            HydraReelSet goldenReelset = pListReelSets.At(2);
            // The fallback clump is the middle column, reel 2, over every visible row, with rows
            // counted from 1.
            CellContainer fallbackMainClump = new CellContainer(null);
            for (int i = 1; i <= reelSet.GetNumberOfVisibleRowsForReel(2); i++)
            {
                fallbackMainClump.AddCell(new Cell(2, i));
            }
            // Clumping first moves hearts toward the largest existing container. If that rule
            // yields nothing, it falls back to the middle column.
            ClumpingBehaviorWithFallbacks behavior = new ClumpingBehaviorWithFallbacks(new ClumpTowardsLargestContainerBehavior());
            behavior.AddFallbackMethod(new ClumpTowardsCellContainerBehavior(fallbackMainClump));
            // The grid source treats symbols 11 to 15 as feature hearts, matching
            // IsHeartBonusSymbol.
            int[] symbolIndicesForLockit = new int[]
            {
                11,
                12,
                13,
                14,
                15
            };
            reelsetLockItSource = new HydraReelsetLockitGridSource(reelSet, symbolIndicesForLockit, cellAdjacencyTester);
            grid = new LockitGrid(cellAdjacencyTester, behavior);
            BonusInformation bonusInformation = new BonusInformation();
            // ID 7 is the linking bonus that InitBonus routes to InitLinkingBonus. Its trigger and
            // exit display times are zero.
            bonusInformation.iUniqueID = 7;
            bonusInformation.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInformation.fTimeToTransitionOutOf = FLOAT_ZERO;
            // Cell rectangles for the rope handler, indexed [reel][row - 1] like
            // heartCreditSprites.
            PhantomRect[][] subReelRects = new PhantomRect[5][];
            for (int j = 0; j < subReelRects.Length; j++)
            {
                subReelRects[j] = new PhantomRect[3];
                for (int k = 0; k < subReelRects[j].Length; k++)
                {
                    subReelRects[j][k] = GetRectForStackedSubReel(j, k);
                }
            }
            ropeAnimHandler = new LockItLinkRopeAnimationHandler(assetmap_LILNightLife.pTexture_LockTopBot, assetmap_LILNightLife.pTexture_LockSides, assetmap_LILNightLife.pTexture_LockCorners, assetmap_LILNightLife.aeComp_RopeLock, 5, 3, subReelRects);
            // The rope handler fetches its border, single-lock and all-locked sounds through these
            // three getters.
            ropeAnimHandler.AttachRopeSampleDelegates(GetBorderSample, GetLockSample, GetLockAllSample);
            // The visuals receive sets 0, 3 and 2 plus the short and long transitions.
            // InitLinkingBonus later swaps its main set to 2 when the feature came from the choice
            // screen.
            lockitBonusVisuals = new LockItLinkNightLifeFeatureVisuals(reelSet, lockitReelset, goldenReelset, assetmap_LILNightLife, pSprite_LockIt_BGTrans, pSprite_LongLockIt_BGTrans, assetmap_LILNightLife.GetTransitionIntoRespinAnimation(), ropeAnimHandler);
            lockitBonus = new AddToLockitBonus(reelsetLockItSource, grid, bonusInformation, this, lockitBonusVisuals, 3);
            // The bonus is told about spin ends through a subscriber on SPIN_ENDED, stored back on
            // the bonus itself.
            INotificationSubscriber notificationSubscriber = new LockitBonusNotificationSubscriber(lockitBonus, SlotEventTypes.SPIN_ENDED);
            lockitBonus.Subscriber = notificationSubscriber;
            // Working copies of the grid's added cells and all consolidated cells, refilled by
            // CopyCellContainerList.
            allCellContainers = new List<CellContainer>();
            addedCellContainers = new List<CellContainer>();
        }

        /// <summary>
        /// Sound getter for the rope handler; likewise the two methods below.
        /// </summary>
        private PhantomSample GetBorderSample()
        {
            return assetmap_LILNightLife.sample_FXBorder;
        }

        private PhantomSample GetLockSample()
        {
            return assetmap_LILNightLife.sample_FXLock;
        }

        private PhantomSample GetLockAllSample()
        {
            return assetmap_LILNightLife.sample_FXLock15;
        }

        /// <summary>
        /// Resets state that only lasts one spin, then undoes visuals tied to the current mode.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            // Wilds are counted again reel by reel in HandleReelLandedEvent, which feeds
            // GetMultiplierForPayout.
            iNumWildSymbolsLanded = 0;
            // Restarts the scatter chain that PlayBonusLanding follows from reel 1 to reel 3.
            bonusLanded = true;
            if (sprites_HeartTriggerAnim != null)
            {
                sprites_HeartTriggerAnim.Clear();
            }
            for (int i = 0; i < pList_LandedHeartsPositions.Length; i++)
            {
                pList_LandedHeartsPositions[i].Clear();
            }
            // Each backdrop highlight is cleared before the list is emptied, so no symbol keeps a
            // landing backdrop into the next spin.
            for (int j = 0; j < lockItLinkDecoratedSymbols_BackdropAssigned.Count; j++)
            {
                lockItLinkDecoratedSymbols_BackdropAssigned[j].ClearBackdropHighlight();
            }
            lockItLinkDecoratedSymbols_BackdropAssigned.Clear();
            // In the respin feature the per-reel checks are cleared so CheckToStopNextReel can
            // chain the column stops again.
            if (GetCurrentBonusID() == 3)
            {
                ResetReelCheckArray();
            }
            // In free spins the last multiplier display fades out: intros over 200 ms and stopped
            // at once, loops and the particle over 1000 ms and stopped when the fade ends.
            if (GetCurrentBonusID() == 1)
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                float fFadeOutDuration = 1000f;
                for (int k = 0; k < sprite_FSMultiplierIntro.Length; k++)
                {
                    sprite_FSMultiplierIntro[k].ClearActionsQueue();
                    sprite_FSMultiplierIntro[k].QueueFadeFromCurrent(fTime, FLOAT_ZERO, 200f);
                    sprite_FSMultiplierIntro[k].QueueStopAnimation(fTime);
                }
                for (int l = 0; l < sprite_FSMultiplierLoop.Length; l++)
                {
                    sprite_FSMultiplierLoop[l].ClearActionsQueue();
                    sprite_FSMultiplierLoop[l].QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeOutDuration);
                    sprite_FSMultiplierLoop[l].QueueStopAnimation(fTime + fFadeOutDuration);
                }
                sprite_FSMultiplierParticle.ClearActionsQueue();
                sprite_FSMultiplierParticle.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeOutDuration);
                sprite_FSMultiplierParticle.QueueStopAnimation(fTime + fFadeOutDuration);
                // If a payout in bonus 1 set bPauseFSMusic, the celebration sample it relates to
                // is stopped now and the flag cleared.
                if (bPauseFSMusic)
                {
                    pSprite_AudioDummy.QueueStopSound(fTime, (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).GetCelebrationSampleAccessor());
                    bPauseFSMusic = false;
                }
            }
            // Outside free spins the paid-text mode and second-layer symbol list are cleared.
            if (!IsDoingFreeSpins)
            {
                IsComingFromFS = false;
                pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
            }
            assetmap_LILNightLife.ResetAntiLeakObjects();
        }

        /// <summary>
        /// In the respin feature each new spin moves the lit meter button to the current
        /// remaining-spin count and plays the spin start sound.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            if (GetCurrentBonusID() == 3)
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                ChangeGamesRemainButton(fTime);
                assetmap_LILNightLife.sample_FXSpinStart.Play();
            }
        }

        /// <summary>
        /// Spins without animation: broadcasts a spin start if asked, spins the active reels, runs
        /// the post-spin setup, then fires every active reel's landing events at once.
        /// </summary>
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            if (bBroadcastSpinStarted)
            {
                // The spin counts as free when in free spins or when not paid for.
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
            }
            SpinActiveReels();
            SetupPostSpinVariables();
            // Landing events are fired reel by reel in order for each active set. Set 0 reels also
            // get their insta-spin landing hook before the shared handler.
            for (int iSetID = 0; iSetID < pListReelSets.Size(); iSetID++)
            {
                if (pListReelSets[iSetID].GetIsActive())
                {
                    for (int iReelID = 0; iReelID < pListReelSets[iSetID].GetNumberOfReels(); iReelID++)
                    {
                        if (iSetID == 0)
                        {
                            pListReelSets[iSetID].GetReel(iReelID).InstaSpinHandleReelLandedEvent(iReelID);
                        }
                        pListReelSets[iSetID].HandleReelLandedEvent(iReelID);
                        pListReelSets[iSetID].OnBounceFinished(iReelID);
                    }
                }
            }
        }

        /// <summary>
        /// Dragging reels discards the second-layer symbols collected from earlier landings.
        /// </summary>
        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            base.HandleDraggingReels(mousePos);
            pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
        }

        /// <summary>
        /// Turns off the previously lit button now and lights button m_iNumberOfFreeSpins - 1 300
        /// ms later. For example, with button 2 lit and 2 spins left, button 2 is deactivated and
        /// button 1 activated. With 0 spins nothing is lit and the stored index becomes -1, so the
        /// next call skips the deactivate.
        /// </summary>
        private void ChangeGamesRemainButton(float fTime)
        {
            float fDelay = 100f;
            if (iPreviousGamesRemainButtonIndex >= 0)
            {
                DeactivateButton(iPreviousGamesRemainButtonIndex, fTime);
            }
            fTime += fDelay;
            if (m_iNumberOfFreeSpins > 0)
            {
                ActivateButton(m_iNumberOfFreeSpins - 1, fTime + 200f);
            }
            iPreviousGamesRemainButtonIndex = m_iNumberOfFreeSpins - 1;
        }

        /// <summary>
        /// Lights only the top button for INumInitialLockitSpin, clearing and hiding every button
        /// below it.
        /// </summary>
        private void ResetGamesRemainingToMax()
        {
            iPreviousGamesRemainButtonIndex = INumInitialLockitSpin - 1;
            for (int i = 0; i < iPreviousGamesRemainButtonIndex; i++)
            {
                pSprite_GamesRemain_Buttons[i].ClearActionsQueue();
                pSprite_GamesRemain_Buttons[i].SetFadeLevel(FLOAT_ZERO);
            }
            pSprite_GamesRemain_Buttons[iPreviousGamesRemainButtonIndex].SetFadeLevel(FLOAT_ONE);
            pSprite_GamesRemain_Buttons[iPreviousGamesRemainButtonIndex].StartAnimation();
        }

        /// <summary>
        /// Fades the static meter, the meter intro and all five buttons out together over
        /// fDuration, clearing each button's pending actions first.
        /// </summary>
        private void FadeOutGamesRemainButton(float fTime, float fDuration)
        {
            sprite_LockItStaticMeter.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fDuration);
            sprite_LockItLinkMeterIntro.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fDuration);
            for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
            {
                pSprite_GamesRemain_Buttons[i].ClearActionsQueue();
                pSprite_GamesRemain_Buttons[i].QueueFadeFromCurrent(fTime, FLOAT_ZERO, fDuration);
            }
        }

        /// <summary>
        /// In the respin feature the base state update is followed by the column stop chain.
        /// </summary>
        public override void UpdateSpinningReelsState()
        {
            base.UpdateSpinningReelsState();
            if (GetCurrentBonusID() == 3)
            {
                CheckToStopNextReel();
            }
        }

        /// <summary>
        /// The reels also count as spinning while the heart landing hold is running and the current
        /// grid would start the feature. This keeps the game from moving on before the heart
        /// animation ends.
        /// </summary>
        protected override bool AreAnyReelsSpinning()
        {
            return base.AreAnyReelsSpinning() || (!pSprite_BonusHitAnimTimer.ActionsComplete() && ShouldDoLockIt());
        }

        /// <summary>
        /// With no bonus active, stops the landing animation on every heart visible on the current
        /// set.
        /// </summary>
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            if (GetCurrentBonusID() == -1)
            {
                HydraReelSet appropriateReelSet = GetAppropriateReelSet();
                for (int j = 1; j <= 3; j++)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        HydraSymbol hydraHydraSymbolImage = appropriateReelSet.GetHydraSymbolImage(i, j);
                        if (IsHeartBonusSymbol(hydraHydraSymbolImage.GetIndex()))
                        {
                            (hydraHydraSymbolImage as LockItLinkDecoratedSymbol).StopLandingAnimationSprite(PhantomUtil.PhantomGetTimeMS());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each column that has finished or is locked stops the next column's sub-reels, once per
        /// spin as tracked by bReelCheckedAfterStopping. Column 4 triggers nothing.
        /// </summary>
        private void CheckToStopNextReel()
        {
            HydraReelSet appropriateReelSet = GetAppropriateReelSet();
            bool bCanStopNextReel = true;
            for (int i = 0; i < appropriateReelSet.GetNumberOfReels(); i++)
            {
                if (appropriateReelSet.IsReelDoneSpinning(i) || appropriateReelSet.GetReel(i).GetIsReelLocked())
                {
                    // A locked reel may only trigger its neighbour once the reel before it has
                    // finished. Once bCanStopNextReel turns false it stays false for the rest of the scan, so
                    // no later reel starts the next one this frame.
                    if (i > 0 && appropriateReelSet.GetReel(i).GetIsReelLocked() && !appropriateReelSet.IsReelDoneSpinning(i - 1))
                    {
                        bCanStopNextReel = false;
                    }
                    if (!bReelCheckedAfterStopping[i] && bCanStopNextReel)
                    {
                        bReelCheckedAfterStopping[i] = true;
                        if (i < appropriateReelSet.GetNumberOfReels() - 1)
                        {
                            StopSpinStreakStackedReels(i + 1, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops every sub-reel of one column with a 75 ms start delay. Only valid while the
        /// current set is the stacked set 3, because the cast would otherwise yield null.
        /// </summary>
        public void StopSpinStreakStackedReels(int iReelID, bool bDoSkillStop)
        {
            float fStartDelay = 75f;
            HydraStackedReelsReelSet hydraStackedReelsReelSet = GetAppropriateReelSet() as HydraStackedReelsReelSet;
            for (int i = 0; i < (hydraStackedReelsReelSet.GetReel(iReelID) as HydraStackedSlotReel).GetNumberOfStackedReels(); i++)
            {
                hydraStackedReelsReelSet.StopStackedReel(iReelID, i, fStartDelay);
            }
        }

        /// <summary>
        /// Marks every column as not yet checked for the stop chain.
        /// </summary>
        private void ResetReelCheckArray()
        {
            for (int i = 0; i < bReelCheckedAfterStopping.Length; i++)
            {
                bReelCheckedAfterStopping[i] = false;
            }
        }

        /// <summary>
        /// Returns the landing handler bound to a column, or null for a column outside 0 to 4.
        /// </summary>
        public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
        {
            HydraSlotReel.DelegateHandleReelLandedEvent result = null;
            switch (iReelID)
            {
                case 0:
                    result = HandleReelLandedEventForFirstReel;
                    break;
                case 1:
                    result = HandleReelLandedEventForSecondReel;
                    break;
                case 2:
                    result = HandleReelLandedEventForThirdReel;
                    break;
                case 3:
                    result = HandleReelLandedEventForFourthReel;
                    break;
                case 4:
                    result = HandleReelLandedEventForFifthReel;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Each of these five handlers binds set 3 and its column, since the sub-reel callback only
        /// passes the row.
        /// </summary>
        private void HandleReelLandedEventForFirstReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(3, 0, iSubReelID);
        }

        private void HandleReelLandedEventForSecondReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(3, 1, iSubReelID);
        }

        private void HandleReelLandedEventForThirdReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(3, 2, iSubReelID);
        }

        private void HandleReelLandedEventForFourthReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(3, 3, iSubReelID);
        }

        private void HandleReelLandedEventForFifthReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(3, 4, iSubReelID);
        }

        /// <summary>
        /// Called when one sub-reel of the stacked set lands.
        /// </summary>
        private void HandleReelLandedEventForStackedReels(int iSetID, int iReelID, int iSubReelID)
        {
            HydraStackedSlotReel hydraStackedSlotReel = pListReelSets.At(iSetID).GetReel(iReelID) as HydraStackedSlotReel;
            HydraSlotReel subReel = hydraStackedSlotReel.GetSubReel(iSubReelID);
            // Row 1 is the only visible row of a one-row sub-reel. A heart there is locked so
            // later spins leave it in place.
            if (IsHeartBonusSymbol(subReel.GetSymbolImageIndex(1)))
            {
                assetmap_LILNightLife.sample_FXConnect.Play();
                subReel.SetReelLocked(true);
                PhantomPoint symbolMidPosition = subReel.GetSymbolMidPosition(1);
                PhantomSprite heartLandAnimationForLockItFeature = assetmap_LILNightLife.GetHeartLandAnimationForLockItFeature();
                heartLandAnimationForLockItFeature.SetMidPosition(symbolMidPosition);
                // Shown at once, with zero fade duration, and kept in list_HeartJoinAnimation so
                // UpdateGame and RenderGameOverlay process it until ClearHeartSprites.
                heartLandAnimationForLockItFeature.QueueFadeFromCurrent(HydraTime.Time, FLOAT_ONE, FLOAT_ZERO);
                heartLandAnimationForLockItFeature.QueueStartAnimation(HydraTime.Time);
                list_HeartJoinAnimation.Add(heartLandAnimationForLockItFeature);
            }
        }

        /// <summary>
        /// Handles each reel landing on any set. In order, it collects second-layer hearts, fires
        /// sub-reel landings under insta-spin, starts heart landing animations and the hold timer,
        /// counts wilds, plays at most one landing sound, sets jackpot flags after reel 4, and
        /// stops the next reel with an optional anticipation delay.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);
            HydraReelSet hydraReelSet = pListReelSets.At(reelSetID);
            HydraSlotReel reel = hydraReelSet.GetReel(reelID);
            bool bIsLastReel = reelID == 4;
            // Outside the respin feature, hearts on sets 0 and 1 that draw on a second layer are
            // collected for the overlay list, which ResetSpinBasedVariables clears.
            if (!IsDoingLockItFeature && (reelSetID == 0 || reelSetID == 1))
            {
                for (int i = 1; i <= 3; i++)
                {
                    if (GetSymbolImageIndex(reelSetID, reelID, i) == 12 || GetSymbolImageIndex(reelSetID, reelID, i) == 13 || GetSymbolImageIndex(reelSetID, reelID, i) == 14 || GetSymbolImageIndex(reelSetID, reelID, i) == 15 || GetSymbolImageIndex(reelSetID, reelID, i) == 11)
                    {
                        HydraSymbol hydraHydraSymbolImage = pListReelSets.At(0).GetHydraSymbolImage(reelID, i);
                        if (hydraHydraSymbolImage.DoesSymbolRenderOnSecondLayer())
                        {
                            pList_SymbolsOnOverlayLayer_SecondLayer.Add(hydraHydraSymbolImage);
                        }
                    }
                }
            }
            // Under insta-spin the sub-reels of a stacked column get no landing callback of their
            // own, so all three are fired here.
            if (bInstaSpinsEnabled && reelSetID == 3)
            {
                for (int j = 0; j < 3; j++)
                {
                    (reel as HydraStackedSlotReel).GetSubReel(j).handleReelLandedEvent(j);
                }
            }
            // ShouldPlayHeartHitAnimation also records this reel's heart, so it must run before
            // PlayBonusHeartLanding reads the row counts. The animations start 250 ms from now.
            if (ShouldPlayHeartHitAnimation(reelSetID, reelID))
            {
                float fHeartHitDelay = 250f;
                float fTime = PhantomUtil.PhantomGetTimeMS() + fHeartHitDelay;
                int heartSymbolRowOnReel = GetHeartSymbolRowOnReel(reelSetID, reelID);
                // When this is the second heart in its row, the first heart's landing animation
                // starts together with this one.
                if (pList_LandedHeartsPositions[heartSymbolRowOnReel - 1].Size() == 2)
                {
                    int iReelID = pList_LandedHeartsPositions[heartSymbolRowOnReel - 1].At(0);
                    HydraSymbol hydraHydraSymbolImage2 = hydraReelSet.GetHydraSymbolImage(iReelID, heartSymbolRowOnReel);
                    if (IsHeartBonusSymbol(hydraHydraSymbolImage2.GetIndex()))
                    {
                        (hydraHydraSymbolImage2 as LockItLinkDecoratedSymbol).StartLandingAnimationSprite(fTime);
                    }
                }
                // The landed heart plays its landing animation and gets a per-index landing sprite
                // as its backdrop. The symbol is tracked so ResetSpinBasedVariables can clear the
                // backdrop.
                HydraSymbol reelSymbol = reel.GetReelSymbol(heartSymbolRowOnReel);
                if (IsHeartBonusSymbol(reelSymbol.GetIndex()))
                {
                    (reelSymbol as LockItLinkDecoratedSymbol).StartLandingAnimationSprite(fTime);
                    PhantomSprite heartLandingAnimationFromSymbolIndex = assetmap_LILNightLife.GetHeartLandingAnimationFromSymbolIndex(reelSymbol.GetIndex());
                    heartLandingAnimationFromSymbolIndex.SetMidPosition(GetReelSet(reelSetID).GetSymbolMidPosition(reelID, heartSymbolRowOnReel));
                    heartLandingAnimationFromSymbolIndex.SetFadeLevel(FLOAT_ONE);
                    heartLandingAnimationFromSymbolIndex.QueueStartAnimation(fTime);
                    LockItLinkDecoratedSymbol lockItLinkDecoratedSymbol = GetReelSet(reelSetID).GetReel(reelID).GetReelSymbol(heartSymbolRowOnReel) as LockItLinkDecoratedSymbol;
                    lockItLinkDecoratedSymbol.SetBackdropHighlight(heartLandingAnimationFromSymbolIndex);
                    lockItLinkDecoratedSymbols_BackdropAssigned.Add(lockItLinkDecoratedSymbol);
                }
                // Queues a dummy action that ends when the landing animation ends;
                // AreAnyReelsSpinning waits on it while the feature is about to start.
                pSprite_BonusHitAnimTimer.QueueDummyAction(fTime + assetmap_LILNightLife.aeComp_SymHeartLanding.GetAnimationDuration(-1, -1, -1f), FLOAT_ONE);
            }
            // Adds the wilds (symbol 0) on this reel to the count behind the free-spin multiplier.
            iNumWildSymbolsLanded += hydraReelSet.GetNumberOfSymbolsOnReel(reelID, 0);
            // The scatter sound takes priority, then the heart sound; the plain reel stop sound
            // plays only when neither played.
            if (!PlayBonusLanding(reelSetID, reelID) && !PlayBonusHeartLanding(reelSetID, reelID))
            {
                assetmap_LILNightLife.sample_ReelStop.Play();
            }
            // After reel 4, when the grid starts the feature, the jackpot flag is set from the
            // qualifying row's heart on reel 2: symbol 12 sets the Grand flag, 13 the Major flag.
            // AddPrePayBonusRoundsToQueue reads these flags.
            if (reelID == 4 && ShouldDoLockIt())
            {
                for (int k = 1; k < 4; k++)
                {
                    if (RowIndexOfHeartOnReelTwo() == k)
                    {
                        if (GetAppropriateReelSet().GetSymbolImageIndex(2, RowIndexOfHeartOnReelTwo()) == 12)
                        {
                            bDoingGrandJackpot = true;
                        }
                        else if (GetAppropriateReelSet().GetSymbolImageIndex(2, RowIndexOfHeartOnReelTwo()) == 13)
                        {
                            bDoingMajorJackpot = true;
                        }
                    }
                }
            }
            // Reels are stopped one after another: each landing stops the next reel after 150 ms.
            if (!bIsLastReel)
            {
                float fStartDelay = 150f;
                if (!m_bDoingSkillStop)
                {
                    for (int l = 0; l < 3; l++)
                    {
                        // If any row already holds two hearts, the next stop is delayed by a
                        // further 1000 ms and an anticipation sound plays. This is skipped during
                        // a skill stop.
                        if (pList_LandedHeartsPositions[l].Size() >= 2)
                        {
                            fStartDelay += 1000f;
                            // Two hearts need at least two landed reels, so reelID is 1 to 3 here.
                            // The index reelID - 1 is then 0 to 2, e.g. reel 1 landing picks entry
                            // 0.
                            assetmap_LILNightLife.samples_Anticipations[reelID + 1 - 2].Play();
                            break;
                        }
                    }
                }
                hydraReelSet.StopReel(reelID + 1, fStartDelay);
            }
        }

        /// <summary>
        /// Plays an escalating scatter sound on reels 1 to 3 while each of them, in order, shows
        /// symbol 10. Once a reel lacks it, bonusLanded stays false for the rest of the spin. For
        /// example, scatters on reels 1 and 2 play entries 0 and 1, and a reel 3 without one plays
        /// nothing. Returns false on reels 0 and 4 and during skill stops.
        /// </summary>
        private bool PlayBonusLanding(int iReelSet, int iReel)
        {
            if (!m_bDoingSkillStop)
            {
                HydraReelSet hydraReelSet = pListReelSets.At(iReelSet);
                int numberOfSymbolsOnReel = 0;
                if (iReel >= 1 && iReel < 4)
                {
                    numberOfSymbolsOnReel = hydraReelSet.GetNumberOfSymbolsOnReel(iReel, 10);
                    if (numberOfSymbolsOnReel > 0 && bonusLanded)
                    {
                        bonusLanded = true;
                        assetmap_LILNightLife.samples_BonusTriggers[iReel - 1].Play();
                    }
                    else
                    {
                        bonusLanded = false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return bonusLanded;
        }

        /// <summary>
        /// Plays the heart landing sound for this reel when it holds a heart and the row count
        /// allows it, returning true so the caller skips the reel stop sound. Relies on
        /// ShouldPlayHeartHitAnimation having already recorded this reel. It uses row - 1 as the
        /// list index, so rows must be 1 to 3.
        /// </summary>
        private bool PlayBonusHeartLanding(int iReelSet, int iReel)
        {
            if (!m_bDoingSkillStop)
            {
                int heartSymbolRowOnReel = GetHeartSymbolRowOnReel(iReelSet, iReel);
                if (heartSymbolRowOnReel > -1)
                {
                    int iHeartsInRow = pList_LandedHeartsPositions[heartSymbolRowOnReel - 1].Size();
                    // iReel + 1 is the number of reels stopped so far, and iHeartsInRow is the hearts in
                    // this row. The heart sound only plays while that gap is below 3. For example,
                    // reel 2 with one heart in the row gives 3 - 1 = 2, so it plays; reel 4 with
                    // one heart gives 4, so it stays silent.
                    if (iHeartsInRow > 0 && iReel + 1 - iHeartsInRow < 3)
                    {
                        int iHeartReelCount = 0;
                        for (int i = 0; i <= iReel; i++)
                        {
                            if (GetHeartSymbolRowOnReel(iReelSet, i) != -1)
                            {
                                iHeartReelCount++;
                            }
                        }
                        // iHeartReelCount counts the reels up to and including this one that show a heart in
                        // any row, so it is at least 1 here. It picks the escalating trigger
                        // sound: the second heart-bearing reel plays entry 1.
                        assetmap_LILNightLife.samples_BonusHeartTriggers[iHeartReelCount - 1].Play();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Records this reel in its heart row's list, on set 0 only. Returns true once that row
        /// holds at least two hearts and the reel is not the last one.
        /// </summary>
        private bool ShouldPlayHeartHitAnimation(int iReelSet, int iReel)
        {
            bool result = false;
            if (iReelSet == 0 && iReel < 5)
            {
                int heartSymbolRowOnReel = GetHeartSymbolRowOnReel(iReelSet, iReel);
                if (heartSymbolRowOnReel != -1)
                {
                    pList_LandedHeartsPositions[heartSymbolRowOnReel - 1].Add(iReel);
                    int iHeartsInRow = pList_LandedHeartsPositions[heartSymbolRowOnReel - 1].Size();
                    result = (iHeartsInRow >= 2 && iReel != 4);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the row of the first heart found, checking indices 11 up to 15, or -1 when the
        /// reel shows none. A reel showing two hearts reports only one of them.
        /// </summary>
        private int GetHeartSymbolRowOnReel(int iReelSet, int iReel)
        {
            HydraSlotReel reel = pListReelSets.At(iReelSet).GetReel(iReel);
            int result = -1;
            for (int i = 11; i <= 15; i++)
            {
                result = reel.GetSymbolRowOnReel(i);
                if (result != -1)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Adds a START_PAYOUTS listener on top of the base listeners; RemoveSlotEventListeners
        /// removes the same one.
        /// </summary>
        public override void AddSlotEventListeners()
        {
            base.AddSlotEventListeners();
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayoutsEvent);
        }

        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayoutsEvent);
        }

        /// <summary>
        /// In free spins each payout shows the multiplier: intro first, then the loop and particle
        /// once the intro's duration has passed, with the multiplier sound at the start.
        /// </summary>
        public void HandleStartPayoutsEvent(SlotEvent se)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (GetCurrentBonusID() == 1)
            {
                int multiplierForPayout = GetMultiplierForPayout();
                // The index assumes GetFSMultiplier returns 3 to 8 in this bonus, selecting one of
                // the six sprites; for example ×5 picks entry 2.
                int iMultiplierIndex = multiplierForPayout - 3;
                if (!bPauseFSMusic)
                {
                    // Marks that the celebration sample must be stopped at the next spin reset or
                    // in CalibrateNormalSpins.
                    bPauseFSMusic = true;
                }
                sprite_FSMultiplierIntro[iMultiplierIndex].QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                sprite_FSMultiplierIntro[iMultiplierIndex].QueueStartAnimation(fTime);
                assetmap_LILNightLife.samples_multiplier.Play();
                fTime += sprite_FSMultiplierIntro[iMultiplierIndex].GetAEComp().GetAnimationDuration(-1, -1, -1f);
                sprite_FSMultiplierIntro[iMultiplierIndex].QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                sprite_FSMultiplierLoop[iMultiplierIndex].QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                sprite_FSMultiplierLoop[iMultiplierIndex].QueueStartAnimation(fTime);
                sprite_FSMultiplierParticle.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                sprite_FSMultiplierParticle.QueueStartAnimation(fTime);
            }
        }

        /// <summary>
        /// Clears and hides every free-spin multiplier sprite and the particle at once, with no
        /// fade.
        /// </summary>
        public override void ResetFreeSpinSpecificVariables()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            for (int i = 0; i < sprite_FSMultiplierIntro.Length; i++)
            {
                sprite_FSMultiplierIntro[i].ClearActionsQueue();
                sprite_FSMultiplierIntro[i].QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                sprite_FSMultiplierIntro[i].QueueStopAnimation(fTime);
            }
            for (int j = 0; j < sprite_FSMultiplierLoop.Length; j++)
            {
                sprite_FSMultiplierLoop[j].ClearActionsQueue();
                sprite_FSMultiplierLoop[j].QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                sprite_FSMultiplierLoop[j].QueueStopAnimation(fTime);
            }
            sprite_FSMultiplierParticle.ClearActionsQueue();
            sprite_FSMultiplierParticle.QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
            sprite_FSMultiplierParticle.QueueStopAnimation(fTime);
        }

        /// <summary>
        /// Decides which bonuses follow the current spin. The order is: jackpot banners; the
        /// all-locked check; fresh snapshots of the grid's cells; then either the trigger path
        /// (scatters or a new feature) or, inside the feature, the delay, linking and optional
        /// credit-update entries.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            // Recomputed every time; InitLockItDelayBonus, InitLockItUpdateCreditBonus and
            // UpdateLockItUpdateCreditBonus read it afterwards.
            bAllReelsLocked = false;
            // The jackpot flags were set by HandleReelLandedEvent after reel 4 and are cleared in
            // KillJackpotLoops.
            if (bDoingMajorJackpot)
            {
                AddMajorJackpotBonusToQueue(theQueue);
            }
            if (bDoingGrandJackpot)
            {
                AddGrandJackpotBonusToQueue(theQueue);
            }
            // When every cell of set 3 is locked, no respins remain, so
            // AddPostPayBonusRoundsToQueue queues the tally.
            if (GetCurrentBonusID() == 3 && AreAllReelsLocked())
            {
                SetNumberOfFreeSpins(0);
                bAllReelsLocked = true;
            }
            // The snapshots are taken before WasNewCellAddedToMainClump and
            // SetInitialNumberOfLockItSpin read them below.
            CopyCellContainerList(grid.AddedCells, addedCellContainers);
            if (grid.ConsolidatedCurrentAndAddedCells != null)
            {
                CopyCellContainerList(grid.ConsolidatedCurrentAndAddedCells, allCellContainers);
            }
            // Outside the respin feature, decides between the choice or retrigger bonus and the
            // start of the feature.
            if (GetCurrentBonusID() != 3)
            {
                HydraReelSet appropriateReelSet = GetAppropriateReelSet();
                bDidChooseLockIt = false;
                // Scatters are counted only on reels 1 to 3; three or more queue the choice screen
                // in the base game, or a retrigger during free spins.
                int numberOfSymbolsOnReel = appropriateReelSet.GetNumberOfSymbolsOnReel(1, 10);
                numberOfSymbolsOnReel += appropriateReelSet.GetNumberOfSymbolsOnReel(2, 10);
                numberOfSymbolsOnReel += appropriateReelSet.GetNumberOfSymbolsOnReel(3, 10);
                if (numberOfSymbolsOnReel >= 3)
                {
                    if (!IsDoingFreeSpins)
                    {
                        AddChooseBonusToQueue(theQueue);
                    }
                    else
                    {
                        AddRetriggerBonusToQueue(theQueue);
                    }
                }
                // Starting the feature queues, in call order, the linking entry, a credit update
                // (9) and the respin bonus (3).
                if (ShouldDoLockIt())
                {
                    bComingFromSelection = false;
                    (lockitBonusVisuals as LockItLinkNightLifeFeatureVisuals).ComingFromSelection = bComingFromSelection;
                    // Sets the respin count from the grid before AddLockitBonusToQueue copies it
                    // into iFreeSpinCount.
                    SetInitialNumberOfLockItSpin();
                    float fDelayFadeInTime = FLOAT_ZERO;
                    SetupAndFadeInHeartTriggerAnimations(fDelayFadeInTime);
                    lockitBonus.AddAddToLockitBonusToQueue(theQueue, false);
                    // The code treats the last queue entry as the linking entry just added. It
                    // marks that row's hearts as the winning line and gives the trigger time the
                    // red heart animation's length plus 750 ms.
                    SetWinningLinesForBonus(theQueue.Last(), false);
                    theQueue.Last().fTimeToShowTriggered = (float)assetmap_LILNightLife.aeComp_SymRedHeartTrigger.GetAnimationDuration(-1, -1, -1f) + 750f;
                    assetmap_LILNightLife.sample_BonusTriggered.Play();
                    AddLockItUpdateCreditsBonusToQueue(theQueue, false);
                    AddLockitBonusToQueue(theQueue, false, false);
                }
            }
            else
            {
                // Inside the feature a delay entry goes to the front, then the linking entry is
                // added with its trigger time cleared.
                AddLockitDelayBonusToQueue(theQueue);
                lockitBonus.AddAddToLockitBonusToQueue(theQueue, false);
                theQueue.Last().fTimeToShowTriggered = FLOAT_ZERO;
                // When a new heart joined a clump of three or more, the respin count returns to
                // its start value (unless all cells are locked), and a credit update is queued.
                if (WasNewCellAddedToMainClump())
                {
                    if (!bAllReelsLocked)
                    {
                        SetNumberOfFreeSpins(INumInitialLockitSpin);
                    }
                    AddLockItUpdateCreditsBonusToQueue(theQueue, false);
                }
            }
        }

        /// <summary>
        /// When the respin feature has no spins left after paying, the tally bonus is queued.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if (GetCurrentBonusID() == 3 && !FreeSpinsRemain())
            {
                AddLockitTallyBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// True when any cell of any added container lies in a consolidated container holding at
        /// least three cells. Reads the snapshots, so CopyCellContainerList must have refreshed
        /// them first.
        /// </summary>
        private bool WasNewCellAddedToMainClump()
        {
            using (global::System.Collections.Generic.List<CellContainer>.Enumerator enumerator = addedCellContainers.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CellContainer addedCellContainer = enumerator.Current;
                    foreach (CellContainer cellContainer in allCellContainers)
                    {
                        if (cellContainer.CellCount >= 3)
                        {
                            foreach (Cell cellToCheck in addedCellContainer.Cells)
                            {
                                if (cellContainer.ContainsCell(cellToCheck))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True outside free spins when any visible row holds at least three hearts across the five
        /// reels. The hearts need not be adjacent. The row is read from GetAppropriateReelSet.
        /// </summary>
        private bool ShouldDoLockIt()
        {
            if (!IsDoingFreeSpins)
            {
                for (int j = 1; j <= 3; j++)
                {
                    int iHeartCount = 0;
                    for (int i = 0; i < 5; i++)
                    {
                        if (IsHeartBonusSymbol(GetAppropriateReelSet().GetSymbolImageIndex(i, j)))
                        {
                            iHeartCount++;
                        }
                    }
                    if (iHeartCount >= 3)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the cell count of the first added container when a new heart joined a large clump,
        /// otherwise 0. The result is clamped, so 0 gives 1 and 7 gives 5. grid.AddedCells[0]
        /// exists whenever WasNewCellAddedToMainClump is true, as long as the snapshot was just
        /// copied from the grid.
        /// </summary>
        private void SetInitialNumberOfLockItSpin()
        {
            if (WasNewCellAddedToMainClump())
            {
                INumInitialLockitSpin = grid.AddedCells[0].CellCount;
            }
            else
            {
                INumInitialLockitSpin = 0;
            }
            // Kept between 1 and the number of meter buttons, which are indexed by count - 1.
            INumInitialLockitSpin = Mathf.Clamp(INumInitialLockitSpin, 1, pSprite_GamesRemain_Buttons.Length);
        }

        /// <summary>
        /// Free-spin bonus 1 with six spins, paying on lines. Its winning line is the scatter set
        /// from SetWinningLinesForBonus, and it is pushed to the front so it runs before anything
        /// already queued.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation c = new BonusInformation();
            c.bHideHUDItems = false;
            c.bNeedsToShowPaylineInfo = true;
            c.bNeedToShowTriggeredText = false;
            c.eTaskType = BonusRoundTasks.FREE_SPINS;
            c.iUniqueID = 1;
            c.m_bUsePayoutTaskQueue = true;
            c.fTimeToShowTriggered = FLOAT_ZERO;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            c.iFreeSpinCount = 6;
            c.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(c, true);
            GetAppropriateReelSet().AddWinningLine(c.line);
            AddBonusToFrontOfQueue(c, theQueue);
        }

        /// <summary>
        /// Tally bonus 5, shown for 2000 ms, appended to the queue.
        /// </summary>
        private void AddLockitTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation c = new BonusInformation();
            c.bHideHUDItems = false;
            c.bNeedsToShowPaylineInfo = false;
            c.bNeedToShowTriggeredText = false;
            c.eTaskType = BonusRoundTasks.BONUS;
            c.iUniqueID = 5;
            c.fTimeToShowTriggered = 2000f;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToQueue(c, theQueue);
        }

        /// <summary>
        /// Set 2 spin bonus 6, pushed to the front right after the choice.
        /// </summary>
        private void AddLockItGuaranteeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation c = new BonusInformation();
            c.bHideHUDItems = false;
            c.bNeedsToShowPaylineInfo = false;
            c.bNeedToShowTriggeredText = false;
            c.eTaskType = BonusRoundTasks.BONUS;
            c.iUniqueID = 6;
            c.fTimeToShowTriggered = FLOAT_ZERO;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToFrontOfQueue(c, theQueue);
        }

        /// <summary>
        /// Bonus 8 switches the grid source back to set 3 after the set 2 spin; pushed to the
        /// front.
        /// </summary>
        private void AddLockitTransInFromGuaranteeBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation c = new BonusInformation();
            c.bHideHUDItems = false;
            c.bNeedsToShowPaylineInfo = false;
            c.bNeedToShowTriggeredText = false;
            c.eTaskType = BonusRoundTasks.BONUS;
            c.iUniqueID = 8;
            c.fTimeToShowTriggered = FLOAT_ZERO;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToFrontOfQueue(c, theQueue);
        }

        /// <summary>
        /// Delay bonus 10, pushed to the front so it runs before the other entries of a respin.
        /// </summary>
        private void AddLockitDelayBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation c = new BonusInformation();
            c.bHideHUDItems = false;
            c.bNeedsToShowPaylineInfo = false;
            c.bNeedToShowTriggeredText = false;
            c.eTaskType = BonusRoundTasks.BONUS;
            c.iUniqueID = 10;
            c.fTimeToShowTriggered = FLOAT_ZERO;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToFrontOfQueue(c, theQueue);
        }

        /// <summary>
        /// Respin bonus 3 with INumInitialLockitSpin spins, so that value must be set first. Only
        /// when coming from the choice screen is its line filled with the scatters. The line is
        /// added to set 0 in every case.
        /// </summary>
        private void AddLockitBonusToQueue(PhantomArrayList<BonusInformation> theQueue, bool bAddToFrontOfQueue, bool bComingFromSelection)
        {
            BonusInformation c = new BonusInformation();
            c.bHideHUDItems = false;
            c.bNeedsToShowPaylineInfo = true;
            c.bNeedToShowTriggeredText = false;
            c.eTaskType = BonusRoundTasks.FREE_SPINS;
            c.iUniqueID = 3;
            c.m_bUsePayoutTaskQueue = true;
            c.fTimeToShowTriggered = FLOAT_ZERO;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            c.iFreeSpinCount = INumInitialLockitSpin;
            c.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            if (bComingFromSelection)
            {
                SetWinningLinesForBonus(c, true);
            }
            GetReelSet(0).AddWinningLine(c.line);
            if (bAddToFrontOfQueue)
            {
                AddBonusToFrontOfQueue(c, theQueue);
                return;
            }
            AddBonusToQueue(c, theQueue);
        }

        /// <summary>
        /// Credit update bonus 9, appended by default or pushed to the front when requested.
        /// </summary>
        private void AddLockItUpdateCreditsBonusToQueue(PhantomArrayList<BonusInformation> theQueue, bool bAddToFrontOfQueue = false)
        {
            BonusInformation c = new BonusInformation();
            c.bHideHUDItems = false;
            c.bNeedsToShowPaylineInfo = false;
            c.bNeedToShowTriggeredText = false;
            c.eTaskType = BonusRoundTasks.BONUS;
            c.iUniqueID = 9;
            c.fTimeToShowTriggered = FLOAT_ZERO;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            if (bAddToFrontOfQueue)
            {
                AddBonusToFrontOfQueue(c, theQueue);
                return;
            }
            AddBonusToQueue(c, theQueue);
        }

        /// <summary>
        /// Retrigger bonus 2; UpdateRetrigger adds six free spins.
        /// </summary>
        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation c = new BonusInformation();
            c.bHideHUDItems = false;
            c.bNeedsToShowPaylineInfo = false;
            c.bNeedToShowTriggeredText = false;
            c.eTaskType = BonusRoundTasks.BONUS;
            c.iUniqueID = 2;
            c.fTimeToShowTriggered = FLOAT_ZERO;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToQueue(c, theQueue);
        }

        /// <summary>
        /// Choice bonus 4, appended after any earlier entries.
        /// </summary>
        private void AddChooseBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation c = new BonusInformation();
            c.bHideHUDItems = false;
            c.bNeedsToShowPaylineInfo = false;
            c.bNeedToShowTriggeredText = false;
            c.eTaskType = BonusRoundTasks.BONUS;
            c.iUniqueID = 4;
            c.fTimeToShowTriggered = FLOAT_ZERO;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToQueue(c, theQueue);
        }

        /// <summary>
        /// Puts the entry first, so several front pushes run in reverse of the order they were
        /// pushed.
        /// </summary>
        private void AddBonusToFrontOfQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
        {
            pQueue.PushFront(bonusInfo);
        }

        /// <summary>
        /// Free spins end without a transition delay.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return FLOAT_ZERO;
        }

        /// <summary>
        /// Left empty so the base trigger setup does not run.
        /// </summary>
        public override void InitFreeSpinsTriggered()
        {
        }

        /// <summary>
        /// Routes the starting bonus to its init step. Bonus 1 and 3 have no branch here and bonus
        /// 11 uses symbol 13's value.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            int currentBonusID = GetCurrentBonusID();
            if (currentBonusID == 2)
            {
                InitRetrigger();
                return;
            }
            if (currentBonusID == 4)
            {
                InitChooseBonus();
                return;
            }
            if (currentBonusID == 12)
            {
                ShowJackpotIntro(sprite_GrandBannerIntro, sprite_GrandBannerLoop, assetmap_LILNightLife.samples_jackpot_grand_music, 12);
                return;
            }
            if (currentBonusID == 11)
            {
                ShowJackpotIntro(sprite_MajorBannerIntro, sprite_MajorBannerLoop, assetmap_LILNightLife.samples_jackpot_major_music, 13);
                return;
            }
            if (currentBonusID == 7)
            {
                InitLinkingBonus();
                return;
            }
            if (currentBonusID == 5)
            {
                InitLockItTallyBonus();
                return;
            }
            if (currentBonusID == 6)
            {
                InitLockItGuaranteeSpinBonus();
                return;
            }
            if (currentBonusID == 8)
            {
                InitLockItTransInFromGuanrateeBonus();
                return;
            }
            if (currentBonusID == 9)
            {
                InitLockItUpdateCreditBonus();
                return;
            }
            if (currentBonusID == 10)
            {
                InitLockItDelayBonus();
            }
        }

        /// <summary>
        /// Routes each frame to the bonus's update step. The two jackpot banners have no update
        /// beyond a click, which ends them early through KillJackpotLoops.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            int currentBonusID = GetCurrentBonusID();
            if (currentBonusID == 2)
            {
                UpdateRetrigger();
                return;
            }
            if (currentBonusID == 4)
            {
                UpdateChooseBonus();
                return;
            }
            if (currentBonusID == 12)
            {
                if (PhantomUtil.IsMouseButtonUp())
                {
                    KillJackpotLoops();
                    return;
                }
            }
            else if (currentBonusID == 11)
            {
                if (PhantomUtil.IsMouseButtonUp())
                {
                    KillJackpotLoops();
                    return;
                }
            }
            else
            {
                if (currentBonusID == 7)
                {
                    UpdateLinkingBonus();
                    return;
                }
                if (currentBonusID == 5)
                {
                    UpdateLockItTallyBonus();
                    return;
                }
                if (currentBonusID == 6)
                {
                    UpdateLockItGuaranteeSpinBonus();
                    return;
                }
                if (currentBonusID == 8)
                {
                    UpdateLockItTransInFromGuanrateeBonus();
                    return;
                }
                if (currentBonusID == 9)
                {
                    UpdateLockItUpdateCreditBonus();
                    return;
                }
                if (currentBonusID == 10)
                {
                    UpdateLockItDelayBonus();
                }
            }
        }

        /// <summary>
        /// Waits 750 ms only while respins remain and the grid is not fully locked; otherwise the
        /// dummy action ends at once.
        /// </summary>
        private void InitLockItDelayBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (!bAllReelsLocked && FreeSpinsRemain())
            {
                fTime += 750f;
            }
            sprite_Timer.QueueDummyAction(fTime, FLOAT_ZERO);
        }

        private void UpdateLockItDelayBonus()
        {
            if (sprite_Timer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Runs each time bonus 7 starts. On the feature's first entry the grid has an initial
        /// clump report, and this method sets up math, heart sprites, transitions, the meter and
        /// the visuals, then waits in substate 5. On later respins it only restarts the lockit step
        /// in substate 6.
        /// </summary>
        private void InitLinkingBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            RespinFeatureMusicStart(fTime);
            // Set first so the overlay and landing code treat the game as inside the feature from
            // here on.
            IsDoingLockItFeature = true;
            (lockitBonusVisuals as LockItLinkNightLifeFeatureVisuals).ComingFromSelection = bComingFromSelection;
            bDoingInitialClumping = false;
            if (grid.InitialClumpReport != null)
            {
                bDoingInitialClumping = true;
                // The main clump's cells select the math pattern before the heart sprites are
                // placed.
                SetupMathForLockit(grid.MainClump.Cells);
                CreateHeartSpritesInTheInitialClump(grid.InitialClumpReport);
                float fFadeDelay = 900f;
                // From the base game the long transition plays first: the particle starts now, and
                // the feature reel visuals fade in 1400 ms later. From the choice screen these
                // were already shown by CalibrateLockItGuaranteeReelset.
                if (!bComingFromSelection)
                {
                    pSprite_LockItTransin_IntroParticle.QueueStartAnimation(fTime);
                    fTime += 500f;
                    pSprite_LockItReelPlate.QueueFadeFromCurrent(fTime + fFadeDelay, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_LockItReelFrame.QueueFadeFromCurrent(fTime + fFadeDelay, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_LockItReelSymBG.QueueFadeFromCurrent(fTime + fFadeDelay, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_LockIt_BGTrans.QueuePlaySound(fTime, assetmap_LILNightLife.sample_LILFeatureIntro);
                    fTime += pSprite_LockIt_BGTrans.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                }
                (assetmap_LILNightLife as LockItLinkNightLifeAssetMap).ModifyGamesRemainMeter(sprite_LockItLinkMeterIntro, iNumInitialLockitSpin);
                // The meter intro is set for the initial spin count before it starts, and the
                // static meter appears at the same moment.
                sprite_LockItLinkMeterIntro.QueueStartAnimation(fTime);
                sprite_LockItStaticMeter.QueueFade(fTime, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
                fTime += fFadeDelay;
                sprite_LockItLinkMeterIntro.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                // The lit button is the initial count - 1; every button below it is hidden.
                iPreviousGamesRemainButtonIndex = INumInitialLockitSpin - 1;
                for (int i = 0; i < iPreviousGamesRemainButtonIndex; i++)
                {
                    pSprite_GamesRemain_Buttons[i].QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                }
                ActivateButton(iPreviousGamesRemainButtonIndex, fTime);
                pSprite_GamesRemain_Buttons[iPreviousGamesRemainButtonIndex].QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                pSprite_GamesRemain_Buttons[iPreviousGamesRemainButtonIndex].QueueStartAnimation(fTime);
                (lockitBonusVisuals as LockItLinkNightLifeFeatureVisuals).ReelsetMain = pListReelSets.At(bComingFromSelection ? 2 : 0);
                (lockitBonusVisuals as LockItLinkNightLifeFeatureVisuals).ReelsetLockItLink = GetReelSet(3);
                // Trigger heart animations fade out 800 ms from now.
                FadeTriggerHeartAnimations(800f, FLOAT_ZERO, FLOAT_ZERO);
                lockitBonus.InitAddToLockitBonus();
                // The wait ends 2000 ms before the meter finishes settling. Coming from the choice
                // screen, fTime is only 900 ms ahead, so the target is already past and substate 5
                // ends on the next update.
                sprite_Timer.QueueDummyAction(fTime - 2000f, FLOAT_ZERO);
                iBonusSubstate = 5;
                return;
            }
            lockitBonus.InitAddToLockitBonus();
            iBonusSubstate = 6;
        }

        /// <summary>
        /// Lights a meter button. The button's composition plays forward to activate and flipped to
        /// deactivate, so the flag decides whether a flip is needed. A time of 0 means now.
        /// </summary>
        private void ActivateButton(int iButtonIndex, float fTime = 0f)
        {
            if (fTime == 0f)
            {
                fTime = HydraTime.Time;
            }
            if (!bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex])
            {
                pSprite_GamesRemain_Buttons[iButtonIndex].GetAEComp().FlipPlayback();
                bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex] = true;
            }
            pSprite_GamesRemain_Buttons[iButtonIndex].QueueFade(fTime, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
            pSprite_GamesRemain_Buttons[iButtonIndex].QueueStartAnimation(fTime);
        }

        /// <summary>
        /// Unlights a meter button by replaying its composition in the deactivate direction,
        /// flipping only when needed. A time of 0 means now.
        /// </summary>
        private void DeactivateButton(int iButtonIndex, float fTime = 0f)
        {
            if (fTime == 0f)
            {
                fTime = HydraTime.Time;
            }
            if (bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex])
            {
                pSprite_GamesRemain_Buttons[iButtonIndex].GetAEComp().FlipPlayback();
                bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex] = false;
            }
            pSprite_GamesRemain_Buttons[iButtonIndex].QueueStartAnimation(fTime);
        }

        /// <summary>
        /// Substate 5 waits for the first-entry timeline; insta-spin skips lockit updates during
        /// it. When it ends, the heart sprites are shown, set 3 takes over and the grid source is
        /// pointed at set 3. Substate 6 only forwards updates to the lockit bonus.
        /// </summary>
        private void UpdateLinkingBonus()
        {
            if (iBonusSubstate == 5)
            {
                if (!bInstaSpinsEnabled)
                {
                    lockitBonus.UpdateAddToLockitBonus();
                }
                if (sprite_Timer.ActionsComplete())
                {
                    FadeAllHeartSprites(FLOAT_ONE, FLOAT_ZERO);
                    CalibrateLockItReelset();
                    reelsetLockItSource.LockitReelset = pListReelSets.At(3);
                    iBonusSubstate = 6;
                    return;
                }
            }
            else if (iBonusSubstate == 6)
            {
                lockitBonus.UpdateAddToLockitBonus();
            }
        }

        /// <summary>
        /// Updates the sound scheduler each frame. With iMusicLayerState at -1 it returns right
        /// after that.
        /// </summary>
        private void MusicLayersUpdate()
        {
            pSprite_AudioDummy.Update();
            if (iMusicLayerState < 0)
            {
                return;
            }
            if (iMusicLayerState == 1)
            {
                int iClumpedCellCount = 0;
                foreach (CellContainer cellContainer in allCellContainers)
                {
                    if (cellContainer.CellCount >= 3)
                    {
                        iClumpedCellCount += cellContainer.CellCount;
                    }
                }
            }
        }

        /// <summary>
        /// Places the initial clump's hearts on the stacked grid. Old positions are read from set
        /// 0, or set 2 when coming from the choice screen, and drawn at their new cells. Symbol 11
        /// copies its credit text into heartCreditSprites. Other hearts record their type for the
        /// tally, and jackpot hearts keep an animation per reel.
        /// </summary>
        private void CreateHeartSpritesInTheInitialClump(ClumpingReport initialClumpReport)
        {
            PhantomSprite heartHitAnimationForLockItFeature;
            HydraReelSet hydraReelSet = pListReelSets.At((!bComingFromSelection) ? 0 : 2);
            // Copies are kept so CalibrateLockItReelset can later move each symbol from its old
            // cell to its new one.
            CopyCellList(initialClumpReport.NewPositions, pList_NewPositionsAfterInitialClump);
            CopyCellList(initialClumpReport.OldPositions, pList_OldPositionsBeforeInitialClump);
            for (int i = 0; i < initialClumpReport.OldPositions.Count; i++)
            {
                HydraSymbol hydraHydraSymbolImage = hydraReelSet.GetHydraSymbolImage(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
                int index = hydraHydraSymbolImage.GetIndex();
                // Grid rows are 1-based and sub-reel rows 0-based, hence YIndex - 1.
                PhantomPoint phantomPoint = GetRectForStackedSubReel(initialClumpReport.NewPositions[i].XIndex, initialClumpReport.NewPositions[i].YIndex - 1).Center();
                if (index == 11)
                {
                    heartCreditSprites[initialClumpReport.NewPositions[i].XIndex][initialClumpReport.NewPositions[i].YIndex - 1].SetText((hydraHydraSymbolImage as LockItLinkDecoratedSymbol).GetDecoratorFontSprite().GetText());
                    heartHitAnimationForLockItFeature = assetmap_LILNightLife.GetHeartPulseAnimationForLockItFeature(11, false);
                    heartHitAnimationForLockItFeature.SetMidPosition(phantomPoint);
                    heartHitAnimationForLockItFeature.SetFadeLevel(FLOAT_ONE);
                    pList_HeartBackground.Add(heartHitAnimationForLockItFeature);
                }
                else
                {
                    // Only hearts with a symbol animation are recorded. A second heart on the same
                    // reel overwrites that reel's entry.
                    PhantomArrayList<PhantomSprite> aecompSymbolAnimations = (hydraHydraSymbolImage as LockItLinkDecoratedSymbol).GetAECompSymbolAnimations();
                    if (aecompSymbolAnimations.Size() > 0)
                    {
                        PhantomSprite phantomSprite = aecompSymbolAnimations.At(0);
                        heartHitAnimationForLockItFeature = PhantomSpriteFactory.CreateAnimatingAECompSprite(phantomSprite.GetAEComp().Clone(), phantomPoint, FLOAT_ZERO);
                        if (IsJackpotHeartSymbol(hydraHydraSymbolImage.GetIndex()))
                        {
                            pSprites_GoldHeartBannerInitial[initialClumpReport.NewPositions[i].XIndex] = heartHitAnimationForLockItFeature;
                        }
                        accumulatedJackpotTypes[initialClumpReport.NewPositions[i].XIndex] = index;
                        heartHitAnimationForLockItFeature = assetmap_LILNightLife.GetHeartPulseAnimationForLockItFeature(12, false);
                        heartHitAnimationForLockItFeature.SetMidPosition(phantomPoint);
                        heartHitAnimationForLockItFeature.SetFadeLevel(FLOAT_ONE);
                        pList_HeartBackground.Add(heartHitAnimationForLockItFeature);
                    }
                }
            }
        }

        /// <summary>
        /// Sets every heart background to the fade level and starts or stops it. It also fades the
        /// credit text of the added cells and the jackpot heart animations over fDuration.
        /// </summary>
        private void FadeAllHeartSprites(float fade, float fDuration)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            foreach (PhantomSprite phantomSprite in pList_HeartBackground)
            {
                phantomSprite.SetFadeLevel(fade);
                if (fade == FLOAT_ONE)
                {
                    phantomSprite.StartAnimation();
                }
                else
                {
                    phantomSprite.StopAnimation();
                }
            }
            foreach (CellContainer cellContainer in addedCellContainers)
            {
                foreach (Cell cell in cellContainer.Cells)
                {
                    heartCreditSprites[cell.XIndex][cell.YIndex - 1].QueueFadeFromCurrent(fTime, fade, fDuration);
                }
            }
            foreach (PhantomSprite phantomSprite2 in pSprites_GoldHeartBannerInitial)
            {
                if (phantomSprite2 != null)
                {
                    phantomSprite2.QueueFadeFromCurrent(fTime, fade, fDuration);
                }
            }
        }

        /// <summary>
        /// Empties the heart sprite lists and blanks every credit sprite, so the next feature
        /// starts clean. Jackpot types become -1, which IsJackpotHeartSymbol rejects.
        /// </summary>
        private void ClearHeartSprites()
        {
            pList_HeartBackground.Clear();
            list_HeartJoinAnimation.Clear();
            for (int i = 0; i < heartCreditSprites.Length; i++)
            {
                for (int j = 0; j < heartCreditSprites[i].Length; j++)
                {
                    heartCreditSprites[i][j].SetFadeLevel(0f);
                    heartCreditSprites[i][j].SetText(string.Empty);
                    heartCreditSprites[i][j].SetScale(FLOAT_ONE);
                }
            }
            for (int k = 0; k < pSprites_GoldHeartBannerInitial.Length; k++)
            {
                pSprites_GoldHeartBannerInitial[k] = null;
            }
            for (int l = 0; l < accumulatedJackpotTypes.Length; l++)
            {
                accumulatedJackpotTypes[l] = -1;
            }
        }

        /// <summary>
        /// Animates credit changes and queues a wait covering them, then moves to substate 14. On
        /// first entry only the added jackpot hearts are shown. On later respins every heart in a
        /// large clump gains one step of credit.
        /// </summary>
        private void InitLockItUpdateCreditBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet hydraReelSet = pListReelSets.At(3);
            bool bJoinedLargeClump = false;
            // First entry: each jackpot heart among the added cells plays its sounds, flies to the
            // small tally at coord 53, and then shows one total bet as its value.
            if (bDoingInitialClumping)
            {
                sprites_HeartFlashAnims.Clear();
                foreach (CellContainer addedCellContainer in addedCellContainers)
                {
                    foreach (Cell cell in addedCellContainer.Cells)
                    {
                        LockItLinkDecoratedSymbol lockItLinkDecoratedSymbol = hydraReelSet.GetHydraSymbolImage(cell.XIndex, cell.YIndex) as LockItLinkDecoratedSymbol;
                        if (IsJackpotHeartSymbol(lockItLinkDecoratedSymbol.GetIndex()))
                        {
                            if (pSprites_GoldHeartBannerInitial[0] != null)
                            {
                                pSprites_GoldHeartBannerInitial[cell.XIndex].QueueStartAnimation(fTime);
                            }
                            pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.samples_gold_heart_appear, false);
                            pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.samples_TallyWhoosh[global::UnityEngine.Random.Range(0, 4)]);
                            pSprite_AudioDummy.QueuePlaySound(fTime + 400f, assetmap_LILNightLife.samples_gold_heart_remove, false);
                            SetHeartFlyColor(lockItLinkDecoratedSymbol.GetIndex());
                            fTime += MoveHeartOutlineToSmallTally(fTime, lockItLinkDecoratedSymbol.GetMidPosition(), coordLoader_LILNightLife.GetMidPoint(53));
                            // The jackpot heart's credit value becomes 1, so its text shows one
                            // total bet; its jackpot value is paid separately through
                            // accumulatedJackpotTypes in the tally.
                            lockItLinkDecoratedSymbol.BaseCreditValue = 1L;
                            PhantomSprite heartFlashForLockItFeature = assetmap_LILNightLife.GetHeartFlashForLockItFeature(12);
                            heartFlashForLockItFeature.SetMidPosition(GetRectForStackedSubReel(cell.XIndex, cell.YIndex - 1).Center());
                            heartFlashForLockItFeature.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                            heartFlashForLockItFeature.QueueStartAnimation(fTime);
                            sprites_HeartFlashAnims.Add(heartFlashForLockItFeature);
                            heartCreditSprites[cell.XIndex][cell.YIndex - 1].QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                            heartCreditSprites[cell.XIndex][cell.YIndex - 1].QueueScale(fTime, FLOAT_ZERO, FLOAT_ONE, 100f);
                            heartCreditSprites[cell.XIndex][cell.YIndex - 1].QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(lockItLinkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, m_iBetPerLine >= 100L, false, 1, true));
                            // Each jackpot heart takes the 333 ms flight plus 500 ms, so they
                            // appear one after another.
                            fTime += 500f;
                        }
                    }
                }
            }
            else
            {
                // Later respins first check whether any added cell lies in a consolidated
                // container of three or more.
                foreach (CellContainer cellContainer in addedCellContainers)
                {
                    foreach (CellContainer cellContainer2 in allCellContainers)
                    {
                        if (cellContainer2.CellCount >= 3)
                        {
                            foreach (Cell cell in cellContainer.Cells)
                            {
                                if (cellContainer2.ContainsCell(cell))
                                {
                                    bJoinedLargeClump = true;
                                    break;
                                }
                            }
                        }
                        if (bJoinedLargeClump)
                        {
                            break;
                        }
                    }
                    if (bJoinedLargeClump)
                    {
                        break;
                    }
                }
                if (bJoinedLargeClump)
                {
                    if (bAllReelsLocked)
                    {
                        // With every cell locked the meter has no further use, so it is hidden at
                        // once.
                        FadeOutGamesRemainButton(fTime, FLOAT_ZERO);
                    }
                    sprites_HeartFlashAnims.Clear();
                    for (int i = 1; i <= 3; i++)
                    {
                        for (int j = 0; j < hydraReelSet.GetNumberOfReels(); j++)
                        {
                            foreach (CellContainer cellContainer3 in allCellContainers)
                            {
                                if (cellContainer3.CellCount >= 3 && cellContainer3.ContainsCell(new Cell(j, i)))
                                {
                                    LockItLinkDecoratedSymbol lockItLinkDecoratedSymbol = hydraReelSet.GetHydraSymbolImage(j, i) as LockItLinkDecoratedSymbol;
                                    // When all 15 cells are hearts this step is skipped, because
                                    // InitLockItTallyBonus adds its own increments in that case.
                                    if (!AllHearts())
                                    {
                                        PhantomSprite heartFlashForLockItFeature = assetmap_LILNightLife.GetHeartFlashForLockItFeature(lockItLinkDecoratedSymbol.GetIndex());
                                        heartFlashForLockItFeature.SetMidPosition(GetRectForStackedSubReel(j, i - 1).Center());
                                        heartFlashForLockItFeature.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                                        heartFlashForLockItFeature.QueueStartAnimation(fTime);
                                        sprites_HeartFlashAnims.Add(heartFlashForLockItFeature);
                                        // Every heart in a large clump gains one unit. For
                                        // example, a value of 2 at a total bet of 50 becomes 3 and
                                        // shows 150, formatted from pennies.
                                        lockItLinkDecoratedSymbol.BaseCreditValue += 1L;
                                        heartCreditSprites[j][i - 1].QueueScale(fTime, FLOAT_ONE, FLOAT_ZERO, 100f);
                                        heartCreditSprites[j][i - 1].QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                                        heartCreditSprites[j][i - 1].QueueChangeText(fTime + 100f, HydraUtil.GetFormattedNumberStringFromPennies(lockItLinkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, m_iBetPerLine >= 100L, false, 1, true));
                                        heartCreditSprites[j][i - 1].QueueScale(fTime + 100f, FLOAT_ZERO, FLOAT_ONE, 100f);
                                        heartCreditSprites[j][i - 1].QueuePlaySound(fTime + 100f, assetmap_LILNightLife.sample_FXCount);
                                        // Hearts are stepped 350 ms apart, scanned row by row and
                                        // then reel by reel.
                                        fTime += 350f;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The wait ends after the last queued credit animation.
            sprite_Timer.QueueDummyAction(fTime, FLOAT_ZERO);
            iBonusSubstate = 14;
        }

        /// <summary>
        /// Substate 14 waits for the animations or a click. A click cancels them and snaps every
        /// large-clump credit text to its final value. The meter is then updated, and reset to the
        /// full count when a new heart joined the main clump. A 750 ms pause in substate 15 ends
        /// with CheckPayoutStatus.
        /// </summary>
        private void UpdateLockItUpdateCreditBonus()
        {
            bool bClicked = PhantomUtil.IsMouseButtonUp();
            if (iBonusSubstate == 14 && (sprite_Timer.ActionsComplete() || bClicked))
            {
                // A click cancels the flashes and sets each large-clump cell's text, scale and
                // fade directly.
                if (bClicked)
                {
                    sprite_Timer.ClearActionsQueue();
                    foreach (PhantomSprite phantomSprite in sprites_HeartFlashAnims)
                    {
                        phantomSprite.ClearActionsQueue();
                        phantomSprite.SetFadeLevel(FLOAT_ZERO);
                    }
                    HydraReelSet hydraReelSet = pListReelSets.At(3);
                    for (int i = 1; i <= 3; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            foreach (CellContainer cellContainer in allCellContainers)
                            {
                                if (cellContainer.CellCount >= 3 && cellContainer.ContainsCell(new Cell(j, i)))
                                {
                                    LockItLinkDecoratedSymbol lockItLinkDecoratedSymbol = hydraReelSet.GetHydraSymbolImage(j, i) as LockItLinkDecoratedSymbol;
                                    heartCreditSprites[j][i - 1].ClearActionsQueue();
                                    heartCreditSprites[j][i - 1].SetFadeLevel(FLOAT_ONE);
                                    heartCreditSprites[j][i - 1].SetScale(FLOAT_ONE);
                                    heartCreditSprites[j][i - 1].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lockItLinkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, m_iBetPerLine >= 100L, false, 1, true));
                                }
                            }
                        }
                    }
                }
                // After a click the meter jumps straight to the full count; otherwise it moves to
                // the current spin count with the usual delay.
                if (!bAllReelsLocked && !bDoingInitialClumping)
                {
                    if (bClicked)
                    {
                        ResetGamesRemainingToMax();
                    }
                    else
                    {
                        ChangeGamesRemainButton(PhantomUtil.PhantomGetTimeMS());
                    }
                }
                // A heart joining the main clump unlights the current count's button and resets
                // the meter to INumInitialLockitSpin.
                if (!bAllReelsLocked && !bDoingInitialClumping && WasNewCellAddedToMainClump())
                {
                    if (iCurrentNumOfLockItLinkRespins > 0)
                    {
                        DeactivateButton(iCurrentNumOfLockItLinkRespins - 1, HydraTime.Time);
                    }
                    ResetRespinMeterToMax();
                }
                sprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 750f, FLOAT_ZERO);
                iBonusSubstate = 15;
                return;
            }
            if (iBonusSubstate == 15 && sprite_Timer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Same stepping as ChangeGamesRemainButton, but driven by iCurrentNumOfLockItLinkRespins
        /// instead of m_iNumberOfFreeSpins.
        /// </summary>
        private void StepDownRespinMeterOnce(float fTime)
        {
            float fDelay = 100f;
            if (iPreviousGamesRemainButtonIndex >= 0)
            {
                DeactivateButton(iPreviousGamesRemainButtonIndex, fTime);
            }
            fTime += fDelay;
            if (iCurrentNumOfLockItLinkRespins > 0)
            {
                ActivateButton(iCurrentNumOfLockItLinkRespins - 1, fTime + 200f);
            }
            iPreviousGamesRemainButtonIndex = iCurrentNumOfLockItLinkRespins - 1;
        }

        /// <summary>
        /// Sets the current count back to INumInitialLockitSpin, moves the max-spin particle onto
        /// that count's button, plays the reset sound and lights the button. INumInitialLockitSpin
        /// must be 1 to 5 for the button index.
        /// </summary>
        private void ResetRespinMeterToMax()
        {
            iPreviousGamesRemainButtonIndex = INumInitialLockitSpin - 1;
            for (int i = 0; i < iPreviousGamesRemainButtonIndex; i++)
            {
                DeactivateButton(iPreviousGamesRemainButtonIndex, 0f);
            }
            iCurrentNumOfLockItLinkRespins = INumInitialLockitSpin;
            sprite_RespinMeterMaxSpinParticle.SetMidPosition(pSprite_GamesRemain_Buttons[iCurrentNumOfLockItLinkRespins - 1].GetMidPosition());
            sprite_RespinMeterMaxSpinParticle.QueueFadeFromCurrent(HydraTime.Time, FLOAT_ONE, FLOAT_ZERO);
            sprite_RespinMeterMaxSpinParticle.QueueStartAnimation(HydraTime.Time);
            assetmap_LILNightLife.sample_FXSpinReset.Play();
            ActivateButton(iPreviousGamesRemainButtonIndex, 0f);
        }

        /// <summary>
        /// Switches to set 2 and spins it straight away. The grid source now reads set 2, so the
        /// next clump check uses its result.
        /// </summary>
        private void InitLockItGuaranteeSpinBonus()
        {
            CalibrateLockItGuaranteeReelset();
            reelsetLockItSource.LockitReelset = pListReelSets.At(2);
            SpinActiveReels();
            iBonusSubstate = 6;
        }

        /// <summary>
        /// Substate 6 waits for set 2 to stop, then 500 ms. Substate 8 checks the grid, refreshes
        /// the snapshots, sets the respin count and pushes the follow-on bonuses to the front. The
        /// visible start value is then FLOAT_ZERO for the first entry.
        /// </summary>
        private void UpdateLockItGuaranteeSpinBonus()
        {
            if (iBonusSubstate == 6 && GetAppropriateReelSet().AllReelsAreDoneSpinning())
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                fTime += 500f;
                sprite_Timer.QueueDummyAction(fTime, FLOAT_ZERO);
                iBonusSubstate = 8;
                return;
            }
            if (iBonusSubstate == 8 && sprite_Timer.ActionsComplete())
            {
                // The grid is checked first, then both snapshots are copied, so
                // SetInitialNumberOfLockItSpin reads this spin's cells.
                lockitBonus.CheckForAndAddNewLockitCells();
                CopyCellContainerList(grid.AddedCells, addedCellContainers);
                if (grid.ConsolidatedCurrentAndAddedCells != null)
                {
                    CopyCellContainerList(grid.ConsolidatedCurrentAndAddedCells, allCellContainers);
                }
                SetInitialNumberOfLockItSpin();
                // Each entry is pushed to the front, so they run in reverse order: the linking
                // entry, the credit update, the switch back to set 3 and finally the respin bonus.
                AddLockitBonusToQueue(m_BonusQueue, true, true);
                AddLockitTransInFromGuaranteeBonusToQueue(m_BonusQueue);
                AddLockItUpdateCreditsBonusToQueue(m_BonusQueue, true);
                lockitBonus.AddAddToLockitBonusToQueue(m_BonusQueue, true);
                m_BonusQueue.First().fTimeToShowTriggered = FLOAT_ZERO;
                // The small tally is shown now because CalibrateLockItReelset only shows it on the
                // base-game path.
                pSprite_SmallTally.SetFadeLevel(FLOAT_ONE);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Nothing to set up; the update step does all the work.
        /// </summary>
        private void InitLockItTransInFromGuanrateeBonus()
        {
        }

        /// <summary>
        /// Points the grid source back at set 3 and finishes at once.
        /// </summary>
        private void UpdateLockItTransInFromGuanrateeBonus()
        {
            reelsetLockItSource.LockitReelset = pListReelSets.At(3);
            CheckPayoutStatus();
        }

        /// <summary>
        /// Turns the clump's cells into reel and row positions, selects the math pattern for them,
        /// and resets the reel probabilities.
        /// </summary>
        private void SetupMathForLockit(List<Cell> initialClump)
        {
            List<SlotSymbolPosition> clumpPositions = new List<SlotSymbolPosition>();
            foreach (Cell cell in initialClump)
            {
                clumpPositions.Add(new SlotSymbolPosition(cell.XIndex, cell.YIndex));
            }
            (mathModel as LockItLinkNightLifeMathModel).SetCurrentPatternIndex(clumpPositions);
            mathModel.ResetReelProbs(true);
        }

        /// <summary>
        /// True only when every one of the 15 cells on set 3 shows a heart. The result stays false
        /// once any cell fails.
        /// </summary>
        private bool AllHearts()
        {
            HydraReelSet hydraReelSet = pListReelSets.At(3);
            bool result = true;
            for (int i = 0; i < hydraReelSet.GetNumberOfReels(); i++)
            {
                for (int j = 1; j <= 3; j++)
                {
                    if (!IsHeartBonusSymbol(hydraReelSet.GetSymbolImageIndex(i, j)))
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Starts the tally. When all 15 cells are hearts, a chain effect plays and each heart
        /// gains three more credit steps a second apart. A tally intro follows, with a 1500 ms wait
        /// before substate 9.
        /// </summary>
        private void InitLockItTallyBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet hydraReelSet = pListReelSets.At(3);
            RespinFeatureMusicStop(fTime);
            // The all-hearts effect starts now; the per-cell particles and credit steps begin 1000
            // ms later.
            if (AllHearts())
            {
                pSprite_WinAllChain.QueueFade(fTime, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
                pSprite_WinAllChain.QueueStartAnimation(fTime);
                fTime += 1000f;
                pSprite_WinAllChain.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        PhantomSprite winAllParticleSprite = assetmap_LILNightLife.GetWinAllParticleSprite();
                        winAllParticleSprite.SetMidPosition(GetRectForStackedSubReel(i, j).Center());
                        winAllParticleSprite.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                        winAllParticleSprite.QueueStartAnimation(fTime);
                        sprites_WinAllHearts.Add(winAllParticleSprite);
                    }
                }
                // Each heart rises one unit at +100, +1100 and +2100 ms. For example, a value of 1
                // shows 2, then 3, then 4 times the total bet.
                for (int k = 0; k < hydraReelSet.GetNumberOfReels(); k++)
                {
                    for (int l = 1; l <= 3; l++)
                    {
                        LockItLinkDecoratedSymbol lockItLinkDecoratedSymbol = hydraReelSet.GetHydraSymbolImage(k, l) as LockItLinkDecoratedSymbol;
                        lockItLinkDecoratedSymbol.BaseCreditValue += 1L;
                        heartCreditSprites[k][l - 1].QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                        heartCreditSprites[k][l - 1].QueueScale(fTime, FLOAT_ONE, FLOAT_ZERO, 100f);
                        heartCreditSprites[k][l - 1].QueueChangeText(fTime + 100f, HydraUtil.GetFormattedNumberStringFromPennies(lockItLinkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, m_iBetPerLine >= 100L, false, 1, true));
                        heartCreditSprites[k][l - 1].QueueScale(fTime + 100f, FLOAT_ZERO, FLOAT_ONE, 100f);
                        pSprite_AudioDummy.QueuePlaySound(fTime + 100f, assetmap_LILNightLife.sample_FXCount15A);
                        lockItLinkDecoratedSymbol.BaseCreditValue += 1L;
                        heartCreditSprites[k][l - 1].QueueScale(fTime + 1000f, FLOAT_ONE, FLOAT_ZERO, 100f);
                        heartCreditSprites[k][l - 1].QueueChangeText(fTime + 1100f, HydraUtil.GetFormattedNumberStringFromPennies(lockItLinkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, m_iBetPerLine >= 100L, false, 1, true));
                        heartCreditSprites[k][l - 1].QueueScale(fTime + 1100f, FLOAT_ZERO, FLOAT_ONE, 100f);
                        pSprite_AudioDummy.QueuePlaySound(fTime + 1100f, assetmap_LILNightLife.sample_FXCount15B);
                        lockItLinkDecoratedSymbol.BaseCreditValue += 1L;
                        heartCreditSprites[k][l - 1].QueueScale(fTime + 2000f, FLOAT_ONE, FLOAT_ZERO, 100f);
                        heartCreditSprites[k][l - 1].QueueChangeText(fTime + 2100f, HydraUtil.GetFormattedNumberStringFromPennies(lockItLinkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, m_iBetPerLine >= 100L, false, 1, true));
                        heartCreditSprites[k][l - 1].QueueScale(fTime + 2100f, FLOAT_ZERO, FLOAT_ONE, 100f);
                        pSprite_AudioDummy.QueuePlaySound(fTime + 2100f, assetmap_LILNightLife.sample_FXCount15C);
                    }
                }
                // The outer time advances only 2000 ms, so the intro sound begins before the third
                // step finishes.
                fTime += 2000f;
            }
            pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.sample_TallyIntro);
            fTime += 1500f;
            sprite_Timer.QueueDummyAction(fTime, FLOAT_ONE);
            iBonusSubstate = 9;
        }

        /// <summary>
        /// Substate 9 adds each large-clump heart's value and any jackpot values to
        /// m_i64FreeSpinWinAmount, flying each to the small tally. Substate 10 waits or snaps on a
        /// click, then grows the tally. Substate 11 broadcasts START_PAYOUTS. Substate 12 counts
        /// the big tally up. Substate 13 tears the feature down and returns to set 0.
        /// </summary>
        private void UpdateLockItTallyBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (iBonusSubstate == 9 && sprite_Timer.ActionsComplete())
            {
                HydraReelSet hydraReelSet = pListReelSets.At(3);
                pSprite_SmallTallyFont.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                // Indexes the tally count sounds, rising once per counted heart.
                int iIndex = 0;
                for (int i = 1; i <= 3; i++)
                {
                    for (int j = 0; j < hydraReelSet.GetNumberOfReels(); j++)
                    {
                        using (List<CellContainer>.Enumerator enumerator = allCellContainers.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                if (enumerator.Current.CellCount >= 3 && enumerator.Current.ContainsCell(new Cell(j, i)))
                                {
                                    LockItLinkDecoratedSymbol lockItLinkDecoratedSymbol = hydraReelSet.GetHydraSymbolImage(j, i) as LockItLinkDecoratedSymbol;
                                    // Each heart adds its credit value times the total bet, e.g. a
                                    // value of 4 at a bet of 100 adds 400.
                                    m_i64FreeSpinWinAmount += lockItLinkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true);
                                    // iIndex advances once per counted heart, so samples_TallyCount
                                    // needs an entry for each of up to 15 hearts.
                                    heartCreditSprites[j][i - 1].QueuePlaySound(fTime + 100f, assetmap_LILNightLife.samples_TallyCount[iIndex++]);
                                    heartCreditSprites[j][i - 1].QueuePlaySound(fTime + 175f, assetmap_LILNightLife.samples_TallyWhoosh[global::UnityEngine.Random.Range(0, 4)]);
                                    heartCreditSprites[j][i - 1].QueueScale(fTime + 100f, FLOAT_ONE, FLOAT_ZERO, 300f);
                                    SetHeartFlyColor(lockItLinkDecoratedSymbol.GetIndex());
                                    // Each heart's flight plus a 500 ms gap sets when the next
                                    // heart is counted.
                                    fTime += MoveHeartOutlineToSmallTally(fTime, lockItLinkDecoratedSymbol.GetMidPosition(), coordLoader_LILNightLife.GetMidPoint(53));
                                    pSprite_SmallTallyFont.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100L, false, 1, true));
                                    heartCreditSprites[j][i - 1].QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                                    heartCreditSprites[j][i - 1].QueueChangeText(fTime, string.Empty);
                                    fTime += 500f;
                                    // Stops scanning containers once the cell is counted, so a
                                    // cell listed by more than one container is tallied once.
                                    break;
                                }
                            }
                        }
                    }
                }
                // Then every recorded jackpot type adds its gold value times the total bet, 500 ms
                // apart.
                iIndex = 0;
                while (iIndex < accumulatedJackpotTypes.Length)
                {
                    if (IsJackpotHeartSymbol(accumulatedJackpotTypes[iIndex]))
                    {
                        m_i64FreeSpinWinAmount += (mathModel as LockItLinkNightLifeMathModel).GetValueForGoldLockItSymbol(accumulatedJackpotTypes[iIndex]) * GetTotalBetAmount(true);
                        pSprite_SmallTallyFont.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100L, false, 1, true));
                        fTime += 500f;
                    }
                    iIndex++;
                }
                sprite_Timer.QueueDummyAction(fTime, FLOAT_ONE);
                iBonusSubstate = 10;
                return;
            }
            if (iBonusSubstate == 10)
            {
                bool bClicked = PhantomUtil.IsMouseButtonUp();
                if (sprite_Timer.ActionsComplete() || bClicked)
                {
                    // A click clears the flight and blanks every counted cell. The small tally
                    // then shows the final total at once.
                    if (bClicked)
                    {
                        HydraReelSet hydraReelSet2 = pListReelSets.At(3);
                        pSprite_HeartOutlineFliesToMiniTally.ClearActionsQueue();
                        pSprite_HeartOutlineFliesToMiniTally.SetFadeLevel(FLOAT_ZERO);
                        pSprite_SmallTallyFont.ClearActionsQueue();
                        pSprite_SmallTallyFont.SetFadeLevel(FLOAT_ONE);
                        for (int k = 1; k <= 3; k++)
                        {
                            for (int j = 0; j < hydraReelSet2.GetNumberOfReels(); j++)
                            {
                                foreach (CellContainer cellContainer in allCellContainers)
                                {
                                    if (cellContainer.CellCount >= 3 && cellContainer.ContainsCell(new Cell(j, k)))
                                    {
                                        heartCreditSprites[j][k - 1].ClearActionsQueue();
                                        heartCreditSprites[j][k - 1].SetText(string.Empty);
                                        heartCreditSprites[j][k - 1].SetScale(FLOAT_ZERO);
                                        heartCreditSprites[j][k - 1].SetFadeLevel(FLOAT_ZERO);
                                        break;
                                    }
                                }
                            }
                        }
                        pSprite_SmallTallyFont.ClearActionsQueue();
                        pSprite_SmallTallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100L, false, 1, true));
                        sprite_Timer.ClearActionsQueue();
                    }
                    // The tally grows from small to large over the transition composition's
                    // length; the count-up then starts when it ends.
                    RespinFeatureMusicStop(fTime);
                    pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.sample_TallyOutro);
                    pSprite_AudioDummy.QueueStopSound(fTime, assetmap_LILNightLife.sample_TallyDrumLoop);
                    fTime += 1500f;
                    pSprite_SmallTallyFont.QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                    pSprite_SmallTallyFont.QueueChangeText(fTime, string.Empty);
                    pSprite_SmallTally.QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                    pSprite_SmallToBigTallyTrans.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_SmallToBigTallyTrans.QueueStartAnimation(fTime);
                    fTime += pSprite_SmallToBigTallyTrans.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                    pSprite_SmallToBigTallyTrans.QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                    pSprite_BigTallyLoop.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_BigTallyLoop.QueueStartAnimation(fTime);
                    pSprite_BigTallyFont.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                    tallyCountupStartTime = fTime;
                    // The count-up length comes from the celebration thresholds for this total.
                    tallyCountupDuration = (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).GetCountupDurationAccessor(m_i64FreeSpinWinAmount);
                    sprite_Timer.QueueDummyAction(fTime, FLOAT_ONE);
                    iBonusSubstate = 11;
                    return;
                }
            }
            else if (iBonusSubstate == 11 && sprite_Timer.ActionsComplete())
            {
                // Starts the payout with the accumulated amount and a timer for the count-up
                // length.
                sprite_Timer.QueueDummyAction(fTime + tallyCountupDuration, FLOAT_ONE);
                SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(m_i64FreeSpinWinAmount, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
                (lockitBonusVisuals as LockItLinkNightLifeFeatureVisuals).StartHeartPulseAnimations();
                iBonusSubstate = 12;
                return;
            }
            // Each frame counts the big tally up. A click or the end of the timer sets the final
            // value and stops celebrations, then waits 750 ms.
            if (iBonusSubstate == 12)
            {
                CountupTallyFont();
                bool bClicked = PhantomUtil.IsMouseButtonUp();
                if (bClicked || sprite_Timer.ActionsComplete())
                {
                    SetTallyFont(m_i64FreeSpinWinAmount);
                    pSlotCelebrationManager.StopCelebrations();
                    sprite_Timer.ClearActionsQueue();
                    sprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 750f, FLOAT_ZERO);
                    iBonusSubstate = 13;
                    return;
                }
            }
            else if (iBonusSubstate == 13 && sprite_Timer.ActionsComplete())
            {
                // Tears the feature down: fades the tally, feature visuals and meter out over 1000
                // ms, brings back the base frame, hides set 3 and shows set 0.
                assetmap_LILNightLife.ResetAntiLeakObjectsForLockitFeature();
                (lockitBonusVisuals as LockItLinkNightLifeFeatureVisuals).ClearHeartAnimations();
                float fFadeDuration = 1000f;
                pSprite_BigTallyLoop.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                pSprite_BigTallyLoop.QueueStopAnimation(fTime);
                pSprite_BigTallyFont.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                pSprite_BigTallyFont.QueueChangeText(fTime, string.Empty);
                foreach (PhantomSprite phantomSprite in sprites_WinAllHearts)
                {
                    if (phantomSprite != null)
                    {
                        phantomSprite.QueueStopAnimation(fTime);
                        phantomSprite.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                    }
                }
                pSprite_BGReelFrame.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                pSprite_LockItReelFrame.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                pSprite_LockItReelPlate.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                pSprite_LockItReelSymBG.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                pSprite_BlackBox.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                pSprite_Bkg_Anims_LockIt.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                pSprite_SmallTally.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                pListReelSets.At(3).SetIsVisible(false);
                pListReelSets.At(0).SetIsVisible(true);
                ropeAnimHandler.ResetRopeSprites();
                // Resets the rope sprites and the lockit bonus, then clears the feature flag, so
                // the next trigger starts from an empty grid.
                lockitBonus.Reset();
                IsDoingLockItFeature = false;
                sprites_WinAllHearts.Clear();
                FadeTriggerHeartAnimations(FLOAT_ZERO, FLOAT_ONE, fFadeDuration);
                FadeOutGamesRemainButton(fTime, fFadeDuration);
                FadeAllHeartSprites(FLOAT_ZERO, fFadeDuration);
                // When the feature came from the choice screen under insta-spin, a bonus-ended
                // event is broadcast here with the feature's total.
                if (bDidChooseLockIt && bInstaSpinsEnabled)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, false, 99));
                }
                // Sprites are cleared only after the fades above have been queued on them.
                ClearHeartSprites();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Shows the share of the total matching elapsed time, clamped to 0 to 1. For example, a
        /// total of 8000 with a 4000 ms count-up shows 2000 after 1000 ms.
        /// </summary>
        private void CountupTallyFont()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fProgress = (fTime - tallyCountupStartTime) / tallyCountupDuration;
            if (fProgress > 1f)
            {
                fProgress = 1f;
            }
            else if (fProgress < 0f)
            {
                fProgress = 0f;
            }
            long value = (long)((float)m_i64FreeSpinWinAmount * fProgress);
            SetTallyFont(value);
        }

        /// <summary>
        /// Writes an amount to the big tally, formatted from pennies.
        /// </summary>
        private void SetTallyFont(long value)
        {
            pSprite_BigTallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(value, true, m_iBetPerLine >= 100L, true, 1, true));
        }

        /// <summary>
        /// Starts the choice screen: clears the heart rows, shows the scatter lines as dummy
        /// paylines after a bell, counts up the free-spin win offset, and waits for the count-up
        /// plus the bell length.
        /// </summary>
        private void InitChooseBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            bFSMusicPlaying = false;
            for (int i = 0; i < pList_LandedHeartsPositions.Length; i++)
            {
                pList_LandedHeartsPositions[i].Clear();
            }
            HydraReelSet appropriateReelSet = GetAppropriateReelSet();
            // Dummy paylines for the current bet replace any lines on the current set, and cycling
            // starts at the first.
            PhantomArrayList<WinningLineInfo> dummyPaylines = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            assetmap_LILNightLife.sample_TriggerBell.Play();
            fTime += assetmap_LILNightLife.sample_TriggerBell.GetSampleLength();
            appropriateReelSet.ClearWinningLines();
            for (int j = 0; j < dummyPaylines.Size(); j++)
            {
                appropriateReelSet.AddWinningLine(dummyPaylines.At(j));
            }
            StartPaylineCycling(0);
            SetFreeSpinWinOffset();
            // The count-up and its celebration sound start when the bell ends.
            float countupDurationAccessor = (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).GetCountupDurationAccessor(iFreeSpinWinOffset);
            pSprite_AudioDummy.QueuePlaySound(fTime, (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).GetCelebrationSampleAccessor());
            pSlotCelebrationManager.DoPrePayCountup(iFreeSpinWinOffset, countupDurationAccessor, fTime);
            fTime += countupDurationAccessor;
            sprite_Timer.QueueDummyAction(fTime, 1000f);
            iBonusSubstate = 0;
        }

        /// <summary>
        /// Substate 0 cycles lines and counts up until both are done or the player clicks. Substate
        /// 1 shows the choice screen. Substate 2 waits for a pick. Substate 3 fades the screen out
        /// after 1000 ms. Substate 4 ends the bonus.
        /// </summary>
        private void UpdateChooseBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (iBonusSubstate == 0)
            {
                // Lines advance at the payline rate until every winning line has been shown.
                if (fTime - m_fPaylineChangedTimer > m_fPaylineCycleRate && !HasShownAllWinningPaylines())
                {
                    AdvanceWinningLines();
                    m_fPaylineChangedTimer = fTime;
                }
                pSlotCelebrationManager.UpdateAccumulator();
                // Leaves when the wait is over and all lines were shown, or at once on a click,
                // awarding any credits not yet counted.
                if (sprite_Timer.ActionsComplete() && HasShownAllWinningPaylines() || PhantomUtil.IsMouseButtonUp())
                {
                    pSlotCelebrationManager.AwardRemainingCredits();
                    GetAppropriateReelSet().ClearWinningLines();
                    ClearWinningLines();
                    sprite_Timer.ClearActionsQueue();
                    pSprite_AudioDummy.ClearActionsQueue();
                    pSprite_AudioDummy.QueueStopSound(fTime, (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).GetCelebrationSampleAccessor());
                    iBonusSubstate = 1;
                    return;
                }
            }
            else if (iBonusSubstate == 1)
            {
                pSlotCelebrationManager.UpdateAccumulator();
                sprite_Pickem.QueueFadeFromCurrent(fTime, FLOAT_ONE, 500f);
                sprite_Pickem.QueueStartAnimation(fTime);
                assetmap_LILNightLife.samples_feature_intro.Play();
                sprite_Timer.QueueDummyAction(fTime + 500f, 100f);
                iBonusSubstate = 2;
                return;
            }
            if (iBonusSubstate == 2)
            {
                if (!sprite_Timer.ActionsComplete())
                {
                    return;
                }
                // Once the intro sample ends, the free-spin music starts and bFSMusicPlaying is
                // set.
                if (!assetmap_LILNightLife.samples_feature_intro.IsPlaying())
                {
                    pSlotCelebrationManager.StartFreeSpinMusic();
                    bFSMusicPlaying = true;
                }
                // Under insta-spin the pick alternates: _bChoiceSelector starts false, so the
                // first automatic pick is the respin feature, which sets it true. The next
                // automatic pick is free spins, which sets it false again.
                if (button_FS.WasClicked() || (bInstaSpinsEnabled && _bChoiceSelector))
                {
                    assetmap_LILNightLife.samples_LILNL_BonusSelect.Play();
                    if (!bFSMusicPlaying)
                    {
                        if (assetmap_LILNightLife.samples_feature_intro.IsPlaying())
                        {
                            assetmap_LILNightLife.samples_feature_intro.Stop();
                        }
                        pSlotCelebrationManager.StartFreeSpinMusic();
                    }
                    sprite_PickemParticleRight.StartAnimation();
                    sprite_PickemParticleRight.SetFadeLevel(FLOAT_ONE);
                    sprite_PickemBlackOverlayLeft.StartAnimation();
                    sprite_PickemBlackOverlayLeft.SetFadeLevel(0.7f);
                    sprite_Timer.QueueDummyAction(fTime + 1000f, FLOAT_ZERO);
                    // Picking free spins pushes bonus 1 to the front and dims the other side.
                    AddFreeSpinsBonusToQueue(m_BonusQueue);
                    iBonusSubstate = 3;
                    _bChoiceSelector = false;
                    return;
                }
                if (button_Lockit.WasClicked() || (bInstaSpinsEnabled && !_bChoiceSelector))
                {
                    assetmap_LILNightLife.samples_LILNL_BonusSelect.Play();
                    if (assetmap_LILNightLife.samples_feature_intro.IsPlaying() || bFSMusicPlaying)
                    {
                        assetmap_LILNightLife.samples_feature_intro.Stop();
                        pSlotCelebrationManager.StopFreeSpinMusic(FLOAT_ZERO);
                    }
                    // Picking the feature stops any free-spin music, starts the feature loop a
                    // second later, and pushes bonus 6 to the front.
                    RespinFeatureMusicStart(fTime + 1000f);
                    sprite_PickemParticleLeft.StartAnimation();
                    sprite_PickemParticleLeft.SetFadeLevel(FLOAT_ONE);
                    sprite_PickemBlackOverlayRight.StartAnimation();
                    sprite_PickemBlackOverlayRight.SetFadeLevel(0.7f);
                    sprite_Timer.QueueDummyAction(fTime + 1000f, FLOAT_ZERO);
                    // bComingFromSelection makes the feature read set 2 instead of set 0;
                    // bDidChooseLockIt allows the bonus-ended broadcast at the end of the tally.
                    bComingFromSelection = true;
                    AddLockItGuaranteeSpinBonusToQueue(m_BonusQueue);
                    iBonusSubstate = 3;
                    _bChoiceSelector = true;
                    bDidChooseLockIt = true;
                    return;
                }
            }
            else if (iBonusSubstate == 3)
            {
                // After the 1000 ms pause, every choice-screen sprite fades out over 500 ms and is
                // stopped.
                if (sprite_Timer.ActionsComplete())
                {
                    float fFadeDuration = 500f;
                    sprite_PickemBlackOverlayLeft.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                    sprite_PickemBlackOverlayRight.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                    sprite_PickemParticleRight.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                    sprite_PickemParticleRight.QueueStopAnimation(fTime + fFadeDuration);
                    sprite_PickemParticleLeft.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                    sprite_PickemParticleLeft.QueueStopAnimation(fTime + fFadeDuration);
                    sprite_Pickem.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fFadeDuration);
                    sprite_Pickem.QueueStopAnimation(fTime + fFadeDuration);
                    iBonusSubstate = 4;
                    sprite_Timer.QueueDummyAction(fTime, FLOAT_ZERO);
                    return;
                }
            }
            else if (iBonusSubstate == 4 && sprite_Timer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// The retrigger bonus plays the bell, then its update adds six free spins and ends at
        /// once.
        /// </summary>
        private void InitRetrigger()
        {
            assetmap_LILNightLife.sample_TriggerBell.Play();
        }

        private void UpdateRetrigger()
        {
            AdjustNumberOfFreeSpins(6, true);
            CheckPayoutStatus();
        }

        /// <summary>
        /// Entering bonus 1 hides set 0, randomizes and shows set 1, and swaps the base reel frame
        /// for the free-spin frame.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            if (GetCurrentBonusID() == 1)
            {
                IsComingFromFS = true;
                HydraReelSet hydraReelSet = pListReelSets.At(0);
                HydraReelSet appropriateReelSet = GetAppropriateReelSet();
                hydraReelSet.SetIsActive(false);
                hydraReelSet.SetIsVisible(false);
                appropriateReelSet.SetIsActive(true);
                appropriateReelSet.RandomizeReels();
                appropriateReelSet.SetIsVisible(true);
                pSprite_BGReelFrame.SetFadeLevel(FLOAT_ZERO);
                pSprite_FSReelFrame.SetFadeLevel(FLOAT_ONE);
            }
        }

        /// <summary>
        /// Hides set 0, randomizes and shows set 2, and shows the feature frame, plate, symbol
        /// background and dimmed black box at once.
        /// </summary>
        private void CalibrateLockItGuaranteeReelset()
        {
            HydraReelSet hydraReelSet = pListReelSets.At(0);
            HydraReelSet hydraReelSet2 = pListReelSets.At(2);
            hydraReelSet.SetIsActive(false);
            hydraReelSet.SetIsVisible(false);
            hydraReelSet2.RandomizeReels();
            hydraReelSet2.SetIsActive(true);
            hydraReelSet2.SetIsVisible(true);
            pSprite_BGReelFrame.SetFadeLevel(FLOAT_ZERO);
            pSprite_LockItReelFrame.SetFadeLevel(FLOAT_ONE);
            pSprite_LockItReelPlate.SetFadeLevel(FLOAT_ONE);
            pSprite_LockItReelSymBG.SetFadeLevel(FLOAT_ONE);
            pSprite_BlackBox.SetFadeLevel(0.6f);
            pSprite_Bkg_Anims_LockIt.SetFadeLevel(FLOAT_ONE);
        }

        /// <summary>
        /// Hides the source set (0, or 2 after the choice screen), randomizes set 3 and makes it
        /// active. Set 3 then gets the initial clump's hearts.
        /// </summary>
        private void CalibrateLockItReelset()
        {
            bool bFromSelection = bComingFromSelection;
            HydraReelSet hydraReelSet = pListReelSets.At((!bFromSelection) ? 0 : 2);
            HydraReelSet hydraReelSet2 = pListReelSets.At(3);
            hydraReelSet.SetIsActive(false);
            hydraReelSet.SetIsVisible(false);
            hydraReelSet2.RandomizeReels();
            hydraReelSet2.SetIsActive(true);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // From the base game the feature background and small tally are shown here; from the
            // choice screen they were shown earlier.
            if (!bFromSelection)
            {
                pSprite_BGReelFrame.SetFadeLevel(FLOAT_ZERO);
                pSprite_BlackBox.SetFadeLevel(0.6f);
                pSprite_Bkg_Anims_LockIt.SetFadeLevel(FLOAT_ONE);
                pSprite_SmallTally.SetFadeLevel(FLOAT_ONE);
                fTime += 500f;
            }
            else
            {
                // From the choice screen set 3 copies every symbol index from set 2 after
                // randomizing, so the grid matches what was on screen.
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 1; j <= 3; j++)
                    {
                        hydraReelSet2.SetSymbolType(i, j, hydraReelSet.GetSymbolImageIndex(i, j));
                    }
                }
            }
            hydraReelSet2.SetIsVisible(true);
            // Each clumped heart is written to its new cell with its credit value, and that
            // sub-reel is locked. The old cell is read from the source set, which still holds the
            // landed symbols.
            for (int k = 0; k < pList_NewPositionsAfterInitialClump.Count; k++)
            {
                Cell cell = pList_NewPositionsAfterInitialClump[k];
                LockItLinkDecoratedSymbol lockItLinkDecoratedSymbol = hydraReelSet.GetHydraSymbolImage(pList_OldPositionsBeforeInitialClump[k].XIndex, pList_OldPositionsBeforeInitialClump[k].YIndex) as LockItLinkDecoratedSymbol;
                (hydraReelSet2.GetReel(cell.XIndex) as HydraStackedSlotReel).SetSymbolType(cell.YIndex, lockItLinkDecoratedSymbol.GetIndex());
                ((hydraReelSet2.GetReel(cell.XIndex) as HydraStackedSlotReel).GetReelSymbol(cell.YIndex) as LockItLinkDecoratedSymbol).BaseCreditValue = lockItLinkDecoratedSymbol.BaseCreditValue;
                (hydraReelSet2.GetReel(cell.XIndex) as HydraStackedSlotReel).SetStackedReelLocked(cell.YIndex - 1, true);
            }
        }

        /// <summary>
        /// Returns to set 0 after a bonus. It hides the free-spin set, or set 3 when the last
        /// free-spin bonus was the respin feature.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            HydraReelSet hydraReelSet = pListReelSets.At(0);
            HydraReelSet hydraReelSet2 = pListReelSets.At((m_iLastFreeSpinsID != 3) ? 1 : 3);
            hydraReelSet.SetIsActive(true);
            hydraReelSet.SetIsVisible(true);
            hydraReelSet2.EndPaylineCycle();
            hydraReelSet2.SetIsActive(false);
            hydraReelSet2.SetIsVisible(false);
            // After the respin feature the grid source points back at set 0 and every sub-reel is
            // unlocked for the next feature.
            if (m_iLastFreeSpinsID == 3)
            {
                reelsetLockItSource.LockitReelset = hydraReelSet;
                for (int i = 0; i < hydraReelSet2.GetNumberOfReels(); i++)
                {
                    HydraStackedSlotReel hydraStackedSlotReel = hydraReelSet2.GetReel(i) as HydraStackedSlotReel;
                    for (int j = 0; j < 3; j++)
                    {
                        hydraStackedSlotReel.SetStackedReelLocked(j, false);
                    }
                }
            }
            else
            {
                pSprite_BGReelFrame.SetFadeLevel(FLOAT_ONE);
                pSprite_FSReelFrame.SetFadeLevel(FLOAT_ZERO);
                pSlotCelebrationManager.StopFreeSpinMusic(250f);
            }
            // Stops the celebration sample marked during free-spin payouts, if still pending.
            if (bPauseFSMusic)
            {
                pSprite_AudioDummy.QueueStopSound(HydraTime.Time, (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).GetCelebrationSampleAccessor());
                bPauseFSMusic = false;
            }
        }

        /// <summary>
        /// Finishing a bonus from outside goes through the same CheckPayoutStatus each handler here
        /// uses.
        /// </summary>
        public void EndBonus()
        {
            CheckPayoutStatus();
        }

        /// <summary>
        /// Advances every sprite, timer and button each frame after the base update, including
        /// null-checked entries of the per-reel and trigger lists.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();
            // While a jackpot banner is running the celebration accumulator is advanced each
            // frame.
            if (bUpdatingAccumulatorForJackpotBonus)
            {
                pSlotCelebrationManager.UpdateAccumulator();
            }
            sprite_Timer.Update();
            pSprite_BonusHitAnimTimer.Update();
            pSprite_BGReelFrame.Update();
            pSprite_FSReelFrame.Update();
            sprite_LockItStaticMeter.Update();
            pSprite_Bkg_Anims_LockIt.Update();
            button_Lockit.Update();
            button_FS.Update();
            lockitBonusVisuals.Update();
            pSprite_LockIt_BGTrans.Update();
            pSprite_LongLockIt_BGTrans.Update();
            pSprite_LockItReelPlate.Update();
            pSprite_LockItReelFrame.Update();
            pSprite_LockItReelSymBG.Update();
            for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
            {
                pSprite_GamesRemain_Buttons[i].Update();
            }
            for (int j = 0; j < heartCreditSprites.Length; j++)
            {
                for (int k = 0; k < heartCreditSprites[j].Length; k++)
                {
                    heartCreditSprites[j][k].Update();
                }
            }
            foreach (PhantomSprite phantomSprite in list_HeartJoinAnimation)
            {
                phantomSprite.Update();
            }
            foreach (PhantomSprite phantomSprite2 in pList_HeartBackground)
            {
                phantomSprite2.Update();
            }
            foreach (PhantomSprite phantomSprite3 in sprites_HeartFlashAnims)
            {
                phantomSprite3.Update();
            }
            foreach (PhantomSprite phantomSprite4 in pSprites_GoldHeartBannerInitial)
            {
                if (phantomSprite4 != null)
                {
                    phantomSprite4.Update();
                }
            }
            foreach (PhantomSprite phantomSprite5 in sprites_HeartTriggerAnim)
            {
                if (phantomSprite5 != null)
                {
                    phantomSprite5.Update();
                }
            }
            sprite_Pickem.Update();
            sprite_PickemParticleRight.Update();
            sprite_PickemParticleLeft.Update();
            pSprite_SmallTally.Update();
            pSprite_BigTallyLoop.Update();
            pSprite_SmallToBigTallyTrans.Update();
            pSprite_SmallTallyFont.Update();
            pSprite_BigTallyFont.Update();
            pSprite_LockItTransin_IntroParticle.Update();
            pSprite_LockItTransin_OutroParticle.Update();
            pSprite_HeartOutlineFliesToMiniTally.Update();
            pSprite_BlackBox.Update();
            for (int l = 0; l < sprite_FSMultiplierLoop.Length; l++)
            {
                sprite_FSMultiplierIntro[l].Update();
                sprite_FSMultiplierLoop[l].Update();
                sprite_FSMultiplierParticle.Update();
            }
            MusicLayersUpdate();
            sprite_GrandBannerLoop.Update();
            sprite_GrandBannerIntro.Update();
            sprite_MajorBannerLoop.Update();
            sprite_MajorBannerIntro.Update();
            sprite_BannerFont.Update();
            sprite_BigTallyFont.Update();
            sprite_PickemBlackOverlayLeft.Update();
            sprite_PickemBlackOverlayRight.Update();
            pSprite_WinAllChain.Update();
            sprite_RespinMeterMaxSpinParticle.Update();
            foreach (PhantomSprite phantomSprite6 in sprites_WinAllHearts)
            {
                if (phantomSprite6 != null)
                {
                    phantomSprite6.Update();
                }
            }
        }

        /// <summary>
        /// Animates the free-spin plate and frame in free spins, otherwise the base plate.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();
            if (IsDoingFreeSpins)
            {
                sprite_ReelPlateFG.Update();
                pSprite_FSReelFrame.Update();
                return;
            }
            sprite_ReelPlate.Update();
        }

        /// <summary>
        /// The base frame is always drawn; free spins add their plate and frame on top, and the
        /// feature layers follow.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            pSprite_BGReelFrame.Draw();
            if (IsDoingFreeSpins)
            {
                sprite_ReelPlateFG.Draw();
                pSprite_FSReelFrame.Draw();
            }
            pSprite_Bkg_Anims_LockIt.Draw();
            pSprite_LockItReelPlate.Draw();
            pSprite_LockItReelSymBG.Draw();
        }

        /// <summary>
        /// Outside the feature, draws the heart underlays of set 0, or set 1 in free spins, clipped
        /// to each reel's rectangle. Non-decorated symbols give null from the as-cast and are
        /// skipped.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            if (!IsDoingLockItFeature)
            {
                for (int j = 0; j < 5; j++)
                {
                    DrawUtils.SetClipRect(GetReelRect(j));
                    // Rows 0 to 3 are covered, one more than the visible rows 1 to 3.
                    for (int i = 0; i < 4; i++)
                    {
                        LockItLinkDecoratedSymbol lockItLinkDecoratedSymbol = (IsDoingFreeSpins ? GetReelSet(1) : GetReelSet(0)).GetReel(j).GetReelSymbol(i) as LockItLinkDecoratedSymbol;
                        if (lockItLinkDecoratedSymbol != null)
                        {
                            lockItLinkDecoratedSymbol.RenderUnderlayLayer();
                        }
                    }
                    DrawUtils.UnSetClipRect();
                }
            }
        }

        /// <summary>
        /// The multiplier intro, loop and particle draw above the payline overlay.
        /// </summary>
        public override void RenderPaylineOverlayLayer()
        {
            base.RenderPaylineOverlayLayer();
            for (int i = 0; i < sprite_FSMultiplierLoop.Length; i++)
            {
                sprite_FSMultiplierIntro[i].Draw();
                sprite_FSMultiplierLoop[i].Draw();
                sprite_FSMultiplierParticle.Draw();
            }
        }

        /// <summary>
        /// Drawn between symbol layers of sets 2 and 3, as attached in InitReelSet.
        /// </summary>
        private void RenderShadowLayer()
        {
            pSprite_BlackBox.Draw();
            pSprite_LockItReelFrame.Draw();
        }

        /// <summary>
        /// Draws the game overlays in order, each later call on top: heart backgrounds, joins and
        /// transitions, feature rope and pulses, credit text, flashes, jackpot and trigger hearts,
        /// feature visuals, meter, tallies, choice screen, banners and the all-hearts effect.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            (lockitBonusVisuals as LockItLinkNightLifeFeatureVisuals).DrawHeartBackgrounds();
            foreach (PhantomSprite phantomSprite in list_HeartJoinAnimation)
            {
                phantomSprite.Draw();
            }
            pSprite_LockIt_BGTrans.Draw();
            pSprite_LongLockIt_BGTrans.Draw();
            pSprite_LockItTransin_IntroParticle.Draw();
            pSprite_LockItTransin_OutroParticle.Draw();
            if (IsDoingLockItFeature)
            {
                (lockitBonusVisuals as LockItLinkNightLifeFeatureVisuals).DrawRope();
                (lockitBonusVisuals as LockItLinkNightLifeFeatureVisuals).DrawHeartPulseAnimations();
                pSprite_SmallTally.Draw();
            }
            for (int i = 0; i < heartCreditSprites.Length; i++)
            {
                for (int j = 0; j < heartCreditSprites[i].Length; j++)
                {
                    heartCreditSprites[i][j].Draw();
                }
            }
            foreach (PhantomSprite phantomSprite2 in sprites_HeartFlashAnims)
            {
                phantomSprite2.Draw();
            }
            foreach (PhantomSprite phantomSprite3 in pSprites_GoldHeartBannerInitial)
            {
                if (phantomSprite3 != null)
                {
                    phantomSprite3.Draw();
                }
            }
            foreach (PhantomSprite phantomSprite4 in sprites_HeartTriggerAnim)
            {
                if (phantomSprite4 != null)
                {
                    phantomSprite4.Draw();
                }
            }
            if (IsDoingLockItFeature)
            {
                lockitBonusVisuals.Draw();
            }
            for (int k = 0; k < pSprite_GamesRemain_Buttons.Length; k++)
            {
                pSprite_GamesRemain_Buttons[k].Draw();
            }
            sprite_LockItStaticMeter.Draw();
            for (int l = 0; l < pSprite_GamesRemain_Buttons.Length; l++)
            {
                pSprite_GamesRemain_Buttons[l].Draw();
            }
            pSprite_SmallTallyFont.Draw();
            pSprite_BigTallyLoop.Draw();
            pSprite_SmallToBigTallyTrans.Draw();
            pSprite_BigTallyFont.Draw();
            sprite_Pickem.Draw();
            sprite_PickemParticleRight.Draw();
            sprite_PickemParticleLeft.Draw();
            pSprite_HeartOutlineFliesToMiniTally.Draw();
            sprite_RespinMeterMaxSpinParticle.Draw();
            sprite_GrandBannerLoop.Draw();
            sprite_GrandBannerIntro.Draw();
            sprite_MajorBannerLoop.Draw();
            sprite_MajorBannerIntro.Draw();
            sprite_BannerFont.Draw();
            sprite_PickemBlackOverlayLeft.Draw();
            sprite_PickemBlackOverlayRight.Draw();
            pSprite_WinAllChain.Draw();
            foreach (PhantomSprite phantomSprite5 in sprites_WinAllHearts)
            {
                if (phantomSprite5 != null)
                {
                    phantomSprite5.Draw();
                }
            }
        }

        /// <summary>
        /// Bonus rounds render the normal game layers, since every bonus here draws through the
        /// overlay methods.
        /// </summary>
        public override void RenderBonusRound()
        {
            RenderGameLayers();
        }

        /// <summary>
        /// The win meter text is drawn only once bOkayToShowWinMeter was set by the jackpot timer.
        /// </summary>
        protected override void RenderCelebrations()
        {
            base.RenderCelebrations();
            sprite_BigTallyFont.Draw();
            pSlotCelebrationManager.DrawWinMeterCelebrations();
            if (bOkayToShowWinMeter)
            {
                (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).DrawWinMeterFont();
                (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).RenderWinMeterFontUnconditionally();
            }
        }

        /// <summary>
        /// Adds this game's debug buttons. The heart button's index is stored so its label and
        /// colour can follow the forced symbol.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            GenerateFreeSpinsCheat();
            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);
            pCheatWindow.AddCustomCheat("Force Heart", CheatForceJackpotSymbol, true);
            jackpotCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(jackpotCheatButtonIndex, false);
            pCheatWindow.AddCustomCheat("Land Heart", CheatLandHeart, true);
            pCheatWindow.AddCustomCheat("Kill FS", CheatKillFS, true);
        }

        /// <summary>
        /// Moves every reel of the current set to a random stop that lands symbol 11 and queues
        /// those stops for the next spin.
        /// </summary>
        private void CheatLandHeart(ButtonEvent e)
        {
            HydraReelSet appropriateReelSet = GetAppropriateReelSet();
            int[][] reelStops = new int[appropriateReelSet.GetNumberOfReels()][];
            for (int i = 0; i < appropriateReelSet.GetNumberOfReels(); i++)
            {
                reelStops[i] = new int[1];
                reelStops[i][0] = appropriateReelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(11);
                appropriateReelSet.GetReel(i).SetReelPosition(reelStops[i][0]);
            }
            appropriateReelSet.CheatAllReels(reelStops);
            appropriateReelSet.SetReelsToCheat();
        }

        /// <summary>
        /// Each press moves to the next forced heart: none, 11, 12, 13, 14, 15, then none again.
        /// The label follows, and the math model gets the result.
        /// </summary>
        private void CheatForceJackpotSymbol(ButtonEvent e)
        {
            LockItLinkNightLifeMathModel lockItLinkNightLifeMathModel = mathModel as LockItLinkNightLifeMathModel;
            switch (iCurrentForcedJackpotHeartSymbol)
            {
                case -1:
                    iCurrentForcedJackpotHeartSymbol = 11;
                    pCheatWindow.SetCheatTextColor(jackpotCheatButtonIndex, true);
                    pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Regular");
                    break;
                case 11:
                    iCurrentForcedJackpotHeartSymbol = 12;
                    pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Grand");
                    break;
                case 12:
                    iCurrentForcedJackpotHeartSymbol = 13;
                    pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Major");
                    break;
                case 13:
                    iCurrentForcedJackpotHeartSymbol = 14;
                    pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Minor");
                    break;
                case 14:
                    iCurrentForcedJackpotHeartSymbol = 15;
                    pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Mini");
                    break;
                case 15:
                    iCurrentForcedJackpotHeartSymbol = -1;
                    pCheatWindow.SetCheatTextColor(jackpotCheatButtonIndex, false);
                    pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Heart");
                    break;
            }
            lockItLinkNightLifeMathModel.CHEAT_iProgHeartToLand = iCurrentForcedJackpotHeartSymbol;
        }

        /// <summary>
        /// Leaves one spin so the current free-spin bonus ends after the next spin.
        /// </summary>
        private void CheatKillFS(ButtonEvent e)
        {
            SetNumberOfFreeSpins(1);
        }

        /// <summary>
        /// Sets credits to the maximum total bet.
        /// </summary>
        private void CheatKillBankRoll(ButtonEvent e)
        {
            m_iCredits = GetMaxTotalBetAmount(true);
        }

        /// <summary>
        /// Fixed stop positions per reel for two reel sets, indexed [set][reel][0], handed to the
        /// free-spin debug button.
        /// </summary>
        private void GenerateFreeSpinsCheat()
        {
            int[][][] reelStops = HydraUtil.CreateActiveReelStops(2, 5);
            reelStops[0][0][0] = 36;
            reelStops[0][1][0] = 13;
            reelStops[0][2][0] = 68;
            reelStops[0][3][0] = 27;
            reelStops[0][4][0] = 10;
            reelStops[1][0][0] = 11;
            reelStops[1][1][0] = 2;
            reelStops[1][2][0] = 6;
            reelStops[1][3][0] = 5;
            reelStops[1][4][0] = 8;
            pCheatWindow.ActivateFreeSpinCheat(reelStops);
        }

        /// <summary>
        /// Maps the current bonus to its set: 3 to set 3, 6 to set 2, 1 to set 1, any other ID to
        /// set 0.
        /// </summary>
        private HydraReelSet GetAppropriateReelSet()
        {
            if (GetCurrentBonusID() == 3)
            {
                return pListReelSets.At(3);
            }
            if (GetCurrentBonusID() == 6)
            {
                return pListReelSets.At(2);
            }
            if (GetCurrentBonusID() == 1)
            {
                return pListReelSets.At(1);
            }
            return pListReelSets.At(0);
        }

        /// <summary>
        /// Fills a bonus's winning line from set 0. After a choice it takes every symbol 10.
        /// Otherwise it takes the hearts in the first row whose landed list holds three or more. If
        /// no row qualifies, iHeartRow stays -1 and no heart is added.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, bool isTriggeredFromChoiceBonus)
        {
            PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
            HydraSymbol item = null;
            HydraReelSet hydraReelSet = pListReelSets.At(0);
            WinningLineInfo line = pBonusInfo.line;
            int iHeartRow = -1;
            if (!isTriggeredFromChoiceBonus)
            {
                for (int i = 0; i < pList_LandedHeartsPositions.Length; i++)
                {
                    if (pList_LandedHeartsPositions[i].Size() >= 3)
                    {
                        iHeartRow = i + 1;
                        break;
                    }
                }
            }
            for (int j = 0; j < hydraReelSet.GetNumberOfReels(); j++)
            {
                for (int k = 1; k < hydraReelSet.GetNumberOfVisibleRowsForReel(j) + 1; k++)
                {
                    item = hydraReelSet.GetHydraSymbolImage(j, k);
                    if ((isTriggeredFromChoiceBonus && IsHeartSkullSkeletonBonusSymbol(item)) || (!isTriggeredFromChoiceBonus && iHeartRow == k && IsHeartBonusSymbol(item.GetIndex())))
                    {
                        line.AddSymbolOfInterest(j, k);
                        line.SetWinningHydraSymbol(item);
                        symbolsInPayline.Add(item);
                    }
                }
            }
            line.winningSymbolCount = symbolsInPayline.Size();
            line.SetSymbolsInPayline(symbolsInPayline);
        }

        /// <summary>
        /// True only for symbol 10, the scatter used by the choice screen.
        /// </summary>
        private bool IsHeartSkullSkeletonBonusSymbol(HydraSymbol symbol)
        {
            int index = symbol.GetIndex();
            return index == 10;
        }

        /// <summary>
        /// Hearts are 11 to 15; IsNormalHeartSymbol and IsJackpotHeartSymbol below split them into
        /// 11 and 12 to 15.
        /// </summary>
        private bool IsHeartBonusSymbol(int symbolIndex)
        {
            return symbolIndex == 11 || symbolIndex == 12 || symbolIndex == 13 || symbolIndex == 14 || symbolIndex == 15;
        }

        private bool IsNormalHeartSymbol(int symbolIndex)
        {
            return symbolIndex == 11;
        }

        private bool IsJackpotHeartSymbol(int symbolIndex)
        {
            return symbolIndex == 12 || symbolIndex == 13 || symbolIndex == 14 || symbolIndex == 15;
        }

        /// <summary>
        /// Strip index for a stacked cell: column + row × 5, e.g. column 3 row 2 gives 13.
        /// </summary>
        private int GetSubReelIDFromPosition(int iColumn, int iRow)
        {
            return iColumn + iRow * 5;
        }

        /// <summary>
        /// Replaces the target's contents with new Cell objects built from each source cell's
        /// indices.
        /// </summary>
        private void CopyCellList(List<Cell> from, List<Cell> to)
        {
            to.Clear();
            foreach (Cell cell in from)
            {
                to.Add(new Cell(cell.XIndex, cell.YIndex));
            }
        }

        /// <summary>
        /// Replaces the target's contents with clones of each container, so grid updates do not
        /// change the snapshot through shared references.
        /// </summary>
        private void CopyCellContainerList(List<CellContainer> from, List<CellContainer> to)
        {
            to.Clear();
            foreach (CellContainer cellContainer in from)
            {
                to.Add(cellContainer.Clone());
            }
        }

        /// <summary>
        /// Bet-per-line getter handed to the decorated heart symbols.
        /// </summary>
        private long GetCurrentBetPerLine()
        {
            return m_iBetPerLine;
        }

        /// <summary>
        /// True only when all 15 sub-reels of set 3 are locked.
        /// </summary>
        private bool AreAllReelsLocked()
        {
            HydraStackedReelsReelSet hydraStackedReelsReelSet = pListReelSets.At(3) as HydraStackedReelsReelSet;
            for (int i = 0; i < 5; i++)
            {
                HydraStackedSlotReel hydraStackedSlotReel = hydraStackedReelsReelSet.GetReel(i) as HydraStackedSlotReel;
                for (int j = 0; j < 3; j++)
                {
                    if (!hydraStackedSlotReel.GetSubReel(j).GetIsReelLocked())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gold outline for jackpot hearts, blue for symbol 11.
        /// </summary>
        private void SetHeartFlyColor(int symbolIndex)
        {
            if (IsJackpotHeartSymbol(symbolIndex))
            {
                pSprite_HeartOutlineFliesToMiniTally.SetColor(assetmap_LILNightLife.color_GoldHeart);
                return;
            }
            pSprite_HeartOutlineFliesToMiniTally.SetColor(assetmap_LILNightLife.color_BlueHeart);
        }

        /// <summary>
        /// Flies the outline from start to end over about 333 ms, then hides it. The flight time is
        /// returned so callers can chain the next heart after it.
        /// </summary>
        private float MoveHeartOutlineToSmallTally(float fTime, PhantomPoint start, PhantomPoint end)
        {
            float fFlightDuration = 333.333344f;
            pSprite_HeartOutlineFliesToMiniTally.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
            pSprite_HeartOutlineFliesToMiniTally.QueueStartAnimation(fTime);
            pSprite_HeartOutlineFliesToMiniTally.QueueMove(fTime, start, end, fFlightDuration);
            pSprite_HeartOutlineFliesToMiniTally.QueueFadeFromCurrent(fTime + fFlightDuration, FLOAT_ZERO, FLOAT_ZERO);
            return fFlightDuration;
        }

        /// <summary>
        /// Major jackpot bonus 11, appended with triggered text shown.
        /// </summary>
        private void AddMajorJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation c = new BonusInformation();
            c.iUniqueID = 11;
            c.eTaskType = BonusRoundTasks.BONUS;
            c.bNeedsToShowPaylineInfo = false;
            c.fTimeToShowTriggered = FLOAT_ZERO;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            c.bNeedToShowTriggeredText = true;
            AddBonusToQueue(c, theQueue);
        }

        /// <summary>
        /// Grand jackpot bonus 12, appended.
        /// </summary>
        private void AddGrandJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation c = new BonusInformation();
            c.iUniqueID = 12;
            c.eTaskType = BonusRoundTasks.BONUS;
            c.bNeedsToShowPaylineInfo = false;
            c.fTimeToShowTriggered = FLOAT_ZERO;
            c.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToQueue(c, theQueue);
        }

        /// <summary>
        /// Plays a jackpot banner: intro, coin spray and banner value, then the loop at +1900 ms.
        /// The jackpot value is the heart's value at reel 3 times the total bet.
        /// FinishOutJackpotDisplay then schedules the win meter and the end.
        /// </summary>
        private void ShowJackpotIntro(PhantomSprite sprite_Intro, PhantomSprite sprite_Loop, PhantomSample sample_Intro, int iSymbolID)
        {
            float startTime = HydraTime.Time;
            int iReelSetID = IsDoingFreeSpins ? 1 : 0;
            float sampleLength = sample_Intro.GetSampleLength();
            sample_Intro.Play();
            PhantomRect rect = (assetmap_LILNightLife as LockItLinkNightLifeAssetMap).coordLoader_LILNightLife.GetRect(49);
            (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).SetWinFontMidPositionDynamically(rect);
            (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).SetPulseScaleOnWinFont(startTime, 0.9f, 1.1f, 900f, FLOAT_ZERO);
            // The set argument is 1 in free spins and 0 otherwise.
            long lJackpotValue = (mathModel as LockItLinkNightLifeMathModel).GetValueForHeartSymbol(IsDoingFreeSpins ? 1 : iReelSetID, 3, iSymbolID) * GetTotalBetAmount(true);
            float fBangupDuration = (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).PlayBangupManually(GetTotalBetAmount(true), lJackpotValue, sampleLength);
            sprite_Intro.QueueFade(startTime, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
            sprite_Intro.QueueStartAnimation(startTime);
            startTime += sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).PlayCoinSpray(startTime);
            pSprite_AudioDummy.QueuePlaySound(startTime, assetmap_LILNightLife.samples_hopperCoins, true);
            sprite_Intro.QueueFade(sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1f) + startTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
            sprite_BannerFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lJackpotValue, true, m_iBetPerLine >= 100L, false, 1, true));
            sprite_BannerFont.QueueFade(startTime, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
            sprite_Loop.QueueFade(startTime + 1900f, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
            sprite_Loop.QueueStartAnimation(startTime + 1900f);
            // After the intro's duration was added above, this adds the sample length minus that
            // duration, leaving startTime at the call time plus the sample length. For example, a
            // 3000 ms sample with a 1200 ms intro gives start + 3000.
            startTime += sampleLength - sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            FinishOutJackpotDisplay(startTime, lJackpotValue, sampleLength, fBangupDuration);
        }

        /// <summary>
        /// Starts the accumulator update and bang-up, shows the win meter after the sample length,
        /// and ends the banner 500 ms after the bang-up through the jackpot timer.
        /// </summary>
        private void FinishOutJackpotDisplay(float fTime, long winAmount, float fDelaySampleDuration, float fBangupDuration)
        {
            bUpdatingAccumulatorForJackpotBonus = true;
            HydraTime.StartTimer(fDelaySampleDuration, false, iOkayToShowWinMeterForJackpotCelebration_Timer, null);
            (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).HackAddToAccumulator(winAmount, fBangupDuration, fTime);
            fTime += fBangupDuration + 500f;
            // The timer takes a delay from now, so the absolute time is turned back into an
            // offset.
            HydraTime.StartTimer(fTime - HydraTime.Time, false, iJackpot_Timer, null);
            (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).StopCoinSpray(fTime);
        }

        /// <summary>
        /// Ends a jackpot banner, by timer or click: stops music, coins, banners and timers, awards
        /// any remaining credits, and clears the jackpot flags. The win font then returns to coord
        /// 48 and stops pulsing.
        /// </summary>
        private void KillJackpotLoops()
        {
            float fTime = HydraTime.Time;
            assetmap_LILNightLife.samples_jackpot_grand_music.Stop();
            assetmap_LILNightLife.samples_jackpot_major_music.Stop();
            sprite_GrandBannerIntro.ClearActionsQueue();
            sprite_MajorBannerIntro.ClearActionsQueue();
            sprite_GrandBannerLoop.ClearActionsQueue();
            sprite_MajorBannerLoop.ClearActionsQueue();
            sprite_BannerFont.ClearActionsQueue();
            sprite_GrandBannerIntro.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
            sprite_MajorBannerIntro.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
            sprite_GrandBannerLoop.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
            sprite_MajorBannerLoop.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
            sprite_BannerFont.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
            pSprite_AudioDummy.ClearActionsQueue();
            pSprite_AudioDummy.QueueStopSound(fTime, assetmap_LILNightLife.samples_hopperCoins);
            pSprite_AudioDummy.QueueStopSound(HydraTime.Time, assetmap_LILNightLife.samples_jackpot_major_music);
            pSprite_AudioDummy.QueueStopSound(HydraTime.Time, assetmap_LILNightLife.samples_jackpot_grand_music);
            pSlotCelebrationManager.AwardRemainingCredits();
            pSlotCelebrationManager.StopCelebrations();
            (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).KillBangup();
            pSprite_AudioDummy.ClearActionsQueue();
            pSprite_AudioDummy.QueueStopSound(HydraTime.Time, assetmap_LILNightLife.samples_jackpot_major_music);
            pSprite_AudioDummy.QueueStopSound(HydraTime.Time, assetmap_LILNightLife.samples_jackpot_grand_music);
            HydraTime.StopTimer(iOkayToShowWinMeterForJackpotCelebration_Timer, false);
            HydraTime.StopTimer(iJackpot_Timer, false);
            bOkayToShowWinMeter = false;
            bUpdatingAccumulatorForJackpotBonus = false;
            bDoingGrandJackpot = false;
            bDoingMajorJackpot = false;
            CheckPayoutStatus();
            PhantomRect rect = (assetmap_LILNightLife as LockItLinkNightLifeAssetMap).coordLoader_LILNightLife.GetRect(48);
            (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).SetWinFontMidPositionDynamically(rect);
            (pSlotCelebrationManager as LockItLinkNightLifeCelebrations).EndPulseScaleOnWinFont();
        }

        /// <summary>
        /// Returns the first row, 1 to 3, that holds at least three hearts including one on reel 2,
        /// or -1 when none does.
        /// </summary>
        private int RowIndexOfHeartOnReelTwo()
        {
            for (int i = 1; i <= 3; i++)
            {
                int iHeartCount = 0;
                bool bHeartOnReelTwo = false;
                for (int j = 0; j < 5; j++)
                {
                    if (IsHeartBonusSymbol(GetAppropriateReelSet().GetSymbolImageIndex(j, i)))
                    {
                        iHeartCount++;
                        if (j == 2)
                        {
                            bHeartOnReelTwo = true;
                        }
                    }
                }
                if (iHeartCount >= 3 && bHeartOnReelTwo)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Callback for the win-meter timer; RenderCelebrations checks the flag.
        /// </summary>
        private void SetOkayToShowWinMeter()
        {
            bOkayToShowWinMeter = true;
        }

        /// <summary>
        /// True for the feature bonus 3 and the set 2 spin bonus 6.
        /// </summary>
        private bool IsLockItFeature(int iFeatureID)
        {
            return iFeatureID == 3 || iFeatureID == 6;
        }

        /// <summary>
        /// Starts the feature music loop through the sound scheduler; the stop below fades it over
        /// 500 ms.
        /// </summary>
        private void RespinFeatureMusicStart(float fTime)
        {
            pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.samples_music_heart_to_heart_feature_loop, true);
        }

        private void RespinFeatureMusicStop(float fTime)
        {
            pSprite_AudioDummy.QueueFadeOutSound(fTime, 500f, assetmap_LILNightLife.samples_music_heart_to_heart_feature_loop, false);
        }

        /// <summary>
        /// In credit mode the text always says free spins. In cash mode it says feature paid unless
        /// coming from free spins, and the feature amount is formatted with the flag that differs
        /// from the free-spin case.
        /// </summary>
        public override string GetFreeSpinsPaidText(long credits)
        {
            if (!ShowAsCash)
            {
                return "Free Spins Paid: " + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !SlotGame.CONFIG_usingCredits, m_iBetPerLine);
            }
            if (!IsComingFromFS)
            {
                return "Feature Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100L, true, 1, true);
            }
            return "Free Spins Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100L, false, 1, true);
        }

        /// <summary>
        /// Builds one trigger animation per heart of the initial clump at that heart's old position
        /// on set 0, or set 1 in free spins, and makes it fully visible after the given delay.
        /// PlayTriggerHeartAnimations starts them when bonus 7 is triggered.
        /// </summary>
        private void SetupAndFadeInHeartTriggerAnimations(float fDelayFadeInTime)
        {
            float fTime = HydraTime.Time;
            ClumpingReport initialClumpReport = grid.InitialClumpReport;
            HydraReelSet hydraReelSet;
            if (IsDoingFreeSpins)
            {
                hydraReelSet = GetReelSet(1);
            }
            else
            {
                hydraReelSet = GetReelSet(0);
            }
            if (initialClumpReport != null)
            {
                CopyCellList(initialClumpReport.NewPositions, pList_NewPositionsAfterInitialClump);
                CopyCellList(initialClumpReport.OldPositions, pList_OldPositionsBeforeInitialClump);
                for (int i = 0; i < initialClumpReport.OldPositions.Count; i++)
                {
                    HydraSymbol hydraHydraSymbolImage = hydraReelSet.GetHydraSymbolImage(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
                    int index = hydraHydraSymbolImage.GetIndex();
                    // The old position's stacked-grid rectangle serves as the position on the main
                    // reels.
                    PhantomPoint phantomPoint = GetRectForStackedSubReel(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex - 1).Center();
                    PhantomSprite heartTriggerAnimation = assetmap_LILNightLife.GetHeartTriggerAnimation(index, (hydraHydraSymbolImage as LockItLinkDecoratedSymbol).GetDecoratorFontSprite());
                    heartTriggerAnimation.SetMidPosition(phantomPoint);
                    heartTriggerAnimation.QueueFade(fTime + fDelayFadeInTime, FLOAT_ONE, FLOAT_ONE, FLOAT_ZERO);
                    sprites_HeartTriggerAnim.Add(heartTriggerAnimation);
                }
            }
        }

        /// <summary>
        /// Starts every trigger animation after the given delay.
        /// </summary>
        private void PlayTriggerHeartAnimations(float fDelayFadeTime)
        {
            float fTime = HydraTime.Time;
            foreach (PhantomSprite phantomSprite in sprites_HeartTriggerAnim)
            {
                if (phantomSprite != null)
                {
                    phantomSprite.QueueStartAnimation(fTime + fDelayFadeTime);
                }
            }
        }

        /// <summary>
        /// Fades each trigger animation from its present level to the target over fDuration, after
        /// the given delay.
        /// </summary>
        private void FadeTriggerHeartAnimations(float fDelayFadeTime, float fEndFadeLevel, float fFadeDuration)
        {
            float fTime = HydraTime.Time;
            foreach (PhantomSprite phantomSprite in sprites_HeartTriggerAnim)
            {
                if (phantomSprite != null)
                {
                    phantomSprite.QueueFade(fTime + fDelayFadeTime, phantomSprite.GetFadeLevel(), fEndFadeLevel, fFadeDuration);
                }
            }
        }

        /// <summary>
        /// The trigger animations belong to the last feature start and are dropped when free spins
        /// end.
        /// </summary>
        public override void TransitionOutOfFreeSpins()
        {
            base.TransitionOutOfFreeSpins();
            if (sprites_HeartTriggerAnim != null)
            {
                sprites_HeartTriggerAnim.Clear();
            }
        }

        /// <summary>
        /// Trigger hearts start playing when the linking bonus shows its trigger.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            if (GetCurrentBonusID() == 7)
            {
                PlayTriggerHeartAnimations(FLOAT_ZERO);
            }
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Sets the visible symbol count for sets 0 and 1 and adds a reel filter for each of the 15
        /// cells of set 3.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            int iVisibleSymbolsOnSet = 15;
            collectableInfo.SetReelSetInfo(0, iVisibleSymbolsOnSet, -1);
            collectableInfo.SetReelSetInfo(1, iVisibleSymbolsOnSet, 1);
            int i;
            for (i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, i, j);
                }
            }
        }


        /// <summary>
        /// Set in InitAssetBundles; every sprite, sample and coordinate lookup in this class goes
        /// through it.
        /// </summary>
        private LockItLinkNightLifeAssetMap assetmap_LILNightLife;

        private CoordLoader coordLoader_LILNightLife;

        /// <summary>
        /// At -1, MusicLayersUpdate returns right after updating the sound scheduler.
        /// </summary>
        private int iMusicLayerState = -1;

        /// <summary>
        /// Symbol arrays are indexed by symbol ID 0 to 15: main for set 0, LockIt for set 3,
        /// LockItGuarantee for set 2, Free for set 1.
        /// </summary>
        private HydraSymbol[] pSymbols_Main;

        private HydraSymbol[] pSymbols_LockIt;

        private HydraSymbol[] pSymbols_LockItGuarantee;

        private HydraSymbol[] pSymbols_Free;

        /// <summary>
        /// Wait timer for bonus substates: a queued dummy action marks the end, and ActionsComplete
        /// tells the update step to move on.
        /// </summary>
        private PhantomSprite sprite_Timer;

        /// <summary>
        /// Schedules timed sounds through its action queue; ClearActionsQueue on it cancels sounds
        /// not yet played.
        /// </summary>
        private PhantomSprite pSprite_AudioDummy;

        /// <summary>
        /// Holds AreAnyReelsSpinning true until the last heart landing animation ends, while the
        /// feature is about to start.
        /// </summary>
        private PhantomSprite pSprite_BonusHitAnimTimer;

        private PhantomSprite pSprite_BGReelFrame;

        private PhantomSprite pSprite_FSReelFrame;

        private PhantomSprite sprite_ReelPlate;

        private PhantomSprite sprite_ReelPlateFG;

        private PhantomSprite pSprite_Bkg_Anims_LockIt;

        private PhantomSprite pSprite_LockItTransin_IntroParticle;

        private PhantomSprite pSprite_LockItTransin_OutroParticle;

        private PhantomSprite[] sprite_FSMultiplierLoop;

        private PhantomSprite[] sprite_FSMultiplierIntro;

        private PhantomSprite[] spriteMultiplier;

        private PhantomSprite sprite_FSMultiplierParticle;

        private PhantomSprite sprite_Pickem;

        private PhantomSprite sprite_PickemParticleLeft;

        private PhantomSprite sprite_PickemParticleRight;

        private PhantomSprite sprite_PickemBlackOverlayLeft;

        private PhantomSprite sprite_PickemBlackOverlayRight;

        private PhantomSprite pSprite_SmallTally;

        private PhantomSprite pSprite_SmallTallyFont;

        private PhantomSprite pSprite_BigTallyLoop;

        private PhantomSprite pSprite_BigTallyFont;

        private PhantomSprite pSprite_SmallToBigTallyTrans;

        private PhantomSprite pSprite_WinAllChain;

        private PhantomSprite sprite_LockItLinkMeterIntro;

        private PhantomSprite sprite_LockItStaticMeter;

        private PhantomSprite pSprite_LockItReelFrame;

        private PhantomSprite pSprite_LockItReelSymBG;

        /// <summary>
        /// Five meter buttons; button i stands for i + 1 spins remaining.
        /// </summary>
        private PhantomSprite[] pSprite_GamesRemain_Buttons;

        private PhantomSprite sprite_RespinMeterMaxSpinParticle;

        private PhantomSprite pSprite_HeartOutlineFliesToMiniTally;

        private PhantomSprite sprite_BannerFont;

        private PhantomSprite sprite_GrandBannerIntro;

        private PhantomSprite sprite_MajorBannerIntro;

        private PhantomSprite sprite_GrandBannerLoop;

        private PhantomSprite sprite_MajorBannerLoop;

        private PhantomSprite sprite_BigTallyFont;

        private PhantomSprite pSprite_LockIt_BGTrans;

        private PhantomSprite pSprite_LongLockIt_BGTrans;

        private PhantomSprite pSprite_LockItReelPlate;

        /// <summary>
        /// Indexed [reel][row - 1] over the 5x3 stacked grid.
        /// </summary>
        private PhantomSprite[][] heartCreditSprites;

        private PhantomSprite[] pSprites_GoldHeartBannerInitial;

        /// <summary>
        /// Respins counted by the meter reset in UpdateLockItUpdateCreditBonus and
        /// StepDownRespinMeterOnce.
        /// </summary>
        private int iCurrentNumOfLockItLinkRespins;

        /// <summary>
        /// Per reel, the heart type recorded from the initial clump; the tally adds a gold value
        /// for each entry that is a jackpot heart.
        /// </summary>
        private int[] accumulatedJackpotTypes;

        /// <summary>
        /// Starts at 3; SetInitialNumberOfLockItSpin later keeps it between 1 and 5.
        /// </summary>
        private int iNumInitialLockitSpin = 3;

        private bool[] bSpinMeterAECompIsPlayingInTheActivateDirection;

        /// <summary>
        /// Heart backgrounds of the initial clump, shown and started by FadeAllHeartSprites.
        /// </summary>
        private List<PhantomSprite> pList_HeartBackground;

        private List<PhantomSprite> sprites_WinAllHearts;

        private List<PhantomSprite> sprites_HeartFlashAnims;

        private List<PhantomSprite> sprites_HeartTriggerAnim;

        private List<PhantomSprite> list_HeartJoinAnimation;

        /// <summary>
        /// Symbols given a landing backdrop this spin; ResetSpinBasedVariables clears each backdrop
        /// and the list.
        /// </summary>
        private List<LockItLinkDecoratedSymbol> lockItLinkDecoratedSymbols_BackdropAssigned;

        /// <summary>
        /// The meter button lit most recently, or -1 once the count has reached zero.
        /// </summary>
        private int iPreviousGamesRemainButtonIndex;

        private HydraPhantomButton button_Lockit;

        private HydraPhantomButton button_FS;

        private bool bFSMusicPlaying;

        /// <summary>
        /// Step within the current bonus. Values used: choice 0 to 4, linking 5 and 6, set 2 spin 6
        /// and 8, tally 9 to 13, credit update 14 and 15.
        /// </summary>
        private int iBonusSubstate;

        /// <summary>
        /// Wilds counted on the current spin; sets the free-spin multiplier.
        /// </summary>
        private int iNumWildSymbolsLanded;

        /// <summary>
        /// Set by a payout in free spins; the next spin reset or CalibrateNormalSpins stops the
        /// celebration sample and clears it.
        /// </summary>
        private bool bPauseFSMusic;

        private PhantomArrayList<int>[] pList_LandedHeartsPositions;

        private long[][] lockitHeartSymbolCredits;

        /// <summary>
        /// Second-layer hearts collected while reels land on sets 0 and 1.
        /// </summary>
        private PhantomArrayList<HydraSymbol> pList_SymbolsOnOverlayLayer_SecondLayer;

        /// <summary>
        /// True when the feature came from the choice screen, so sets 2 and 3 are used instead of 0
        /// and 3.
        /// </summary>
        private bool bComingFromSelection;

        private AddToLockitBonus lockitBonus;

        private HydraReelsetLockitGridSource reelsetLockItSource;

        private LockitGrid grid;

        /// <summary>
        /// Snapshot of the grid's newly added containers.
        /// </summary>
        private List<CellContainer> addedCellContainers;

        /// <summary>
        /// Snapshot of all consolidated containers; a container counts as a large clump at three or
        /// more cells.
        /// </summary>
        private List<CellContainer> allCellContainers;

        /// <summary>
        /// Parallel to the next list: entry k's old cell moved to entry k's new cell in the initial
        /// clump.
        /// </summary>
        private List<Cell> pList_OldPositionsBeforeInitialClump;

        private List<Cell> pList_NewPositionsAfterInitialClump;

        private LockItLinkRopeAnimationHandler ropeAnimHandler;

        private ILockitBonusVisuals lockitBonusVisuals;

        /// <summary>
        /// One flag per column of set 3, set when that column has triggered the next one's stop
        /// this spin.
        /// </summary>
        private bool[] bReelCheckedAfterStopping;

        /// <summary>
        /// True while the feature's first entry is placing its initial clump; the credit and meter
        /// steps behave differently then.
        /// </summary>
        private bool bDoingInitialClumping;

        /// <summary>
        /// Set in AddPrePayBonusRoundsToQueue when every set 3 cell is locked.
        /// </summary>
        private bool bAllReelsLocked;

        /// <summary>
        /// True from InitLinkingBonus until the end of the tally; drives overlay drawing and
        /// landing collection.
        /// </summary>
        private bool IsDoingLockItFeature;

        /// <summary>
        /// Chooses the free-spin wording in GetFreeSpinsPaidText; set on entering bonus 1 and
        /// cleared outside free spins.
        /// </summary>
        private bool IsComingFromFS;

        /// <summary>
        /// Start time and length of the big tally count-up.
        /// </summary>
        private float tallyCountupStartTime;

        private float tallyCountupDuration;

        private int jackpotCheatButtonIndex;

        /// <summary>
        /// Jackpot flags set after reel 4 lands and cleared by KillJackpotLoops.
        /// </summary>
        private bool bDoingGrandJackpot;

        private bool bDoingMajorJackpot;

        /// <summary>
        /// True while a jackpot banner needs the accumulator updated each frame.
        /// </summary>
        private bool bUpdatingAccumulatorForJackpotBonus;

        /// <summary>
        /// Set by the win-meter timer and cleared by KillJackpotLoops.
        /// </summary>
        private bool bOkayToShowWinMeter;

        /// <summary>
        /// Scatter chain flag for PlayBonusLanding, reset to true each spin.
        /// </summary>
        private bool bonusLanded = true;

        /// <summary>
        /// Heart forced by the debug button; -1 means none.
        /// </summary>
        private int iCurrentForcedJackpotHeartSymbol = -1;

        /// <summary>
        /// Automatic pick under insta-spin: false picks the feature, true picks free spins.
        /// </summary>
        private bool _bChoiceSelector;

        /// <summary>
        /// Set when the player picks the feature on the choice screen; cleared when the next
        /// trigger check runs.
        /// </summary>
        private bool bDidChooseLockIt;

        /// <summary>
        /// Instance constants: FLOAT_ONE is 1 and FLOAT_ZERO keeps its default of 0.
        /// </summary>
        private float FLOAT_ONE = 1f;

        /// <summary>
        /// Timer handles, -1 until InitPostAssetVariables registers them.
        /// </summary>
        private int iJackpot_Timer = -1;

        private int iOkayToShowWinMeterForJackpotCelebration_Timer = -1;

        private PhantomPoint pointMid;

        private float FLOAT_ZERO;
    }
}
