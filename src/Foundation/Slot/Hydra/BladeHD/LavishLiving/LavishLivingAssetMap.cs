/*
 * Loads the assets the game's screens use from a bundle and keeps them in public fields for other
 * code to read. InitializeAssets drives the load in a fixed sequence: the base assets first, then
 * the coordinate and math loaders, the named textures, the AE compositions, the twelve base symbol
 * animations, one tile map, two fonts and five sounds. Each loaded array is filled in the same
 * order as its list of names, so a position in the array matches the same position in the name
 * list.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.LavishLiving
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption (Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public partial class LavishLivingAssetMap : AssetMap
	{
		/// <summary>
		/// Fourteen composition names. SetupAeCompAnimations loads them in this order, so
		/// aeCompAnims[i] comes from the i-th name here, and inserting or reordering a name shifts
		/// every later index.
		/// </summary>
		private string[] aeComptTextFileNames = {"PLT_Help_00_AECompData", "PLT_Help_01_AECompData", "PLT_Help_02_AECompData", "PLT_Help_03_AECompData", "PLT_Help_04_AECompData", "PLT_Help_05_AECompData",
							 "PLT_XX_Background_AECompData",
							 "SYM_XX_Elephant_Anim_AECompData", "SYM_XX_Heart_Anim_AECompData", "SYM_XX_Elephant_Hit_Anim_AECompData", "TRN_XX_Flash_AECompData", "INF_XX_BullElephant_AECompData","CEL_10FreeGamesAwarded_AECompData", "CEL_FS_BonusGuarantee_AECompData"
		};
		/// <summary>
		/// LoadSoundFiles reads these by a fixed count of five, so the list must hold at least five
		/// names, and any name past the fifth is never loaded.
		/// </summary>
		private string[] soundsTextFileNames = {"BE_transition", "BullElephantILoop", "BullElephantIntro", "BullElephantGameIntro", "BoxingBell"
		};

		/// <summary>
		/// Document name passed to GetCoordLoader in SetupLoaders.
		/// </summary>
		private const string _DOC_COORDS = "BullElephant_Unity";

		public CoordLoader coordLoader;
		
		public MathLoader mathLoader;

		public AnimatingAEComposition[] aeCompAnims;

		public PhantomTexture[] pTextures;

		/// <summary>
		/// Set in SetupTextures, where it holds the names behind pTextures, index for index.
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

		public LavishLivingAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{

		}

		/// <summary>
		/// The steps run after the base class's own setup. No step reads a field that another step
		/// writes, because each one works only from its own name lists and writes only its own
		/// fields.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			SetupLoaders();
			
			SetupTextures();
			
			SetupAeCompAnimations();

			InitSymbols();

			string[] textureSteps = {"INF_FS_Bonus_Triggered", "INF_FS_Bonus_Triggered", "PLT_BG_Stack_Cover"};

			// Builds one tile map from a three-step name list whose first two steps use the same
			// texture name.
			pTileMap_MiniReelText = GetPhantomTileMap(textureSteps);

			// Both fonts come from the same Fonts1 source and differ only in the name prefix
			// passed.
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
			aeCompAnims = new AnimatingAEComposition[aeComptTextFileNames.Length];

			for(int i = 0; i < aeComptTextFileNames.Length; i++)
			{
				aeCompAnims[i] = GetAeComposition(aeComptTextFileNames[i]);
			}
		}

		private void InitSymbols()
		{
			string[] seqNames = {
				"SYM_XX_Heart_01",
				"SYM_XX_Lion",
				"SYM_XX_Monkey",
				"SYM_XX_Mask",
				"SYM_XX_Shield",
				"SYM_XX_Ace",
				"SYM_XX_King",
				"SYM_XX_Queen",
				"SYM_XX_Jack",
				"SYM_XX_Ten",
				"SYM_XX_Nine",
				"SYM_XX_Elephant_01"
			};

			// The array size and the loop bound are both a literal 12, matching the twelve names
			// above. Adding a symbol means changing the name list and both literals.
			pAnims_BaseSymbols = new AnimatingTileMap[12];

			for ( int i = 0; i < 12; i++) {
				string[] seqArray = {seqNames[i]};
				PhantomTileMap tileMap = GetPhantomTileMap(seqArray);
				// Each symbol becomes an animation over a tile map of just its one name, with
				// every other argument left null, zero or false.
				pAnims_BaseSymbols [i] = new AnimatingTileMap (tileMap, null, 0, 0, 0, 0f, false, 0f, 0, 0);
			}
		}
		
		private void LoadSoundFiles()
		{
			bullElephantSounds = new PhantomSample[5];
			for(int i = 0; i < 5; i++)
			{
				bullElephantSounds[i] = GetPhantomSample(soundsTextFileNames[i], true);
			}
		}
		
		private void SetupTextures()
		{
			// PLT_BG_Stack_Cover is loaded here as pTextures[0] and loaded again by name into the
			// PLT_BG_Stack_Cover field below.
			pTexturetTextFileNames = new string[] {"PLT_BG_Stack_Cover", "INF_FS_Feature_Graph", "INF_FS_Touch_To_Start"};
			pTextures = new PhantomTexture[3];

			for(int i = 0; i < 3; i++)
			{
				pTextures[i] = GetPhantomTextureFromJSON(pTexturetTextFileNames[i]);
			}
			
			INF_FS_Bonus_Triggered = GetPhantomTextureFromJSON( "INF_FS_Bonus_Triggered");
			// The field name and the asset name differ here: INF_FS_Awarded is read from
			// INF_FS_Free_Spins_Awarded. Likewise, SYM_Shadow below is read from SYM_BlackBox.
			INF_FS_Awarded = GetPhantomTextureFromJSON("INF_FS_Free_Spins_Awarded");
			
			INF_FS_Win_Up_To = GetPhantomTextureFromJSON("INF_FS_Win_Up_To");
			INF_FS_Is_Wild = GetPhantomTextureFromJSON("INF_FS_Is_Wild");
			INF_FS_Random_Wild = GetPhantomTextureFromJSON("INF_FS_Random_Wild");
			PLT_BG_Stack_Cover = GetPhantomTextureFromJSON("PLT_BG_Stack_Cover");
			INF_FS_Pays = GetPhantomTextureFromJSON("INF_FS_Pays");
			INF_FS_Bonus = GetPhantomTextureFromJSON("INF_FS_Bonus");
			INF_FS_Line = GetPhantomTextureFromJSON("INF_FS_Line");
			SYM_Shadow = GetPhantomTextureFromJSON("SYM_BlackBox");
		}
	}
}
