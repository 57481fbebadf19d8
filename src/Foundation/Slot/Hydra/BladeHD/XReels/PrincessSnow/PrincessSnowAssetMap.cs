/*
 * Loads one slot game's graphics, sounds and math data from a single asset bundle and holds them
 * in public fields for other game code to read. The base constructor receives true, and
 * InitializeAssets does the loading: base setup runs first, then four private loaders in a fixed
 * order covering math and paylines, symbols and compositions, sounds, and textures. Symbol data is
 * kept as two parallel sets of sixteen entries, indexed by set and then by symbol position.
 * Position 13 in both sets gets a composition with a particle burst spliced into one of its
 * layers.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels.PrincessSnow
{
	public class PrincessSnowAssetMap : AssetMap
	{
		// NON-GAME SPRITES

		// Bonus Symbol references
		public PhantomTexture texture_BlankSymbol;
		public PhantomTexture texture_BonusLandingTexture;
		public PhantomTexture texture_BonusSymbolShadow;
		public PhantomTexture texture_BonusSymbolOutline;
		public PhantomTexture texture_BonusSymbol;

		// Main and Bonus Symbol AEComps
		public AnimatingAEComposition[][] aeComps_Symbols;
		/// <summary>
		/// Indexed [symbol set][symbol position], with two sets of sixteen entries each, both
		/// filled in InitializeSymbolsAndAEComps.
		/// </summary>
		public AnimatingTileMap[][] animTileMaps_Symbols;
		
		// Samples Buffers
		public PhantomSample sample_Intro;
		public PhantomSample sample_FreeSpinMusic;
		public PhantomSample sample_Anticipation;
		public PhantomSample sample_BonusGaruntee;


		/// <summary>
		/// Assigned in InitializeMathCoordPaylines, where mathModel is given this same loader.
		/// </summary>
		public MathLoader mathLoader_Game;
		public PrincessSnowMathModel mathModel;
		public PaylineConfigData paylineConfigData_Game;


		// Constructor
		//--------------------------------------------------------------------------------
		public PrincessSnowAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}


		// Required Init Functions
		//---------------------------------------------------------------
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			InitializeMathCoordPaylines();
			InitializeSymbolsAndAEComps();
			InitializeSounds();
			InitializeTextures();
		}

		private void InitializeMathCoordPaylines()
		{
			// MathLoaders
			mathLoader_Game = GetMathLoader();

			paylineConfigData_Game = new PaylineConfigData(GetTextAssetData("PaylineConfig"));

			mathModel = new PrincessSnowMathModel();
			// SetMathLoader is called before InitMathVars, so the model has its data source by the
			// time its variables are initialised.
			mathModel.SetMathLoader(mathLoader_Game);
			mathModel.InitMathVars();
		}

		private void InitializeSounds()
		{
			// Sample reference
			sample_Intro = GetPhantomSample("PS_IntroSound", true);

			// Boxing Bell for Bonus Garunteed
			sample_BonusGaruntee = GetPhantomSample("BoxingBell", true);

			// Free spin music
			sample_FreeSpinMusic = GetPhantomSample("Princess_Snow_Bonus_Music", true);
		}

		private void InitializeSymbolsAndAEComps()
		{
			int i, j;

			// AEComp ids per symbol set
			string[][] aeCompIds = new string[2][];
			// Position 13 is the only id in these literals, so every other slot yields a null
			// composition in the loop. Set 0 additionally gets position 1 assigned just below.
			aeCompIds[0] = new string[] { null, null, null, null, null, null, null, null, null, null, null, null, null, "Sym_Bonus_Pay_Anim_AECompData", null, null};
			aeCompIds[1] = new string[] { null, null, null, null, null, null, null, null, null, null, null, null, null, "Sym_Bonus_Pay_Anim_AECompData", null, null};

			aeComps_Symbols = new AnimatingAEComposition[2][];
			aeComps_Symbols[0] = new AnimatingAEComposition[]{null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null};
			aeComps_Symbols[1] = new AnimatingAEComposition[]{null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null};

			// This runs before the load loop, so set 0's symbol 1 gets a composition while set 1's
			// symbol 1 stays null.
			aeCompIds[0][1] = "Sym_A_PayAnim_AECompData";

			animTileMaps_Symbols = new AnimatingTileMap[2][];
			animTileMaps_Symbols[0] = new AnimatingTileMap[]{null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null};			
			animTileMaps_Symbols[1] = new AnimatingTileMap[]{null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null};

			// Customize some symbol graphics
			string[] tileIDs = new string[]            {"Sym_Wild_01", "Sym_A",    "Sym_B",    "Sym_C",     "Sym_D",     "Sym_E",    "Sym_F",    "Sym_G",    "Sym_H",    "Sym_I",    "Sym_J",    "Sym_K",    "Sym_L", "Sym_Bonus", "Sym_Reveal_Blue", "Sym_Reveal_Red"};

			// Load tile maps and AEComps for both symbol sets
			for (i = 0; i < 16; i++)
			{
				// Both sets read the same tileIDs entry but make separate
				// GetSymbolAnimTileMapFromString calls. Tile maps therefore match by position, and
				// compositions differ only where aeCompIds differ.
				for (j = 0; j < 2; j++)
				{
					if (tileIDs[i] != null)
					{
						animTileMaps_Symbols[j][i] = GetSymbolAnimTileMapFromString(tileIDs[i]);
					}
					else
					{
						animTileMaps_Symbols[j][i] = null;
					}

					if (aeCompIds[j][i] != null)
					{
						aeComps_Symbols[j][i] = GetAeComposition(aeCompIds[j][i]);
					}
					else
					{
						aeComps_Symbols[j][i] = null;
					}
				}
			}

			// Wild uses an animated tile map
			string[] revealTileMapStr = AssetMapHelper.CreateStringArrayForAsset("Sym_Wild_", 25);
			// Builds a 25-name sequence from the Sym_Wild_ prefix and turns it into an animation
			// ending at frame GetNumFrames() - 1. Only set 0's wild is replaced; set 1 keeps the
			// Sym_Wild_01 map loaded in the loop.
			PhantomTileMap revealTile = GetPhantomTileMap(revealTileMapStr);
			animTileMaps_Symbols[0][0] = new AnimatingTileMap(revealTile, revealTile, 0, 0, revealTile.GetNumFrames() - 1, 16f);

			// Particle burst behind the Bonus AEComps
			PhantomParticleSystem bonusParticle = GetParticleSystem("SymBonus_Particle");
			bonusParticle.bKillOnStop = true;

			PhantomSprite particleBonusSprite = new PhantomSprite();
			particleBonusSprite.CreateFromParticleSystem(bonusParticle.Clone());

			// attach particle Burst to the first set's Bonus
			aeComps_Symbols[0][13].SetAttachedLayersToAnimateSimultaneously(true);
			// Layer 12 of the composition is replaced by the particle sprite. This depends on
			// position 13 having a composition id in both sets; otherwise aeComps_Symbols[j][13]
			// would be null here.
			aeComps_Symbols[0][13].ReplaceLayerWithPhantomSprite(12, particleBonusSprite, true);

			// attach the same particle Burst to the second set's Bonus
			aeComps_Symbols[1][13].SetAttachedLayersToAnimateSimultaneously(true);
			// This is the same PhantomSprite instance as in set 0, so both sets' bonus
			// compositions share one particle sprite and its single cloned system.
			aeComps_Symbols[1][13].ReplaceLayerWithPhantomSprite(12, particleBonusSprite, true);
		}

		private void InitializeTextures()
		{
			// Init Bonus Symbol Sprites
			texture_BonusLandingTexture = GetPhantomTextureFromJSON("Sym_Bonus_landingAnim");
			texture_BonusSymbolShadow = GetPhantomTextureFromJSON("Sym_Bonus_black");
			texture_BonusSymbolOutline = GetPhantomTextureFromJSON("Sym_Bonus_Outline");

			// Other symbols
			texture_BlankSymbol = GetPhantomTextureFromJSON("Sym_Blank");
			texture_BonusSymbol = GetPhantomTextureFromJSON("Sym_Bonus");

		}
	}
}
