/*
 * Loads and prepares the Frozen North game's assets from a bundle and stores each one on a public
 * field for other game code to read. InitializeAssets runs the base initialization first. It then
 * loads the paytable math, the coordinate document and the payline layout, and after those the
 * fonts, textures, After Effects compositions, symbol animations, particles and sounds, in that
 * order. Symbol setup builds a 29-entry composition array in which the gold and silver card
 * variants are clones of the plain card symbols, with layers swapped for a coin underlay or an
 * animal transform animation. Sound setup also fills a map from animal ID to transform sound.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.FrozenNorth
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.NullChecks, false ), 
	  Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false ), 
	  Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false )]
	public class FrozenNorthAssetMap : AssetMap
	{
		/// <summary>
		/// Name of the coordinate document handed to GetCoordLoader during InitializeAssets.
		/// </summary>
		const string _DOC_COORDS = "DashingDollars_FrozenNorth_Coords"; 
	
		const float _STANDARD_FRAMERATE = 16;
	
		//-------------------------------------------------------------
		//  Members
		//-------------------------------------------------------------
		public PaylineConfigData 					paylineConfigData;	
		public MathLoader			 				mathLoader;
		
		// AnimatingComposition (AE Comp) Classes
		public AnimatingAEComposition[]				aeComp_Symbols;
		public AnimatingAEComposition				aeComp_PLT_BG;
		public AnimatingAEComposition				aeComp_PLT_FG;
		public AnimatingAEComposition				aeComp_FreeGamesBannerIntro;
		public AnimatingAEComposition				aeComp_FreeGamesBannerLoop;
		public AnimatingAEComposition				aeComp_FOK_Ice;		
		public AnimatingAEComposition				aeComp_FOK_InfoText_BG;
		public AnimatingAEComposition				aeComp_FOK_InfoText_FG;
		public AnimatingAEComposition				aeComp_FreeSpinMeter;
		public AnimatingAEComposition               aeComp_SYM_2x;
		
		// Texture Classes
		public PhantomTexture						texture_SymbolPreSnowCrystal;
		public PhantomTexture						texture_InfoText_Logo;
		public PhantomTexture						texture_InfoText_PressToStart;
		
		// Font Classes	
		public PhantomFont							font_FSTally;		
		
		// Particle Classes
		public PhantomParticleSystem				particle_FOK_Bear;
		
		// Sound Classes
		public PhantomSample						sample_fn_game_intro;
		public PhantomSample						sample_fx_five_of_a_kind;
		public PhantomSample						sample_music_frozen_north_feature;
		public PhantomSample						sample_music_frozen_north_intro;
		/// <summary>
		/// Transform sound effects keyed by animal ID: 1 moose, 2 wolf, 3 owl. These are the same
		/// IDs that FrozenNorthHydraReelSet treats as animals with silver badge variants. Keys 1 to
		/// 3 are each added once, since Dictionary.Add throws on a duplicate key.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, PhantomSample> dict_fx_transform;
		
		//-------------------------------------------------------------
		//  Constructors
		//-------------------------------------------------------------		
		public FrozenNorthAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{		
		}
		
		//-------------------------------------------------------------
		//  Initialization Methods
		//-------------------------------------------------------------
		/// <summary>
		/// Initializes all assets Phantom will use.
		/// </summary>		
		protected override void InitializeAssets()
		{		
			base.InitializeAssets();
			
			// Setup paycharts.
			mathLoader			 = GetMathLoader();
			assetMapCoordLoader  = GetCoordLoader(_DOC_COORDS);
			// The payline layout is parsed from the text asset for the 50-line configuration.
			paylineConfigData	 = new PaylineConfigData(GetTextAssetData("PaylineConfiguration_50_Lines_FrozenNorth"));			
			
			// Fonts
			SetupFonts();
			
			// Textures
			SetupTextures();
			
			// AEComps
			SetupAEComps();
			
			// Symbols
			SetupSymbols();
			
			// Particles
			SetupParticles();
			
			// Sounds
			SetupSounds();
		}
		
		//-------------------------------------------------------------
		//  Asset Setup
		//-------------------------------------------------------------
		#region Asset Setup
		private void SetupFonts()
		{
			font_FSTally = GetPhantomFont("Fonts1", "FSFeatureTallyFont_");
		}
		
		private void SetupTextures()
		{
			texture_SymbolPreSnowCrystal   = GetPhantomTextureFromJSON("SnowCrystal");
			texture_InfoText_Logo		   = GetPhantomTextureFromJSON("InfoText_Title");
			texture_InfoText_PressToStart  = GetPhantomTextureFromJSON("InfoText_PressToStart");
		}
		
		private void SetupAEComps()
		{
			// Background
			aeComp_PLT_BG  = GetAeComposition("BKG_Reel_Plate_AECompData");
			aeComp_PLT_FG  = GetAeComposition("BKG_Reel_Plate_Feature_AECompData");	

			// Other States
			aeComp_FOK_Ice = GetAeComposition("Overlay_5ofaKind_Ice_AECompData");
	
			// Free Spins
			aeComp_FreeSpinMeter = GetAeComposition("Overlay_FreeSpinMeter_AECompData");
			aeComp_FreeGamesBannerIntro = GetAeComposition("Overlay_FreeGamesBanner_AECompData");
			// Layer 21 of the intro banner is swapped for a sprite wrapping the frost particle
			// system. The composition is then set to animate its attached layers simultaneously.
			aeComp_FreeGamesBannerIntro.ReplaceLayerWithPhantomSprite
					( 21,
					  PhantomSpriteFactory.CreateParticleSprite( GetParticleSystem("8FreeGamesFrost") ),
					  false);
			aeComp_FreeGamesBannerIntro.SetAttachedLayersToAnimateSimultaneously(true);
			
			aeComp_FreeGamesBannerLoop = GetAeComposition("Overlay_FreeGamesBanner_Loop_AECompData");
			// Only the loop banner is flagged to repeat; the intro banner keeps its default.
			aeComp_FreeGamesBannerLoop.SetLoopFlag( true);
			
			// Overlay_5KindBG_AECompData and Overlay_5KindFG_AECompData
			aeComp_FOK_InfoText_BG = GetAeComposition("Overlay_5KindBG_AECompData");
			aeComp_FOK_InfoText_FG = GetAeComposition("Overlay_5KindFG_AECompData");
			
			// SYM_2x_AECompData
			aeComp_SYM_2x = GetAeComposition("SYM_2x_AECompData");
			// The 2x composition plays from frame 0 to its own end frame at its own frame rate,
			// with the remaining arguments passed as given. It is then set to loop with a count of
			// -1.
			aeComp_SYM_2x.SetPlaybackInfo
					( 0, 
					  aeComp_SYM_2x.GetEndFrame(), 
					  aeComp_SYM_2x.GetFrameRate(), 
					  true, 
					  0, 
					  19, 
					  19);
			aeComp_SYM_2x.SetLoopFlag(true, -1);
		}
	
		private void SetupSymbols()
		{
			// Need this when we gotta overide.
			PhantomTexture gCoinUnderlay = GetPhantomTextureFromJSON("dd_coin_underlay");			
		
			// Transform related
			AnimatingAEComposition transformMoose  = GetAeComposition("SYM_Transform_Moose_AECompData");
			AnimatingAEComposition transformWolf   = GetAeComposition("SYM_Transform_Wolf_AECompData");
			AnimatingAEComposition transformOwl    = GetAeComposition("SYM_Transform_Owl_AECompData");
			// Sparkle particles are attached to the three transform compositions here, before they
			// are cloned into the silver symbols below.
			AddParticleToTransformAE(transformMoose);
			AddParticleToTransformAE(transformWolf);
			AddParticleToTransformAE(transformOwl);
			
			// Index layout: 0 bear, 1 to 3 moose, wolf and owl, 4 fox, 5 to 8 A, K, Q and J. Then
			// 9 to 12 are gold A to J, 13 to 24 silver cards in groups of three per card, 25 to 27
			// separate moose, wolf and owl loads, and 28 the snow crystal. The reel set's
			// multiplier logic relies on these IDs.
			aeComp_Symbols = new AnimatingAEComposition[29];
				
			// Base Symbols
			aeComp_Symbols[ 0] = GetAeComposition("SYM_Bear_AECompData");
			aeComp_Symbols[ 0].SetLoops(true);
			aeComp_Symbols[ 1] = GetAeComposition("SYM_Moose_AECompData");
			aeComp_Symbols[ 2] = GetAeComposition("SYM_Wolf_AECompData");
			aeComp_Symbols[ 3] = GetAeComposition("SYM_Owl_AECompData");
			aeComp_Symbols[ 4] = GetAeComposition("SYM_Fox_AECompData");
			
			aeComp_Symbols[ 5] = GetAeComposition("SYM_A_AECompData");
			aeComp_Symbols[ 6] = GetAeComposition("SYM_K_AECompData");
			aeComp_Symbols[ 7] = GetAeComposition("SYM_Q_AECompData");
			aeComp_Symbols[ 8] = GetAeComposition("SYM_J_AECompData");

			// (gold) Card Sym
			aeComp_Symbols[ 9] = aeComp_Symbols[ 5].Clone();
			aeComp_Symbols[10] = aeComp_Symbols[ 6].Clone();
			aeComp_Symbols[11] = aeComp_Symbols[ 7].Clone();
			aeComp_Symbols[12] = aeComp_Symbols[ 8].Clone();
			
			aeComp_Symbols[ 9].ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(gCoinUnderlay), false);
			aeComp_Symbols[10].ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(gCoinUnderlay), false);
			aeComp_Symbols[11].ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(gCoinUnderlay), false);
			aeComp_Symbols[12].ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(gCoinUnderlay), false);
			
			// (silver) Card Sym
			aeComp_Symbols[13] = aeComp_Symbols[ 5].Clone();
			aeComp_Symbols[14] = aeComp_Symbols[ 5].Clone();
			aeComp_Symbols[15] = aeComp_Symbols[ 5].Clone();
			
			aeComp_Symbols[16] = aeComp_Symbols[ 6].Clone();
			aeComp_Symbols[17] = aeComp_Symbols[ 6].Clone();
			aeComp_Symbols[18] = aeComp_Symbols[ 6].Clone();
			
			aeComp_Symbols[19] = aeComp_Symbols[ 7].Clone();
			aeComp_Symbols[20] = aeComp_Symbols[ 7].Clone();
			aeComp_Symbols[21] = aeComp_Symbols[ 7].Clone();
			
			aeComp_Symbols[22] = aeComp_Symbols[ 8].Clone();
			aeComp_Symbols[23] = aeComp_Symbols[ 8].Clone();
			aeComp_Symbols[24] = aeComp_Symbols[ 8].Clone();
			
			// Each call passes a single clone of one transform, and AddTransformToSymbol wraps
			// that same clone for all four listed symbols. For example, the moose clone goes into
			// 13, 16, 19 and 22, the moose variants of A, K, Q and J.
			AddTransformToSymbol(new int[] {13, 16, 19, 22}, transformMoose.Clone());
			AddTransformToSymbol(new int[] {14, 17, 20, 23}, transformWolf.Clone());
			AddTransformToSymbol(new int[] {15, 18, 21, 24}, transformOwl.Clone());
			
			// Smaller Base Symbols
			aeComp_Symbols[25] = GetAeComposition("SYM_Moose_AECompData");
			aeComp_Symbols[26] = GetAeComposition("SYM_Wolf_AECompData");
			aeComp_Symbols[27] = GetAeComposition("SYM_Owl_AECompData");
			
			aeComp_Symbols[28] = GetAeComposition("SYM_SnowCrystal_AECompData");
			aeComp_Symbols[28].SetLoops(true);
			// The snowflake particle is set to loop. It replaces layer 11 of the snow crystal with
			// the flag set to true, unlike the false used for the card underlays.
			PhantomParticleSystem snowFlakes = GetParticleSystem("Sym_SnowflakeSparkles");
			snowFlakes.SetLoopFlag(true);
			aeComp_Symbols[28].ReplaceLayerWithPhantomSprite (11, PhantomSpriteFactory.CreateParticleSprite( snowFlakes ), true);
			aeComp_Symbols[28].SetAttachedLayersToAnimateSimultaneously(true);
		}
		
		/// <summary>
		/// For each listed index, layer 2 of that symbol's composition is replaced with a sprite
		/// wrapping aeTransform and set to animate alongside the symbol. Every index must already
		/// hold a composition in aeComp_Symbols.
		/// </summary>
		private void AddTransformToSymbol(int[] symbolIDs, AnimatingAEComposition aeTransform)
		{
			for (int i = 0; i < symbolIDs.Length; i++)
			{
				aeComp_Symbols[symbolIDs[i]].ReplaceLayerWithPhantomSprite
						(2, 
						 PhantomSpriteFactory.CreateAnimatingAECompSprite(aeTransform),
						 true);
				aeComp_Symbols[symbolIDs[i]].SetAttachedLayersToAnimateSimultaneously(true);
			}
		}
		
		/// <summary>
		/// Replaces layer 4 of a transform composition with a sprite around a newly fetched
		/// royalTransformSparkles particle system, so each of the three transforms gets its own
		/// particle system.
		/// </summary>
		private void AddParticleToTransformAE(AnimatingAEComposition aeCompTransform)
		{
			aeCompTransform.ReplaceLayerWithPhantomSprite
					(4, 
					 PhantomSpriteFactory.CreateParticleSprite(GetParticleSystem("royalTransformSparkles")),
					 true);
			aeCompTransform.SetAttachedLayersToAnimateSimultaneously(true);
		}

		private void SetupParticles()
		{
			particle_FOK_Bear = GetParticleSystem("fiveKindBearOverlay");
		}
		
		private void SetupSounds()
		{
			sample_fn_game_intro 			  = GetPhantomSample("fn_game_intro");
			sample_fx_five_of_a_kind 		  = GetPhantomSample("fx_five_of_a_kind");
			sample_music_frozen_north_feature = GetPhantomSample("music_frozen_north_feature");
			sample_music_frozen_north_intro   = GetPhantomSample("music_frozen_north_intro");
			dict_fx_transform				  = new System.Collections.Generic.Dictionary<int, PhantomSample>();
			dict_fx_transform.Add(1, GetPhantomSample("fx_transform_moose"));
			dict_fx_transform.Add(2, GetPhantomSample("fx_transform_wolf"));
			dict_fx_transform.Add(3, GetPhantomSample("fx_transform_owl")); 

		}
		#endregion
	}
}
