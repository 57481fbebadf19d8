/*
 * Loads and holds this game's textures, fonts, AE compositions, particle systems, sound samples
 * and screen coordinates, and builds positioned sprites from them when asked. InitializeAssets
 * fills the public fields by asset name. The getters then combine those fields with rects from
 * cl_pCoords, so they depend on initialization having run first. Array positions carry meaning
 * elsewhere: pick-em textures are indexed by prize type and tile maps by symbol ID. Most getters
 * that return several sprites give each one its own Clone() of a template, and losing pick prizes
 * come from one shared random-without-repeat generator.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS
{
    /// <summary>
    /// Built from the asset bundle and stage size. Its asset fields stay unset until
    /// InitializeAssets runs, and every getter that places a sprite reads cl_pCoords, so none of
    /// them can be used before that.
    /// </summary>
    public class QuickHitPBWSAssetMap : AssetMap
    {
        #region Globals

        //AnimatingTileMaps for animating symbols on reels. Main or free is for the state that you are in.
        public AnimatingTileMap[] pAnimTileMap_MainStaticSymbols;
        /// <summary>
        /// Both arrays get eleven entries in InitializeAssets, and the index passed to each
        /// AnimatingTileMap is its symbol ID.
        /// </summary>
        public AnimatingTileMap[] pAnimTileMap_FreeStaticSymbols;

        //Banners
        public PhantomTexture pTexture_BaseBanner;
        public PhantomTexture pTexture_PickBanner;
        public PhantomTexture pTexture_BonusBanner;

        public PhantomTexture pTexture_RedDot;

        /// <summary>
        /// Seven award textures in the order loaded in InitializeAssets. The array index is the
        /// prize type that GetPrizeTexture receives, and index 6 is the wild award, the type the
        /// math model counts toward every other type.
        /// </summary>
        public PhantomTexture[] pTextures_Pickem;

        //Fonts 
        public PhantomFont pFont_PaylineFont;
        public PhantomFont pFont_ScatterPays;

        //AE Comps
        //Help Pages
        public AnimatingAEComposition[] pAeComps_HelpPages;

        //Animating Symbols
        public AnimatingAEComposition[] pAeComps_BaseSymbols;
        /// <summary>
        /// Same eleven-slot order as the base symbols, except that slot 1 loads the base-game
        /// platinum composition rather than a free-game one.
        /// </summary>
        public AnimatingAEComposition[] pAeComps_FGSymbols;

        /// <summary>
        /// Three meter compositions from the background reel plate, filled in order One, Two,
        /// Three.
        /// </summary>
        public AnimatingAEComposition[] pAecomps_BGInfoText;

        //data for the sideburns that animate through each state from background to pickem to free game.
        public AnimatingAEComposition pAEComp_BackgroundReelPlate_ReelPlate_AECompData;
        public AnimatingAEComposition pAEComp_BGReelPlateHit_BGReelPlateHit_AECompData;
        public AnimatingAEComposition pAEComp_BonusTransition_BonusTransition_AECompData;
        public AnimatingAEComposition pAEComp_FGReelPlateHit_FGReelPlateHit_AECompData;
        public AnimatingAEComposition pAEComp_PickEmAward_PickEmAward_AECompData;

        public AnimatingAEComposition pAEComp_SymbolTally_SymbolTally_AECompData;
        public AnimatingAEComposition pAEComp_Transition_Transition_AECompData;

        /// <summary>
        /// Template only: GetShadowAeComps clones it once for each sprite it returns.
        /// </summary>
        public AnimatingAEComposition pAEComp_PickemShadow;

        //particles 
        public PhantomParticleSystem pParticleSystem_FGStarTrail;
        public PhantomParticleSystem pParticleSystem_RedChaser;
        public PhantomParticleSystem pParticleSystem_StarTrail;
        public PhantomParticleSystem pParticleSystem_WildSparkles;

        //Sounds
        public PhantomSample[] pSamples_ReelSpin;
        /// <summary>
        /// Four reel-spin samples and three free-game anticipation samples, numbered from 1 in
        /// their asset names.
        /// </summary>
        public PhantomSample[] pSamples_FGAnticipation;
        public PhantomSample pSample_AnticipationSpin;
        public PhantomSample pSample_credit_end;
        public PhantomSample pSample_credit;
        public PhantomSample pSample_credit_short;
        public PhantomSample pSample_DrumFill;
        public PhantomSample pSample_FreeGameIntro;
        public PhantomSample pSample_hit8;
        public PhantomSample pSample_jackpot_celebration;
        public PhantomSample pSample_MatchThree;
        public PhantomSample pSample_Match_20FreeGames;
        public PhantomSample pSample_PickIntro;
        public PhantomSample pSample_ProgressiveAlarm;
        public PhantomSample pSample_QHBW_PickLoop;
        public PhantomSample pSample_QHBW_Select;
        public PhantomSample pSample_QH_FullGroove;
        public PhantomSample pSample_QH_Tag;
        public PhantomSample pSample_reelstop;
        public PhantomSample pSample_Select_4;
        public PhantomSample pSample_HopperCoins;
        public PhantomSample pSample_Hopper;

        //Loaders
        public CoordLoader cl_pCoords;
        public MathLoader ml_pMath;

        /// <summary>
        /// Created once in the constructor and kept for the map's lifetime, so draws in
        /// GetRandomLosingPrizes carry on from one call to the next.
        /// </summary>
        HydraRandomWithoutRepeat _rwor_randomPickTextures;

        #endregion

        #region Constructor

        public QuickHitPBWSAssetMap(PhantomAssetBundle pBundle,
                               int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
            // The bounds 0 and 7 match the seven entries of pTextures_Pickem that GetPrizeTexture
            // indexes.
            _rwor_randomPickTextures = new HydraRandomWithoutRepeat(0, 7);
        }
        #endregion

        #region Initialization
        // get all game assets from cache / file
        protected override void InitializeAssets()
        {
            // The base assets are loaded before this game's own.
            base.InitializeAssets();

            // Banners
            pTexture_BaseBanner = GetPhantomTextureFromJSON("BGBanner");
            pTexture_BonusBanner = GetPhantomTextureFromJSON("FGBanner");
            pTexture_PickBanner = GetPhantomTextureFromJSON("BonusPickBanner");
            pTexture_RedDot = GetPhantomTextureFromJSON("RedCheckDot");

            // The order here fixes which prize type each texture stands for: 0 through 5 are the
            // numbered awards and 6 is the wild.
            pTextures_Pickem = new PhantomTexture[7];
            pTextures_Pickem[0] = GetPhantomTextureFromJSON("PickEmAwardTwenty");
            pTextures_Pickem[1] = GetPhantomTextureFromJSON("PickEmAwardFifteen");
            pTextures_Pickem[2] = GetPhantomTextureFromJSON("PickEmAwardEleven");
            pTextures_Pickem[3] = GetPhantomTextureFromJSON("PickEmAwardTen");
            pTextures_Pickem[4] = GetPhantomTextureFromJSON("PickEmAwardSeven");
            pTextures_Pickem[5] = GetPhantomTextureFromJSON("PickEmAwardFive");
            pTextures_Pickem[6] = GetPhantomTextureFromJSON("PickEmAwardWild");

            // AnimatingTileMaps for symbols. Main and Free refer to game state that you are in. 
            pAnimTileMap_MainStaticSymbols = new AnimatingTileMap[11];
            pAnimTileMap_FreeStaticSymbols = new AnimatingTileMap[11];

            //AECompData
            //Help
            pAeComps_HelpPages = new AnimatingAEComposition[6];
            for (int i = 0; i < pAeComps_HelpPages.Length; i++)
            {
                // With i from 0 to 5 this gives names from HelpPages_HelpPage01_AECompData to
                // HelpPage06. The literal "0" prefix only yields these names for page numbers
                // below 10.
                pAeComps_HelpPages[i] = GetAeComposition("HelpPages_HelpPage0" + (i + 1) + "_AECompData");
            }

            pAecomps_BGInfoText = new AnimatingAEComposition[3];
            pAecomps_BGInfoText[0] = GetAeComposition("BackgroundReelPlate_MeterCoordsOne_AECompData");
            pAecomps_BGInfoText[1] = GetAeComposition("BackgroundReelPlate_MeterCoordsTwo_AECompData");
            pAecomps_BGInfoText[2] = GetAeComposition("BackgroundReelPlate_MeterCoordsThree_AECompData");

            //Symbols          
            pAeComps_BaseSymbols = new AnimatingAEComposition[11];
            pAeComps_BaseSymbols[0] = GetAeComposition("SymbolAnims_BGSymbolA_AECompData");
            pAeComps_BaseSymbols[1] = GetAeComposition("SymbolAnims_BGPlatinumSymbolAnim_AECompData");
            pAeComps_BaseSymbols[2] = GetAeComposition("SymbolAnims_BGSymbolBAnim_AECompData");
            pAeComps_BaseSymbols[3] = GetAeComposition("SymbolAnims_BGSymbolCAnim_AECompData");
            pAeComps_BaseSymbols[4] = GetAeComposition("SymbolAnims_BGSymbolDAnim_AECompData");
            pAeComps_BaseSymbols[5] = GetAeComposition("SymbolAnims_BGSymbolEHit_AECompData");
            pAeComps_BaseSymbols[6] = GetAeComposition("SymbolAnims_BGSymbolFHit_AECompData");
            pAeComps_BaseSymbols[7] = GetAeComposition("SymbolAnims_BGSymbolGAnim_AECompData");
            pAeComps_BaseSymbols[8] = GetAeComposition("SymbolAnims_BGSymbolHAnim_AECompData");
            pAeComps_BaseSymbols[9] = GetAeComposition("SymbolAnims_BGBonusSymbolAnim_AECompData");
            pAeComps_BaseSymbols[10] = GetAeComposition("SymbolAnims_BGQuickHitAnim_AECompData");
            //FGSymbols   
            pAeComps_FGSymbols = new AnimatingAEComposition[11];
            pAeComps_FGSymbols[0] = GetAeComposition("SymbolAnims_FGSymbolA_AECompData");
            // The free-game array reuses the base-game platinum composition in slot 1.
            pAeComps_FGSymbols[1] = GetAeComposition("SymbolAnims_BGPlatinumSymbolAnim_AECompData");
            pAeComps_FGSymbols[2] = GetAeComposition("SymbolAnims_FGSymbolBAnim_AECompData");
            pAeComps_FGSymbols[3] = GetAeComposition("SymbolAnims_FGSymbolCAnim_AECompData");
            pAeComps_FGSymbols[4] = GetAeComposition("SymbolAnims_FGSymbolDAnim_AECompData");
            pAeComps_FGSymbols[5] = GetAeComposition("SymbolAnims_FGSymbolEHit_AECompData");
            pAeComps_FGSymbols[6] = GetAeComposition("SymbolAnims_FGSymbolFHit_AECompData");
            pAeComps_FGSymbols[7] = GetAeComposition("SymbolAnims_FGSymbolGAnim_AECompData");
            pAeComps_FGSymbols[8] = GetAeComposition("SymbolAnims_FGSymbolHAnim_AECompData");
            pAeComps_FGSymbols[9] = GetAeComposition("SymbolAnims_FGBonusSymbolAnim_AECompData");
            pAeComps_FGSymbols[10] = GetAeComposition("SymbolAnims_FGQuickHitAnim_AECompData");

            //sideburns
            pAEComp_BackgroundReelPlate_ReelPlate_AECompData = GetAeComposition("BackgroundReelPlate_ReelPlate_AECompData");
            pAEComp_BGReelPlateHit_BGReelPlateHit_AECompData = GetAeComposition("BGReelPlateHit_BGReelPlateHit_AECompData");
            pAEComp_BonusTransition_BonusTransition_AECompData = GetAeComposition("BonusTransition_BonusTransition_AECompData");
            pAEComp_FGReelPlateHit_FGReelPlateHit_AECompData = GetAeComposition("FGReelPlateHit_FGReelPlateHit_AECompData");
            pAEComp_PickEmAward_PickEmAward_AECompData = GetAeComposition("PickEmAward_PickEmAward_AECompData");

            //static sideburns
            pAEComp_SymbolTally_SymbolTally_AECompData = GetAeComposition("SymbolTally_SymbolTally_AECompData");
            pAEComp_Transition_Transition_AECompData = GetAeComposition("Transition_Transition_AECompData");
            pAEComp_BackgroundReelPlate_ReelPlate_AECompData = GetAeComposition("BackgroundReelPlate_ReelPlate_AECompData");
            pAEComp_BGReelPlateHit_BGReelPlateHit_AECompData = GetAeComposition("BGReelPlateHit_BGReelPlateHit_AECompData");
            pAEComp_BonusTransition_BonusTransition_AECompData = GetAeComposition("BonusTransition_BonusTransition_AECompData");
            pAEComp_FGReelPlateHit_FGReelPlateHit_AECompData = GetAeComposition("FGReelPlateHit_FGReelPlateHit_AECompData");
            pAEComp_PickEmAward_PickEmAward_AECompData = GetAeComposition("PickEmAward_PickEmAward_AECompData");

            //extras
            pAEComp_PickemShadow = GetAeComposition("PickEmAward_PickEmShadowReveal_AECompData");

            //Text
            pFont_PaylineFont = GetPhantomFont("Font1", "SymbolTallyFont_");
            pFont_ScatterPays = GetPhantomFont("Font1", "MeterFont_");

            //Particles
            pParticleSystem_FGStarTrail = GetParticleSystem("FGStarTrail");
            pParticleSystem_RedChaser = GetParticleSystem("RedChaser");
            pParticleSystem_StarTrail = GetParticleSystem("StarTrail");
            pParticleSystem_WildSparkles = GetParticleSystem("WildSparkles");

            //Top Left reels
            pAnimTileMap_MainStaticSymbols = new AnimatingTileMap[11]; //symbol A, B, C, D, E,F, G, H, bonus, quickhit, & platinumsymbol
            for (int i = 0; i < pAnimTileMap_MainStaticSymbols.Length; i++)
            {
                //passing in the SymbolID here to decide how the symbols pass through the reels.
                pAnimTileMap_MainStaticSymbols[i] = new AnimatingTileMap(null, null, i);
            }
			//Bottom Right reels
			pAnimTileMap_FreeStaticSymbols = new AnimatingTileMap[11];//symbol A, B, C, D, E,F, G, H, bonus, quickhit, & platinumsymbol
			// Built the same way as the main-state array, so a symbol ID picks the same slot in
			// either state.
			for (int i = 0; i < pAnimTileMap_FreeStaticSymbols.Length; i++)
            {
                //passing in the SymbolID here to decide how the symbols pass through the reels.
                pAnimTileMap_FreeStaticSymbols[i] = new AnimatingTileMap(null, null, i);
            }


            //Sound effects
            pSamples_FGAnticipation= new PhantomSample[3];
            pSamples_ReelSpin = new PhantomSample[4];
            for (int i = 0; i < pSamples_ReelSpin.Length; i++)
            {
                // Loads "reelspin1" through "reelspin4".
                pSamples_ReelSpin[i] = GetPhantomSample("reelspin" + (i + 1), true);
            }
            for(int i=0; i< pSamples_FGAnticipation.Length; i++)
            {
                // Loads "QH_FG_Anticipation_1b" through "QH_FG_Anticipation_3b".
                pSamples_FGAnticipation[i] = GetPhantomSample("QH_FG_Anticipation_" + (i+1) + "b", true);
            }
            pSample_AnticipationSpin = GetPhantomSample("AnticipationSpin", true);
            pSample_credit_end = GetPhantomSample("credit_end", true);
            pSample_credit = GetPhantomSample("credit", true);
            pSample_credit_short = GetPhantomSample("credit_short", true);
            pSample_DrumFill = GetPhantomSample("DrumFill", true);
            pSample_FreeGameIntro = GetPhantomSample("FreeGameIntro", true);
            pSample_hit8 = GetPhantomSample("hit8", true);
            pSample_jackpot_celebration = GetPhantomSample("jackpot_celebration", true);
            pSample_MatchThree = GetPhantomSample("MatchThree", true);
            pSample_Match_20FreeGames = GetPhantomSample("Match_20FreeGames", true);
            pSample_PickIntro = GetPhantomSample("PickIntro", true);
            pSample_ProgressiveAlarm = GetPhantomSample("ProgressiveAlarm", true);
            pSample_QHBW_PickLoop = GetPhantomSample("QHBW_PickLoop", true);
            pSample_QHBW_Select = GetPhantomSample("QHBW_Select", true);
            pSample_QH_FullGroove = GetPhantomSample("QH_FullGroove", true);
            pSample_QH_Tag = GetPhantomSample("QH_Tag", true);
            pSample_reelstop = GetPhantomSample("reelstop", true);
            pSample_Select_4 = GetPhantomSample("Select_4", true);
            pSample_HopperCoins = GetPhantomSample("hopperCoins", true);
            pSample_Hopper = GetPhantomSample("hopperCoinsClap", true);

            //Loaders
            cl_pCoords = GetCoordLoader("QuickHitPlatinumBlackAndWhiteSevensScreenCoords");
            // This must come last: the coordinate loader above is the one every getter depends on.
            ml_pMath = GetMathLoader();
        }

        #endregion       

        public PhantomPoint GetCenterPoint()
        {
            // Rect 52's center is the starting position for most sprites built in this class.
            return cl_pCoords.GetRect(52).Center();
        }

        public PhantomRect[] GetPickemWinRect()
        {
            // Twenty rects in reverse coordinate order: entry i is rect 40 - i, so entry 0 is rect
            // 40 and entry 19 is rect 21.
            PhantomRect[] ret = new PhantomRect[20];

            ret[0] = cl_pCoords.GetRect(40);//Body Vanish Rect 
            ret[1] = cl_pCoords.GetRect(39);
            ret[2] = cl_pCoords.GetRect(38);
            ret[3] = cl_pCoords.GetRect(37);
            ret[4] = cl_pCoords.GetRect(36);
            ret[5] = cl_pCoords.GetRect(35);
            ret[6] = cl_pCoords.GetRect(34);
            ret[7] = cl_pCoords.GetRect(33);
            ret[8] = cl_pCoords.GetRect(32);
            ret[9] = cl_pCoords.GetRect(31);
            ret[10] = cl_pCoords.GetRect(30);
            ret[11] = cl_pCoords.GetRect(29);
            ret[12] = cl_pCoords.GetRect(28);
            ret[13] = cl_pCoords.GetRect(27);
            ret[14] = cl_pCoords.GetRect(26);
            ret[15] = cl_pCoords.GetRect(25);
            ret[16] = cl_pCoords.GetRect(24);
            ret[17] = cl_pCoords.GetRect(23);
            ret[18] = cl_pCoords.GetRect(22);
            ret[19] = cl_pCoords.GetRect(21);

            return ret;
        }

        public PhantomPoint[][] GetRedDotRects()
        {
            // A grid of six rows by three columns of points. Entry [i][j] is the center of rect 20
            // - 3i - j; for example, [2][1] is rect 20 - 6 - 1 = 13. Rects 3 through 20 are used.
            PhantomPoint[][] ret = new PhantomPoint[6][];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = new PhantomPoint[3];
            }

            ret[0][0] = cl_pCoords.GetRect(20).Center();
            ret[0][1] = cl_pCoords.GetRect(19).Center();
            ret[0][2] = cl_pCoords.GetRect(18).Center();
                                    
            ret[1][0] = cl_pCoords.GetRect(17).Center();
            ret[1][1] = cl_pCoords.GetRect(16).Center();
            ret[1][2] = cl_pCoords.GetRect(15).Center();
                                    
            ret[2][0] = cl_pCoords.GetRect(14).Center();
            ret[2][1] = cl_pCoords.GetRect(13).Center();
            ret[2][2] = cl_pCoords.GetRect(12).Center();
                                    
            ret[3][0] = cl_pCoords.GetRect(11).Center();
            ret[3][1] = cl_pCoords.GetRect(10).Center();
            ret[3][2] = cl_pCoords.GetRect(9).Center();
                                    
            ret[4][0] = cl_pCoords.GetRect(8).Center();
            ret[4][1] = cl_pCoords.GetRect(7).Center();
            ret[4][2] = cl_pCoords.GetRect(6).Center();
                                    
            ret[5][0] = cl_pCoords.GetRect(5).Center();
            ret[5][1] = cl_pCoords.GetRect(4).Center();
            ret[5][2] = cl_pCoords.GetRect(3).Center();

            return ret;
        }

        public PhantomSprite[] GetShadowAeComps(int iNumberNeeded)
        {
            // The caller picks the count, and an argument of 0 returns an empty array.
            PhantomSprite[] ret = new PhantomSprite[iNumberNeeded];
            for (int i = 0; i <ret.Length; i++)
            {
                // Each sprite gets its own Clone() of the shadow template, and every sprite starts
                // at the center point.
                ret[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_PickemShadow.Clone(), GetCenterPoint());
            }
            return ret;
        }

        public PhantomSprite[] GetWildSparkles()
        {
            // Always returns three sprites, each already animating when returned.
            PhantomSprite[] ret = new PhantomSprite[3];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = PhantomSpriteFactory.CreateParticleSprite(pParticleSystem_WildSparkles.Clone(), GetCenterPoint(), 0f, true, true);
                ret[i].StartAnimation();
            }
            return ret;
        }

        public PhantomSprite[] GetRedChasers()
        {
            PhantomSprite[] ret = new PhantomSprite[3];
            for (int i = 0; i < ret.Length; i++)
            {
                PhantomParticleSystem placeholder = pParticleSystem_RedChaser.Clone();
                // Looping is turned on for each clone before its sprite is built. The wild
                // sparkles above get no such call.
                placeholder.SetLoopFlag(true);
                ret[i] = PhantomSpriteFactory.CreateParticleSprite(placeholder, GetCenterPoint(), 0f, true, true);
                ret[i].StartAnimation();
            }
            return ret;
        }

        public PhantomSprite GetBannerForBonus(int iBonusRound)
        {
            // Round 1 gives the pick banner and round 2 the free-game banner. Any other value,
            // including 0 or a negative, gives the base banner. All three are placed at rect 41's
            // center.
            switch(iBonusRound)
            {
                case (1):
                    return PhantomSpriteFactory.CreateTextureSprite(pTexture_PickBanner, cl_pCoords.GetRect(41).Center(), 1f);

                case (2):
                    return PhantomSpriteFactory.CreateTextureSprite(pTexture_BonusBanner, cl_pCoords.GetRect(41).Center(), 1f);

                default:
                    return PhantomSpriteFactory.CreateTextureSprite(pTexture_BaseBanner, cl_pCoords.GetRect(41).Center(), 1f);
            }
        }

        public PhantomSprite GetTranstionSprite()
        {
            // Passes the stored transition composition itself, not a Clone(), unlike the pick-em
            // and shadow getters.
            PhantomSprite ret = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_Transition_Transition_AECompData,
                GetCenterPoint());
            return ret;
        }

        public PhantomSprite[] GetRandomLosingPrizes(int iNumberOfEmptyPlaces)
        {
            // One sprite per empty place. Each draws the next prize type from the shared
            // generator, then is faded to 0 so it stays hidden until its fade level is raised.
            PhantomSprite[] ret = new PhantomSprite[iNumberOfEmptyPlaces];
            for(int i = 0; i < ret.Length; i++)
            {
                ret[i] = GetPrizeTexture(_rwor_randomPickTextures.GetNextIndex());
                ret[i].SetFadeLevel(0f);
            }

            return ret;
        }

        PhantomSprite GetPrizeTexture(int iPrizetype)
        {
            // Types 0 to 6 are replaced by a texture sprite at the center point. Any other value
            // returns this plain PhantomSprite unchanged.
            PhantomSprite ret = new PhantomSprite();
            if (iPrizetype == 0)
            {
                ret = PhantomSpriteFactory.CreateTextureSprite(pTextures_Pickem[iPrizetype], GetCenterPoint(), 1);
            }
            else if (iPrizetype == 1)
            {
                ret = PhantomSpriteFactory.CreateTextureSprite(pTextures_Pickem[iPrizetype], GetCenterPoint(), 1);
            }
            else if (iPrizetype == 2)
            {
                ret = PhantomSpriteFactory.CreateTextureSprite(pTextures_Pickem[iPrizetype], GetCenterPoint(), 1);
            }
            else if (iPrizetype == 3)
            {
                ret = PhantomSpriteFactory.CreateTextureSprite(pTextures_Pickem[iPrizetype], GetCenterPoint(), 1);
            }
            else if (iPrizetype == 4)
            {
                ret = PhantomSpriteFactory.CreateTextureSprite(pTextures_Pickem[iPrizetype], GetCenterPoint(), 1);
            }
            else if (iPrizetype == 5)
            {
                ret = PhantomSpriteFactory.CreateTextureSprite(pTextures_Pickem[iPrizetype], GetCenterPoint(), 1);
            }
            else if (iPrizetype == 6)
            {
                ret = PhantomSpriteFactory.CreateTextureSprite(pTextures_Pickem[iPrizetype], GetCenterPoint(), 1);
            }
            return ret;
        }

		/// <summary>
		/// Builds one award animation per prize, in list order, so the result has as many entries
		/// as pList.prizes.
		/// </summary>
		public PhantomSprite[] GetPickemSprites(PhantomPickemPrizeList pList)
		{
			int counter = 0;
			PhantomSprite[] ret = new PhantomSprite[pList.prizes.Count];

			PhantomSprite prizeSprite = new PhantomSprite();
			for (counter = 0; counter < pList.prizes.Count; counter++)
			{
                int spriteType = pList.prizes[counter].iPrizeType;
				// The prize type the math model assigned becomes the pTextures_Pickem index
				// through GetPrizeTexture.
				prizeSprite = GetPrizeTexture(spriteType);

				// A fresh Clone() of the award composition for each prize, so each can hold a
				// different prize sprite.
				ret[counter] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_PickEmAward_PickEmAward_AECompData.Clone(), GetCenterPoint());
				ret[counter].GetAEComp().ReplaceLayerWithPhantomSprite(9, prizeSprite);//9 is the layer where the symbol is.
				// Switched on after the prize sprite is attached to layer 9, so that sprite
				// animates together with the composition.
				ret[counter].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			}

			return ret;
		}

        public PhantomSprite GetPickemBackGround()
        {
            // Placed at the center of rect 2 rather than the usual rect 52. Like the transition
            // getter, it uses the stored composition without Clone().
            PhantomSprite ret = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAEComp_BonusTransition_BonusTransition_AECompData, cl_pCoords.GetRect(2).Center());
            return ret;
        }

        public PhantomSprite[][] GetRedDotsSprites()
        {
            PhantomSprite[][] ret;
            // Supplies the same six-by-three layout of positions that the sprite grid below fills.
            PhantomPoint[][] rects = GetRedDotRects();
            ret = new PhantomSprite[6][];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = new PhantomSprite[3];
                for(int j = 0; j < ret[i].Length; j++)
                {
                    // Every dot shares pTexture_RedDot, and each is placed at its matching grid
                    // point.
                    ret[i][j] = PhantomSpriteFactory.CreateTextureSprite(pTexture_RedDot, rects[i][j], 0f);
                }
                
            }
            return ret;
        }
        
    }
}
