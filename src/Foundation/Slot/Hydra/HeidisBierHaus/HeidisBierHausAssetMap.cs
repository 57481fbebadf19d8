/*
 * Loads one slot game's assets through the lookup helpers inherited from AssetMap and stores them
 * in public fields for other code to read. The constructor only hands the bundle and stage size to
 * the base class. All loading happens in the InitializeAssets override, which runs the base setup
 * and then six private loaders, each filling its own group of fields: symbol tile maps, textures,
 * After Effects style compositions, samples, particle systems and fonts. Several groups are kept
 * as parallel arrays, such as the four jackpot meter, loop, trail and font arrays. Other code can
 * reach those entries by a shared index.
 */
using UnityEngine;
using Phantom;
using Phantom.Slot;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
	/// <summary>
	/// These IL2CPP options remove the generated null, array bounds and divide-by-zero checks for
	/// this class, so an out-of-range index does not raise IndexOutOfRangeException. Every
	/// hard-coded array length below must therefore match the length of the name list that fills
	/// it.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class HeidisBierHausAssetMap : AssetMap 
	{
		/// <summary>
		/// Set from the base GetMathLoader with no name argument, unlike the coordinate loader
		/// below.
		/// </summary>
		public MathLoader mathLoader_HBH;
		/// <summary>
		/// Filled from a coordinate asset whose name is passed exactly as written, so the string
		/// must match the asset's name in the bundle character for character.
		/// </summary>
		public CoordLoader coordLoader_HBH;
		/// <summary>
		/// Built by parsing the text asset named "PayConfigHeidisBierHaus50Lines" in
		/// InitializeAssets.
		/// </summary>
		public PaylineConfigData payline;
		/// <summary>
		/// Holds 32 entries, one per name in the InitSymbols list, indexed by that list's position.
		/// </summary>
		public AnimatingTileMap[] animTileMap_BaseSymbols;
		
		public AnimatingAEComposition aeComp_MainBackground;
		public AnimatingAEComposition aeComp_ReelPlate;
		public AnimatingAEComposition aeComp_ReelFlask;
		public AnimatingAEComposition aeComp_CustomPayline;
		public PhantomTexture texture_Payline;

		public AnimatingAEComposition aeComp_Anticipation;
		public PhantomParticleSystem particle_Anticipation;
		public AnimatingAEComposition aeComp_Anticipation_Mask;

		public AnimatingAEComposition aeComp_Sym_Bonus_Heidi_Green_Hit;
		public AnimatingAEComposition aeComp_Sym_Bonus_Heidi_Purple_Hit;
		public AnimatingAEComposition aeComp_Sym_Bonus_Heidi_Red_Hit;
		public AnimatingAEComposition aeComp_Sym_Hans;
		public AnimatingAEComposition aeComp_Sym_Shine_AECompData;
		public AnimatingAEComposition aeComp_Sym_Bonus_Heidi_Green_Anim;
		public AnimatingAEComposition aeComp_Sym_Bonus_Heidi_Purple_Anim;
		public AnimatingAEComposition aeComp_Sym_Bonus_Heidi_Red_Anim;

		/// <summary>
		/// Filled with three entries in InitAEComps: index 0 is the static idle composition, then
		/// the two animated idle compositions.
		/// </summary>
		public AnimatingAEComposition[] aeComp_Heidis_Idle;
		/// <summary>
		/// Filled with six entries in InitAEComps, in Tap1 to Tap6 order, so index 0 holds
		/// "FG_Heidi_Tap1_AECompData".
		/// </summary>
		public AnimatingAEComposition[] aeComp_Heidis_Tap;
		
		public PhantomTexture texture_Sym_RedHeidi_R1;
		public PhantomTexture texture_Sym_RedHeidi_R2;
		public PhantomTexture texture_TouchToStart;
		public PhantomTexture texture_Heidis_Bonus;
		public PhantomTexture texture_Hans_Bonus;
		public PhantomTexture texture_Accordian_Bonus;
		public PhantomTexture texture_Pretzel_Bonus;
		public PhantomTexture texture_FreeSpins;
		public PhantomTexture texture_HansWild;
		/// <summary>
		/// Holds six textures in the order heidi, hans, ACCORD, pretzel, More_Spin, 3spins, so
		/// index 4 is "More_Spin".
		/// </summary>
		public PhantomTexture[] texture_WinningAward;

		/// <summary>
		/// The meter, loop and trail-particle arrays are each filled with four entries in the same
		/// name order (Hiedi, Hans, Accord, Pretz), so one index picks matching entries across
		/// them.
		/// </summary>
		public AnimatingAEComposition[] aeComp_JackpotMeter;
		public AnimatingAEComposition[] aeComp_JackpotLoop;
		public PhantomParticleSystem particle_Ambient;

		//audio
		public PhantomSample sample_BaseIntro;
		public PhantomSample sample_ReelStop;
		public PhantomSample sample_BaseGameAmbience;
		public PhantomSample sample_Anticipation;
		/// <summary>
		/// Filled in InitSounds with twelve samples like the public arrays, but it has no access
		/// modifier, so it is private.
		/// </summary>
		PhantomSample[] samples_ReelSpins;
		public PhantomSample[] samples_BonusTrigger;
		public PhantomSample[] samples_TapLoop;
		public PhantomSample[] samples_Bangups;
		public PhantomSample[] samples_Stingers;
		public PhantomSample[] samples_Jackpot;
		public PhantomSample[] samples_JackpotStingers;
		/// <summary>
		/// Holds four fonts from the "Fonts1" set, prefixes GoldN_, Green_, Red_ and Blue_ at
		/// indices 0 to 3.
		/// </summary>
		public PhantomFont[] pFont_JackpotText;
		public PhantomParticleSystem[] particle_JackpotMeter;
		
		//wheel
		public AnimatingAEComposition aeComp_WheelTransIn;
		public AnimatingAEComposition aeComp_WheelTransInBKG;
		public AnimatingAEComposition aeComp_Wheel;
		public AnimatingAEComposition aeComp_WheelPointer_Intro;
		public AnimatingAEComposition aeComp_WheelAward;

		public PhantomParticleSystem particle_Winning_Wedge;
		public PhantomParticleSystem particle_Winning_WedgeText;

		//wheel audio
		public PhantomSample sample_WheelBell;
		public PhantomSample sample_WheelIntro;
		public PhantomSample sample_WheelReminder;
		public PhantomSample sample_WheelMusic;
		public PhantomSample sample_WheelLanded;
		public PhantomSample sample_WheelKickCrash;
		public PhantomSample sample_WheelHans;
		public PhantomSample sample_WheelJPT_Heidis;
		public PhantomSample sample_WheelJPT_Hans;
		public PhantomSample sample_WheelJPT_Accordian;
		public PhantomSample sample_WheelJPT_Pretzel;

		public PhantomSample sample_HP_ROULETTE;
		public PhantomSample sample_HP_RATCHET;
		public PhantomSample[] samples_SpinVoices;
		public PhantomSample[] samples_WheelExtraSpins;

		public AnimatingAEComposition aeComp_HansWild;
		public AnimatingAEComposition aeComp_LockingWild_Full;
		public AnimatingAEComposition aeComp_LockingWild_Half;
		public AnimatingAEComposition aeComp_BeerFill;
		public PhantomParticleSystem particle_LockingWild_Big;
		public PhantomParticleSystem particle_HansWild;

		//free spins
		public AnimatingAEComposition aeComp_FreeSpin_Intro;
		public AnimatingAEComposition aeComp_FreeSpin_Outro;
		public AnimatingAEComposition aeComp_Hans_Heidis;
		public AnimatingAEComposition aeComp_Hans_Remaining;
		public PhantomParticleSystem particle_FSOutro;
		public PhantomParticleSystem particle_TapBeerFill;

		//free spins audio
		public PhantomSample sample_FreeGameMix;
		public PhantomSample sample_BeerFill;
		public PhantomSample sample_FreeBangups;
		public PhantomSample sample_FreeStingers;
		public PhantomSample sample_FreeIntroLoop;
		public PhantomSample sample_Beer_Pour_Transition;
		public PhantomSample[] sample_HansVoice;
		public PhantomSample[] samples_HansWild;
		public PhantomSample[] samples_BeerVoices;
		public PhantomSample[] samples_RetriggerIntro;
		public PhantomSample[] samples_FreeIntro;

		public PhantomFont font_HansRemaining;
		public PhantomFont font_FSIntro;

		//big win
		public AnimatingAEComposition aeComp_BigWin_Intro;
		public AnimatingAEComposition aeComp_BigWin_MugAnim;
		public AnimatingAEComposition aeComp_BigWin_Trails;

		public PhantomParticleSystem particle_bubble;
		public PhantomParticleSystem particle_bubble_loop;
		public PhantomParticleSystem particle_Blue;
		public PhantomParticleSystem particle_Purple;
		public PhantomParticleSystem particle_Orange;
		public PhantomParticleSystem particle_Green;
		public PhantomParticleSystem particle_White;
		public PhantomParticleSystem particle_CoinSpray;
		public PhantomParticleSystem particle_spark;
		public PhantomParticleSystem particle_SideSpark;
		public PhantomParticleSystem particle_Blast;
		//big win trails
		public AnimatingAEComposition aeComp_BigWin_Heidi_Intro;
		public AnimatingAEComposition aeComp_BigWin_Heidi_Clap;
		public AnimatingAEComposition aeComp_BigWin_Heidi_Outro;
		public AnimatingAEComposition aeComp_BigWinRacking;

		public PhantomFont font_BigWin;
		public PhantomFont font_BigWin_Racking;

		//audio
		public PhantomSample[] samples_BigWinTexts;
		/// <summary>
		/// Holds one sample despite its plural name; it is assigned once at the end of InitSounds.
		/// </summary>
		public PhantomSample samples_BigWinClink;

		/// <summary>
		/// The body is empty; the bundle, the stage size and a fixed true flag go to the AssetMap
		/// constructor, and the fields are filled later in InitializeAssets.
		/// </summary>
		public HeidisBierHausAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) 
		{
		}

		/// <summary>
		/// Assigns every field this class loads; a field skipped here stays null for all readers.
		/// </summary>
		protected override void InitializeAssets() 
		{
			// Runs the base setup before any of this class's own lookups.
			base.InitializeAssets();
			mathLoader_HBH = this.GetMathLoader();
			coordLoader_HBH = this.GetCoordLoader("HediesBeirHaus_Coord");
			// The payline configuration is parsed from raw text asset data rather than loaded as a
			// prepared object.
			payline = new PaylineConfigData(this.GetTextAssetData("PayConfigHeidisBierHaus50Lines"));
			//setup components
			InitSymbols();
			InitTextures();
			InitAEComps();
			InitSounds();
			InitParticles();
			SetupFonts();		
		}

		void SetupFonts() 
		{	
			// The array is sized to exactly four, matching the four assignments that follow.
			pFont_JackpotText = new PhantomFont[4];
			pFont_JackpotText[0] = GetPhantomFont("Fonts1","GoldN_");
			pFont_JackpotText[1] = GetPhantomFont("Fonts1","Green_");
			pFont_JackpotText[2] = GetPhantomFont("Fonts1","Red_");
			pFont_JackpotText[3] = GetPhantomFont("Fonts1","Blue_");

			font_BigWin = GetPhantomFont("Fonts1","Gold_");
			font_BigWin_Racking = GetPhantomFont("Fonts1","RACKING_");

			font_HansRemaining = GetPhantomFont("Fonts1","GreenFS_");
			font_FSIntro = GetPhantomFont("Fonts1","RedYell_");
		}

		void InitSymbols() 
		{
			// There are 32 names: fourteen base symbols, six bonus symbol variants (indices 14 to
			// 19), then "BG_Sym_Wild1" repeated twelve times for indices 20 to 31. For example,
			// index 25 and index 0 both load from "BG_Sym_Wild1".
			string[] ss = 
			{	
				"BG_Sym_Wild1",
				"BG_Sym_Wild2",
				"BG_Sym_A1",
				"BG_Sym_A2",
				"BG_Sym_B",
				"BG_Sym_C",
				"BG_Sym_D",
				"BG_Sym_E",
				"BG_Sym_F",
				"BG_Sym_G",
				"BG_Sym_J",
				"BG_Sym_K",
				"BG_Sym_H",
				"BG_Sym_I",
				"BG_SYM_BONUS_HEIDI_R1",
				"BG_SYM_BONUS_HEIDI_R2",
				"BG_SYM_BONUS_HEIDI_G1",
				"BG_SYM_BONUS_HEIDI_G2",
				"BG_SYM_BONUS_HEIDI_P1",
				"BG_SYM_BONUS_HEIDI_P2",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
				"BG_Sym_Wild1",
			};

			// The literal 32 must equal the length of ss; with bounds checks disabled, a shorter
			// list would be over-read instead of throwing.
			animTileMap_BaseSymbols = new AnimatingTileMap[32];
			for(int i = 0; i < 32; i++) 
			{
				// Each index gets its own new AnimatingTileMap, built from a one-element name
				// array, even where the name repeats; the other constructor arguments are the same
				// fixed values for every symbol.
				animTileMap_BaseSymbols[i] = new AnimatingTileMap(this.GetPhantomTileMap(new string[]{ss[i]}),null,0,0,0,(float)30);
			}
		}

		void InitTextures() 
		{
			// Both red bonus symbol frames are also loaded as plain textures, separately from
			// their tile maps in InitSymbols.
			texture_Sym_RedHeidi_R1 = this.GetPhantomTextureFromJSON("BG_SYM_BONUS_HEIDI_R1");
			texture_Sym_RedHeidi_R2 = this.GetPhantomTextureFromJSON("BG_SYM_BONUS_HEIDI_R2");
			texture_TouchToStart = this.GetPhantomTextureFromJSON("Presstostart");
			texture_Payline = this.GetPhantomTextureFromJSON("Payline");

			string[] textNames = 
			{ 
				"heidi",
				"hans",
				"ACCORD",
				"pretzel",
				"More_Spin", 
				"3spins" 
			};
			// The literal 6 must match the six names in textNames.
			texture_WinningAward = new PhantomTexture[6];
			for(int i = 0; i < 6; i++)
			{
				texture_WinningAward[i] = this.GetPhantomTextureFromJSON(textNames[i]);
			}
		}

		void InitAEComps() 
		{
			// The counter stays 0 until the final loop, which therefore runs over indices 0 to 3
			// of aeComp_JackpotLoop.
			int i = 0;

			aeComp_ReelPlate = GetAeComposition("BG_reel_AECompData");
			aeComp_ReelFlask = GetAeComposition("BG_Flask_AECompData");

			aeComp_CustomPayline = GetAeComposition("Pay_line_AECompData");
			// SetAttachedLayersToAnimateSimultaneously(true) is called only on some compositions;
			// the rest keep whatever setting GetAeComposition gives them.
			aeComp_CustomPayline.SetAttachedLayersToAnimateSimultaneously(true);

			aeComp_WheelTransIn = GetAeComposition("Wheel_BKG_IntroWheel_AECompData");
			aeComp_WheelTransIn.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_WheelTransInBKG = GetAeComposition("Wheel_BKG_Intro_AECompData");
			aeComp_Wheel = GetAeComposition("Wheel_Wedges_AECompData");
			aeComp_WheelPointer_Intro = GetAeComposition("Wheel_BKG_Intro_Pointer_AECompData");
			aeComp_WheelAward = GetAeComposition("Wheel_Wedge_Ani_AECompData");
			aeComp_WheelAward.SetAttachedLayersToAnimateSimultaneously(true);

			aeComp_HansWild = GetAeComposition("SYM_Wild_AECompData");
			aeComp_BeerFill = GetAeComposition("BG_Beer_fill_AECompData");

			aeComp_Anticipation = GetAeComposition("FG_Anticipation_AECompData");
			aeComp_Anticipation.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Anticipation_Mask = GetAeComposition("BG_Mask_AECompData");

			aeComp_Sym_Bonus_Heidi_Green_Hit = GetAeComposition("Sym_Bonus_Heidi_Green_Hit_AECompData");
			aeComp_Sym_Bonus_Heidi_Green_Hit.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Sym_Bonus_Heidi_Purple_Hit = GetAeComposition("Sym_Bonus_Heidi_Purple_Hit_AECompData");
			aeComp_Sym_Bonus_Heidi_Purple_Hit.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Sym_Bonus_Heidi_Red_Hit = GetAeComposition("Sym_Bonus_Heidi_Red_Hit_AECompData");
			aeComp_Sym_Bonus_Heidi_Red_Hit.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Sym_Shine_AECompData = GetAeComposition("Sym_Shine_AECompData");
			aeComp_Sym_Bonus_Heidi_Green_Anim = GetAeComposition("Sym_Bonus_Heidi_Green_Trigger_AECompData");
			aeComp_Sym_Bonus_Heidi_Green_Anim.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Sym_Bonus_Heidi_Purple_Anim = GetAeComposition("Sym_Bonus_Heidi_Purple_Trigger_AECompData");
			aeComp_Sym_Bonus_Heidi_Purple_Anim.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Sym_Bonus_Heidi_Red_Anim = GetAeComposition("Sym_Bonus_Heidi_Red_Trigger_AECompData");
			aeComp_Sym_Bonus_Heidi_Red_Anim.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Sym_Hans = GetAeComposition("SYM_Hans_AECompData");

			aeComp_FreeSpin_Intro = GetAeComposition("FG_Intro_AECompData");
			aeComp_FreeSpin_Intro.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_FreeSpin_Outro = GetAeComposition("FG_Outro_AECompData");
			aeComp_LockingWild_Half = GetAeComposition("SYM_LockingWild_Half_AECompData");
			aeComp_LockingWild_Full = GetAeComposition("SYM_LockingWild_Full_AECompData");

			// Sized to three to match the three idle assignments that follow.
			aeComp_Heidis_Idle = new AnimatingAEComposition[3];
			aeComp_Heidis_Idle[0] = GetAeComposition("FG_Heidi_Idle_Static_AECompData");
			aeComp_Heidis_Idle[1] = GetAeComposition("FG_Heidi_Idle_AECompData");
			aeComp_Heidis_Idle[2] = GetAeComposition("FG_Heidi_Idle2_AECompData");

			// Sized to six to match the Tap1 to Tap6 assignments.
			aeComp_Heidis_Tap = new AnimatingAEComposition[6];
			aeComp_Heidis_Tap[0] = GetAeComposition("FG_Heidi_Tap1_AECompData");
			aeComp_Heidis_Tap[1] = GetAeComposition("FG_Heidi_Tap2_AECompData");
			aeComp_Heidis_Tap[2] = GetAeComposition("FG_Heidi_Tap3_AECompData");
			aeComp_Heidis_Tap[3] = GetAeComposition("FG_Heidi_Tap4_AECompData");
			aeComp_Heidis_Tap[4] = GetAeComposition("FG_Heidi_Tap5_AECompData");
			aeComp_Heidis_Tap[5] = GetAeComposition("FG_Heidi_Tap6_AECompData");

			aeComp_BigWin_Intro = GetAeComposition("Cel_BigWin_Intro_AECompData");
			aeComp_BigWin_Intro.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_BigWin_MugAnim = GetAeComposition("Cel_BigWin_Loop_AECompData");
			aeComp_BigWin_MugAnim.SetAttachedLayersToAnimateSimultaneously(true);
			// SetLoopFlag(true, -1) is applied only to the mug loop, the clapping middle stage,
			// the racking composition and the jackpot loops; the intro and outro stages are left
			// as loaded.
			aeComp_BigWin_MugAnim.SetLoopFlag(true,-1);
			aeComp_BigWin_Trails = GetAeComposition("BigWin_Trails_AECompData");
			aeComp_BigWin_Trails.SetAttachedLayersToAnimateSimultaneously(true);
			// The three clapping stages are stored as intro, looping clap and outro, and only the
			// middle one is set to loop below.
			aeComp_BigWin_Heidi_Intro = GetAeComposition("FG_Heidi_Clapping_1_AECompData");
			aeComp_BigWin_Heidi_Clap = GetAeComposition("FG_Heidi_Clapping_2_AECompData");
			aeComp_BigWin_Heidi_Clap.SetLoopFlag(true,-1);
			aeComp_BigWin_Heidi_Outro = GetAeComposition("FG_Heidi_Clapping_3_AECompData");

			aeComp_BigWinRacking = GetAeComposition("Cel_BigWin_Racking_AECompData");
			aeComp_BigWinRacking.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_BigWinRacking.SetLoopFlag(true,-1);

			aeComp_Hans_Heidis = GetAeComposition("FG_Hans_Hedie_AECompData");
			aeComp_Hans_Remaining = GetAeComposition("FG_Hans_Remaining_AECompData");

			// Both arrays are sized to four and filled in the same Hiedi, Hans, Accord, Pretz
			// order, so index 2 is the Accord entry in each.
			aeComp_JackpotMeter = new AnimatingAEComposition[4];
			aeComp_JackpotLoop = new AnimatingAEComposition[4];
			aeComp_JackpotMeter[0] = GetAeComposition("Wheel_Jackpot_Hiedi_AECompData");
			aeComp_JackpotMeter[1] = GetAeComposition("Wheel_Jackpot_Hans_AECompData");
			aeComp_JackpotMeter[2] = GetAeComposition("Wheel_Jackpot_Accord_AECompData");
			aeComp_JackpotMeter[3] = GetAeComposition("Wheel_Jackpot_Pretz_AECompData");

			aeComp_JackpotLoop[0] = GetAeComposition("Wheel_Jackpot_Hiediloop_AECompData");
			aeComp_JackpotLoop[1] = GetAeComposition("Wheel_Jackpot_Hansloop_AECompData");
			aeComp_JackpotLoop[2] = GetAeComposition("Wheel_Jackpot_Accordloop_AECompData");
			aeComp_JackpotLoop[3] = GetAeComposition("Wheel_Jackpot_Pretzloop_AECompData");
			// Turns looping on for each of the four jackpot loop compositions. Because the length
			// is read from the array, adding an entry above also includes it here.
			for (; i < aeComp_JackpotLoop.Length;i++)
			{
				aeComp_JackpotLoop[i].SetLoopFlag(true,-1);
			}
		}

		void InitParticles() 
		{
			// Like InitAEComps, the counter stays 0 until the jackpot trail loop at the end.
			int i = 0;

			particle_Anticipation = this.GetParticleSystem("anticipation");
			particle_LockingWild_Big = GetParticleSystem("LockingWild_TallEFX");
			// Looping is turned on only for the tall locking-wild effect and for
			// particle_bubble_loop among the single particle fields.
			particle_LockingWild_Big.SetLoops(true);
			particle_HansWild = GetParticleSystem("HansWild_EFX");
			particle_FSOutro = GetParticleSystem("FG_BeerTrans_EFX");
			particle_TapBeerFill = GetParticleSystem("Beer_FillEFX");

			particle_bubble = GetParticleSystem("Cel_BigWinBubbles");
			// Uses the same asset name as particle_bubble; only this field has SetLoops(true)
			// called on it.
			particle_bubble_loop = GetParticleSystem("Cel_BigWinBubbles");
			particle_bubble_loop.SetLoops(true);

			particle_Blue = GetParticleSystem("ATTACH_BigWinTrail_Blue");
			particle_Purple = GetParticleSystem("ATTACH_BigWinTrail_Purple");
			particle_Orange = GetParticleSystem("ATTACH_BigWinTrail_Orange");
			particle_Green = GetParticleSystem("ATTACH_BigWinTrail_Green");
			particle_White = GetParticleSystem("ATTACH_BigWinTrail_White");

			particle_CoinSpray = GetParticleSystem("Cel_Coinspray");
			particle_spark = GetParticleSystem("Cel_BigWinSparks");
			particle_SideSpark = GetParticleSystem("Cel_BigWinSideSpark");
			particle_Blast = GetParticleSystem("BigWin_Particle");

			particle_Winning_Wedge = GetParticleSystem("ATTACH_Wedge_Particle");
			particle_Winning_WedgeText = GetParticleSystem("ATTACH_Wedge_Text");

			// Sized to four in the same order as the jackpot meter and loop compositions; each
			// entry is set to loop through SetLoopFlag(true) in the loop below.
			particle_JackpotMeter = new PhantomParticleSystem[4];
			particle_JackpotMeter[0] = GetParticleSystem("HiediJackpotTrail");
			particle_JackpotMeter[1] = GetParticleSystem("HansJackpotTrail");
			particle_JackpotMeter[2] = GetParticleSystem("AccordJackpotTrail");
			particle_JackpotMeter[3] = GetParticleSystem("PreztJackpotTrail");
			for (; i < particle_JackpotMeter.Length; i++)
			{
				particle_JackpotMeter[i].SetLoopFlag(true);
			}	
			
			particle_Ambient = GetParticleSystem("LeafAnimation_EFX");
		}

		void InitSounds() 
		{
			// Reused as the index of every fill loop below; each loop resets it to 0.
			int i = 0;

			// These two arrays are created first but filled only after the bangups.
			samples_Jackpot = new PhantomSample[4]; 
			samples_JackpotStingers = new PhantomSample[4];

			// Every sample request in this method passes true as the second argument.
			sample_BaseIntro = this.GetPhantomSample("HBH_GameIntro",true);
			sample_ReelStop = this.GetPhantomSample("ReelStopBB3v2",true);
			sample_BaseGameAmbience = this.GetPhantomSample("BASEGAME_AMBIENCE",true);

			sample_FreeGameMix = this.GetPhantomSample("FS_FULL_MIX",true);
			sample_BeerFill = this.GetPhantomSample("BEER_POUR_2_SEC",true);
			sample_FreeIntroLoop = this.GetPhantomSample("FS_INTRO_LOOP",true);

			string[] reelSpins = 
			{
				"REELSPIN_1",
				"REELSPIN_3",
				"REELSPIN_4",
				"REELSPIN_5",
				"REELSPIN_7",
				"REELSPIN_8",
				"REELSPIN_9",
				"REELSPIN_11",
				"REELSPIN_12",
				"REELSPIN_13",
				"REELSPIN_15",
				"REELSPIN_16",
			};
			// Twelve slots for twelve names. The numbers in the names skip values, so the index
			// differs from the number: samples_ReelSpins[1] is "REELSPIN_3" and index 11 is
			// "REELSPIN_16".
			samples_ReelSpins = new PhantomSample[12]; 
			for (i = 0; i < 12; i++)
			{
				samples_ReelSpins[i] = GetPhantomSample(reelSpins[i],true);
			}

			string[] bonusTriggerNames = 
			{
				"BONUS_TRIG_1",
				"BONUS_TRIG_2",
				"BONUS_TRIG_3",
				"BONUS_TRIG_4",
				"BONUS_TRIG_5",
				"BONUS_TRIG_RED",
			};
			// Six slots for six names; index 5 is "BONUS_TRIG_RED", while indices 0 to 4 are
			// numbered triggers 1 to 5.
			samples_BonusTrigger = new PhantomSample[6];	
			for (i = 0; i < 6; i++) 
			{
				samples_BonusTrigger[i] = GetPhantomSample(bonusTriggerNames[i],true);
			}

			string[] bangupNames = 
			{
				"G_LiquidBangup4",
				"G_LiquidBangup5",
				"G_LiquidBangup6",
				"G_LiquidBangup7",
				"G_LiquidBangup8",
				"G_LiquidBangup9",
				"G_LiquidBangup10",
				"G_LiquidBangup11",
				"G_LiquidBangup12",
				"G_LiquidBangup13Shortened",
				"G_LiquidBangup14Shortened",
				"Liquid_25_30X_Rev2NoVO",
	            "Liquid_30_40X_Rev3NoVO",
	            "Liquid_40_50X_Rev2NoVO" , 
	            "Liquid_50_75X_Rev2NoVO" ,
	            "Liquid_75_100X_Rev2NoVO" ,
        		"Liquid_100_200X_Rev2NoVO" ,
        		"Liquid_200x_Rev2NoVO", 
			};
			// Eighteen slots for eighteen names: indices 0 to 10 are G_LiquidBangup4 to 14, and
			// indices 11 to 17 are the Liquid_*X tiers up to "Liquid_200x_Rev2NoVO".
			samples_Bangups = new PhantomSample[18];
			for (i = 0; i < 18; i++)
			{
				samples_Bangups[i] = GetPhantomSample(bangupNames[i],true);
			}
			// These are separate requests for four bangup names in reverse order:
			// samples_Jackpot[0] uses the name at samples_Bangups[17], and [3] uses the name at
			// [14].
			samples_Jackpot[0] = GetPhantomSample("Liquid_200x_Rev2NoVO",true);
			samples_Jackpot[1] = GetPhantomSample("Liquid_100_200X_Rev2NoVO",true);
			samples_Jackpot[2] = GetPhantomSample("Liquid_75_100X_Rev2NoVO",true);
			samples_Jackpot[3] = GetPhantomSample("Liquid_50_75X_Rev2NoVO",true);

			// Index 0 uses "G_LiquidBangup3", a name not in the bangup list; indices 1 to 3
			// request the same names as samples_Bangups[0], [2] and [3].
			samples_JackpotStingers[0] = GetPhantomSample("G_LiquidBangup3",true);
			samples_JackpotStingers[1] = GetPhantomSample("G_LiquidBangup4",true);
			samples_JackpotStingers[2] = GetPhantomSample("G_LiquidBangup6",true);
			samples_JackpotStingers[3] = GetPhantomSample("G_LiquidBangup7",true);

			// Kept as a one-element array, so callers index it with 0.
			samples_Stingers = new PhantomSample[1];
			samples_Stingers[0] = GetPhantomSample("G_LiquidBangup1_Rev1",true);

			string[] hansVoicesNames = 
			{
				"HANS_WILD_SFX_1",
				"HANS_WILD_SFX_2",
				"HANS_WILD_SFX_3",
				"HANS_WILD_SFX_4",
				"HANS_WILD_SFX_5",
				"HANS_WILD_SFX_6",
				"HANS_WILD_SFX_7",
				"HANS_WILD_SFX_8",
				"HANS_WILD_SFX_9",
				"HANS_WILD_SFX_10",
				"HANS_WILD_SFX_11",
				"HANS_WILD_SFX_12",
			};		
			// Twelve slots for the twelve HANS_WILD_SFX names, in numeric order.
			samples_HansWild = new PhantomSample[12]; 
			for (i = 0; i < 12; i++)
			{
				samples_HansWild[i] = GetPhantomSample(hansVoicesNames[i],true);
			}

			sample_FreeBangups = GetPhantomSample("FS_BANGUP_BELLS",true);
			sample_FreeStingers = GetPhantomSample("FS_BANGUP_END_BELLS_C",true);
			sample_Beer_Pour_Transition = GetPhantomSample("BEER_POUR_TRANSITION",true);
			sample_Anticipation = GetPhantomSample("LiquidAnticipation2",true);

			sample_WheelBell = GetPhantomSample("BellMedium1",true);
			sample_WheelIntro = GetPhantomSample("WHEEL_INTRO",true);
			// All voice lines in this method are loaded by en_US-prefixed names; no other locale
			// is chosen here.
			sample_WheelReminder = GetPhantomSample("en_US_SPNWLPRMT_JustTouchTheWheel_2",true);
			sample_WheelMusic = GetPhantomSample("WHEEL_MUSIC",true);
			sample_WheelHans = GetPhantomSample("en_US_WLAWRD_Hans_1",true);
			sample_WheelLanded = GetPhantomSample("WHEEL_LANDS",true);
			sample_WheelKickCrash = GetPhantomSample("KickAndCrash",true);
			sample_WheelJPT_Hans = GetPhantomSample("en_US_JCKPT_Hans_1",true);
			sample_WheelJPT_Heidis = GetPhantomSample("en_US_JCKPT_Heidi_1",true);
			sample_WheelJPT_Accordian = GetPhantomSample("en_US_JCKPT_Accordian_1",true);
			sample_WheelJPT_Pretzel = GetPhantomSample("en_US_JCKPT_Pretzel_1",true);

			// Wheel sound effects loaded by fixed names, separate from the voice arrays that
			// follow.
			sample_HP_ROULETTE = GetPhantomSample("HP_ROULETTE_WHEEL_EVEN",true);
			sample_HP_RATCHET = GetPhantomSample("HP_RATCHET_EVEN",true);

			string[] spinVoiceNames =
			{
	            "en_US_SPNWL_GiveItAWhirl_2NG",
	            "en_US_SPNWL_HeyGoAheadSTW",
	            "en_US_SPNWL_STWAndLetsSeeWhatYouWin_1",
	            "en_US_SPNWL_LetsSTW"
			};
			// Four slots for the four spin-prompt voice names.
			samples_SpinVoices = new PhantomSample[4];
			for (i = 0; i < 4; i++) 
			{
				samples_SpinVoices[i] = GetPhantomSample(spinVoiceNames[i],true);
			}

			string[] wheelExtraSpinNames =
			{
	            "en_US_WLAWRD_MoreSpins_1",
	            "en_US_WLAWRD_MoreSpins_2",
	            "en_US_WLAWRD_MoreSpins_3",
	            "en_US_WLAWRD_MoreSpins_4"
			};		
			// Four slots for the four MoreSpins voice names, numbered 1 to 4 at indices 0 to 3.
			samples_WheelExtraSpins = new PhantomSample[4];
			for (i = 0; i < 4; i++)
			{
				samples_WheelExtraSpins[i] = GetPhantomSample(wheelExtraSpinNames[i],true);
			}

			string[] beerVoiceNames = 
			{
				"en_US_FSTPPR_AreYouThirsty",
				"en_US_FSTPPR_HeidiMoreBeer",
				"en_US_FSTPPR_OhHeidi",
				"en_US_FSTPPR_SchnookiePootsieMoreBeer"
			};
			// Four slots for the four beer voice names.
			samples_BeerVoices = new PhantomSample[4]; 
			for (i = 0; i < 4; i++)
			{
				samples_BeerVoices[i] = GetPhantomSample(beerVoiceNames[i],true);
			}

			string[] hansVoices = 
			{
				"en_US_FSHSWLD_HereYouGo_1",
				"en_US_FSHSWLD_HereYouGoHaveSomeFun_1",
				"en_US_FSHSWLD_HowAboutIGiveYouSomeExtraWilds",
				"en_US_FSHSWLD_HowAboutSomeBeers_1NG",
				"en_US_FSHSWLD_IllGiveYouSomeExtraWilds_1ng",
				"en_US_FSHSWLD_LetsSeeIfThisWillHelp",
				"en_US_FSHSWLD_NowYoureTalking",
				"en_US_FSHSWLD_ThisRoundIsOnMe_1",
				"en_US_FSHSWLD_CheersLetsHaveSomeFun"
			};		
			// Nine slots for the nine Hans voice names; the field has a singular name but holds an
			// array.
			sample_HansVoice = new PhantomSample[9]; 
			for (i = 0; i < 9; i++)
			{
				sample_HansVoice[i] = GetPhantomSample(hansVoices[i],true);
			}

			string[] freeIntroVoices = 
			{
				"en_US_GC_HeidiMySchnookiePootzhee_2",
				"en_US_GC_Oompah_2",
				"en_US_GC_HeidiMySchotze",
				"en_US_NewGC_HaHa1",
				"en_US_NewGC_Ya1",
				"en_US_NewGC_DrinkUp1",
			};			
			// Six slots for the six free-spin intro voice names.
			samples_FreeIntro = new PhantomSample[6]; 
			for (i = 0; i < 6; i++)
			{
				samples_FreeIntro[i] = GetPhantomSample(freeIntroVoices[i],true);
			}

			string[] retriggerIntroVoices = 
			{
				"en_US_RTRGGR_HeidiAnotherRound_1",
				"en_US_RTRGGR_HeidiAnotherRoundForMyFriends_1",
				"en_US_RTRGGR_YouGetAnotherRound",
				"en_US_RTRGGR_AnotherRoundForMyFriends",
			};
			// Four slots for the four retrigger voice names.
			samples_RetriggerIntro = new PhantomSample[4];
			for (i = 0; i < 4; i++)
			{
				samples_RetriggerIntro[i] = GetPhantomSample(retriggerIntroVoices[i],true);
			}

			string[] tapLoopNames = 
			{
				"FTRD_REELSPIN_1",
				"FTRD_REELSPIN_2",
				"FTRD_REELSPIN_3",
				"FTRD_REELSPIN_4",
				"FTRD_REELSPIN_5",
				"FTRD_REELSPIN_6"
			};			
			// Six slots for the six FTRD_REELSPIN names, numbered 1 to 6 at indices 0 to 5.
			samples_TapLoop = new PhantomSample[6]; 
			for (i = 0; i < 6; i++)
			{
				samples_TapLoop[i] = GetPhantomSample(tapLoopNames[i],true);
			}
			
			string[] bigWinVoices = 
			{
				"en_US_BW_Outstanding_PH",
				"en_US_BW_Superior_PH",
				"en_US_BW_Phenomenal_PH",
				"en_US_BW_Remarkable_PH",
				"en_US_BW_Amazing_PH",
				"en_US_BW_Prodigious_PH",
				"en_US_BW_Unbelievable_PH",
				"en_US_BW_Impressive_PH",
				"en_US_BW_Beautiful_PH",
				"en_US_BW_Gorgeous_PH",
				"en_US_BW_Fantastic_PH",
				"en_US_BW_Excellent_PH",
				"en_US_BW_Superb_PH",
				"en_US_BW_Unimaginable_PH",
				"en_US_BW_Monumental_PH",
				"en_US_BW_Inconceivable_PH",
				"en_US_BW_Terrific_PH",
				"en_US_BW_Awesome_PH",
				"en_US_BW_SteinsUp_PH",
				"en_US_BW_Delicious_PH",
				"en_US_BW_Incredible_PH",
				"en_US_BW_Fabulous_PH",
			};
			// Twenty-two slots matching the twenty-two big-win voice names, from
			// "en_US_BW_Outstanding_PH" at index 0 to "en_US_BW_Fabulous_PH" at index 21.
			samples_BigWinTexts = new PhantomSample[22];
			for (i = 0; i < 22; i++)
			{
				samples_BigWinTexts[i] = GetPhantomSample(bigWinVoices[i],true);
			}

			// Loads the single clink sample into the field declared with a plural name.
			samples_BigWinClink = GetPhantomSample("BIG_WIN_CLINK_SFX",true);
		}
	}
}
