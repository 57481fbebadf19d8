/*
 * Loads this game's animations, textures, fonts, particle systems, tile maps and sounds from an
 * asset bundle into public fields that the rest of the game reads. The constructor only hands the
 * bundle and stage size to the base class. InitializeAssets, an override, allocates the arrays,
 * fills each slot by asset name, marks the looping animations, and calls InitSounds last. Several
 * arrays hold one entry per jackpot tier, with Grand at index 1 down to Mini at index 4. Because
 * fields are filled in place, other code must read them only after InitializeAssets has run.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.JackpotVaultFineDiamonds
{
	/// <summary>
	/// These IL2CPP options stop the generated code from emitting divide-by-zero, null and
	/// array-bounds checks for this class, so every index used below must stay inside the sizes
	/// allocated in InitializeAssets.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class JackpotVaultFineDiamondsAssetMap : AssetMap
	{
		/// <summary>
		/// Sample names that InitSounds passes to GetPhantomSample.
		/// </summary>
		const string STR_JVFD_REEL_STOP = "reel_stop";
		const string STR_JVFD_JACKPOT_VAULT_FEATURE_INTRO = "music_vault_feature_intro";
		const string STR_JVFD_JACKPOT_VAULT_FEATURE_LOOP = "music_vault_feature_loop";
		const string STR_JVFD_GRAND_JACKPOT = "music_jackpot_grand";
		const string STR_JVFD_MAJOR_JACKPOT = "music_jackpot_major";
		const string STR_JVFD_MINIOR_JACKPOT = "music_jackpot_minor";
		const string STR_JVFD_MINI_JACKPOT = "music_jackpot_mini";
		const string STR_JVFD_GAME_INTRO = "JV_GameIntro";
		const string STR_JVFD_VAULT_OPEN = "fx_vault_open";
		const string STR_JVFD_VAULT_LAND = "fx_vault_land";
		const string STR_JVFD_JACKPOT_REVEAL = "fx_reveal_jackpot";
		const string STR_JVFD_REVEAL_CREDIT = "fx_reveal_credit";
		const string STR_JVFD_FREE_GAME_INTRO = "freegames_feature";
		const string STR_JVFD_FEATURES_TRIGGER = "feature_trigger";

		
		public PhantomSample pSample_ReelStop;
		public PhantomSample pSample_JackpotVaultFeatureIntro;
		public PhantomSample pSample_JackpotVaultFeatureLoop;
		/// <summary>
		/// Holds one music sample per jackpot tier: Grand at 1, Major at 2, Minor at 3 and Mini at
		/// 4.
		/// </summary>
		public PhantomSample[] pSample_Jackpot;
		public PhantomSample pSample_GameIntro;
		/// <summary>
		/// Holds five entries, each loaded from the same vault-open name.
		/// </summary>
		public PhantomSample[] pSample_VaultOpen;
		public PhantomSample pSample_JackpotReveal;
		public PhantomSample pSample_RevealCredit;
		public PhantomSample pSample_FreeGameFeature;
		public PhantomSample pSample_FeatureTrigger;
		/// <summary>
		/// Holds eighteen bangup samples, in the same order as STR_JVFD_BANGUPS.
		/// </summary>
		public PhantomSample[] pSamples_Bangups;
		public PhantomSample[] pSamples_Scatterplusvault;
		public PhantomSample[] pSamples_Scatters;
		public PhantomSample[] pSamples_Multipliers;
		/// <summary>
		/// These name arrays are indexed in step with the sample arrays. InitSounds loops a fixed 5
		/// times over the first three and 18 times over the bangup names, so the arrays need at
		/// least that many entries.
		/// </summary>
		string[] STR_JVFD_SCATTER_PLUS_VAULT = { "fx_scatter_plus_vault_1", "fx_scatter_plus_vault_2", "fx_scatter_plus_vault_3", "fx_scatter_plus_vault_4", "fx_scatter_plus_vault_5" };
		string[] STR_JVFD_SCATTERS = { "fx_scatter_1", "fx_scatter_2", "fx_scatter_3", "fx_scatter_4", "fx_scatter_5" };
		string[] STR_JVFD_MULTIPLIERS = { "fx_multiplier_1", "fx_multiplier_2", "fx_multiplier_3", "fx_multiplier_4", "fx_multiplier_5" };
		string[] STR_JVFD_BANGUPS = { "wina", "winb", "win1", "win2", "win3", "win4", "win5", "win6", "win7", "win8", "win9", "win10", "win11", "win12", "win13", "win14", "win15", "win16" };
		public PhantomSample[] pSample_VaultLand;

		public CoordLoader pCoords_JackpotVault;
		public MathLoader pMathLoader_JackpotVault;

		public AnimatingAEComposition aeComp_ReelPlate;
		public AnimatingAEComposition aeComp_ReelFrame;
		public AnimatingAEComposition aeComp_FreeGameIntro;
		public AnimatingAEComposition aeComp_FreeGameIntro_Loop;
		public AnimatingAEComposition aeComp_Multiplier_Landing;
		public AnimatingAEComposition aeComp_VaultFeatureIntro_Bkg;
		public AnimatingAEComposition aeComp_Symbol_Scatter;
		public AnimatingAEComposition[] aeComp_Multiplier_Loop;
		public AnimatingAEComposition aeComp_Select_Trigger;
		public AnimatingAEComposition aeComp_Select_Loop;
		public AnimatingAEComposition[] aeComp_IdleBrickLoop;
		public AnimatingAEComposition[] ae_JackpotReveals;
		public AnimatingAEComposition[] ae_JackpotRevealsPrize;
		public AnimatingAEComposition[] ae_JackpotRevealsPrizeLoop;
		public AnimatingAEComposition[] ae_JackpotRevealLoop;
		public AnimatingAEComposition aeComp_JackpotTrigger;
		public AnimatingAEComposition aeComp_CreditTrigger;
		public AnimatingAEComposition aeComp_Symbol_WildNoWin;
		public AnimatingAEComposition aeComp_Symbol_WildTrigger;
		public AnimatingAEComposition aeComp_Symbol_WildOpen;
		public AnimatingAEComposition[] aeComp_Symbol_WildLanding;

		public AnimatingTileMap[] pAnimTilemaps_Main;
		public PhantomTileMap pTileMap_EmptyPayingSymbols;
		public PhantomTileMap[] pTilemaps_MainStaticSymbols;
		/// <summary>
		/// A 2 by 2 grid of meter textures: [0,0] Grand, [1,0] Major, [0,1] Minor and [1,1] Mini.
		/// </summary>
		public PhantomTexture[,] pTextures_JackpotVaultMeter;
		public PhantomTexture pTextures_JackpotVaultLogo;
		public PhantomTexture pTextures_BonusRealInPlay;
		public PhantomTexture pTextures_Reel;
		public PhantomTexture pTextures_FGOutro;
		public PhantomTexture pTextures_FGBonusSymbols;
		public PhantomTexture pTextures_WhiteTransition;
		public PhantomTexture pTextures_BlackTint;
		public PhantomTexture pTextures_IdleBricks;
		public PhantomTexture pTextures_SelectSymbols;
		/// <summary>
		/// Three entries, all loaded from the same texture name.
		/// </summary>
		public PhantomTexture[] pTextures_ChanceIndicator;
		/// <summary>
		/// Unpicked brick textures: indices 0, 1 and 5 are Mini, 2 is Minor, 3 is Major and 4 is
		/// Grand.
		/// </summary>
		public PhantomTexture[] pTextures_Unselected;
		public PhantomTexture[] pTextures_PrizeMeter;

		public PhantomFont pFont_Progressive;
		public PhantomFont pFont_FGOutroTally;
		public PhantomFont pFont_JackpotTally;
		public PhantomFont pFont_JackpotTallyPicked;
		public PhantomFont pFont_JackpotTallyUnPicked;


		public PhantomParticleSystem pParticle_FG_Intro;
		public PhantomParticleSystem pParticle_JackpotTrigger;
		public PhantomParticleSystem pParticle_CreditTrigger;
		public PhantomParticleSystem[] pParticle_JackpotReveals;
		public PhantomParticleSystem[] pParticle_SymScatter_loop;
		public PhantomParticleSystem[] pParticle_Symbol_WildLoop;
		public PhantomParticleSystem pParticle_Symbol_WildTrigger;
		public PhantomParticleSystem pParticle_Symbol_WildOpen;
		public PhantomParticleSystem[] pParticle_Symbol_WildLanding;


		public JackpotVaultFineDiamondsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			:
		base(pBundle, stageWidth, stageHeight, true)
		{
		}
		
		/// <summary>
		/// Loads the assets in a fixed order. Arrays are allocated first so that the indexed
		/// assignments below have slots to write into. Coordinates and math come next, then
		/// compositions, textures, fonts, particles and tile maps. Sounds are loaded last through
		/// InitSounds.
		/// </summary>
		protected override void InitializeAssets()
		{
			int i;

			//==================================================tilemaps==========================================
			pTilemaps_MainStaticSymbols = new PhantomTileMap[14];
			// This array and the two around it are sized 14 to match the symbol name table. The
			// tile map loop runs to mainStaticSymbols.Length, so all three sizes must change
			// together.
			pAnimTilemaps_Main = new AnimatingTileMap[14];
			string[] mainStaticSymbols = new string[14];

			
			aeComp_Multiplier_Loop = new AnimatingAEComposition[5];
			aeComp_IdleBrickLoop = new AnimatingAEComposition[6];
			ae_JackpotReveals = new AnimatingAEComposition[5];
			ae_JackpotRevealsPrize = new AnimatingAEComposition[5] ;
			ae_JackpotRevealsPrizeLoop = new AnimatingAEComposition[5] ;
			ae_JackpotRevealLoop = new AnimatingAEComposition[5] ;
			aeComp_Symbol_WildLanding = new AnimatingAEComposition[15];
			pParticle_JackpotReveals = new PhantomParticleSystem[5];
			pParticle_SymScatter_loop = new PhantomParticleSystem[15];
			pParticle_Symbol_WildLoop = new PhantomParticleSystem[15];
			pParticle_Symbol_WildLanding = new PhantomParticleSystem[15];
			// Tier meter grid; see the index layout at the field declaration.
			pTextures_JackpotVaultMeter = new PhantomTexture[2, 2];
			pTextures_ChanceIndicator = new PhantomTexture[3];
			pTextures_Unselected = new PhantomTexture[6]; 
			pTextures_PrizeMeter = new PhantomTexture[5] ;

			// The coordinate loader is fetched by name; the math loader takes no name.
			pCoords_JackpotVault = GetCoordLoader("JackpotVaultFineDiamonds_Coords");
			pMathLoader_JackpotVault = GetMathLoader();
			
			
			aeComp_ReelPlate = GetAeComposition("Background_BaseGame_FreeGame_AECompData");
			aeComp_ReelFrame = GetAeComposition("Reelframe_BaseGame_FreeGame_AECompData");
			aeComp_FreeGameIntro = GetAeComposition("FreeGame_Intro_Popup_Land_AECompData");
			aeComp_FreeGameIntro_Loop = GetAeComposition("FreeGame_Intro_Popup_loop_AECompData");
			// Looping variants get SetLoopFlag(true); the land compositions above are left as
			// loaded.
			aeComp_FreeGameIntro_Loop.SetLoopFlag(true);
			aeComp_Multiplier_Landing = GetAeComposition("Multiplier_LandingAnim_AECompData");
			aeComp_VaultFeatureIntro_Bkg = GetAeComposition("Background_JackpotVault_AECompData");
			aeComp_Symbol_WildNoWin = GetAeComposition("Wild_SymAnim_NoWin_AECompData");
			aeComp_Symbol_WildOpen = GetAeComposition("Wild_SymAnim_Open_AECompData");
			aeComp_Symbol_WildTrigger = GetAeComposition("Wild_SymAnim_Trigger_AECompData");
			// Fills six idle gold-stack compositions from the same name, fetching each one
			// separately, and sets each to loop.
			for (i = 0; i < 6;i++)
			{
				aeComp_IdleBrickLoop[i]=GetAeComposition("JackpotVaultFeature_GoldStack_Loop_AECompData");
				aeComp_IdleBrickLoop[i].SetLoopFlag(true);
			}

			//jackpot
			aeComp_JackpotTrigger = GetAeComposition("JackpotVaultFeature_Trigger_AECompData");
			// The trigger is explicitly set to play once, unlike the select loop below.
			aeComp_JackpotTrigger.SetLoopFlag(false);
			aeComp_CreditTrigger = GetAeComposition("JackpotVaultFeature_Credit_trigger_AECompData");
			//select a symbol
			aeComp_Select_Loop = GetAeComposition("JackpotVaultFeature_SelectaSym_Anim_loop_AECompData");
			aeComp_Select_Loop.SetLoopFlag(true);
			aeComp_Select_Trigger = GetAeComposition("JackpotVaultFeature_SelectaSym_Anim_trigger_AECompData");

			//===============================multipliers==========================================
			aeComp_Multiplier_Loop[0] = GetAeComposition("Multiplier_X2_LoopAnim_AECompData");
			aeComp_Multiplier_Loop[0].SetLoopFlag(true);
			aeComp_Multiplier_Loop[1] = GetAeComposition("Multiplier_X3_LoopAnim_AECompData");
			aeComp_Multiplier_Loop[1].SetLoopFlag(true);
			aeComp_Multiplier_Loop[2] = GetAeComposition("Multiplier_X4_LoopAnim_AECompData");
			aeComp_Multiplier_Loop[2].SetLoopFlag(true);
			aeComp_Multiplier_Loop[3] = GetAeComposition("Multiplier_X5_LoopAnim_AECompData");
			aeComp_Multiplier_Loop[3].SetLoopFlag(true);
			aeComp_Multiplier_Loop[4] = GetAeComposition("Multiplier_X6_LoopAnim_AECompData");
			aeComp_Multiplier_Loop[4].SetLoopFlag(true);

			// Only indices 1 to 4 are assigned, Grand at 1 down to Mini at 4. This is the same
			// tier order used by the prize, prize-loop, reveal-loop, prize-meter and jackpot
			// sample arrays.
			ae_JackpotReveals[4] = GetAeComposition("JackpotVaultFeature_Mini_Reveal_AECompData");
			ae_JackpotReveals[3] = GetAeComposition("JackpotVaultFeature_Minor_Reveal_AECompData");
			ae_JackpotReveals[2] = GetAeComposition("JackpotVaultFeature_Major_Reveal_AECompData");
			ae_JackpotReveals[1] = GetAeComposition("JackpotVaultFeature_Grand_reveal_AECompData");

			ae_JackpotRevealsPrize[4] = GetAeComposition("JackpotFeatureTally_Mini_Landing_AECompData");
			ae_JackpotRevealsPrize[3] = GetAeComposition("JackpotFeatureTally_Minor_Landing_AECompData");
			ae_JackpotRevealsPrize[2] = GetAeComposition("JackpotFeatureTally_Major_Landing_AECompData");
			ae_JackpotRevealsPrize[1] = GetAeComposition("JackpotFeatureTally_Grand_Landing_AECompData");
			
			ae_JackpotRevealsPrizeLoop[4] = GetAeComposition("JackpotFeatureTally_Mini_Loop_AECompData");
			ae_JackpotRevealsPrizeLoop[4].SetLoopFlag(true);
			ae_JackpotRevealsPrizeLoop[3] = GetAeComposition("JackpotFeatureTally_Minor_Loop_AECompData");
			ae_JackpotRevealsPrizeLoop[3].SetLoopFlag(true);
			ae_JackpotRevealsPrizeLoop[2] = GetAeComposition("JackpotFeatureTally_Major_Loop_AECompData");
			ae_JackpotRevealsPrizeLoop[2].SetLoopFlag(true);
			ae_JackpotRevealsPrizeLoop[1] = GetAeComposition("JackpotFeatureTally_Grand_Loop_AECompData");
			ae_JackpotRevealsPrizeLoop[1].SetLoopFlag(true);

			pTextures_PrizeMeter[4] = GetPhantomTextureFromJSON("JackpotTally_PopupMiniMeter");
			pTextures_PrizeMeter[3] = GetPhantomTextureFromJSON("JackpotTally_PopupMinorMeter");
			pTextures_PrizeMeter[2] = GetPhantomTextureFromJSON("JackpotTally_PopupMajorMeter");
			pTextures_PrizeMeter[1] = GetPhantomTextureFromJSON("JackpotTally_PopupGrandMeter");

			
			ae_JackpotRevealLoop[4] = GetAeComposition("JackpotVaultFeature_Mini_Loop_AECompData");
			ae_JackpotRevealLoop[4].SetLoopFlag(true);
			ae_JackpotRevealLoop[3] = GetAeComposition("JackpotVaultFeature_Minor_Loop_AECompData");
			ae_JackpotRevealLoop[3].SetLoopFlag(true);
			ae_JackpotRevealLoop[2] = GetAeComposition("JackpotVaultFeature_Major_Loop_AECompData");
			ae_JackpotRevealLoop[2].SetLoopFlag(true);
			ae_JackpotRevealLoop[1] = GetAeComposition("JackpotVaultFeature_Grand_Loop_AECompData");
			ae_JackpotRevealLoop[1].SetLoopFlag(true);
			


			aeComp_Symbol_Scatter = GetAeComposition("Bunus_Sym_Anim_Loop_AECompData");
			// The scatter composition animates its attached layers together and loops.
			aeComp_Symbol_Scatter.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Symbol_Scatter.SetLoopFlag(true);

			//JackpotVaultMeter
			pTextures_JackpotVaultMeter[0, 0] = GetPhantomTextureFromJSON("Grand_jackpot_meter");
			pTextures_JackpotVaultMeter[1, 0] = GetPhantomTextureFromJSON("Major_jackpot_meter");
			pTextures_JackpotVaultMeter[0, 1] = GetPhantomTextureFromJSON("Minor_jackpot_meter");
			pTextures_JackpotVaultMeter[1, 1] = GetPhantomTextureFromJSON("Mini_jackpot_meter");


			// All fonts come from the same "Fonts1" source and are selected by glyph name prefix.
			pFont_Progressive = GetPhantomFont("Fonts1", "JackpotMeter_Font_");
			pFont_FGOutroTally = GetPhantomFont("Fonts1", "FreeGame_OutroFont_");
			pFont_JackpotTally = GetPhantomFont("Fonts1", "Jackpot_tally_");
			pFont_JackpotTallyPicked = GetPhantomFont("Fonts1", "Jackpot_Tally_Picked_");
			pFont_JackpotTallyUnPicked = GetPhantomFont("Fonts1", "Jackpot_Tally_Unpicked_");

			pParticle_FG_Intro = GetParticleSystem("FSPopup_Star");
			// The credit and jackpot trigger fields are both fetched by the same particle name.
			pParticle_CreditTrigger = GetParticleSystem("jackpot_Trigger");
			pParticle_JackpotTrigger = GetParticleSystem("jackpot_Trigger");
			
			pParticle_Symbol_WildOpen = GetParticleSystem("Wild_Sym_Open");
			pParticle_Symbol_WildTrigger = GetParticleSystem("Wild_Sym_Trigger");

			

			// Fills slots 0 to 4 of the fifteen-entry wild, scatter and landing arrays, and all
			// five reveal slots. Only the scatter particle is cloned. The scatter, wild loop and
			// reveal particles are set to loop, while the wild landing particles and compositions
			// are not.
			for (i = 0; i < 5; i++)
			{
				pParticle_SymScatter_loop[i] = GetParticleSystem("Bonus_Sym_Particle").Clone();
				pParticle_SymScatter_loop[i].SetLoopFlag(true);
				pParticle_Symbol_WildLoop[i] = GetParticleSystem("Wild_Sym_Loop");
				pParticle_Symbol_WildLoop[i].SetLoopFlag(true);
				pParticle_Symbol_WildLanding[i] = GetParticleSystem("Wild_Sym_Landing");
				pParticle_JackpotReveals[i]=GetParticleSystem("JackpotReveal_ParticleV3");
				pParticle_JackpotReveals[i].SetLoopFlag(true);
				aeComp_Symbol_WildLanding[i] = GetAeComposition("Wild_SymAnim_Landing_AECompData");
			}


			pTextures_JackpotVaultLogo = GetPhantomTextureFromJSON("BG_Logo_Infotext"); 
			pTextures_BonusRealInPlay = GetPhantomTextureFromJSON("FG_BonusReels_InfoTxt");
			pTextures_Reel = GetPhantomTextureFromJSON("BG_Sym_Line");
			pTextures_FGOutro = GetPhantomTextureFromJSON("TotalBonusCredits_Popup");
			pTextures_FGBonusSymbols = GetPhantomTextureFromJSON("BG_Sym_Bonus");
			pTextures_WhiteTransition = GetPhantomTextureFromJSON("Feature_TransitionWhite");
			pTextures_BlackTint = GetPhantomTextureFromJSON("Feature_TransitionBlack");
			pTextures_IdleBricks = GetPhantomTextureFromJSON("JackpotGoldSym");
			pTextures_SelectSymbols = GetPhantomTextureFromJSON("select_a_popup");
			// Each of the three chance indicators is fetched by the same texture name.
			for (i = 0; i < 3; i++)
			{
				pTextures_ChanceIndicator[i] = GetPhantomTextureFromJSON("Chance_indicator");
			}

			// Mini appears at 0, 1 and 5. Minor, Major and Grand sit at 2, 3 and 4.
			pTextures_Unselected[0] = GetPhantomTextureFromJSON("MiniGoldbrick_Unpicked");
			pTextures_Unselected[1] = GetPhantomTextureFromJSON("MiniGoldbrick_Unpicked");
			pTextures_Unselected[2] = GetPhantomTextureFromJSON("MinorGoldbrick_Unpicked");
			pTextures_Unselected[3] = GetPhantomTextureFromJSON("MajorGoldbrick_Unpicked");
			pTextures_Unselected[4] = GetPhantomTextureFromJSON("GrandGoldbrick_Unpicked");
			pTextures_Unselected[5] = GetPhantomTextureFromJSON("MiniGoldbrick_Unpicked");


			
			// Symbol index layout: 0 is the wild, 1 to 11 are A to K, and both 12 and 13 use the
			// bonus art.
			mainStaticSymbols[0] = "BG_Sym_Wild";
			mainStaticSymbols[1] = "BG_Sym_A";
			mainStaticSymbols[2] = "BG_Sym_B";
			mainStaticSymbols[3] = "BG_Sym_C";
			mainStaticSymbols[4] = "BG_Sym_D";
			mainStaticSymbols[5] = "BG_Sym_E";
			mainStaticSymbols[6] = "BG_Sym_F";
			mainStaticSymbols[7] = "BG_Sym_G";
			mainStaticSymbols[8] = "BG_Sym_H";
			mainStaticSymbols[9] = "BG_Sym_I";
			mainStaticSymbols[10] = "BG_Sym_J";
			mainStaticSymbols[11] = "BG_Sym_K";
			mainStaticSymbols[12] = "BG_Sym_Bonus";
			mainStaticSymbols[13] = "BG_Sym_Bonus";
			


			// Each animated tile map wraps the static tile map at the same index, so both arrays
			// line up by symbol index.
			for (i = 0; i < mainStaticSymbols.Length; i++)
			{
				pTilemaps_MainStaticSymbols[i] = GetPhantomTileMap(mainStaticSymbols[i]);
				pAnimTilemaps_Main[i] = new AnimatingTileMap(pTilemaps_MainStaticSymbols[i], null, 0, 0, 0, 16.0f);
			}
			

			// Fourteen entries, one per symbol slot, all using the same reel art.
			string[] emptyPayingSymbols = { "Reel_01", "Reel_01", "Reel_01", "Reel_01", "Reel_01", "Reel_01", "Reel_01", "Reel_01", "Reel_01", "Reel_01", "Reel_01", "Reel_01", "Reel_01", "Reel_01" };

			pTileMap_EmptyPayingSymbols = GetPhantomTileMap(emptyPayingSymbols);
			// Called last, after every visual asset is loaded.
			InitSounds();
		}

		/// <summary>
		/// Allocates the sample arrays, then loads each sample by name, always passing true as the
		/// second argument.
		/// </summary>
		void InitSounds()
		{
			int i;

			pSamples_Bangups = new PhantomSample[18];
			pSamples_Scatterplusvault = new PhantomSample[5];
			pSamples_Scatters = new PhantomSample[5];
			pSamples_Multipliers = new PhantomSample[5];
			pSample_VaultLand = new PhantomSample[5];
			pSample_VaultOpen = new PhantomSample[5];
			pSample_Jackpot = new PhantomSample[5];

			pSample_ReelStop = GetPhantomSample(STR_JVFD_REEL_STOP, true);
			pSample_JackpotVaultFeatureIntro = GetPhantomSample(STR_JVFD_JACKPOT_VAULT_FEATURE_INTRO, true);
			pSample_JackpotVaultFeatureLoop = GetPhantomSample(STR_JVFD_JACKPOT_VAULT_FEATURE_LOOP, true);
			pSample_GameIntro = GetPhantomSample(STR_JVFD_GAME_INTRO, true);
			// Tier order matches the visual arrays, with Mini at 4 and Grand at 1. Index 0 is left
			// unassigned.
			pSample_Jackpot[4] = GetPhantomSample(STR_JVFD_MINI_JACKPOT, true);
			pSample_Jackpot[3] = GetPhantomSample(STR_JVFD_MINIOR_JACKPOT, true);
			pSample_Jackpot[2] = GetPhantomSample(STR_JVFD_MAJOR_JACKPOT, true);
			pSample_Jackpot[1] = GetPhantomSample(STR_JVFD_GRAND_JACKPOT, true);
			for (i = 0; i < 5; i++)
			{
				pSample_VaultOpen[i] = GetPhantomSample(STR_JVFD_VAULT_OPEN, true);

			}

			pSample_JackpotReveal = GetPhantomSample(STR_JVFD_JACKPOT_REVEAL, true);
			pSample_RevealCredit = GetPhantomSample(STR_JVFD_REVEAL_CREDIT, true);
			pSample_FreeGameFeature = GetPhantomSample(STR_JVFD_FREE_GAME_INTRO, true);
			pSample_FeatureTrigger = GetPhantomSample(STR_JVFD_FEATURES_TRIGGER, true);
			// Loads the scatter-plus-vault, scatter and multiplier samples by index from their
			// name arrays. The five vault-land entries all share one name.
			for (i = 0; i < 5; i++)
			{
				pSamples_Scatterplusvault[i] = GetPhantomSample(STR_JVFD_SCATTER_PLUS_VAULT[i], true);
				pSamples_Scatters[i] = GetPhantomSample(STR_JVFD_SCATTERS[i], true);
				pSamples_Multipliers[i] = GetPhantomSample(STR_JVFD_MULTIPLIERS[i], true);
				pSample_VaultLand[i] = GetPhantomSample(STR_JVFD_VAULT_LAND, true);
			}
			// The order follows STR_JVFD_BANGUPS: index 0 is "wina", 1 is "winb", and 2 through 17
			// are "win1" to "win16".
			for (i = 0; i < 18; i++)
			{
				pSamples_Bangups[i] = GetPhantomSample(STR_JVFD_BANGUPS[i], true);

			}
		}
	}
}
