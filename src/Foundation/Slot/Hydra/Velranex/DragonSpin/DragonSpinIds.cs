namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
	/// <summary>
	/// Reel sets, in the order the math model registers their reel strips: main, the pearl
	/// overlay, the two wild free games, the three reel-blast sets and the reel-blast middle reel.
	/// </summary>
	public static class SlotReelSetDragonSpin
	{
		public const int Base_SetID = 0;
		public const int Bonus_SetID = 1;
		public const int RW_SetID = 2;
		public const int LW_SetID = 3;
		public const int ReelBlast_1x_SetID = 4;
		public const int ReelBlast_2x_SetID = 5;
		public const int ReelBlast_3x_SetID = 6;
		public const int ReelBlast_Main_SetID = 7;
	}

	/// <summary>
	/// The free games a wheel can award; the value is the reel set they play on (the math
	/// model's free-game pick returns 2 for raining wilds, 3 for locking wilds, 7 for reel blast).
	/// </summary>
	public static class BonusPrizesDragonSpin
	{
		public const int Prize_RW_Multi = SlotReelSetDragonSpin.RW_SetID;
		public const int Prize_LW_Multi = SlotReelSetDragonSpin.LW_SetID;
		public const int Prize_ReelBlast = SlotReelSetDragonSpin.ReelBlast_Main_SetID;
	}

	/// <summary>
	/// The free-game picks as the wheel receives them (the prize numbers); any other pick is
	/// the locking wilds.
	/// </summary>
	public static class DragonSpinFreeGamePick
	{
		public const int FreeGameType_WildCombo = BonusPrizesDragonSpin.Prize_RW_Multi;
		public const int FreeGameType_ReelBlast = BonusPrizesDragonSpin.Prize_ReelBlast;
	}

	/// <summary>
	/// The wheel's own numbering of the free-game kinds.
	/// </summary>
	public static class DragonSpinInternalFreeGamePick
	{
		public const int Internal_FreeGameType_RainingWild = 0;
		public const int Internal_FreeGameType_ReelBlast = 1;
		public const int Internal_FreeGameType_LockingWilds = 2;
		public const int Internal_FreeGameType_SuperReelBlast = 3;
	}

	/// <summary>
	/// Symbols of the regular reel sets: the wild, the four animals (fire, water, air, earth, as
	/// the picture-pay art numbers them), the five cards and the wheel bonus; 13 slots in all.
	/// </summary>
	public static class DrgonSpinSymbols
	{
		public const int Wild = 0;
		public const int FirePhantomAnimal = 1;
		public const int WaterPhantomAnimal = 2;
		public const int AirPhantomAnimal = 3;
		public const int EarthPhantomAnimal = 4;
		public const int Ace = 5;
		public const int King = 6;
		public const int Queen = 7;
		public const int Jack = 8;
		public const int Ten = 9;
		public const int Bonus = 10;
		public const int TotalSymbolTypes = 13;
	}

	/// <summary>
	/// Symbol kinds the game treats specially: after the wheel bonus come the pearl overlay
	/// (watermark) symbol, the 11 the math model writes into the main strips where a pearl lands
	/// (the asset map's Sym_Pearl), and the blank; the pearl reel set shows the overlay or the
	/// next symbol.
	/// </summary>
	public static class SymbolTypesDragonSpin
	{
		public const int WildSymbol = DrgonSpinSymbols.Wild;
		public const int BonusWheelSymbol = DrgonSpinSymbols.Bonus;
		public const int BlankSymbol = 12;
		public const int OverlaySymbol = 11;
		public const int TotalSymbolTypes = DrgonSpinSymbols.TotalSymbolTypes;
	}

	/// <summary>
	/// The pearl that counts toward the jackpot pick'em on the pearl reel set.
	/// </summary>
	public static class DragonSpinMajorSymbols
	{
		public const int JACKPOT = SymbolTypesDragonSpin.OverlaySymbol;
	}

	public static class DragonSpinSym
	{
		public const int WheelIcon = DrgonSpinSymbols.Bonus;
	}

	public static class DragonSpinLogic
	{
		public static class Counts
		{
			/// <summary>
			/// Exactly this many wheel icons trigger the wheel.
			/// </summary>
			public const int Wheel = 3;
		}
	}

	/// <summary>
	/// Render layers of the asset map (0 to 12), in the order the game draws them.
	/// </summary>
	public static class SpriteLayersDragonSpin
	{
		public const int ReelPlate = 0;
		public const int SymbolUnderlay = 1;
		public const int Symbols = 2;
		public const int SymbolOverlay = 3;
		public const int Paylines = 4;
		public const int SkillWin = 5;
		public const int JackpotMeters = 6;
		public const int NoClipWin = 7;
		public const int JackpotGrandPrize = 8;
		public const int JackpotMajorMinorMini = 9;
		public const int TallyData = 10;
		public const int InfoUI = 11;
		public const int DebugLayer = 12;
	}

	/// <summary>
	/// Numbers the game passes both as a render layer (an index of the asset map's
	/// sprites_Rendering) and as the asset kind of CreatePhantomSpriteFromAsset (0 composition,
	/// 1 particles, 5 an empty sprite): the payline and particle layers, the empty timer sprites
	/// (kind 5, drawn on layer 5), the pearl trail and pearl bonus particles (the asset map's
	/// Pearl_Burst and BG_Logo_Ambient particles) and the picture pay's composition.
	/// </summary>
	public static class DragonSpinRenderingLayers
	{
		public const int PAYLINE = SpriteLayersDragonSpin.Paylines;
		public const int REEL_SYMBOL_ANIM_PARTICLE = SpriteLayersDragonSpin.SymbolOverlay;
		public const int TRANSPARENT = 5;
		public const int REEL_SYMBOL_ANIM_ADD = 1;
		public const int PEARL_BONUS_OVERLAY = 1;
		public const int TOP = 0;
	}

	/// <summary>
	/// Asset kinds of CreatePhantomSpriteFromAsset for the logo and pearl sprites: particles (the
	/// logo's Pearl_Trans_Blast, made as particles wherever else it is made) and a texture (the
	/// kind the reel-blast reel frames, "Reel", are made with).
	/// </summary>
	public static class PhantomSpriteLayers
	{
		public const int Action1 = 1;
		public const int Action2 = 2;
	}

	/// <summary>
	/// Bonus ids of the bonus queue; the jackpot pick'em's bonus (PearlLanding) is the 99 its
	/// CreateBonusInformation gives it.
	/// </summary>
	public static class BonusRoundsDragonSpin
	{
		public const int PicturePay = 0;
		public const int Pearl = 1;
		public const int PearlLanding = 99;
		public const int WheelLanding = 3;
		public const int ScatterTally = 4;
		public const int Delay = 5;
		public const int InitialFreeSpinAward = 6;
		public const int ReelBlastTally = 7;
	}

	/// <summary>
	/// States of the jackpot pick'em, the keys its substate functions are registered under (800
	/// intro to 807 outro); FEATURE_INACTIVE (-1) runs no state.
	/// </summary>
	public static class DragonSpinJackpotPickemBonusRoundStates
	{
		public const int FEATURE_INACTIVE = -1;
		public const int PEARLS_INTRO = 800;
		public const int PEARLS_APPEAR = 801;
		public const int WAIT_FOR_PICK = 802;
		public const int REVEAL_PICK = 803;
		public const int CHECK_FOR_END = 804;
		public const int SHOW_WIN = 805;
		public const int SHOW_TALLY = 806;
		public const int FEATURE_DEMO_OUTRO = 807;
	}

	/// <summary>
	/// Jackpot levels of the pick'em, lowest first.
	/// </summary>
	public enum eHydraPrizeType
	{
		MINI,
		MINOR,
		MAJOR,
		MAXI,
		MEGA
	}

	/// <summary>
	/// Pearl meter levels 1 to 4 (0-based) and their count.
	/// </summary>
	public enum DragonSpinPearlLevel
	{
		LEVEL_1,
		LEVEL_2,
		LEVEL_3,
		LEVEL_4,
		NUMBER_OF_LEVELS
	}

	/// <summary>
	/// Where the pearl cheat puts the pearls, cycled in this order.
	/// </summary>
	public static class ReelsDragonSpin
	{
		public const int None = 0;
		public const int ReelOne = 1;
		public const int ReelFour = 2;
		public const int TwoPearls = 3;
	}

	/// <summary>
	/// Filters of the collectables filter table: the reel-blast reels count toward the high
	/// payline collectable.
	/// </summary>
	public static class CollectableTypesDragonSpin
	{
		public const int ReelBlastHighPayline = 0;
	}

	public static class HydraTimerIDsDragonSpin
	{
		public const int PearlSheenAnimation = 1;
	}

	/// <summary>
	/// Celebration levels that get the coin particles.
	/// </summary>
	public static class ParticleSystemDragonSpin
	{
		public const int BaseCoins = 1;
		public const int BaseBlingin = 2;
	}

	/// <summary>
	/// Sample names of the asset bundle (the key is the file name).
	/// </summary>
	public static class DSAssetKeys
	{
		public const string BallsEnter = "BallsEnter";
		public const string DS_BG_4WCStacks = "DS_BG_4WCStacks";
		public const string DS_BG_AAStack = "DS_BG_AAStack";
		public const string DS_BG_Ant = "DS_BG_Ant";
		public const string DS_BG_BBStack = "DS_BG_BBStack";
		public const string DS_BG_CCStack = "DS_BG_CCStack";
		public const string DS_BG_CR_End_V2 = "DS_BG_CR_End_V2";
		public const string DS_BG_CR_V2 = "DS_BG_CR_V2";
		public const string DS_BG_DDStack = "DS_BG_DDStack";
		public const string DS_BG_Pearl = "DS_BG_Pearl";
		public const string DS_BG_loop_V2 = "DS_BG_loop_V2";
		public const string DS_Bigwin_SFX = "DS_Bigwin_SFX";
		public const string DS_FGCreditrack_V2 = "DS_FGCreditrack_V2";
		public const string DS_FG_CR_End_v2 = "DS_FG_CR_End_v2";
		public const string DS_Featuretrigger_V2 = "DS_Featuretrigger_V2";
		public const string DS_Intro = "DS_Intro";
		public const string DS_LW_FGLoop = "DS_LW_FGLoop";
		public const string DS_LW_Wild_01 = "DS_LW_Wild_01";
		public const string DS_LW_Wild_02 = "DS_LW_Wild_02";
		public const string DS_LW_Wild_03 = "DS_LW_Wild_03";
		public const string DS_Pick_Major = "DS_Pick_Major";
		public const string DS_Pick_Maxi = "DS_Pick_Maxi";
		public const string DS_Pick_Mega = "DS_Pick_Mega";
		public const string DS_Pick_Mini = "DS_Pick_Mini";
		public const string DS_Pick_Minor = "DS_Pick_Minor";
		public const string DS_Pickend_V2 = "DS_Pickend_V2";
		public const string DS_RB_Bigreelstop = "DS_RB_Bigreelstop";
		public const string DS_RB_IntroFX = "DS_RB_IntroFX";
		public const string DS_RB_SkillStop = "DS_RB_SkillStop";
		public const string DS_RW_FXLoop01_V3 = "DS_RW_FXLoop01_V3";
		public const string DS_RW_FXLoop02_V3 = "DS_RW_FXLoop02_V3";
		public const string DS_RW_Freegames_V3 = "DS_RW_Freegames_V3";
		public const string DS_RW_Pushtostart_V3 = "DS_RW_Pushtostart_V3";
		public const string DS_WildHit = "DS_WildHit";
		public const string LockWildStomp = "LockWildStomp";
		public const string LockWildStomp_Large = "LockWildStomp_Large";
		public const string PickLoop_Pad = "PickLoop_Pad";
		public const string Pick_Sequence = "Pick_Sequence";
		public const string Prog_Trans_PT9 = "Prog_Trans_PT9";
		public const string RB_FG_CreditStop = "RB_FG_CreditStop";
		public const string RB_FG_CreditSync = "RB_FG_CreditSync";
		public const string RB_FG_Loop = "RB_FG_Loop";
		public const string RaDS_FG_Rackjamb_Out = "RaDS_FG_Rackjamb_Out";
		public const string Set3_ReelStop_1 = "Set3_ReelStop_1";
		public const string Tally_TransOut_Bangup_Low = "Tally_TransOut_Bangup_Low";
		public const string Tally_TransOut_Bangup_Med = "Tally_TransOut_Bangup_Med";
		public const string Tally_TransOut_Bangup_Mega = "Tally_TransOut_Bangup_Mega";
		public const string Tally_Transout_LowMed = "Tally_Transout_LowMed";
		public const string Tally_Transout_Mega = "Tally_Transout_Mega";
		public const string Wait_Loop_V3 = "Wait_Loop_V3";
		public const string _04_SCR1_Down = "04_SCR1_Down";
		public const string _06_SCR1_UP = "06_SCR1_UP";
		public const string _10_SCR1_DoorSlamToPickFG = "10_SCR1_DoorSlamToPickFG";
	}

	/// <summary>
	/// Entries of the coordinate file (DragonSpinScreenCoords) the game reads by name, at numbers
	/// that the entries it reads by number leave free. The five reel frames follow ReelFrame_1,
	/// the clips of the five jackpot meters JackpotMeterClip_1.
	/// </summary>
	public enum GameCoordinateOptions
	{
		ReelPlate = 1,
		LinesInPlay = 2,
		BonusRound_Jackpot_Pearl = 4,
		LogoPosition = 5,
		SkillStop = 7,
		Payglass = 12,
		DragonWheelInPlayText = 13,
		ReelFrame_1 = 80,
		JackpotMeterClip_1 = 85
	}

	/// <summary>
	/// Coordinate entries of the symbol sizes and of the reels of the regular reel sets (five,
	/// from Reel1 on).
	/// </summary>
	public enum SymbolCoordsRectsDragonSpin
	{
		RegularReelSets_All = 15,
		WheelLandingSymbols_All = 16,
		Reel1 = 67
	}

	/// <summary>
	/// Layers of the wheel overlay composition that show its spin text, unflipped and flipped.
	/// </summary>
	public enum DragonSpinAECompSources
	{
		SpinText_Unflipped = 0,
		SpinText_Flipped = 1
	}

	/// <summary>
	/// The reel blast: three 5-reel sets (reel sets 4 to 6, one payline set each, in the order
	/// the tall reel's rows 1 to 3 hand their symbols on) and the tall middle reel (set 7).
	/// </summary>
	public static class DragonSpinSlotEnums
	{
		public static readonly int[] REEL_SETS_BLAST = { SlotReelSetDragonSpin.ReelBlast_1x_SetID, SlotReelSetDragonSpin.ReelBlast_2x_SetID, SlotReelSetDragonSpin.ReelBlast_3x_SetID };
		public static readonly int[] REEL_SET_PAYLINE_ORDER = REEL_SETS_BLAST;

		/// <summary>
		/// Coordinate entries of the reels, by reel set minus 4: the three 5-reel sets, then the
		/// tall reel.
		/// </summary>
		public static readonly int[][] iReelRects = {
			new int[] { 107, 108, 109, 110, 111 },
			new int[] { 112, 113, 114, 115, 116 },
			new int[] { 117, 118, 119, 120, 121 },
			new int[] { 122 }
		};

		/// <summary>
		/// Where the anticipation shows: the first and the last reel of each 5-reel set.
		/// </summary>
		public static readonly int[] iAnticipationRects = { 107, 111, 112, 116, 117, 121 };

		/// <summary>
		/// The six reel frames of the reel blast's last layout.
		/// </summary>
		public static readonly int[] iRBEndReelRects = { 123, 124, 125, 126, 127, 128 };

		/// <summary>
		/// Milliseconds between a reel landing and the next reel's stop, by reel set minus 4 and reel.
		/// </summary>
		public static readonly float[][] iNextReelStopDelays = {
			new float[] { 250f, 250f, 250f, 250f, 250f },
			new float[] { 250f, 250f, 250f, 250f, 250f },
			new float[] { 250f, 250f, 250f, 250f, 250f },
			new float[] { 250f }
		};
	}
}
