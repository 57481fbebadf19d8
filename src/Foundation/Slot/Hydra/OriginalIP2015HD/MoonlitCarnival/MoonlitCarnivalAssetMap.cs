/*
 * Loads one slot game's audio samples, particle systems, After Effects compositions, coordinates
 * and math data from an asset bundle by name, and then builds display sprites from them on
 * request. InitializeAssets fills every field once, and each Create method only reads those
 * fields, so it must have run before any Create call. Some Create methods wrap the stored asset
 * directly and others wrap a Clone(). Several change a stored composition by replacing layers or
 * setting loop flags before wrapping it, and those changes stay on the stored object for every
 * later call that uses it.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MoonlitCarnival{
	/// <summary>
	/// Under IL2CPP these options turn off null, array-bounds and divide-by-zero checks for this
	/// class. A null asset or an index past an array's end here does not raise the usual managed
	/// exception.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	
	internal class MoonlitCarnivalAssetMap : AssetMap{

		/// <summary>
		/// Each public sample is fetched by its bundle name in InitializeAssets and is read by code
		/// outside this class.
		/// </summary>
		public PhantomSample sample_DCAnticipation;
		public PhantomSample sample_DCBonus;
		public PhantomSample sample_DCBonusCounterLoop;
		public PhantomSample sample_DCBonusCounterStinger;
		public PhantomSample sample_DCBonusIntro;
		public PhantomSample sample_DCBonusIntroEnter;
		public PhantomSample sample_DCBonusLoop;
		public PhantomSample sample_DCBonusOutro;
		public PhantomSample sample_DCBonusOutroEnter;
		public PhantomSample sample_DCBonusOutroExit;
		public PhantomSample sample_DCBonusTrig1;
		public PhantomSample sample_DCBonusTrig2;
		public PhantomSample sample_DCCounterLoop1;
		public PhantomSample sample_DCCounterLoop2;
		public PhantomSample sample_DCCounterLoop3;
		public PhantomSample sample_DCIntro;
		public PhantomSample sample_DCLargeJackLoop;
		public PhantomSample sample_DCLargeJackStinger;
		public PhantomSample sample_DCMicroPay;
		public PhantomSample sample_DCNudge;
		public PhantomSample sample_DCSmallJackLoop;
		public PhantomSample sample_DCSmallJackStinger;
		public PhantomSample sample_DCSmallPay1;
		public PhantomSample sample_DCSmallPay2;
		public PhantomSample sample_DCSmallPay3;
		public PhantomSample sample_DCStinger;
		public PhantomSample sample_DCStoryboard;
		public PhantomSample sample_DCStoryboardAmb;
		public PhantomSample sample_DCSwordDrop;
		public PhantomSample sample_DCTrigSnakewoman;
		public PhantomSample sample_DCTrigStrongman;
		public PhantomSample sample_DCStrongManLosingSpin;
		public PhantomSample sample_DCSwordWildOverlay;
		/// <summary>
		/// Holds the three DCSmallPay samples in order 1, 2, 3 at indexes 0 to 2, so a caller can
		/// choose one by index. It is the same sample objects as the individual fields, not copies.
		/// </summary>
		public PhantomSample[] samples_SmallPays;
		/// <summary>
		/// Holds DCCounterLoop1 to 3 at indexes 0 to 2, with the same object sharing as
		/// samples_SmallPays.
		/// </summary>
		public PhantomSample[] samples_CounterLoops;
		
		/// <summary>
		/// Particle systems are loaded once. Methods that call Clone() on one give each sprite its
		/// own system, while the others hand the same stored system to every sprite they build.
		/// </summary>
		private PhantomParticleSystem _particle_Anticipation;
		private PhantomParticleSystem _particle_BG_Bkg_Ambient;
		private PhantomParticleSystem _particle_Feat_Sword;
		private PhantomParticleSystem _particle_Feat_Locked;
		private PhantomParticleSystem _particle_Feat_Nudge;
		private PhantomParticleSystem _particle_FG_Bkg_Ambient_Lights;
		private PhantomParticleSystem _particle_FG_Bkg_Ambient_Tickets;
		private PhantomParticleSystem _particle_FG_Intro_Bkg;
		private PhantomParticleSystem _particle_FG_Intro_Idle;
		private PhantomParticleSystem _particle_FG_Outro_Bkg;
		private PhantomParticleSystem _particle_FG_Outro_Exit;
		private PhantomParticleSystem _particle_FG_Outro_Idle;
		private PhantomParticleSystem _particle_IM_MoonlitCarnival_Bkg;
		private PhantomParticleSystem _particle_Sym_A_Pay;
		private PhantomParticleSystem _particle_Sym_Bonus_Pay;
		private PhantomParticleSystem _particle_Sym_Bonus_Poster_Land;
		private PhantomParticleSystem _particle_Sym_Bonus_Snake_Pay_Green;
		private PhantomParticleSystem _particle_Sym_Bonus_Snake_Pay_Yellow;
		private PhantomParticleSystem _particle_Sym_Bonus_Strong_Pay_Blue;
		private PhantomParticleSystem _particle_Sym_Bonus_Strong_Pay_Red;
		private PhantomParticleSystem _particle_Sym_Feat_PayStars;
		private PhantomParticleSystem _particle_Sym_Special_Pay;
		private PhantomParticleSystem _particle_Sym_Wild_Pay;
		private PhantomParticleSystem _particle_SwordTransition;
		private PhantomParticleSystem _particle_StrongmanAnticipation;

		/// <summary>
		/// Compositions are loaded once. Methods that replace layers on one of these change the
		/// stored object itself, so the replacement is still present the next time any method wraps
		/// or clones it.
		/// </summary>
		private AnimatingAEComposition _aeComp_BG_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_BG_ReelFrame_AECompData;
		private AnimatingAEComposition _aeComp_Feat_Locked_AECompData;
		private AnimatingAEComposition _aeComp_Feat_Sword_AECompData;
		private AnimatingAEComposition _aeComp_FG_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_FG_Curtains_Open_AECompData;
		private AnimatingAEComposition _aeComp_FG_Intro_Enter_AECompData;
		private AnimatingAEComposition _aeComp_FG_Intro_Idle_AECompData;
		private AnimatingAEComposition _aeComp_FG_Outro_Enter_AECompData;
		private AnimatingAEComposition _aeComp_FG_Outro_Exit_AECompData;
		private AnimatingAEComposition _aeComp_FG_Outro_Exit_Curtains_AECompData;
		private AnimatingAEComposition _aeComp_FG_Outro_Idle_AECompData;
		private AnimatingAEComposition _aeComp_FG_ReelFrame_AECompData;
		private AnimatingAEComposition _aeComp_IM_MoonlitCarnival_AECompData;
		private AnimatingAEComposition _aeComp_Sym_A_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Bonus_Land_AECompData;
		/// <summary>
		/// This is the only public composition. CreateBonusPay wraps it without Clone(), so changes
		/// made through this field also reach the sprites built from it.
		/// </summary>
		public	AnimatingAEComposition aeComp_Sym_Bonus_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Bonus_Snake_Land_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Bonus_Snake_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Bonus_Strong_Land_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Bonus_Strong_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Feat_Snake_Land_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Feat_Snake_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Feat_Strong_Land_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Feat_Strong_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Special_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Wild_Pay_AECompData;
		private AnimatingAEComposition _aeComp_S_Special_Trans_AECompData;

		/// <summary>
		/// Built once in InitializeAssets around the looping FG_Intro_Bkg particle system.
		/// CreateTransition and CreateFreeSpinsIntroIdle both put this same sprite into layer 0 of
		/// their compositions.
		/// </summary>
		private PhantomSprite _sprite_IntroParticle;
		/// <summary>
		/// Built once around the looping FG_Outro_Bkg particle system and placed into layer 5 by
		/// CreateFreeSpinsOutroIdle.
		/// </summary>
		private PhantomSprite _sprite_OutroParticle;

		/// <summary>
		/// GetSymbolString uses this prefix for the base-game variant of a symbol that has two
		/// versions.
		/// </summary>
		private const string _string_BaseSymbolPrefix = "Feat_";
		/// <summary>
		/// GetSymbolString uses this prefix for the free-games variant of a symbol that has two
		/// versions.
		/// </summary>
		private const string _string_FreeSymbolPrefix = "Bonus_";
		/// <summary>
		/// Every symbol texture name built by GetSymbolString starts with this prefix, ahead of any
		/// Feat_ or Bonus_ prefix.
		/// </summary>
		private const string _string_GenericSymbolPrefix = "Sym_";
		
		/// <summary>
		/// Coordinate midpoint 0, taken once in InitializeAssets. Most Create methods use it as the
		/// sprite position.
		/// </summary>
		private PhantomPoint _point_Center;
		/// <summary>
		/// Coordinate midpoint 6, the same index that CreateAnticipation reads directly and that
		/// CreateSwordTransitions reaches when i is 4.
		/// </summary>
		private PhantomPoint _point_ReelFive;

		/// <summary>
		/// Holds 24 entries in the order of the names array in InitializeAssets. Index 0 (Wild) and
		/// index 1 (A) are animating composition sprites, and the rest are texture sprites.
		/// </summary>
		public PhantomSprite[] sprites_BaseStaticSymbols;
		/// <summary>
		/// Uses the same indexing as sprites_BaseStaticSymbols. Entries 10 to 17 use the Bonus_
		/// textures, and entries 0 and 1 wrap cloned compositions.
		/// </summary>
		public PhantomSprite[] sprites_FreeStaticSymbols;

		/// <summary>
		/// Assigned in InitializeAssets from GetMathLoader and left public for callers.
		/// </summary>
		public MathLoader mathLoader;
		
		public MoonlitCarnivalAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle,stageWidth,stageHeight){}
		
		/// <summary>
		/// Fills all fields in a fixed order. Samples, particles and compositions come first, then
		/// the coord and math loaders, then the points, then the symbol sprites, which need the
		/// Wild and A pay compositions loaded above. The intro and outro particle sprites are built
		/// last.
		/// </summary>
		protected override void InitializeAssets(){
			
			//
			// SAMPLE INITIALIZATIONS
			//

			sample_DCAnticipation			= GetPhantomSample("DCAnticipation");
			sample_DCBonus					= GetPhantomSample("DCBonus");
			sample_DCBonusCounterLoop		= GetPhantomSample("DCBonusCounterLoop");
			sample_DCBonusCounterStinger	= GetPhantomSample("DCBonusCounterStinger");
			sample_DCBonusIntro				= GetPhantomSample("DCBonusIntro");
			sample_DCBonusIntroEnter		= GetPhantomSample("DCBonusIntroEnter");
			sample_DCBonusLoop				= GetPhantomSample("DCBonusLoop");
			sample_DCBonusOutro				= GetPhantomSample("DCBonusOutro");
			sample_DCBonusOutroEnter		= GetPhantomSample("DCBonusOutroEnter");
			sample_DCBonusOutroExit			= GetPhantomSample("DCBonusOutroExit");
			sample_DCBonusTrig1				= GetPhantomSample("DCBonusTrig1");
			sample_DCBonusTrig2				= GetPhantomSample("DCBonusTrig2");
			sample_DCCounterLoop1			= GetPhantomSample("DCCounterLoop1");
			sample_DCCounterLoop2			= GetPhantomSample("DCCounterLoop2");
			sample_DCCounterLoop3			= GetPhantomSample("DCCounterLoop3");
			sample_DCIntro					= GetPhantomSample("DCIntro");
			sample_DCLargeJackLoop			= GetPhantomSample("DCLargeJackLoop");
			sample_DCLargeJackStinger		= GetPhantomSample("DCLargeJackStinger");
			sample_DCMicroPay				= GetPhantomSample("DCMicroPay");
			sample_DCNudge					= GetPhantomSample("DCNudge");
			sample_DCSmallJackLoop			= GetPhantomSample("DCSmallJackLoop");
			sample_DCSmallJackStinger		= GetPhantomSample("DCSmallJackStinger");
			sample_DCSmallPay1				= GetPhantomSample("DCSmallPay1");
			sample_DCSmallPay2				= GetPhantomSample("DCSmallPay2");
			sample_DCSmallPay3				= GetPhantomSample("DCSmallPay3");
			sample_DCStinger				= GetPhantomSample("DCStinger");
			sample_DCStoryboard				= GetPhantomSample("DCStoryboard");
			sample_DCStoryboardAmb			= GetPhantomSample("DCStoryboardAmb");
			sample_DCSwordDrop				= GetPhantomSample("DCSwordDrop");
			sample_DCTrigSnakewoman			= GetPhantomSample("DCTrigSnakewoman");
			sample_DCTrigStrongman			= GetPhantomSample("DCTrigStrongman");
			sample_DCStrongManLosingSpin	= GetPhantomSample("DCStrongManLosingSpin");
			sample_DCSwordWildOverlay		= GetPhantomSample("DCSwordWildOverlay");
			
			// Both groups have a fixed size of three, matching the three numbered samples assigned
			// to each.
			samples_SmallPays				= new PhantomSample[3];
			samples_CounterLoops			= new PhantomSample[3];
			
			samples_SmallPays[0] = sample_DCSmallPay1;
			samples_SmallPays[1] = sample_DCSmallPay2;
			samples_SmallPays[2] = sample_DCSmallPay3;
			
			samples_CounterLoops[0] = sample_DCCounterLoop1;
			samples_CounterLoops[1] = sample_DCCounterLoop2;
			samples_CounterLoops[2] = sample_DCCounterLoop3;
			
			//
			// Particle System Initializations
			//

			_particle_Anticipation					= GetParticleSystem("Anticipation");
			_particle_BG_Bkg_Ambient				= GetParticleSystem("BG_Bkg_Ambient");
			_particle_Feat_Sword					= GetParticleSystem("Feat_Sword");
			_particle_Feat_Locked					= GetParticleSystem("Feat_Locked");
			_particle_Feat_Nudge					= GetParticleSystem("Feat_Nudge");
			_particle_FG_Bkg_Ambient_Lights			= GetParticleSystem("FG_Bkg_Ambient_Lights");
			_particle_FG_Bkg_Ambient_Tickets		= GetParticleSystem("FG_Bkg_Ambient_Tickets");
			_particle_FG_Intro_Bkg					= GetParticleSystem("FG_Intro_Bkg");
			_particle_FG_Intro_Idle					= GetParticleSystem("FG_Intro_Idle");
			_particle_FG_Outro_Bkg					= GetParticleSystem("FG_Outro_Bkg");
			_particle_FG_Outro_Exit					= GetParticleSystem("FG_Outro_Exit");
			_particle_FG_Outro_Idle					= GetParticleSystem("FG_Outro_Idle");
			_particle_IM_MoonlitCarnival_Bkg		= GetParticleSystem("IM_MoonlitCarnival_Bkg");
			_particle_Sym_A_Pay						= GetParticleSystem("Sym_A_Pay");
			_particle_Sym_Bonus_Pay					= GetParticleSystem("Sym_Bonus_Pay");
			_particle_Sym_Bonus_Poster_Land			= GetParticleSystem("Sym_Bonus_Poster_Land");
			_particle_Sym_Bonus_Snake_Pay_Green		= GetParticleSystem("Sym_Bonus_Snake_Pay_Green");
			_particle_Sym_Bonus_Snake_Pay_Yellow	= GetParticleSystem("Sym_Bonus_Snake_Pay_Yellow");
			_particle_Sym_Bonus_Strong_Pay_Blue		= GetParticleSystem("Sym_Bonus_Strong_Pay_Blue");
			_particle_Sym_Bonus_Strong_Pay_Red		= GetParticleSystem("Sym_Bonus_Strong_Pay_Red");
			_particle_Sym_Feat_PayStars				= GetParticleSystem("Sym_Feat_PayStars");
			_particle_Sym_Special_Pay				= GetParticleSystem("Sym_Special_Pay");
			_particle_Sym_Wild_Pay					= GetParticleSystem("Sym_Wild_Pay");
			_particle_SwordTransition				= GetParticleSystem("ATTACH_SpecialTrans");
			_particle_StrongmanAnticipation			= GetParticleSystem("Feat_Anticipation");
			
			//
			// AE Composition Initialization
			//
			
			_aeComp_BG_Bkg_AECompData				= GetAeComposition("BG_Bkg_AECompData");
			_aeComp_BG_ReelFrame_AECompData			= GetAeComposition("BG_ReelFrame_AECompData");
			_aeComp_Feat_Locked_AECompData			= GetAeComposition("Feat_Locked_AECompData");
			_aeComp_Feat_Sword_AECompData			= GetAeComposition("Feat_Sword_AECompData");
			_aeComp_FG_Bkg_AECompData				= GetAeComposition("FG_Bkg_AECompData");
			_aeComp_FG_Curtains_Open_AECompData		= GetAeComposition("FG_Curtains_Open_AECompData");
			_aeComp_FG_Intro_Enter_AECompData		= GetAeComposition("FG_Intro_Enter_AECompData");
			_aeComp_FG_Intro_Idle_AECompData		= GetAeComposition("FG_Intro_Idle_AECompData");
			_aeComp_FG_Outro_Enter_AECompData		= GetAeComposition("FG_Outro_Enter_AECompData");
			_aeComp_FG_Outro_Exit_AECompData		= GetAeComposition("FG_Outro_Exit_AECompData");
			_aeComp_FG_Outro_Exit_Curtains_AECompData	= GetAeComposition("FG_Outro_Exit_Curtains_AECompData");
			_aeComp_FG_Outro_Idle_AECompData		= GetAeComposition("FG_Outro_Idle_AECompData");
			_aeComp_FG_ReelFrame_AECompData			= GetAeComposition("FG_ReelFrame_AECompData");
			_aeComp_IM_MoonlitCarnival_AECompData	= GetAeComposition("IM_MoonlitCarnival_AECompData");
			_aeComp_Sym_A_Pay_AECompData			= GetAeComposition("Sym_A_Pay_AECompData");
			_aeComp_Sym_Bonus_Land_AECompData		= GetAeComposition("Sym_Bonus_Land_AECompData");
			aeComp_Sym_Bonus_Pay_AECompData			= GetAeComposition("Sym_Bonus_Pay_AECompData");
			_aeComp_Sym_Bonus_Snake_Land_AECompData	= GetAeComposition("Sym_Bonus_Snake_Land_AECompData");
			_aeComp_Sym_Bonus_Snake_Pay_AECompData	= GetAeComposition("Sym_Bonus_Snake_Pay_AECompData");
			_aeComp_Sym_Bonus_Strong_Land_AECompData	= GetAeComposition("Sym_Bonus_Strong_Land_AECompData");
			_aeComp_Sym_Bonus_Strong_Pay_AECompData	= GetAeComposition("Sym_Bonus_Strong_Pay_AECompData");
			_aeComp_Sym_Feat_Snake_Land_AECompData	= GetAeComposition("Sym_Feat_Snake_Land_AECompData");
			_aeComp_Sym_Feat_Snake_Pay_AECompData	= GetAeComposition("Sym_Feat_Snake_Pay_AECompData");
			_aeComp_Sym_Feat_Strong_Land_AECompData	= GetAeComposition("Sym_Feat_Strong_Land_AECompData");
			_aeComp_Sym_Feat_Strong_Pay_AECompData	= GetAeComposition("Sym_Feat_Strong_Pay_AECompData");
			_aeComp_Sym_Special_Pay_AECompData		= GetAeComposition("Sym_Special_Pay_AECompData");
			_aeComp_Sym_Wild_Pay_AECompData			= GetAeComposition("Sym_Wild_Pay_AECompData");
			_aeComp_S_Special_Trans_AECompData		= GetAeComposition("S_Special_Trans_AECompData");

			//
			// Coords and Math Loader initializations
			//

			assetMapCoordLoader	= GetCoordLoader("MoonlitCarnivalCoords");
			mathLoader 			= GetMathLoader();
			
			//
			// Determine commonly needed Phantom Points
			//
			
			_point_Center		= Coords.GetMidPoint(0);
			_point_ReelFive 	= Coords.GetMidPoint(6);

			//
			// Build all the remaining static sprites
			//

			string[] names				= {"Wild","A","B","C","D","E","F","G","H","I","Strong1","Strong2","Strong3","Strong4","Snake1","Snake2","Snake3","Snake4","Bonus1","Bonus2","Special1","Special2","Special3","Special4"};
			bool[] animating			= {false,false,false,false,false,false,false,false,false,false,true,true,true,true,true,true,true,true,false,false,false,false,false,false};
			int length					= names.Length;

			// The size 24 is written as a literal and matches names.Length. The loop below writes
			// up to index length-1, so the two must stay equal.
			sprites_BaseStaticSymbols	= new PhantomSprite[24];
			sprites_FreeStaticSymbols	= new PhantomSprite[24];

			for(int i=0;i<length;i++){
				// Indexes 0 and 1 are skipped because Wild and A are filled with composition
				// sprites after the loop.
				if(i!=0&&i!=1){
					// Example: at i = 10 the name is "Strong1" and animating is true, so the base
					// texture is "Sym_Feat_Strong1" and the free texture is "Sym_Bonus_Strong1".
					// At i = 2 the name is "B" and animating is false, so both arrays get a
					// separate sprite made from "Sym_B".
					sprites_BaseStaticSymbols[i] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(GetSymbolString(names[i],animating[i],false)),default(PhantomPoint),1.0f);
					sprites_FreeStaticSymbols[i] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(GetSymbolString(names[i],animating[i],true)),default(PhantomPoint),1.0f);
				}
			}

			// The base entries wrap the stored Wild and A pay compositions themselves.
			// CreateLockedWilds wraps the same stored Wild composition again.
			sprites_BaseStaticSymbols[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Wild_Pay_AECompData,default(PhantomPoint),1.0f);
			sprites_BaseStaticSymbols[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_A_Pay_AECompData,default(PhantomPoint),1.0f);
			
			// The free-games entries wrap Clone() results rather than the stored compositions used
			// for the base entries.
			sprites_FreeStaticSymbols[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Wild_Pay_AECompData.Clone(),default(PhantomPoint),1.0f);
			sprites_FreeStaticSymbols[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_A_Pay_AECompData.Clone(),default(PhantomPoint),1.0f);
			
			//
			// An extra few parts that need to happen before we finish everything up
			//

			_particle_FG_Intro_Bkg.SetLoopFlag(true);
			_sprite_IntroParticle = PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Intro_Bkg,default(PhantomPoint),1.0f,true,true);
			
			// The same stored FG_Outro_Bkg system is also wrapped in a new sprite on each
			// CreateFreeSpinsOutroEnter call, so both sprites are built on one particle system
			// object.
			_particle_FG_Outro_Bkg.SetLoopFlag(true);
			_sprite_OutroParticle = PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_Bkg,default(PhantomPoint),1.0f,true,true);
			
		}
		
		/// <summary>
		/// Builds a texture name from a symbol name. With bHasTwoVersions false the result is
		/// "Sym_" plus the symbol, for example "E" gives "Sym_E", and bIsFreeGames is ignored. With
		/// it true, Bonus_ or Feat_ goes between, for example "Snake2" gives "Sym_Bonus_Snake2" for
		/// free games and "Sym_Feat_Snake2" otherwise.
		/// </summary>
		private string GetSymbolString(string symbol, bool bHasTwoVersions, bool bIsFreeGames){
			
			string ret		= symbol;
			
			if(bHasTwoVersions){
				ret			= _string_GenericSymbolPrefix+(bIsFreeGames?_string_FreeSymbolPrefix:_string_BaseSymbolPrefix)+ret;
			}
			else{
				ret			= _string_GenericSymbolPrefix+ret;
			}
			
			return ret;
		}

		/// <summary>
		/// Wraps the stored base reel frame composition at the center point. Repeated calls wrap
		/// the same composition object.
		/// </summary>
		public PhantomSprite CreateReelFrame(){

			PhantomSprite s_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_ReelFrame_AECompData,_point_Center,0);

			return s_ReelFrame;
		}

		/// <summary>
		/// Wraps the stored base background composition at the center point, with no clone.
		/// </summary>
		public PhantomSprite CreateBaseGameBackground(){

			PhantomSprite s_Background		= PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Bkg_AECompData,_point_Center,0);

			return s_Background;

		}

		/// <summary>
		/// Each call puts a new particle sprite, built on the shared intro-movie particle system,
		/// into layer 5 of the stored composition. It then sets attached layers to animate together
		/// before wrapping that composition.
		/// </summary>
		public PhantomSprite CreateIntroMovie(){

			_aeComp_IM_MoonlitCarnival_AECompData.ReplaceLayerWithPhantomSprite(5,PhantomSpriteFactory.CreateParticleSprite(_particle_IM_MoonlitCarnival_Bkg,default(PhantomPoint),1.0f,true,true),false);
			_aeComp_IM_MoonlitCarnival_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			PhantomSprite s_IntroMovie		= PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_IM_MoonlitCarnival_AECompData,_point_Center,1.0f);
			return s_IntroMovie;
			
		}

		/// <summary>
		/// Wraps the stored ambient particle system without Clone(), so every sprite from this
		/// method shares one system.
		/// </summary>
		public PhantomSprite CreateBaseGameBackgroundAmbient(){

			PhantomSprite s_BaseGameBackgroundAmbient = PhantomSpriteFactory.CreateParticleSprite(_particle_BG_Bkg_Ambient,_point_Center,0,true,true);

			return s_BaseGameBackgroundAmbient;
			
		}

		/// <summary>
		/// Wraps a Clone() of the A pay particle system, so each call's sprite has its own system,
		/// at the default point.
		/// </summary>
		public PhantomSprite CreateSymbolAParticle(){
			
			PhantomSprite s_SymbolAParticle = PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_A_Pay.Clone(),default(PhantomPoint),1.0f,true,true);
			
			return s_SymbolAParticle;
			
		}

		/// <summary>
		/// Places the shared anticipation particle system at midpoint 6, the same point as
		/// _point_ReelFive, which is read here again rather than taken from the cached field.
		/// </summary>
		public PhantomSprite CreateAnticipation(){

			PhantomSprite s_AnticipationParticle = PhantomSpriteFactory.CreateParticleSprite(_particle_Anticipation,Coords.GetMidPoint(6),1.0f,true,true);
			return s_AnticipationParticle;

		}

		/// <summary>
		/// Each call wraps a fresh Clone() of the landing composition, so several landings can
		/// exist at once.
		/// </summary>
		public PhantomSprite CreateBonusLanding(){
			
			PhantomSprite s_Bonus = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Bonus_Land_AECompData.Clone(),_point_Center,0f);
			return s_Bonus;
			
		}

		/// <summary>
		/// Wraps the public pay composition itself with no clone, so every returned sprite is built
		/// on that one object.
		/// </summary>
		public PhantomSprite CreateBonusPay(){
			
			PhantomSprite s_Bonus = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Sym_Bonus_Pay_AECompData,_point_Center,0f);
			return s_Bonus;
			
		}

		/// <summary>
		/// Wraps the shared bonus pay particle system at the center point, with no clone.
		/// </summary>
		public PhantomSprite CreateBonusPayParticle(){
			
			PhantomSprite s_SymBonusPayParticles = PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Pay,_point_Center,0f,true,true);
			return s_SymBonusPayParticles;
			
		}

		/// <summary>
		/// Puts the shared _sprite_IntroParticle into layer 0 of the stored intro-enter composition
		/// on every call, then sets attached layers to animate together before wrapping it.
		/// </summary>
		public PhantomSprite CreateTransition(){

			_aeComp_FG_Intro_Enter_AECompData.ReplaceLayerWithPhantomSprite(0,_sprite_IntroParticle,false);
			_aeComp_FG_Intro_Enter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			PhantomSprite s_TransitionIn	 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Intro_Enter_AECompData,_point_Center,0);

			return s_TransitionIn;
			
		}

		/// <summary>
		/// Wraps the stored curtains composition at the center point, with no clone.
		/// </summary>
		public PhantomSprite CreateFreeSpinsCurtainsOpen(){
			
			PhantomSprite s_Curtains = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Curtains_Open_AECompData,_point_Center,0f);
			return s_Curtains;
			
		}

		/// <summary>
		/// Uses the same _sprite_IntroParticle as CreateTransition for layer 0, so that one sprite
		/// object sits in two compositions. Looping is set on the stored composition before it is
		/// wrapped.
		/// </summary>
		public PhantomSprite CreateFreeSpinsIntroIdle(){

			_aeComp_FG_Intro_Idle_AECompData.ReplaceLayerWithPhantomSprite(0,_sprite_IntroParticle,false);
			_aeComp_FG_Intro_Idle_AECompData.SetLoopFlag(true);
			PhantomSprite s_IntroIdle		 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Intro_Idle_AECompData,_point_Center,0);

			return s_IntroIdle;
		
		}

		/// <summary>
		/// Sets looping on the shared intro-idle particle system on every call before wrapping it.
		/// </summary>
		public PhantomSprite CreateFreeSpinsIntroIdleParticle(){
			_particle_FG_Intro_Idle.SetLoopFlag(true);
			PhantomSprite s_IntroIdleParticle		 = PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Intro_Idle,_point_Center,0,true,true);

			return s_IntroIdleParticle;
			
		}

		/// <summary>
		/// Puts the caller's font sprite into layer 17. It also puts a new sprite, built on the
		/// shared FG_Outro_Bkg particle system, into layer 5, then sets attached layers to animate
		/// together. Both changes stay on the stored composition.
		/// </summary>
		public PhantomSprite CreateFreeSpinsOutroEnter(PhantomSprite sprite_Font){
			
			_aeComp_FG_Outro_Enter_AECompData.ReplaceLayerWithPhantomSprite(17,sprite_Font,false);
			_aeComp_FG_Outro_Enter_AECompData.ReplaceLayerWithPhantomSprite(5,PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_Bkg,default(PhantomPoint),1.0f,true,true),false);
			_aeComp_FG_Outro_Enter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			PhantomSprite s_OutroEnter		 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_Enter_AECompData,_point_Center,0);
			
			return s_OutroEnter;

		}

		/// <summary>
		/// Layer 5 gets the prebuilt _sprite_OutroParticle and layer 17 gets the caller's font, the
		/// same layer CreateFreeSpinsOutroEnter uses. The stored composition is then set to loop.
		/// </summary>
		public PhantomSprite CreateFreeSpinsOutroIdle(PhantomSprite sprite_Font){
			
			_aeComp_FG_Outro_Idle_AECompData.ReplaceLayerWithPhantomSprite(5,_sprite_OutroParticle,false);
			_aeComp_FG_Outro_Idle_AECompData.ReplaceLayerWithPhantomSprite(17,sprite_Font,false);
			_aeComp_FG_Outro_Idle_AECompData.SetLoopFlag(true);

			PhantomSprite s_OutroIdle		 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_Idle_AECompData,_point_Center,0);
			
			return s_OutroIdle;

		}

		/// <summary>
		/// Builds a text sprite with Font1 and the TallyFont_ prefix, starting with an empty
		/// string. Callers set the text later.
		/// </summary>
		public PhantomSprite CreateFreeSpinsOutroFont(){
			
			PhantomSprite s_Font			= PhantomSpriteFactory.CreateFontSprite(GetPhantomFont("Font1","TallyFont_"),_point_Center,0,string.Empty);
			
			return s_Font;
			
		}

		/// <summary>
		/// Sets looping on the shared outro-idle particle system on every call, then wraps it at
		/// the center point.
		/// </summary>
		public PhantomSprite CreateFreeSpinsOutroIdleParticle(){
			
			_particle_FG_Outro_Idle.SetLoopFlag(true);
			PhantomSprite s_OutroIdleParticle = PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_Idle,_point_Center,0,true,true);
			
			return s_OutroIdleParticle;

		}

		/// <summary>
		/// The font goes into layer 11 here, not the layer 17 used by the enter and idle
		/// compositions.
		/// </summary>
		public PhantomSprite CreateFreeSpinsOutroExit(PhantomSprite sprite_Font){
			
			_aeComp_FG_Outro_Exit_AECompData.ReplaceLayerWithPhantomSprite(11,sprite_Font,false);
			PhantomSprite s_OutroExit		 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_Exit_AECompData,_point_Center,0);
			
			return s_OutroExit;

		}

		/// <summary>
		/// Wraps the stored exit-curtains composition at the center point, with no clone.
		/// </summary>
		public PhantomSprite CreateFreeSpinsOutroExitCurtains(){
			
			PhantomSprite s_OutroExitCurtains = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_Exit_Curtains_AECompData,_point_Center,0);
			
			return s_OutroExitCurtains;

		}

		/// <summary>
		/// Wraps the stored free-spins background composition at the center point.
		/// </summary>
		public PhantomSprite CreateFreeSpinsBackground(){
			
			PhantomSprite s_FreeSpinsBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Bkg_AECompData,_point_Center,0);
			
			return s_FreeSpinsBackground;

		}

		/// <summary>
		/// Wraps the stored free-spins reel frame composition, a separate asset from the base frame
		/// used by CreateReelFrame.
		/// </summary>
		public PhantomSprite CreateFreeSpinsReelFrame(){
			
			PhantomSprite s_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_ReelFrame_AECompData,_point_Center,0);
			
			return s_ReelFrame;
			
		}

		/// <summary>
		/// Sets looping on the shared lights system before wrapping it. Repeated calls return
		/// sprites built on the same system.
		/// </summary>
		public PhantomSprite CreateFreeGamesBackgroundAmbient(){
			
			_particle_FG_Bkg_Ambient_Lights.SetLoopFlag(true);
			PhantomSprite s_FreeGamesBackgroundAmbient = PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Bkg_Ambient_Lights,_point_Center,0,true,true);
			
			return s_FreeGamesBackgroundAmbient;
			
		}

		/// <summary>
		/// Sets looping on the shared tickets system before wrapping it. Repeated calls return
		/// sprites built on the same system.
		/// </summary>
		public PhantomSprite CreateFreeGamesTicketsAmbient(){
			
			_particle_FG_Bkg_Ambient_Tickets.SetLoopFlag(true);
			PhantomSprite s_FreeGamesTicketsAmbient = PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Bkg_Ambient_Tickets,_point_Center,0,true,true);
			
			return s_FreeGamesTicketsAmbient;
			
		}

		/// <summary>
		/// Returns exactly five sprites, each wrapping its own Clone() of the special pay
		/// composition, all at the center point.
		/// </summary>
		public PhantomSprite[] CreateSwordPays(){
			
			PhantomSprite[] sprites_Pays = new PhantomSprite[5];
			for(int i=0;i<5;i++){
				sprites_Pays[i]					 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Special_Pay_AECompData.Clone(),_point_Center,0);
			}
			
			return sprites_Pays;

		}
		
		/// <summary>
		/// Returns five sprites, each wrapping its own Clone() of the special pay particle system.
		/// </summary>
		public PhantomSprite[] CreateSwordPayParticles(){
			
			PhantomSprite[] sprites_ParticlePays = new PhantomSprite[5];
			for(int i=0;i<5;i++){
				sprites_ParticlePays[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Special_Pay.Clone(),_point_Center,0,true,true);
			}
			
			return sprites_ParticlePays;

		}
		
		/// <summary>
		/// Returns five sprites, each wrapping its own Clone() of the sword landing composition.
		/// </summary>
		public PhantomSprite[] CreateSwordLandings(){
			
			PhantomSprite[] sprites_Landings = new PhantomSprite[5];
			for(int i=0;i<5;i++){
				sprites_Landings[i]				= PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Feat_Sword_AECompData.Clone(),_point_Center,0);
			}
			
			return sprites_Landings;

		}
		
		/// <summary>
		/// Returns five sprites, each wrapping its own Clone() of the sword landing particle
		/// system.
		/// </summary>
		public PhantomSprite[] CreateSwordLandingParticles(){
			
			PhantomSprite[] sprites_ParticleLandings = new PhantomSprite[5];
			for(int i=0;i<5;i++){
				sprites_ParticleLandings[i]		= PhantomSpriteFactory.CreateParticleSprite(_particle_Feat_Sword.Clone(),_point_Center,0,true,true);
			}
			
			return sprites_ParticleLandings;
			 
		}

		/// <summary>
		/// Each call wraps a new Clone() of the nudge particle system, placed at the cached
		/// midpoint 6.
		/// </summary>
		public PhantomSprite CreateNudgeParticle(){
			
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Feat_Nudge.Clone(),_point_ReelFive,0,true,true);

		}
		
		/// <summary>
		/// Layer 1 gets a sprite around a fresh Clone() of the poster-landing particles, the same
		/// setup CreateBonusStrongmanLanding uses. The stored composition itself is wrapped at
		/// midpoint 6.
		/// </summary>
		public PhantomSprite CreateBonusSnakeLanding(){

			_aeComp_Sym_Bonus_Snake_Land_AECompData.ReplaceLayerWithPhantomSprite(1,PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Poster_Land.Clone(),default(PhantomPoint),1,true,true),false);
			_aeComp_Sym_Bonus_Snake_Land_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Bonus_Snake_Land_AECompData,_point_ReelFive,0);

		}
		
		/// <summary>
		/// Layers 6 and 7 get sprites around the shared, uncloned green and yellow particle
		/// systems. Both are placed at the center point and given false for the last two flags,
		/// unlike most particle sprites in this class.
		/// </summary>
		public PhantomSprite CreateBonusSnakePay(){
			
			_aeComp_Sym_Bonus_Snake_Pay_AECompData.ReplaceLayerWithPhantomSprite(6, PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Snake_Pay_Green,_point_Center,1,false,false),false);
			_aeComp_Sym_Bonus_Snake_Pay_AECompData.ReplaceLayerWithPhantomSprite(7, PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Snake_Pay_Yellow,_point_Center,1,false,false),false);
			
			_aeComp_Sym_Bonus_Snake_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Bonus_Snake_Pay_AECompData,_point_ReelFive,0);
			
		}
		
		/// <summary>
		/// Wraps the stored feature snake landing composition at midpoint 6, with no clone.
		/// </summary>
		public PhantomSprite CreateFeatureSnakeLanding(){
			
			PhantomSprite s_Snake = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Feat_Snake_Land_AECompData,_point_ReelFive,0f);
			return s_Snake;
			
		}
		
		/// <summary>
		/// Layer 4 gets a sprite around a fresh Clone() of the PayStars particles, which
		/// CreateFeatureStrongmanPay also clones for its own layer 4.
		/// </summary>
		public PhantomSprite CreateFeatureSnakePay(){
			
			_aeComp_Sym_Feat_Snake_Pay_AECompData.ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Feat_PayStars.Clone(),default(PhantomPoint),1,true,true),false);

			_aeComp_Sym_Feat_Snake_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Feat_Snake_Pay_AECompData,_point_ReelFive,0);
			
		}
		
		/// <summary>
		/// Follows the same pattern as CreateBonusSnakeLanding: a cloned poster-landing particle
		/// goes into layer 1 and the result is placed at midpoint 6.
		/// </summary>
		public PhantomSprite CreateBonusStrongmanLanding(){
			
			_aeComp_Sym_Bonus_Strong_Land_AECompData.ReplaceLayerWithPhantomSprite(1,PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Poster_Land.Clone(),default(PhantomPoint),1,true,true),false);
			_aeComp_Sym_Bonus_Strong_Land_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Bonus_Strong_Land_AECompData,_point_ReelFive,0);
			
		}
		
		/// <summary>
		/// Layer 6 gets the shared red system and layer 7 the shared blue one, with the same flags
		/// and center position as CreateBonusSnakePay.
		/// </summary>
		public PhantomSprite CreateBonusStrongmanPay(){
			
			_aeComp_Sym_Bonus_Strong_Pay_AECompData.ReplaceLayerWithPhantomSprite(6, PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Strong_Pay_Red,_point_Center,1,false,false),false);
			_aeComp_Sym_Bonus_Strong_Pay_AECompData.ReplaceLayerWithPhantomSprite(7, PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Strong_Pay_Blue,_point_Center,1,false,false),false);
			
			_aeComp_Sym_Bonus_Strong_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Bonus_Strong_Pay_AECompData,_point_ReelFive,0);
			
		}
		
		/// <summary>
		/// Wraps the stored feature strongman landing composition at midpoint 6, with no clone.
		/// </summary>
		public PhantomSprite CreateFeatureStrongmanLanding(){
			
			PhantomSprite s_Strong = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Feat_Strong_Land_AECompData,_point_ReelFive,0);
			return s_Strong;
			
		}
		
		/// <summary>
		/// Puts a cloned PayStars particle sprite into layer 4 and sets attached layers to animate
		/// together before wrapping the stored composition at midpoint 6.
		/// </summary>
		public PhantomSprite CreateFeatureStrongmanPay(){
			
			_aeComp_Sym_Feat_Strong_Pay_AECompData.ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Feat_PayStars.Clone(),default(PhantomPoint),1,true,true),false);
			
			_aeComp_Sym_Feat_Strong_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Feat_Strong_Pay_AECompData,_point_ReelFive,0);
		}

		/// <summary>
		/// Each call wraps its own Clone() of the wild pay particle system at the default point.
		/// </summary>
		public PhantomSprite CreateWildPayParticle(){
			
			PhantomSprite s_WildPayParticle = PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Wild_Pay.Clone(),default(PhantomPoint),1.0f,true,true);
			
			return s_WildPayParticle;

		}
		
		/// <summary>
		/// All 20 sprites wrap the same stored Wild pay composition, which is also the one behind
		/// sprites_BaseStaticSymbols[0], since no Clone() is taken.
		/// </summary>
		public PhantomSprite[] CreateLockedWilds(){
			
			PhantomSprite[] sprites_LockedWilds = new PhantomSprite[20];
			for(int i=0;i<20;i++){
				sprites_LockedWilds[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Wild_Pay_AECompData,default(PhantomPoint),1.0f);
			}
			
			return sprites_LockedWilds;
			
		}

		/// <summary>
		/// Builds a static texture sprite from the Feat_Overlay5x texture at the center point.
		/// </summary>
		public PhantomSprite CreateFiveXMultiplier(){
			
			PhantomSprite s_FiveXMultiplier = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Feat_Overlay5x"),_point_Center,0);
			
			return s_FiveXMultiplier;
			
		}
		
		/// <summary>
		/// sprites_Particles needs at least five entries, such as the five from
		/// CreateSwordTransitionParticles. Each pass puts particle i into layer 0 of the shared
		/// composition and then clones it, so each Clone() is made while layer 0 holds that pass's
		/// particle. Positions run over midpoints 2 to 6, for example i = 4 gives GetMidPoint(6).
		/// </summary>
		public PhantomSprite[] CreateSwordTransitions(PhantomSprite[] sprites_Particles){
			
			PhantomSprite[] sprites = new PhantomSprite[5];
			
			// Set once on the shared composition before the loop, so it is already in place for
			// all five Clone() calls.
			_aeComp_S_Special_Trans_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			for(int i=0;i<5;i++){
				_aeComp_S_Special_Trans_AECompData.ReplaceLayerWithPhantomSprite(0,sprites_Particles[i],false);
				sprites[i]		 = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_S_Special_Trans_AECompData.Clone(),Coords.GetMidPoint(2+i),0);
			}
			
			return sprites;

		}
		
		/// <summary>
		/// Returns five sprites, each on its own Clone() of the transition particle system, with
		/// false for the last two flags.
		/// </summary>
		public PhantomSprite[] CreateSwordTransitionParticles(){
			
			PhantomSprite[] sprites = new PhantomSprite[5];
			
			for(int i=0;i<5;i++){
				sprites[i]		 = PhantomSpriteFactory.CreateParticleSprite(_particle_SwordTransition.Clone(),_point_Center,1,false,false);
			}
			
			return sprites;
			
		}
		
		/// <summary>
		/// Each of the 20 passes puts a fresh particle sprite, built on a cloned Feat_Locked
		/// system, into layer 4 of the shared composition and then clones that composition at the
		/// default point.
		/// </summary>
		public PhantomSprite[] CreateLockedAnimations(){
			
			PhantomSprite[] sprites = new PhantomSprite[20];
			
			for(int i=0;i<20;i++){
				_aeComp_Feat_Locked_AECompData.ReplaceLayerWithPhantomSprite(4,PhantomSpriteFactory.CreateParticleSprite(_particle_Feat_Locked.Clone(),default(PhantomPoint),1,true,true),false);
				sprites[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Feat_Locked_AECompData.Clone(),default(PhantomPoint),1);
			}
			
			return sprites;
			
		}

		/// <summary>
		/// Wraps the shared Feat_Anticipation particle system at the center point, with no clone.
		/// </summary>
		public PhantomSprite CreateStrongmanAnticipation(){
			
			PhantomSprite s_AnticipationParticle = PhantomSpriteFactory.CreateParticleSprite(_particle_StrongmanAnticipation,_point_Center,0,true,true);
			return s_AnticipationParticle;
			
		}

		/// <summary>
		/// Wraps the shared outro-exit particle system at the center point, with no clone.
		/// </summary>
		public PhantomSprite CreateFGOutroExit(){
			
			PhantomSprite s_FGOutroExit = PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_Exit,_point_Center,0,true,true);
			return s_FGOutroExit;
			
		}
		
	}
}
