/*
 * Loads the art, animations, fonts, particle effects and sounds for the hotel slot game and keeps
 * them in public fields that other code reads once loading is done. The constructor only passes
 * the bundle and stage size to AssetMap. The InitializeAssets override does the loading, calling
 * the inherited getters with asset names in a fixed order: compositions, textures, symbol tile
 * maps, fonts, particles, sounds, then per-symbol win animations. Several arrays are indexed by
 * game values rather than load order. Examples are a 38-slot board index shared by the deed
 * textures and the landing sound tables, and an offset of six for free-spin counts. Every field
 * stays null until InitializeAssets has run.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	/// <summary>
	/// These three attributes tell IL2CPP to drop its divide-by-zero, null and array-bounds checks
	/// for this class, so code here must keep each index inside its array and avoid null access
	/// rather than rely on an exception being raised.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class MonopolySuperGrandHotelAssetMap : AssetMap
	{
		/// <summary>
		/// Used only in InitializeAssets, to fetch the coordinate loader that is stored in the
		/// inherited assetMapCoordLoader field.
		/// </summary>
		private const string _DOC_COORDS = "MonopolySuperGrandHotelCoords";

		/// <summary>
		/// Frame rate given to each symbol AnimatingTileMap built by
		/// CreateAnimatingTileMapForSymbol; changing it changes all 22 base and free-game symbol
		/// maps at once.
		/// </summary>
		private const float _STANDARD_FRAMERATE = 16f;

		public MathLoader mathLoader_MSGH;

		/// <summary>
		/// Base-game symbol animations in the order of mainSymbolNames in SetupSymbols; the same
		/// index in animTileMaps_FreeSymbols holds the free-game version of that symbol.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_MainSymbols;

		public AnimatingTileMap[] animTileMaps_FreeSymbols;

		public AnimatingAEComposition aeComp_PLT_BG;

		public AnimatingAEComposition aeComp_PLT_FG;

		public AnimatingAEComposition aeComp_BigWin;

		public AnimatingAEComposition aeComp_ButtonElevatorBack;

		public AnimatingAEComposition aeComp_Bonus_Board;

		public AnimatingAEComposition aeComp_Logo;

		public AnimatingAEComposition aeComp_Pick_Bonus_CrazyTrainCoin;

		public AnimatingAEComposition aeComp_Pick_Bonus_CrazyTrainReveal;

		public AnimatingAEComposition aeComp_Pick_Bonus_Text;

		public AnimatingAEComposition aeComp_Pick_Deed;

		public AnimatingAEComposition aeComp_Pick_Deed_GreyOverlay;

		public AnimatingAEComposition aeComp_Pick_Deed_Frame;

		public AnimatingAEComposition aeComp_Tycoon_Info_Frame;

		public AnimatingAEComposition aeComp_Tycoon_Info_Frame_Select5Deed;

		/// <summary>
		/// Two slots, per the asset names: slot 0 is the x2 hotels panel and slot 1 the x4 panel.
		/// </summary>
		public AnimatingAEComposition[] aeComps_DeedMonopolyMultiplier;

		public AnimatingAEComposition aeComp_Pick_Chance_Card_Loop;

		public AnimatingAEComposition aeComp_Pick_Chance_Card_Intro;

		public AnimatingAEComposition aeComp_Pick_Chance_Card_Select;

		public AnimatingAEComposition aeComp_Pick_Card_Glow;

		public AnimatingAEComposition aeComp_Pick_Chest_Card_Loop;

		public AnimatingAEComposition aeComp_Pick_Chest_Card_Intro;

		public AnimatingAEComposition aeComp_Pick_Chest_Card_Select;

		public AnimatingAEComposition aeComp_Pick_A_Card;

		/// <summary>
		/// Four stages, per the asset names: 0 intro, 1 glow (the only looping one), 2 select, 3
		/// the pick-a-faucet prompt text. aeComps_Pick_Parking keeps the same slot order, with a
		/// reveal in slot 2 and pick-a-car text in slot 3.
		/// </summary>
		public AnimatingAEComposition[] aeComps_Pick_Water;

		public AnimatingAEComposition[] aeComps_Pick_Parking;

		public AnimatingAEComposition aeComp_Hotel_Back;

		public AnimatingAEComposition aeComp_Hotel_Windows;

		public AnimatingAEComposition aeComp_Pick_FS_ButtonGlow;

		public AnimatingAEComposition aeComp_Pick_FS_ButtonSelect;

		public AnimatingAEComposition aeComp_Pick_FS_Gate;

		public AnimatingAEComposition aeComp_Pick_FS_PickAButton;

		public AnimatingAEComposition aeComp_Pick_FS_SpinsAwarded;

		public AnimatingAEComposition aeComp_CreditCardTally;

		public AnimatingAEComposition aeComp_CreditCardTally_Chance;

		public AnimatingAEComposition aeComp_CreditCardTally_CommunityChest;

		public AnimatingAEComposition aeComp_CreditCardTally_Electric;

		public AnimatingAEComposition aeComp_CreditCardTally_FreeParking;

		public AnimatingAEComposition aeComp_CreditCardTally_Go;

		public AnimatingAEComposition aeComp_CreditCardTally_Water;

		public AnimatingAEComposition aeComp_CreditCardTally_GuestRegular;

		public AnimatingAEComposition aeComp_CreditCardTally_GuestRichCouple;

		public AnimatingAEComposition aeComp_CreditCardTally_GuestBillionaire;

		public AnimatingAEComposition aeComp_Guest_RichCouple;

		public AnimatingAEComposition aeComp_Guest_Billionaire;

		/// <summary>
		/// Paired by index with aeComps_InfoText_BG_Off. In both arrays slot 2 holds the very same
		/// objects as slot 0, so playing or resetting slot 2 also changes what slot 0 shows.
		/// </summary>
		public AnimatingAEComposition[] aeComps_InfoText_BG_On;

		public AnimatingAEComposition[] aeComps_InfoText_BG_Off;

		public AnimatingAEComposition aeComp_InfoText_FreeSpinBonus;

		public AnimatingAEComposition aeComp_InfoText_MoreSpins;

		public AnimatingAEComposition aeComps_TycoonRunningTally;

		public AnimatingAEComposition aeComps_TycoonEndTallyText;

		public AnimatingAEComposition aeComps_TycoonEndTallyBox;

		public AnimatingAEComposition aeComps_TycoonTransin;

		public AnimatingAEComposition aeComps_HotelSymbolAnim;

		public AnimatingAEComposition aeComp_MrMonopolyIntro;

		public AnimatingAEComposition aeComp_MrMonopolyOutro;

		/// <summary>
		/// Three static pose compositions; slot i is loaded from pose number i + 1.
		/// </summary>
		public AnimatingAEComposition[] aeComps_MrMonopolyStatic;

		/// <summary>
		/// Seven symbol win animations built in SetupSymbolAnimations. A slot here is not the
		/// symbol number passed to each constructor; that method shows how they differ.
		/// </summary>
		public MonopolySuperGrandHotelSymbolAnimType[] symbolAnimTypes_symbols;

		public PhantomTexture texture_ButtonFaucet;

		public PhantomTexture texture_TrainAdditive;

		public PhantomTexture texture_Train;

		public PhantomTexture texture_CrazyTrainCoinGrey;

		public PhantomTexture texture_Pickem_ChanceWhiteBlankPropertyCard;

		public PhantomTexture texture_Pickem_CardGrey;

		/// <summary>
		/// 38 slots on the board index also used by dict_PropertyLandingSounds1. Only the 22 slots
		/// named in deedNames get a texture and the other 16 stay null, so a reader must check for
		/// null before drawing.
		/// </summary>
		public PhantomTexture[] textures_DeedColoured;

		public PhantomTexture textures_DeedWhiteOverlay;

		public PhantomTexture[] textures_DeedGreyed;

		/// <summary>
		/// Per the asset names, slot i shows the greyed number i + 6, so counts 6 to 10 map to
		/// slots 0 to 4. texture_Pick_FS_ElevPanelTallyNum and samples_EB_NUM_FREE_SPINS use the
		/// same offset.
		/// </summary>
		public PhantomTexture[] textures_FSNumbersGreyed;

		/// <summary>
		/// Slot 0 is the any-floor card and slots 1 to 6 are the numbered floor cards;
		/// samples_TB_CC_FLOOR uses the same seven-slot layout.
		/// </summary>
		public PhantomTexture[] textures_Pickem_ChestFloor;

		/// <summary>
		/// Slot 0 is the R piece and slot 1 the Go piece, per the asset names;
		/// textures_Tycoon_Board_HotelEastWest keeps the same order for the side view.
		/// </summary>
		public PhantomTexture[] textures_Tycoon_Board_HotelNorthSouth;

		public PhantomTexture[] textures_Tycoon_Board_HotelEastWest;

		public PhantomTexture texture_Pick_FS_ElevBonusWon;

		/// <summary>
		/// Slot 0 is the red hotel frame and slot 1 the gold one.
		/// </summary>
		public PhantomTexture[] textures_TycoonInfoFrameHotel;

		public PhantomTexture texture_Pick_Bonus_FaucetMoneyG;

		public PhantomTexture texture_GuestRegular;

		public PhantomTexture texture_GuestRichCouple;

		public PhantomTexture texture_GuestRichCouple_3x;

		public PhantomTexture texture_GuestBillionaire;

		public PhantomTexture[] texture_Pick_FS_ElevPanelTallyNum;

		public PhantomFont font_Chance;

		public PhantomFont font_BoardPropertyCredit;

		public PhantomFont font_DeedPropertyCredit;

		public PhantomFont font_WP_Colour;

		public PhantomFont font_WP_Grey;

		public PhantomFont font_BigWin;

		public PhantomFont font_TrainFont;

		public PhantomFont font_TrainFontGrey;

		public PhantomFont font_CreditCard;

		public PhantomFont font_TycoonRunningTally;

		public PhantomFont font_TycoonFinalTally;

		public PhantomParticleSystem part_BigWin;

		public PhantomParticleSystem part_Tycoon_WaterWorks_Drip;

		public PhantomParticleSystem part_Tycoon_WaterWorks_Tap;

		public PhantomParticleSystem part_Tycoon_WaterWorks_StarXPlode;

		public PhantomParticleSystem part_Tycoon_ChanceChestCards;

		public PhantomParticleSystem part_Tycoon_ChanceChestIntro;

		public PhantomParticleSystem part_Info_TextSparkle;

		public PhantomParticleSystem part_BonusInfoBox;

		public PhantomParticleSystem part_GuestLandingVertical;

		public PhantomParticleSystem part_GuestLandingHorizontal;

		public PhantomParticleSystem part_GuestLandingEC;

		public PhantomParticleSystem part_GuestLandingCorner;

		public PhantomParticleSystem part_ChanceTrail;

		public PhantomParticleSystem part_VerticalPropertyCirclingParticle;

		public PhantomParticleSystem part_HorizontalPropertyCirclingParticle;

		public PhantomParticleSystem part_DeedHotelSparkle;

		public PhantomParticleSystem part_MiniHotelSparkle;

		public PhantomParticleSystem part_MiniHotelSparkleVertical;

		public PhantomParticleSystem part_SYM_HotelFizz;

		public PhantomParticleSystem part_TycoonTrainsition;

		public PhantomParticleSystem part_TRN_Hotel;

		public PhantomSample sample_Intro;

		public PhantomSample sample_ReelStop;

		/// <summary>
		/// Thirteen variants, REELSPIN1 to REELSPIN13, filled by LoadSoundArrayPrefix.
		/// </summary>
		public PhantomSample[] samples_ReelSpin;

		/// <summary>
		/// Five loops, where slot i comes from BANGUP(i+1)_LOOP. samples_Stinger holds the matching
		/// stinger at the same index, so one tier number picks both the loop and its ending.
		/// </summary>
		public PhantomSample[] samples_Bangup;

		public PhantomSample[] samples_Stinger;

		/// <summary>
		/// Five-stage sequence by asset name: intro, transition in, loop, bonus, end.
		/// </summary>
		public PhantomSample[] samples_BigWin;

		public PhantomSample[] samples_BigWinVoice;

		public PhantomSample sample_ANTICIPATION_SHORT;

		public PhantomSample[] samples_BONUS_TRIG;

		public PhantomSample[] samples_ELEV_BONUS_TRIG;

		public PhantomSample sample_ELEVBONUS_TRIG_ANIM;

		public PhantomSample sample_ELAV_SYM;

		public PhantomSample[] samples_EB_FREESPINS;

		public PhantomSample sample_TYCOON_OPEN;

		public PhantomSample[] samples_TB_WELCOME;

		public PhantomSample sample_TYCOON_WAIT;

		public PhantomSample[] samples_TB_PICK_RAILROAD;

		public PhantomSample sample_LOCOMOTIVE_IN;

		public PhantomSample sample_LOCOMOTIVE_OUT;

		public PhantomSample[] samples_TB_RR_NAMES;

		public PhantomSample sample_TB_CRAZYTRAIN;

		public PhantomSample sample_CRAZY_TRAIN_PICK;

		/// <summary>
		/// Seventeen lines for guest counts 5 through 21. Slot i holds TB_GUESTS_(i+5), so a count
		/// n is read at n − 5; a count below 5 or above 21 falls outside the array.
		/// </summary>
		public PhantomSample[] samples_TB_GUESTS;

		public PhantomSample[] samples_TB_RICHCOUPLE;

		public PhantomSample[] samples_TB_BILLIONAIRE;

		public PhantomSample sample_TYCOON_DEEDPICK;

		public PhantomSample[] samples_TB_PICK5DEEDS;

		public PhantomSample[] samples_DEEDTILE_PICKS;

		public PhantomSample sample_DEEDTILE_REVEAL;

		public PhantomSample sample_TYCOON_BONUSLOOP;

		public PhantomSample sample_TYC_END;

		public PhantomSample[] samples_TB_SEEYOULATER;

		/// <summary>
		/// Three tiers of three takes each. Low, mid and high tiers share the numbers 1 to 3 and
		/// differ only by an a, b or c suffix.
		/// </summary>
		public PhantomSample[] samples_JUMP_LowTier;

		public PhantomSample[] samples_JUMP_MidTier;

		public PhantomSample[] samples_JUMP_HighTier;

		public PhantomSample[] samples_JUMP_COUPLE;

		public PhantomSample sample_TB_5X_BILLIONAIRE_3;

		public PhantomSample sample_TB_3X_RICHCOUPLE_1;

		public PhantomSample[] samples_TB_DOUBLEVALUES;

		public PhantomSample sample_TB_SECONDMONOPOLY_1;

		public PhantomSample sample_STREET_CREDIT_REVEAL;

		public PhantomSample sample_MRMONOPOLY_COIN_SMALL;

		public PhantomSample[] samples_TB_BONUS_OVER;

		public PhantomSample sample_FSPIN_TRANS_DOOROPEN;

		public PhantomSample[] samples_EB_PICKABUTTON;

		public PhantomSample sample_FREESPIN_TRANS;

		/// <summary>
		/// Slot is the spin count minus 6, so 8 free spins is slot 2. samples_EB_MORE_FREE_SPINS
		/// uses the same offset for the more-spins call-outs.
		/// </summary>
		public PhantomSample[] samples_EB_NUM_FREE_SPINS;

		public PhantomSample sample_FSPIN_TRANS_PICK;

		public PhantomSample sample_FREESPIN_BONUS_TRANSIN;

		public PhantomSample sample_FSPIN_TRANS_END;

		public PhantomSample sample_FREESPIN_BONUS;

		/// <summary>
		/// Slots 0 to 3 all load FREESPIN_BONUSTRIG1 and slot 4 loads FREESPIN_BONUSTRIG3, so any
		/// index from 0 to 4 plays a sample.
		/// </summary>
		public PhantomSample[] samples_FREESPIN_BONUSTRIG;

		public PhantomSample[] samples_EB_GOINGUP;

		/// <summary>
		/// Six floor call-outs: slots 0 to 4 for floors 1 to 5, slot 5 for the top floor.
		/// </summary>
		public PhantomSample[] samples_EB_NUM_FLOOR;

		public PhantomSample[] samples_TYC_TOPBOXDING;

		/// <summary>
		/// Six reveal slots cycling through four recordings, with slots 4 and 5 repeating the names
		/// of slots 0 and 1. samples_TYC_ELEV_REVEAL follows the same pattern.
		/// </summary>
		public PhantomSample[] samples_FREESP_ELEV_REVEAL;

		public PhantomSample[] samples_TB_ENCOURAGEMENT;

		public PhantomSample sample_FREESP_ELEV_AWARD;

		public PhantomSample[] samples_EB_UPARROW;

		public PhantomSample[] samples_TYC_ELEV_REVEAL;

		public PhantomSample sample_TYC_ELEV_AWARD;

		public PhantomSample[] samples_EB_WHATARIDE;

		public PhantomSample sample_FREESPIN_END;

		public PhantomSample[] samples_EB_SEEYASOON;

		public PhantomSample sample_RE_TRIGGER;

		public PhantomSample[] samples_EB_YOUVEDONEIT;

		public PhantomSample[] samples_EB_MORE_FREE_SPINS;

		public PhantomSample sample_TYC_ELEC_COMP;

		public PhantomSample sample_TB_ELECTRIC_COMPANY_1;

		public PhantomSample sample_TB_ELECTRIC_WINDOW_ZAP;

		public PhantomSample sample_TYC_WATERWORKS;

		public PhantomSample sample_WTRFAUCET_AWARD_LARGE;

		public PhantomSample sample_WTRFAUCET_AWARD_SMALL;

		public PhantomSample[] samples_TB_WATERWORKS_PICK;

		public PhantomSample sample_GUEST_SYM;

		public PhantomSample sample_MONEY_SYM;

		public PhantomSample sample_MRMONEY_SYM;

		public PhantomSample sample_RICHCOUPLE_SYM;

		public PhantomSample sample_WILD_SYM;

		public PhantomSample sample_BIG_CHEERING;

		public PhantomSample sample_TB_RR_2MOREGUESTS;

		public PhantomSample[] samples_TB_RR_3ADDEDGUESTS;

		public PhantomSample[] samples_TB_RR_4ADDEDGUESTS;

		public PhantomSample[] samples_TB_RR_5ADDEDGUESTS;

		public PhantomSample sample_TB_RR_6MOREGUESTS;

		public PhantomSample sample_TB_RR_8MOREGUESTS;

		public PhantomSample sample_TB_RR_10MOREGUESTS;

		public PhantomSample sample_TB_ALL_MULTIPLIERS_1;

		public PhantomSample sample_TB_ALL_MULTIPLIERS_2;

		/// <summary>
		/// A jagged array. The outer index is the floor, laid out as in textures_Pickem_ChestFloor
		/// (0 any floor, 6 top floor). Inner arrays hold three takes for outer slots 0 to 3 and two
		/// for slots 4 to 6, so picking a random take must use the inner array's own Length.
		/// </summary>
		public PhantomSample[][] samples_TB_CC_FLOOR;

		public PhantomSample sample_TB_CHANCE_2X_1;

		public PhantomSample sample_TB_CHANCE_3X_1;

		public PhantomSample sample_TB_CHANCE_4X_1;

		/// <summary>
		/// Slot 0 is the chance loop and slot 1 the community card loop.
		/// </summary>
		public PhantomSample[] samples_TB_CC_CHANCE_LOOP;

		public PhantomSample sample_CHANCECARD_COINS;

		public PhantomSample sample_CHANCECARD_TURN;

		public PhantomSample sample_CHANCE_GUEST_BLASTOFF;

		public PhantomSample sample_TYCOON_COINS;

		/// <summary>
		/// Sounds keyed by board index, the same 38-slot index as textures_DeedColoured. It has 22
		/// property keys, one for each non-null deed slot, plus the go, utility, parking, chance
		/// and community chest squares: 32 keys in all. Indexes 3, 8, 13, 23, 28 and 33 have no
		/// entry, so the indexer throws KeyNotFoundException for them while TryGetValue returns
		/// false.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<int, PhantomSample> dict_PropertyLandingSounds1;

		/// <summary>
		/// A second sound for a square, held only for keys 37 and 10; every other board index is
		/// absent.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<int, PhantomSample> dict_PropertyLandingSounds2;

		public PhantomSample sample_CHANCE_AWARD;

		public PhantomSample sample_TB_GO_GO_GO;

		public PhantomSample[] sample_TB_WELLDONE;

		public PhantomSample sample_TYCOON_BANGUP_LOOP;

		public PhantomSample sample_TYCOON_BANGUP_STINGER;

		/// <summary>
		/// Hands the bundle, the stage size and a true flag to AssetMap. No field is filled here;
		/// loading happens in InitializeAssets.
		/// </summary>
		public MonopolySuperGrandHotelAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Runs the base initialization, fetches the math and coordinate loaders, then fills the
		/// fields group by group. SetupSymbolAnimations comes last and fetches its own particle
		/// systems, separate from the shared ones made in SetupParticles.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			mathLoader_MSGH = GetMathLoader();
			// Assigned before every Setup call, so any of them can read coordinates;
			// SetupSymbolAnimations does, through Coords.
			assetMapCoordLoader = GetCoordLoader(_DOC_COORDS);
			SetupAEComps();
			SetupTextures();
			SetupSymbols();
			SetupFonts();
			SetupParticles();
			SetupSounds();
			SetupSymbolAnimations();
		}

		/// <summary>
		/// Loads single textures by JSON name and fills the indexed texture arrays. All loops share
		/// one index variable: the first loop relies on its starting value of 0, and each later
		/// loop resets it.
		/// </summary>
		private void SetupTextures()
		{
			// The faucet button uses the Sym_BG_Bell image, the same name as base-game symbol slot
			// 6 in SetupSymbols.
			texture_ButtonFaucet = GetPhantomTextureFromJSON("Sym_BG_Bell");
			texture_Train = GetPhantomTextureFromJSON("Pick_Bonus_Train");
			texture_TrainAdditive = GetPhantomTextureFromJSON("Pick_Bonus_TrainGlow");
			texture_CrazyTrainCoinGrey = GetPhantomTextureFromJSON("Pick_Bonus_TrainCrazyMG");
			texture_Pickem_ChanceWhiteBlankPropertyCard = GetPhantomTextureFromJSON("Pick_Bonus_CardChanceColourBase");
			int index = 0;
			// Indexed by board position, with null marking a square that has no deed texture. The
			// length must stay 38: the loop below runs to textures_DeedColoured.Length and reads
			// deedNames at the same index.
			string[] deedNames = new string[38]
			{
				"Pick_Deed_MediterranianC", null, "Pick_Deed_BalticC", null, "Pick_Deed_OrientalC", null, "Pick_Deed_VermontC", "Pick_Deed_ConnC", null, "Pick_Deed_StCharlesC",
				null, "Pick_Deed_StatesC", "Pick_Deed_VirginiaC", null, "Pick_Deed_StJamesC", null, "Pick_Deed_TennC", "Pick_Deed_NewYorkC", null, "Pick_Deed_KentuckyC",
				null, "Pick_Deed_IndianaC", "Pick_Deed_IllinoisC", null, "Pick_Deed_AtlanticC", "Pick_Deed_VentnorC", null, "Pick_Deed_MarvinGardensC", null, "Pick_Deed_PacificC",
				"Pick_Deed_NorthCarolinaC", null, "Pick_Deed_PennC", null, null, "Pick_Deed_ParkPlaceC", "Pick_Deed_BoardwalkC", null
			};
			textures_DeedColoured = new PhantomTexture[38];
			for (; index < textures_DeedColoured.Length; index++)
			{
				// Null names are skipped, leaving that slot null instead of requesting a nameless
				// texture; index 1 stays null while index 2 gets its deed.
				if (deedNames[index] != null)
				{
					textures_DeedColoured[index] = GetPhantomTextureFromJSON(deedNames[index]);
				}
			}
			textures_Pickem_ChestFloor = new PhantomTexture[7];
			textures_Pickem_ChestFloor[0] = GetPhantomTextureFromJSON("Pick_Bonus_CardCommAnyFloor");
			for (index = 1; index < textures_Pickem_ChestFloor.Length; index++)
			{
				// Builds names for floors 1 to 6; index 3, for example, gives
				// Pick_Bonus_CardComm3B.
				textures_Pickem_ChestFloor[index] = GetPhantomTextureFromJSON("Pick_Bonus_CardComm" + index + "B");
			}
			// Written out by hand for counts 6 to 10. The loop below is bounded by this list, so
			// the list and the five-slot target array must keep equal length.
			string[] greyedNumberNames = new string[5]
			{
				"Pick_FS_ElevTally6G",
				"Pick_FS_ElevTally7G",
				"Pick_FS_ElevTally8G",
				"Pick_FS_ElevTally9G",
				"Pick_FS_ElevTally10G"
			};
			textures_FSNumbersGreyed = new PhantomTexture[5];
			for (index = 0; index < greyedNumberNames.Length; index++)
			{
				textures_FSNumbersGreyed[index] = GetPhantomTextureFromJSON(greyedNumberNames[index]);
			}
			texture_Pickem_CardGrey = GetPhantomTextureFromJSON("Pick_Bonus_CardGrey");
			textures_DeedWhiteOverlay = GetPhantomTextureFromJSON("Pick_Deed_BackG");
			textures_Tycoon_Board_HotelNorthSouth = new PhantomTexture[2];
			textures_Tycoon_Board_HotelNorthSouth[0] = GetPhantomTextureFromJSON("Bonus_Hotel_PieceFrontR");
			textures_Tycoon_Board_HotelNorthSouth[1] = GetPhantomTextureFromJSON("Bonus_Hotel_PieceFrontGo");
			textures_Tycoon_Board_HotelEastWest = new PhantomTexture[2];
			textures_Tycoon_Board_HotelEastWest[0] = GetPhantomTextureFromJSON("Bonus_Hotel_PieceSideR");
			textures_Tycoon_Board_HotelEastWest[1] = GetPhantomTextureFromJSON("Bonus_Hotel_PieceSideGo");
			textures_TycoonInfoFrameHotel = new PhantomTexture[2];
			textures_TycoonInfoFrameHotel[0] = GetPhantomTextureFromJSON("Bonus_Info_Frame_HotelRed");
			textures_TycoonInfoFrameHotel[1] = GetPhantomTextureFromJSON("Bonus_Info_Frame_HotelGold");
			texture_Pick_FS_ElevBonusWon = GetPhantomTextureFromJSON("Pick_FS_ElevBonusWon");
			texture_Pick_Bonus_FaucetMoneyG = GetPhantomTextureFromJSON("Pick_Bonus_FaucetMoneyG");
			texture_GuestRegular = GetPhantomTextureFromJSON("Bonus_GuestBasic");
			texture_GuestRichCouple = GetPhantomTextureFromJSON("Bonus_GuestRichCouple");
			texture_GuestBillionaire = GetPhantomTextureFromJSON("Bonus_GuestMillionaire");
			texture_GuestRichCouple_3x = GetPhantomTextureFromJSON("Bonus_GuestRichCouple_Multiplier");
			string[] panelTallyNames = new string[5]
			{
				"Pick_FS_ElevPanelTally6",
				"Pick_FS_ElevPanelTally7",
				"Pick_FS_ElevPanelTally8",
				"Pick_FS_ElevPanelTally9",
				"Pick_FS_ElevPanelTally10"
			};
			texture_Pick_FS_ElevPanelTallyNum = new PhantomTexture[5];
			// This loop is bounded by the texture array instead, so panelTallyNames must hold at
			// least five names.
			for (index = 0; index < texture_Pick_FS_ElevPanelTallyNum.Length; index++)
			{
				texture_Pick_FS_ElevPanelTallyNum[index] = GetPhantomTextureFromJSON(panelTallyNames[index]);
			}
		}

		/// <summary>
		/// Fetches each composition by name and sets its playback options right after loading it.
		/// Glow and prompt compositions loop, only the bonus board and hotel background get a clip
		/// rect, and the train text gets fixed playback info.
		/// </summary>
		private void SetupAEComps()
		{
			aeComp_PLT_BG = GetAeComposition("Bkg_BG_AECompData");
			aeComp_PLT_FG = GetAeComposition("Bkg_FG_AECompData");
			aeComp_BigWin = GetAeComposition("BigWin_Text_AECompData");
			aeComp_Bonus_Board = GetAeComposition("Bonus_Board_Back_AECompData");
			// Only this composition and aeComp_Hotel_Back get a clip rect in this method.
			aeComp_Bonus_Board.CreateRelativeClipRect(new PhantomRect(0f, 0f, 1f, 1f));
			aeComp_Logo = GetAeComposition("Bonus_Info_Logo_AECompData");
			aeComp_Pick_Bonus_CrazyTrainCoin = GetAeComposition("Pick_Bonus_CrazyTrain_AECompData");
			aeComp_Pick_Bonus_CrazyTrainReveal = GetAeComposition("Pick_Bonus_Train_CrazyReveal_AECompData");
			aeComp_Pick_Bonus_Text = GetAeComposition("Pick_Bonus_TrainText_AECompData");
			// The play range is read from the composition itself, frame 0 to GetEndFrame at
			// GetFrameRate, so new animation data changes the range without a code edit.
			aeComp_Pick_Bonus_Text.SetPlaybackInfo(0, aeComp_Pick_Bonus_Text.GetEndFrame(), aeComp_Pick_Bonus_Text.GetFrameRate(), true, 0f, 2, 2);
			aeComp_Pick_FS_ButtonSelect = GetAeComposition("Pick_FS_ButtonSelect_AECompData");
			aeComp_Pick_FS_ButtonGlow = GetAeComposition("Pick_FS_ButtonGlow_AECompData");
			// Glow and pick-a-button prompts loop; select, spins-awarded and gate are left in
			// their default play mode.
			aeComp_Pick_FS_ButtonGlow.SetLoops(true);
			aeComp_Pick_FS_PickAButton = GetAeComposition("Pick_FS_PickAButton_AECompData");
			aeComp_Pick_FS_PickAButton.SetLoops(true);
			aeComp_Pick_FS_SpinsAwarded = GetAeComposition("Pick_FS_SpinsAwarded_AECompData");
			aeComp_Pick_FS_Gate = GetAeComposition("Pick_FS_Elev_Gate_AECompData");
			aeComp_Hotel_Back = GetAeComposition("Hotel_Bkg_AECompData");
			aeComp_Hotel_Back.CreateRelativeClipRect(new PhantomRect(0f, 0f, 1f, 1f));
			aeComp_Hotel_Windows = GetAeComposition("Hotel_Windows_AECompData");
			aeComp_Pick_Deed = GetAeComposition("Pick_Bonus_Deed_Full_AECompData");
			aeComp_Pick_Deed_GreyOverlay = GetAeComposition("Pick_Bonus_Deed_GreyOut_AECompData");
			aeComp_Pick_Deed_Frame = GetAeComposition("Pick_Bonus_Deed_Frame_AECompData");
			aeComp_Tycoon_Info_Frame = GetAeComposition("Bonus_Info_Frame_AECompData");
			aeComp_Tycoon_Info_Frame_Select5Deed = GetAeComposition("Bonus_Info_Select5Deeds_AECompData");
			aeComps_DeedMonopolyMultiplier = new AnimatingAEComposition[2];
			aeComps_DeedMonopolyMultiplier[0] = GetAeComposition("Bonus_Info_Hotelsx2_AECompData");
			aeComps_DeedMonopolyMultiplier[1] = GetAeComposition("Bonus_Info_Hotelsx4_AECompData");
			aeComps_Pick_Water = new AnimatingAEComposition[4];
			aeComps_Pick_Parking = new AnimatingAEComposition[4];
			aeComps_Pick_Water[0] = GetAeComposition("Pick_Bonus_FaucetIn_AECompData");
			aeComps_Pick_Water[1] = GetAeComposition("Pick_Bonus_FaucetGlow_AECompData");
			aeComps_Pick_Water[2] = GetAeComposition("Pick_Bonus_FaucetSelect_AECompData");
			aeComps_Pick_Water[3] = GetAeComposition("Overlay_Text_PickAFaucet_AECompData");
			aeComps_Pick_Parking[0] = GetAeComposition("Pick_Bonus_FreeParkingIn_AECompData");
			aeComps_Pick_Parking[1] = GetAeComposition("Pick_Bonus_FreeParkingGlow_AECompData");
			aeComps_Pick_Parking[2] = GetAeComposition("Pick_Bonus_FreeParkingReveal_AECompData");
			aeComps_Pick_Parking[3] = GetAeComposition("Overlay_Text_PickACar_AECompData");
			// Only the glow stage of each pick set loops.
			aeComps_Pick_Water[1].SetLoops(true);
			aeComps_Pick_Parking[1].SetLoops(true);
			aeComp_Pick_Chance_Card_Intro = GetAeComposition("Pick_Bonus_Card_ChanceIn_AECompData");
			aeComp_Pick_Chance_Card_Loop = GetAeComposition("Pick_Bonus_Card_ChanceGlow_AECompData");
			// The chance and chest glows loop through SetLoopFlag with -1 rather than through
			// SetLoops.
			aeComp_Pick_Chance_Card_Loop.SetLoopFlag(true, -1f);
			aeComp_Pick_Chance_Card_Select = GetAeComposition("Pick_Bonus_Card_ChanceSelectBack_AECompData");
			aeComp_Pick_Chest_Card_Intro = GetAeComposition("Pick_Bonus_Card_CommunityIn_AECompData");
			aeComp_Pick_Chest_Card_Loop = GetAeComposition("Pick_Bonus_Card_CommunityGlow_AECompData");
			aeComp_Pick_Chest_Card_Loop.SetLoopFlag(true, -1f);
			aeComp_Pick_Chest_Card_Select = GetAeComposition("Pick_Bonus_Card_CommunitySelectBack_AECompData");
			aeComp_Guest_RichCouple = GetAeComposition("Bonus_Guest_Millionaire_AECompData");
			aeComp_Guest_Billionaire = GetAeComposition("Bonus_Guest_Millionaire_AECompData");
			aeComp_Pick_Card_Glow = GetAeComposition("Pick_Bonus_Card_BorderGlow_AECompData");
			aeComp_CreditCardTally = GetAeComposition("Overlay_Bonus_CreditCard_Main_AECompData");
			aeComp_CreditCardTally_Chance = GetAeComposition("Overlay_Bonus_CreditCard_Chance_AECompData");
			aeComp_CreditCardTally_CommunityChest = GetAeComposition("Overlay_Bonus_CreditCard_CommChest_AECompData");
			aeComp_CreditCardTally_Electric = GetAeComposition("Overlay_Bonus_CreditCard_ElectricCo_AECompData");
			aeComp_CreditCardTally_FreeParking = GetAeComposition("Overlay_Bonus_CreditCard_FreeParking_AECompData");
			aeComp_CreditCardTally_Go = GetAeComposition("Overlay_Bonus_CreditCard_Go_AECompData");
			aeComp_CreditCardTally_Water = GetAeComposition("Overlay_Bonus_CreditCard_WaterWorks_AECompData");
			aeComp_CreditCardTally_GuestRegular = GetAeComposition("Overlay_Bonus_CreditCard_GuestBasic_AECompData");
			aeComp_CreditCardTally_GuestRichCouple = GetAeComposition("Overlay_Bonus_CreditCard_GuestCouple_AECompData");
			aeComp_CreditCardTally_GuestBillionaire = GetAeComposition("Overlay_Bonus_CreditCard_GuestMilli_AECompData");
			aeComps_InfoText_BG_Off = new AnimatingAEComposition[4];
			// Sized from the Off array so the On/Off pair always has the same length.
			aeComps_InfoText_BG_On = new AnimatingAEComposition[aeComps_InfoText_BG_Off.Length];
			aeComps_InfoText_BG_Off[0] = GetAeComposition("InfoText_BG_LogoOff_AECompData");
			aeComps_InfoText_BG_On[0] = GetAeComposition("InfoText_BG_LogoOn_AECompData");
			aeComps_InfoText_BG_Off[1] = GetAeComposition("InfoText_BG_TycoonOff_AECompData");
			aeComps_InfoText_BG_On[1] = GetAeComposition("InfoText_BG_TycoonOn_AECompData");
			// Slot 2 reuses the objects in slot 0 of both arrays instead of loading new ones, so
			// both indices drive one composition.
			aeComps_InfoText_BG_Off[2] = aeComps_InfoText_BG_Off[0];
			aeComps_InfoText_BG_On[2] = aeComps_InfoText_BG_On[0];
			aeComps_InfoText_BG_Off[3] = GetAeComposition("InfoText_BG_VatorOff_AECompData");
			aeComps_InfoText_BG_On[3] = GetAeComposition("InfoText_BG_VatorOn_AECompData");
			aeComp_InfoText_FreeSpinBonus = GetAeComposition("InfoText_FreeSpinBonus_AECompData");
			aeComp_InfoText_MoreSpins = GetAeComposition("InfoText_MoreSpins_AECompData");
			aeComp_ButtonElevatorBack = GetAeComposition("Pick_FS_ButtonPanel_AECompData");
			aeComps_TycoonRunningTally = GetAeComposition("Bonus_TallyWon_Bar_AECompData");
			aeComps_TycoonEndTallyText = GetAeComposition("Bonus_Overlay_TallyEnd_InfoText_AECompData");
			aeComps_TycoonEndTallyBox = GetAeComposition("Bonus_Overlay_TallyEnd_TallyBox_AECompData");
			aeComps_TycoonTransin = GetAeComposition("Trn_Bonus_Gate_AECompData");
			aeComps_HotelSymbolAnim = GetAeComposition("Sym_Hotel_AECompData");
			aeComp_MrMonopolyIntro = GetAeComposition("MrMonopoly_Intro_AECompData");
			aeComp_MrMonopolyOutro = GetAeComposition("MrMonopoly_Outro_AECompData");
			aeComps_MrMonopolyStatic = new AnimatingAEComposition[3];
			for (int i = 0; i < aeComps_MrMonopolyStatic.Length; i++)
			{
				// A literal 0 sits before i + 1, so i = 0 gives
				// MrMonopoly_Static_Pose01_AECompData. Growing the array past nine would yield
				// Pose010 rather than Pose10.
				aeComps_MrMonopolyStatic[i] = GetAeComposition("MrMonopoly_Static_Pose0" + (i + 1) + "_AECompData");
			}
			aeComp_Pick_A_Card = GetAeComposition("Overlay_Text_PickACard_AECompData");
		}

		/// <summary>
		/// Builds base-game and free-game symbol tile maps from two parallel name lists, so one
		/// index names the same symbol in both modes.
		/// </summary>
		private void SetupSymbols()
		{
			string[] mainSymbolNames = new string[11]
			{
				"Sym_BG_Logo",
				"Sym_BG_MrMonopoly",
				"Sym_BG_Money",
				"Sym_BG_Couple",
				"Sym_BG_Guest",
				"Sym_BG_Cart",
				"Sym_BG_Bell",
				"Sym_BG_Suitcase",
				"Sym_GoingUp",
				"Sym_BG_Hotel",
				"Sym_BG_Elevator"
			};
			// Slots 8 and 9 use the same asset names as in mainSymbolNames, so those symbols use
			// the same art in both modes.
			string[] freeSymbolNames = new string[11]
			{
				"Sym_FG_Logo",
				"Sym_FG_MrMonopoly",
				"Sym_FG_Money",
				"Sym_FG_Couple",
				"Sym_FG_Guest",
				"Sym_FG_Cart",
				"Sym_FG_Bell",
				"Sym_FG_Suitcase",
				"Sym_GoingUp",
				"Sym_BG_Hotel",
				"Sym_FG_Elevator"
			};
			animTileMaps_MainSymbols = new AnimatingTileMap[11];
			animTileMaps_FreeSymbols = new AnimatingTileMap[11];
			// The bound 11 is written out. Both name lists and both arrays must keep exactly 11
			// entries, or the loop skips symbols or runs past an end.
			for (int i = 0; i < 11; i++)
			{
				animTileMaps_MainSymbols[i] = CreateAnimatingTileMapForSymbol(mainSymbolNames[i]);
				animTileMaps_FreeSymbols[i] = CreateAnimatingTileMapForSymbol(freeSymbolNames[i]);
			}
		}

		/// <summary>
		/// Wraps one named tile map in a new AnimatingTileMap at the standard frame rate, with no
		/// second tile map. Each call constructs a separate AnimatingTileMap object, so the base
		/// and free arrays never share one.
		/// </summary>
		private AnimatingTileMap CreateAnimatingTileMapForSymbol(string symbolName)
		{
			PhantomTileMap phantomTileMap = GetPhantomTileMap(new string[1]
			{
				symbolName
			});
			return new AnimatingTileMap(phantomTileMap, (PhantomTileMap)null, 0, 0, 0, _STANDARD_FRAMERATE);
		}

		/// <summary>
		/// Reads each font from the Fonts1 sheet, passing the font name exactly as written; most
		/// names end in an underscore, but ChanceFont and Bonus_BonusWonTallyFont do not.
		/// </summary>
		private void SetupFonts()
		{
			font_Chance = GetPhantomFont("Fonts1", "ChanceFont");
			font_BoardPropertyCredit = GetPhantomFont("Fonts1", "BonusBoard_");
			font_DeedPropertyCredit = GetPhantomFont("Fonts1", "BonusInfoBox_");
			font_WP_Colour = GetPhantomFont("Fonts1", "Waterworks_FreeParking_GoldFont_");
			font_WP_Grey = GetPhantomFont("Fonts1", "Waterworks_FreeParking_GreyFont_");
			font_BigWin = GetPhantomFont("Fonts1", "BigWinFont_");
			font_TrainFont = GetPhantomFont("Fonts1", "TrainFont_");
			font_TrainFontGrey = GetPhantomFont("Fonts1", "TrainFontGrey_");
			font_CreditCard = GetPhantomFont("Fonts1", "CreditCardFont_");
			font_TycoonFinalTally = GetPhantomFont("Fonts1", "BonusWonFont_");
			font_TycoonRunningTally = GetPhantomFont("Fonts1", "Bonus_BonusWonTallyFont");
		}

		/// <summary>
		/// Fetches the shared particle systems by name; part_BonusInfoBox is the only one set to
		/// loop here.
		/// </summary>
		private void SetupParticles()
		{
			part_BigWin = GetParticleSystem("PART_Overlay_BigWin_Dollars");
			part_Tycoon_WaterWorks_Drip = GetParticleSystem("Pick_Bonus_Faucet_Drip");
			part_Tycoon_WaterWorks_Tap = GetParticleSystem("Pick_Bonus_Tap");
			part_Tycoon_WaterWorks_StarXPlode = GetParticleSystem("Pick_Bonus_StarXplode");
			part_Tycoon_ChanceChestCards = GetParticleSystem("PART_CommunityChestCards");
			part_Tycoon_ChanceChestIntro = GetParticleSystem("PART_CommunityChestIntro");
			part_Info_TextSparkle = GetParticleSystem("PART_Info_TextSparkle");
			part_BonusInfoBox = GetParticleSystem("PART_BonusInfoBox");
			part_BonusInfoBox.SetLoopFlag(true);
			part_GuestLandingHorizontal = GetParticleSystem("PART_GuestLandingHorizontal");
			part_GuestLandingVertical = GetParticleSystem("PART_GuestLandingVertical");
			part_GuestLandingEC = GetParticleSystem("PART_EletricCompany");
			part_GuestLandingCorner = GetParticleSystem("PART_GuestLandingCorners");
			part_ChanceTrail = GetParticleSystem("PART_ChanceTrail");
			part_VerticalPropertyCirclingParticle = GetParticleSystem("PART_CirclingChanceBox");
			part_HorizontalPropertyCirclingParticle = GetParticleSystem("PART_CirclingChanceBoxHorizontal");
			part_DeedHotelSparkle = GetParticleSystem("PART_SideHotelSparkles");
			part_MiniHotelSparkle = GetParticleSystem("PART_MiniHotelSparkles");
			part_MiniHotelSparkleVertical = GetParticleSystem("PART_SideMiniHotelSparkles");
			part_TycoonTrainsition = GetParticleSystem("PART_SYM_HotelTransition");
			part_SYM_HotelFizz = GetParticleSystem("PART_SYM_HotelFizz");
			part_TRN_Hotel = GetParticleSystem("PART_TRN_Hotel");
		}

		/// <summary>
		/// Builds seven symbol win animations, each from one composition plus particle systems
		/// added with a per-effect number. Slots 0 to 4 pass their own index to the constructor,
		/// but slot 5 passes 10 and slot 6 passes 8. Those are the positions of Sym_BG_Elevator and
		/// Sym_GoingUp in mainSymbolNames. Particle systems here are fetched fresh, not taken from
		/// the fields set in SetupParticles.
		/// </summary>
		private void SetupSymbolAnimations()
		{
			// Slots 0 to 4 share this rect, the elevator slot uses the second one, and the
			// going-up slot gets no clip rect at all.
			PhantomRect symbolClipRect = Coords.GetRect(13);
			PhantomRect elevatorClipRect = Coords.GetRect(18);
			symbolAnimTypes_symbols = new MonopolySuperGrandHotelSymbolAnimType[7];
			symbolAnimTypes_symbols[0] = new MonopolySuperGrandHotelSymbolAnimType(0, GetAeComposition("Sym_Logo_AECompData"));
			symbolAnimTypes_symbols[0].SetCLipRect(symbolClipRect);
			symbolAnimTypes_symbols[1] = new MonopolySuperGrandHotelSymbolAnimType(1, GetAeComposition("Sym_Mr_AECompData"));
			symbolAnimTypes_symbols[1].SetCLipRect(symbolClipRect);
			// A symbol can take more than one particle system; each AddParticle call pairs a
			// system with its own number.
			symbolAnimTypes_symbols[1].AddParticle(GetParticleSystem("PART_SYM_MrMonopolyShine"), 1);
			symbolAnimTypes_symbols[1].AddParticle(GetParticleSystem("PART_SYM_MrMonopolyCoins"), 21);
			symbolAnimTypes_symbols[2] = new MonopolySuperGrandHotelSymbolAnimType(2, GetAeComposition("Sym_Money_AECompData"));
			symbolAnimTypes_symbols[2].SetCLipRect(symbolClipRect);
			symbolAnimTypes_symbols[2].AddParticle(GetParticleSystem("PART_SYM_Money"), 2);
			symbolAnimTypes_symbols[3] = new MonopolySuperGrandHotelSymbolAnimType(3, GetAeComposition("Sym_Couple_AECompData"));
			symbolAnimTypes_symbols[3].SetCLipRect(symbolClipRect);
			symbolAnimTypes_symbols[3].AddParticle(GetParticleSystem("PART_SYM_RichCoupleDollarSigns"), 2);
			symbolAnimTypes_symbols[3].AddParticle(GetParticleSystem("PART_SYM_RichCoupleShine"), 25);
			symbolAnimTypes_symbols[4] = new MonopolySuperGrandHotelSymbolAnimType(4, GetAeComposition("Sym_Guest_AECompData"));
			symbolAnimTypes_symbols[4].SetCLipRect(symbolClipRect);
			symbolAnimTypes_symbols[4].AddParticle(GetParticleSystem("PART_SYM_DollarSigns"), 1);
			symbolAnimTypes_symbols[4].AddParticle(GetParticleSystem("PART_SYM_GuestExplosion"), 21);
			symbolAnimTypes_symbols[5] = new MonopolySuperGrandHotelSymbolAnimType(10, GetAeComposition("Sym_Elevator_AECompData"));
			symbolAnimTypes_symbols[5].SetCLipRect(elevatorClipRect);
			symbolAnimTypes_symbols[5].AddParticle(GetParticleSystem("PART_SYM_ElevatorMoney"), 8);
			symbolAnimTypes_symbols[6] = new MonopolySuperGrandHotelSymbolAnimType(8, GetAeComposition("Sym_GoingUp_AECompData"));
			symbolAnimTypes_symbols[6].AddParticle(GetParticleSystem("PART_SYM_GoingUpArrowStars"), 19);
		}

		/// <summary>
		/// Loads each sample with the second argument true. Numbered runs that start at 1 go
		/// through LoadSoundArrayPrefix; names that skip or repeat numbers are written out. Each
		/// array is allocated just before it is filled, because LoadSoundArrayPrefix fills in place
		/// and never allocates.
		/// </summary>
		private void SetupSounds()
		{
			sample_Intro = GetPhantomSample("TYC_INTRO", true);
			sample_ReelStop = GetPhantomSample("ReelStop1", true);
			samples_ReelSpin = new PhantomSample[13];
			// Fills REELSPIN1 to REELSPIN13.
			LoadSoundArrayPrefix(samples_ReelSpin, "REELSPIN");
			samples_Bangup = new PhantomSample[5];
			for (int i = 0; i < samples_Bangup.Length; i++)
			{
				// i = 0 gives BANGUP1_LOOP, and the stinger loop below gives BANGUP1_STINGER at
				// the same index.
				samples_Bangup[i] = GetPhantomSample("BANGUP" + (i + 1) + "_LOOP", true);
			}
			samples_Stinger = new PhantomSample[5];
			for (int j = 0; j < samples_Stinger.Length; j++)
			{
				samples_Stinger[j] = GetPhantomSample("BANGUP" + (j + 1) + "_STINGER", true);
			}
			samples_BigWin = new PhantomSample[5];
			samples_BigWin[0] = GetPhantomSample("BIG_WIN_INTRO", true);
			// Slots 1 and 3 request the same asset names as sample_FREESPIN_BONUS_TRANSIN and
			// sample_FREESPIN_BONUS further down. Whether the two fields end up holding one object
			// depends on GetPhantomSample.
			samples_BigWin[1] = GetPhantomSample("FREESPIN_BONUS_TRANSIN", true);
			samples_BigWin[2] = GetPhantomSample("BIG_WIN_LOOP", true);
			samples_BigWin[3] = GetPhantomSample("FREESPIN_BONUS", true);
			samples_BigWin[4] = GetPhantomSample("BIG_WIN_END", true);
			samples_BigWinVoice = new PhantomSample[5];
			LoadSoundArrayPrefix(samples_BigWinVoice, "MAIN_BIGWIN_");
			sample_BIG_CHEERING = GetPhantomSample("BIG_CHEERING", true);
			sample_GUEST_SYM = GetPhantomSample("GUEST_SYM", true);
			sample_MONEY_SYM = GetPhantomSample("MONEY_SYM", true);
			sample_MRMONEY_SYM = GetPhantomSample("MRMONEY_SYM", true);
			sample_RICHCOUPLE_SYM = GetPhantomSample("RICHCOUPLE_SYM", true);
			sample_WILD_SYM = GetPhantomSample("WILD_SYM", true);
			sample_ANTICIPATION_SHORT = GetPhantomSample("ANTICIPATION_SHORT", true);
			samples_BONUS_TRIG = new PhantomSample[5];
			LoadSoundArrayPrefix(samples_BONUS_TRIG, "BONUS_TRIG");
			samples_ELEV_BONUS_TRIG = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_ELEV_BONUS_TRIG, "ELEV_BONUS_TRIG");
			sample_ELEVBONUS_TRIG_ANIM = GetPhantomSample("ELEVBONUS_TRIG_ANIM", true);
			sample_ELAV_SYM = GetPhantomSample("ELAV_SYM", true);
			samples_EB_FREESPINS = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_EB_FREESPINS, "EB_FREESPINS_");
			sample_FSPIN_TRANS_DOOROPEN = GetPhantomSample("FSPIN_TRANS_DOOROPEN", true);
			samples_EB_PICKABUTTON = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_EB_PICKABUTTON, "EB_PICKABUTTON_");
			sample_FREESPIN_TRANS = GetPhantomSample("FREESPIN_TRANS", true);
			samples_EB_NUM_FREE_SPINS = new PhantomSample[5];
			// Written out because the count sits in the middle of the name, which the prefix
			// helper cannot build.
			samples_EB_NUM_FREE_SPINS[0] = GetPhantomSample("EB_6_FREE_SPINS", true);
			samples_EB_NUM_FREE_SPINS[1] = GetPhantomSample("EB_7_FREE_SPINS", true);
			samples_EB_NUM_FREE_SPINS[2] = GetPhantomSample("EB_8_FREE_SPINS", true);
			samples_EB_NUM_FREE_SPINS[3] = GetPhantomSample("EB_9_FREE_SPINS", true);
			samples_EB_NUM_FREE_SPINS[4] = GetPhantomSample("EB_10_FREE_SPINS", true);
			sample_FSPIN_TRANS_PICK = GetPhantomSample("FSPIN_TRANS_PICK", true);
			sample_FREESPIN_BONUS_TRANSIN = GetPhantomSample("FREESPIN_BONUS_TRANSIN", true);
			sample_FSPIN_TRANS_END = GetPhantomSample("FSPIN_TRANS_END", true);
			sample_FREESPIN_BONUS = GetPhantomSample("FREESPIN_BONUS", true);
			sample_FREESPIN_END = GetPhantomSample("FREESPIN_END", true);
			samples_FREESPIN_BONUSTRIG = new PhantomSample[5];
			samples_FREESPIN_BONUSTRIG[0] = GetPhantomSample("FREESPIN_BONUSTRIG1", true);
			samples_FREESPIN_BONUSTRIG[1] = GetPhantomSample("FREESPIN_BONUSTRIG1", true);
			samples_FREESPIN_BONUSTRIG[2] = GetPhantomSample("FREESPIN_BONUSTRIG1", true);
			samples_FREESPIN_BONUSTRIG[3] = GetPhantomSample("FREESPIN_BONUSTRIG1", true);
			samples_FREESPIN_BONUSTRIG[4] = GetPhantomSample("FREESPIN_BONUSTRIG3", true);
			samples_EB_GOINGUP = new PhantomSample[3];
			// The numbers 1, 3 and 4 skip 2, so LoadSoundArrayPrefix cannot produce these names.
			samples_EB_GOINGUP[0] = GetPhantomSample("EB_GOINGUP_1", true);
			samples_EB_GOINGUP[1] = GetPhantomSample("EB_GOINGUP_3", true);
			samples_EB_GOINGUP[2] = GetPhantomSample("EB_GOINGUP_4", true);
			samples_EB_NUM_FLOOR = new PhantomSample[6];
			// Floors 1 to 5 use take 2 while the top floor uses take 1, so these names are written
			// out too.
			samples_EB_NUM_FLOOR[0] = GetPhantomSample("EB_1STFLOOR_2", true);
			samples_EB_NUM_FLOOR[1] = GetPhantomSample("EB_2NDFLOOR_2", true);
			samples_EB_NUM_FLOOR[2] = GetPhantomSample("EB_3RDFLOOR_2", true);
			samples_EB_NUM_FLOOR[3] = GetPhantomSample("EB_4THFLOOR_2", true);
			samples_EB_NUM_FLOOR[4] = GetPhantomSample("EB_5THFLOOR_2", true);
			samples_EB_NUM_FLOOR[5] = GetPhantomSample("EB_TOPFLOOR_1", true);
			samples_TYC_TOPBOXDING = new PhantomSample[6];
			LoadSoundArrayPrefix(samples_TYC_TOPBOXDING, "TYC_TOPBOXDING");
			samples_FREESP_ELEV_REVEAL = new PhantomSample[6];
			// Slots 4 and 5 repeat the names of slots 0 and 1, giving six reveal slots from four
			// recordings.
			samples_FREESP_ELEV_REVEAL[0] = GetPhantomSample("FREESP_ELEV_REVEAL", true);
			samples_FREESP_ELEV_REVEAL[1] = GetPhantomSample("FREESP_ELEV_REVEAL2", true);
			samples_FREESP_ELEV_REVEAL[2] = GetPhantomSample("FREESP_ELEV_REVEAL3", true);
			samples_FREESP_ELEV_REVEAL[3] = GetPhantomSample("FREESP_ELEV_REVEAL4", true);
			samples_FREESP_ELEV_REVEAL[4] = GetPhantomSample("FREESP_ELEV_REVEAL", true);
			samples_FREESP_ELEV_REVEAL[5] = GetPhantomSample("FREESP_ELEV_REVEAL2", true);
			samples_TB_ENCOURAGEMENT = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_ENCOURAGEMENT, "TB_ENCOURAGEMENT_");
			sample_FREESP_ELEV_AWARD = GetPhantomSample("FREESP_ELEV_AWARD", true);
			samples_TYC_ELEV_REVEAL = new PhantomSample[6];
			samples_TYC_ELEV_REVEAL[0] = GetPhantomSample("TYC_ELEV_REVEAL", true);
			samples_TYC_ELEV_REVEAL[1] = GetPhantomSample("TYC_ELEV_REVEAL2", true);
			samples_TYC_ELEV_REVEAL[2] = GetPhantomSample("TYC_ELEV_REVEAL3", true);
			samples_TYC_ELEV_REVEAL[3] = GetPhantomSample("TYC_ELEV_REVEAL4", true);
			samples_TYC_ELEV_REVEAL[4] = GetPhantomSample("TYC_ELEV_REVEAL", true);
			samples_TYC_ELEV_REVEAL[5] = GetPhantomSample("TYC_ELEV_REVEAL2", true);
			sample_TYC_ELEV_AWARD = GetPhantomSample("TYC_ELEV_AWARD", true);
			samples_EB_UPARROW = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_EB_UPARROW, "EB_UPARROW_");
			samples_EB_WHATARIDE = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_EB_WHATARIDE, "EB_WHATARIDE_");
			sample_FREESPIN_END = GetPhantomSample("FREESPIN_END", true);
			samples_EB_SEEYASOON = new PhantomSample[4];
			LoadSoundArrayPrefix(samples_EB_SEEYASOON, "EB_SEEYASOON_");
			sample_RE_TRIGGER = GetPhantomSample("RE_TRIGGER", true);
			samples_EB_YOUVEDONEIT = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_EB_YOUVEDONEIT, "EB_YOUVEDONEIT_");
			samples_EB_MORE_FREE_SPINS = new PhantomSample[5];
			samples_EB_MORE_FREE_SPINS[0] = GetPhantomSample("EB_6_MORE_SPINS", true);
			samples_EB_MORE_FREE_SPINS[1] = GetPhantomSample("EB_7_MORE_SPINS", true);
			samples_EB_MORE_FREE_SPINS[2] = GetPhantomSample("EB_8_MORE_SPINS", true);
			samples_EB_MORE_FREE_SPINS[3] = GetPhantomSample("EB_9_MORE_SPINS", true);
			samples_EB_MORE_FREE_SPINS[4] = GetPhantomSample("EB_10_MORE_SPINS", true);
			sample_TYC_ELEC_COMP = GetPhantomSample("TYC_ELEC_COMP", true);
			sample_TB_ELECTRIC_COMPANY_1 = GetPhantomSample("TB_ELECTRIC_COMPANY_1", true);
			sample_TB_ELECTRIC_WINDOW_ZAP = GetPhantomSample("ELEC_COMP_ZAP2", true);
			sample_TYC_WATERWORKS = GetPhantomSample("TYC_WATERWORKS", true);
			sample_WTRFAUCET_AWARD_LARGE = GetPhantomSample("WTRFAUCET_AWARD_LARGE", true);
			sample_WTRFAUCET_AWARD_SMALL = GetPhantomSample("WTRFAUCET_AWARD_SMALL", true);
			samples_TB_WATERWORKS_PICK = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_WATERWORKS_PICK, "TB_WATERWORKS_PICK_");
			sample_TYCOON_OPEN = GetPhantomSample("TYCOON_OPEN", true);
			samples_TB_WELCOME = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_WELCOME, "TB_WELCOME_");
			sample_TYCOON_WAIT = GetPhantomSample("TYCOON_WAIT", true);
			samples_TB_PICK_RAILROAD = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_PICK_RAILROAD, "TB_PICK_RAILROAD_");
			sample_LOCOMOTIVE_IN = GetPhantomSample("LOCOMOTIVE_IN", true);
			sample_LOCOMOTIVE_OUT = GetPhantomSample("LOCOMOTIVE_OUT", true);
			// Each inner array is allocated before it is filled, since the outer array starts with
			// seven null entries.
			samples_TB_CC_FLOOR = new PhantomSample[7][];
			samples_TB_CC_FLOOR[0] = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_CC_FLOOR[0], "TB_CC_ANYFLOOR_");
			samples_TB_CC_FLOOR[1] = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_CC_FLOOR[1], "TB_CC_1STFLOOR_");
			samples_TB_CC_FLOOR[2] = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_CC_FLOOR[2], "TB_CC_2NDFLOOR_");
			samples_TB_CC_FLOOR[3] = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_CC_FLOOR[3], "TB_CC_3RDFLOOR_");
			// From outer slot 4 onward the inner arrays hold two takes instead of three.
			samples_TB_CC_FLOOR[4] = new PhantomSample[2];
			LoadSoundArrayPrefix(samples_TB_CC_FLOOR[4], "TB_CC_4THFLOOR_");
			samples_TB_CC_FLOOR[5] = new PhantomSample[2];
			LoadSoundArrayPrefix(samples_TB_CC_FLOOR[5], "TB_CC_5THFLOOR_");
			samples_TB_CC_FLOOR[6] = new PhantomSample[2];
			LoadSoundArrayPrefix(samples_TB_CC_FLOOR[6], "TB_CC_TOPFLOOR_");
			sample_TB_CHANCE_2X_1 = GetPhantomSample("TB_CHANCE_2X_1", true);
			sample_TB_CHANCE_3X_1 = GetPhantomSample("TB_CHANCE_3X_1", true);
			sample_TB_CHANCE_4X_1 = GetPhantomSample("TB_CHANCE_4X_1", true);
			samples_TB_CC_CHANCE_LOOP = new PhantomSample[2];
			samples_TB_CC_CHANCE_LOOP[0] = GetPhantomSample("TYC_CHANCE", true);
			samples_TB_CC_CHANCE_LOOP[1] = GetPhantomSample("TYC_COMMCARD", true);
			sample_CHANCECARD_COINS = GetPhantomSample("CHANCECARD_COINS", true);
			sample_CHANCECARD_TURN = GetPhantomSample("CHANCECARD_TURN", true);
			sample_CHANCE_GUEST_BLASTOFF = GetPhantomSample("CHANCE_GUEST_BLASTOFF", true);
			sample_TYCOON_COINS = GetPhantomSample("TYCOON_COINS", true);
			sample_TB_RR_2MOREGUESTS = GetPhantomSample("TB_RR_2MOREGUESTS", true);
			samples_TB_RR_3ADDEDGUESTS = new PhantomSample[2];
			samples_TB_RR_3ADDEDGUESTS[0] = GetPhantomSample("TB_RR_3ADDEDGUESTS", true);
			samples_TB_RR_3ADDEDGUESTS[1] = GetPhantomSample("TB_RR_3EXTRAGUESTS", true);
			samples_TB_RR_4ADDEDGUESTS = new PhantomSample[3];
			samples_TB_RR_4ADDEDGUESTS[0] = GetPhantomSample("TB_RR_4ADDEDGUESTS", true);
			samples_TB_RR_4ADDEDGUESTS[1] = GetPhantomSample("TB_RR_4EXTRAGUESTS", true);
			samples_TB_RR_4ADDEDGUESTS[2] = GetPhantomSample("TB_RR_4MOREGUESTS", true);
			samples_TB_RR_5ADDEDGUESTS = new PhantomSample[2];
			samples_TB_RR_5ADDEDGUESTS[0] = GetPhantomSample("TB_RR_5ADDEDGUESTS", true);
			samples_TB_RR_5ADDEDGUESTS[1] = GetPhantomSample("TB_RR_5EXTRAGUESTS", true);
			sample_TB_RR_6MOREGUESTS = GetPhantomSample("TB_RR_6MOREGUESTS", true);
			sample_TB_RR_8MOREGUESTS = GetPhantomSample("TB_RR_8MOREGUESTS", true);
			sample_TB_RR_10MOREGUESTS = GetPhantomSample("TB_RR_10MOREGUESTS", true);
			sample_TB_ALL_MULTIPLIERS_1 = GetPhantomSample("TB_ALL_MULTIPLIERS_1", true);
			sample_TB_ALL_MULTIPLIERS_2 = GetPhantomSample("TB_ALL_MULTIPLIERS_2", true);
			samples_TB_RR_NAMES = new PhantomSample[4];
			samples_TB_RR_NAMES[0] = GetPhantomSample("TB_RR_NAMES_BO", true);
			samples_TB_RR_NAMES[1] = GetPhantomSample("TB_RR_NAMES_READING", true);
			samples_TB_RR_NAMES[2] = GetPhantomSample("TB_RR_NAMES_SHORTLINE", true);
			samples_TB_RR_NAMES[3] = GetPhantomSample("TB_RR_NAMES_PENNSYLVANIA", true);
			sample_TB_CRAZYTRAIN = GetPhantomSample("TB_CRAZYTRAIN", true);
			sample_CRAZY_TRAIN_PICK = GetPhantomSample("CRAZY_TRAIN_PICK", true);
			samples_TB_GUESTS = new PhantomSample[17];
			for (int i = 0; i < samples_TB_GUESTS.Length; i++)
			{
				// i = 0 gives TB_GUESTS_5 and i = 16 gives TB_GUESTS_21.
				samples_TB_GUESTS[i] = GetPhantomSample("TB_GUESTS_" + (i + 5), true);
			}
			samples_TB_RICHCOUPLE = new PhantomSample[8];
			LoadSoundArrayPrefix(samples_TB_RICHCOUPLE, "TB_RICHCOUPLE_");
			samples_TB_BILLIONAIRE = new PhantomSample[5];
			LoadSoundArrayPrefix(samples_TB_BILLIONAIRE, "TB_BILLIONAIRE_");
			sample_TYCOON_DEEDPICK = GetPhantomSample("TYCOON_DEEDPICK", true);
			samples_TB_PICK5DEEDS = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_PICK5DEEDS, "TB_PICK5DEEDS_");
			samples_DEEDTILE_PICKS = new PhantomSample[5];
			LoadSoundArrayPrefix(samples_DEEDTILE_PICKS, "DEEDTILE_PICKS_");
			sample_DEEDTILE_REVEAL = GetPhantomSample("DEEDTILE_REVEAL", true);
			sample_TYCOON_BONUSLOOP = GetPhantomSample("TYCOON_BONUSLOOP", true);
			sample_TYC_END = GetPhantomSample("TYC_END", true);
			samples_TB_SEEYOULATER = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_SEEYOULATER, "TB_SEEYOULATER_");
			// Dictionary.Add throws ArgumentException on a repeated key, so each board index can
			// be added only once per dictionary. The community chest keys 1, 15 and 31 each
			// request TB_COMMUNITYCHEST separately, as the chance keys 5, 20 and 34 do for
			// TB_CHANCE.
			dict_PropertyLandingSounds1 = new global::System.Collections.Generic.Dictionary<int, PhantomSample>();
			dict_PropertyLandingSounds2 = new global::System.Collections.Generic.Dictionary<int, PhantomSample>();
			// Keys 37 and 10 are the only ones that also get an entry in
			// dict_PropertyLandingSounds2.
			dict_PropertyLandingSounds1.Add(37, GetPhantomSample("TYC_GO", true));
			dict_PropertyLandingSounds2.Add(37, GetPhantomSample("TB_READY_GO", true));
			dict_PropertyLandingSounds1.Add(10, GetPhantomSample("TB_ELECTRIC_COMPANY", true));
			dict_PropertyLandingSounds2.Add(10, GetPhantomSample("ELEC_COMP_ZAP", true));
			dict_PropertyLandingSounds1.Add(1, GetPhantomSample("TB_COMMUNITYCHEST", true));
			dict_PropertyLandingSounds1.Add(15, GetPhantomSample("TB_COMMUNITYCHEST", true));
			dict_PropertyLandingSounds1.Add(31, GetPhantomSample("TB_COMMUNITYCHEST", true));
			dict_PropertyLandingSounds1.Add(5, GetPhantomSample("TB_CHANCE", true));
			dict_PropertyLandingSounds1.Add(20, GetPhantomSample("TB_CHANCE", true));
			dict_PropertyLandingSounds1.Add(34, GetPhantomSample("TB_CHANCE", true));
			dict_PropertyLandingSounds1.Add(26, GetPhantomSample("TB_WATER_WORKS", true));
			dict_PropertyLandingSounds1.Add(18, GetPhantomSample("TB_FREE_PARKING", true));
			// The property keys match the non-null entries of deedNames in SetupTextures, so one
			// board index finds both its deed texture and its spoken name.
			dict_PropertyLandingSounds1.Add(0, GetPhantomSample("TB_PROPERTIES_MEDITERRANEAN", true));
			dict_PropertyLandingSounds1.Add(2, GetPhantomSample("TB_PROPERTIES_BALTIC", true));
			dict_PropertyLandingSounds1.Add(4, GetPhantomSample("TB_PROPERTIES_ORIENTAL", true));
			dict_PropertyLandingSounds1.Add(6, GetPhantomSample("TB_PROPERTIES_VERMONT", true));
			dict_PropertyLandingSounds1.Add(7, GetPhantomSample("TB_PROPERTIES_CONNECTICUT", true));
			dict_PropertyLandingSounds1.Add(9, GetPhantomSample("TB_PROPERTIES_STCHARLES", true));
			dict_PropertyLandingSounds1.Add(11, GetPhantomSample("TB_PROPERTIES_STATESAVENUE", true));
			dict_PropertyLandingSounds1.Add(12, GetPhantomSample("TB_PROPERTIES_VIRGINIA", true));
			dict_PropertyLandingSounds1.Add(14, GetPhantomSample("TB_PROPERTIES_STJAMESPLACE", true));
			dict_PropertyLandingSounds1.Add(16, GetPhantomSample("TB_PROPERTIES_TENNESSEE", true));
			dict_PropertyLandingSounds1.Add(17, GetPhantomSample("TB_PROPERTIES_NEWYORK", true));
			dict_PropertyLandingSounds1.Add(19, GetPhantomSample("TB_PROPERTIES_KENTUCKY", true));
			dict_PropertyLandingSounds1.Add(21, GetPhantomSample("TB_PROPERTIES_INDIANA", true));
			dict_PropertyLandingSounds1.Add(22, GetPhantomSample("TB_PROPERTIES_ILLINOIS", true));
			dict_PropertyLandingSounds1.Add(24, GetPhantomSample("TB_PROPERTIES_ATLANTIC", true));
			dict_PropertyLandingSounds1.Add(25, GetPhantomSample("TB_PROPERTIES_VENTNOR", true));
			dict_PropertyLandingSounds1.Add(27, GetPhantomSample("TB_PROPERTIES_MARVINGARDENS", true));
			dict_PropertyLandingSounds1.Add(29, GetPhantomSample("TB_PROPERTIES_PACIFIC", true));
			dict_PropertyLandingSounds1.Add(30, GetPhantomSample("TB_PROPERTIES_NORTHCAORLINA", true));
			dict_PropertyLandingSounds1.Add(32, GetPhantomSample("TB_PROPERTIES_PENNAVENUE", true));
			dict_PropertyLandingSounds1.Add(35, GetPhantomSample("TB_PROPERTIES_PARKPLACE", true));
			dict_PropertyLandingSounds1.Add(36, GetPhantomSample("TB_PROPERTIES_BOARDWALK", true));
			sample_CHANCE_AWARD = GetPhantomSample("CHANCE_AWARD", true);
			sample_TB_GO_GO_GO = GetPhantomSample("TB_GO_GO_GO", true);
			sample_TB_WELLDONE = new PhantomSample[3];
			LoadSoundArrayPrefix(sample_TB_WELLDONE, "TB_WELLDONE_");
			samples_JUMP_LowTier = new PhantomSample[3];
			for (int j = 0; j < samples_JUMP_LowTier.Length; j++)
			{
				// j = 0 gives JUMP_1a; the mid and high loops below give JUMP_1b and JUMP_1c.
				samples_JUMP_LowTier[j] = GetPhantomSample("JUMP_" + (j + 1) + "a", true);
			}
			samples_JUMP_MidTier = new PhantomSample[3];
			for (int k = 0; k < samples_JUMP_MidTier.Length; k++)
			{
				samples_JUMP_MidTier[k] = GetPhantomSample("JUMP_" + (k + 1) + "b", true);
			}
			samples_JUMP_HighTier = new PhantomSample[3];
			for (int l = 0; l < samples_JUMP_HighTier.Length; l++)
			{
				samples_JUMP_HighTier[l] = GetPhantomSample("JUMP_" + (l + 1) + "c", true);
			}
			samples_JUMP_COUPLE = new PhantomSample[3];
			// This prefix has no separator, giving JUMP_COUPLE1 to JUMP_COUPLE3.
			LoadSoundArrayPrefix(samples_JUMP_COUPLE, "JUMP_COUPLE");
			sample_TB_5X_BILLIONAIRE_3 = GetPhantomSample("TB_5X_BILLIONAIRE_3", true);
			sample_TB_3X_RICHCOUPLE_1 = GetPhantomSample("TB_3X_RICHCOUPLE_1", true);
			samples_TB_DOUBLEVALUES = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_DOUBLEVALUES, "TB_DOUBLEVALUES_");
			sample_TB_SECONDMONOPOLY_1 = GetPhantomSample("TB_SECONDMONOPOLY_1", true);
			sample_TYCOON_BANGUP_STINGER = GetPhantomSample("TYCOON_BANGUP_STINGER", true);
			sample_TYCOON_BANGUP_LOOP = GetPhantomSample("TYCOON_BANGUP_LOOP", true);
			sample_STREET_CREDIT_REVEAL = GetPhantomSample("STREET_CREDIT_REVEAL", true);
			sample_MRMONOPOLY_COIN_SMALL = GetPhantomSample("MRMONOPOLY_COIN_SMALL", true);
			samples_TB_BONUS_OVER = new PhantomSample[3];
			LoadSoundArrayPrefix(samples_TB_BONUS_OVER, "TB_BONUS_OVER_");
		}

		/// <summary>
		/// Fills the given array in place with samples named by the prefix plus a 1-based number;
		/// TB_WELCOME_ with length 3 gives TB_WELCOME_1, TB_WELCOME_2 and TB_WELCOME_3. The array's
		/// length alone sets how many names are requested, and a zero-length array requests none.
		/// The prefix must include any separator: REELSPIN and BONUS_TRIG have none, while the TB_
		/// prefixes end in an underscore.
		/// </summary>
		private void LoadSoundArrayPrefix(PhantomSample[] samples, string prefix)
		{
			for (int i = 0; i < samples.Length; i++)
			{
				// Adding 1 makes numbering start at 1, so slot 0 holds the sample whose name ends
				// in 1.
				samples[i] = GetPhantomSample(prefix + (i + 1), true);
			}
		}
	}
}
