/*
 * Loads and holds the art, sound and math assets for one slot game from an asset bundle. The base
 * constructor gets the bundle and stage size, and InitializeAssets later fills the public fields.
 * It first builds the After Effects compositions, symbol tile maps and particle systems, then
 * splices the particles into those compositions, then loads textures, samples, reel coordinates
 * and the math loader. Other game code reads the fields after initialization, so a field read
 * before InitializeAssets runs holds only its initial value.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.SuperChargedHD.JackpotStampede 
{
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	public class JackpotStampedeAssetMap : AssetMap
	{
		public MathLoader pMath_96Percent;

		/// <summary>
		/// Indexed by symbol ID. Slots 0 to 15 follow the order of the name list in SetupSymbols,
		/// and slot 14 is built from a separate one-tile map.
		/// </summary>
		public AnimatingTileMap [] symbols_Main;
		/// <summary>
		/// Filled only at indices 0 to 11, for the 12 mini names, using the same IDs as the
		/// matching main symbols.
		/// </summary>
		public AnimatingTileMap [] symbols_Mini;

		public PhantomTexture pTexture_CreditsWon;
		public PhantomTexture pTexture_Tally_Meter;

		public AnimatingAEComposition pAEComp_Background_BG;
		public AnimatingAEComposition pAEComp_Background_FS;

		public AnimatingAEComposition pAEComp_SpinSymbol;
		public AnimatingAEComposition pAEComp_KillSymbol;
		public AnimatingAEComposition pAEComp_KillReelSet;
		public AnimatingAEComposition pAEComp_Bonus;
		public AnimatingAEComposition pAEComp_Wild;
		public AnimatingAEComposition pAEComp_MiniWild;
		public AnimatingAEComposition pAEComp_HitBonus;
		public AnimatingAEComposition pAEComp_PressToStart;
		public AnimatingAEComposition pAEComp_Retrigger;

		public AnimatingAEComposition pAEComp_ReelFrame;
		
		public PhantomParticleSystem pParticle_Bonus;
		public PhantomParticleSystem pParticle_Fuse;
		public PhantomParticleSystem pParticle_Wild;
		public PhantomParticleSystem pParticle_MiniWild;

		/// <summary>
		/// RGBA components in the 0 to 1 range.
		/// </summary>
		public PhantomColor _BG_COLOR_GREEN = new PhantomColor (.149f, .663f, .306f, 1.0f); 
		public PhantomColor _BG_COLOR_RED = new PhantomColor (1.0f, .373f, .153f, 1.0f);

		/// <summary>
		/// Three slots, filled by InitializeAssets with the game_a, game_b and game_c info textures
		/// in that order.
		/// </summary>
		public PhantomTexture[] pTexture_LockScreens = new PhantomTexture[3];
		/// <summary>
		/// Each sample starts as a default instance, so the field is non-null before
		/// InitializeAssets runs; InitializeAssets then replaces it with the bundle's sample of the
		/// matching name.
		/// </summary>
		public PhantomSample pSample_Jackpot_Stampede_GameIntro = new PhantomSample ();
		public PhantomSample pSample_Jackpot_Stampede_HeeYa = new PhantomSample ();
		public PhantomSample pSample_Jackpot_Stampede_Intro = new PhantomSample ();
		public PhantomSample pSample_Jackpot_Stampede_Intro_Loop = new PhantomSample ();
		public PhantomSample pSample_Jackpot_Stampede_Its_A_Stampede = new PhantomSample ();
		public PhantomSample pSample_Jackpot_Stampede_Kill_Symbol_3 = new PhantomSample ();
		public PhantomSample pSample_Jackpot_Stampede_Loop = new PhantomSample ();
		public PhantomSample pSample_Jackpot_Stampede_Spin_Symbol = new PhantomSample ();
		public PhantomSample pSample_Jackpot_Stampede_Whip_Crack = new PhantomSample ();


		/// <summary>
		/// Passes the bundle and stage size to AssetMap together with a flag set to true; the
		/// fields are filled by InitializeAssets, not here.
		/// </summary>
		public JackpotStampedeAssetMap(PhantomAssetBundle pBundle, 
		                               int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true )
		{
		}
		
		protected override void InitializeAssets()
		{
			// The base loading runs before any of this map's own assets.
			base.InitializeAssets ();

			SetupAEComps ();
			SetupSymbols ();
			SetupParticles ();
			// AttachParticles must come after SetupAEComps and SetupParticles, since it reads the
			// compositions and particle systems they assign; with the order swapped it would get
			// null fields.
			AttachParticles ();


			pTexture_LockScreens [0] = GetPhantomTextureFromJSON ("game_a_Infotext");
			pTexture_LockScreens [1] = GetPhantomTextureFromJSON ("game_b_Infotext");
			pTexture_LockScreens [2] = GetPhantomTextureFromJSON ("game_c_Infotext");

			pTexture_CreditsWon = GetPhantomTextureFromJSON ("CreditsWon");
			pTexture_Tally_Meter = GetPhantomTextureFromJSON ("Tally_Meter");

			pSample_Jackpot_Stampede_GameIntro = GetPhantomSample ("Jackpot_Stampede_GameIntro", true);
			pSample_Jackpot_Stampede_HeeYa = GetPhantomSample ("Jackpot_Stampede_HeeYa", true);
			pSample_Jackpot_Stampede_Intro = GetPhantomSample ("Jackpot_Stampede_Intro",true);
			pSample_Jackpot_Stampede_Intro_Loop = GetPhantomSample ("Jackpot_Stampede_Intro_Loop",true);
			pSample_Jackpot_Stampede_Its_A_Stampede = GetPhantomSample ("Jackpot_Stampede_Its_A_Stampede", true);
			pSample_Jackpot_Stampede_Kill_Symbol_3 = GetPhantomSample ("Jackpot_Stampede_Kill_Symbol_3", true);
			pSample_Jackpot_Stampede_Loop = GetPhantomSample ("Jackpot_Stampede_Loop",true);
			pSample_Jackpot_Stampede_Spin_Symbol = GetPhantomSample ("Jackpot_Stampede_Spin_Symbol",true);
			pSample_Jackpot_Stampede_Whip_Crack = GetPhantomSample ("Jackpot_Stampede_Whip_Crack",true);

			// The coordinate set is looked up by a layout name, not by this game's name.
			assetMapCoordLoader = GetCoordLoader("HydraSuperChargedReelsHDCoords");

			pMath_96Percent = GetMathLoader ();
		}

		private void SetupAEComps()
		{
			pAEComp_Background_BG = GetAeComposition ("Background_BG_AECompData");
			pAEComp_Background_FS = GetAeComposition ("Background_FG_AECompData");
			pAEComp_PressToStart = GetAeComposition ("Overlay_FS_PressToStart_AECompData");
			pAEComp_KillReelSet = GetAeComposition ("Overlay_KillReelset_AECompData");
			pAEComp_Retrigger = GetAeComposition ("Overlay_Retrigger_AECompData");

			pAEComp_KillSymbol = GetAeComposition ("Sym_KILL_Comp_1_AECompData");
			// Only the kill symbol's composition is set to play once; the others keep whatever
			// looping GetAeComposition gives them.
			pAEComp_KillSymbol.SetLoops (false);
			pAEComp_HitBonus = GetAeComposition ("Sym_Bonus_HitAnim_AECompData");
			pAEComp_Bonus = GetAeComposition ("Sym_Bonus_TriggerAnim_AECompData");
			pAEComp_SpinSymbol = GetAeComposition ("Sym_SPIN_Comp_1_AECompData");
			pAEComp_Wild = GetAeComposition ("Sym_Wild_Comp_1_AECompData");
			pAEComp_MiniWild = GetAeComposition ("MiniSym_Wild_Comp_1_AECompData");

			pAEComp_ReelFrame = GetAeComposition ("ReelFrame_ReelFrame_AECompData");
		}

		private void SetupSymbols()
		{
			// Position in this list is the tile index, so the trailing numbers are also the symbol
			// IDs used to index symbols_Main.
			string[] strSymbols = {     
				"Sym_WILD",  //0
				"Sym_A",  //1
				"Sym_B",  //2
				"Sym_C",  //3
				"Sym_D",  //4
				"Sym_E",  //5
				"Sym_F",  //6
				"Sym_G",  //7
				"Sym_H",  //8
				"Sym_I",  //9
				"Sym_J",  //10
				"Sym_K",  //11
				"Sym_SUPERWILD",  //12
				"Sym_KILL",  //13
				"Sym_BONUS",  //14
				"Sym_SPIN"  //15 
			};

			string[] strSymbolsMini = {
				"Mini_Sym_WILD",
				"Mini_Sym_A",
				"Mini_Sym_B",
				"Mini_Sym_C",
				"Mini_Sym_D",
				"Mini_Sym_E",
				"Mini_Sym_F",
				"Mini_Sym_G",
				"Mini_Sym_H",
				"Mini_Sym_I",
				"Mini_Sym_J",
				"Mini_Sym_K",
			};

			// One-name list, used to build a tile map that holds only the bonus symbol.
			string[] strBonus = {"Sym_BONUS"};

			PhantomTileMap pStaticMap = GetPhantomTileMap(strBonus);
			PhantomTileMap pMainMap = GetPhantomTileMap(strSymbols);
			PhantomTileMap pMiniMap = GetPhantomTileMap(strSymbolsMini);

			symbols_Main = new AnimatingTileMap[16];
			symbols_Mini = new AnimatingTileMap[16];

			// Every main ID except 14 points at its own tile in the main map. ID 14 instead points
			// at tile 0 of the bonus-only map and gets 16.0f as its last argument instead of 0.
			// For example, symbols_Main[13] uses tile 13 of pMainMap, while symbols_Main[14] uses
			// tile 0 of pStaticMap.
			for (int i = 0; i < 16; i++) 
			{
				if(i != 14)
				{
					symbols_Main[i] = new AnimatingTileMap (pMainMap, null, i, 0, 0, .0f);
				}
				else 
				{
					symbols_Main[i] = new AnimatingTileMap (pStaticMap, null, 0, 0, 0, 16.0f );
				}
			}

			// Only the first 12 IDs have mini tiles, matching the 12 names above.
			for (int i = 0; i < 12; i++) 
			{
				symbols_Mini[i] = new AnimatingTileMap (pMiniMap, null, i, 0,0, .0f);
			}
		}

		private void SetupParticles()
		{
			pParticle_Bonus = GetParticleSystem ("Bonus_Particle");
			pParticle_Fuse = GetParticleSystem ("Fuse_Spark");
			pParticle_Wild = GetParticleSystem ("Wild_Particle");
			pParticle_MiniWild = GetParticleSystem ("MiniWild_Particle");
		}

		/// <summary>
		/// Wraps each particle system in a particle sprite and puts it in place of one layer,
		/// chosen by index, in the composition that plays with it. Each composition is also set to
		/// animate its attached layers simultaneously.
		/// </summary>
		private void AttachParticles()
		{
			PhantomSprite pSprite_Bonus = PhantomSpriteFactory.CreateParticleSprite( pParticle_Bonus, new PhantomPoint(), 1.0f, true, true );
			pAEComp_Bonus.SetAttachedLayersToAnimateSimultaneously(true);
			// The bonus composition receives a clone of its sprite, while the other three receive
			// the sprite created for them.
			pAEComp_Bonus.ReplaceLayerWithPhantomSprite(2, pSprite_Bonus.Clone(), true);

			PhantomSprite pSprite_Wild = PhantomSpriteFactory.CreateParticleSprite( pParticle_Wild, new PhantomPoint(), 1.0f, true, true );
			pAEComp_Wild.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_Wild.ReplaceLayerWithPhantomSprite(9, pSprite_Wild, true);

			PhantomSprite pSprite_MiniWild = PhantomSpriteFactory.CreateParticleSprite( pParticle_MiniWild, new PhantomPoint(), 1.0f, true, true );
			pAEComp_MiniWild.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_MiniWild.ReplaceLayerWithPhantomSprite(9, pSprite_MiniWild, true);

			PhantomSprite pSprite_Fuse = PhantomSpriteFactory.CreateParticleSprite( pParticle_Fuse, new PhantomPoint(), 1.0f, true, true );
			pAEComp_KillSymbol.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_KillSymbol.ReplaceLayerWithPhantomSprite(6, pSprite_Fuse, true);
		}
	}
}
