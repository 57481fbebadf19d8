/*
 * Loads this slot game's named assets from a PhantomAssetBundle into public fields: After Effects
 * compositions, particle systems, fonts, sound samples, one texture, a math loader and a coord
 * loader. InitializeAssets calls base.InitializeAssets first and then runs each Setup method in a
 * fixed order. That order matters because SetupAEComps builds a particle sprite from a particle
 * field that SetupParticles fills. Most lookups go by a string key derived from the field name,
 * such as a "PART_" prefix for particles and an "_AECompData" suffix for compositions.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitWildRedSuperWheel
{
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	public class QuickHitWildRedSuperWheelAssetMap : AssetMap 
	{
        #region EXTERNAL VARIABLE CACHE PROPERTIES
        
		// doc name
        private const string _DOC_COORDS = "QuickHit_WRSW_Coords";

		// loaders
		public MathLoader mathLoader;

        // anim comps
		public AnimatingAEComposition aeComp_BKG_ReelScreen;
		public AnimatingAEComposition aeComp_BKG_ReelScreen_FadeIn;
		public AnimatingAEComposition aeComp_CEL_5ofaKind;
		public AnimatingAEComposition aeComp_CEL_BigWin;
		public AnimatingAEComposition aeComp_CEL_Congrats;
		public AnimatingAEComposition aeComp_CEL_Congrats_FGX;
		public AnimatingAEComposition aeComp_CEL_Congrats_WFG;
		public AnimatingAEComposition aeComp_CEL_QuickHit_Jackpot;
		public AnimatingAEComposition aeComp_CEL_SuperWheel;
		public AnimatingAEComposition aeComp_CEL_WildRed_5;
		public AnimatingAEComposition aeComp_FG_FGXMultiplierWheel;
		public AnimatingAEComposition aeComp_FG_FGXPaysWheel;
		public AnimatingAEComposition aeComp_FG_FGXWheel;
		public AnimatingAEComposition aeComp_FG_OuterWheel;
		public AnimatingAEComposition aeComp_FG_QHWheel;
		public AnimatingAEComposition aeComp_FG_WFGWheel1;
		public AnimatingAEComposition aeComp_FG_WFGWheel2;
		public AnimatingAEComposition aeComp_FG_WheelFrame;
		public AnimatingAEComposition aeComp_FG_WheelFrame_Pointer;
		public AnimatingAEComposition aeComp_FG_WheelFrame_Wedge;
		public AnimatingAEComposition aeComp_FG_Wheel_ShadowInner;
		public AnimatingAEComposition aeComp_FG_Wheel_Shadow;
		public AnimatingAEComposition aeComp_FG_InnerWheel_Hit;
		public AnimatingAEComposition aeComp_INFOTXT_AllPays;
		public AnimatingAEComposition aeComp_INFOTXT_FGX_Numbers;
		public AnimatingAEComposition aeComp_INFOTXT_FGX_Tally;
		public AnimatingAEComposition aeComp_INFOTXT_QuickHit;
		public AnimatingAEComposition aeComp_INFOTXT_SW_BonusAwarded;
		public AnimatingAEComposition aeComp_INFOTXT_WFG_Tally;
		public AnimatingAEComposition aeComp_SYM_QuickHit_Land;
		public AnimatingAEComposition aeComp_SYM_SuperWheel_Alarm;
		public AnimatingAEComposition aeComp_SYM_SuperWheel_Antic;
		public AnimatingAEComposition aeComp_SYM_SuperWheel_Stars;
		public AnimatingAEComposition aeComp_SYM_SuperWheel_Wild;
		/// <summary>
		/// Sized to 11 in SetupAEComps and filled by index 0 to 10, one composition per base-game
		/// symbol; index 8 is the QuickHit symbol with the burst particle layer and index 10 is the
		/// SuperWheel wild idle.
		/// </summary>
		public AnimatingAEComposition[] aecomps_AnimationForBaseGameSymbols;
		/// <summary>
		/// Sized to 5 in SetupAEComps; each slot holds a different info-text composition, starting
		/// with the 25 free games text at index 0.
		/// </summary>
		public AnimatingAEComposition[] aeComps_InfoTexts;

        // particles
		public PhantomParticleSystem part_5ofaKind_Attach1;
		public PhantomParticleSystem part_5ofaKind_Attach2;
		public PhantomParticleSystem part_BehindWheelParticles;
		public PhantomParticleSystem part_BigWin_Initiate;
		public PhantomParticleSystem part_CEL_Congrats_Attach3;
		public PhantomParticleSystem part_CEL_PreCog;
		public PhantomParticleSystem part_CEL_QHJackpotTally;
		public PhantomParticleSystem part_CoinsAndGems;
		public PhantomParticleSystem part_INFOTXT_Spray;
		public PhantomParticleSystem part_PreCongrats;
		public PhantomParticleSystem part_QuickHitSymbol_Spray;
		public PhantomParticleSystem part_QuickhitSymbol_Burst;
		public PhantomParticleSystem part_Reel_Anticipation;
		public PhantomParticleSystem part_WildRed5_Attach1;
		public PhantomParticleSystem part_WildRed5_Attach2;
		public PhantomParticleSystem part_PreCongrats_Pink;
		public PhantomParticleSystem part_InitialWheelBurst;
		public PhantomParticleSystem part_MiniFireworks;
		public PhantomParticleSystem part_SecondaryWheelBurst;
		public PhantomParticleSystem part_SparkleSplash;

        // fonts
		public PhantomFont font_JackpotFont;
		public PhantomFont font_TallyFont;

        // sounds
        public PhantomSample sample_SoundSlotIntro;
		/// <summary>
		/// Filled in SetupSounds with keys Block_ReelStop_01 to Block_ReelStop_05, so index i plays
		/// the sample numbered i + 1.
		/// </summary>
		public PhantomSample[] samples_Block_ReelStop; // 5
		/// <summary>
		/// Filled with QHB_CreditRack_01 to QHB_CreditRack_09; index i maps to suffix i + 1.
		/// </summary>
		public PhantomSample[] samples_QHB_CreditRack; // 9
		public PhantomSample sample_QHSPWR_Ant_01;
		public PhantomSample sample_QHSWWR_5aK;
		public PhantomSample sample_QHSWWR_BG_EasterEgg;
		public PhantomSample sample_QHSWWR_BigWin;
		public PhantomSample sample_QHSWWR_FG_CreditStop;
		public PhantomSample sample_QHSWWR_FG_CreditSync;
		public PhantomSample sample_QHSWWR_FG_InnerWheelSpin;
		public PhantomSample sample_QHSWWR_FG_InnerWheelTick_FixedTime;
		public PhantomSample sample_QHSWWR_FG_Loop;
		public PhantomSample sample_QHSWWR_FG_TransIn;
		public PhantomSample sample_QHSWWR_FG_TransOut;
		public PhantomSample sample_QHSWWR_FG_WheelHit_Level_01;
		public PhantomSample sample_QHSWWR_FG_WheelHit_Level_02;
		public PhantomSample sample_QHSWWR_FG_WheelHit_Level_03;
		public PhantomSample sample_QHSWWR_FG_WildDrop;
		public PhantomSample sample_QHSWWR_FG_WildDrop_Plus10;
		public PhantomSample sample_QHSWWR_FG_WildDrop_Plus15;
		public PhantomSample sample_QHSWWR_FG_WildDrop_Plus20;
		public PhantomSample sample_QHSWWR_GameIntro;
		public PhantomSample sample_QHSWWR_MultiplierBanner;
		public PhantomSample sample_QHSWWR_PreCog;
		public PhantomSample sample_QHSWWR_QuickHitAnt;
		public PhantomSample sample_QHSWWR_QuickHits_Multiple;
		public PhantomSample sample_QHSWWR_WaitLoop;
		public PhantomSample sample_QHSWWR_Wheel_InnerWheelHit;
		public PhantomSample sample_QHSWWR_Wheel_InnerWheelSpin;
		public PhantomSample sample_QHSWWR_Wheel_Loop;
		public PhantomSample sample_QHSWWR_Wheel_OuterWheelHit;
		public PhantomSample sample_QHSWWR_Wheel_OuterWheelSpin;
		public PhantomSample sample_QHSWWR_Wheel_PlayerTouch;
		public PhantomSample sample_QHSWWR_Wheel_TransIn;
		public PhantomSample sample_QHSWWR_Wheel_TransOutCreditWin;
		public PhantomSample sample_QHSWWR_Wheel_WaitLoop;
		/// <summary>
		/// Holds QHWRWR_Ant_01 to QHWRWR_Ant_03 at indices 0 to 2.
		/// </summary>
		public PhantomSample[] samples_QHWRWR_Ant; // 3
		public PhantomSample sample_QHWRWR_Ant_02_Windup;
		public PhantomSample sample_Set4_AlarmBell;
	
		// textures
		public PhantomTexture texture_RedReelBackground;

        #endregion
		
		#region INITIALIZE ASSETS

		/// <summary>
		/// Passes the bundle and stage size straight to AssetMap with a fixed true flag. The body
		/// is empty, so every asset field stays null until InitializeAssets runs.
		/// </summary>
		public QuickHitWildRedSuperWheelAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{}

		/// <summary>
		/// SetupParticles must run before SetupAEComps. Composition slot 8 wraps
		/// part_QuickhitSymbol_Burst in a sprite, so if the order were swapped it would get a null
		/// particle system.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			SetupParticles();
			SetupAEComps();
            SetupFonts();
			SetupSounds();
			SetupLoaders();
			SetupTextures();
		}

		/// <summary>
		/// The texture is looked up by its JSON entry name "BKG_ReelBack_Red", not by an
		/// "_AECompData" or "PART_" key.
		/// </summary>
		private void SetupTextures()
		{
			texture_RedReelBackground	= GetPhantomTextureFromJSON("BKG_ReelBack_Red");
		}

		/// <summary>
		/// Each field is fetched by its own name with the lower-case "part_" replaced by "PART_".
		/// Renaming an asset in the bundle means changing the matching string here.
		/// </summary>
		private void SetupParticles()
		{
			part_5ofaKind_Attach1	= GetParticleSystem("PART_5ofaKind_Attach1");
			part_5ofaKind_Attach2	= GetParticleSystem("PART_5ofaKind_Attach2");
			part_BehindWheelParticles	= GetParticleSystem("PART_BehindWheelParticles");
			part_BigWin_Initiate	= GetParticleSystem("PART_BigWin_Initiate");
			part_CEL_Congrats_Attach3	= GetParticleSystem("PART_CEL_Congrats_Attach3");
			part_CEL_PreCog	= GetParticleSystem("PART_CEL_PreCog");
			part_CEL_QHJackpotTally	= GetParticleSystem("PART_CEL_QHJackpotTally");
			part_CoinsAndGems	= GetParticleSystem("PART_CoinsAndGems");
			part_INFOTXT_Spray	= GetParticleSystem("PART_INFOTXT_Spray");
			part_PreCongrats	= GetParticleSystem("PART_PreCongrats");
			part_QuickHitSymbol_Spray	= GetParticleSystem("PART_QuickHitSymbol_Spray");
			part_QuickhitSymbol_Burst	= GetParticleSystem("PART_QuickhitSymbol_Burst");
			part_Reel_Anticipation	= GetParticleSystem("PART_Reel_Anticipation");
			part_WildRed5_Attach1	= GetParticleSystem("PART_WildRed5_Attach1");
			part_WildRed5_Attach2	= GetParticleSystem("PART_WildRed5_Attach2");
			part_PreCongrats_Pink	= GetParticleSystem("PART_PreCongrats_Pink");
			part_InitialWheelBurst	= GetParticleSystem("PART_InitialWheelBurst");
			part_MiniFireworks	= GetParticleSystem("PART_MiniFireworks");
			part_SecondaryWheelBurst	= GetParticleSystem("PART_SecondaryWheelBurst");
			part_SparkleSplash	= GetParticleSystem("PART_SparkleSplash");

            // Only the secondary wheel burst is set to loop here; every other particle system
            // keeps whatever loop setting GetParticleSystem returns.
            part_SecondaryWheelBurst.SetLoopFlag(true);
		}

		/// <summary>
		/// Each single composition is fetched by its field name minus "aeComp_", plus
		/// "_AECompData". The symbol and info-text arrays are then built, and playback timing is
		/// set last for three celebration compositions.
		/// </summary>
		private void SetupAEComps()
		{
			aeComp_BKG_ReelScreen					= GetAeComposition("BKG_ReelScreen_AECompData");
			aeComp_BKG_ReelScreen_FadeIn			= GetAeComposition("BKG_ReelScreen_FadeIn_AECompData");
			aeComp_CEL_5ofaKind						= GetAeComposition("CEL_5ofaKind_AECompData");
			aeComp_CEL_BigWin						= GetAeComposition("CEL_BigWin_AECompData");
			aeComp_CEL_Congrats						= GetAeComposition("CEL_Congrats_AECompData");
			aeComp_CEL_Congrats_FGX					= GetAeComposition("CEL_Congrats_FGX_AECompData");
			aeComp_CEL_Congrats_WFG					= GetAeComposition("CEL_Congrats_WFG_AECompData");
			aeComp_CEL_QuickHit_Jackpot				= GetAeComposition("CEL_QuickHit_Jackpot_AECompData");
			aeComp_CEL_SuperWheel					= GetAeComposition("CEL_SuperWheel_AECompData");
			aeComp_CEL_WildRed_5					= GetAeComposition("CEL_WildRed_5_AECompData");
			aeComp_FG_FGXMultiplierWheel			= GetAeComposition("FG_FGXMultiplierWheel_AECompData");
			aeComp_FG_FGXPaysWheel					= GetAeComposition("FG_FGXPaysWheel_AECompData");
			aeComp_FG_FGXWheel						= GetAeComposition("FG_FGXWheel_AECompData");
			aeComp_FG_OuterWheel					= GetAeComposition("FG_OuterWheel_AECompData");
			aeComp_FG_QHWheel						= GetAeComposition("FG_QHWheel_AECompData");
			aeComp_FG_WFGWheel1						= GetAeComposition("FG_WFGWheel1_AECompData");
			aeComp_FG_WFGWheel2						= GetAeComposition("FG_WFGWheel2_AECompData");
			aeComp_FG_WheelFrame					= GetAeComposition("FG_WheelFrame_AECompData");
			aeComp_FG_WheelFrame_Pointer			= GetAeComposition("FG_WheelFrame_Pointer_AECompData");
			aeComp_FG_WheelFrame_Wedge				= GetAeComposition("FG_WheelFrame_Wedge_AECompData");
			aeComp_FG_Wheel_ShadowInner				= GetAeComposition("FG_Wheel_ShadowInner_AECompData");
			aeComp_FG_InnerWheel_Hit				= GetAeComposition("FG_InnerWheel_Hit_AECompData");
			aeComp_FG_Wheel_Shadow					= GetAeComposition("FG_Wheel_Shadow_AECompData");
			aeComp_INFOTXT_AllPays					= GetAeComposition("INFOTXT_AllPays_AECompData");
			aeComp_INFOTXT_FGX_Numbers				= GetAeComposition("INFOTXT_FGX_Numbers_AECompData");
			aeComp_INFOTXT_FGX_Tally				= GetAeComposition("INFOTXT_FGX_Tally_AECompData");
			aeComp_INFOTXT_QuickHit					= GetAeComposition("INFOTXT_QuickHit_AECompData");
			aeComp_INFOTXT_SW_BonusAwarded			= GetAeComposition("INFOTXT_SW_BonusAwarded_AECompData");
			aeComp_INFOTXT_WFG_Tally				= GetAeComposition("INFOTXT_WFG_Tally_AECompData");
			aeComp_SYM_QuickHit_Land				= GetAeComposition("SYM_QuickHit_Land_AECompData");
			aeComp_SYM_SuperWheel_Alarm				= GetAeComposition("SYM_SuperWheel_Alarm_AECompData");
			aeComp_SYM_SuperWheel_Antic				= GetAeComposition("SYM_SuperWheel_Antic_AECompData");
			aeComp_SYM_SuperWheel_Stars				= GetAeComposition("SYM_SuperWheel_Stars_AECompData");
			aeComp_SYM_SuperWheel_Wild				= GetAeComposition("SYM_SuperWheel_Wild_AECompData");

			// Indices are written by hand, and 9 is assigned before 8. Array order does not matter
			// for that, but slot 8 must be filled before the two calls that change it.
			aecomps_AnimationForBaseGameSymbols = new AnimatingAEComposition[11];
			aecomps_AnimationForBaseGameSymbols[0]	= GetAeComposition("SYM_WildRed_AECompData");
			aecomps_AnimationForBaseGameSymbols[1]	= GetAeComposition("SYM_777_AECompData");
			aecomps_AnimationForBaseGameSymbols[2]	= GetAeComposition("SYM_77_AECompData");
			aecomps_AnimationForBaseGameSymbols[3]	= GetAeComposition("SYM_7_AECompData");
			aecomps_AnimationForBaseGameSymbols[4]	= GetAeComposition("SYM_5Bar_AECompData");
			aecomps_AnimationForBaseGameSymbols[5]	= GetAeComposition("SYM_Bar_AECompData");
			aecomps_AnimationForBaseGameSymbols[6]	= GetAeComposition("SYM_Bells_AECompData");
			aecomps_AnimationForBaseGameSymbols[7]	= GetAeComposition("SYM_Cherries_AECompData");
			aecomps_AnimationForBaseGameSymbols[9]	= GetAeComposition("SYM_SuperWheel_AECompData");
			aecomps_AnimationForBaseGameSymbols[8]	= GetAeComposition("SYM_QuickHit_AECompData");
			// Replaces layer 0 of the QuickHit symbol composition with a particle sprite built
			// from part_QuickhitSymbol_Burst. The burst is then drawn as part of the symbol
			// animation instead of being placed on its own.
			aecomps_AnimationForBaseGameSymbols[8].ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateParticleSprite(part_QuickhitSymbol_Burst, default(PhantomPoint), 1f, true, true), true);
			// Makes the attached particle layer play together with the composition's own layers
			// rather than on its own.
			aecomps_AnimationForBaseGameSymbols[8].SetAttachedLayersToAnimateSimultaneously(true);
			aecomps_AnimationForBaseGameSymbols[10]	= GetAeComposition("SYM_SuperWheel_WildIdle_AECompData");

			// Five info-text compositions; the display code reads them by index, so their order
			// here is their index.
			aeComps_InfoTexts = new AnimatingAEComposition[5];
			aeComps_InfoTexts[0]					= GetAeComposition("INFOTXT_25FreeGamesX_AECompData");
			aeComps_InfoTexts[1]					= GetAeComposition("INFOTXT_SW_StartsBonus_AECompData");
			aeComps_InfoTexts[2]					= GetAeComposition("INFOTXT_25WildFreeGames_AECompData");
			aeComps_InfoTexts[3]					= GetAeComposition("INFOTXT_Awards_Up_To_AECompData");
			aeComps_InfoTexts[4]					= GetAeComposition("INFOTXT_WinFreeGames_Multipliers_AECompData");

			// Frame counts below are in frames at this rate. For example, frame 149 at 30 fps is
			// about 4.97 seconds into the super wheel celebration.
			const float DEFAULT_FRAMERATE = 30f;

			// make sure these begin on the same frame they're animated in
			aeComp_CEL_SuperWheel.SetPlaybackInfo(0, 149, DEFAULT_FRAMERATE, true, 500f, 149, 105);
			// Same shape as the super wheel call: frame 0 to 129 at 30 fps, the end frame repeated
			// as the sixth argument, and 61 as the seventh. 129 frames take 4.3 seconds at 30 fps.
			aeComp_CEL_Congrats_FGX.SetPlaybackInfo(0, 129, DEFAULT_FRAMERATE, true, 500f, 129, 61);
			// The WFG congrats runs frames 0 to 119, four seconds at 30 fps, and shares 61 as the
			// seventh argument with the FGX congrats.
			aeComp_CEL_Congrats_WFG.SetPlaybackInfo(0, 119, DEFAULT_FRAMERATE, true, 500f, 119, 61);
		}

        /// <summary>
        /// Both fonts come from the same "Fonts1" source and are told apart only by their name
        /// prefix.
        /// </summary>
        private void SetupFonts()
        {
            font_JackpotFont = GetPhantomFont( "Fonts1", "JackpotFont_" );
            font_TallyFont = GetPhantomFont( "Fonts1", "TallyFont_" );
        }
		
		/// <summary>
		/// Every sample is requested with the same true flag. Arrays are built in loops where names
		/// follow a numbered pattern, and the rest are one field per key.
		/// </summary>
		private void SetupSounds()
		{
			samples_Block_ReelStop = new PhantomSample[5];
			// The key is "Block_ReelStop_0" plus i + 1, so i = 0 gives "Block_ReelStop_01" and i =
			// 4 gives "Block_ReelStop_05". This padding only works for single digits; a tenth
			// entry would become "_010".
			for(int i = 0; i < 5; ++i)
			{
				samples_Block_ReelStop[i] = GetPhantomSample("Block_ReelStop_0" + (i + 1), true);
			}

			// Nine entries keep every suffix single-digit, from "QHB_CreditRack_01" at i = 0 to
			// "QHB_CreditRack_09" at i = 8.
			samples_QHB_CreditRack = new PhantomSample[9];
			for(int i = 0; i < 9; ++i)
			{
				samples_QHB_CreditRack[i] = GetPhantomSample("QHB_CreditRack_0" + (i + 1), true);
			}

			// Loaded before the other single samples, out of field order. Each assignment stands
			// alone, so the order of these lines has no effect.
			sample_QHSWWR_FG_CreditStop = GetPhantomSample("QHSWWR_FG_CreditStop", true);
			sample_QHSPWR_Ant_01 = GetPhantomSample("QHSPWR_Ant_01", true);
			sample_QHSWWR_5aK = GetPhantomSample("QHSWWR_5aK", true);
			sample_QHSWWR_BG_EasterEgg = GetPhantomSample("QHSWWR_BG_EasterEgg", true);
			sample_QHSWWR_BigWin = GetPhantomSample("QHSWWR_BigWin", true);
			sample_QHSWWR_FG_CreditSync = GetPhantomSample("QHSWWR_FG_CreditSync", true);
			sample_QHSWWR_FG_InnerWheelSpin = GetPhantomSample("QHSWWR_FG_InnerWheelSpin", true);
			sample_QHSWWR_FG_InnerWheelTick_FixedTime = GetPhantomSample("QHSWWR_FG_InnerWheelTick_FixedTime", true);
			sample_QHSWWR_FG_Loop = GetPhantomSample("QHSWWR_FG_Loop", true);
			sample_QHSWWR_FG_TransIn = GetPhantomSample("QHSWWR_FG_TransIn", true);
			sample_QHSWWR_FG_TransOut = GetPhantomSample("QHSWWR_FG_TransOut", true);
			sample_QHSWWR_FG_WheelHit_Level_01 = GetPhantomSample("QHSWWR_FG_WheelHit_Level_01", true);
			sample_QHSWWR_FG_WheelHit_Level_02 = GetPhantomSample("QHSWWR_FG_WheelHit_Level_02", true);
			sample_QHSWWR_FG_WheelHit_Level_03 = GetPhantomSample("QHSWWR_FG_WheelHit_Level_03", true);
			sample_QHSWWR_FG_WildDrop = GetPhantomSample("QHSWWR_FG_WildDrop", true);
			sample_QHSWWR_FG_WildDrop_Plus10 = GetPhantomSample("QHSWWR_FG_WildDrop_Plus10", true);
			sample_QHSWWR_FG_WildDrop_Plus15 = GetPhantomSample("QHSWWR_FG_WildDrop_Plus15", true);
			sample_QHSWWR_FG_WildDrop_Plus20 = GetPhantomSample("QHSWWR_FG_WildDrop_Plus20", true);
			sample_QHSWWR_GameIntro = GetPhantomSample("QHSWWR_GameIntro", true);
			sample_QHSWWR_MultiplierBanner = GetPhantomSample("QHSWWR_MultiplierBanner", true);
			sample_QHSWWR_PreCog = GetPhantomSample("QHSWWR_PreCog", true);
			sample_QHSWWR_QuickHitAnt = GetPhantomSample("QHSWWR_QuickHitAnt", true);
			sample_QHSWWR_QuickHits_Multiple = GetPhantomSample("QHSWWR_QuickHits_Multiple", true);
			sample_QHSWWR_WaitLoop = GetPhantomSample("QHSWWR_WaitLoop", true);
			sample_QHSWWR_Wheel_InnerWheelHit = GetPhantomSample("QHSWWR_Wheel_InnerWheelHit", true);
			sample_QHSWWR_Wheel_InnerWheelSpin = GetPhantomSample("QHSWWR_Wheel_InnerWheelSpin", true);
			sample_QHSWWR_Wheel_Loop = GetPhantomSample("QHSWWR_Wheel_Loop", true);
			sample_QHSWWR_Wheel_OuterWheelHit = GetPhantomSample("QHSWWR_Wheel_OuterWheelHit", true);
			sample_QHSWWR_Wheel_OuterWheelSpin = GetPhantomSample("QHSWWR_Wheel_OuterWheelSpin", true);
			sample_QHSWWR_Wheel_PlayerTouch = GetPhantomSample("QHSWWR_Wheel_PlayerTouch", true);
			sample_QHSWWR_Wheel_TransIn = GetPhantomSample("QHSWWR_Wheel_TransIn", true);
			sample_QHSWWR_Wheel_TransOutCreditWin = GetPhantomSample("QHSWWR_Wheel_TransOutCreditWin", true);
			sample_QHSWWR_Wheel_WaitLoop = GetPhantomSample("QHSWWR_Wheel_WaitLoop", true);
			// The windup sample has its own field; it is not part of the samples_QHWRWR_Ant array
			// built below.
			sample_QHWRWR_Ant_02_Windup = GetPhantomSample("QHWRWR_Ant_02_Windup", true);
			sample_Set4_AlarmBell = GetPhantomSample("Set4_AlarmBell", true);
			// These three share a numbered pattern but are assigned one by one instead of in a
			// loop.
			samples_QHWRWR_Ant = new PhantomSample[3];
			samples_QHWRWR_Ant[0] = GetPhantomSample("QHWRWR_Ant_01", true);
			samples_QHWRWR_Ant[1] = GetPhantomSample("QHWRWR_Ant_02", true);
			samples_QHWRWR_Ant[2] = GetPhantomSample("QHWRWR_Ant_03", true);
		}

		/// <summary>
		/// mathLoader is a field of this class. assetMapCoordLoader is inherited and is loaded from
		/// the coord document named by _DOC_COORDS.
		/// </summary>
		private void SetupLoaders()
		{
			// The math loader is fetched without a key, unlike the coord loader below.
			mathLoader  = GetMathLoader();
            assetMapCoordLoader = GetCoordLoader(_DOC_COORDS);
		}

		#endregion
	}
}    
