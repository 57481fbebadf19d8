/*
 * Loads every animation composition, sound sample and particle system the game uses from the asset
 * bundle by string ID, and stores each in a public field. InitializeAssets is the single entry
 * point: it runs the base setup, takes the math loader and a coordinate loader for the _DOC_COORDS
 * document, then fills compositions, symbol compositions, sounds and particles in that order.
 * Single items go into named fields. Grouped items, namely the symbol art, the info banners and
 * the BG_Ant sound set, are built from ID arrays, so each array's order matches its ID list. In
 * this class the fields get their values only from InitializeAssets.
 */
using System;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;
#pragma warning disable 649

namespace RENNOTIA.Foundation.Slot.Hydra.ActionBank.ActionBankBlackGoldOnTheDouble
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ActionBankBlackGoldOnTheDoubleAssetMap : AssetMap
	{

		#region Constants
		// Document IDs
		private const string _DOC_COORDS = "ActionBankBlackGold_UNITY_Coords";
		#endregion

		#region AE Compositions

		/// <summary>
		/// Indexed by position in the ID list built in SetupSymbols, which has 12 entries. Entries
		/// 9 and 11 stay null because their IDs are empty, so code that reads this array must allow
		/// null there. Any index of 12 or more is outside the array.
		/// </summary>
		public AnimatingAEComposition[] aeComps_Symbol;
		/// <summary>
		/// Set in InitializeAssets from the base class's GetMathLoader. It is held here as a public
		/// field.
		/// </summary>
		public MathLoader mathLoader;
		public AnimatingAEComposition aeComp_PLT_Bkg;
		public AnimatingAEComposition aeComp_PLT_Frm;
		public AnimatingAEComposition aeComp_PLT_Frm_BGReels;
		public AnimatingAEComposition aeComp_PLT_Frm_FSReels;
		public AnimatingAEComposition aeComp_PLT_Frm_Coins;
		public AnimatingAEComposition aeComp_PLT_Winstack;
		public AnimatingAEComposition aeComp_PLT_Winstack_Banners;
		public AnimatingAEComposition aeComp_SYM_Scatter_Hit;
		public AnimatingAEComposition aeComp_SYM_Scatter_Hit_Intro;
		public AnimatingAEComposition aeComp_SYM_Scatter_Hit_Outro;
		public AnimatingAEComposition aeComp_SYM_Double_Hit;
		public AnimatingAEComposition aeComp_CEL_FS_GameTally;
		public AnimatingAEComposition aeComp_CEL_5OAK;
		public AnimatingAEComposition aeComp_CEL_BigWin;
		public AnimatingAEComposition aeComp_CEL_Bonus_Doubled;
		public AnimatingAEComposition aeComp_CEL_FS_Final_Tally_Intro;
		public AnimatingAEComposition aeComp_CEL_PressToStart;
		/// <summary>
		/// Built in SetupAEComps from a one-element ID list, as is the right-hand array below, so
		/// each holds a single composition. Adding an ID to that list grows the array with no other
		/// change.
		/// </summary>
		public AnimatingAEComposition[] aeComps_InfoBannerFSLeft;
		public AnimatingAEComposition[] aeComps_InfoBannerFSRight;
		#endregion

		#region Sounds
		/// <summary>
		/// Holds the three BG_Ant samples in list order, so index 0 is ABTB7_BG_Ant_1 and index 2
		/// is ABTB7_BG_Ant_3.
		/// </summary>
		public PhantomSample[] samples_ABTB7_BG_Ant;
		public PhantomSample sample_ABTB7_GameIntro;
		public PhantomSample sample_ABTB7_BG_Double;
		public PhantomSample sample_ABTB7_FG_Double;
		public PhantomSample sample_ABTB7_FG_Loop;
		public PhantomSample sample_ABTB7_FG_TransOut;
		public PhantomSample sample_ABTB7_FG_TransToWait;
		public PhantomSample sample_ABTB7_FG_WaitLoop;
		public PhantomSample sample_ABTB7_FG_WindUpNoDouble;
		public PhantomSample sample_ABTB7_BG_ActionBankAnt;
		public PhantomSample sample_aFGCreditStop;
		public PhantomSample sample_aFGCreditSync;
		public PhantomSample sample_ABTB7_BonusWinDoubled;
		public PhantomSample sample_ABTB7_FG_Credit_Sync_Double;
		public PhantomSample sample_ABTB7_BG_5aK;
		public PhantomSample sample_ABTB7_BG_BigWin;
		#endregion

		#region Particles
		public PhantomParticleSystem particle_CEL_5OAK_Coins;
		public PhantomParticleSystem particle_CEL_5OAK_Flare;
		public PhantomParticleSystem particle_CEL_BigWin_Coins;
		public PhantomParticleSystem particle_CEL_BigWin_Flare;
		public PhantomParticleSystem particle_CEL_Bonus_Doubled;
		public PhantomParticleSystem particle_CEL_FS_GameTally;
		public PhantomParticleSystem particle_CEL_FS_GameTally_Flare;
		public PhantomParticleSystem particle_CEL_PressToStart_Boom;
		public PhantomParticleSystem particle_FlarePurple;
		public PhantomParticleSystem particle_Reel_Anti;
		public PhantomParticleSystem particle_SYM_A;
		public PhantomParticleSystem particle_SYM_B;
		public PhantomParticleSystem particle_SYM_C;
		public PhantomParticleSystem particle_SYM_D;
		public PhantomParticleSystem particle_Sym_Double_Hit;
		public PhantomParticleSystem particle_Sym_Double_Trigger;
		public PhantomParticleSystem particle_SYM_E;
		public PhantomParticleSystem particle_SYM_F;
		public PhantomParticleSystem particle_SYM_Scatter_Hit;
		public PhantomParticleSystem particle_SYM_Scatter_Trigger;
		public PhantomParticleSystem particle_SYM_Wild;
		#endregion

		/// <summary>
		/// Forwards the bundle and stage size to the base together with a fixed true flag. No setup
		/// of its own happens here.
		/// </summary>
		public ActionBankBlackGoldOnTheDoubleAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight ) : base( pBundle, stageWidth, stageHeight, true ) {
		}

		protected override void InitializeAssets() {
			base.InitializeAssets();
			mathLoader = GetMathLoader();
			// The coordinate loader goes into the inherited assetMapCoordLoader field before any
			// of the Setup calls run.
			assetMapCoordLoader = GetCoordLoader( _DOC_COORDS );

			// In the shown code the four Setup steps do not depend on each other; each one only
			// calls lookups and writes its own fields.
			SetupAEComps();
			SetupSymbols();
			SetupSounds();
			SetupParticles();
		}
		private void SetupAEComps() {
			aeComp_PLT_Bkg=GetAeComposition("PLT_Bkg_AECompData");
			aeComp_PLT_Frm=GetAeComposition("PLT_Frm_AECompData");
			aeComp_PLT_Frm_BGReels=GetAeComposition("PLT_Frm_BGReels_AECompData");
			aeComp_PLT_Frm_FSReels=GetAeComposition("PLT_Frm_FSReels_AECompData");
			aeComp_PLT_Frm_Coins=GetAeComposition("PLT_Frm_Coins_AECompData");
			aeComp_PLT_Winstack=GetAeComposition("PLT_Winstack_AECompData");
			aeComp_PLT_Winstack_Banners=GetAeComposition("PLT_Winstack_Banners_AECompData");
			aeComp_SYM_Scatter_Hit=GetAeComposition("SYM_Scatter_Hit_AECompData");
			// Marked as looping straight after it is loaded, before any other code can get it. The
			// PressToStart composition gets the same call below.
			aeComp_SYM_Scatter_Hit.SetLoopFlag(true, -1);
			aeComp_SYM_Scatter_Hit_Intro=GetAeComposition("SYM_Scatter_Hit_Intro_AECompData");
			aeComp_SYM_Scatter_Hit_Outro=GetAeComposition("SYM_Scatter_Hit_Outro_AECompData");
			aeComp_SYM_Double_Hit=GetAeComposition("SYM_Double_Hit_AECompData");
			aeComp_CEL_FS_GameTally=GetAeComposition("CEL_FS_GameTally_AECompData");
			aeComp_CEL_5OAK=GetAeComposition("CEL_5OAK_AECompData");
			aeComp_CEL_BigWin=GetAeComposition("CEL_BigWin_AECompData");
			aeComp_CEL_Bonus_Doubled=GetAeComposition("CEL_Bonus_Doubled_AECompData");
			aeComp_CEL_FS_Final_Tally_Intro=GetAeComposition("CEL_FS_Final_Tally_Intro_AECompData");
			aeComp_CEL_PressToStart=GetAeComposition("CEL_PressToStart_AECompData");
			aeComp_CEL_PressToStart.SetLoopFlag(true, -1);
			// The IDs go into an array and are fetched in a loop, so the banner count follows the
			// list length. Here the list holds one ID.
			string[] aeComps_InfoBannerFSLeftIds = new string[]{
				"INF_FS_Left_01_AECompData"
			};
			aeComps_InfoBannerFSLeft = new AnimatingAEComposition[aeComps_InfoBannerFSLeftIds.Length];
			for (int i = 0; i < aeComps_InfoBannerFSLeftIds.Length; i++) {
				aeComps_InfoBannerFSLeft[i] = GetAeComposition(aeComps_InfoBannerFSLeftIds[i]);
			}

			string[] aeComps_InfoBannerFSRightIds = new string[]{
				"INF_FS_Right_01_AECompData"
			};
			aeComps_InfoBannerFSRight = new AnimatingAEComposition[aeComps_InfoBannerFSRightIds.Length];
			for (int i = 0; i < aeComps_InfoBannerFSRightIds.Length; i++) {
				aeComps_InfoBannerFSRight[i] = GetAeComposition(aeComps_InfoBannerFSRightIds[i]);
			}
		}

		private void SetupSymbols () {
			// An empty string marks a slot with no composition. The loop below skips those slots
			// and keeps their positions, so the other entries stay at their list indices.
			string[] aeComp_SymbolsIDs = new string[] 
			{
			// Index 0 - 9.
			"SYM_Wild_AECompData","SYM_A_AECompData","SYM_B_AECompData","SYM_C_AECompData","SYM_D_AECompData",
			"SYM_E_AECompData","SYM_F_AECompData","SYM_G_AECompData","SYM_Scatter_Trigger_AECompData","",
			// Index 10 - 11.
			"SYM_Double_Trigger_AECompData",""
			};
		
			aeComps_Symbol = new AnimatingAEComposition[aeComp_SymbolsIDs.Length];
			for(int i = 0; i < aeComp_SymbolsIDs.Length; ++i){
				// The check compares against string.Empty, so only an exactly empty ID is skipped;
				// a null entry would not be skipped.
				if (aeComp_SymbolsIDs[i] != string.Empty) {
					aeComps_Symbol[i] = GetAeComposition(aeComp_SymbolsIDs[i]);
				}
			}
		}

		/// <summary>
		/// Only forwards to the base with the same arguments and returns its result unchanged. The
		/// new sound behaviour is on by default.
		/// </summary>
		public override PhantomSample GetPhantomSample(string string_SoundName, bool bUseNewSoundFunctionality = true)
		{
			PhantomSample ret = base.GetPhantomSample(string_SoundName, bUseNewSoundFunctionality);
			return ret;
		}

		/// <summary>
		/// Each sample is looked up by its exact name through GetPhantomSample above. The three
		/// BG_Ant samples are loaded last, into an array in list order.
		/// </summary>
		private void SetupSounds() {
			sample_ABTB7_GameIntro=GetPhantomSample("ABTB7_GameIntro");
			sample_ABTB7_BG_Double=GetPhantomSample("ABTB7_BG_Double");
			sample_ABTB7_FG_Double=GetPhantomSample("ABTB7_FG_Double");
			sample_ABTB7_FG_Loop=GetPhantomSample("ABTB7_FG_Loop");
			sample_ABTB7_FG_TransOut=GetPhantomSample("ABTB7_FG_TransOut");
			sample_ABTB7_FG_TransToWait=GetPhantomSample("ABTB7_FG_TransToWait");
			sample_ABTB7_FG_WaitLoop=GetPhantomSample("ABTB7_FG_WaitLoop");
			sample_ABTB7_FG_WindUpNoDouble=GetPhantomSample("ABTB7_FG_WindUpNoDouble");
			sample_ABTB7_BG_ActionBankAnt=GetPhantomSample("ABTB7_BG_ActionBankAnt");
			sample_aFGCreditSync=GetPhantomSample("aFGCreditSync");
			sample_aFGCreditStop=GetPhantomSample("aFGCreditStop");
			sample_ABTB7_BonusWinDoubled=GetPhantomSample("ABTB7_BonusWinDoubled");
			sample_ABTB7_FG_Credit_Sync_Double=GetPhantomSample("ABTB7_FG_Credit_Sync_Double");
			sample_ABTB7_BG_5aK=GetPhantomSample("ABTB7_BG_5aK");
			sample_ABTB7_BG_BigWin=GetPhantomSample("ABTB7_BG_BigWin");
			string[] samples_ABTB7_BG_AntIDs=new string[]{"ABTB7_BG_Ant_1", "ABTB7_BG_Ant_2", "ABTB7_BG_Ant_3"};
			samples_ABTB7_BG_Ant=new PhantomSample[samples_ABTB7_BG_AntIDs.Length];
			for(int i=0; i<samples_ABTB7_BG_AntIDs.Length; i++){
				samples_ABTB7_BG_Ant[i]=GetPhantomSample(samples_ABTB7_BG_AntIDs[i]);
			}
		}

		/// <summary>
		/// Each lookup name is the field name without the particle_ prefix. That includes the
		/// mixed-case Sym_Double_Hit and Sym_Double_Trigger names, which are written exactly as in
		/// the field names.
		/// </summary>
		private void SetupParticles() {
			particle_CEL_5OAK_Coins=GetParticleSystem("CEL_5OAK_Coins");
			particle_CEL_5OAK_Flare=GetParticleSystem("CEL_5OAK_Flare");
			particle_CEL_BigWin_Coins=GetParticleSystem("CEL_BigWin_Coins");
			particle_CEL_BigWin_Flare=GetParticleSystem("CEL_BigWin_Flare");
			particle_CEL_Bonus_Doubled=GetParticleSystem("CEL_Bonus_Doubled");
			particle_CEL_FS_GameTally=GetParticleSystem("CEL_FS_GameTally");
			particle_CEL_FS_GameTally_Flare=GetParticleSystem("CEL_FS_GameTally_Flare");
			particle_CEL_PressToStart_Boom=GetParticleSystem("CEL_PressToStart_Boom");
			particle_FlarePurple=GetParticleSystem("FlarePurple");
			particle_Reel_Anti=GetParticleSystem("Reel_Anti");
			particle_SYM_A=GetParticleSystem("SYM_A");
			particle_SYM_B=GetParticleSystem("SYM_B");
			particle_SYM_C=GetParticleSystem("SYM_C");
			particle_SYM_D=GetParticleSystem("SYM_D");
			particle_Sym_Double_Hit=GetParticleSystem("Sym_Double_Hit");
			particle_Sym_Double_Trigger=GetParticleSystem("Sym_Double_Trigger");
			particle_SYM_E=GetParticleSystem("SYM_E");
			particle_SYM_F=GetParticleSystem("SYM_F");
			particle_SYM_Scatter_Hit=GetParticleSystem("SYM_Scatter_Hit");
			particle_SYM_Scatter_Trigger=GetParticleSystem("SYM_Scatter_Trigger");
			particle_SYM_Wild=GetParticleSystem("SYM_Wild");
		}
	}
}
