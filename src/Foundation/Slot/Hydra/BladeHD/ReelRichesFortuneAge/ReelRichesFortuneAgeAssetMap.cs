/*
 * Loads and holds every animation composition, particle system, font and sound sample this game
 * uses, as public fields that other game classes read after construction. InitializeAssets runs
 * the base setup, fetches the math and coordinate loaders, then fills the fields through five
 * setup methods. Only symbol setup depends on an earlier step, because it reads the coordinate
 * loader. Several groups are parallel arrays in the fixed colour order green, purple, blue,
 * yellow, red. A given index therefore means the same colour across wheels, coins, coin bounces
 * and bonus-wheel particles.
 */
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge
{
	public partial class ReelRichesFortuneAgeAssetMap : AssetMap
	{
		#region Constants
		/// <summary>
		/// Document name passed to GetCoordLoader. The rectangle and midpoint indices read through
		/// coordLoader, such as 14 in SetupSymbols and 12 in the bonus wheel, refer to entries of
		/// this document.
		/// </summary>
		private const string _DOC_COORDS = "RR_FortuneAge_Coords";

		private const float _STANDARD_FRAMERATE = 16;
		#endregion

		#region Public members
		public CoordLoader						coordLoader ;
		public MathLoader						mathLoader ;
		
		/// <summary>
		/// Indexed 0 to 17 in the order of the name table in SetupSymbols, and index 1 is the only
		/// entry given a clip rectangle.
		/// </summary>
		public AnimatingAEComposition[]			pAE_Symbols ;
		public AnimatingAEComposition		ae_Bkg_BaseGame_Frame ;
		public AnimatingAEComposition		ae_Bkg_BG_Background ;
		public AnimatingAEComposition		ae_Bkg_FreeGame ;
		public AnimatingAEComposition		ae_Bkg_LuckyPick ;
		public AnimatingAEComposition		ae_Overlay_FreeSpinOverlay ;
		public AnimatingAEComposition 		ae_Reel_BGReel;
		public AnimatingAEComposition 		ae_Reel_FGReel;
		public AnimatingAEComposition 		ae_Reel_BGSingleReel;
		public AnimatingAEComposition 		ae_Reel_FGSingleReel;
		public AnimatingAEComposition		ae_SymbolRulerHead ;
		public AnimatingAEComposition		ae_Sym_Bonus ;
		public AnimatingAEComposition		ae_Sym_GreyCoin ;
		public AnimatingAEComposition		ae_Sym_LuckyBag ;
		public AnimatingAEComposition		ae_Sym_LuckyBagFaded ;
		/// <summary>
		/// Seven entries each. Indices 0 to 4 all load the same jewel composition name, while 5 and
		/// 6 load two distinct names. The static array mirrors this layout, with the static jewel
		/// name at 0 to 4 and the same two names at 5 and 6.
		/// </summary>
		public AnimatingAEComposition[]		ae_PickemPrizes ;
		public AnimatingAEComposition[]		ae_PickemStaticPrizes ;
		public AnimatingAEComposition		ae_Sym_GSjewel ;
		public AnimatingAEComposition		ae_Overlay_LuckyPickJewelSlotShine ;
		public AnimatingAEComposition		ae_Overlay_LuckyPickTransition ;
		public AnimatingAEComposition		ae_Overlay_Pick_Burst ;
		public AnimatingAEComposition		ae_Overlay_Pick_Hit ;
		public AnimatingAEComposition		ae_Overlay_CoinSpin ;
		public AnimatingAEComposition		ae_Overlay_FireReelInner ;
		/// <summary>
		/// ae_Wheel_Wheels, ae_Sym_Coins and ae_Sym_CoinBounces hold five entries each and are
		/// filled in one loop, so index i is the same colour in all three.
		/// </summary>
		public AnimatingAEComposition[]		ae_Wheel_Wheels ;
		public AnimatingAEComposition		ae_Overlay_BonusWheelTransition ;
		public AnimatingAEComposition		ae_Sym_Wild_TextOnly ;
		public AnimatingAEComposition[]			ae_Sym_Coins ;
		public AnimatingAEComposition[] 			ae_Sym_CoinBounces ;
		/// <summary>
		/// Four entries each, filled together so appear and glow compositions pair by index.
		/// </summary>
		public AnimatingAEComposition[]		ae_Wheel_Frame_Appears ;
		public AnimatingAEComposition[] 		ae_Wheel_Frame_Glows ;
		public AnimatingAEComposition			ae_Overlay_TallyBox_Highlight ;
		public AnimatingAEComposition			ae_Overlay_Winner ;
		public AnimatingAEComposition			ae_Overlay_Retrigger ;


		public PhantomParticleSystem[]			pParticle_BonusWheels ;
		public PhantomParticleSystem			pParticle_FG_AllWinsAt ;
		public PhantomParticleSystem 			pParticle_FireBox;
		public PhantomParticleSystem[] 			pParticle_FireReelInners;
		public PhantomParticleSystem			pParticle_RetriggerExplosion ;
		public PhantomParticleSystem			pParticle_TransitionCoins ;
		public PhantomParticleSystem			pParticle_TransitionCoinsB ;
		public PhantomParticleSystem[]			pParticle_WheelFrameJackpots ;

		public PhantomFont						pMainTallyFont ;
		public PhantomFont						pFGWinMultiplierFont ;
		public PhantomFont						pFreeGameTallyFont ;
		public PhantomFont						pLuckyPick_FreeSpinCounterFont ;
		public PhantomFont						pLuckyPick_MultiplierFont ;
		public PhantomFont 						pBonusWheelFont ;
		public PhantomFont						pWinnerFont ;

		/// <summary>
		/// Sample fields and arrays are allocated by initializers because C# runs field
		/// initializers before the base constructor. SetupSounds writes into the three sample
		/// arrays by index without allocating them. If InitializeAssets runs from the base
		/// constructor, as its summary says, allocating these arrays in this class's constructor
		/// body would leave them null at that point. The single samples are replaced by
		/// SetupSounds.
		/// </summary>
		public PhantomSample					pSample_CoinsMoveOutToReel = new PhantomSample();
		public PhantomSample[]					pSample_CoinTriggers = new PhantomSample[5];
		public PhantomSample					pSample_FA_RetriggerText = new PhantomSample() ;
		public PhantomSample					pSample_FortuneAgeMusicEnding = new PhantomSample();
    	public PhantomSample					pSample_FortuneAgeMusicLoop = new PhantomSample();
    	public PhantomSample					pSample_FortuneAgePickingMusicLoop = new PhantomSample();
    	public PhantomSample[]					pSample_GemMoves = new PhantomSample[5];
		public PhantomSample					pSample_PlusFiveSpinsMove = new PhantomSample() ;
		public PhantomSample					pSample_ROR_ContinuousBaseGameLoop = new PhantomSample();
    	public PhantomSample					pSample_RORBagPick = new PhantomSample();
    	public PhantomSample					pSample_RORProgSpinMusic1 = new PhantomSample();
    	public PhantomSample					pSample_RORProgSpinMusicIntro = new PhantomSample() ;
    	public PhantomSample					pSample_RORWinCredits = new PhantomSample() ;
		public PhantomSample[]					pSample_RORWinProgressives = new PhantomSample[5] ;
		public PhantomSample					pSample_RR_AnticipationWithFire = new PhantomSample() ;
		public PhantomSample					pSample_RR_CoinUpgrade = new PhantomSample() ;
		public PhantomSample					pSample_RR_TriggerFire = new PhantomSample() ;
		public PhantomSample					pSample_ThirdCollectedSparkle = new PhantomSample();
    	public PhantomSample					pSample_TransCoins = new PhantomSample();
    	public PhantomSample					pSample_WedgeActivate = new PhantomSample();

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pBundle"></param>
		/// <param name="stageWidth"></param>
		/// <param name="stageHeight"></param>
		public ReelRichesFortuneAgeAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) 
		{
		}

		/// <summary>
		/// Initializes all the assets of this game. InitializeAssets is automatically called by the AssetMap constructor.
		/// </summary>
		protected override void InitializeAssets()
		{
			// The two loaders must be set before the setup calls, because SetupSymbols reads
			// coordLoader.
			base.InitializeAssets();

			mathLoader = GetMathLoader();
			coordLoader = GetCoordLoader(_DOC_COORDS);
			
			// Among these calls only SetupSymbols needs state set earlier in this method. The
			// others read only their own name tables, so their relative order can change.
			SetupAEComps();
			SetupSymbols();
			SetupFonts();
			SetupSounds();
			SetupParticles();
		}

		private void SetupSymbols()
		{
			// Position in this table fixes the index in pAE_Symbols. Inserting or reordering an
			// entry shifts every later index and can move the ruler off index 1, which is the only
			// index that gets the clip rectangle. The table holds 18 names, matching the hardcoded
			// 18 below.
			string[] SYMBOL_DATA_NAMES = {"Sym_Wild_AECompData", "Sym_Ruler_AECompData", "Sym_Pot_AECompData", "Sym_Gold_AECompData",
					"Sym_Perfume_AECompData", "Sym_Vase_AECompData", "Sym_A_AECompData", "Sym_K_AECompData", 
					"Sym_Q_AECompData",	"Sym_J_AECompData", "Sym_Ten_AECompData", "Sym_BonusTrigger_AECompData",
					"Sym_GreyCoinStatic_AECompData", "Sym_GreenCoinStatic_AECompData", "Sym_PurpleCoinStatic_AECompData",
					"Sym_BlueCoinStatic_AECompData", "Sym_YellowCoinStatic_AECompData", "Sym_RedCoinStatic_AECompData"};

			// Fetched once before the loop and applied only to the composition at index 1.
			PhantomRect specialRect = coordLoader.GetRect(14);	
			
			pAE_Symbols = new AnimatingAEComposition[18];

			// The bound is hardcoded instead of taken from the table length. The table and the
			// array must therefore both keep 18 entries, and a shorter table would throw
			// IndexOutOfRangeException.
			for (int i = 0; i < 18; i++)
			{
				pAE_Symbols[i] = GetAeComposition(SYMBOL_DATA_NAMES[i]);
				if (i == 1) // 1 is the index of special rect for ruler
				{
					pAE_Symbols[i].CreateRelativeClipRect(specialRect);
				}
			}
		}

		private void SetupAEComps()
		{
			ae_Bkg_BaseGame_Frame = GetAeComposition("Bkg_BaseGame_Frame_AECompData");
			ae_Bkg_BG_Background = GetAeComposition("Bkg_BG_Background_AECompData");
			ae_Bkg_FreeGame = GetAeComposition("Bkg_FreeGame_AECompData");
			ae_Bkg_LuckyPick = GetAeComposition("Bkg_LuckyPick_AECompData");
			ae_Overlay_FreeSpinOverlay = GetAeComposition("Overlay_FreeSpinOverlay_AECompData");
			ae_Reel_BGReel = GetAeComposition("Reel_BGReel_AECompData");
			ae_Reel_FGReel = GetAeComposition("Reel_FGReel_AECompData");
			ae_Reel_BGSingleReel = GetAeComposition("Reel_BGSingleReel_AECompData");
			ae_Reel_FGSingleReel = GetAeComposition("Reel_FGSingleReel_AECompData");
			ae_SymbolRulerHead = GetAeComposition("Sym_RulerHead_AECompData");
			ae_Sym_Bonus = GetAeComposition("Sym_Bonus_AECompData");
			ae_Sym_GreyCoin = GetAeComposition("Sym_GreyCoin_AECompData");
			ae_Sym_LuckyBag = GetAeComposition("Sym_LuckyBag_AECompData");
			ae_Sym_LuckyBagFaded = GetAeComposition("Sym_LuckyBagFaded_AECompData");
			ae_Sym_GSjewel = GetAeComposition("Sym_GSjewel_AECompData");
			ae_Overlay_LuckyPickJewelSlotShine = GetAeComposition("Overlay_LuckyPickJewelSlotShine_AECompData");
			// Set to loop right after loading. The coin bounces and frame glows below get the same
			// flag, and no other composition in this class has its loop flag set.
			ae_Overlay_LuckyPickJewelSlotShine.SetLoopFlag(true);
			ae_Overlay_LuckyPickTransition = GetAeComposition("Overlay_LuckyPickTransition_AECompData");
			ae_Overlay_Pick_Burst = GetAeComposition("Overlay_Pick_Burst_AECompData");
			ae_Overlay_Pick_Hit = GetAeComposition("Overlay_Pick_Hit_AECompData");
			ae_Overlay_CoinSpin = GetAeComposition("Overlay_CoinSpin_AECompData");
			ae_Overlay_FireReelInner = GetAeComposition("Overlay_FireReelInner_AECompData");
			ae_Overlay_BonusWheelTransition = GetAeComposition("Overlay_BonusWheelTransition_AECompData");
			ae_Overlay_TallyBox_Highlight = GetAeComposition("Overlay_TallyBox_Highlight_AECompData");
			ae_Sym_Wild_TextOnly = GetAeComposition("Sym_Wild_TextOnly_AECompData");
			ae_Overlay_Winner = GetAeComposition("Overlay_Winner_AECompData");
			ae_Overlay_Retrigger = GetAeComposition("Overlay_Retrigger_AECompData");

			// pick em AE
			ae_PickemPrizes = new AnimatingAEComposition[7];

			// Seven names for the seven pick prize slots. The first five are identical, yet each
			// index still gets its own GetAeComposition call.
			string[] pickSpritesNames = {"Sym_GSjewel_AECompData", "Sym_GSjewel_AECompData", "Sym_GSjewel_AECompData", "Sym_GSjewel_AECompData",
						"Sym_GSjewel_AECompData", "Sym_OneX_AECompData", "Sym_FreeSpins_AECompData"};
						
			// The bound comes from the name table, so the table must not grow past the seven slots
			// allocated above.
			for(int i = 0; i < pickSpritesNames.Length; i++)
			{
				ae_PickemPrizes[i] = GetAeComposition(pickSpritesNames[i]);
			}

			// pick em static
			ae_PickemStaticPrizes = new AnimatingAEComposition[7];

			string[] pickSpritesNamesStatic = { "Sym_GSjewelStatic_AECompData", "Sym_GSjewelStatic_AECompData", "Sym_GSjewelStatic_AECompData", "Sym_GSjewelStatic_AECompData",
						"Sym_GSjewelStatic_AECompData", "Sym_OneX_AECompData", "Sym_FreeSpins_AECompData" };

			for (int i = 0; i < pickSpritesNamesStatic.Length; i++)
			{
				ae_PickemStaticPrizes[i] = GetAeComposition(pickSpritesNamesStatic[i]);
			}

			// wheels
			ae_Wheel_Wheels = new AnimatingAEComposition[5];
			ae_Sym_Coins = new AnimatingAEComposition[5];
			ae_Sym_CoinBounces = new AnimatingAEComposition[5];

			// Colour order here sets the index meaning for the wheel, coin and coin-bounce arrays
			// and must match coinAEs, coinBounceAEs and the bonus-wheel particle names.
			string[] wheelAEs = {"Wheel_Wheel_Green_AECompData", "Wheel_Wheel_Purple_AECompData", "Wheel_Wheel_Blue_AECompData",
						 "Wheel_Wheel_Yellow_AECompData", "Wheel_Wheel_Red_AECompData"};
			
			string[] coinAEs = {"Sym_GreenCoin_AECompData", "Sym_PurpleCoin_AECompData", "Sym_BlueCoin_AECompData",
						 "Sym_YellowCoin_AECompData", "Sym_RedCoin_AECompData"};
						 
			string[] coinBounceAEs = {"Sym_GreenCoinBounce_AECompData", "Sym_PurpleCoinBounce_AECompData", "Sym_BlueCoinBounce_AECompData",
						 "Sym_YellowCoinBounce_AECompData", "Sym_RedCoinBounce_AECompData"};
						 
			// The bound is wheelAEs.Length, so coinAEs and coinBounceAEs need at least as many
			// names. All three tables hold five, matching the arrays above.
			for (int i = 0; i < wheelAEs.Length; i++)
			{
				ae_Wheel_Wheels[i] = GetAeComposition(wheelAEs[i]);
				ae_Sym_Coins[i] = GetAeComposition(coinAEs[i]);
				ae_Sym_CoinBounces[i] = GetAeComposition(coinBounceAEs[i]);
				ae_Sym_CoinBounces[i].SetLoopFlag(true);
			}

			// frames
			string[] wheelFrameAppearAEs = {"Wheel_Frame1_Appear_AECompData", "Wheel_Frame2_Appear_AECompData", 
				"Wheel_Frame3_Appear_AECompData", "Wheel_Frame4_Appear_AECompData"};

			// Glow names pair by index with the appear names. The loop below runs on the appear
			// table's length and reads both tables.
			string[] wheelFrameGlowAEs = {"Wheel_Frame1_Glow_AECompData", "Wheel_Frame2_Glow_AECompData", 
				"Wheel_Frame3_Glow_AECompData", "Wheel_Frame4_Glow_AECompData"};

			ae_Wheel_Frame_Appears = new AnimatingAEComposition[4];
			ae_Wheel_Frame_Glows = new AnimatingAEComposition[4];

			for (int i = 0; i < wheelFrameAppearAEs.Length; i++)
			{
				ae_Wheel_Frame_Appears[i] = GetAeComposition(wheelFrameAppearAEs[i]);
				ae_Wheel_Frame_Glows[i] = GetAeComposition(wheelFrameGlowAEs[i]);
				ae_Wheel_Frame_Glows[i].SetLoopFlag(true);
			}
		}

		/// <summary>
		/// Creates all the particle systems for the game
		/// </summary>
		private void SetupParticles()
		{
			// Same colour order as the wheel compositions, so pParticle_BonusWheels[i] matches
			// ae_Wheel_Wheels[i]. The bonus wheel relies on this by using one index for both.
			string[] bonusWheelNames = {"BonusWheelGreen", "BonusWheelPurple", "BonusWheelBlue", "BonusWheelYellow", "BonusWheelRed"};
			pParticle_BonusWheels = new PhantomParticleSystem[5];
			
			// The hardcoded 5 must match both this name table and the array size above.
			for (int i = 0; i < 5; i++)
			{
				pParticle_BonusWheels[i] = GetParticleSystem(bonusWheelNames[i]);
			}
			
			pParticle_FG_AllWinsAt = GetParticleSystem("FG_AllWinsAt");
			
			pParticle_FireBox = GetParticleSystem("FireBox");
			
			string[] fieReelInnerNames = {"FireReelInner_1", "FireReelInner_2", "FireReelInner_3", "FireReelInner_4"};
			// Sized from the name table, so adding a name here grows the array and the loop with
			// it.
			pParticle_FireReelInners = new PhantomParticleSystem[fieReelInnerNames.Length];
			
			for (int i = 0; i < pParticle_FireReelInners.Length; i++)
			{
				pParticle_FireReelInners[i] = GetParticleSystem(fieReelInnerNames[i]);
			}
			
			pParticle_RetriggerExplosion = GetParticleSystem("RetriggerExplosion");
			
			pParticle_TransitionCoins = GetParticleSystem("Transition_Coins");
			pParticle_TransitionCoinsB = GetParticleSystem("Transition_Coins_B");
			
			string[] wheelFrameJackpotNames = {"WheelFrameJackpot_1", "WheelFrameJackpot_2", "WheelFrameJackpot_3", "WheelFrameJackpot_4"};
			pParticle_WheelFrameJackpots = new PhantomParticleSystem[wheelFrameJackpotNames.Length];
			
			for (int i = 0; i < wheelFrameJackpotNames.Length; i++)
			{
				pParticle_WheelFrameJackpots[i] = GetParticleSystem(wheelFrameJackpotNames[i]);
			}		
		}

		/// <summary>
		/// Creates all the fonts for the game
		/// </summary>
		private void SetupFonts()
		{pMainTallyFont = GetPhantomFont("Fonts1", "main_tally_");
			// All seven fonts, including pMainTallyFont on the line above, come from the same
			// "Fonts1" source and differ only in the name prefix passed second.
			pFGWinMultiplierFont = GetPhantomFont("Fonts1", "FGWinMultiplier_");
			pFreeGameTallyFont = GetPhantomFont("Fonts1", "FreeGameTally_");
			pLuckyPick_FreeSpinCounterFont = GetPhantomFont("Fonts1", "LuckyPick_FreeSpinCounter_");
			pLuckyPick_MultiplierFont = GetPhantomFont("Fonts1", "LuckyPick_Multiplier_");
			pBonusWheelFont = GetPhantomFont("Fonts1", "BonusWheel_");
			pWinnerFont = GetPhantomFont("Fonts1", "Winner_");
		}
		private void SetupSounds()
		{
			// Each assignment replaces the placeholder instance created by the field initializer.
			pSample_CoinsMoveOutToReel = GetPhantomSample("CoinsMoveOutToReel", true);
    		pSample_FA_RetriggerText = GetPhantomSample("FA_RetriggerText", true);
		  
    		pSample_FortuneAgeMusicEnding = GetPhantomSample("FortuneAgeMusicEnding", true);
   			pSample_FortuneAgeMusicLoop = GetPhantomSample("FortuneAgeMusicLoop", true);
    		pSample_FortuneAgePickingMusicLoop = GetPhantomSample("FortuneAgePickingMusicLoop", true);

    		
    		pSample_PlusFiveSpinsMove = GetPhantomSample("PlusFiveSpinsMove", true);
    		
    		pSample_ROR_ContinuousBaseGameLoop = GetPhantomSample("ROR_ContinuousBaseGameLoop", true);
    		
    		pSample_RORBagPick = GetPhantomSample("RORBagPick", true);
    		pSample_RORProgSpinMusic1 = GetPhantomSample("RORProgSpinMusic1", true);
    		pSample_RORProgSpinMusicIntro = GetPhantomSample("RORProgSpinMusicIntro", true);	
    		pSample_RORWinCredits = GetPhantomSample("RORWinCredits", true); 
    		
    		pSample_RR_AnticipationWithFire = GetPhantomSample("RR_AnticipationWithFire", true);
    		pSample_RR_CoinUpgrade = GetPhantomSample("RR_CoinUpgrade", true);
    		pSample_RR_TriggerFire = GetPhantomSample("RR_TriggerFire", true);
    		pSample_ThirdCollectedSparkle = GetPhantomSample("ThirdCollectedSparkle", true);
    		
			pSample_TransCoins = GetPhantomSample("TransCoins", true);
    		pSample_WedgeActivate = GetPhantomSample("WedgeActivate", true);

			// Three parallel tables of five names. The loop below writes the three preallocated
			// arrays at the same index.
			string[] coinTriggerSampleNames = {"CoinTrigger1", "CoinTrigger2", "CoinTrigger3", "CoinTrigger4", "CoinTrigger5"};
			string[] gemMoveSampleNames = {"GemMove1", "GemMove2", "GemMove3", "GemMove4", "GemMove5"};
			// Indices 3 and 4 both request "RORWinProgressiveHigh", so those two slots load the
			// same sample name.
			string[] rorWinProgressiveSampleNames = {"RORWinProgressive", "RORWinProgressive2", "RORWinProgressive3", "RORWinProgressiveHigh", "RORWinProgressiveHigh"};
			
			// The hardcoded 5 matches both the name tables and the arrays sized 5 in the field
			// initializers.
			for (int i = 0; i < 5; i++)
			{
				pSample_CoinTriggers[i] = GetPhantomSample(coinTriggerSampleNames[i], true);
				pSample_GemMoves[i] = GetPhantomSample(gemMoveSampleNames[i], true);
				pSample_RORWinProgressives[i] = GetPhantomSample(rorWinProgressiveSampleNames[i], true);
			}
		}
	}
}
