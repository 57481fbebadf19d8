/*
 * Loads and keeps this game's art, animation, sound, particle, texture and font assets, fetching
 * each by name from the asset bundle given to the constructor. InitializeAssets does all loading
 * in one pass: base assets first, then the math and coordinate loaders, then the four symbol
 * tile-map tables built by InitializeSymbols. After those come the AE compositions, sound samples,
 * particle systems, textures and fonts, each with its loop or layer flag set right after the load.
 * Until that pass has run, the fields hold their default null, so the fields and the small getters
 * at the end are only useful afterwards. Several arrays repeat one asset name in many slots, so
 * different indexes can give the same asset.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
	/// <summary>
	/// These IL2CPP options switch off the generated null, array-bounds and divide-by-zero checks
	/// for this class. In IL2CPP builds, a null field or an index outside an array's length in this
	/// code is therefore not caught by a managed exception. The index ranges given on the getters
	/// below are preconditions that callers must keep.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class BattleshipColossalReelsAssetMap : AssetMap 
	{
		/// <summary>
		/// Base-game tile maps for main-size symbols, 47 entries filled by InitializeSymbols. The
		/// entry at index i comes from the name-list row numbered i+1; for example, index 17 holds
		/// row 18, "Sym_BONUS_Main_01".
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_MainSymbols;
		/// <summary>
		/// Colossal-size counterpart of the main table, with the same 47-entry layout, so one
		/// symbol index picks matching art in both. Rows 20 to 45 load the same names as the main
		/// table.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_ColSymbols;
		/// <summary>
		/// Free-game version of the main table. It differs from the base game where a row names FG
		/// art, that is row 1's wild and rows 13 to 17. Rows 46 and 47 load the plain base-game
		/// wild instead of the battle-board wild art.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_FGMainSymbols;
		/// <summary>
		/// Free-game colossal table. Rows 46 and 47 both load "FG_Sym_WILD_Col", the same art as
		/// row 1.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_FGColSymbols;
		
		//The framerate that we normally author and intend our tile animations to play back at
		private const float STANDARD_FRAMERATE = 16;
		
		/// <summary>
		/// Coordinate loader fetched in InitializeAssets under the fixed name
		/// "ColossalBattleshipCoords"; it is null before that call.
		/// </summary>
		public CoordLoader pCoords;
		/// <summary>
		/// Math loader fetched from the base class in InitializeAssets, before the symbol tables
		/// are built; it is null until then.
		/// </summary>
		public MathLoader pMath;
		
	/// <summary>
	/// Each AE composition field below is filled once in InitializeAssets. The name passed is the
	/// field name without its pAEComp_ prefix, so adding a composition means adding a field and a
	/// load line that follow this pattern. Only the compositions that get a SetLoopFlag call there
	/// are set looping; the rest get no loop call in this class.
	/// </summary>
	public AnimatingAEComposition pAEComp_BG_Bkg_AECompData;
	public AnimatingAEComposition pAEComp_BG_LogoFade_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_BoardBkg_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_Button_Loop_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_CreditAward_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_FullWildAward_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_MultiplierAward_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_PickATile_Idle_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_PickIntro_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_PickMultiGlow_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_SpinsEnter4_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_SpinsEnter5_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_SpinsEnter6_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_SpinsExit4_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_SpinsExit5_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_SpinsExit6_AECompData;
	public AnimatingAEComposition pAEComp_BG_BONUS_BattleBoard_WildAward_AECompData;
	public AnimatingAEComposition pAEComp_BG_CEL_BigWin_Enter_AECompData;
	public AnimatingAEComposition pAEComp_BG_CEL_BigWin_Idle_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Col_Hit2_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Col_Hit_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Col_Loop2_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Col_Loop_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Col_Trigger2_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Col_TriggerLoop2_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Col_TriggerLoop_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Col_Trigger_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Main_Hit2_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Main_Hit_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Main_Loop2_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Main_Loop_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Main_Trigger2_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Main_TriggerLoop2_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Main_TriggerLoop_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_BONUS_Main_Trigger_AECompData;
	public AnimatingAEComposition pAEComp_BG_SYM_WildTransfer_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_BattleshipHit_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_BattleshipSink_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_BattleshipSunkAmbience_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_Battleship_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_Bkg_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_CarrierHit_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_CarrierSink_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_CarrierSunkAmbience_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_Carrier_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_DestroyerHit_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_DestroyerSink_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_DestroyerSunkAmbience_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_Destroyer_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_MissileHit_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_MissileLaunch_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_PatrolBoatHit_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_PatrolBoatSink_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_PatrolBoatSunkAmbience_AECompData;
	public AnimatingAEComposition pAEComp_FG_BattleshipSpins_PatrolBoat_AECompData;
	public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData;
	public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData;
	public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData;
	public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData;
	public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData;
	public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData;
	public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData;
	public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData;
	public AnimatingAEComposition pAEComp_FG_InfoScreen_BattleshipSpins_AECompData;
	public AnimatingAEComposition pAEComp_FG_SYM_Col_FireButton_Idle_AECompData;
	public AnimatingAEComposition pAEComp_FG_SYM_Col_FireButton_Open_AECompData;
	public AnimatingAEComposition pAEComp_FG_SYM_Col_FireButton_Push_AECompData;
	public AnimatingAEComposition pAEComp_FG_SYM_Col_SubmarineSpins_Retrigger_AECompData;
	public AnimatingAEComposition pAEComp_FG_SYM_Main_FireButton_Idle_AECompData;
	public AnimatingAEComposition pAEComp_FG_SYM_Main_FireButton_Open_AECompData;
	public AnimatingAEComposition pAEComp_FG_SYM_Main_FireButton_Push_AECompData;
	public AnimatingAEComposition pAEComp_FG_SYM_Main_SubmarineSpins_Retrigger_AECompData;
	public AnimatingAEComposition pAEComp_Help_Bkg_AECompData;
	/// <summary>
	/// Help page compositions in display-slot order, nine slots. The loading code shows which page
	/// asset sits in each slot; slots 7 and 8 do not follow the page numbering.
	/// </summary>
	public AnimatingAEComposition[] pAEComp_Help_Pages_AECompData;
	public AnimatingAEComposition pAEComp_FG_SYM_Col_SubmarineSpins_RetriggerPlusOne_AECompData;
	public AnimatingAEComposition pAEComp_FG_SYM_Main_SubmarineSpins_RetriggerPlusOne_AECompData;
				
		/// <summary>
		/// Two six-slot arrays of pick sounds and one two-slot array of wild-transfer sounds,
		/// handed out by the getters at the end of the class.
		/// </summary>
		public PhantomSample[] pSamples_BattleBoardStandardPick;
		public PhantomSample[] pSamples_BattleBoardFullReelWildPick;
		public PhantomSample[] pSamples_BattleBoardWildTransfer;
		
		public PhantomSample pSample_AMBIENT_OCEAN_LOOP;
		public PhantomSample pSample_ANTICIPATION_BG;
		/// <summary>
		/// Parallel to pSamplesStingers: slot n of one pairs with slot n of the other, 18 slots
		/// each. The slots fall into four tiers, traced where the arrays are filled.
		/// </summary>
		public PhantomSample[] pSamplesBangup;
		public PhantomSample[] pSamplesStingers;
		public PhantomSample pSample_BASEGAME_BANGUP1;
		public PhantomSample pSample_BASEGAME_BANGUP1_Stinger;
		public PhantomSample pSample_BASEGAME_BANGUP2;
		public PhantomSample pSample_BASEGAME_BANGUP2_Stinger;
		public PhantomSample pSample_BASEGAME_BANGUP3;
		public PhantomSample pSample_BANGUP_END_C;
		public PhantomSample pSample_BATTLEBOARD_APPEAR;
		public PhantomSample pSample_BATTLEBOARD_DISTRIBUTE_SINGLETON_WILD;
		public PhantomSample pSample_BATTLEBOARD_EXTRA_PICK;
		public PhantomSample pSample_BATTLEBOARD_MULT_ADDED;
		public PhantomSample pSample_BATTLEBOARD_MULT_DISTRIBUTE;
		public PhantomSample pSample_BATTLEBOARD_MUSIC;
		public PhantomSample pSample_BATTLEBOARD_OPEN;
		public PhantomSample pSample_BATTLEBOARD_PICK_FULL_REEL_WILD;
		public PhantomSample pSample_BATTLEBOARD_PICK_FULL_REEL_WILD_2ndHALF;
		public PhantomSample pSample_BATTLEBOARD_SPIN_INTRO;
		public PhantomSample pSample_BATTLEBOARD_SPIN_MUSIC;
		public PhantomSample pSample_BATTLEBOARD_STANDARD_PICK;
		public PhantomSample pSample_BATTLEBOARD_WILD_TRANSFER1;
		public PhantomSample pSample_BATTLEBOARD_WILD_TRANSFER2;
		public PhantomSample pSample_BATTLESHIP_BONUS;
		public PhantomSample pSample_BATTLESHIP_BONUS_BANGUP;
		public PhantomSample pSample_BATTLESHIP_BONUS_END;
		public PhantomSample pSample_BATTLESHIP_FIRE_BUTTON;
		public PhantomSample pSample_BATTLESHIP_SINK_AWARD_SPARKLE;
		public PhantomSample pSample_BIGWIN_FIREWORK1;
		public PhantomSample pSample_BIGWIN_FIREWORK2;
		public PhantomSample pSample_BIGWIN_FIREWORK_LOOP;
		public PhantomSample pSample_BIGWIN_INTRO;
		public PhantomSample pSample_BONUS_END_BUBBLES;
		public PhantomSample pSample_BONUS_INTRO_LOOP;
		public PhantomSample pSample_BONUS_START_BUTTON;
		/// <summary>
		/// Ten slots, of which only 0, 2, 4, 5, 7 and 9 are loaded; the other four slots remain
		/// null.
		/// </summary>
		public PhantomSample[] pSample_BONUS_TRIGS;
		public PhantomSample pSample_BSHIP_LAUNCH_WATERSPROUT;
		public PhantomSample pSample_BSHIP_MAIN_SCREEN_PLACARD_AWARD;
		public PhantomSample pSample_BUGLEBOY_TRPT_INTRO;
		public PhantomSample pSample_BUGLE_BOY_BANGUP;
		public PhantomSample pSample_BUGLE_BOY_END_MASTER;
		public PhantomSample pSample_BUGLE_BOY_MASTER;
		public PhantomSample pSample_CYM_ROLL_5;
		/// <summary>
		/// Sink sounds in the fixed ship order patrol boat, destroyer, battleship, carrier.
		/// pSample_SPCH_YOUSUNKMY_RC1 uses the same order, so one ship index selects both.
		/// </summary>
		public PhantomSample[] pSamples_BOAT_SINK;
		public PhantomSample[] pSamples_FIRECRACKE_LAUNCHES;
		public PhantomSample pSample_FS_ADDITIONAL_FS_QUAD;
		public PhantomSample pSample_MISSILE_HIT1;
		/// <summary>
		/// Two ship-hit variants. pSample_MISSILE_HIT1 is loaded from the separate "MISSILE_HIT"
		/// asset and is not part of this array.
		/// </summary>
		public PhantomSample[] pSample_MISSILE_HITS;
		public PhantomSample pSample_OPEN_THEME_MUSIC;
		/// <summary>
		/// Sixteen reel-spin sounds stored in the text-sort order of their names, not in numeric
		/// order; the loading code shows the exact slot of each.
		/// </summary>
		public PhantomSample[] pSamples_REELSPIN;
		public PhantomSample pSample_REELSPIN1;
		public PhantomSample pSample_REELSPIN10;
		public PhantomSample pSample_REELSPIN11;
		public PhantomSample pSample_REELSPIN12;
		public PhantomSample pSample_REELSPIN13;
		public PhantomSample pSample_REELSPIN14;
		public PhantomSample pSample_REELSPIN15;
		public PhantomSample pSample_REELSPIN16;
		public PhantomSample pSample_REELSPIN2;
		public PhantomSample pSample_REELSPIN3;
		public PhantomSample pSample_REELSPIN4;
		public PhantomSample pSample_REELSPIN5;
		public PhantomSample pSample_REELSPIN6;
		public PhantomSample pSample_REELSPIN7;
		public PhantomSample pSample_REELSPIN8;
		public PhantomSample pSample_REELSPIN9;
		public PhantomSample pSample_reelstop;
		public PhantomSample pSample_REEL_STOP_01;
		public PhantomSample pSample_SHIP_SINK;
		public PhantomSample pSample_SUB_BONUS;
		public PhantomSample pSample_SUB_BONUS_BANGUP;
		public PhantomSample pSample_SUB_BONUS_END;
		public PhantomSample pSample_SUB_MISSILE_HIT2;
		public PhantomSample pSample_SUB_MISSILE_SPLASH;
		public PhantomSample pSample_SUB_PEG_LAUNCH_EXPLODE;
		public PhantomSample pSample_SUB_WILD_APPEAR;
		public PhantomSample pSample_SUB_WILD_TRANSFER;
		public PhantomSample pSample_WATER_BUBBLING_LOOP;
		public PhantomSample pSample_SPCH_AREYOUSUREYOUREUPFORTHIS_DE;
		public PhantomSample pSample_SPCH_FINDTHESUBS_CM;
		public PhantomSample pSample_SPCH_FINDTHESUBS_DE;
		public PhantomSample pSample_SPCH_FINDTHESUBS_JC;
		public PhantomSample pSample_SPCH_FINDTHESUBS_MH;
		public PhantomSample pSample_SPCH_FINDTHESUBS_RC1;
		public PhantomSample pSample_SPCH_GIVEITANOTHERSHOT_CM;
		public PhantomSample pSample_SPCH_GIVEITANOTHERSHOT_DE;
		public PhantomSample pSample_SPCH_GIVEITANOTHERSHOT_MH;
		public PhantomSample pSample_SPCH_GIVEITANOTHERSHOT_RC1;
		public PhantomSample pSample_SPCH_GLADYOUPICKEDME_DE;
		public PhantomSample pSample_SPCH_GLADYOUPICKEDME_JC;
		public PhantomSample pSample_SPCH_GOODCHOICE_CM;
		public PhantomSample pSample_SPCH_GOODLUCKSAILOR_CM;
		public PhantomSample pSample_SPCH_HEREISANOTHERSPIN_CM;
		public PhantomSample pSample_SPCH_HEREISANOTHERSPIN_DE;
		public PhantomSample pSample_SPCH_HEREISANOTHERSPIN_MH;
		public PhantomSample pSample_SPCH_HEREISANOTHERSPIN_RC1;
		public PhantomSample pSample_SPCH_ILLGIVEITMYBESTSHOT_CM;
		public PhantomSample pSample_SPCH_IMALOTTOUGHERTHANILOOK_MH;
		public PhantomSample pSample_SPCH_IMNOPUSHOVER_JC;
		public PhantomSample pSample_SPCH_IMNOPUSHOVER_MH;
		public PhantomSample pSample_SPCH_IMREADYTOPLAY_MH;
		public PhantomSample pSample_SPCH_IWASHOPINGYOUDPICKME_CM;
		public PhantomSample pSample_SPCH_IWASHOPINGYOUDPICKME_RC1;
		public PhantomSample pSample_SPCH_NOWDONTGOEASYONME_RC1;
		public PhantomSample pSample_SPCH_PLAYNICEIDONTLIKELOSING_RC1;
		public PhantomSample pSample_SPCH_THISSHOULDBEFUN_JC;
		public PhantomSample pSample_SPCH_TRYAGAINSAILOR_CM;
		public PhantomSample pSample_SPCH_TRYAGAINSAILOR_DE;
		public PhantomSample pSample_SPCH_TRYAGAINSAILOR_MH;
		public PhantomSample pSample_SPCH_TRYAGAINSAILOR_RC1;
		public PhantomSample pSample_SPCH_YOUSUNKMYBATTLESHIP_CM;
		public PhantomSample pSample_SPCH_YOUSUNKMYBATTLESHIP_DE;
		public PhantomSample pSample_SPCH_YOUSUNKMYBATTLESHIP_MH;
		public PhantomSample pSample_SPCH_YOUSUNKMYBATTLESHIP_RC1;
		public PhantomSample pSample_SPCH_YOUSUNKMYCARRIER_CM;
		public PhantomSample pSample_SPCH_YOUSUNKMYCARRIER_DE;
		public PhantomSample pSample_SPCH_YOUSUNKMYCARRIER_MH;
		public PhantomSample pSample_SPCH_YOUSUNKMYCARRIER_RC1;
		public PhantomSample pSample_SPCH_YOUSUNKMYDESTROYER_CM;
		public PhantomSample pSample_SPCH_YOUSUNKMYDESTROYER_DE;
		public PhantomSample pSample_SPCH_YOUSUNKMYDESTROYER_MH;
		public PhantomSample pSample_SPCH_YOUSUNKMYDESTROYER_RC1;
		public PhantomSample pSample_SPCH_YOUSUNKMYPATROLBOAT_CM;
		public PhantomSample pSample_SPCH_YOUSUNKMYPATROLBOAT_DE;
		public PhantomSample pSample_SPCH_YOUSUNKMYPATROLBOAT_MH;
		public PhantomSample pSample_SPCH_YOUSUNKMYPATROLBOAT_RC1;
		public PhantomSample pSample_SPCH_YOUWONTREGRETPICKINGME_DE;
		/// <summary>
		/// Four sunk-ship speech lines in the same ship order as pSamples_BOAT_SINK.
		/// </summary>
		public PhantomSample[] pSample_SPCH_YOUSUNKMY_RC1;
		/// <summary>
		/// Three retrigger speech lines, loaded from the same asset names as the matching single
		/// RC1 fields.
		/// </summary>
		public PhantomSample[] pSample_SPCH_RETRIGGER_RC1;
		public PhantomSample pSample_SHIP_AWARD;

		
		/// <summary>
		/// Particle systems loaded by name in InitializeAssets. The four ship peg-explosion effects
		/// and pParticle_PegsExplosion are set looping there; the others get no loop call.
		/// </summary>
		public PhantomParticleSystem pParticle_BattleshipPegsExplosionEFX;
		public PhantomParticleSystem pParticle_CarrierPegsExplosionEFX;
		public PhantomParticleSystem pParticle_DestroyerPegsExplosionEFX;
		public PhantomParticleSystem pParticle_FGBattleshipSpinsAmbience;
		public PhantomParticleSystem pParticle_FG_BubbleTransition;
		public PhantomParticleSystem pParticle_MissileBubbles;
		public PhantomParticleSystem pParticle_PatrolBoatPegsExplosionEFX;
		public PhantomParticleSystem pParticle_PegsExplosion;
		public PhantomParticleSystem pParticle_ShipPegsExplosion;
		public PhantomParticleSystem pParticle_PickExplosion;
		public PhantomParticleSystem pParticle_PicksRemainExplosion;
		/// <summary>
		/// Jagged table of wild-bubble-transfer effects, 12 rows of 10, all cloned from one
		/// "WildBubbleTransfer" template. The first index runs 0 to 11 and the second 0 to 9.
		/// </summary>
		public PhantomParticleSystem[][] pParticles_WildBubbleTransfer;
		public PhantomParticleSystem pParticle_AniticipationMain;
		public PhantomParticleSystem pParticle_AniticipationCol;
		
		/// <summary>
		/// Private. Three pick-plus textures, reached from outside only through
		/// GetBattleBoardPickPlusTexture.
		/// </summary>
		private PhantomTexture[] pTextures_PickPlus;
		/// <summary>
		/// Private. Seven pick-multiplier textures, reached from outside only through
		/// GetBattleBoardPickMultiTexture.
		/// </summary>
		private PhantomTexture[] pTextures_PickMultiplier;
		public PhantomTexture pTexture_PickPlusOneTexture;
		public PhantomTexture pTexture_BattleBoard_WILD_MAIN;
		public PhantomTexture pTexture_BattleBoard_WILD_COLOSSAL;
		public PhantomTexture pTexture_BattleBoard_FULL_WILD_MAIN;
		public PhantomTexture pTexture_BattleBoard_FULL_WILD_COLOSSAL;
		public PhantomTexture pTexture_Peg;
		public PhantomTexture pTexture_HitStar;
		/// <summary>
		/// Eight slots that all load the same texture name, so the index does not change the image.
		/// </summary>
		public PhantomTexture[] pTextures_FaceGirl;
		public PhantomTexture pTexture_RetriggerTextMain;
		public PhantomTexture pTexture_RetriggerTextCol;
		
		/// <summary>
		/// Fonts, each loaded from the "Font1" group under its own name prefix.
		/// </summary>
		public PhantomFont pFont_BattleshipFont;
		public PhantomFont pFont_CarrierFont;
		public PhantomFont pFont_DestroyerFont;
		public PhantomFont pFont_MiniBattleshipFont;
		public PhantomFont pFont_MiniCarrierFont;
		public PhantomFont pFont_MiniDestroyerFont;
		public PhantomFont pFont_MiniPatrolBoat;
		public PhantomFont pFont_PatrolBoatFont;
		public PhantomFont pFont_BigWinFont;
		public PhantomFont pFont_MeterFont;
		public PhantomFont pFont_PickCreditFont;
		public PhantomFont pFont_PickWildFont;

		/// <summary>
		/// Passes the bundle and stage size straight to AssetMap, together with a fixed true flag.
		/// No asset of this class is loaded here; that happens in InitializeAssets.
		/// </summary>
		public BattleshipColossalReelsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{ }

		/// <summary>
		/// Overrides the base loading hook and fills this class's asset fields in a fixed sequence.
		/// It only assigns fields and returns nothing, so anything reading the fields must run
		/// after it.
		/// </summary>
		protected override void InitializeAssets (){
			// The base class loads its own assets first, before any lookup below.
			base.InitializeAssets ();

			// Loaded before the symbol tables and other assets, right after the base assets.
			pMath = GetMathLoader();
			pCoords = GetCoordLoader("ColossalBattleshipCoords");
			
			// Builds all four 47-entry symbol tile-map tables before any composition or sound is
			// loaded.
			InitializeSymbols();

	// Only this background composition and the pick intro receive
	// SetAttachedLayersToAnimateSimultaneously(true); no other composition gets this call.
	pAEComp_BG_Bkg_AECompData = GetAeComposition("BG_Bkg_AECompData");
	pAEComp_BG_Bkg_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
	
	pAEComp_BG_LogoFade_AECompData = GetAeComposition("BG_LogoFade_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_BoardBkg_AECompData = GetAeComposition("BG_BONUS_BattleBoard_BoardBkg_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_Button_Loop_AECompData = GetAeComposition("BG_BONUS_BattleBoard_Button_Loop_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_CreditAward_AECompData = GetAeComposition("BG_BONUS_BattleBoard_CreditAward_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_FullWildAward_AECompData = GetAeComposition("BG_BONUS_BattleBoard_FullWildAward_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_MultiplierAward_AECompData = GetAeComposition("BG_BONUS_BattleBoard_MultiplierAward_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_PickATile_Idle_AECompData = GetAeComposition("BG_BONUS_BattleBoard_PickATile_Idle_AECompData");
	// Each looping composition in this method gets SetLoopFlag(true, -1), with the same second
	// argument, right after its load.
	pAEComp_BG_BONUS_BattleBoard_PickATile_Idle_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_BG_BONUS_BattleBoard_PickIntro_AECompData = GetAeComposition("BG_BONUS_BattleBoard_PickIntro_AECompData");
	pAEComp_BG_BONUS_BattleBoard_PickIntro_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
	
	pAEComp_BG_BONUS_BattleBoard_PickMultiGlow_AECompData = GetAeComposition("BG_BONUS_BattleBoard_PickMultiGlow_AECompData");
	pAEComp_BG_BONUS_BattleBoard_PickMultiGlow_AECompData.SetLoopFlag(true, -1);
	
	// SpinsEnter4, 5 and 6 and the matching SpinsExit compositions are separate fields with no
	// loop call. No array groups them, so a caller choosing one by number must name the field.
	pAEComp_BG_BONUS_BattleBoard_SpinsEnter4_AECompData = GetAeComposition("BG_BONUS_BattleBoard_SpinsEnter4_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_SpinsEnter5_AECompData = GetAeComposition("BG_BONUS_BattleBoard_SpinsEnter5_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_SpinsEnter6_AECompData = GetAeComposition("BG_BONUS_BattleBoard_SpinsEnter6_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_SpinsExit4_AECompData = GetAeComposition("BG_BONUS_BattleBoard_SpinsExit4_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_SpinsExit5_AECompData = GetAeComposition("BG_BONUS_BattleBoard_SpinsExit5_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_SpinsExit6_AECompData = GetAeComposition("BG_BONUS_BattleBoard_SpinsExit6_AECompData");
	
	pAEComp_BG_BONUS_BattleBoard_WildAward_AECompData = GetAeComposition("BG_BONUS_BattleBoard_WildAward_AECompData");
	
	// The big-win enter composition gets no loop call, while the idle one loaded next does.
	pAEComp_BG_CEL_BigWin_Enter_AECompData = GetAeComposition("BG_CEL_BigWin_Enter_AECompData");
	
	pAEComp_BG_CEL_BigWin_Idle_AECompData = GetAeComposition("BG_CEL_BigWin_Idle_AECompData");
	pAEComp_BG_CEL_BigWin_Idle_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_BG_SYM_BONUS_Col_Hit2_AECompData = GetAeComposition("BG_SYM_BONUS_Col_Hit2_AECompData");
	
	pAEComp_BG_SYM_BONUS_Col_Hit_AECompData = GetAeComposition("BG_SYM_BONUS_Col_Hit_AECompData");
	
	pAEComp_BG_SYM_BONUS_Col_Loop2_AECompData = GetAeComposition("BG_SYM_BONUS_Col_Loop2_AECompData");
	// The Loop and TriggerLoop variants, for both colossal and main bonus symbols and their "2"
	// versions, are set looping. The Hit and Trigger variants get no loop call.
	pAEComp_BG_SYM_BONUS_Col_Loop2_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_BG_SYM_BONUS_Col_Loop_AECompData = GetAeComposition("BG_SYM_BONUS_Col_Loop_AECompData");
	pAEComp_BG_SYM_BONUS_Col_Loop_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_BG_SYM_BONUS_Col_Trigger2_AECompData = GetAeComposition("BG_SYM_BONUS_Col_Trigger2_AECompData");
	
	pAEComp_BG_SYM_BONUS_Col_TriggerLoop2_AECompData = GetAeComposition("BG_SYM_BONUS_Col_TriggerLoop2_AECompData");
	pAEComp_BG_SYM_BONUS_Col_TriggerLoop2_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_BG_SYM_BONUS_Col_TriggerLoop_AECompData = GetAeComposition("BG_SYM_BONUS_Col_TriggerLoop_AECompData");
	pAEComp_BG_SYM_BONUS_Col_TriggerLoop_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_BG_SYM_BONUS_Col_Trigger_AECompData = GetAeComposition("BG_SYM_BONUS_Col_Trigger_AECompData");
	
	pAEComp_BG_SYM_BONUS_Main_Hit2_AECompData = GetAeComposition("BG_SYM_BONUS_Main_Hit2_AECompData");
	
	pAEComp_BG_SYM_BONUS_Main_Hit_AECompData = GetAeComposition("BG_SYM_BONUS_Main_Hit_AECompData");
	
	pAEComp_BG_SYM_BONUS_Main_Loop2_AECompData = GetAeComposition("BG_SYM_BONUS_Main_Loop2_AECompData");
	pAEComp_BG_SYM_BONUS_Main_Loop2_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_BG_SYM_BONUS_Main_Loop_AECompData = GetAeComposition("BG_SYM_BONUS_Main_Loop_AECompData");
	pAEComp_BG_SYM_BONUS_Main_Loop_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_BG_SYM_BONUS_Main_Trigger2_AECompData = GetAeComposition("BG_SYM_BONUS_Main_Trigger2_AECompData");
	
	pAEComp_BG_SYM_BONUS_Main_TriggerLoop2_AECompData = GetAeComposition("BG_SYM_BONUS_Main_TriggerLoop2_AECompData");
	pAEComp_BG_SYM_BONUS_Main_TriggerLoop2_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_BG_SYM_BONUS_Main_TriggerLoop_AECompData = GetAeComposition("BG_SYM_BONUS_Main_TriggerLoop_AECompData");
	pAEComp_BG_SYM_BONUS_Main_TriggerLoop_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_BG_SYM_BONUS_Main_Trigger_AECompData = GetAeComposition("BG_SYM_BONUS_Main_Trigger_AECompData");
	
	pAEComp_BG_SYM_WildTransfer_AECompData = GetAeComposition("BG_SYM_WildTransfer_AECompData");
	
	// For each of the four ships, the free-game set has a hit, a sink, a sunk-ambience and a base
	// composition. Only the base one, such as FG_BattleshipSpins_Battleship, is set looping.
	pAEComp_FG_BattleshipSpins_BattleshipHit_AECompData = GetAeComposition("FG_BattleshipSpins_BattleshipHit_AECompData");
	
	pAEComp_FG_BattleshipSpins_BattleshipSink_AECompData = GetAeComposition("FG_BattleshipSpins_BattleshipSink_AECompData");
	
	pAEComp_FG_BattleshipSpins_BattleshipSunkAmbience_AECompData = GetAeComposition("FG_BattleshipSpins_BattleshipSunkAmbience_AECompData");
	
	pAEComp_FG_BattleshipSpins_Battleship_AECompData = GetAeComposition("FG_BattleshipSpins_Battleship_AECompData");
	pAEComp_FG_BattleshipSpins_Battleship_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_FG_BattleshipSpins_Bkg_AECompData = GetAeComposition("FG_BattleshipSpins_Bkg_AECompData");
	
	pAEComp_FG_BattleshipSpins_CarrierHit_AECompData = GetAeComposition("FG_BattleshipSpins_CarrierHit_AECompData");
	
	pAEComp_FG_BattleshipSpins_CarrierSink_AECompData = GetAeComposition("FG_BattleshipSpins_CarrierSink_AECompData");
	
	pAEComp_FG_BattleshipSpins_CarrierSunkAmbience_AECompData = GetAeComposition("FG_BattleshipSpins_CarrierSunkAmbience_AECompData");
	
	pAEComp_FG_BattleshipSpins_Carrier_AECompData = GetAeComposition("FG_BattleshipSpins_Carrier_AECompData");
	pAEComp_FG_BattleshipSpins_Carrier_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_FG_BattleshipSpins_DestroyerHit_AECompData = GetAeComposition("FG_BattleshipSpins_DestroyerHit_AECompData");
	
	pAEComp_FG_BattleshipSpins_DestroyerSink_AECompData = GetAeComposition("FG_BattleshipSpins_DestroyerSink_AECompData");
	
	pAEComp_FG_BattleshipSpins_DestroyerSunkAmbience_AECompData = GetAeComposition("FG_BattleshipSpins_DestroyerSunkAmbience_AECompData");
	
	pAEComp_FG_BattleshipSpins_Destroyer_AECompData = GetAeComposition("FG_BattleshipSpins_Destroyer_AECompData");
	pAEComp_FG_BattleshipSpins_Destroyer_AECompData.SetLoopFlag(true, -1);
	
	pAEComp_FG_BattleshipSpins_MissileHit_AECompData = GetAeComposition("FG_BattleshipSpins_MissileHit_AECompData");
	
	pAEComp_FG_BattleshipSpins_MissileLaunch_AECompData = GetAeComposition("FG_BattleshipSpins_MissileLaunch_AECompData");
	
	pAEComp_FG_BattleshipSpins_PatrolBoatHit_AECompData = GetAeComposition("FG_BattleshipSpins_PatrolBoatHit_AECompData");
	
	pAEComp_FG_BattleshipSpins_PatrolBoatSink_AECompData = GetAeComposition("FG_BattleshipSpins_PatrolBoatSink_AECompData");
	
	pAEComp_FG_BattleshipSpins_PatrolBoatSunkAmbience_AECompData = GetAeComposition("FG_BattleshipSpins_PatrolBoatSunkAmbience_AECompData");
	
	pAEComp_FG_BattleshipSpins_PatrolBoat_AECompData = GetAeComposition("FG_BattleshipSpins_PatrolBoat_AECompData");
	pAEComp_FG_BattleshipSpins_PatrolBoat_AECompData.SetLoopFlag(true, -1);
	
	// The Tally and TallyExit compositions exist once per ship, and none of them is set looping
	// here.
	pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData = GetAeComposition("FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData");
	
	pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData = GetAeComposition("FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData");
	
	pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData = GetAeComposition("FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData");
	
	pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData = GetAeComposition("FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData");
	
	pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData = GetAeComposition("FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData");
	
	pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData = GetAeComposition("FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData");
	
	pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData = GetAeComposition("FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData");
	
	pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData = GetAeComposition("FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData");
	
	pAEComp_FG_InfoScreen_BattleshipSpins_AECompData = GetAeComposition("FG_InfoScreen_BattleshipSpins_AECompData");
	
	pAEComp_FG_SYM_Col_FireButton_Idle_AECompData = GetAeComposition("FG_SYM_Col_FireButton_Idle_AECompData");
	
	pAEComp_FG_SYM_Col_FireButton_Open_AECompData = GetAeComposition("FG_SYM_Col_FireButton_Open_AECompData");
	
	pAEComp_FG_SYM_Col_FireButton_Push_AECompData = GetAeComposition("FG_SYM_Col_FireButton_Push_AECompData");
	
	// Both submarine-spins retrigger compositions, and the RetriggerPlusOne pair loaded below, get
	// no loop call.
	pAEComp_FG_SYM_Col_SubmarineSpins_Retrigger_AECompData = GetAeComposition("FG_SYM_Col_SubmarineSpins_Retrigger_AECompData");
	
	pAEComp_FG_SYM_Main_FireButton_Idle_AECompData = GetAeComposition("FG_SYM_Main_FireButton_Idle_AECompData");
	
	pAEComp_FG_SYM_Main_FireButton_Open_AECompData = GetAeComposition("FG_SYM_Main_FireButton_Open_AECompData");
	
	pAEComp_FG_SYM_Main_FireButton_Push_AECompData = GetAeComposition("FG_SYM_Main_FireButton_Push_AECompData");
	
	pAEComp_FG_SYM_Main_SubmarineSpins_Retrigger_AECompData = GetAeComposition("FG_SYM_Main_SubmarineSpins_Retrigger_AECompData");
	
	pAEComp_Help_Bkg_AECompData = GetAeComposition("Help_Bkg_AECompData");
	
	pAEComp_FG_SYM_Col_SubmarineSpins_RetriggerPlusOne_AECompData = GetAeComposition("FG_SYM_Col_SubmarineSpins_RetriggerPlusOne_AECompData");
	
	pAEComp_FG_SYM_Main_SubmarineSpins_RetriggerPlusOne_AECompData = GetAeComposition("FG_SYM_Main_SubmarineSpins_RetriggerPlusOne_AECompData");
	
	// Nine slots for help pages; the length must match the number of assignments that follow.
	pAEComp_Help_Pages_AECompData = new AnimatingAEComposition[9];
	
	pAEComp_Help_Pages_AECompData[0] = GetAeComposition("Help_Page01_AECompData");
	pAEComp_Help_Pages_AECompData[1] = GetAeComposition("Help_Page02_AECompData");
	pAEComp_Help_Pages_AECompData[2] = GetAeComposition("Help_Page03_AECompData");
	pAEComp_Help_Pages_AECompData[3] = GetAeComposition("Help_Page04_AECompData");
	pAEComp_Help_Pages_AECompData[4] = GetAeComposition("Help_Page05_AECompData");
	pAEComp_Help_Pages_AECompData[5] = GetAeComposition("Help_Page06_AECompData");
	pAEComp_Help_Pages_AECompData[6] = GetAeComposition("Help_Page07_AECompData");
	// Slot 7 holds Page11 and slot 8 holds Page12, so for these two the slot is not the page
	// number minus one. Help_Page08 to Help_Page10 are not requested here.
	pAEComp_Help_Pages_AECompData[7] = GetAeComposition("Help_Page11_AECompData");
	pAEComp_Help_Pages_AECompData[8] = GetAeComposition("Help_Page12_AECompData");
	
	
			
			// The sixteen names go in text-sort order: slot 1 holds "REELSPIN10" and "REELSPIN2"
			// sits at slot 8. Code that picks a sound by slot gets this order, not the number in
			// the name.
			pSamples_REELSPIN = new PhantomSample[16];
			// index advances after each store and ends at 16, the array length. Adding a name also
			// needs the array size raised.
			int index = 0;
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN1", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN10", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN11", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN12", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN13", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN14", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN15", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN16", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN2", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN3", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN4", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN5", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN6", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN7", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN8", true);
			pSamples_REELSPIN[index++] = GetPhantomSample("REELSPIN9", true);
			// Ambient and anticipation sounds are single fields. Every sample in this method is
			// requested with the same true second argument.
			pSample_AMBIENT_OCEAN_LOOP = GetPhantomSample("AMBIENT_OCEAN_LOOP", true);
			pSample_ANTICIPATION_BG = GetPhantomSample("ANTICIPATION_BG", true);
			// Two parallel 18-slot arrays: a bang-up sound and the stinger that goes with it share
			// one slot index.
			pSamplesBangup = new PhantomSample[18];
			pSamplesStingers = new PhantomSample[18];
			// Slots 0 to 6, seven slots, all pair BASEGAME_BANGUP1 with BASEGAME_BANGUP1_Stinger.
			pSamplesBangup[0] = GetPhantomSample("BASEGAME_BANGUP1", true);
			pSamplesStingers[0] =  GetPhantomSample("BASEGAME_BANGUP1_Stinger", true);
			pSamplesBangup[1] = GetPhantomSample("BASEGAME_BANGUP1", true);
			pSamplesStingers[1] =  GetPhantomSample("BASEGAME_BANGUP1_Stinger", true);
			pSamplesBangup[2] = GetPhantomSample("BASEGAME_BANGUP1", true);
			pSamplesStingers[2] =  GetPhantomSample("BASEGAME_BANGUP1_Stinger", true);
			pSamplesBangup[3] = GetPhantomSample("BASEGAME_BANGUP1", true);
			pSamplesStingers[3] =  GetPhantomSample("BASEGAME_BANGUP1_Stinger", true);
			pSamplesBangup[4] = GetPhantomSample("BASEGAME_BANGUP1", true);
			pSamplesStingers[4] =  GetPhantomSample("BASEGAME_BANGUP1_Stinger", true);
			pSamplesBangup[5] = GetPhantomSample("BASEGAME_BANGUP1", true);
			pSamplesStingers[5] =  GetPhantomSample("BASEGAME_BANGUP1_Stinger", true);
			pSamplesBangup[6] = GetPhantomSample("BASEGAME_BANGUP1", true);
			pSamplesStingers[6] =  GetPhantomSample("BASEGAME_BANGUP1_Stinger", true);
			// Slots 7 to 11, five slots, pair BASEGAME_BANGUP2 with its stinger. For example, slot
			// 9 gives BASEGAME_BANGUP2 in one array and BASEGAME_BANGUP2_Stinger in the other.
			pSamplesBangup[7] = GetPhantomSample("BASEGAME_BANGUP2", true);
			pSamplesStingers[7] =  GetPhantomSample("BASEGAME_BANGUP2_Stinger", true);
			pSamplesBangup[8] = GetPhantomSample("BASEGAME_BANGUP2", true);
			pSamplesStingers[8] =  GetPhantomSample("BASEGAME_BANGUP2_Stinger", true);
			pSamplesBangup[9] = GetPhantomSample("BASEGAME_BANGUP2", true);
			pSamplesStingers[9] =  GetPhantomSample("BASEGAME_BANGUP2_Stinger", true);
			pSamplesBangup[10] = GetPhantomSample("BASEGAME_BANGUP2", true);
			pSamplesStingers[10] =  GetPhantomSample("BASEGAME_BANGUP2_Stinger", true);
			pSamplesBangup[11] = GetPhantomSample("BASEGAME_BANGUP2", true);
			pSamplesStingers[11] =  GetPhantomSample("BASEGAME_BANGUP2_Stinger", true);
			// Slots 12 to 14 pair BASEGAME_BANGUP3 with BANGUP_END_C as its stinger.
			pSamplesBangup[12] = GetPhantomSample("BASEGAME_BANGUP3", true);
			pSamplesStingers[12] =  GetPhantomSample("BANGUP_END_C", true);
			pSamplesBangup[13] = GetPhantomSample("BASEGAME_BANGUP3", true);
			pSamplesStingers[13] =  GetPhantomSample("BANGUP_END_C", true);
			pSamplesBangup[14] = GetPhantomSample("BASEGAME_BANGUP3", true);
			pSamplesStingers[14] =  GetPhantomSample("BANGUP_END_C", true);
			// Slots 15 to 17, the highest three, pair BIGWIN_BANGUP with BIGWIN_BANGUP_END_C.
			pSamplesBangup[15] = GetPhantomSample("BIGWIN_BANGUP", true);
			pSamplesStingers[15] =  GetPhantomSample("BIGWIN_BANGUP_END_C", true);
			pSamplesBangup[16] = GetPhantomSample("BIGWIN_BANGUP", true);
			pSamplesStingers[16] =  GetPhantomSample("BIGWIN_BANGUP_END_C", true);
			pSamplesBangup[17] = GetPhantomSample("BIGWIN_BANGUP", true);
			pSamplesStingers[17] =  GetPhantomSample("BIGWIN_BANGUP_END_C", true);
			pSample_BATTLEBOARD_APPEAR = GetPhantomSample("BATTLEBOARD_APPEAR", true);
			pSample_BATTLEBOARD_DISTRIBUTE_SINGLETON_WILD = GetPhantomSample("BATTLEBOARD_DISTRIBUTE_SINGLETON_WILD", true);
			pSample_BATTLEBOARD_EXTRA_PICK = GetPhantomSample("BATTLEBOARD_EXTRA_PICK", true);
			pSample_BATTLEBOARD_MULT_ADDED = GetPhantomSample("BATTLEBOARD_MULT_ADDED", true);
			pSample_BATTLEBOARD_MULT_DISTRIBUTE = GetPhantomSample("BATTLEBOARD_MULT_DISTRIBUTE", true);
			pSample_BATTLEBOARD_MUSIC = GetPhantomSample("BATTLEBOARD_MUSIC", true);
			pSample_BATTLEBOARD_OPEN = GetPhantomSample("BATTLEBOARD_OPEN", true);
			// All six slots load the same name; GetBattleBoardFullReelWildPickSounds returns this
			// array.
			pSamples_BattleBoardFullReelWildPick = new PhantomSample[6];
			pSamples_BattleBoardFullReelWildPick [0] =  GetPhantomSample("BATTLEBOARD_PICK_FULL_REEL_WILD", true);
			pSamples_BattleBoardFullReelWildPick [1] =  GetPhantomSample("BATTLEBOARD_PICK_FULL_REEL_WILD", true);
			pSamples_BattleBoardFullReelWildPick [2] =  GetPhantomSample("BATTLEBOARD_PICK_FULL_REEL_WILD", true);
			pSamples_BattleBoardFullReelWildPick [3] =  GetPhantomSample("BATTLEBOARD_PICK_FULL_REEL_WILD", true);
			pSamples_BattleBoardFullReelWildPick [4] =  GetPhantomSample("BATTLEBOARD_PICK_FULL_REEL_WILD", true);
			pSamples_BattleBoardFullReelWildPick [5] =  GetPhantomSample("BATTLEBOARD_PICK_FULL_REEL_WILD", true);
			// The second half of the full-reel-wild pick sound is a single field outside the
			// array.
			pSample_BATTLEBOARD_PICK_FULL_REEL_WILD_2ndHALF = GetPhantomSample("BATTLEBOARD_PICK_FULL_REEL_WILD_2ndHALF", true);
			pSample_BATTLEBOARD_SPIN_INTRO = GetPhantomSample("BATTLEBOARD_SPIN_INTRO", true);
			pSample_BATTLEBOARD_SPIN_MUSIC = GetPhantomSample("BATTLEBOARD_SPIN_MUSIC", true);
			// Same pattern for the standard pick: six slots with one name, returned by
			// GetBattleBoardStandardPickSounds.
			pSamples_BattleBoardStandardPick = new PhantomSample[6];
			pSamples_BattleBoardStandardPick [0] =  GetPhantomSample("BATTLEBOARD_STANDARD_PICK", true);
			pSamples_BattleBoardStandardPick [1] =  GetPhantomSample("BATTLEBOARD_STANDARD_PICK", true);
			pSamples_BattleBoardStandardPick [2] =  GetPhantomSample("BATTLEBOARD_STANDARD_PICK", true);
			pSamples_BattleBoardStandardPick [3] =  GetPhantomSample("BATTLEBOARD_STANDARD_PICK", true);
			pSamples_BattleBoardStandardPick [4] =  GetPhantomSample("BATTLEBOARD_STANDARD_PICK", true);
			pSamples_BattleBoardStandardPick [5] =  GetPhantomSample("BATTLEBOARD_STANDARD_PICK", true);
			// Two different transfer sounds in slots 0 and 1, the only valid indexes for
			// GetBattleBoardWildTransferSound.
			pSamples_BattleBoardWildTransfer = new PhantomSample[2];
			pSamples_BattleBoardWildTransfer [0] =  GetPhantomSample("BATTLEBOARD_WILD_TRANSFER1", true);
			pSamples_BattleBoardWildTransfer [1] =  GetPhantomSample("BATTLEBOARD_WILD_TRANSFER2", true);
			pSample_BATTLESHIP_BONUS = GetPhantomSample("BATTLESHIP_BONUS", true);
			pSample_BATTLESHIP_BONUS_BANGUP = GetPhantomSample("BATTLESHIP_BONUS_BANGUP", true);
			pSample_BATTLESHIP_BONUS_END = GetPhantomSample("BATTLESHIP_BONUS_END", true);
			pSample_BATTLESHIP_FIRE_BUTTON = GetPhantomSample("BATTLESHIP_FIRE_BUTTON", true);
			pSample_BATTLESHIP_SINK_AWARD_SPARKLE = GetPhantomSample("BATTLESHIP_SINK_AWARD_SPARKLE", true);
			pSample_BIGWIN_FIREWORK1 = GetPhantomSample("BIGWIN_FIREWORK1", true);
			pSample_BIGWIN_FIREWORK2 = GetPhantomSample("BIGWIN_FIREWORK2", true);
			pSample_BIGWIN_FIREWORK_LOOP = GetPhantomSample("BIGWIN_FIREWORK_LOOP", true);
			pSample_BIGWIN_INTRO = GetPhantomSample("BIGWIN_INTRO", true);
			pSample_BONUS_END_BUBBLES = GetPhantomSample("BONUS_END_BUBBLES", true);
			pSample_BONUS_INTRO_LOOP = GetPhantomSample("BONUS_INTRO_LOOP", true);
			pSample_BONUS_START_BUTTON = GetPhantomSample("BONUS_START_BUTTON", true);
			// Only slots 0, 2, 4, 5, 7 and 9 are assigned, with BONUS_TRIG1 to BONUS_TRIG6 in that
			// order. Slots 1, 3, 6 and 8 stay null, so slot 5 gives BONUS_TRIG4 while slot 6 gives
			// null.
			pSample_BONUS_TRIGS = new PhantomSample[10];
			pSample_BONUS_TRIGS[0] = GetPhantomSample("BONUS_TRIG1", true);
			pSample_BONUS_TRIGS[2] = GetPhantomSample("BONUS_TRIG2", true);
			pSample_BONUS_TRIGS[4] = GetPhantomSample("BONUS_TRIG3", true);
			pSample_BONUS_TRIGS[5] = GetPhantomSample("BONUS_TRIG4", true);
			pSample_BONUS_TRIGS[7] = GetPhantomSample("BONUS_TRIG5", true);
			pSample_BONUS_TRIGS[9] = GetPhantomSample("BONUS_TRIG6", true);
			pSample_BSHIP_LAUNCH_WATERSPROUT = GetPhantomSample("BSHIP_LAUNCH_WATERSPROUT", true);
			pSample_BSHIP_MAIN_SCREEN_PLACARD_AWARD = GetPhantomSample("BSHIP_MAIN_SCREEN_PLACARD_AWARD", true);
			pSample_BUGLEBOY_TRPT_INTRO = GetPhantomSample("BUGLEBOY_TRPT_INTRO", true);
			pSample_BUGLE_BOY_BANGUP = GetPhantomSample("BUGLE_BOY_BANGUP", true);
			pSample_BUGLE_BOY_END_MASTER = GetPhantomSample("BUGLE_BOY_END_MASTER", true);
			pSample_BUGLE_BOY_MASTER = GetPhantomSample("BUGLE_BOY_MASTER", true);
			pSample_CYM_ROLL_5 = GetPhantomSample("CYM_ROLL_5", true);
			// Six launch sounds in text-sort order of their names, so the suffixes run 12, 16, 28,
			// 31, 4, 5.
			pSamples_FIRECRACKE_LAUNCHES = new PhantomSample[6];
			pSamples_FIRECRACKE_LAUNCHES [0] =  GetPhantomSample("FIRECRACKE_LAUNCH12", true);
			pSamples_FIRECRACKE_LAUNCHES [1] =  GetPhantomSample("FIRECRACKE_LAUNCH16", true);
			pSamples_FIRECRACKE_LAUNCHES [2] =  GetPhantomSample("FIRECRACKE_LAUNCH28", true);
			pSamples_FIRECRACKE_LAUNCHES [3] =  GetPhantomSample("FIRECRACKE_LAUNCH31", true);
			pSamples_FIRECRACKE_LAUNCHES [4] =  GetPhantomSample("FIRECRACKE_LAUNCH4", true);
			pSamples_FIRECRACKE_LAUNCHES [5] =  GetPhantomSample("FIRECRACKE_LAUNCH5", true);
			pSample_FS_ADDITIONAL_FS_QUAD = GetPhantomSample("FS_ADDITIONAL_FS_QUAD", true);
			pSample_OPEN_THEME_MUSIC = GetPhantomSample("OPEN_THEME_MUSIC", true);
			// Slot order is patrol boat, destroyer, battleship, carrier; for example, slot 2 gives
			// BATTLESHIP_SINK.
			pSamples_BOAT_SINK = new PhantomSample[4];
			pSamples_BOAT_SINK [0] =  GetPhantomSample("PT_BOAT_SINK", true);
			pSamples_BOAT_SINK [1] =  GetPhantomSample("DESTROYER_SINK", true);
			pSamples_BOAT_SINK [2] =  GetPhantomSample("BATTLESHIP_SINK", true);
			pSamples_BOAT_SINK [3] =  GetPhantomSample("CARRIER_SINK", true);
			// Two reel-stop sounds under different names, kept in separate fields.
			pSample_reelstop = GetPhantomSample("reelstop", true);
			pSample_REEL_STOP_01 = GetPhantomSample("REEL_STOP_01", true);
			// The array holds the two peg-hit variants. The separately named "MISSILE_HIT" sample
			// goes to pSample_MISSILE_HIT1 instead.
			pSample_MISSILE_HITS = new PhantomSample[2];
			pSample_MISSILE_HIT1 = GetPhantomSample("MISSILE_HIT", true);
			pSample_MISSILE_HITS[0] =  GetPhantomSample("SHIP_HIT_PEGS_SFX", true);
			pSample_MISSILE_HITS[1] =  GetPhantomSample("SHIP_HIT_PEGS_SFX_v2", true);
			pSample_SHIP_SINK = GetPhantomSample("SHIP_SINK", true);
			pSample_SUB_BONUS = GetPhantomSample("SUB_BONUS", true);
			pSample_SUB_BONUS_BANGUP = GetPhantomSample("SUB_BONUS_BANGUP", true);
			pSample_SUB_BONUS_END = GetPhantomSample("SUB_BONUS_END", true);
			pSample_SUB_MISSILE_HIT2 = GetPhantomSample("SUB_MISSILE_HIT2", true);
			pSample_SUB_MISSILE_SPLASH = GetPhantomSample("SUB_MISSILE_SPLASH", true);
			pSample_SUB_PEG_LAUNCH_EXPLODE = GetPhantomSample("SUB_PEG_LAUNCH_EXPLODE", true);
			pSample_SUB_WILD_APPEAR = GetPhantomSample("SUB_WILD_APPEAR", true);
			pSample_SUB_WILD_TRANSFER = GetPhantomSample("SUB_WILD_TRANSFER", true);
			pSample_WATER_BUBBLING_LOOP = GetPhantomSample("WATER_BUBBLING_LOOP", true);
			// Speech samples are loaded one per field. Several RC1 lines among them are requested
			// again below for the two RC1 arrays.
			pSample_SPCH_AREYOUSUREYOUREUPFORTHIS_DE = GetPhantomSample("SPCH_AREYOUSUREYOUREUPFORTHIS_DE", true);
			pSample_SPCH_FINDTHESUBS_CM = GetPhantomSample("SPCH_FINDTHESUBS_CM", true);
			pSample_SPCH_FINDTHESUBS_DE = GetPhantomSample("SPCH_FINDTHESUBS_DE", true);
			pSample_SPCH_FINDTHESUBS_JC = GetPhantomSample("SPCH_FINDTHESUBS_JC", true);
			pSample_SPCH_FINDTHESUBS_MH = GetPhantomSample("SPCH_FINDTHESUBS_MH", true);
			pSample_SPCH_FINDTHESUBS_RC1 = GetPhantomSample("SPCH_FINDTHESUBS_RC1", true);
			pSample_SPCH_GIVEITANOTHERSHOT_CM = GetPhantomSample("SPCH_GIVEITANOTHERSHOT_CM", true);
			pSample_SPCH_GIVEITANOTHERSHOT_DE = GetPhantomSample("SPCH_GIVEITANOTHERSHOT_DE", true);
			pSample_SPCH_GIVEITANOTHERSHOT_MH = GetPhantomSample("SPCH_GIVEITANOTHERSHOT_MH", true);
			pSample_SPCH_GIVEITANOTHERSHOT_RC1 = GetPhantomSample("SPCH_GIVEITANOTHERSHOT_RC1", true);
			pSample_SPCH_GLADYOUPICKEDME_DE = GetPhantomSample("SPCH_GLADYOUPICKEDME_DE", true);
			pSample_SPCH_GLADYOUPICKEDME_JC = GetPhantomSample("SPCH_GLADYOUPICKEDME_JC", true);
			pSample_SPCH_GOODCHOICE_CM = GetPhantomSample("SPCH_GOODCHOICE_CM", true);
			pSample_SPCH_GOODLUCKSAILOR_CM = GetPhantomSample("SPCH_GOODLUCKSAILOR_CM", true);
			pSample_SPCH_HEREISANOTHERSPIN_CM = GetPhantomSample("SPCH_HEREISANOTHERSPIN_CM", true);
			pSample_SPCH_HEREISANOTHERSPIN_DE = GetPhantomSample("SPCH_HEREISANOTHERSPIN_DE", true);
			pSample_SPCH_HEREISANOTHERSPIN_MH = GetPhantomSample("SPCH_HEREISANOTHERSPIN_MH", true);
			pSample_SPCH_HEREISANOTHERSPIN_RC1 = GetPhantomSample("SPCH_HEREISANOTHERSPIN_RC1", true);
			pSample_SPCH_ILLGIVEITMYBESTSHOT_CM = GetPhantomSample("SPCH_ILLGIVEITMYBESTSHOT_CM", true);
			pSample_SPCH_IMALOTTOUGHERTHANILOOK_MH = GetPhantomSample("SPCH_IMALOTTOUGHERTHANILOOK_MH", true);
			pSample_SPCH_IMNOPUSHOVER_JC = GetPhantomSample("SPCH_IMNOPUSHOVER_JC", true);
			pSample_SPCH_IMNOPUSHOVER_MH = GetPhantomSample("SPCH_IMNOPUSHOVER_MH", true);
			pSample_SPCH_IMREADYTOPLAY_MH = GetPhantomSample("SPCH_IMREADYTOPLAY_MH", true);
			pSample_SPCH_IWASHOPINGYOUDPICKME_CM = GetPhantomSample("SPCH_IWASHOPINGYOUDPICKME_CM", true);
			pSample_SPCH_IWASHOPINGYOUDPICKME_RC1 = GetPhantomSample("SPCH_IWASHOPINGYOUDPICKME_RC1", true);
			pSample_SPCH_NOWDONTGOEASYONME_RC1 = GetPhantomSample("SPCH_NOWDONTGOEASYONME_RC1", true);
			pSample_SPCH_PLAYNICEIDONTLIKELOSING_RC1 = GetPhantomSample("SPCH_PLAYNICEIDONTLIKELOSING_RC1", true);
			pSample_SPCH_THISSHOULDBEFUN_JC = GetPhantomSample("SPCH_THISSHOULDBEFUN_JC", true);
			pSample_SPCH_TRYAGAINSAILOR_CM = GetPhantomSample("SPCH_TRYAGAINSAILOR_CM", true);
			pSample_SPCH_TRYAGAINSAILOR_DE = GetPhantomSample("SPCH_TRYAGAINSAILOR_DE", true);
			pSample_SPCH_TRYAGAINSAILOR_MH = GetPhantomSample("SPCH_TRYAGAINSAILOR_MH", true);
			pSample_SPCH_TRYAGAINSAILOR_RC1 = GetPhantomSample("SPCH_TRYAGAINSAILOR_RC1", true);
			pSample_SPCH_YOUSUNKMYBATTLESHIP_CM = GetPhantomSample("SPCH_YOUSUNKMYBATTLESHIP_CM", true);
			pSample_SPCH_YOUSUNKMYBATTLESHIP_DE = GetPhantomSample("SPCH_YOUSUNKMYBATTLESHIP_DE", true);
			pSample_SPCH_YOUSUNKMYBATTLESHIP_MH = GetPhantomSample("SPCH_YOUSUNKMYBATTLESHIP_MH", true);
			pSample_SPCH_YOUSUNKMYBATTLESHIP_RC1 = GetPhantomSample("SPCH_YOUSUNKMYBATTLESHIP_RC1", true);
			pSample_SPCH_YOUSUNKMYCARRIER_CM = GetPhantomSample("SPCH_YOUSUNKMYCARRIER_CM", true);
			pSample_SPCH_YOUSUNKMYCARRIER_DE = GetPhantomSample("SPCH_YOUSUNKMYCARRIER_DE", true);
			pSample_SPCH_YOUSUNKMYCARRIER_MH = GetPhantomSample("SPCH_YOUSUNKMYCARRIER_MH", true);
			pSample_SPCH_YOUSUNKMYCARRIER_RC1 = GetPhantomSample("SPCH_YOUSUNKMYCARRIER_RC1", true);
			pSample_SPCH_YOUSUNKMYDESTROYER_CM = GetPhantomSample("SPCH_YOUSUNKMYDESTROYER_CM", true);
			pSample_SPCH_YOUSUNKMYDESTROYER_DE = GetPhantomSample("SPCH_YOUSUNKMYDESTROYER_DE", true);
			pSample_SPCH_YOUSUNKMYDESTROYER_MH = GetPhantomSample("SPCH_YOUSUNKMYDESTROYER_MH", true);
			pSample_SPCH_YOUSUNKMYDESTROYER_RC1 = GetPhantomSample("SPCH_YOUSUNKMYDESTROYER_RC1", true);
			pSample_SPCH_YOUSUNKMYPATROLBOAT_CM = GetPhantomSample("SPCH_YOUSUNKMYPATROLBOAT_CM", true);
			pSample_SPCH_YOUSUNKMYPATROLBOAT_DE = GetPhantomSample("SPCH_YOUSUNKMYPATROLBOAT_DE", true);
			pSample_SPCH_YOUSUNKMYPATROLBOAT_MH = GetPhantomSample("SPCH_YOUSUNKMYPATROLBOAT_MH", true);
			pSample_SPCH_YOUSUNKMYPATROLBOAT_RC1 = GetPhantomSample("SPCH_YOUSUNKMYPATROLBOAT_RC1", true);
			pSample_SPCH_YOUWONTREGRETPICKINGME_DE = GetPhantomSample("SPCH_YOUWONTREGRETPICKINGME_DE", true);
			// Same ship order as pSamples_BOAT_SINK, so slot 3 gives CARRIER_SINK there and
			// SPCH_YOUSUNKMYCARRIER_RC1 here.
			pSample_SPCH_YOUSUNKMY_RC1 = new PhantomSample[4];
			pSample_SPCH_YOUSUNKMY_RC1 [0] =  GetPhantomSample("SPCH_YOUSUNKMYPATROLBOAT_RC1", true);
			pSample_SPCH_YOUSUNKMY_RC1 [1] =  GetPhantomSample("SPCH_YOUSUNKMYDESTROYER_RC1", true);
			pSample_SPCH_YOUSUNKMY_RC1 [2] =  GetPhantomSample("SPCH_YOUSUNKMYBATTLESHIP_RC1", true);
			pSample_SPCH_YOUSUNKMY_RC1 [3] =  GetPhantomSample("SPCH_YOUSUNKMYCARRIER_RC1", true);
			// Retrigger lines GIVEITANOTHERSHOT, HEREISANOTHERSPIN and TRYAGAINSAILOR fill slots 0
			// to 2.
			pSample_SPCH_RETRIGGER_RC1 = new PhantomSample[3];
			pSample_SPCH_RETRIGGER_RC1 [0] =  GetPhantomSample("SPCH_GIVEITANOTHERSHOT_RC1", true);
			pSample_SPCH_RETRIGGER_RC1 [1] =  GetPhantomSample("SPCH_HEREISANOTHERSPIN_RC1", true);
			pSample_SPCH_RETRIGGER_RC1 [2] =  GetPhantomSample("SPCH_TRYAGAINSAILOR_RC1", true);
			pSample_SUB_BONUS = GetPhantomSample("SUB_BONUS", true);
			pSample_SUB_BONUS_BANGUP = GetPhantomSample("SUB_BONUS_BANGUP", true);
			pSample_SUB_BONUS_END = GetPhantomSample("SUB_BONUS_END", true);
			pSample_SUB_MISSILE_HIT2 = GetPhantomSample("SUB_MISSILE_HIT2", true);
			pSample_SUB_MISSILE_SPLASH = GetPhantomSample("SUB_MISSILE_SPLASH", true);
			pSample_SUB_PEG_LAUNCH_EXPLODE = GetPhantomSample("SUB_PEG_LAUNCH_EXPLODE", true);
			pSample_SUB_WILD_APPEAR = GetPhantomSample("SUB_WILD_APPEAR", true);
			pSample_SUB_WILD_TRANSFER = GetPhantomSample("SUB_WILD_TRANSFER", true);
			pSample_WATER_BUBBLING_LOOP = GetPhantomSample("WATER_BUBBLING_LOOP", true);
			pSample_SHIP_AWARD = GetPhantomSample("SHIP_AWARD", true);
			
	// Each of the four ship peg-explosion effects is set looping right after its load.
	pParticle_BattleshipPegsExplosionEFX = GetParticleSystem("BattleshipPegsExplosionEFX");
	pParticle_BattleshipPegsExplosionEFX.SetLoopFlag(true);
	
	pParticle_CarrierPegsExplosionEFX = GetParticleSystem("CarrierPegsExplosionEFX");
	pParticle_CarrierPegsExplosionEFX.SetLoopFlag(true);
	
	pParticle_DestroyerPegsExplosionEFX = GetParticleSystem("DestroyerPegsExplosionEFX");
	pParticle_DestroyerPegsExplosionEFX.SetLoopFlag(true);
	
	// The ambience, bubble transition and missile bubbles get no loop call.
	pParticle_FGBattleshipSpinsAmbience = GetParticleSystem("FGBattleshipSpinsAmbience");
	
	pParticle_FG_BubbleTransition = GetParticleSystem("FG_BubbleTransition");
	
	pParticle_MissileBubbles = GetParticleSystem("MissileBubbles");
	
	pParticle_PatrolBoatPegsExplosionEFX = GetParticleSystem("PatrolBoatPegsExplosionEFX");
	pParticle_PatrolBoatPegsExplosionEFX.SetLoopFlag(true);
	
	// Both fields are separate Clone() results of the same "PegsExplosion" asset, not the loaded
	// object itself. That lets the two carry different loop settings: only pParticle_PegsExplosion
	// is set looping, and pParticle_ShipPegsExplosion gets no loop call.
	pParticle_ShipPegsExplosion = GetParticleSystem("PegsExplosion").Clone();
	pParticle_PegsExplosion = GetParticleSystem("PegsExplosion").Clone();
	pParticle_PegsExplosion.SetLoopFlag(true);
	
	pParticle_PickExplosion = GetParticleSystem("PickExplosion");
	
	pParticle_PicksRemainExplosion = GetParticleSystem("PicksRemainExplosion");
	
	// The main anticipation effect loads "ColossalAnticipation1" and the colossal one loads
	// "ColossalAnticipation2".
	pParticle_AniticipationMain = GetParticleSystem("ColossalAnticipation1");
	pParticle_AniticipationCol = GetParticleSystem("ColossalAnticipation2");
		
			// Sizes of pParticles_WildBubbleTransfer: 12 rows of 10 effects, 120 clones in all.
			int numHWFSkins =12;
			int parCount =10;
			
			// The template is kept only in this local variable and serves solely as the source of
			// the clones.
			PhantomParticleSystem origTemplate = GetParticleSystem("WildBubbleTransfer");
			pParticles_WildBubbleTransfer = new PhantomParticleSystem[numHWFSkins][];

			 
			// The outer loop allocates each row before the inner loop fills its 10 slots, because
			// a jagged array's rows start out null.
			for (int h = 0; h< numHWFSkins; h++)
			{
				pParticles_WildBubbleTransfer[h] = new PhantomParticleSystem[parCount];
			
				for(int p=0;p<parCount;p++)
				{
					// Each slot gets its own Clone() call, so no slot holds origTemplate itself.
					pParticles_WildBubbleTransfer[h][p] =  origTemplate.Clone();
				}
			}
			
			// Slot n holds "PickPlus(n+1)X"; for example, slot 2 is "PickPlus3X". These are read
			// through GetBattleBoardPickPlusTexture.
			pTextures_PickPlus = new PhantomTexture[3];
			pTextures_PickPlus [0] =  GetPhantomTextureFromJSON("PickPlus1X");
			pTextures_PickPlus [1] =  GetPhantomTextureFromJSON("PickPlus2X");
			pTextures_PickPlus [2] =  GetPhantomTextureFromJSON("PickPlus3X");
			// Slot n holds "PickMulti(n+1)X" for n from 0 to 6; for example, slot 3 is
			// "PickMulti4X".
			pTextures_PickMultiplier = new PhantomTexture[7];
			pTextures_PickMultiplier [0] =  GetPhantomTextureFromJSON("PickMulti1X");
			pTextures_PickMultiplier [1] =  GetPhantomTextureFromJSON("PickMulti2X");
			pTextures_PickMultiplier [2] =  GetPhantomTextureFromJSON("PickMulti3X");
			pTextures_PickMultiplier [3] =  GetPhantomTextureFromJSON("PickMulti4X");
			pTextures_PickMultiplier [4] =  GetPhantomTextureFromJSON("PickMulti5X");
			pTextures_PickMultiplier [5] =  GetPhantomTextureFromJSON("PickMulti6X");
			pTextures_PickMultiplier [6] =  GetPhantomTextureFromJSON("PickMulti7X");
			// "PickPlus1" is requested separately from "PickPlus1X" in slot 0 of
			// pTextures_PickPlus.
			pTexture_PickPlusOneTexture = GetPhantomTextureFromJSON("PickPlus1");
			// These four battle-board wild textures load the same names used in rows 46 and 47 of
			// the base-game symbol lists, but as standalone textures rather than tile maps.
			pTexture_BattleBoard_WILD_MAIN = GetPhantomTextureFromJSON("BG_BONUS_BattleBoard_WILD_Sym_Main");
			pTexture_BattleBoard_WILD_COLOSSAL = GetPhantomTextureFromJSON("BG_BONUS_BattleBoard_WILD_Sym_Col");
			pTexture_BattleBoard_FULL_WILD_MAIN = GetPhantomTextureFromJSON("BG_BONUS_BattleBoard_FullReelWILD_Sym_Main");
			pTexture_BattleBoard_FULL_WILD_COLOSSAL = GetPhantomTextureFromJSON("BG_BONUS_BattleBoard_FullReelWILD_Sym_Col");
			pTexture_Peg = GetPhantomTextureFromJSON("BattleshipSpins_Peg");
			pTexture_HitStar = GetPhantomTextureFromJSON("BattleshipSpins_HitStar");
			// All eight slots load the same texture, so any index from 0 to 7 gives the same
			// image.
			pTextures_FaceGirl = new PhantomTexture[8];
			pTextures_FaceGirl [0] =  GetPhantomTextureFromJSON("FG_BSWin_Face_Girl05");
			pTextures_FaceGirl [1] =  GetPhantomTextureFromJSON("FG_BSWin_Face_Girl05");
			pTextures_FaceGirl [2] =  GetPhantomTextureFromJSON("FG_BSWin_Face_Girl05");
			pTextures_FaceGirl [3] =  GetPhantomTextureFromJSON("FG_BSWin_Face_Girl05");
			pTextures_FaceGirl [4] =  GetPhantomTextureFromJSON("FG_BSWin_Face_Girl05");
			pTextures_FaceGirl [5] =  GetPhantomTextureFromJSON("FG_BSWin_Face_Girl05");
			pTextures_FaceGirl [6] =  GetPhantomTextureFromJSON("FG_BSWin_Face_Girl05");
			pTextures_FaceGirl [7] =  GetPhantomTextureFromJSON("FG_BSWin_Face_Girl05");
			// The main and colossal retrigger text fields load the same texture name.
			pTexture_RetriggerTextMain = GetPhantomTextureFromJSON("FG_SubmarineSpins_RetriggerText");
			pTexture_RetriggerTextCol = GetPhantomTextureFromJSON("FG_SubmarineSpins_RetriggerText");
			// Every font comes from the "Font1" group and differs only by name prefix; for
			// example, pFont_MeterFont uses "MeterFont_".
			pFont_BattleshipFont = GetPhantomFont("Font1", "BattleshipSpins_Battleship_Font_");
			pFont_CarrierFont = GetPhantomFont("Font1", "BattleshipSpins_Carrier_Font_");
			pFont_DestroyerFont = GetPhantomFont("Font1", "BattleshipSpins_Destroyer_Font_");
			pFont_MiniBattleshipFont = GetPhantomFont("Font1", "BattleshipSpins_MiniBattleship_Font_");
			pFont_MiniCarrierFont = GetPhantomFont("Font1", "BattleshipSpins_MiniCarrier_Font");
			pFont_MiniDestroyerFont = GetPhantomFont("Font1", "BattleshipSpins_MiniDestroyer_Font");
			pFont_MiniPatrolBoat = GetPhantomFont("Font1", "BattleshipSpins_MiniPatrolBoat_Font_");
			pFont_PatrolBoatFont = GetPhantomFont("Font1", "BattleshipSpins_PatrolBoat_Font_");
			pFont_BigWinFont = GetPhantomFont("Font1", "BigWinFont_");
			pFont_MeterFont = GetPhantomFont("Font1", "MeterFont_");
			pFont_PickCreditFont = GetPhantomFont("Font1", "PickCreditFont_");
			pFont_PickWildFont = GetPhantomFont("Font1", "PickWildFont_");
			
		}

		
		/// <summary>
		/// Builds the four symbol tile-map tables from four parallel 47-row name lists. Row n,
		/// numbered from 1 in the trailing comments, lands at index n-1 in every table, so one
		/// index selects base-game main, colossal, free-game main and free-game colossal art alike.
		/// Each entry is an AnimatingTileMap over a one-name tile map, played at
		/// STANDARD_FRAMERATE. The list lengths, array sizes and loop bound are all fixed at 47, so
		/// adding a symbol means adding a row to all four lists and raising every 47 together.
		/// </summary>
		private void InitializeSymbols(){
			
			// Base-game main-size names. The trailing numbers are row numbers, one above the array
			// index.
			string[] mainSymbols = {
				"BG_Sym_WILD_Main",		// 1
				"Sym_A_Main_01",		// 2
				"Sym_A_Main_02",		// 3
				"Sym_A_Main_03",		// 4
				"Sym_A_Main_04",		// 5
				"Sym_B_Main_01",		// 6
				"Sym_B_Main_02",		// 7
				"Sym_B_Main_03",		// 8
				"Sym_B_Main_04",		// 9
				"Sym_C_Main",			// 10
				"Sym_D_Main",			// 11
				"Sym_E_Main",			// 12
				"BG_Sym_F_Main",		// 13
				"BG_Sym_G_Main",		// 14
				"BG_Sym_H_Main",		// 15
				"BG_Sym_I_Main",		// 16
				"BG_Sym_J_Main",		// 17
				"Sym_BONUS_Main_01",	// 18
				"Sym_BONUS_Main_02",	// 19
				"Sym_A_Colx12_01",		// 20
				"Sym_A_Colx12_02",		// 21
				"Sym_A_Colx12_03",		// 22
				"Sym_A_Colx12_04",		// 23
				"Sym_A_Colx12_05",		// 24
				"Sym_A_Colx12_06",		// 25
				"Sym_A_Colx12_07",		// 26
				"Sym_A_Colx12_08",		// 27
				"Sym_A_Colx12_09",		// 28
				"Sym_A_Colx12_10",		// 29
				"Sym_A_Colx12_11",		// 30
				"Sym_A_Colx12_12",		// 31
				"Sym_B_Colx12_01",		// 32
				"Sym_B_Colx12_02",		// 33
				"Sym_B_Colx12_03",		// 34
				"Sym_B_Colx12_04",		// 35
				"Sym_B_Colx12_05",		// 36
				"Sym_B_Colx12_06",		// 37
				"Sym_B_Colx12_07",		// 38
				"Sym_B_Colx12_08",		// 39
				"Sym_B_Colx12_09",		// 40
				"Sym_B_Colx12_10",		// 41
				"Sym_B_Colx12_11",		// 42
				"Sym_B_Colx12_12",		// 43
				"FG_FireButton_LidOpen",		// 44
				"FG_FireButton_LidOpen",		// 45
				"BG_BONUS_BattleBoard_WILD_Sym_Main",		// 46
				"BG_BONUS_BattleBoard_FullReelWILD_Sym_Main"		// 47
				
			};
			
			// Colossal names in the same row order. Rows 2 to 9 use Colx4 art where the main list
			// uses Main art, and rows 20 to 45 repeat the main list's names.
			string[] colossalSymbols = {
				"BG_Sym_WILD_Col",		// 1
				"Sym_A_Colx4_01",		// 2
				"Sym_A_Colx4_02",		// 3
				"Sym_A_Colx4_03",		// 4
				"Sym_A_Colx4_04",		// 5
				"Sym_B_Colx4_01",		// 6
				"Sym_B_Colx4_02",		// 7
				"Sym_B_Colx4_03",		// 8
				"Sym_B_Colx4_04",		// 9
				"Sym_C_Col",			// 10
				"Sym_D_Col",			// 11
				"Sym_E_Col",			// 12
				"BG_Sym_F_Col",			// 13
				"BG_Sym_G_Col",			// 14
				"BG_Sym_H_Col",			// 15
				"BG_Sym_I_Col",			// 16
				"BG_Sym_J_Col",			// 17
				"Sym_BONUS_Col_01",		// 18
				"Sym_BONUS_Col_02",		// 19
				"Sym_A_Colx12_01",		// 20
				"Sym_A_Colx12_02",		// 21
				"Sym_A_Colx12_03",		// 22
				"Sym_A_Colx12_04",		// 23
				"Sym_A_Colx12_05",		// 24
				"Sym_A_Colx12_06",		// 25
				"Sym_A_Colx12_07",		// 26
				"Sym_A_Colx12_08",		// 27
				"Sym_A_Colx12_09",		// 28
				"Sym_A_Colx12_10",		// 29
				"Sym_A_Colx12_11",		// 30
				"Sym_A_Colx12_12",		// 31
				"Sym_B_Colx12_01",		// 32
				"Sym_B_Colx12_02",		// 33
				"Sym_B_Colx12_03",		// 34
				"Sym_B_Colx12_04",		// 35
				"Sym_B_Colx12_05",		// 36
				"Sym_B_Colx12_06",		// 37
				"Sym_B_Colx12_07",		// 38
				"Sym_B_Colx12_08",		// 39
				"Sym_B_Colx12_09",		// 40
				"Sym_B_Colx12_10",		// 41
				"Sym_B_Colx12_11",		// 42
				"Sym_B_Colx12_12",		// 43
				"FG_FireButton_LidOpen",		// 44
				"FG_FireButton_LidOpen",		// 45
				"BG_BONUS_BattleBoard_WILD_Sym_Col",		// 46
				"BG_BONUS_BattleBoard_FullReelWILD_Sym_Col"		// 47
				
			};
			
			// Free-game main names. Row 1 and rows 13 to 17 switch to FG art, rows 46 and 47 fall
			// back to "BG_Sym_WILD_Main", and the rest match the base-game main list.
			string[] FGMainSymbols = {
				"FG_Sym_WILD_Main",		// 1
				"Sym_A_Main_01",		// 2
				"Sym_A_Main_02",		// 3
				"Sym_A_Main_03",		// 4
				"Sym_A_Main_04",		// 5
				"Sym_B_Main_01",		// 6
				"Sym_B_Main_02",		// 7
				"Sym_B_Main_03",		// 8
				"Sym_B_Main_04",		// 9
				"Sym_C_Main",			// 10
				"Sym_D_Main",			// 11
				"Sym_E_Main",			// 12
				"FG_Sym_F_Main",		// 13
				"FG_Sym_G_Main",		// 14
				"FG_Sym_H_Main",		// 15
				"FG_Sym_I_Main",		// 16
				"FG_Sym_J_Main",		// 17
				"Sym_BONUS_Main_01",	// 18
				"Sym_BONUS_Main_02",	// 19
				"Sym_A_Colx12_01",		// 20
				"Sym_A_Colx12_02",		// 21
				"Sym_A_Colx12_03",		// 22
				"Sym_A_Colx12_04",		// 23
				"Sym_A_Colx12_05",		// 24
				"Sym_A_Colx12_06",		// 25
				"Sym_A_Colx12_07",		// 26
				"Sym_A_Colx12_08",		// 27
				"Sym_A_Colx12_09",		// 28
				"Sym_A_Colx12_10",		// 29
				"Sym_A_Colx12_11",		// 30
				"Sym_A_Colx12_12",		// 31
				"Sym_B_Colx12_01",		// 32
				"Sym_B_Colx12_02",		// 33
				"Sym_B_Colx12_03",		// 34
				"Sym_B_Colx12_04",		// 35
				"Sym_B_Colx12_05",		// 36
				"Sym_B_Colx12_06",		// 37
				"Sym_B_Colx12_07",		// 38
				"Sym_B_Colx12_08",		// 39
				"Sym_B_Colx12_09",		// 40
				"Sym_B_Colx12_10",		// 41
				"Sym_B_Colx12_11",		// 42
				"Sym_B_Colx12_12",		// 43
				"FG_FireButton_LidOpen",		// 44
				"FG_FireButton_LidOpen",		// 45
				"BG_Sym_WILD_Main",		// 46
				"BG_Sym_WILD_Main"		// 47
				
			};
			
			// Free-game colossal names; rows 46 and 47 repeat row 1's "FG_Sym_WILD_Col".
			string[] FGColossalSymbols = {
				"FG_Sym_WILD_Col",		// 1
				"Sym_A_Colx4_01",		// 2
				"Sym_A_Colx4_02",		// 3
				"Sym_A_Colx4_03",		// 4
				"Sym_A_Colx4_04",		// 5
				"Sym_B_Colx4_01",		// 6
				"Sym_B_Colx4_02",		// 7
				"Sym_B_Colx4_03",		// 8
				"Sym_B_Colx4_04",		// 9
				"Sym_C_Col",			// 10
				"Sym_D_Col",			// 11
				"Sym_E_Col",			// 12
				"FG_Sym_F_Col",			// 13
				"FG_Sym_G_Col",			// 14
				"FG_Sym_H_Col",			// 15
				"FG_Sym_I_Col",			// 16
				"FG_Sym_J_Col",			// 17
				"Sym_BONUS_Col_01",		// 18
				"Sym_BONUS_Col_02",		// 19
				"Sym_A_Colx12_01",		// 20
				"Sym_A_Colx12_02",		// 21
				"Sym_A_Colx12_03",		// 22
				"Sym_A_Colx12_04",		// 23
				"Sym_A_Colx12_05",		// 24
				"Sym_A_Colx12_06",		// 25
				"Sym_A_Colx12_07",		// 26
				"Sym_A_Colx12_08",		// 27
				"Sym_A_Colx12_09",		// 28
				"Sym_A_Colx12_10",		// 29
				"Sym_A_Colx12_11",		// 30
				"Sym_A_Colx12_12",		// 31
				"Sym_B_Colx12_01",		// 32
				"Sym_B_Colx12_02",		// 33
				"Sym_B_Colx12_03",		// 34
				"Sym_B_Colx12_04",		// 35
				"Sym_B_Colx12_05",		// 36
				"Sym_B_Colx12_06",		// 37
				"Sym_B_Colx12_07",		// 38
				"Sym_B_Colx12_08",		// 39
				"Sym_B_Colx12_09",		// 40
				"Sym_B_Colx12_10",		// 41
				"Sym_B_Colx12_11",		// 42
				"Sym_B_Colx12_12",		// 43
				"FG_FireButton_LidOpen",		// 44
				"FG_FireButton_LidOpen",		// 45
				"FG_Sym_WILD_Col",		// 46
				"FG_Sym_WILD_Col"		// 47
				
			};
			
			
			// All four tables are sized 47, which must equal each name list's length, since the
			// loop below reads index 46 of every list.
			pAnimTilemap_MainSymbols = new AnimatingTileMap[47];
			pAnimTilemap_ColSymbols = new AnimatingTileMap[47];
			pAnimTilemap_FGMainSymbols = new AnimatingTileMap[47];
			pAnimTilemap_FGColSymbols = new AnimatingTileMap[47];
			// For each index i from 0 to 46, one tile map is built per table. For example, i = 45
			// builds row 46 from "BG_BONUS_BattleBoard_WILD_Sym_Main",
			// "BG_BONUS_BattleBoard_WILD_Sym_Col", "BG_Sym_WILD_Main" and "FG_Sym_WILD_Col".
			for(int i = 0;i<47;i++){
				// The base-game and free-game main maps are built under this one condition, so
				// those two tables fill in step. The colossal maps below do not depend on it.
				if(mainSymbols[i] != null){ 
					// Each tile map is requested with a one-element name array holding this row's
					// name.
					pAnimTilemap_MainSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(new string[]{mainSymbols[i]}), //map
		                                                         null, 0, 0, 0,STANDARD_FRAMERATE); //pAnimTilemap, startFrame, loops, number of loops;
					pAnimTilemap_FGMainSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(new string[]{FGMainSymbols[i]}), //map
		                                                         null, 0, 0, 0,STANDARD_FRAMERATE); //pAnimTilemap, startFrame, loops, number of loops;
				}				
				pAnimTilemap_ColSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(new string[]{colossalSymbols[i]}), //map
		                                                         null, 0, 0, 0,STANDARD_FRAMERATE); //pAnimTilemap, startFrame, loops, number of loops;
				pAnimTilemap_FGColSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(new string[]{FGColossalSymbols[i]}), //map
		                                                         null, 0, 0, 0,STANDARD_FRAMERATE); //pAnimTilemap, startFrame, loops, number of loops;
			}
			
		}
		
				
		/// <summary>
		/// Returns the stored array itself, not a copy, so a caller that writes into it changes
		/// what later callers see. The result is null until InitializeAssets has run.
		/// </summary>
		public  PhantomSample[] GetBattleBoardStandardPickSounds(){
			return pSamples_BattleBoardStandardPick;}
		/// <summary>
		/// index must be 0 or 1, the two transfer sounds loaded; there is no range check here.
		/// </summary>
		public  PhantomSample GetBattleBoardWildTransferSound(int index){
			return pSamples_BattleBoardWildTransfer[index];}

		/// <summary>
		/// Returns the six-slot full-reel-wild pick array by reference, like the standard-pick
		/// getter.
		/// </summary>
		public  PhantomSample[] GetBattleBoardFullReelWildPickSounds(){
			return pSamples_BattleBoardFullReelWildPick;}
		
		/// <summary>
		/// index 0 to 2 maps to "PickPlus1X" through "PickPlus3X"; for example, 1 gives
		/// "PickPlus2X". There is no range check here.
		/// </summary>
		public  PhantomTexture GetBattleBoardPickPlusTexture(int index){
			return pTextures_PickPlus[index];}
		/// <summary>
		/// index 0 to 6 maps to "PickMulti1X" through "PickMulti7X", so the texture for "4X" is at
		/// index 3. There is no range check here.
		/// </summary>
		public  PhantomTexture GetBattleBoardPickMultiTexture(int index){
			return pTextures_PickMultiplier[index];}
		
		
	}
}
