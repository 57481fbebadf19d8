/*
 * Loads this game's assets through the AssetMap helpers and keeps them in public fields for other
 * code to read. InitializeAssets is the entry point: after the base setup, it fills the coordinate
 * and math loaders, then the textures, AE compositions, base symbol animations, one tile map, two
 * fonts and the sounds, in that order. Each array field is indexed in the same order as its
 * matching name list.
 */
using System;
using Unity.IL2CPP.CompilerServices;
using Object=UnityEngine.Object;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.BullElephantHD
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class BullElephantHDAssetMap : AssetMap
	{
		public AnimatingAEComposition[] aeCompAnims;

		/// <summary>
		/// SetupAeCompAnimations reads these fourteen names by index, and its size and loop bound
		/// are both hard-coded as 14, so they must change together with this list.
		/// </summary>
		private string[] aeComptTextFileNames = new string[]{"PLT_Help_00_AECompData", "PLT_Help_01_AECompData", "PLT_Help_02_AECompData", "PLT_Help_03_AECompData", "PLT_Help_04_AECompData", "PLT_Help_05_AECompData", "PLT_XX_Background_AECompData", "SYM_XX_Elephant_Anim_AECompData", "SYM_XX_Heart_Anim_AECompData", "SYM_XX_Elephant_Hit_Anim_AECompData", "TRN_XX_Flash_AECompData", "INF_XX_BullElephant_AECompData", "CEL_10FreeGamesAwarded_AECompData", "CEL_FS_BonusGuarantee_AECompData"};

		public CoordLoader coordLoader;

		private const string _DOC_COORDS = "BullElephant_Unity";

		public MathLoader mathLoader;

		public PhantomTexture[] pTextures;

		/// <summary>
		/// Stays null until SetupTextures assigns it.
		/// </summary>
		private string[] pTexturetTextFileNames;

		public PhantomTexture INF_FS_Win_Up_To;
		public PhantomTexture INF_FS_Bonus_Triggered;
		public PhantomTexture INF_FS_Awarded;
		public PhantomTexture INF_FS_Is_Wild;
		public PhantomTexture INF_FS_Random_Wild;
		public PhantomTexture PLT_BG_Stack_Cover;
		public PhantomTexture INF_FS_Pays;
		public PhantomTexture INF_FS_Line;
		public PhantomTexture INF_FS_Bonus;
		public PhantomTexture SYM_Shadow;
		public PhantomTileMap pTileMap_MiniReelText;
		public AnimatingTileMap[] pAnims_BaseSymbols;
		public PhantomFont pFont_FreeSpins;
		public PhantomFont pFont_pays;
		public PhantomSample[] bullElephantSounds;

		/// <summary>
		/// LoadSoundFiles reads indexes 0 to 4, so bullElephantSounds[i] is the sample for the i-th
		/// name here.
		/// </summary>
		private string[] soundsTextFileNames = new string[]{"BE_transition", "BullElephantILoop", "BullElephantIntro", "BullElephantGameIntro", "BoxingBell"};
		/// <summary>
		/// Passes the bundle, the stage size and a fixed true flag to AssetMap, with no setup of
		/// its own.
		/// </summary>
		public BullElephantHDAssetMap (PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base (pBundle, stageWidth, stageHeight, true)
		{
			
		}
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			SetupLoaders();
			SetupTextures();
			SetupAeCompAnimations();

			InitSymbols();

			// One tile map is built from all three keys together and stored in
			// pTileMap_MiniReelText.
			string[] strKeys = {"INF_FS_Bonus_Triggered", "INF_FS_Bonus_Triggered", "PLT_BG_Stack_Cover"};
			pTileMap_MiniReelText = GetPhantomTileMap(strKeys);

			pFont_FreeSpins = GetPhantomFont("Fonts1", "Win_Stack_Tally_");
			pFont_pays = GetPhantomFont("Fonts1", "Pay_Tally_Font_");
			LoadSoundFiles();

			
		}
		private void SetupLoaders()
		{
			coordLoader = GetCoordLoader(_DOC_COORDS);
			mathLoader = GetMathLoader();
		}

		private void SetupAeCompAnimations()
		{
			this.aeCompAnims = new AnimatingAEComposition[14];
			for(int i = 0; i < 14; i++)
			{
				this.aeCompAnims[i] = GetAeComposition(this.aeComptTextFileNames[i]);
			}
		}

		private void InitSymbols()
		{
			// The order of these keys fixes the index in pAnims_BaseSymbols: index 0 is built from
			// SYM_XX_Heart_01 and index 11 from SYM_XX_Elephant_01.
			string[] strKeysBaseGame = new string[]{"SYM_XX_Heart_01", "SYM_XX_Lion", "SYM_XX_Monkey", "SYM_XX_Mask", "SYM_XX_Shield", "SYM_XX_Ace", "SYM_XX_King", "SYM_XX_Queen", "SYM_XX_Jack", "SYM_XX_Ten", "SYM_XX_Nine", "SYM_XX_Elephant_01"};
			this.pAnims_BaseSymbols = new AnimatingTileMap[12];

			for(int i = 0; i < 12; i++)
			{
				// Each animation wraps a tile map made from a single key.
				string[] tempStrArray = new string[]{strKeysBaseGame[i]};
				PhantomTileMap tempTileMap = GetPhantomTileMap(tempStrArray);
				this.pAnims_BaseSymbols[i] = new AnimatingTileMap(tempTileMap, null, 0, 0, 0, 0.0f, false, 0.0f, 0, 0);
			}
		}
		
		private void LoadSoundFiles()
		{
			this.bullElephantSounds = new PhantomSample[5];

			for(int i = 0; i < 5; i++)
			{
				this.bullElephantSounds[i] = GetPhantomSample(this.soundsTextFileNames[i], true);
			}
		}

		private void SetupTextures()
		{
			// Assigned here rather than at declaration, so this list is rebuilt on every call;
			// pTextures[i] is loaded from name i.
			this.pTexturetTextFileNames = new string[]{"PLT_BG_Stack_Cover", "INF_FS_Feature_Graph", "INF_FS_Touch_To_Start"};
			this.pTextures = new PhantomTexture[3];

			for(int i = 0; i < 3; i++)
			{
				this.pTextures[i] = GetPhantomTextureFromJSON(this.pTexturetTextFileNames[i]);
			}
			// The named fields below are loaded one key at a time, and PLT_BG_Stack_Cover uses the
			// same key as pTextures[0].
			INF_FS_Bonus_Triggered = GetPhantomTextureFromJSON("INF_FS_Bonus_Triggered");
			// This field's key, INF_FS_Free_Spins_Awarded, differs from its name.
			INF_FS_Awarded = GetPhantomTextureFromJSON("INF_FS_Free_Spins_Awarded");
			INF_FS_Win_Up_To = GetPhantomTextureFromJSON("INF_FS_Win_Up_To");

			INF_FS_Is_Wild = GetPhantomTextureFromJSON("INF_FS_Is_Wild");
			INF_FS_Random_Wild = GetPhantomTextureFromJSON("INF_FS_Random_Wild");
			PLT_BG_Stack_Cover = GetPhantomTextureFromJSON("PLT_BG_Stack_Cover");
			INF_FS_Pays = GetPhantomTextureFromJSON("INF_FS_Pays");
			INF_FS_Bonus = GetPhantomTextureFromJSON("INF_FS_Bonus");
			INF_FS_Line = GetPhantomTextureFromJSON("INF_FS_Line");
			// SYM_Shadow is loaded from the SYM_BlackBox key.
			SYM_Shadow = GetPhantomTextureFromJSON("SYM_BlackBox");
		}
	}
}
