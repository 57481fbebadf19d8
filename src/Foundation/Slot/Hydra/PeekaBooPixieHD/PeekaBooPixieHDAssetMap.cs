/*
 * Loads the game's coordinate and math loaders, fonts, sound samples, symbol animations and
 * composition animations from the bundle handed to the base AssetMap, and exposes them as public
 * fields for other code to read. InitializeAssets runs the base setup first and then fills the
 * fields in a fixed order: fonts, samples, symbol textures, compositions. Several compositions are
 * cloned right after loading, before either copy is adjusted, and the two copies are then given
 * different frame ranges, flags or disabled layers. This lets one loaded asset serve as two
 * variants. Every field stays null until InitializeAssets has run.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD
{
	/// <summary>
	/// These attributes switch off IL2CPP's generated null, array-bounds and divide-by-zero checks
	/// for this class, so a null field or an out-of-range index used here is not caught by those
	/// checks.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class PeekaBooPixieHDAssetMap : AssetMap
	{
		/// <summary>
		/// The bundle and stage size go straight to AssetMap, together with a fixed true flag. The
		/// base class defines what that flag means.
		/// </summary>
		public PeekaBooPixieHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
		: base (pBundle, stageWidth, stageHeight, true)
		{
			
		}
		
		/// <summary>
		/// The order is fixed. The base setup comes first, then the two loaders, fonts, samples and
		/// symbol textures, and the compositions last.
		/// </summary>
		protected override void InitializeAssets()
		{
			// The base setup runs before any of the lookups below, so everything the base prepares
			// is ready when GetCoordLoader and the other getters are called.
			base.InitializeAssets ();
			
			// Initialize all of the assets		
			cl_PP = GetCoordLoader("PeekabooPixie_Unity");
			
			// Unlike the coordinate loader above, the math loader is fetched without a name.
			ml_CR = GetMathLoader();
			
			InitPhantomFonts();
			
			InitPhantomSamples();
			
			InitSymbolTextures();
			
			InitAEComps();
		}
		
		/// <summary>
		/// Each composition is looked up by its asset name and, where needed, adjusted at once:
		/// looping turned on, layers disabled, or a frame range set on a clone.
		/// </summary>
		private void InitAEComps()
		{
			ANTP_XX_Sparkle_Anim_AECompData = GetAeComposition("ANTP_XX_Sparkle_Anim_AECompData");
			ANTP_XX_Sparkle_Anim_AECompData.SetLoopFlag (true, -1);
			
			CEL_B0_Leaf_Congratulations_Anim_AECompData = GetAeComposition("CEL_B0_Leaf_Congratulations_Anim_AECompData");
			CEL_B0_Wheel_Spin_Intro_Anim_AECompData = GetAeComposition("CEL_B0_Wheel_Spin_Intro_Anim_AECompData");
			CEL_Wheel_Pixie_Anim_AECompData = GetAeComposition("CEL_Wheel_Pixie_Anim_AECompData");
			CEL_Wheel_Spin_Background_AECompData = GetAeComposition("CEL_Wheel_Spin_Background_AECompData");
			CEL_Wheel_Spin_Frames_AECompData = GetAeComposition("CEL_Wheel_Spin_Frames_AECompData");
			CEL_Wheel_Spin_Wood_AECompData = GetAeComposition("CEL_Wheel_Spin_Wood_AECompData");
			// Layer 0 is counted in the composition's own layer order, so reordering the layers in
			// the asset changes which layer is hidden.
			CEL_Wheel_Spin_Wood_AECompData.SetLayerDisabled(0, true);
			
			INF_B0_Congratulations_Tally_Anim_AECompData = GetAeComposition("INF_B0_Congratulations_Tally_Anim_AECompData");
			
			// 5 of a Kind 
			INF_XX_5_Of_A_Kind_Anim_AECompData = GetAeComposition("INF_XX_5_Of_A_Kind_Anim_AECompData");
			
			// Big Winner AEComps
			INF_XX_Big_Winner_Anim_AECompDataStart = GetAeComposition("INF_XX_Big_Winner_Anim_AECompData");
			// The clone is made before either copy gets playback info. The start copy is then
			// given the range 0–130 with its flag false, and the loop copy gets 130–179 with its
			// flag true, so the two ranges meet at frame 130.
			INF_XX_Big_Winner_Anim_AECompDataLoop = INF_XX_Big_Winner_Anim_AECompDataStart.Clone();
			
			INF_XX_Big_Winner_Anim_AECompDataStart.SetPlaybackInfo(0, 130, 29.97f, false, 0, 0, 0);
			INF_XX_Big_Winner_Anim_AECompDataLoop.SetPlaybackInfo(130, 179, 29.97f, true, 0, 0, 150);
			
			INF_XX_Big_Winner_Exit_Anim_AECompData = GetAeComposition("INF_XX_Big_Winner_Exit_Anim_AECompData");
			
			// Congratulations AEComps
			Congratulations_Anim_For_Free_Spins = GetAeComposition("INF_XX_Congratulations_Anim_AECompData");
			// Both congratulation variants come from one loaded composition. The free-spins copy
			// hides layer 6 and the retrigger copy hides layer 3, so each shows a different subset
			// of the same layers.
			Congratulations_Anim_For_Retrigger = Congratulations_Anim_For_Free_Spins.Clone();
			
			Congratulations_Anim_For_Free_Spins.SetLayerDisabled(6, true);
			Congratulations_Anim_For_Retrigger.SetLayerDisabled(3, true);
			
			// Pick 'em and Pick n win help screens
			PLT_XX_Background_AECompData = GetAeComposition("PLT_XX_Background_AECompData");
			PLT_B0_Background_AECompData = GetAeComposition("PLT_B0_Background_AECompData");		
			PLT_B0_Wheel_Button_Anim_AECompData = GetAeComposition("PLT_B0_Wheel_Button_Anim_AECompData");
			PLT_B0_Wheel_Button_Anim_AECompData.SetLoopFlag(true);
			
			FRM_XX_Reel_Frames_AECompData = GetAeComposition("FRM_XX_Reel_Frames_AECompData");
			FRM_B0_Reel_Frames_AECompData = GetAeComposition("FRM_B0_Reel_Frames_AECompData");		
			
			// The index is appended after a literal "0", so entries 0 to 6 load "PLT_Help_00"
			// through "PLT_Help_06". A length above 10 would produce names such as "PLT_Help_010".
			PAY_AEComps = new AnimatingAEComposition[7];
			for (int i=0; i<PAY_AEComps.Length; i++)
			{
				PAY_AEComps[i] = GetAeComposition("PLT_Help_0" + i + "_AECompData");
			}
			
			// Loop Transitions
			CEL_Fairy_Left_Exit_Anim_AECompData = GetAeComposition("CEL_Fairy_Left_Exit_Anim_AECompData");
			CEL_Fairy_Left_Right_Exit_Anim_AECompData = GetAeComposition("CEL_Fairy_Left_Right_Exit_Anim_AECompData");
			
			CEL_Idle_Fairy_Right_Anim_AECompData = GetAeComposition("CEL_Idle_Fairy_Right_Anim_AECompData");
			// The clone is taken before the original gets its 18–44 looping range. The exit copy
			// is then cut at end frame 18, where the loop begins, and its playback is flipped.
			CEL_Idle_Fairy_Exit = CEL_Idle_Fairy_Right_Anim_AECompData.Clone();
			CEL_Idle_Fairy_Right_Anim_AECompData.SetPlaybackInfo(18, 44, 29.97f, true, 0, 44, 18);
			CEL_Idle_Fairy_Exit.SetEndFrame(18);
			CEL_Idle_Fairy_Exit.FlipPlayback();
			
			// This is the same clone, range, end-frame and flip sequence as the idle fairy above,
			// applied to the HF composition.
			CEL_Idle_Fairy_Right_HF_Anim_AECompData = GetAeComposition("CEL_Idle_Fairy_Right_HF_Anim_AECompData");
			CEL_Idle_Fairy_Exit_HF = CEL_Idle_Fairy_Right_HF_Anim_AECompData.Clone();
			CEL_Idle_Fairy_Right_HF_Anim_AECompData.SetPlaybackInfo(18, 44, 29.97f, true, 0, 44, 18);
			CEL_Idle_Fairy_Exit_HF.SetEndFrame(18);
			CEL_Idle_Fairy_Exit_HF.FlipPlayback();
			
			// These load "CEL_Pixie_Dust_Anim_00" through "_04". The same single-digit naming
			// limit as the help screens applies.
			CEL_Pixie_Dust_Anims = new AnimatingAEComposition[5];
			for (int i=0; i<CEL_Pixie_Dust_Anims.Length; i++)
			{
				CEL_Pixie_Dust_Anims[i] = GetAeComposition("CEL_Pixie_Dust_Anim_0" + i + "_AECompData");
			}

			CEL_XX_Leaf_Transition_Intro_Anim_AECompData = GetAeComposition("CEL_XX_Leaf_Transition_Intro_Anim_AECompData");
			CEL_XX_Leaf_Transition_Pick_Background_Anim_AECompData = GetAeComposition("CEL_XX_Leaf_Transition_Pick_Background_Anim_AECompData");
			CEL_XX_Leaf_Transition_Pick_Background_Anim_AECompData.SetLoopFlag(true);
			
			// Pick 'em and FG Selection
			ae_pickem_bobbing_windows = new AnimatingAEComposition[4];
			// Indices 0–3 stand for red, purple, blue and green in both window arrays and in
			// pFont_Pickem_Window_Fonts, so one index selects a matching bobbing window, opening
			// window and font.
			ae_pickem_opening_windows = new AnimatingAEComposition[4];
			
			ae_pickem_bobbing_windows[0] = GetAeComposition("CEL_XX_Leaf_Transition_Red_Window_00_AECompData");
			ae_pickem_bobbing_windows[1] = GetAeComposition("CEL_XX_Leaf_Transition_Purple_Window_00_AECompData");
			ae_pickem_bobbing_windows[2] = GetAeComposition("CEL_XX_Leaf_Transition_Blue_Window_00_AECompData");
			ae_pickem_bobbing_windows[3] = GetAeComposition("CEL_XX_Leaf_Transition_Green_Window_00_AECompData");
			
			ae_pickem_opening_windows[0] = GetAeComposition("CEL_XX_Leaf_Transition_Red_Window_01_AECompData");
			ae_pickem_opening_windows[1] = GetAeComposition("CEL_XX_Leaf_Transition_Purple_Window_01_AECompData");
			ae_pickem_opening_windows[2] = GetAeComposition("CEL_XX_Leaf_Transition_Blue_Window_01_AECompData");
			ae_pickem_opening_windows[3] = GetAeComposition("CEL_XX_Leaf_Transition_Green_Window_01_AECompData");
			
			// The loop bound comes from the opening array but also indexes the bobbing array, so
			// the two arrays must keep the same length. Bobbing windows loop and hide layer 7;
			// opening windows hide layer 12 and do not loop.
			for (int i=0; i<ae_pickem_opening_windows.Length; i++)
			{
				ae_pickem_bobbing_windows[i].SetLoopFlag(true);
				ae_pickem_bobbing_windows[i].SetLayerDisabled(7, true);
				ae_pickem_opening_windows[i].SetLayerDisabled(12, true);
			}
			
			CEL_XX_Pay_Box_Anim_AECompData = GetAeComposition("CEL_XX_Pay_Box_Anim_AECompData");
			CEL_XX_Pay_Box_Anim_AECompData.SetLoopFlag(true);
			
			CEL_XX_Leaf_Transition_Exit_Anim_AECompData = GetAeComposition("CEL_XX_Leaf_Transition_Exit_Anim_AECompData");
		}

		
		/// <summary>
		/// All fonts come from the "Fonts1" source and are chosen by name prefix.
		/// </summary>
		private void InitPhantomFonts()
		{
			// Big Winner
			pFont_Big_Winner = GetPhantomFont("Fonts1", "Big_Winner_Font_");
			
			// Pick 'em fonts
			pFont_Pickem_Window_Fonts = new PhantomFont[4];
			// The color order here matches the pick 'em window arrays, so a window's index also
			// picks its font.
			pFont_Pickem_Window_Fonts[0] = GetPhantomFont("Fonts1", "FG_Red_Window_Font_");
			pFont_Pickem_Window_Fonts[1] = GetPhantomFont("Fonts1", "FG_Purple_Window_Font_");
			pFont_Pickem_Window_Fonts[2] = GetPhantomFont("Fonts1", "FG_Blue_Window_Font_");
			pFont_Pickem_Window_Fonts[3] = GetPhantomFont("Fonts1", "FG_Green_Window_Font_");
			
			// Wheel
			pFont_Wheel = new PhantomFont[3];
			// Wheel fonts use their own order (red, yellow, blue), which is separate from the
			// four-color window order.
			pFont_Wheel[0] = GetPhantomFont("Fonts1", "Red_Wheel_Font_");
			pFont_Wheel[1] = GetPhantomFont("Fonts1", "Yellow_Wheel_Font_");
			pFont_Wheel[2] = GetPhantomFont("Fonts1", "Blue_Wheel_Font_");
		}

		private void InitPhantomSamples()
		{
			// The wheel list and the free-spin list both look up "b1" and "b3". Only their first
			// entries differ ("a1" against "b1"), and so do their middle entries ("b1" against
			// "b2").
			pSamples_BonusWheelSymbolLanding = new PhantomSample[3];
			pSamples_BonusWheelSymbolLanding[0] = GetPhantomSample("a1");
			pSamples_BonusWheelSymbolLanding[1] = GetPhantomSample("b1");
			pSamples_BonusWheelSymbolLanding[2] = GetPhantomSample("b3");

			pSamples_BonusFreeSpinSymbolLanding = new PhantomSample[3];
			pSamples_BonusFreeSpinSymbolLanding[0] = GetPhantomSample("b1");
			pSamples_BonusFreeSpinSymbolLanding[1] = GetPhantomSample("b2");
			pSamples_BonusFreeSpinSymbolLanding[2] = GetPhantomSample("b3");
			
			pSample_Base1 = GetPhantomSample("Base-1");
			pSample_congrats_1 = GetPhantomSample("congrats_1");
			pSample_freespin_background = GetPhantomSample("freespin_background");
			pSample_freespin_background_intro = GetPhantomSample("freespin_background_intro");
			pSample_freespin_rollup = GetPhantomSample("freespin_rollup");
			// The three _paychart fields are looked up with the same names as the three freespin
			// fields just above.
			pSample_freespin_background_paychart = GetPhantomSample("freespin_background");
			pSample_freespin_background_intro_paychart = GetPhantomSample("freespin_background_intro");
			pSample_freespin_rollup_paychart = GetPhantomSample("freespin_rollup");
			pSample_freespin_stinger = GetPhantomSample("a3");
			pSample_large_credit_5_sec = GetPhantomSample("large_credit_5_sec");
			pSample_leaves_spinning = GetPhantomSample("leaves_spinning");
			pSample_medium_credit_2_sec = GetPhantomSample("medium_credit_2_sec");
			pSample_pickem = GetPhantomSample("pickem");
			// Lookup strings are passed exactly as written, including the space in "pixie
			// _turns_reel_wild" here and in "wait 1" below.
			pSample_pixie_turns_reel_wild = GetPhantomSample("pixie _turns_reel_wild");
			pSample_pixie_enters = GetPhantomSample("pixie_enters");
			pSample_pixie_wheel_nudge_intro = GetPhantomSample("pixie_wheel_nudge_intro");
			pSample_PP_5OAK = GetPhantomSample("PP_5OAK");
			pSample_PPIntro = GetPhantomSample("PPIntro");
			pSample_retrigger = GetPhantomSample("retrigger");
			// Names start at 1, so index 0 holds "rs1" and index 13 holds "rs14".
			pSamples_rs = new PhantomSample[14];
			for (int i=0; i<pSamples_rs.Length; i++)
			{
				pSamples_rs[i] = GetPhantomSample("rs" + (i+1));
			}
			// The same offset applies here: index 0 holds "rstop1" and index 4 holds "rstop5".
			pSamples_rstop = new PhantomSample[5];
			for (int i=0; i<pSamples_rstop.Length; i++)
			{
				pSamples_rstop[i] = GetPhantomSample("rstop" + (i+1));
			}
			pSample_small_credit_1_sec = GetPhantomSample("small_credit_1_sec");
			pSample_snap = GetPhantomSample("snap");
			pSample_start_wheel = GetPhantomSample("start_wheel");
			pSample_stop_wheel = GetPhantomSample("stop_wheel");
			pSample_swipe_down = GetPhantomSample("swipe_down");
			pSample_swipe_up = GetPhantomSample("swipe_up");
			pSample_top_credit_10_sec = GetPhantomSample("top_credit_10_sec");
			pSample_wait1 = GetPhantomSample("wait 1");
			pSample_wheel_background_music = GetPhantomSample("wheel_background_music");
			pSample_wheel_nudge_stop = GetPhantomSample("wheel_nudge_stop");
			pSample_windup = GetPhantomSample("windup");
		}
		
		/// <summary>
		/// The wheel bonus symbol is built as a tile-map animation. The regular symbols load as
		/// compositions into two parallel arrays.
		/// </summary>
		private void InitSymbolTextures()
		{
			// Wheel Bonus
			pAnim_WheelBonusSymbol = CreateAnimatingTileMapForSymbol("SYM_XX_Wheel_Bonus");
			
			// Main Symbols
			ae_MainSymbols = new AnimatingAEComposition[12];
			// Slots 0–10 are filled and slot 11 is set to null, so code that indexes this array by
			// symbol must handle a null entry at 11.
			ae_MainSymbols[0] = GetAeComposition("SYM_XX_Wild_Anim_AECompData");
			ae_MainSymbols[1] = GetAeComposition("SYM_XX_Square_Pixie_Anim_AECompData");
			ae_MainSymbols[2] = GetAeComposition("SYM_XX_Oval_Fairy_Anim_AECompData");
			ae_MainSymbols[3] = GetAeComposition("SYM_XX_Mirror_Anim_AECompData");
			ae_MainSymbols[4] = GetAeComposition("SYM_XX_Perfume_Anim_AECompData");
			ae_MainSymbols[5] = GetAeComposition("SYM_XX_Purple_Flower_Anim_AECompData");
			ae_MainSymbols[6] = GetAeComposition("SYM_XX_Orange_Flower_Anim_AECompData");
			ae_MainSymbols[7] = GetAeComposition("SYM_XX_Blue_Mushroom_Anim_AECompData");
			ae_MainSymbols[8] = GetAeComposition("SYM_XX_Orange_Mushroom_Anim_AECompData");
			ae_MainSymbols[9] = GetAeComposition("SYM_XX_Purple_Mushroom_Anim_AECompData");
			ae_MainSymbols[10] = GetAeComposition("SYM_XX_Free_Games_Anim_AECompData");
			ae_MainSymbols[11] = null;
		
			// Free Spin Symbols
			ae_FreeSymbols = new AnimatingAEComposition[12];
			// This array uses the same index order as ae_MainSymbols, so one symbol index selects
			// either the regular or the free-spin composition, and slot 11 is null here as well.
			ae_FreeSymbols[0] = GetAeComposition("SYM_B0_Wild_Anim_AECompData");
			ae_FreeSymbols[1] = GetAeComposition("SYM_B0_Square_Pixie_Anim_AECompData");
			ae_FreeSymbols[2] = GetAeComposition("SYM_B0_Oval_Fairy_Anim_AECompData");
			ae_FreeSymbols[3] = GetAeComposition("SYM_B0_Mirror_Anim_AECompData");
			ae_FreeSymbols[4] = GetAeComposition("SYM_B0_Perfume_Anim_AECompData");
			ae_FreeSymbols[5] = GetAeComposition("SYM_B0_Purple_Flower_Anim_AECompData");
			ae_FreeSymbols[6] = GetAeComposition("SYM_B0_Orange_Flower_Anim_AECompData");
			ae_FreeSymbols[7] = GetAeComposition("SYM_B0_Blue_Mushroom_Anim_AECompData");
			ae_FreeSymbols[8] = GetAeComposition("SYM_B0_Orange_Mushroom_Anim_AECompData");
			ae_FreeSymbols[9] = GetAeComposition("SYM_B0_Purple_Mushroom_Anim_AECompData");
			ae_FreeSymbols[10] = GetAeComposition("SYM_B0_Free_Games_Anim_AECompData");
			ae_FreeSymbols[11] = null;
		}
		
		/// <summary>
		/// The single name is wrapped in a one-element array because GetPhantomTileMap takes a list
		/// of names. The resulting tile map is wrapped in an AnimatingTileMap with fixed arguments
		/// that are the same for every caller.
		/// </summary>
		private AnimatingTileMap CreateAnimatingTileMapForSymbol(string symbolName)
		{
			string[] symbolNames = { symbolName };
			PhantomTileMap pTileMap = GetPhantomTileMap(symbolNames);	
			return new AnimatingTileMap(pTileMap, null, 0, 0, 0, 16f, false, 0f, 0, 0);
		}
		
		#region Fields
		/// <summary>
		/// Set from the "PeekabooPixie_Unity" coordinates during InitializeAssets.
		/// </summary>
		public CoordLoader		cl_PP;
		/// <summary>
		/// Filled from the base's math loader during InitializeAssets.
		/// </summary>
		public MathLoader		ml_CR;
		
		// Wheel Bonus Animation
		public AnimatingTileMap	pAnim_WheelBonusSymbol;
		
		// Main Symbols List
		public AnimatingAEComposition[]	ae_MainSymbols;

		// Free Symbols List
		public AnimatingAEComposition[]	ae_FreeSymbols;

        // Big Winner Font
        public PhantomFont pFont_Big_Winner;

        // Pickem Windows
        public PhantomFont[] pFont_Pickem_Window_Fonts;

        // Wheel of Fairies
        public PhantomFont[] pFont_Wheel;
		
		// Bonus Sounds
        public PhantomSample[] pSamples_BonusWheelSymbolLanding;
        /// <summary>
        /// This has the same length and the same "b1"/"b3" entries as the wheel landing list above.
        /// </summary>
        public PhantomSample[] pSamples_BonusFreeSpinSymbolLanding;
		
		// Phantom Sounds
        public PhantomSample pSample_Base1;
        public PhantomSample pSample_congrats_1;
        public PhantomSample pSample_freespin_background;
        public PhantomSample pSample_freespin_background_intro;
        public PhantomSample pSample_freespin_rollup;
        /// <summary>
        /// This and the next two fields are loaded with the same names as the three freespin fields
        /// above.
        /// </summary>
        public PhantomSample pSample_freespin_background_paychart;
        public PhantomSample pSample_freespin_background_intro_paychart;
        public PhantomSample pSample_freespin_rollup_paychart;
        public PhantomSample pSample_freespin_stinger;
        public PhantomSample pSample_large_credit_5_sec;
        public PhantomSample pSample_leaves_spinning;
        public PhantomSample pSample_medium_credit_2_sec;
        public PhantomSample pSample_pickem;
        public PhantomSample pSample_pixie_turns_reel_wild;
        public PhantomSample pSample_pixie_enters;
        public PhantomSample pSample_pixie_wheel_nudge_intro;
        public PhantomSample pSample_PP_5OAK;
        public PhantomSample pSample_PPIntro;
        public PhantomSample pSample_retrigger;
        public PhantomSample[] pSamples_rs;
        public PhantomSample[] pSamples_rstop;
        public PhantomSample pSample_small_credit_1_sec;
        public PhantomSample pSample_snap;
        public PhantomSample pSample_start_wheel;
        public PhantomSample pSample_stop_wheel;
        public PhantomSample pSample_swipe_down;
        public PhantomSample pSample_swipe_up;
        public PhantomSample pSample_top_credit_10_sec;
        public PhantomSample pSample_wait1;
        public PhantomSample pSample_wheel_background_music;
        public PhantomSample pSample_wheel_nudge_stop;
        public PhantomSample pSample_windup;
		
		// Pick Em 
        public AnimatingAEComposition ANTP_XX_Sparkle_Anim_AECompData;

        public AnimatingAEComposition CEL_B0_Leaf_Congratulations_Anim_AECompData;
        public AnimatingAEComposition CEL_B0_Wheel_Spin_Intro_Anim_AECompData;
        public AnimatingAEComposition CEL_Wheel_Pixie_Anim_AECompData;
        public AnimatingAEComposition CEL_Wheel_Spin_Background_AECompData;
        public AnimatingAEComposition CEL_Wheel_Spin_Frames_AECompData;
        public AnimatingAEComposition CEL_Wheel_Spin_Wood_AECompData;
        public AnimatingAEComposition INF_B0_Congratulations_Tally_Anim_AECompData;
        /// <summary>
        /// Both fields come from one composition. Start holds frames 0–130 and Loop holds frames
        /// 130–179.
        /// </summary>
        public AnimatingAEComposition INF_XX_Big_Winner_Anim_AECompDataStart, INF_XX_Big_Winner_Anim_AECompDataLoop;
        public AnimatingAEComposition INF_XX_Big_Winner_Exit_Anim_AECompData;
        /// <summary>
        /// Both fields come from one composition and differ only in the layer each one hides.
        /// </summary>
        public AnimatingAEComposition Congratulations_Anim_For_Free_Spins, Congratulations_Anim_For_Retrigger;
        public AnimatingAEComposition INF_XX_5_Of_A_Kind_Anim_AECompData;
        public AnimatingAEComposition PLT_XX_Background_AECompData;
        public AnimatingAEComposition PLT_B0_Background_AECompData;
        public AnimatingAEComposition PLT_B0_Wheel_Button_Anim_AECompData;
        public AnimatingAEComposition FRM_XX_Reel_Frames_AECompData;
        public AnimatingAEComposition FRM_B0_Reel_Frames_AECompData;
        public AnimatingAEComposition CEL_XX_Pay_Box_Anim_AECompData;
        public AnimatingAEComposition CEL_XX_Leaf_Transition_Exit_Anim_AECompData;

        /// <summary>
        /// Seven help-screen compositions, with names numbered 00 to 06.
        /// </summary>
        public AnimatingAEComposition[] PAY_AEComps;

        public AnimatingAEComposition CEL_Fairy_Left_Exit_Anim_AECompData;
        public AnimatingAEComposition CEL_Fairy_Left_Right_Exit_Anim_AECompData;
        /// <summary>
        /// A clone of the idle fairy composition, ending at frame 18 and played flipped.
        /// </summary>
        public AnimatingAEComposition CEL_Idle_Fairy_Exit;
        /// <summary>
        /// Holds the 18–44 looping range, which starts where the exit clone ends.
        /// </summary>
        public AnimatingAEComposition CEL_Idle_Fairy_Right_Anim_AECompData;
        /// <summary>
        /// The HF counterpart of CEL_Idle_Fairy_Exit, built the same way.
        /// </summary>
        public AnimatingAEComposition CEL_Idle_Fairy_Exit_HF;
        public AnimatingAEComposition CEL_Idle_Fairy_Right_HF_Anim_AECompData;
        public AnimatingAEComposition[] CEL_Pixie_Dust_Anims;
        /// <summary>
        /// Four entries, index-aligned with ae_pickem_opening_windows and
        /// pFont_Pickem_Window_Fonts.
        /// </summary>
        public AnimatingAEComposition[] ae_pickem_bobbing_windows;
        public AnimatingAEComposition[] ae_pickem_opening_windows;
        public AnimatingAEComposition CEL_XX_Leaf_Transition_Intro_Anim_AECompData;
        public AnimatingAEComposition CEL_XX_Leaf_Transition_Pick_Background_Anim_AECompData;
		#endregion
	}
}
