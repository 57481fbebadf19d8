using RENNOTIA.Foundation.Audio;
using RENNOTIA.Foundation.SpaceTime;
using RENNOTIA.Foundation.Framework;
using RENNOTIA.Foundation.Framework.DependencyInjection;
using RENNOTIA.Foundation.Graphics;
using RENNOTIA.Foundation.Graphics2D;
using RENNOTIA.Foundation.Graphics2D.Rendering;
using RENNOTIA.Foundation.Platform;
using RENNOTIA.Foundation.Services;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSlotSyndicate
{
	/// <summary>
	/// IL2CPP builds of this class skip null, array-bounds and divide-by-zero checks. Every index
	/// used below, such as symbol slots 0 to 13 and layers 4 to 18, must stay inside the real array
	/// or layer count. A bad index will not raise the usual managed exception there.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class TheSlotSyndicateAssetMap: AssetMap
	{
		#region Public Variables
		/// <summary>
		/// Assigned in InitializeAssets; it stays null until that has run.
		/// </summary>
		public MathLoader mathLoader_SlotSyndicate;
		
		/// <summary>
		/// Parsed from the "GangstersPaylineConfig" text asset in InitializeAssets.
		/// </summary>
		public PaylineConfigData paylineData_SlotSyndicate;
		#endregion
		
		#region Private Variables
		/// <summary>
		/// The compositions below are loaded once in InitializeAssets. Several are then changed in
		/// place by replacing layers with sprites. Every sprite built later from the same
		/// composition shares those changes.
		/// </summary>
		private AnimatingAEComposition _aeComp_BG_BKG_AECompData;
		private AnimatingAEComposition _aeComp_BG_F1_TrigWILD_Enter_AECompData;
		private AnimatingAEComposition _aeComp_BG_F1_TrigWILD_Exit_AECompData;
		private AnimatingAEComposition _aeComp_BG_F1_TrigWild_Land_AECompData;
		private AnimatingAEComposition _aeComp_BG_F1_TrigWILD_Loop_AECompData;
		private AnimatingAEComposition _aeComp_BG_ReelFrame_AECompData;
		private AnimatingAEComposition _aeComp_BG_SymWild_Pay_AECompData;
		private AnimatingAEComposition _aeComp_FG_BKG_AECompData;
		private AnimatingAEComposition _aeComp_FG_Intro_Enter_AECompData;
		private AnimatingAEComposition _aeComp_FG_Intro_Exit_AECompData;
		private AnimatingAEComposition _aeComp_FG_Intro_Idle_AECompData;
		private AnimatingAEComposition _aeComp_FG_Outro_Enter_AECompData;
		private AnimatingAEComposition _aeComp_FG_Outro_Exit_AECompData;
		private AnimatingAEComposition _aeComp_FG_Outro_Idle_AECompData;
		private AnimatingAEComposition _aeComp_FG_ReelFrame_AECompData;
		private AnimatingAEComposition _aeComp_FG_Retrigger_AECompData;
		private AnimatingAEComposition _aeComp_IntroMovie_AECompData;
		/// <summary>
		/// Each particle system is loaded once. Most factory methods pass the same instance to
		/// every sprite they create. Only the flashing lights and the glass/bullet-hole systems are
		/// cloned per sprite.
		/// </summary>
		private PhantomParticleSystem _particle_Anticipation;
		private PhantomParticleSystem _particle_BG_Amb_BKG_FrameLights;
		private PhantomParticleSystem _particle_BG_F1_TrigWILD_Firing;
		private PhantomParticleSystem _particle_BG_F1_TrigWILD_Shine;
		private PhantomParticleSystem _particle_BG_F1_TrigWILD_SmokingBarrel;
		private PhantomParticleSystem _particle_BG_SymA_Pay;
		private PhantomParticleSystem _particle_BG_SymBONUS_Land;
		private PhantomParticleSystem _particle_BG_SymBONUS_Trig;
		private PhantomParticleSystem _particle_BG_SymBONUS_Trig_RedLights;
		private PhantomParticleSystem _particle_BG_SymWIld_Pay;
		private PhantomParticleSystem _particle_F1_GlassPieces_BulletHole;
		private PhantomParticleSystem _particle_FG_BKG_FlashingLights;
		private PhantomParticleSystem _particle_FG_Outro_CarMoney;
		private PhantomParticleSystem _particle_FG_Outro_RainingMoney;
		private PhantomParticleSystem _particle_FG_Retrigger_BreakingGlass;
		private PhantomParticleSystem _particle_FG_Retrigger_Shine;
		#endregion
		
		#region Public Variables
		/// <summary>
		/// Outer index 0 holds the base-game symbol set and index 1 the free-game set, each with 14
		/// slots. InitializeAssets fills only those two; indexes 2 to 4 are left null by this
		/// class.
		/// </summary>
		public AnimatingTileMap[][] animTileMaps_Symbols = new AnimatingTileMap[5][];
		
		/// <summary>
		/// The fixed array lengths match the number of numbered samples copied in at the end of
		/// InitializeAssets. These are 3 counter loops, 3 small pays, 5 bonus triggers and 6
		/// ricochets.
		/// </summary>
		public PhantomSample[] samples_CounterLoops = new PhantomSample[3];
		
		public PhantomSample[] samples_SmallPays = new PhantomSample[3];
		
		public PhantomSample[] samples_BonusTriggers = new PhantomSample[5];
		
		public PhantomSample[] samples_BulletRicochets = new PhantomSample[6];
		
		/// <summary>
		/// Filled with five separate clones of sample_TSSAnticipation, not with five references to
		/// it.
		/// </summary>
		public PhantomSample[] samples_Anticipations = new PhantomSample[5];
		
		/// <summary>
		/// The single samples below are all fetched in InitializeAssets with the same true flag.
		/// Several are also placed into the grouped arrays above.
		/// </summary>
		public PhantomSample sample_TSSAnticipation;
		
		public PhantomSample sample_TSSBonusIntro;
		
		public PhantomSample sample_TSSBonusLoop;
		
		public PhantomSample sample_TSSBonusLoopBangUp;
		
		public PhantomSample sample_TSSBonusOutro;
		
		public PhantomSample sample_TSSBonusTrig_1;
		
		public PhantomSample sample_TSSBonusTrig_2;
		
		public PhantomSample sample_TSSBonusTrig_3;
		
		public PhantomSample sample_TSSBonusTrig_4;
		
		public PhantomSample sample_TSSBonusTrig_5;
		
		public PhantomSample sample_TSSBonus_Stinger;
		
		public PhantomSample sample_TSSBonus_ZBells;
		
		public PhantomSample sample_TSSBulletRicochet1;
		
		public PhantomSample sample_TSSBulletRicochet2;
		
		public PhantomSample sample_TSSBulletRicochet3;
		
		public PhantomSample sample_TSSBulletRicochet4;
		
		public PhantomSample sample_TSSBulletRicochet5;
		
		public PhantomSample sample_TSSBulletRicochet6;

        public PhantomSample sample_TSSCarWhoosh1;

        public PhantomSample sample_TSSCarWhoosh2;
        
        public PhantomSample sample_TSSCounterLoop_1;
		
		public PhantomSample sample_TSSCounterLoop_2;
		
		public PhantomSample sample_TSSCounterLoop_3;
		
		public PhantomSample sample_TSSCounterStinger;

        public PhantomSample sample_TSSIntro;

        public PhantomSample sample_TSSLargeJackLoop;
        
        public PhantomSample sample_TSSLargeJackStinger;
		
		public PhantomSample sample_TSSMicroPay;
		
		public PhantomSample sample_TSSSafe_Symbol;
		
		public PhantomSample sample_TSSSmallJackLoop;
		
		public PhantomSample sample_TSSSmallJackStinger;
		
		public PhantomSample sample_TSSSmallPay_1;
		
		public PhantomSample sample_TSSSmallPay_2;
		
		public PhantomSample sample_TSSSmallPay_3;
		
		public PhantomSample sample_TSSSpecialSymbolLanding;
		
		public PhantomSample sample_TSSStoryboard;
		
		public PhantomSample sample_TSSStoryboard_Amb;
		
		public PhantomSample sample_TSSWildGlassBreak;
		
		public PhantomSample sample_TSSWildPay_1;
		
		public PhantomSample sample_TSSWildPay_2;
		
		public PhantomSample sample_TSSWildPay_3;
		
		public PhantomSample sample_TSSWildShootGun;
		
		public PhantomSample sample_TSSWildSwitchOut;
		
		public PhantomSample sample_TSSWildTransferLoop;
		
		/// <summary>
		/// Must be loaded before CreateSpriteTallyFont runs. InitializeAssets calls that method
		/// while setting up the outro compositions.
		/// </summary>
		private PhantomFont _font_Tally;
		#endregion
		
		#region Public Methods
        /// <summary>
        /// Passes true as the fourth base argument. All loading happens later in InitializeAssets,
        /// not here.
        /// </summary>
        public TheSlotSyndicateAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight): base(pBundle, stageWidth, stageHeight, true)
		{
		}
		#endregion
		
		#region Override Methods
		/// <inheritdoc />
		protected override void InitializeAssets()
		{
			// Runs the base setup before any of the lookups below.
			base.InitializeAssets();
			
			// Slot order is the same in both symbol name lists. Slot 0 is the wild, 1 to 11 are A
			// to K, 12 is the trigger wild and 13 is the bonus.
			animTileMaps_Symbols[0] = new AnimatingTileMap[14];
			animTileMaps_Symbols[1] = new AnimatingTileMap[14];
			
			// The base-game names, indexed to match animTileMaps_Symbols[0].
			string[] BG_Symbols = new string[]
			{
				"BG_SymWILD", "BG_SymA", "BG_SymB", "BG_SymC", "BG_SymD", "BG_SymE", "BG_SymF", "BG_SymG", "BG_SymH",
				"BG_SymI", "BG_SymJ", "BG_SymK", "BG_F1_TrigWILD", "BG_SymBONUS"
			};
			// Free-game names. Slots 0 and 12 reuse the base-game art, so both sets load the same
			// tile maps there.
			string[] FG_Symbols = new string[]
			{
				"BG_SymWILD", "FG_SymA", "FG_SymB", "FG_SymC", "FG_SymD", "FG_SymE", "FG_SymF", "FG_SymG", "FG_SymH",
				"FG_SymI", "FG_SymJ", "FG_SymK", "BG_F1_TrigWILD", "FG_SymBONUS"
			};
			// Both lists must have at least 14 entries, because bounds checks are off in this
			// class.
			for (int i = 0; i < 14; i++)
			{
				// ptileMap is reused. If the free-game lookup below is skipped, the free-game slot
				// wraps the base-game tile map.
				PhantomTileMap ptileMap = GetPhantomTileMap(BG_Symbols[i]);
				// A new AnimatingTileMap is made per slot and per set, even when both sets point
				// at the same tile map.
				animTileMaps_Symbols[0][i] = new AnimatingTileMap(ptileMap);

				if (i != 12 || i != 0 || i != 13)
				{
					ptileMap = GetPhantomTileMap(FG_Symbols[i]);
				}
				animTileMaps_Symbols[1][i] = new AnimatingTileMap(ptileMap);
			}
			
			_aeComp_BG_BKG_AECompData = GetAeComposition("BG_BKG_AECompData");
			_aeComp_BG_F1_TrigWILD_Enter_AECompData = GetAeComposition("BG_F1_TrigWILD_Enter_AECompData");
			_aeComp_BG_F1_TrigWILD_Exit_AECompData = GetAeComposition("BG_F1_TrigWILD_Exit_AECompData");
			_aeComp_BG_F1_TrigWild_Land_AECompData = GetAeComposition("BG_F1_TrigWild_Land_AECompData");
			_aeComp_BG_F1_TrigWILD_Loop_AECompData = GetAeComposition("BG_F1_TrigWILD_Loop_AECompData");
			_aeComp_BG_ReelFrame_AECompData = GetAeComposition("BG_ReelFrame_AECompData");
			_aeComp_BG_SymWild_Pay_AECompData = GetAeComposition("BG_SymWild_Pay_AECompData");
			_aeComp_FG_BKG_AECompData = GetAeComposition("FG_BKG_AECompData");
			_aeComp_FG_Intro_Enter_AECompData = GetAeComposition("FG_Intro_Enter_AECompData");
			_aeComp_FG_Intro_Exit_AECompData = GetAeComposition("FG_Intro_Exit_AECompData");
			_aeComp_FG_Intro_Idle_AECompData = GetAeComposition("FG_Intro_Idle_AECompData");
			_aeComp_FG_Outro_Enter_AECompData = GetAeComposition("FG_Outro_Enter_AECompData");
			_aeComp_FG_Outro_Exit_AECompData = GetAeComposition("FG_Outro_Exit_AECompData");
			_aeComp_FG_Outro_Idle_AECompData = GetAeComposition("FG_Outro_Idle_AECompData");
			_aeComp_FG_ReelFrame_AECompData = GetAeComposition("FG_ReelFrame_AECompData");
			_aeComp_FG_Retrigger_AECompData = GetAeComposition("FG_Retrigger_AECompData");
			_aeComp_IntroMovie_AECompData = GetAeComposition("IntroMovie_AECompData");
			
			_particle_Anticipation = GetParticleSystem("Anticipation");
			_particle_BG_Amb_BKG_FrameLights = GetParticleSystem("BG_Amb_BKG_FrameLights");
			_particle_BG_F1_TrigWILD_Firing = GetParticleSystem("BG_F1_TrigWILD_Firing");
			_particle_BG_F1_TrigWILD_Shine = GetParticleSystem("BG_F1_TrigWILD_Shine");
			_particle_BG_F1_TrigWILD_SmokingBarrel = GetParticleSystem("BG_F1_TrigWILD_SmokingBarrel");
			_particle_BG_SymA_Pay = GetParticleSystem("BG_SymA_Pay");
			_particle_BG_SymBONUS_Land = GetParticleSystem("BG_SymBONUS_Land");
			_particle_BG_SymBONUS_Trig = GetParticleSystem("BG_SymBONUS_Trig");
			_particle_BG_SymBONUS_Trig_RedLights = GetParticleSystem("BG_SymBONUS_Trig_RedLights");
			_particle_BG_SymWIld_Pay = GetParticleSystem("BG_SymWIld_Pay");
			_particle_F1_GlassPieces_BulletHole = GetParticleSystem("F1_GlassPieces_BulletHole");
			_particle_FG_BKG_FlashingLights = GetParticleSystem("FG_BKG_FlashingLights");
			_particle_FG_Outro_CarMoney = GetParticleSystem("FG_Outro_CarMoney");
			_particle_FG_Outro_RainingMoney = GetParticleSystem("FG_Outro_RainingMoney");
			_particle_FG_Retrigger_BreakingGlass = GetParticleSystem("FG_Retrigger_BreakingGlass");
			_particle_FG_Retrigger_Shine = GetParticleSystem("FG_Retrigger_Shine");
			
			sample_TSSAnticipation = GetPhantomSample("TSSAnticipation", true);
			sample_TSSBonusIntro = GetPhantomSample("TSSBonusIntro", true);
			sample_TSSBonusLoop = GetPhantomSample("TSSBonusLoop", true);
			sample_TSSBonusLoopBangUp = GetPhantomSample("TSSBonusLoopBangUp", true);
			sample_TSSBonusOutro = GetPhantomSample("TSSBonusOutro", true);
			sample_TSSBonusTrig_1 = GetPhantomSample("TSSBonusTrig_1", true);
			sample_TSSBonusTrig_2 = GetPhantomSample("TSSBonusTrig_2", true);
			sample_TSSBonusTrig_3 = GetPhantomSample("TSSBonusTrig_3", true);
			sample_TSSBonusTrig_4 = GetPhantomSample("TSSBonusTrig_4", true);
			sample_TSSBonusTrig_5 = GetPhantomSample("TSSBonusTrig_5", true);
			sample_TSSBonus_Stinger = GetPhantomSample("TSSBonus_Stinger", true);
			sample_TSSBonus_ZBells = GetPhantomSample("TSSBonus_ZBells", true);
			sample_TSSBulletRicochet1 = GetPhantomSample("TSSBulletRicochet1", true);
			sample_TSSBulletRicochet2 = GetPhantomSample("TSSBulletRicochet2", true);
			sample_TSSBulletRicochet3 = GetPhantomSample("TSSBulletRicochet3", true);
			sample_TSSBulletRicochet4 = GetPhantomSample("TSSBulletRicochet4", true);
			sample_TSSBulletRicochet5 = GetPhantomSample("TSSBulletRicochet5", true);
			sample_TSSBulletRicochet6 = GetPhantomSample("TSSBulletRicochet6", true);
			sample_TSSCarWhoosh1 = GetPhantomSample("TSSCarWhoosh1", true);
			sample_TSSCarWhoosh2 = GetPhantomSample("TSSCarWhoosh2", true);
			sample_TSSCounterLoop_1 = GetPhantomSample("TSSCounterLoop_1", true);
			sample_TSSCounterLoop_2 = GetPhantomSample("TSSCounterLoop_2", true);
			sample_TSSCounterLoop_3 = GetPhantomSample("TSSCounterLoop_3", true);
			sample_TSSCounterStinger = GetPhantomSample("TSSCounterStinger", true);
			sample_TSSIntro = GetPhantomSample("TSSIntro", true);
			sample_TSSLargeJackLoop = GetPhantomSample("TSSLargeJackLoop", true);
			sample_TSSLargeJackStinger = GetPhantomSample("TSSLargeJackStinger", true);
			sample_TSSMicroPay = GetPhantomSample("TSSMicroPay", true);
			sample_TSSSafe_Symbol = GetPhantomSample("TSSSafe_Symbol", true);
			sample_TSSSmallJackLoop = GetPhantomSample("TSSSmallJackLoop", true);
			sample_TSSSmallJackStinger = GetPhantomSample("TSSSmallJackStinger", true);
			sample_TSSSmallPay_1 = GetPhantomSample("TSSSmallPay_1", true);
			sample_TSSSmallPay_2 = GetPhantomSample("TSSSmallPay_2", true);
			sample_TSSSmallPay_3 = GetPhantomSample("TSSSmallPay_3", true);
			sample_TSSSpecialSymbolLanding = GetPhantomSample("TSSSpecialSymbolLanding", true);
			sample_TSSStoryboard = GetPhantomSample("TSSStoryboard", true);
			sample_TSSStoryboard_Amb = GetPhantomSample("TSSStoryboard_Amb", true);
			sample_TSSWildGlassBreak = GetPhantomSample("TSSWildGlassBreak", true);
			sample_TSSWildPay_1 = GetPhantomSample("TSSWildPay_1", true);
			sample_TSSWildPay_2 = GetPhantomSample("TSSWildPay_2", true);
			sample_TSSWildPay_3 = GetPhantomSample("TSSWildPay_3", true);
			sample_TSSWildShootGun = GetPhantomSample("TSSWildShootGun", true);
			sample_TSSWildSwitchOut = GetPhantomSample("TSSWildSwitchOut", true);
			sample_TSSWildTransferLoop = GetPhantomSample("TSSWildTransferLoop", true);
			
			samples_CounterLoops[0] = sample_TSSCounterLoop_1;
			samples_CounterLoops[1] = sample_TSSCounterLoop_2;
			samples_CounterLoops[2] = sample_TSSCounterLoop_3;
			samples_SmallPays[0] = sample_TSSSmallPay_1;
			samples_SmallPays[1] = sample_TSSSmallPay_2;
			samples_SmallPays[2] = sample_TSSSmallPay_3;
			samples_BonusTriggers[0] = sample_TSSBonusTrig_1;
			samples_BonusTriggers[1] = sample_TSSBonusTrig_2;
			samples_BonusTriggers[2] = sample_TSSBonusTrig_3;
			samples_BonusTriggers[3] = sample_TSSBonusTrig_4;
			samples_BonusTriggers[4] = sample_TSSBonusTrig_5;
			samples_BulletRicochets[0] = sample_TSSBulletRicochet1;
			samples_BulletRicochets[1] = sample_TSSBulletRicochet2;
			samples_BulletRicochets[2] = sample_TSSBulletRicochet3;
			samples_BulletRicochets[3] = sample_TSSBulletRicochet4;
			samples_BulletRicochets[4] = sample_TSSBulletRicochet5;
			samples_BulletRicochets[5] = sample_TSSBulletRicochet6;
			// Five entries, one per slot in samples_Anticipations.
			for (int i = 0; i < 5; i++)
			{
				// Each clone is its own instance. Playing or stopping one does not touch the
				// others or sample_TSSAnticipation.
				samples_Anticipations[i] = sample_TSSAnticipation.CloneAsset(null) as PhantomSample;
			}

			// Loaded here so the layer setup below can read Coords.
			assetMapCoordLoader = GetCoordLoader("SlotSyndicate_GameCoords");
			mathLoader_SlotSyndicate = GetMathLoader();
			// The payline text asset is parsed once here and kept for the game's lifetime.
			paylineData_SlotSyndicate = new PaylineConfigData(GetTextAssetData("GangstersPaylineConfig"));
			// Must come before the outro layer setup below, which builds tally font sprites from
			// this font.
			_font_Tally = GetPhantomFont("Font1", "TallyFont_");
			
			// Layer 1 of the wild pay composition is clipped to coordinate rect 19.
			_aeComp_BG_SymWild_Pay_AECompData.GetLayer(1).SetAnchorClipRect(Coords.GetRect(19));
			// The replacement sprites are built now, so their particle systems must already be
			// loaded above. Layer numbers refer to the exported composition; a re-export that
			// shifts layers needs these indexes changed.
			_aeComp_BG_SymWild_Pay_AECompData.ReplaceLayerWithPhantomSprite(4, CreateSpriteSymbolWildPayParticle(), true);
			_aeComp_BG_SymWild_Pay_AECompData.ReplaceLayerWithPhantomSprite(6, CreateSpriteTriggerWildShineParticle(), true);
			// The attached particle layers run together with the composition rather than on their
			// own.
			_aeComp_BG_SymWild_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			// Layer 5 of the base-game background becomes the reel-frame lights particle.
			_aeComp_BG_BKG_AECompData.ReplaceLayerWithPhantomSprite(5, CreateSpriteReelFrameLightsParticle(), true);
			_aeComp_BG_BKG_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			// Enter and exit put the shine on layer 14, but the loop puts it on layer 15 and the
			// firing effect on 13. These numbers differ per composition and are not
			// interchangeable.
			_aeComp_BG_F1_TrigWILD_Enter_AECompData.ReplaceLayerWithPhantomSprite(14, CreateSpriteTriggerWildShineParticle(), true);
			_aeComp_BG_F1_TrigWILD_Enter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// The loop composition attaches both the firing and shine effects.
			_aeComp_BG_F1_TrigWILD_Loop_AECompData.ReplaceLayerWithPhantomSprite(13, CreateSpriteTriggerWildFiringParticle(), true);
			_aeComp_BG_F1_TrigWILD_Loop_AECompData.ReplaceLayerWithPhantomSprite(15, CreateSpriteTriggerWildShineParticle(), true);
			_aeComp_BG_F1_TrigWILD_Loop_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// The exit composition pairs the shine with the smoking barrel effect on layer 15.
			_aeComp_BG_F1_TrigWILD_Exit_AECompData.ReplaceLayerWithPhantomSprite(14, CreateSpriteTriggerWildShineParticle(), true);
			_aeComp_BG_F1_TrigWILD_Exit_AECompData.ReplaceLayerWithPhantomSprite(15, CreateSpriteTriggerWildSmokingBarrelParticle(), true);
			_aeComp_BG_F1_TrigWILD_Exit_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			// The flashing lights sprite clones its particle system on each call. The intro, outro
			// and background compositions therefore each get an independent copy.
			_aeComp_FG_Intro_Enter_AECompData.ReplaceLayerWithPhantomSprite(10, CreateSpriteTransitionFlashingLightsParticle(), true);
			_aeComp_FG_Intro_Enter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			_aeComp_FG_Intro_Exit_AECompData.ReplaceLayerWithPhantomSprite(10, CreateSpriteTransitionFlashingLightsParticle(), true);
			_aeComp_FG_Intro_Exit_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			// The enter composition uses layers 14 to 18. Idle and exit use 13 to 15, and only
			// enter gets the car money effect.
			_aeComp_FG_Outro_Enter_AECompData.ReplaceLayerWithPhantomSprite(14, CreateSpriteTallyFont(), true);
			_aeComp_FG_Outro_Enter_AECompData.ReplaceLayerWithPhantomSprite(16, CreateSpriteRainingMoneyParticle(), true);
			_aeComp_FG_Outro_Enter_AECompData.ReplaceLayerWithPhantomSprite(17, CreateSpriteCarMoneyParticle(), true);
			_aeComp_FG_Outro_Enter_AECompData.ReplaceLayerWithPhantomSprite(18, CreateSpriteTransitionFlashingLightsParticle(), true);
			_aeComp_FG_Outro_Enter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// The tally sprite is sized from layer 14 of the outro enter composition, not from
			// this one's own layer 13.
			_aeComp_FG_Outro_Idle_AECompData.ReplaceLayerWithPhantomSprite(13, CreateSpriteTallyFont(), true);
			_aeComp_FG_Outro_Idle_AECompData.ReplaceLayerWithPhantomSprite(14, CreateSpriteRainingMoneyParticle(), true);
			_aeComp_FG_Outro_Idle_AECompData.ReplaceLayerWithPhantomSprite(15, CreateSpriteTransitionFlashingLightsParticle(), true);
			_aeComp_FG_Outro_Idle_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			_aeComp_FG_Outro_Exit_AECompData.ReplaceLayerWithPhantomSprite(13, CreateSpriteTallyFont(), true);
			_aeComp_FG_Outro_Exit_AECompData.ReplaceLayerWithPhantomSprite(14, CreateSpriteRainingMoneyParticle(), true);
			_aeComp_FG_Outro_Exit_AECompData.ReplaceLayerWithPhantomSprite(15, CreateSpriteTransitionFlashingLightsParticle(), true);
			_aeComp_FG_Outro_Exit_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			// The free-game background also gets its own flashing lights copy, on layer 5.
			_aeComp_FG_BKG_AECompData.ReplaceLayerWithPhantomSprite(5, CreateSpriteTransitionFlashingLightsParticle(), true);
			_aeComp_FG_BKG_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			// The retrigger shine goes on layer 7, ahead of the glass placeholders.
			_aeComp_FG_Retrigger_AECompData.ReplaceLayerWithPhantomSprite(7, CreateSpriteFGRetriggerShineParticle(), true);
			// Layers 8 through 17 inclusive, ten layers, each get a fresh placeholder texture
			// sprite.
			for (int i = 8; i <= 17; i++)
			{
				_aeComp_FG_Retrigger_AECompData.ReplaceLayerWithPhantomSprite(i, CreateSpriteFGRetriggerBreakingGlassPlaceholder(), true);
			}
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Constructs and returns a PhantomSprite for the base game background.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_BG_BKG_AECompData.html">_aeComp_BG_BKG_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position for the middle of the background.</param>
		public PhantomSprite CreateSpriteBGBackground(PhantomPoint point_Mid)
		{
			// The base-game sprites here pass 1f as the last factory argument. The free-game ones
			// pass 0f.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_BKG_AECompData, point_Mid, 1f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for the free game background.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_FG_BKG_AECompData.html">_aeComp_FG_BKG_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position for the middle of the background.</param>
		public PhantomSprite CreateSpriteFGBackground(PhantomPoint point_Mid)
		{
			// Passes 0f, unlike the base-game background.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_BKG_AECompData, point_Mid, 0f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for the base game reel frame.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_BG_ReelFrame_AECompData.html">_aeComp_BG_ReelFrame_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position for the middle of the reel frame.</param>
		public PhantomSprite CreateSpriteBGReelFrame(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_ReelFrame_AECompData, point_Mid, 1f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for the free game reel frame.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_FG_ReelFrame_AECompData.html">_aeComp_FG_ReelFrame_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position for the middle of the reel frame.</param>
		public PhantomSprite CreateSpriteFGReelFrame(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_ReelFrame_AECompData, point_Mid, 0f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for the intro movie.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_IntroMovie_AECompData.html">_aeComp_IntroMovie_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the intro movie.</param>
		public PhantomSprite CreateSpriteIntroMovie(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_IntroMovie_AECompData, point_Mid, 1f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for wild replicating transition action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_BG_F1_TrigWILD_Enter_AECompData.html">_aeComp_BG_F1_TrigWILD_Enter_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteReplicatingWildsTransIn(PhantomPoint point_Mid)
		{
			// Starts hidden; the caller must make it visible when the action plays. The same
			// applies to the loop, exit and landing variants below.
			PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_F1_TrigWILD_Enter_AECompData, point_Mid, 1f);
			sprite.SetVisible(false);
			return sprite;
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for wild replicating loop transition action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_BG_F1_TrigWILD_Loop_AECompData.html">_aeComp_BG_F1_TrigWILD_Loop_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteReplicatingWildsLoop(PhantomPoint point_Mid)
		{
			PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_F1_TrigWILD_Loop_AECompData, point_Mid, 1f);
			sprite.SetVisible(false);
			return sprite;
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for wild replicating exiting transition action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_BG_F1_TrigWILD_Exit_AECompData.html">_aeComp_BG_F1_TrigWILD_Exit_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteReplicatingWildsTransOut(PhantomPoint point_Mid)
		{
			PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_F1_TrigWILD_Exit_AECompData, point_Mid, 1f);
			sprite.SetVisible(false);
			return sprite;
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for wild replicating landing action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_BG_F1_TrigWild_Land_AECompData.html">_aeComp_BG_F1_TrigWild_Land_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteReplicatingWildsLanding(PhantomPoint point_Mid)
		{
			PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_F1_TrigWild_Land_AECompData, point_Mid, 1f);
			sprite.SetVisible(false);
			return sprite;
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for entering free game transition action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_FG_Intro_Enter_AECompData.html">_aeComp_FG_Intro_Enter_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteFGTransInEnter(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Intro_Enter_AECompData, point_Mid, 0f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for loop free game transition action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_FG_Intro_Idle_AECompData.html">_aeComp_FG_Intro_Idle_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteFGTransInIdle(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Intro_Idle_AECompData, point_Mid, 0f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for exiting free game transition action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_FG_Intro_Exit_AECompData.html">_aeComp_FG_Intro_Exit_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteFGTransInExit(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Intro_Exit_AECompData, point_Mid, 0f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for entering total tally transition action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_FG_Outro_Enter_AECompData.html">_aeComp_FG_Outro_Enter_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteFGTransOutEnter(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_Enter_AECompData, point_Mid, 0f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for loop total tally transition action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_FG_Outro_Idle_AECompData.html">_aeComp_FG_Outro_Idle_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteFGTransOutIdle(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_Idle_AECompData, point_Mid, 0f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for exiting total tally transition action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_FG_Outro_Exit_AECompData.html">_aeComp_FG_Outro_Exit_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteFGTransOutExit(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_Exit_AECompData, point_Mid, 0f);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for free game retrigger action.
		/// This PhantomSprite produces the AnimatingAECompSprite using <a href="_aeComp_FG_Retrigger_AECompData.html">_aeComp_FG_Retrigger_AECompData</a> as the data.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the action sprite.</param>
		public PhantomSprite CreateSpriteFGRetrigger(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Retrigger_AECompData, point_Mid, 0f);
		}
		
		/// <summary>
		/// Retrieve the AnimatingAEComposition for the wild symbol <a href="_aeComp_BG_SymWild_Pay_AECompData.html">_aeComp_BG_SymWild_Pay_AECompData</a>.
		/// </summary>
		public AnimatingAEComposition GetSymbolWildAEComp()
		{
			// Returns the shared composition itself. Changes made through it affect every sprite
			// built from it.
			return _aeComp_BG_SymWild_Pay_AECompData;
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for wild payout particle effect.
		/// </summary>
		public PhantomSprite CreateSpriteSymbolWildPayParticle()
		{
			// All sprites from this method share one particle system instance. The same holds for
			// every creator below that does not call Clone on the system.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_SymWIld_Pay, default(PhantomPoint), 1f, true, true);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for wild trigger shining particle effect.
		/// </summary>
		public PhantomSprite CreateSpriteTriggerWildShineParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_F1_TrigWILD_Shine, default(PhantomPoint), 1f, true, true);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for wild trigger barrel firing particle effect.
		/// </summary>
		public PhantomSprite CreateSpriteTriggerWildFiringParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_F1_TrigWILD_Firing, default(PhantomPoint), 1f, true, true);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for wild trigger barel smoking particle effect.
		/// </summary>
		public PhantomSprite CreateSpriteTriggerWildSmokingBarrelParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_F1_TrigWILD_SmokingBarrel, default(PhantomPoint), 1f, true, true);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for base game reel frame ambient lighting particle effect.
		/// </summary>
		public PhantomSprite CreateSpriteReelFrameLightsParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_Amb_BKG_FrameLights, default(PhantomPoint), 1f, true, true);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for base/free game transition flashing lighting particle effect.
		/// </summary>
		public PhantomSprite CreateSpriteTransitionFlashingLightsParticle()
		{
			// Clones the particle system first, so each returned sprite animates independently.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_BKG_FlashingLights.Clone(), default(PhantomPoint), 1f, true, true);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for raining money particle effect.
		/// </summary>
		public PhantomSprite CreateSpriteRainingMoneyParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_RainingMoney, default(PhantomPoint), 1f, true, true);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for car money particle effect.
		/// </summary>
		public PhantomSprite CreateSpriteCarMoneyParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_CarMoney, default(PhantomPoint), 1f, true, true);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for free game retrigger shining particle effect.
		/// </summary>
		public PhantomSprite CreateSpriteFGRetriggerShineParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Retrigger_Shine, default(PhantomPoint), 1f, true, true);
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for breaking glass particle effect.
		/// </summary>
		/// <param name="iNum">Number of PhantomSprites to create.</param>
		public PhantomSprite[] CreateSpritesFGRetriggerBreakingGlassParticle(int iNum)
		{
			// iNum of 0 returns an empty array. A negative iNum makes the array allocation throw.
			PhantomSprite[] particles = new PhantomSprite[iNum];
			for (int i = 0; i < iNum; i++)
			{
				// The factory sprite is cloned, so each array entry is separate. They are all
				// built from the one breaking glass system.
				particles[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Retrigger_BreakingGlass, default(PhantomPoint), 1f, true, true).Clone();
			}
			return particles;
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for breaking glass placeholder texture.
		/// </summary>
		public PhantomSprite CreateSpriteFGRetriggerBreakingGlassPlaceholder()
		{
			// Each call loads the texture again through GetPhantomTextureFromJSON and wraps it in
			// a new sprite.
			return PhantomSpriteFactory.CreateTextureSprite(
				GetPhantomTextureFromJSON("ATTACH_FG_Retrigger_BreakingGlassEFX"),
				default(PhantomPoint), 1f
			);
		}
		
		/// <summary>
		/// Constructs and returns 2D PhantomSprite array of glass piece and bullet hole particle effect on wild symbols.
		/// </summary>
		/// <param name="set">The HydraReelSet to use as reference for setting mid point position of the particle effect.</param>
		public PhantomSprite[][] CreateSpritesReplicationBulletHoles(HydraReelSet set)
		{
			// The result is 5 reels by 3 rows. Each cell gets its own clone of the
			// glass/bullet-hole system.
			PhantomSprite[][] bullheholesAndGlassPieces = new PhantomSprite[5][];
			for (int r = 0; r < 5; r++)
			{
				bullheholesAndGlassPieces[r] = new PhantomSprite[3];
				for (int s = 0; s < 3; s++)
				{
					// Row index s is shifted by one when asking the reel set for a position. For
					// example, entry [2][0] sits at the middle of reel 2, row 1, so rows 1 to 3
					// are used.
					bullheholesAndGlassPieces[r][s] = PhantomSpriteFactory.CreateParticleSprite(
						_particle_F1_GlassPieces_BulletHole.Clone(),
						set.GetSymbolMidPosition(r, s + 1),
						1f, true, true
					);
				}
			}
			return bullheholesAndGlassPieces;
		}
		
		/// <summary>
		/// Constructs and returns PhantomSprite array with bonus landing particle effect.
		/// </summary>
		public PhantomSprite[] CreateSpritesSymbolBonusLanding()
		{
			// One sprite per reel, five in all, each cloned from a sprite built on the shared
			// landing system.
			PhantomSprite[] landingSyms = new PhantomSprite[5];
			for (int i = 0; i < 5; i++)
			{
				landingSyms[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_BG_SymBONUS_Land, default(PhantomPoint), 1f, true, true).Clone();
			}
			return landingSyms;
		}
		
		/// <summary>
		/// Constructs and returns PhantomSprite array with bonus trigger particle effect.
		/// </summary>
		public PhantomSprite[] CreateSpritesSymbolBonusTrigger()
		{
			// Same layout as the landing array, but every sprite starts hidden.
			PhantomSprite[] landingSyms = new PhantomSprite[5];
			for (int i = 0; i < 5; i++)
			{
				landingSyms[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_BG_SymBONUS_Trig, default(PhantomPoint), 1f, true, true).Clone();
				landingSyms[i].SetVisible(false);
			}
			return landingSyms;
		}
		
		/// <summary>
		/// Constructs and returns single PhantomSprite for bonus trigger red light particle effect.
		/// </summary>
		/// <param name="point_Mid">The position of the middle of the particle sprite.</param>
		public PhantomSprite CreateSpriteSymbolBonusTriggerRedLights(PhantomPoint point_Mid)
		{
			// Not cloned. Repeated calls give sprites that share one red-lights system.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_SymBONUS_Trig_RedLights, point_Mid, 1f, true, true);
		}
		
		/// <summary>
		/// Constructs and returns PhantomSprite array with a payout particle effect for symbol A.
		/// </summary>
		public PhantomSprite[] CreateSpritesSymbolAPay()
		{
			// Five cloned sprites, one per reel, built on the shared symbol A pay system.
			PhantomSprite[] payAEffects = new PhantomSprite[5];
			for (int i = 0; i < 5; i++)
			{
				payAEffects[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_BG_SymA_Pay, default(PhantomPoint), 1f, true, true).Clone();
			}
			return payAEffects;
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite of Tally font.
		/// </summary>
		public PhantomSprite CreateSpriteTallyFont()
		{
			// Starts with empty text; the caller sets the tally value later.
			PhantomSprite font = PhantomSpriteFactory.CreateFontSprite(_font_Tally, default(PhantomPoint), 1f, string.Empty, 1f);
			// The width comes from layer 14 of the outro enter composition. Changing that layer
			// affects all three tally sprites made during InitializeAssets.
			font.SetDrawWithinWidth(_aeComp_FG_Outro_Enter_AECompData.GetLayer(14).GetDrawWidth());
			return font;
		}
		
		/// <summary>
		/// Constructs and returns a PhantomSprite for anticipation particle effect.
		/// </summary>
		public PhantomSprite CreateSpriteAnticipation()
		{
			// Not cloned. Every anticipation sprite shares one particle system.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Anticipation, default(PhantomPoint), 1f, true, true);
		}
		#endregion
	}
}
