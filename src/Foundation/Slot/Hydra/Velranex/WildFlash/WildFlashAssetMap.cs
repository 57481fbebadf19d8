/*
 * Loads the Wild Flash game's assets from an asset bundle into public fields that other game code
 * reads. These are After Effects style compositions for symbols, backgrounds, free-game, pick and
 * wheel screens, plus text-atlas textures, fonts and sound samples. InitializeAssets runs the base
 * setup first, then fetches the math loader and the coordinate loader named by _DOC_COORDS, then
 * fills the fields group by group. Every lookup uses a fixed asset name string, so an asset
 * renamed in the bundle must be renamed here too. Arrays are filled in a fixed order, and callers
 * reach entries by position.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using Com.WelmeRia.Math;
using Com.HitItRich.Mobile.RemoteConfig;

using Unity.IL2CPP.CompilerServices;
//*****************************************************************************
//	WildFlashAssetMap - Object for game specific data.
//*****************************************************************************

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildFlash
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

	public class WildFlashAssetMap : AssetMap
	{
		#region Constants

		/// <summary>
		/// Name of the coordinate document passed to GetCoordLoader in InitializeAssets.
		/// </summary>
		const string _DOC_COORDS = "WildFlash_Coords";
		const float _STANDARD_FRAMERATE = 16;

		#endregion
		//#############################################################################

		//#############################################################################
		#region Class Memebers
		//-------------------------------------------------------------------------
		// AE/Anim Comps Initilizers
		//-------------------------------------------------------------------------


		// Symbol List
		public AnimatingAEComposition[] aeComps_BaseSymbol;
		/// <summary>
		/// SetupSymbols fills both symbol arrays with 12 compositions each, indexed by where each
		/// name sits in its ID list. Only index 0 differs: the free array holds the free-game
		/// wild-lock hit where the base array holds the base wild hit.
		/// </summary>
		public AnimatingAEComposition[] aeComps_FreeSymbol;

		// Wild Flash Game AE/Anim Comps & Animators
		public MathLoader mathLoader;
		/// <summary>
		/// Each single composition below is assigned once in SetupAEComps from a name ending in
		/// _AECompData.
		/// </summary>
		public AnimatingAEComposition aeComp_Bkg;
		public AnimatingAEComposition aeComp_BG_FRM;
		public AnimatingAEComposition aeComp_FS_FRM;
		public AnimatingAEComposition aeComp_Celebrations_FiveOfAKind;

		public AnimatingAEComposition aeComp_TRN_OrangeWipe;
		/// <summary>
		/// SetupAEComps sets the loop flag on this composition right after loading it, and does the
		/// same for aeComp_Pick_PickToWin_Glow. The other compositions keep the loop setting they
		/// load with.
		/// </summary>
		public AnimatingAEComposition aeComp_FS_Press_to_Start;

		/// <summary>
		/// Separate intro compositions for the 10 and the 5 free-game asset variants.
		/// </summary>
		public AnimatingAEComposition aeComp_FS_Intro_10_FreeGames;
		public AnimatingAEComposition aeComp_FS_Intro_5_FreeGames;
		public AnimatingAEComposition aeComp_FS_Outro_IDLE;

		public AnimatingAEComposition aeComp_Info_WildFlashLogo;

		/// <summary>
		/// Four info win-stack compositions, in this order: Jackpots, 3FreeGames, LockingWilds,
		/// WinJackpot at indices 0 to 3.
		/// </summary>
		public AnimatingAEComposition[] aeComps_Info_Winstack;

		public AnimatingAEComposition aeComp_Pick_PickBox_animation;// Pick Intro Box

		public AnimatingAEComposition aeComp_Pick_PickToWin_Glow; // glow behind miniweel at pickem
		public AnimatingAEComposition aeComp_Pick_PickToWin_GreySymbol;
		public AnimatingAEComposition aeComp_Pick_PickToWin_Idle;
		public AnimatingAEComposition aeComp_Pick_PickToWin_WheelAnimation;

		public AnimatingAEComposition aeComp_Wheel_Outro_Wheeljackpot;
		public AnimatingAEComposition aeComp_Wheel;
		public AnimatingAEComposition aeComp_WheelArrow;
		/// <summary>
		/// Three wheel jackpot compositions ordered Mini, Maxi, Mega at indices 0, 1 and 2.
		/// </summary>
		public AnimatingAEComposition[] aeComps_WheelJackpot; //miniwheel

		//-------------------------------------------------------------------------
		public AnimatingAEComposition aeComp_RandomWildSymbol;
		/// <summary>
		/// The four random-wild symbol variants (plain, bonus, free hit, trigger) are each loaded
		/// from their own Sym_Random_ composition.
		/// </summary>
		public AnimatingAEComposition aeComp_RandomWildBonusSymbol;				// synmpol version
		public AnimatingAEComposition aeComp_RandomWildFreeHitSymbol;
		public AnimatingAEComposition aeComp_RandomWildTriggerSymbol;
		
		public AnimatingAEComposition aeComp_Random_Wild_Animation; //Main Idle //Free Idle
		public AnimatingAEComposition aeComp_Random_Wild_Animation_Hit; //Main and FreeHit
		public AnimatingAEComposition aeComp_Random_Wild_Frm_glow;										// he glow shining on the reel above the random wild

		/// <summary>
		/// Loaded from Sym_FS_WildLock_AECompData. This is a different composition from
		/// Sym_FS_WildLockHit_AECompData, which sits at index 0 of aeComps_FreeSymbol.
		/// </summary>
		public AnimatingAEComposition aeComp_FSWildLock;

		//-------------------------------------------------------------------------
		// Texture (Text Atlas) Initilizers
		//-------------------------------------------------------------------------
		// Wild Flash Game Textures
		public PhantomTexture texture_FreeGamesInPlay;
		/// <summary>
		/// Each texture is looked up in SetupTextures by its atlas entry name, such as
		/// Pick_credits.
		/// </summary>
		public PhantomTexture texture_PickCredits;
		public PhantomTexture texture_PickCreditsAndPick;
		public PhantomTexture texture_PickGreyMiniWheel;
		public PhantomTexture texture_WheelTallyCredits;

		//-------------------------------------------------------------------------
		// Sound Initilizers
		//-------------------------------------------------------------------------
		// Actual Phantom Sound Init
		#region Sounds

		public PhantomSample sample_AlarmBell;

		/// <summary>
		/// Three anticipation samples, Anticipation_01 to Anticipation_03 at indices 0 to 2.
		/// </summary>
		public PhantomSample[] samples_Anticipation;
		/// <summary>
		/// Nine samples, so index i holds Set3_BG_CR(i+1); for example, index 0 is Set3_BG_CR1 and
		/// index 8 is Set3_BG_CR9.
		/// </summary>
		public PhantomSample[] samples_Set3_BG_CR;
		/// <summary>
		/// Loaded from the asset named ST_BG_ReelStop1-4, whose hyphen differs from the underscore
		/// in this field's name.
		/// </summary>
		public PhantomSample sample_ST_BG_ReelStop1_4;
		public PhantomSample sample_ST_BG_ReelStop5;
		public PhantomSample sample_WF_5aK;
		public PhantomSample sample_WF_BigLightningHit_01;
		public PhantomSample sample_WF_CreditRackStop_01;
		public PhantomSample sample_WF_CreditRackSync_01;

		public PhantomSample sample_WF_FG_IntroTransition_01;
		public PhantomSample sample_WF_FG_OutroTransition_02;
		public PhantomSample sample_WF_FGLoop_01;
		public PhantomSample sample_WF_LockingWild_01;

		public PhantomSample sample_WF_Pick_Ant1;
		public PhantomSample sample_WF_Pick_Ant3;
		public PhantomSample sample_WF_Pick_CreditRack;
		public PhantomSample sample_WF_Pick_CreditRackStop;
		public PhantomSample sample_WF_Pick_Touch;
		public PhantomSample sample_WF_Pick_Wheel;

		public PhantomSample sample_WF_PickIntro;
		public PhantomSample sample_WF_PickOutro_01;
		public PhantomSample sample_WF_PickWaitLoop_01;
		public PhantomSample sample_WF_PreCog;
		public PhantomSample sample_WF_Wait_01;

		public PhantomSample sample_WF_WheelRises_01;
		public PhantomSample sample_WF_WheelSpin_02;
		public PhantomSample sample_WF_WheelSpin_Maxi;
		public PhantomSample sample_WF_WheelSpin_Mega;
		public PhantomSample sample_WF_WheelSpin_Mini;
		public PhantomSample sample_WFGameIntro;

		#endregion

		//-------------------------------------------------------------------------
		// Font and Text Pool Initilizers
		//-------------------------------------------------------------------------
		public PhantomFont font_WinstackFontLargeFG;
		/// <summary>
		/// All four win-stack fonts come from the Fonts1 source, each by a name prefix.
		/// </summary>
		public PhantomFont font_WinstackFontMediumFG;
		public PhantomFont font_WinstackSmallFontFG;
		public PhantomFont font_WinstackFontJackpot;
		#endregion
		//-------------------------------------------------------------------------


		//#############################################################################
		#region Construct / Initialization

		public WildFlashAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{

		}

		/// <summary>
		/// Base initialization runs first. The math loader and coordinate loader are stored before
		/// any Setup method runs. The Setup calls then fill the fields in this order: compositions,
		/// textures, fonts, symbols, sounds.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			mathLoader = GetMathLoader();
			// assetMapCoordLoader is inherited and is set here from the _DOC_COORDS document.
			assetMapCoordLoader = GetCoordLoader(_DOC_COORDS);

			SetupAEComps();
			SetupTextures();
			SetupFonts();
			SetupSymbols();
			SetupSounds();
		}

		/// <summary>
		/// Builds both symbol arrays in one pass. Index i of each array takes the composition named
		/// at index i of its ID list, so both lists must stay 12 long and keep the same symbol
		/// order.
		/// </summary>
		void SetupSymbols()
		{
			string[] sBaseSymbolIDList = new string[12] { "Sym_WildHit_AECompData",				//0
														"Sym_WildFlashHit_AECompData",			//1
														"Sym_Dollar_AECompData",				//2
														"Sym_Bell_AECompData",					//3
														"Sym_Cherry_AECompData",				//4
														"Sym_A_AECompData",						//5
														"Sym_K_AECompData",						//6
														"Sym_Q_AECompData",						//7
														"Sym_J_AECompData",						//8
														"Sym_10_AECompData",					//9
														"Sym_FreeGames_AECompData",				//10
														"Sym_ScatterBonus_AECompData" };		//11

			// Matches the base list except entry 0, which names the free-game wild-lock hit
			// composition.
			string[] sFreeSymbolIDist = new string[12] { "Sym_FS_WildLockHit_AECompData",		//0
														"Sym_WildFlashHit_AECompData",			//1
														"Sym_Dollar_AECompData",				//2
														"Sym_Bell_AECompData",					//3
														"Sym_Cherry_AECompData",				//4
														"Sym_A_AECompData",						//5
														"Sym_K_AECompData",						//6
														"Sym_Q_AECompData",						//7
														"Sym_J_AECompData",						//8
														"Sym_10_AECompData",					//9
														"Sym_FreeGames_AECompData",				//10
														"Sym_ScatterBonus_AECompData" };		//11

			// Both arrays are newly allocated each time this runs rather than reused.
			aeComps_BaseSymbol = new AnimatingAEComposition[12];
			aeComps_FreeSymbol = new AnimatingAEComposition[12];

			// The count 12 is written here, in both array sizes and in both list sizes, so adding
			// a symbol means changing all of them together.
			for (int i = 0; i < 12; ++i)
			{
				aeComps_BaseSymbol[i] = GetAeComposition(sBaseSymbolIDList[i]);
				aeComps_FreeSymbol[i] = GetAeComposition(sFreeSymbolIDist[i]);
			}
		}

		/// <summary>
		/// Loads every single composition first, then builds the two composition arrays from local
		/// name lists.
		/// </summary>
		void SetupAEComps()
		{

			// Wild Flash Game
			aeComp_Bkg = GetAeComposition("Bkg_AECompData");
			aeComp_BG_FRM = GetAeComposition("BG_FRM_AECompData");
			aeComp_FS_FRM = GetAeComposition("FS_FRM_AECompData");
			aeComp_Celebrations_FiveOfAKind = GetAeComposition("Celebrations_FiveOfAKind_AECompData");

			aeComp_TRN_OrangeWipe = GetAeComposition("TRN_OrangeWipe_AECompData");
			aeComp_FS_Press_to_Start = GetAeComposition("FS_Press_to_Start_AECompData");
			// Looping is set immediately after the lookup, so any code reading this field
			// afterwards gets the looping composition.
			aeComp_FS_Press_to_Start.SetLoopFlag(true);

			aeComp_FS_Intro_10_FreeGames = GetAeComposition("FS_Intro_10_FreeGames_AECompData");
			aeComp_FS_Intro_5_FreeGames = GetAeComposition("FS_Intro_5_FreeGames_AECompData");
			aeComp_FS_Outro_IDLE = GetAeComposition("FS_Outro_IDLE_AECompData");

			aeComp_Pick_PickBox_animation = GetAeComposition("Pick_PickBox_animation_AECompData");
			aeComp_Pick_PickToWin_Glow = GetAeComposition("Pick_PickToWin_Glow_AECompData");
			aeComp_Pick_PickToWin_Glow.SetLoopFlag(true);
			aeComp_Pick_PickToWin_GreySymbol = GetAeComposition("Pick_PickToWin_GreySymbol_AECompData");
			aeComp_Pick_PickToWin_Idle = GetAeComposition("Pick_PickToWin_Idle_AECompData");
			aeComp_Pick_PickToWin_WheelAnimation = GetAeComposition("Pick_PickToWin_WheelAnimation_AECompData");

			aeComp_Wheel_Outro_Wheeljackpot = GetAeComposition("Wheel_Outro_WheelJackpot_AECompData");
			aeComp_Wheel = GetAeComposition("Wheel_AECompData");
			aeComp_WheelArrow = GetAeComposition("Wheel_Arrow_AECompData");

			aeComp_RandomWildSymbol = GetAeComposition("Sym_Random_Wild_AECompData");
			aeComp_RandomWildTriggerSymbol = GetAeComposition("Sym_Random_Wild_Trigger_AECompData");
			aeComp_RandomWildBonusSymbol = GetAeComposition("Sym_Random_WildBonus_AECompData");
			aeComp_RandomWildFreeHitSymbol = GetAeComposition("Sym_Random_WildFreeHit_AECompData");

			aeComp_Random_Wild_Animation = GetAeComposition("Random_Wild_Animation_AECompData");
			aeComp_Random_Wild_Animation_Hit = GetAeComposition("Random_Wild_Animation_Hit_AECompData");
			aeComp_Random_Wild_Frm_glow = GetAeComposition("Random_Wild_Frm_glow_AECompData");

			aeComp_FSWildLock = GetAeComposition("Sym_FS_WildLock_AECompData");

			// Info
			aeComp_Info_WildFlashLogo = GetAeComposition("Info_WildFlashLogo_AECompData");
			{
				{
					// The array is sized from this name list, so adding a name here extends
					// aeComps_Info_Winstack with no other change.
					string[] sAEnames = new string[4] { "Info_Winstack_Jackpots_AECompData",
														"Info_Winstack_3FreeGames_AECompData",
														"Info_Winstack_LockingWilds_AECompData",
														"Info_Winstack_WinJackpot_AECompData" };

					aeComps_Info_Winstack = new AnimatingAEComposition[sAEnames.Length];
					for (int i = 0; i < sAEnames.Length; ++i)
					{
						aeComps_Info_Winstack[i] = GetAeComposition(sAEnames[i]);
					}
				}
			} //End Info

			{
				// Order here fixes the indices of aeComps_WheelJackpot: 0 Mini, 1 Maxi, 2 Mega.
				string[] sAEnames = new string[3] { "Wheel_Jackpot_Mini_AECompData", "Wheel_Jackpot_Maxi_AECompData", "Wheel_Jackpot_Mega_AECompData" };

				aeComps_WheelJackpot = new AnimatingAEComposition[sAEnames.Length];
				for (int i = 0; i < sAEnames.Length; ++i)
				{
					aeComps_WheelJackpot[i] = GetAeComposition(sAEnames[i]);
				}
			}

		} //End SetupAEComps

		//-------------------------------------------------------------------------
		// Texture (Text Atlas) Initilizers
		//-------------------------------------------------------------------------
		void SetupTextures()
		{
			// Wild Flash Game Textures
			texture_FreeGamesInPlay = GetPhantomTextureFromJSON("Info_FreeGames");
			// The texture names are atlas entry names and do not always match the field names, for
			// example Pick_Miniwheel_01 for texture_PickGreyMiniWheel.
			texture_PickCredits = GetPhantomTextureFromJSON("Pick_credits");
			texture_PickCreditsAndPick = GetPhantomTextureFromJSON("Pick_credits_pick");
			texture_PickGreyMiniWheel = GetPhantomTextureFromJSON("Pick_Miniwheel_01");
			texture_WheelTallyCredits = GetPhantomTextureFromJSON("WheelTally_credits");
		}

		//-------------------------------------------------------------------------
		// Font and Text Pool Initilizers
		//-------------------------------------------------------------------------
		void SetupFonts()
		{
			// Each font is looked up in Fonts1 by a prefix ending in an underscore.
			font_WinstackFontLargeFG = GetPhantomFont("Fonts1", "WinstackFontLargeFG_");
			font_WinstackFontMediumFG = GetPhantomFont("Fonts1", "WinstackFontMediumFG_");
			font_WinstackSmallFontFG = GetPhantomFont("Fonts1", "WinstackSmallFontFG_");
			font_WinstackFontJackpot = GetPhantomFont("Fonts1", "WinstackFontJackpot_");
		}

		//-------------------------------------------------------------------------
		// Sound Initilizers
		//-------------------------------------------------------------------------
		void SetupSounds()
		{
			// Single samples are loaded by name first, then the two sample arrays are built from
			// local name lists.
			sample_AlarmBell = GetPhantomSample("AlarmBell");
			sample_ST_BG_ReelStop1_4 = GetPhantomSample("ST_BG_ReelStop1-4");
			sample_ST_BG_ReelStop5 = GetPhantomSample("ST_BG_ReelStop5");
			sample_WF_5aK = GetPhantomSample("WF_5aK");
			sample_WF_BigLightningHit_01 = GetPhantomSample("WF_BigLightningHit_01");
			sample_WF_CreditRackStop_01 = GetPhantomSample("WF_CreditRackStop_01");
			sample_WF_CreditRackSync_01 = GetPhantomSample("WF_CreditRackSync_01");

			sample_WF_FG_IntroTransition_01 = GetPhantomSample("WF_FG_IntroTransition_01");
			sample_WF_FG_OutroTransition_02 = GetPhantomSample("WF_FG_OutroTransition_02");
			sample_WF_FGLoop_01 = GetPhantomSample("WF_FGLoop_01");
			sample_WF_LockingWild_01 = GetPhantomSample("WF_LockingWild_01");

			sample_WF_Pick_Ant1 = GetPhantomSample("WF_Pick_Ant1");
			sample_WF_Pick_Ant3 = GetPhantomSample("WF_Pick_Ant3");
			sample_WF_Pick_CreditRack = GetPhantomSample("WF_Pick_CreditRack");
			sample_WF_Pick_CreditRackStop = GetPhantomSample("WF_Pick_CreditRackStop");
			sample_WF_Pick_Touch = GetPhantomSample("WF_Pick_Touch");
			sample_WF_Pick_Wheel = GetPhantomSample("WF_Pick_Wheel");

			sample_WF_PickIntro = GetPhantomSample("WF_PickIntro");
			sample_WF_PickOutro_01 = GetPhantomSample("WF_PickOutro_01");
			sample_WF_PickWaitLoop_01 = GetPhantomSample("WF_PickWaitLoop_01");
			sample_WF_PreCog = GetPhantomSample("WF_PreCog");
			sample_WF_Wait_01 = GetPhantomSample("WF_Wait_01");

			sample_WF_WheelRises_01 = GetPhantomSample("WF_WheelRises_01");
			sample_WF_WheelSpin_02 = GetPhantomSample("WF_WheelSpin_02");
			sample_WF_WheelSpin_Maxi = GetPhantomSample("WF_WheelSpin_Maxi");
			sample_WF_WheelSpin_Mega = GetPhantomSample("WF_WheelSpin_Mega");
			sample_WF_WheelSpin_Mini = GetPhantomSample("WF_WheelSpin_Mini");


			sample_WFGameIntro = GetPhantomSample("WFGameIntro");

			{
				// This array's length follows the name list, unlike the fixed-size symbol arrays.
				string[] sAEnames = new string[9] {"Set3_BG_CR1", "Set3_BG_CR2","Set3_BG_CR3","Set3_BG_CR4","Set3_BG_CR5","Set3_BG_CR6","Set3_BG_CR7","Set3_BG_CR8","Set3_BG_CR9"};
				samples_Set3_BG_CR = new PhantomSample[sAEnames.Length];
				for (int i = 0; i < sAEnames.Length; ++i)
				{
					samples_Set3_BG_CR[i] = GetPhantomSample(sAEnames[i]);
				}
			}
			{
				string[] sAEnames = new string[3] { "Anticipation_01", "Anticipation_02","Anticipation_03" };
				samples_Anticipation = new PhantomSample[sAEnames.Length];
				// The loop bound reads the sample array's length, which equals the name list's
				// length because the array was sized from it.
				for (int i = 0; i < samples_Anticipation.Length; ++i)
				{
					samples_Anticipation[i] = GetPhantomSample(sAEnames[i]);
				}
			}
		}
		#endregion
		//#############################################################################
	}
}
