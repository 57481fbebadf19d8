/*
 * Loads the RocketBash slot game's assets out of a PhantomAssetBundle by name and exposes them as
 * public fields: symbol tile maps, compositions, particle systems, sound samples, fonts and the
 * coordinate and math loaders. The override InitializeAssets runs the base version first. It then
 * fills fixed 15-slot symbol arrays for the main and the free game and wraps each tile map in an
 * AnimatingTileMap. It looks up every composition, particle system, sample and font. Last, it
 * calls AttachSpritesToAEComps, which embeds particles, font sprites and nested compositions into
 * composition layers. That step depends on every field it reads already being loaded.
 */
using UnityEngine;
using Phantom;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RocketBash
{
	/// <summary>
	/// These IL2CPP options drop the generated null, array-bounds and divide-by-zero checks for
	/// this class, so a missing asset or a bad index here is not stopped by those runtime checks.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.DivideByZeroChecks, false)]
	public class RocketBashAssetMap : AssetMap
	{
	
	//ART OUTPUT-------------------------------------------------
		public PhantomTexture texture_Sym_Special_Firework_Empty ;
		
		/// <summary>
		/// Holds 15 symbol tile maps in the fixed order set by mainTileMapNames; the public
		/// animTileMaps_Main wraps them index for index.
		/// </summary>
		private PhantomTileMap[]	_tileMaps_Main;
		private PhantomTileMap[]	_tileMaps_Free;

		/// <summary>
		/// The two "Empty" symbol variants are loaded on their own and are not part of the 15-entry
		/// symbol arrays.
		/// </summary>
		private PhantomTileMap		_tileMap_Sym_Special_Firework_Empty ;
		private PhantomTileMap		_tileMap_Sym_Special_Flare_Empty ;
		

		/// <summary>
		/// Filled by GetMathLoader near the end of InitializeAssets; null until then.
		/// </summary>
		public MathLoader			mathLoader_Game ;

		/// <summary>
		/// animTileMaps_Main[i] wraps _tileMaps_Main[i], so an index means the same symbol in both
		/// arrays.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_Main ;
		public AnimatingTileMap[] animTileMaps_Free ;

		public AnimatingTileMap   animTileMap_Sym_Special_Firework_Empty ;
		public AnimatingTileMap   animTileMap_Sym_Special_Flare_Empty ;
		
		/// <summary>
		/// Every composition is fetched by name in InitializeAssets. The intro and outro ones, plus
		/// several symbol ones, are changed afterwards by AttachSpritesToAEComps.
		/// </summary>
		public AnimatingAEComposition	aeComp_BG_Bkg_AECompData ;
		public AnimatingAEComposition	aeComp_BG_BKG_ShootingStar_AECompData ;
		public AnimatingAEComposition	aeComp_BG_ReelFrame_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Bkg_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Firework_1_Idle_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Firework_1_Pick_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Firework_1_Text_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Firework_2_Retrig_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Firework_2_Text_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Intro_Enter_Idle_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Intro_Enter_Plaque_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Intro_Enter_Press_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Intro_Enter_ROOT_AECompData ;
		/// <summary>
		/// Unlike the fields around it, the Intro Idle and Intro Exit ROOT compositions are not
		/// looked up by name. They are clones of the Intro Enter ROOT, taken before its plaque
		/// layer is replaced.
		/// </summary>
		public AnimatingAEComposition	aeComp_FG_Intro_Idle_ROOT_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Intro_Exit_ROOT_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Intro_Exit_Press_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Outro_Enter_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Outro_Exit_Plaque_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Outro_Exit_Press_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Outro_Exit_ROOT_AECompData ;
		public AnimatingAEComposition	aeComp_FG_Outro_Idle_AECompData ;
		public AnimatingAEComposition	aeComp_FG_ReelFrame_AECompData ;
		public AnimatingAEComposition	aeComp_IM_RocketBash_AECompData ;
		public AnimatingAEComposition	aeComp_Sym_A_AECompData ;
		public AnimatingAEComposition	aeComp_Sym_Feat_Wild_Pay_AECompData ;
		public AnimatingAEComposition	aeComp_Sym_Special_Firework_Land_AECompData ;
		public AnimatingAEComposition	aeComp_Sym_Special_Firework_Trigger_AECompData ;
		public AnimatingAEComposition	aeComp_Sym_Special_Flare_Pay_AECompData ;
		public AnimatingAEComposition	aeComp_Sym_Special_Flare_Trigger_AECompData ;
		public AnimatingAEComposition	aeComp_Sym_Wild_FullReel_Pay_AECompData;
		
		/// <summary>
		/// FG_Intro_Exit, FG_Outro_Enter and FG_Outro_Exit are switched to looping after loading.
		/// Feat_ReelFire is only used through clones attached to the outro press composition.
		/// </summary>
		public PhantomParticleSystem	particle_BG_BKG_Ambient ;
		public PhantomParticleSystem	particle_BG_BKG_ShootingStar ;
		public PhantomParticleSystem	particle_Feat_Firework1 ;
		public PhantomParticleSystem	particle_Feat_Firework2 ;
		public PhantomParticleSystem	particle_Feat_Firework3 ;
		public PhantomParticleSystem	particle_Feat_Firework4 ;
		public PhantomParticleSystem	particle_Feat_Firework5 ;
		public PhantomParticleSystem	particle_Feat_Firework_1_Pick ;
		public PhantomParticleSystem	particle_Feat_Firework_1_Text ;
		public PhantomParticleSystem	particle_Feat_Firework_3_Cover ;
		public PhantomParticleSystem	particle_Feat_Firework_4_Cover ;
		public PhantomParticleSystem	particle_Feat_ReelFire ;
		public PhantomParticleSystem	particle_FG_BKG_Ambient ;
		public PhantomParticleSystem	particle_FG_Feat_ReelFire ;
		public PhantomParticleSystem	particle_FG_Intro_Exit ;
		public PhantomParticleSystem	particle_FG_Outro_Enter ;
		public PhantomParticleSystem	particle_FG_Outro_Exit ;
		public PhantomParticleSystem	particle_FG_Retrigger ;
		public PhantomParticleSystem	particle_IM_RocketBash ;
		public PhantomParticleSystem	particle_Sym_A_Pay ;
		public PhantomParticleSystem	particle_Sym_Feat_Wild_Pay ;
		public PhantomParticleSystem	particle_Sym_Special_Firework_Pay ;
		public PhantomParticleSystem	particle_Sym_Special_Firework_Trigger ;
		public PhantomParticleSystem	particle_Sym_Special_Flare_Pay ;
		public PhantomParticleSystem	particle_Sym_Special_Flare_Trigger ;
		public PhantomParticleSystem	particle_Sym_Wild_FullReel_Pay ;
		public PhantomParticleSystem	particle_Anticipation_Reel ;
		public PhantomParticleSystem	particle_Anticipation_Sym ;

		/// <summary>
		/// These array sizes must match the numbered sample names loaded in InitializeAssets. For
		/// example, RBBonusTrig1 to RBBonusTrig5 go into slots 0 to 4, so adding a sample means
		/// changing both places.
		/// </summary>
		public PhantomSample[] samples_RBBonusTrig = new PhantomSample[5];
		public PhantomSample[] samples_RBBurst = new PhantomSample[3];
		public PhantomSample[] samples_RBCounterLoop = new PhantomSample[3];
		public PhantomSample[] samples_RBPickemCreditResult = new PhantomSample[3];
		public PhantomSample[] samples_RBSmallPay = new PhantomSample[3];
		public PhantomSample[] samples_RBSparklerTrig = new PhantomSample[5];
		public PhantomSample[] samples_RBFeature3abc = new PhantomSample[3];
		
		public PhantomSample sample_RBAnticipation ;
		public PhantomSample sample_RBBonusBangup ;
		public PhantomSample sample_RBBonusBangupStinger ;
		public PhantomSample sample_RBBonusIntro ;
		public PhantomSample sample_RBBonusLoop ;
		public PhantomSample sample_RBBonusOutro ;
		public PhantomSample sample_RBBonusTriggered ;
		public PhantomSample sample_RBFeature2 ;
		public PhantomSample sample_RBFeature4 ;
		public PhantomSample sample_RBIntro ;
		public PhantomSample sample_RBLargeJack ;
		public PhantomSample sample_RBLargeStinger ;
		public PhantomSample sample_RBMicroPay ;
		public PhantomSample sample_RBPickemLaunch ;
		public PhantomSample sample_RBPickemExplosion ;
		public PhantomSample sample_RBSmallJack ;
		public PhantomSample sample_RBSmallStinger ;
		public PhantomSample sample_RBStinger ;
		public PhantomSample sample_RBStoryboard ;
		public PhantomSample sample_RBStoryboardAmb ;
		public PhantomSample sample_RBBonusIntroExit ;
		public PhantomSample sample_RBBonusOutroExit ;

		/// <summary>
		/// All four fonts come from the same "Font1" asset and differ only by the name prefix
		/// passed to GetPhantomFont.
		/// </summary>
		public PhantomFont	font_Tally ;
		public PhantomFont	font_Multiplier ;
		public PhantomFont	font_Pickem ;
		public PhantomFont	font_FGFont ;

		/// <summary>
		/// These are built from font_FGFont in AttachSpritesToAEComps, one per intro state. Each is
		/// placed into the plaque's font layer before that state's plaque clone is taken.
		/// </summary>
		public PhantomSprite sprite_FGFontIntroEnter ;
		public PhantomSprite sprite_FGFontIntroIdle ;
		public PhantomSprite sprite_FGFontIntroExit ;


		/// <summary>
		/// The base class receives the bundle and stage size. The assets themselves are filled in
		/// by the InitializeAssets override, not here.
		/// </summary>
		public RocketBashAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}
		
		
		override protected void InitializeAssets()
		{
			// Base initialization runs before any lookup below.
			base.InitializeAssets() ;

			// Both name tables must stay at 15 entries, matching the tile map arrays and the
			// literal 15 in the wrapping loops.
			string[] mainTileMapNames = new string[15];
			string[] freeTileMapNames = new string[15];
			PhantomTileMap tMap ;

			texture_Sym_Special_Firework_Empty	=	GetPhantomTextureFromJSON("Sym_Special_Firework_Empty");

			// The arrays are recreated on every call, so a repeated initialization replaces the
			// references rather than adding to them.
			_tileMaps_Main = new PhantomTileMap[15];
			_tileMaps_Free = new PhantomTileMap[15];
			
			animTileMaps_Main = new AnimatingTileMap[15];
			animTileMaps_Free = new AnimatingTileMap[15];
			
			// The slot order defines the symbol index used by both the main and the free tile map
			// arrays. Wild variants fill 0 to 3, letter symbols 4 to 12, and the two specials 13
			// and 14.
			mainTileMapNames[0] = "Sym_Feat_Wild";
			mainTileMapNames[1] = "Sym_Wild_FullReel_01";
			mainTileMapNames[2] = "Sym_Wild_FullReel_02";
			mainTileMapNames[3] = "Sym_Wild_FullReel_03";
			mainTileMapNames[4] = "Sym_A";
			mainTileMapNames[5] = "Sym_B";
			mainTileMapNames[6] = "Sym_C";
			mainTileMapNames[7] = "Sym_D";
			mainTileMapNames[8] = "Sym_E";
			mainTileMapNames[9] = "Sym_F";
			mainTileMapNames[10] = "Sym_G";
			mainTileMapNames[11] = "Sym_H";
			mainTileMapNames[12] = "Sym_I";
			mainTileMapNames[13] = "Sym_Special_Firework";
			mainTileMapNames[14] = "Sym_Special_Flare";

			// GetPhantomTileMap takes an array of names, so each single name is wrapped in a
			// one-element array.
			for	( int k = 0; k < _tileMaps_Main.Length; k++ )
			{
				tMap = GetPhantomTileMap(new string[] { mainTileMapNames[k] });
				_tileMaps_Main[k] = tMap ;
			}
			
			// The empty Firework and Flare maps go into their own fields rather than extra array
			// slots, so the symbol indices 0 to 14 stay unchanged.
			_tileMap_Sym_Special_Firework_Empty		=	GetPhantomTileMap(new string[] { "Sym_Special_Firework_Empty" }) ;
			_tileMap_Sym_Special_Flare_Empty		=	GetPhantomTileMap(new string[] { "Sym_Special_Flare_Empty" }) ;
			
			// The bound is the literal 15 rather than the array length, so it only stays correct
			// while the tile map arrays keep 15 slots.
			for	( int n = 0; n < 15; n++ )
			{
				// The wrappers must be built after the tile map loop above, because they take the
				// loaded map at the same index.
				animTileMaps_Main[n] = new AnimatingTileMap(_tileMaps_Main[n], null, 0, 0, 0, 16.0f);
			}
			
			// The empty variants get the same wrapper arguments as the regular symbols.
			animTileMap_Sym_Special_Firework_Empty	=	new AnimatingTileMap(_tileMap_Sym_Special_Firework_Empty, null, 0, 0, 0, 16.0f);
			animTileMap_Sym_Special_Flare_Empty		=	new AnimatingTileMap(_tileMap_Sym_Special_Flare_Empty, null, 0, 0, 0, 16.0f);

			// The free game uses the same 15 names in the same order but fills its own arrays and
			// wrappers. A symbol index therefore means the same symbol in both sets.
			freeTileMapNames[0] = "Sym_Feat_Wild";
			freeTileMapNames[1] = "Sym_Wild_FullReel_01";
			freeTileMapNames[2] = "Sym_Wild_FullReel_02";
			freeTileMapNames[3] = "Sym_Wild_FullReel_03";
			freeTileMapNames[4] = "Sym_A";
			freeTileMapNames[5] = "Sym_B";
			freeTileMapNames[6] = "Sym_C";
			freeTileMapNames[7] = "Sym_D";
			freeTileMapNames[8] = "Sym_E";
			freeTileMapNames[9] = "Sym_F";
			freeTileMapNames[10] = "Sym_G";
			freeTileMapNames[11] = "Sym_H";
			freeTileMapNames[12] = "Sym_I";
			freeTileMapNames[13] = "Sym_Special_Firework";
			freeTileMapNames[14] = "Sym_Special_Flare";

			// This loop mirrors the main loop and reads freeTileMapNames at the matching index.
			for	( int k = 0; k < _tileMaps_Free.Length; k++ )
			{
				tMap = GetPhantomTileMap(new string[] { freeTileMapNames[k] });
				_tileMaps_Free[k] = tMap ;
			}

			// As with the main set, this must follow the free tile map loop, and the literal 15
			// must match the array size.
			for	( int n = 0; n < 15; n++ )
			{
				animTileMaps_Free[n] = new AnimatingTileMap(_tileMaps_Free[n], null, 0, 0, 0, 16.0f);
			}


			// Each composition is looked up by the field's name without the "aeComp_" prefix.
			aeComp_BG_Bkg_AECompData						= GetAeComposition("BG_Bkg_AECompData" ) ;
			aeComp_BG_BKG_ShootingStar_AECompData			= GetAeComposition("BG_BKG_ShootingStar_AECompData" ) ;
			aeComp_BG_ReelFrame_AECompData					= GetAeComposition("BG_ReelFrame_AECompData" ) ;
			aeComp_FG_Bkg_AECompData						= GetAeComposition("FG_Bkg_AECompData" ) ;
			aeComp_FG_Firework_1_Idle_AECompData			= GetAeComposition("FG_Firework_1_Idle_AECompData" ) ;
			// Looping is enabled right after the lookup, on the loaded instance. The same applies
			// to the other SetLoopFlag calls below, which set the flag on those compositions only.
			aeComp_FG_Firework_1_Idle_AECompData.SetLoopFlag(true, 2500.0f);
			aeComp_FG_Firework_1_Pick_AECompData			= GetAeComposition("FG_Firework_1_Pick_AECompData" ) ;
			aeComp_FG_Firework_1_Text_AECompData			= GetAeComposition("FG_Firework_1_Text_AECompData" ) ;
			aeComp_FG_Firework_1_Text_AECompData.SetLoopFlag(true, 2500.0f);
			aeComp_FG_Firework_2_Retrig_AECompData			= GetAeComposition("FG_Firework_2_Retrig_AECompData" ) ;
			aeComp_FG_Firework_2_Text_AECompData			= GetAeComposition("FG_Firework_2_Text_AECompData" ) ;
			aeComp_FG_Intro_Enter_Idle_AECompData			= GetAeComposition("FG_Intro_Enter_Idle_AECompData" ) ;
			aeComp_FG_Intro_Enter_Idle_AECompData.SetLoopFlag(true, -1.0f);
			aeComp_FG_Intro_Enter_Plaque_AECompData			= GetAeComposition("FG_Intro_Enter_Plaque_AECompData" ) ;
			aeComp_FG_Intro_Enter_Press_AECompData			= GetAeComposition("FG_Intro_Enter_Press_AECompData" ) ;
			aeComp_FG_Intro_Enter_ROOT_AECompData			= GetAeComposition("FG_Intro_Enter_ROOT_AECompData" ) ;
			// Both clones are taken here, before AttachSpritesToAEComps replaces the Enter ROOT's
			// plaque layer. Each root later receives its own plaque sprite instead of sharing the
			// Enter one.
			aeComp_FG_Intro_Idle_ROOT_AECompData			= aeComp_FG_Intro_Enter_ROOT_AECompData.Clone() ;
			aeComp_FG_Intro_Exit_ROOT_AECompData			= aeComp_FG_Intro_Enter_ROOT_AECompData.Clone() ;
			aeComp_FG_Intro_Exit_Press_AECompData			= GetAeComposition("FG_Intro_Exit_Press_AECompData" ) ;
			aeComp_FG_Outro_Enter_AECompData				= GetAeComposition("FG_Outro_Enter_AECompData" ) ;
			aeComp_FG_Outro_Exit_Plaque_AECompData			= GetAeComposition("FG_Outro_Exit_Plaque_AECompData" ) ;
			aeComp_FG_Outro_Exit_Press_AECompData			= GetAeComposition("FG_Outro_Exit_Press_AECompData" ) ;
			aeComp_FG_Outro_Exit_ROOT_AECompData			= GetAeComposition("FG_Outro_Exit_ROOT_AECompData" ) ;
			aeComp_FG_Outro_Idle_AECompData					= GetAeComposition("FG_Outro_Idle_AECompData" ) ;
			aeComp_FG_Outro_Idle_AECompData.SetLoopFlag(true, -1.0f);
			aeComp_FG_ReelFrame_AECompData					= GetAeComposition("FG_ReelFrame_AECompData" ) ;
			aeComp_FG_ReelFrame_AECompData.SetLoopFlag(true, -1.0f);
			aeComp_IM_RocketBash_AECompData					= GetAeComposition("IM_RocketBash_AECompData" ) ;
			aeComp_Sym_A_AECompData							= GetAeComposition("Sym_A_AECompData" ) ;
			aeComp_Sym_Feat_Wild_Pay_AECompData				= GetAeComposition("Sym_Feat_Wild_Pay_AECompData" ) ;
			aeComp_Sym_Special_Firework_Land_AECompData		= GetAeComposition("Sym_Special_Firework_Land_AECompData" ) ;
			aeComp_Sym_Special_Firework_Trigger_AECompData	= GetAeComposition("Sym_Special_Firework_Trigger_AECompData" ) ;
			aeComp_Sym_Special_Flare_Pay_AECompData			= GetAeComposition("Sym_Special_Flare_Pay_AECompData" ) ;
			aeComp_Sym_Special_Flare_Trigger_AECompData		= GetAeComposition("Sym_Special_Flare_Trigger_AECompData" ) ;
			aeComp_Sym_Wild_FullReel_Pay_AECompData			= GetAeComposition("Sym_Wild_FullReel_Pay_AECompData" ) ;
			
			// particles ------------------------------------------------
			particle_BG_BKG_Ambient							= GetParticleSystem("BG_BKG_Ambient" ) ;
			// Particle systems are looked up by the field's name without the "particle_" prefix.
			particle_BG_BKG_ShootingStar					= GetParticleSystem("BG_BKG_ShootingStar" ) ;
			particle_Feat_Firework1							= GetParticleSystem("Feat_Firework1" ) ;
			particle_Feat_Firework2							= GetParticleSystem("Feat_Firework2" ) ;
			particle_Feat_Firework3							= GetParticleSystem("Feat_Firework3" ) ;
			particle_Feat_Firework4							= GetParticleSystem("Feat_Firework4" ) ;
			particle_Feat_Firework5							= GetParticleSystem("Feat_Firework5" ) ;
			particle_Feat_Firework_1_Pick					= GetParticleSystem("Feat_Firework_1_Pick" ) ;
			particle_Feat_Firework_1_Text					= GetParticleSystem("Feat_Firework_1_Text" ) ;
			particle_Feat_Firework_3_Cover					= GetParticleSystem("Feat_Firework_3_Cover" ) ;
			particle_Feat_Firework_4_Cover					= GetParticleSystem("Feat_Firework_4_Cover" ) ;
			particle_Feat_ReelFire							= GetParticleSystem("Feat_ReelFire" ) ;
			particle_FG_BKG_Ambient							= GetParticleSystem("FG_BKG_Ambient" ) ;
			particle_FG_Feat_ReelFire						= GetParticleSystem("FG_Feat_ReelFire" ) ;
			particle_FG_Intro_Exit							= GetParticleSystem("FG_Intro_Exit" ) ;
			particle_FG_Outro_Enter							= GetParticleSystem("FG_Outro_Enter" ) ;
			particle_FG_Outro_Exit							= GetParticleSystem("FG_Outro_Exit" ) ;
			particle_FG_Retrigger							= GetParticleSystem("FG_Retrigger" ) ;
			particle_IM_RocketBash							= GetParticleSystem("IM_RocketBash" ) ;
			particle_Sym_A_Pay								= GetParticleSystem("Sym_A_Pay" ) ;
			particle_Sym_Feat_Wild_Pay						= GetParticleSystem("Sym_Feat_Wild_Pay" ) ;
			particle_Sym_Special_Firework_Pay				= GetParticleSystem("Sym_Special_Firework_Pay" ) ;
			particle_Sym_Special_Firework_Trigger			= GetParticleSystem("Sym_Special_Firework_Trigger" ) ;
			particle_Sym_Special_Flare_Pay					= GetParticleSystem("Sym_Special_Flare_Pay" ) ;
			particle_Sym_Special_Flare_Trigger				= GetParticleSystem("Sym_Special_Flare_Trigger" ) ;
			particle_Sym_Wild_FullReel_Pay					= GetParticleSystem("Sym_Wild_FullReel_Pay" ) ;
			particle_Anticipation_Reel						= GetParticleSystem("Anticipation_Reel" ) ;
			particle_Anticipation_Sym						= GetParticleSystem("Anticipation_Sym" ) ;
			
			// Only these three particle systems are set to loop. All others keep whatever looping
			// state they were loaded with.
			particle_FG_Intro_Exit.SetLoopFlag(true);
			particle_FG_Outro_Exit.SetLoopFlag(true);
			particle_FG_Outro_Enter.SetLoopFlag(true);

			// attach samples -------------------------------------------
			
			sample_RBAnticipation				=	GetPhantomSample( "RBAnticipation", true );
			sample_RBBonusBangup				=	GetPhantomSample( "RBBonusBangup", true );
			sample_RBBonusBangupStinger			=	GetPhantomSample( "RBBonusBangupStinger", true );
			sample_RBBonusIntro					=	GetPhantomSample( "RBBonusIntro", true );
			sample_RBBonusLoop					=	GetPhantomSample( "RBBonusLoop", true );
			sample_RBBonusOutro					=	GetPhantomSample( "RBBonusOutro", true );
			// Slot n holds the sample named with n + 1.
			samples_RBBonusTrig[0]				=	GetPhantomSample( "RBBonusTrig1", true );
			samples_RBBonusTrig[1]				=	GetPhantomSample( "RBBonusTrig2", true );
			samples_RBBonusTrig[2]				=	GetPhantomSample( "RBBonusTrig3", true );
			samples_RBBonusTrig[3]				=	GetPhantomSample( "RBBonusTrig4", true );
			samples_RBBonusTrig[4]				=	GetPhantomSample( "RBBonusTrig5", true );
			sample_RBBonusTriggered				=	GetPhantomSample( "RBBonusTriggered", true );
			samples_RBBurst[0]					=	GetPhantomSample( "RBBurst1", true );
			samples_RBBurst[1]					=	GetPhantomSample( "RBBurst2", true );
			samples_RBBurst[2]					=	GetPhantomSample( "RBBurst3", true );
			samples_RBCounterLoop[0]			=	GetPhantomSample( "RBCounterLoop1", true );
			samples_RBCounterLoop[1]			=	GetPhantomSample( "RBCounterLoop2", true );
			samples_RBCounterLoop[2]			=	GetPhantomSample( "RBCounterLoop3", true );
			sample_RBFeature2					=	GetPhantomSample( "RBFeature2", true );
			sample_RBFeature4					=	GetPhantomSample( "RBFeature4", true );
			sample_RBIntro						=	GetPhantomSample( "RBIntro", true );
			sample_RBLargeJack					=	GetPhantomSample( "RBLargeJack", true );
			sample_RBLargeStinger				=	GetPhantomSample( "RBLargeStinger", true );
			sample_RBMicroPay					=	GetPhantomSample( "RBMicroPay", true );
			samples_RBPickemCreditResult[0]		=	GetPhantomSample( "RBPickemCreditResult1", true );
			samples_RBPickemCreditResult[1]		=	GetPhantomSample( "RBPickemCreditResult2", true );
			samples_RBPickemCreditResult[2]		=	GetPhantomSample( "RBPickemCreditResult3", true );
			sample_RBPickemLaunch				=	GetPhantomSample( "RBPickemLaunch", true );
			sample_RBPickemExplosion			=	GetPhantomSample( "RBPickemExplosion", true );
			sample_RBSmallJack					=	GetPhantomSample( "RBSmallJack", true );
			samples_RBSmallPay[0]				=	GetPhantomSample( "RBSmallPay1", true );
			samples_RBSmallPay[1]				=	GetPhantomSample( "RBSmallPay2", true );
			samples_RBSmallPay[2]				=	GetPhantomSample( "RBSmallPay3", true );
			sample_RBSmallStinger				=	GetPhantomSample( "RBSmallStinger", true );
			sample_RBStinger					=	GetPhantomSample( "RBStinger", true );
			sample_RBStoryboard					=	GetPhantomSample( "RBStoryboard", true );
			sample_RBStoryboardAmb				=	GetPhantomSample( "RBStoryboardAmb", true );
			sample_RBBonusIntroExit				=	GetPhantomSample( "RBBonusIntroExit", true );
			sample_RBBonusOutroExit				=	GetPhantomSample( "RBBonusOutroExit", true );
			samples_RBSparklerTrig[0]			=	GetPhantomSample( "RBSparklerTrig1", true );
			samples_RBSparklerTrig[1]			=	GetPhantomSample( "RBSparklerTrig2", true );
			samples_RBSparklerTrig[2]			=	GetPhantomSample( "RBSparklerTrig3", true );
			samples_RBSparklerTrig[3]			=	GetPhantomSample( "RBSparklerTrig4", true );
			samples_RBSparklerTrig[4]			=	GetPhantomSample( "RBSparklerTrig5", true );
			// The a, b and c variants of RBFeature3 map to slots 0, 1 and 2.
			samples_RBFeature3abc[0]			=	GetPhantomSample( "RBFeature3a", true );
			samples_RBFeature3abc[1]			=	GetPhantomSample( "RBFeature3b", true );
			samples_RBFeature3abc[2]			=	GetPhantomSample( "RBFeature3c", true );
			
			// The second argument picks a prefix within "Font1"; all four fonts share that one
			// source asset.
			font_Tally		=	GetPhantomFont("Font1", "TallyFont_");
			font_Multiplier	=	GetPhantomFont("Font1", "MultiplierFont_");
			font_Pickem		=	GetPhantomFont("Font1", "PickemFont_");
			font_FGFont		=	GetPhantomFont("Font1", "FGFont_");

			// The coordinate loader is stored in a field that is not declared in this class.
			assetMapCoordLoader = GetCoordLoader("RocketBashUNITY_Coords");
			mathLoader_Game = GetMathLoader();

				
			// This must stay the last step. It reads the compositions, particle systems and
			// font_FGFont loaded above, and running it earlier would pass unloaded fields to the
			// attach calls.
			AttachSpritesToAEComps();

		}

		/// <summary>
		/// Builds the nested composition trees for the intro and outro. One plaque composition,
		/// aeComp_FG_Intro_Enter_Plaque_AECompData, is reconfigured step by step, and a clone of it
		/// is handed to a different root after each step. Reordering these blocks changes what each
		/// root shows.
		/// </summary>
		void AttachSpritesToAEComps() {
			
			// These layer indices are used as given, with kPlaqueID and kReelFirePay both 0.
			// kFirework_1_Text is used for a layer in the outro plaque, not in a Firework_1
			// composition.
			int kFontEnter =10;
			int kPressEnter = 9;
			int kPlaqueID = 0;
			int kFirework_1_Text = 18;
			int kReelFirePay = 0;

			// The integer is the composition layer that the particle sprite replaces. True asks
			// for trailing, which the helper inverts before passing it to the sprite factory.
			AttachParticleSpriteToAeComp(aeComp_IM_RocketBash_AECompData, particle_IM_RocketBash, 3, true );
			AttachParticleSpriteToAeComp(aeComp_BG_BKG_ShootingStar_AECompData, particle_BG_BKG_ShootingStar, 0, true );
			AttachParticleSpriteToAeComp(aeComp_Sym_Feat_Wild_Pay_AECompData, particle_Sym_Feat_Wild_Pay, 5, true );
			// The symbol trigger and pay attachments here pass false for trailing.
			AttachParticleSpriteToAeComp(aeComp_Sym_Special_Firework_Trigger_AECompData, particle_Sym_Special_Firework_Trigger, 2, false );

			AttachParticleSpriteToAeComp(aeComp_Sym_Special_Flare_Pay_AECompData, particle_Sym_Special_Flare_Pay, 0, false );
			AttachParticleSpriteToAeComp(aeComp_Sym_Special_Flare_Trigger_AECompData, particle_Sym_Special_Flare_Trigger, 2, false);
			AttachParticleSpriteToAeComp(aeComp_FG_Firework_1_Text_AECompData, particle_Feat_Firework_1_Text, 0, false);

			//////////////////////////////////////////////////////////
			//Intro Enter Root
			aeComp_FG_Intro_Enter_Plaque_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			// Three separate font sprites are created, so each intro state holds its own sprite in
			// the plaque's font layer.
			sprite_FGFontIntroEnter	= PhantomSpriteFactory.CreateFontSprite(font_FGFont);
			sprite_FGFontIntroIdle	= PhantomSpriteFactory.CreateFontSprite(font_FGFont);
			sprite_FGFontIntroExit	= PhantomSpriteFactory.CreateFontSprite(font_FGFont);

			// The Enter state gets the Enter press clip in layer kPressEnter and the Enter font
			// sprite in layer kFontEnter. Both replacements pass false for the final argument.
			aeComp_FG_Intro_Enter_Plaque_AECompData.ReplaceLayerWithPhantomSprite(kPressEnter, PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Intro_Enter_Press_AECompData.Clone()), false);
			aeComp_FG_Intro_Enter_Plaque_AECompData.ReplaceLayerWithPhantomSprite(kFontEnter, sprite_FGFontIntroEnter, false);

			// The Enter ROOT receives a clone of the plaque taken now, while the plaque still
			// holds the Enter layers.
			aeComp_FG_Intro_Enter_ROOT_AECompData.ReplaceLayerWithPhantomSprite(kPlaqueID, PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Intro_Enter_Plaque_AECompData.Clone()), false);
			aeComp_FG_Intro_Enter_ROOT_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			//////////////////////////////////////////////////////////
			//Intro Exit Root
			aeComp_FG_Intro_Enter_Plaque_AECompData.ReplaceLayerWithPhantomSprite(kFontEnter, sprite_FGFontIntroExit, false);
			// Together with the font swap just above, this puts the Exit font sprite and a clone
			// of the Exit press clip into the same plaque. That plaque is then cloned for the Exit
			// root.
			aeComp_FG_Intro_Enter_Plaque_AECompData.ReplaceLayerWithPhantomSprite(kPressEnter, PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Intro_Exit_Press_AECompData.Clone()), false);
			
			// The Exit root's plaque clone is taken only after both Exit replacements, so it holds
			// the Exit font and press layers.
			aeComp_FG_Intro_Exit_ROOT_AECompData.ReplaceLayerWithPhantomSprite(kPlaqueID, PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Intro_Enter_Plaque_AECompData.Clone()), false);
			aeComp_FG_Intro_Exit_ROOT_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			//////////////////////////////////////////////////////////
			//Intro Idle
			aeComp_FG_Intro_Enter_Plaque_AECompData.ReplaceLayerWithPhantomSprite(kFontEnter, sprite_FGFontIntroIdle, false);

			// The idle press composition is started before it is cloned, so the clone below is
			// made from a composition that has already been started.
			aeComp_FG_Intro_Enter_Idle_AECompData.StartAnimating();

			// The plaque now holds the Idle font sprite and the idle press clip. After this step,
			// the plaque field itself keeps this Idle configuration.
			aeComp_FG_Intro_Enter_Plaque_AECompData.ReplaceLayerWithPhantomSprite(kPressEnter, PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Intro_Enter_Idle_AECompData.Clone()), false);
			// Unlike the Enter and Exit roots, no SetAttachedLayersToAnimateSimultaneously call
			// follows for the Idle root here.
			aeComp_FG_Intro_Idle_ROOT_AECompData.ReplaceLayerWithPhantomSprite(kPlaqueID, PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Intro_Enter_Plaque_AECompData.Clone()), false);

			//////////////////////////////////////////////////////////
			//Outro
			AttachParticleSpriteToAeComp(aeComp_FG_Outro_Exit_Press_AECompData, particle_Feat_ReelFire.Clone(), 3, true );
			// Each of the two layers, 3 and 4, gets its own clone of the reel-fire system, so the
			// shared particle_Feat_ReelFire field is not placed into either layer.
			AttachParticleSpriteToAeComp(aeComp_FG_Outro_Exit_Press_AECompData, particle_Feat_ReelFire.Clone(), 4, true );

			// The press composition itself is wrapped here, not a Clone() as in the intro chain,
			// so the plaque's layer refers to the same instance held in
			// aeComp_FG_Outro_Exit_Press_AECompData.
			aeComp_FG_Outro_Exit_Plaque_AECompData.ReplaceLayerWithPhantomSprite(kFirework_1_Text, PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Outro_Exit_Press_AECompData), false);
			aeComp_FG_Outro_Exit_Plaque_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			// The root wraps the plaque instance directly too, giving a chain of root, plaque,
			// press and then the two reel-fire layers. Every level is set to animate its attached
			// layers simultaneously.
			aeComp_FG_Outro_Exit_ROOT_AECompData.ReplaceLayerWithPhantomSprite(kReelFirePay, PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Outro_Exit_Plaque_AECompData), false);
			aeComp_FG_Outro_Exit_ROOT_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

		}
			
		/// <summary>
		/// Replaces one composition layer with a sprite built from the particle system. Every
		/// caller in this class keeps the default bShouldClone of true.
		/// </summary>
		private void AttachParticleSpriteToAeComp(AnimatingAEComposition aeComp, PhantomParticleSystem particle, int iLayerID, bool bShouldTrail = false, bool bShouldClone = true)
		{
			// bShouldTrail is inverted before it reaches the factory, so passing true sends false
			// in that argument position. bShouldClone is forwarded as
			// ReplaceLayerWithPhantomSprite's last argument.
			aeComp.ReplaceLayerWithPhantomSprite(iLayerID, PhantomSpriteFactory.CreateParticleSprite(particle, new PhantomPoint(), 1, !bShouldTrail, true), bShouldClone);
			// Each attach also switches the composition to animate its attached layers
			// simultaneously, so callers do not repeat that call after attaching a particle.
			aeComp.SetAttachedLayersToAnimateSimultaneously(true);
		}

	}
}
