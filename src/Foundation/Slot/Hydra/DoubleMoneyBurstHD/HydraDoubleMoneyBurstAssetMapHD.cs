/*
 * Gathers the textures, fonts, particle systems, sounds and AE compositions for the double money
 * burst game into public fields that other classes read directly. The constructor only forwards
 * the bundle and stage size to the base AssetMap. Loading happens in the InitializeAssets
 * override. It lets the base class load first, then looks up each item by its key in the bundle.
 * Any field read before that override has run is still null.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurstHD
{
    public class HydraDoubleMoneyBurstAssetMapHD : AssetMap
    {
        public PhantomTexture pTexture_BurstLinesBottom;
        public PhantomTexture pTexture_BurstLinesTop;
        public PhantomTexture pTexture_BurstMeter;
        public PhantomTexture pTexture_DarkenBurstLines;
        public PhantomTexture pTexture_ReelFrame;
        public PhantomTexture pTexture_TeethBottom;
        public PhantomTexture pTexture_TeethTop;
        public PhantomTexture pTexture_ThreeBonusSymbolTransMessage;
        public PhantomTexture pTexture_BothSetsHeldTransMessage;
        public PhantomTexture pTexture_TopSetHeldTransMessage;
        public PhantomTexture pTexture_BotSetHeldTransMessage;
        public PhantomTexture pTexture_BonusMessageBackground;
        
        public PhantomTileMap pTileMap_BurstNumber;
        public PhantomTileMap pTileMap_RedBallOpens;
        public AnimatingTileMap animTileMap_BigWinTally;
        public AnimatingTileMap animTileMap_WhiteRectangle;
        
        public PhantomFont pFont_BigWin;
        public PhantomFont pFont_MessageBar;
        public PhantomFont pFont_Message;
        public PhantomFont pFont_Meter;
        public PhantomFont pFont_Tally;
        public PhantomFont pFont_Win;
        public PhantomFont pFont_TransitionMessage;
        
        public PhantomParticleSystem pParticle_BigWin;
        public PhantomParticleSystem pParticle_BigWinOutro;
        
        public PhantomSample pSample_ChunkReelStop;
        public PhantomSample pSample_ClassicBigWin;
        public PhantomSample pSample_ReelStopGrpReels;
        public PhantomSample pSample_MoneyBurstTransCloseV4;
        public PhantomSample pSample_MoneyBurstTransitionOpen;

        public AnimatingAEComposition      ae_BonusTransIn;
        public AnimatingAEComposition      ae_BonusTransOut;
        /// <summary>
        /// Sized for the sixteen samples loaded below. Index i is the slot a caller asks for, not
        /// the number at the end of the sample key.
        /// </summary>
        public PhantomSample[] pSample_BonusWinLine = new PhantomSample[ 16 ];
        
        public HydraDoubleMoneyBurstAssetMapHD( PhantomAssetBundle pBundle, int stageWidth, int stageHeight ) : 
            base( pBundle, stageWidth, stageHeight,  true )
        {
        }
        
        /// <summary>
        /// Fills the fields of this map, and each one stays null until this runs.
        /// </summary>
        protected override void InitializeAssets()
        {
            // Runs the base loading first, so whatever the base class sets up is in place before
            // this game's own assets are fetched.
            base.InitializeAssets();
            
            // Texture keys are names in the bundle data, and several differ from the field names.
            // For example, the transition message fields load keys that begin with
            // TransitionMessage, and the message background loads TransitionBackground. Search by
            // key when swapping art.
            pTexture_BurstLinesBottom = GetPhantomTextureFromJSON( "BurstLinesBottom" );
            pTexture_BurstLinesTop = GetPhantomTextureFromJSON( "BurstLinesTop" );
            pTexture_DarkenBurstLines = GetPhantomTextureFromJSON( "DarkenBurstLines" );
            pTexture_ReelFrame = GetPhantomTextureFromJSON( "ReelFrame" );
            pTexture_TeethBottom = GetPhantomTextureFromJSON( "TeethBottom" );
            pTexture_TeethTop = GetPhantomTextureFromJSON( "TeethTop" );
            pTexture_BonusMessageBackground = GetPhantomTextureFromJSON("TransitionBackground");
            pTexture_ThreeBonusSymbolTransMessage = GetPhantomTextureFromJSON("TransitionMessageBig");
            pTexture_BothSetsHeldTransMessage = GetPhantomTextureFromJSON("TransitionMessageBothSetsHeld");
            pTexture_TopSetHeldTransMessage = GetPhantomTextureFromJSON("TransitionMessageSet1Held");
            pTexture_BotSetHeldTransMessage = GetPhantomTextureFromJSON("TransitionMessageSet2Held");
            
            // All fonts come from the Fonts group, and the second argument is the font's key
            // within that group.
            pFont_BigWin = GetPhantomFont( "Fonts", "BigWinFont_" );
            pFont_MessageBar = GetPhantomFont( "Fonts", "MessageBarFont_" );
            pFont_Message = GetPhantomFont( "Fonts", "MessageFont_" );
            pFont_Meter = GetPhantomFont( "Fonts", "MeterFont_" );
            pFont_Tally = GetPhantomFont( "Fonts", "TallyFont_" );
            pFont_TransitionMessage = GetPhantomFont("Fonts", "TransMessageFont_");
            pFont_Win = GetPhantomFont( "Fonts", "WinFont_" );

            // Each big win particle system has ActivateFullOffset(true) applied right after
            // loading, so every reader of these fields gets the system with that setting already
            // on.
            pParticle_BigWin = GetParticleSystem( "BigWinIntroAndLoop" );
            pParticle_BigWin.ActivateFullOffset( true );
            pParticle_BigWinOutro = GetParticleSystem( "BigWinOutro" );
            pParticle_BigWinOutro.ActivateFullOffset( true );
            
            // The animated tile map is built from the two named tiles in this array order.
            string[]   tileMap = { "TransparentRectangle", "WhiteRectangle"};
            animTileMap_WhiteRectangle  = new AnimatingTileMap(GetPhantomTileMap(tileMap), 0, 1,    8);
            
            // The array slots do not follow the sample key numbers: slot 0 holds WINLINE_5, slot 3
            // holds WINLINE_6 and slot 12 holds WINLINE_1. Reordering these lines changes which
            // sound a given slot plays.
            pSample_BonusWinLine[0]    =  GetPhantomSample("JW2_BONUS_WINLINE_5",true);
            pSample_BonusWinLine[1]    =  GetPhantomSample("JW2_BONUS_WINLINE_7",true);
            pSample_BonusWinLine[2]    =  GetPhantomSample("JW2_BONUS_WINLINE_8",true);
            pSample_BonusWinLine[3]    =  GetPhantomSample("JW2_BONUS_WINLINE_6",true);
            pSample_BonusWinLine[4]    =  GetPhantomSample("JW2_BONUS_WINLINE_9",true);
            pSample_BonusWinLine[5]    =  GetPhantomSample("JW2_BONUS_WINLINE_11",true);
            pSample_BonusWinLine[6]    =  GetPhantomSample("JW2_BONUS_WINLINE_12",true);
            pSample_BonusWinLine[7]    =  GetPhantomSample("JW2_BONUS_WINLINE_10",true);
            pSample_BonusWinLine[8]    =  GetPhantomSample("JW2_BONUS_WINLINE_13",true);
            pSample_BonusWinLine[9]    =  GetPhantomSample("JW2_BONUS_WINLINE_15",true);
            pSample_BonusWinLine[10]   =  GetPhantomSample("JW2_BONUS_WINLINE_16",true);
            pSample_BonusWinLine[11]   =  GetPhantomSample("JW2_BONUS_WINLINE_14",true);
            pSample_BonusWinLine[12]   =  GetPhantomSample("JW2_BONUS_WINLINE_1",true);
            pSample_BonusWinLine[13]   =  GetPhantomSample("JW2_BONUS_WINLINE_3",true);
            pSample_BonusWinLine[14]   =  GetPhantomSample("JW2_BONUS_WINLINE_4",true);
            pSample_BonusWinLine[15]   =  GetPhantomSample("JW2_BONUS_WINLINE_2",true);

            pSample_ChunkReelStop    =  GetPhantomSample("CHUNKREELSTOP",true);
            pSample_ClassicBigWin    =  GetPhantomSample("CLASSIC_BIGWIN",true);
            pSample_ReelStopGrpReels =  GetPhantomSample("REELSTOP_GRP_REELS",true);

            pSample_MoneyBurstTransCloseV4  =  GetPhantomSample( "MONEYBURST_TRANS_CLOSE_v4",true  );
            pSample_MoneyBurstTransitionOpen = GetPhantomSample("MONEYBURST_TRANSITION_OPEN", true);

            // The outgoing bonus composition is loaded from the tally composition key, not from a
            // key named for the transition out.
            ae_BonusTransIn      =  GetAeComposition("DMBTransitionAECompData");
            ae_BonusTransOut     =  GetAeComposition("DMBTallyAECompData");
        }
    }
}
