/*
 * Loads and holds every asset this slot game uses: symbol tile maps, After Effects compositions,
 * particle systems, sound samples, fonts, textures and math and coordinate data, each fetched by
 * name through the AssetMap base in InitializeAssets. Some assets are made by cloning loaded ones,
 * such as four tier copies of the jackpot symbol compositions and a 4 by 5 grid of payout particle
 * systems. Once everything is loaded, layers on the tier clones are switched on or off, and layers
 * in three compositions are replaced with font sprites. InitializeAssets must run before the
 * getters and before any caller reads the public fields. Every call to the spin-meter getter
 * refills and returns the one shared sprite_MeterIntro.
 */
using System;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
	/// <summary>
	/// These IL2CPP options turn off null, array-bounds and divide-by-zero checks for this class in
	/// IL2CPP builds, so in those builds a bad index or a null field here will not raise the usual
	/// managed exception.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkGoldGearsAssetMap : AssetMap
	{
		//Private
		private SlotGameInfo _slotInfo;
		//Animating Tile Map
		public AnimatingTileMap[] animTileMaps_MainStaticSymbols = new AnimatingTileMap[18];
		/// <summary>
		/// Loaded from "Sym_Feature" and kept apart from the 18-entry array, whose entry 13 is
		/// loaded from "Sym_FeatureShadow".
		/// </summary>
		public AnimatingTileMap animTileMap_FeatureShadowLess;

		//Math & Coord Loader
		public MathLoader mathLoader_GoldGears;
		/// <summary>
		/// Loaded under the "LockItLinkGoldGearsUNITY" name; GetLockItLinkSpinMeterGraphicsSetup
		/// reads mid point 0 from it to place the meter popup.
		/// </summary>
		public CoordLoader coordLoader_GoldGears;
		//Phantom Font
		public PhantomFont font_Tally;
		/// <summary>
		/// font_Tally and font_Jackpot also feed the font sprites that InitializeAssets puts into
		/// composition layers, so they must be set before that step runs.
		/// </summary>
		public PhantomFont font_SmallTally;
		public PhantomFont font_Jackpot;
		//Animating AEC  
		public AnimatingAEComposition _aeComp_Anticipation_AECompData;
		public AnimatingAEComposition _aeComp_BG_Bkg_AECompData;
		public AnimatingAEComposition _aeComp_BG_Bkg_Ambient_AECompData;
		public AnimatingAEComposition _aeComp_BG_Overlay_AECompData;
		public AnimatingAEComposition _aeComp_Feature_Lock_AECompData;
		public AnimatingAEComposition _aeComp_FG_Bkg_AECompData;
		public AnimatingAEComposition _aeComp_FG_Bkg_Ambient_AECompData;
		public AnimatingAEComposition _aeComp_FG_Doors_AECompData;
		public AnimatingAEComposition _aeComp_FG_Intro_PopUp_AECompData;
		public AnimatingAEComposition _aeComp_FG_Jackpot_Outro_PopUp_AECompData;
		public AnimatingAEComposition _aeComp_FG_Outro_PopUp_AECompData;
		public AnimatingAEComposition _aeComp_FG_Overlay_AECompData;
		public AnimatingAEComposition _aeComp_IM_LockItLinkGoldGears_AECompData;
		public AnimatingAEComposition _aeComp_ReelFrame_AECompData;
		public AnimatingAEComposition _aeComp_ReelFrame_ReelBkg_AECompData;
		public AnimatingAEComposition _aeComp_Retrigger_AECompData;
		public AnimatingAEComposition _aeComp_SpinsMeter_Five_AECompData;
		public AnimatingAEComposition _aeComp_SpinsMeter_Four_AECompData;
		public AnimatingAEComposition _aeComp_SpinsMeter_Three_AECompData;
		public AnimatingAEComposition _aeComp_Sym_A_Pay_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Bns_Land_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Bns_Pay_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Bns_Trigger_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Feature_Jackpot_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Feature_Jackpot_Pay_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Feature_Pay_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Feature_Wild1Down_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Feature_Wild1Up_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Feature_Wild2Down_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Feature_Wild2Up_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Wild_Pay_AECompData;
		/// <summary>
		/// These four are not loaded by name. They are Clone copies of
		/// _aeComp_Sym_Feature_Jackpot_AECompData, and GetJackpotSymbolVersion and GetSymbolTexture
		/// set a different layer state on each one.
		/// </summary>
		public AnimatingAEComposition _aeComp_Sym_Feature_MINI_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Feature_MINOR_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Feature_MAJOR_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Feature_GRAND_AECompData;
		/// <summary>
		/// These four are Clone copies of _aeComp_Sym_Feature_Jackpot_Pay_AECompData, and no layer
		/// toggles are applied to them in this class.
		/// </summary>
		public AnimatingAEComposition _aeComp_Sym_Jackpot_MINI_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Jackpot_MINOR_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Jackpot_MAJOR_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Jackpot_GRAND_AECompData;
		//Phantom Particle System
		public PhantomParticleSystem _particle_Anticipation;
		public PhantomParticleSystem _particle_Anticipation_Trailing;
		public PhantomParticleSystem _particle_ATTACH_Retrigger;
		public PhantomParticleSystem _particle_BG_Bkg_Ambient;
		public PhantomParticleSystem _particle_FeatureIntro;
		public PhantomParticleSystem _particle_FG_Ambient;
		public PhantomParticleSystem _particle_FG_Ambient_Elect;
		public PhantomParticleSystem _particle_FG_Intro;
		public PhantomParticleSystem _particle_FG_Intro_Exit;
		public PhantomParticleSystem _particle_FG_Intro_Idle;
		public PhantomParticleSystem _particle_FG_Outro;
		public PhantomParticleSystem _particle_FG_Outro_Exit;
		public PhantomParticleSystem _particle_FG_Outro_Idle;
		public PhantomParticleSystem _particle_IntroMovie;
		public PhantomParticleSystem _particle_Retrigger_Top;
		public PhantomParticleSystem _particle_Sym_Bns_Land;
		public PhantomParticleSystem _particle_Sym_Bns_Pay;
		/// <summary>
		/// The four tier pay systems at 84–87 are the templates for the _particle_Sym_Feature_Pay
		/// grid.
		/// </summary>
		public PhantomParticleSystem _particle_Sym_Feature_Mini_Pay;
		public PhantomParticleSystem _particle_Sym_Feature_Minor_Pay;
		public PhantomParticleSystem _particle_Sym_Feature_Major_Pay;
		public PhantomParticleSystem _particle_Sym_Feature_Grand_Pay;
		public PhantomParticleSystem _particle_Sym_Wild_Pay;
		/// <summary>
		/// Jagged grid built in InitializeAssets. The first index is the tier (0 Mini, 1 Minor, 2
		/// Major, 3 Grand) and the second index picks one of five clones; for example [2][3] is the
		/// fourth clone of the Major pay system.
		/// </summary>
		public PhantomParticleSystem[][] _particle_Sym_Feature_Pay;
		//Texture
		public AnimatingAEComposition aeComp_RopeLock;
		public PhantomTexture pTexture_LockCorners;
		public PhantomTexture pTexture_LockSides;
		public PhantomTexture pTexture_LockTopBot;
		public PhantomTexture pTexture_Black_Overlay;
		public PhantomTexture pTexture_Sym_Feature_To_Tally;
		public PhantomTexture pTexture_LockItLinkFeatureSymbolTexture;
		//Sample
		public PhantomSample sample_GGBonusTransExit;
		public PhantomSample sample_GGBonusTransIntro;
		public PhantomSample sample_GGAnticipation;
		/// <summary>
		/// This field and the other sample arrays are created in InitializeAssets at fixed sizes
		/// and filled with samples whose names end in 1 through N.
		/// </summary>
		public PhantomSample[] sample_GGBigHeartCount;
		public PhantomSample sample_GGBonus;
		public PhantomSample sample_GGBonusBangup;
		public PhantomSample sample_GGBonusBangupStinger;
		public PhantomSample sample_GGBonusIntro;
		public PhantomSample sample_GGBonusLoop;
		public PhantomSample sample_GGBonusOutro;
		public PhantomSample[] sample_GGBonusTrig;
		public PhantomSample[] sample_GGCounterLoop;
		public PhantomSample sample_GGDrawBorder;
		public PhantomSample[] sample_GGFeature;
		public PhantomSample sample_GGFeatureIntroSteam;
		public PhantomSample sample_GGFinalHeartToTopBox;
		public PhantomSample sample_GGGoldHeartAppear;
		public PhantomSample sample_GGGoldHeartRemove;
		public PhantomSample sample_GGHeart14AnticipationReel5;
		public PhantomSample sample_GGHeartConnect;
		public PhantomSample sample_GGHeartCount;
		public PhantomSample sample_GGHeartFeatureIntroBurstShort;
		public PhantomSample sample_GGHeartNoConnect;
		/// <summary>
		/// Filled from samples named "GGHeartToTopBoxWhoosh1" to "GGHeartToTopBoxWhoosh4", not from
		/// names matching this field.
		/// </summary>
		public PhantomSample[] sample_GGFeatureSymbolToTopBoxWhoosh;
		public PhantomSample[] sample_GGHeartTrig;
		public PhantomSample sample_GGHeartTrigger;
		public PhantomSample[] sample_GGHyperspin;
		public PhantomSample sample_GGIntro;
		public PhantomSample sample_GGJackpotGrand;
		public PhantomSample sample_GGJackpotMajor;
		public PhantomSample sample_GGLargeJackLoop;
		public PhantomSample sample_GGLargeJackStinger;
		public PhantomSample sample_GGLock;
		public PhantomSample sample_GGLock15Count;
		public PhantomSample sample_GGLockItMusicLoop;
		public PhantomSample sample_GGMicroPay;
		public PhantomSample sample_GGNudge;
		public PhantomSample sample_GGRetrigger;
		public PhantomSample sample_GGSmallJackLoop;
		public PhantomSample sample_GGSmallJackStinger;
		public PhantomSample[] sample_GGSmallPay;
		public PhantomSample sample_GGSpinsReset;
		public PhantomSample sample_GGStartSpin;
		public PhantomSample sample_GGStinger;
		public PhantomSample sample_GGStoryboard;
		public PhantomSample sample_GGStoryboardAmb;
		public PhantomSample sample_GGTallyInitiation;
		
		/// <summary>
		/// These three textures are loaded from JSON entries named "SpinsMeter_Highlight",
		/// "Retrig_Bkg" and "Sym_Feature_FontShadow".
		/// </summary>
		public PhantomTexture textureSpinMeterHighlight;
		public PhantomTexture textureSmallTally;
		public PhantomTexture textureShadow;

		/// <summary>
		/// The one sprite reused by every call to GetLockItLinkSpinMeterGraphicsSetup, so a sprite
		/// returned earlier changes when the method is called again.
		/// </summary>
		private PhantomSprite sprite_MeterIntro = new PhantomSprite();
		/// <summary>
		/// Colour components run from 0 to 1 and alpha is 1 in all three feature symbol colours.
		/// </summary>
		public PhantomColor color_BlueFeatureSymbol = new PhantomColor(0.23529412f, 0.7372549f, 1f, 1f);
		public PhantomColor color_RedFeatureSymbol = new PhantomColor(0.99215686f, 0.25490198f, 0.7764706f, 1f);
		public PhantomColor color_GoldFeatureSymbol = new PhantomColor(1f, 0.7529412f, 0f, 1f);
		
		//Constructor
		public LockItLinkGoldGearsAssetMap(PhantomAssetBundle b, int viewWidth, int viewHeight) : base(b, viewWidth, viewHeight, true)
		{
		}

		//InitializeAssets
		protected override void InitializeAssets()
		{
			//Initialize Game Assets
			base.InitializeAssets();
			
			// Each size must equal the count later passed to FillPhantomSampleArray for the same
			// array, because that method writes exactly that many entries without checking the
			// array's length (for example 15 here and 15 for "GGBigHeartCount").
			sample_GGBigHeartCount = new PhantomSample[15];
			sample_GGBonusTrig = new PhantomSample[3];
			sample_GGCounterLoop = new PhantomSample[3];
			sample_GGFeature = new PhantomSample[4];
			sample_GGFeatureSymbolToTopBoxWhoosh = new PhantomSample[4];
			sample_GGHeartTrig = new PhantomSample[5];
			sample_GGSmallPay = new PhantomSample[3];
			sample_GGHyperspin = new PhantomSample[3];

			//Animating Tile Map
			string[] symbolAssetString = new string[]
			{
				"Sym_Wild_01",
				"Sym_Wild_02",
				"Sym_Wild_03",
				"Sym_A",
				"Sym_B",
				"Sym_C",
				"Sym_D",
				"Sym_E",
				"Sym_F",
				"Sym_G",
				"Sym_H",
				"Sym_I",
				"Sym_Bns",
				"Sym_FeatureShadow",
				"Sym_Feature_Jackpot",
				"Sym_Feature_Jackpot",
				"Sym_Feature_Jackpot",
				"Sym_Feature_Jackpot"
			};
			// The bound of 18 matches both the array's length and the number of names, so symbol
			// index i maps to symbolAssetString[i]; indices 14–17 all load "Sym_Feature_Jackpot".
			for (int i = 0; i < 18; i++)
			{
				// Keep name order stable when editing, because GetSymbolTexture uses the same
				// index numbers: 13 for the feature symbol and 14–17 for the jackpot tiers.
				animTileMaps_MainStaticSymbols[i] = GetSymbolAnimTileMapFromString(symbolAssetString[i]);
			}
			animTileMap_FeatureShadowLess = GetSymbolAnimTileMapFromString("Sym_Feature");
			
			//AEComposition
			_aeComp_Anticipation_AECompData = GetAeComposition("Anticipation_AECompData");
			_aeComp_BG_Bkg_AECompData = GetAeComposition("BG_Bkg_AECompData");
			_aeComp_BG_Bkg_Ambient_AECompData = GetAeComposition("BG_Bkg_Ambient_AECompData");
			// The two ambient background compositions (here and at 213) are flagged to loop; the
			// other loaded compositions keep whatever loop state GetAeComposition gives them.
			_aeComp_BG_Bkg_Ambient_AECompData.SetLoopFlag(true);
			_aeComp_BG_Overlay_AECompData = GetAeComposition("BG_Overlay_AECompData");
			_aeComp_Feature_Lock_AECompData = GetAeComposition("Feature_Lock_AECompData");
			_aeComp_FG_Bkg_AECompData = GetAeComposition("FG_Bkg_AECompData");
			_aeComp_FG_Bkg_Ambient_AECompData = GetAeComposition("FG_Bkg_Ambient_AECompData");
			_aeComp_FG_Bkg_Ambient_AECompData.SetLoopFlag(true);
			_aeComp_FG_Doors_AECompData = GetAeComposition("FG_Doors_AECompData");
			_aeComp_FG_Intro_PopUp_AECompData = GetAeComposition("FG_Intro_PopUp_AECompData");
			_aeComp_FG_Jackpot_Outro_PopUp_AECompData = GetAeComposition("FG_Jackpot_Outro_PopUp_AECompData");
			_aeComp_FG_Outro_PopUp_AECompData = GetAeComposition("FG_Outro_PopUp_AECompData");
			_aeComp_FG_Overlay_AECompData = GetAeComposition("FG_Overlay_AECompData");
			_aeComp_IM_LockItLinkGoldGears_AECompData = GetAeComposition("IM_LockItLinkGoldGears_AECompData");
			_aeComp_ReelFrame_AECompData = GetAeComposition("ReelFrame_AECompData");
			_aeComp_ReelFrame_ReelBkg_AECompData = GetAeComposition("ReelFrame_ReelBkg_AECompData");
			_aeComp_Retrigger_AECompData = GetAeComposition("Retrigger_AECompData");
			_aeComp_SpinsMeter_Five_AECompData = GetAeComposition("SpinsMeter_Five_AECompData");
			_aeComp_SpinsMeter_Four_AECompData = GetAeComposition("SpinsMeter_Four_AECompData");
			_aeComp_SpinsMeter_Three_AECompData = GetAeComposition("SpinsMeter_Three_AECompData");
			_aeComp_Sym_A_Pay_AECompData = GetAeComposition("Sym_A_Pay_AECompData");
			_aeComp_Sym_Bns_Land_AECompData = GetAeComposition("Sym_Bns_Land_AECompData");
			_aeComp_Sym_Bns_Pay_AECompData = GetAeComposition("Sym_Bns_Pay_AECompData");
			_aeComp_Sym_Bns_Trigger_AECompData = GetAeComposition("Sym_Bns_Trigger_AECompData");
			_aeComp_Sym_Feature_Jackpot_AECompData = GetAeComposition("Sym_Feature_Jackpot_AECompData");
			_aeComp_Sym_Feature_Jackpot_Pay_AECompData = GetAeComposition("Sym_Feature_Jackpot_Pay_AECompData");
			_aeComp_Sym_Feature_Pay_AECompData = GetAeComposition("Sym_Feature_Pay_AECompData");
			_aeComp_Sym_Feature_Wild1Down_AECompData = GetAeComposition("Sym_Feature_Wild1Down_AECompData");
			_aeComp_Sym_Feature_Wild1Up_AECompData = GetAeComposition("Sym_Feature_Wild1Up_AECompData");
			_aeComp_Sym_Feature_Wild2Down_AECompData = GetAeComposition("Sym_Feature_Wild2Down_AECompData");
			_aeComp_Sym_Feature_Wild2Up_AECompData = GetAeComposition("Sym_Feature_Wild2Up_AECompData");
			_aeComp_Sym_Wild_Pay_AECompData = GetAeComposition("Sym_Wild_Pay_AECompData");
			
			// The tier clones must be made after their source compositions are loaded just above,
			// and before GetJackpotSymbolVersion runs, because that method sets layers on them.
			_aeComp_Sym_Feature_MINI_AECompData = _aeComp_Sym_Feature_Jackpot_AECompData.Clone();
			_aeComp_Sym_Feature_MINOR_AECompData = _aeComp_Sym_Feature_Jackpot_AECompData.Clone();
			_aeComp_Sym_Feature_MAJOR_AECompData = _aeComp_Sym_Feature_Jackpot_AECompData.Clone();
			_aeComp_Sym_Feature_GRAND_AECompData = _aeComp_Sym_Feature_Jackpot_AECompData.Clone();
			_aeComp_Sym_Jackpot_MINI_AECompData = _aeComp_Sym_Feature_Jackpot_Pay_AECompData.Clone();
			_aeComp_Sym_Jackpot_MINOR_AECompData = _aeComp_Sym_Feature_Jackpot_Pay_AECompData.Clone();
			_aeComp_Sym_Jackpot_MAJOR_AECompData = _aeComp_Sym_Feature_Jackpot_Pay_AECompData.Clone();
			_aeComp_Sym_Jackpot_GRAND_AECompData = _aeComp_Sym_Feature_Jackpot_Pay_AECompData.Clone();

			//Particle System
			_particle_Anticipation = GetParticleSystem("Anticipation");
			_particle_Anticipation_Trailing = GetParticleSystem("Anticipation_Trailing");
			_particle_ATTACH_Retrigger = GetParticleSystem("ATTACH_Retrigger");
			_particle_BG_Bkg_Ambient = GetParticleSystem("BG_Bkg_Ambient");
			_particle_FeatureIntro = GetParticleSystem("FeatureIntro");
			_particle_FG_Ambient = GetParticleSystem("FG_Ambient");
			_particle_FG_Ambient_Elect = GetParticleSystem("FG_Ambient_Elect");
			_particle_FG_Intro = GetParticleSystem("FG_Intro");
			_particle_FG_Intro_Exit = GetParticleSystem("FG_Intro_Exit");
			_particle_FG_Intro_Idle = GetParticleSystem("FG_Intro_Idle");
			_particle_FG_Outro = GetParticleSystem("FG_Outro");
			_particle_FG_Outro_Exit = GetParticleSystem("FG_Outro_Exit");
			_particle_FG_Outro_Idle = GetParticleSystem("FG_Outro_Idle");
			_particle_IntroMovie = GetParticleSystem("IntroMovie");
			_particle_Retrigger_Top = GetParticleSystem("Retrigger_Top");
			_particle_Sym_Bns_Land = GetParticleSystem("Sym_Bns_Land");
			_particle_Sym_Bns_Pay = GetParticleSystem("Sym_Bns_Pay");
			_particle_Sym_Feature_Mini_Pay = GetParticleSystem("Sym_Feature_Mini_Pay");
			_particle_Sym_Feature_Minor_Pay = GetParticleSystem("Sym_Feature_Minor_Pay");
			_particle_Sym_Feature_Major_Pay = GetParticleSystem("Sym_Feature_Major_Pay");
			_particle_Sym_Feature_Grand_Pay = GetParticleSystem("Sym_Feature_Grand_Pay");
			_particle_Sym_Wild_Pay = GetParticleSystem("Sym_Wild_Pay");
			
			// Allocates 4 rows of 5 slots first, because the loop below writes across all four
			// rows for each column.
			_particle_Sym_Feature_Pay = new PhantomParticleSystem[4][];
			for (int i = 0; i < 4; i++)
			{
				_particle_Sym_Feature_Pay[i] = new PhantomParticleSystem[5];
			}

			for (int i = 0; i < 5; i++)
			{
				// Column i gets one fresh Clone of each tier's pay system, so the grid ends up
				// holding twenty clones of four source systems.
				_particle_Sym_Feature_Pay[0][i] = _particle_Sym_Feature_Mini_Pay.Clone();
				_particle_Sym_Feature_Pay[1][i] = _particle_Sym_Feature_Minor_Pay.Clone();
				_particle_Sym_Feature_Pay[2][i] = _particle_Sym_Feature_Major_Pay.Clone();
				_particle_Sym_Feature_Pay[3][i] = _particle_Sym_Feature_Grand_Pay.Clone();
			}
			
			//Phantom Samples
			sample_GGBonusTransExit = GetPhantomSample("GGBonusTransExit",true);
			sample_GGBonusTransIntro = GetPhantomSample("GGBonusTransIntro",true);
			sample_GGAnticipation = GetPhantomSample("GGAnticipation",true);
			// Builds names by suffix, so "GGBigHeartCount1" to "GGBigHeartCount15" fill indices 0
			// to 14.
			FillPhantomSampleArray(sample_GGBigHeartCount, "GGBigHeartCount", 15);
			sample_GGBonus = GetPhantomSample("GGBonus",true);
			sample_GGBonusBangup = GetPhantomSample("GGBonusBangup",true);
			sample_GGBonusBangupStinger = GetPhantomSample("GGBonusBangupStinger",true);
			sample_GGBonusIntro = GetPhantomSample("GGBonusIntro",true);
			sample_GGBonusLoop = GetPhantomSample("GGBonusLoop",true);
			sample_GGBonusOutro = GetPhantomSample("GGBonusOutro",true);
			FillPhantomSampleArray(sample_GGBonusTrig, "GGBonusTrig", 3);
			FillPhantomSampleArray(sample_GGCounterLoop, "GGCounterLoop", 3);
			sample_GGDrawBorder = GetPhantomSample("GGDrawBorder",true);
			FillPhantomSampleArray(sample_GGFeature, "GGFeature", 4);
			sample_GGFeatureIntroSteam = GetPhantomSample("GGFeatureIntroSteam",true);
			sample_GGFinalHeartToTopBox = GetPhantomSample("GGFinalHeartToTopBox",true);
			sample_GGGoldHeartAppear = GetPhantomSample("GGGoldHeartAppear",true);
			sample_GGGoldHeartRemove = GetPhantomSample("GGGoldHeartRemove",true);
			sample_GGHeart14AnticipationReel5 = GetPhantomSample("GGHeart14AnticipationReel5",true);
			sample_GGHeartConnect = GetPhantomSample("GGHeartConnect",true);
			sample_GGHeartCount = GetPhantomSample("GGHeartCount",true);
			sample_GGHeartFeatureIntroBurstShort = GetPhantomSample("GGHeartFeatureIntroBurstShort",true);
			sample_GGHeartNoConnect = GetPhantomSample("GGHeartNoConnect",true);
			FillPhantomSampleArray(sample_GGFeatureSymbolToTopBoxWhoosh, "GGHeartToTopBoxWhoosh", 4);
			FillPhantomSampleArray(sample_GGHeartTrig, "GGHeartTrig", 5);
			sample_GGHeartTrigger = GetPhantomSample("GGHeartTrigger",true);
			FillPhantomSampleArray(sample_GGHyperspin,"GGHyperspin", 3);
			sample_GGIntro = GetPhantomSample("GGIntro",true);
			sample_GGJackpotGrand = GetPhantomSample("GGJackpotGrand",true);
			sample_GGJackpotMajor = GetPhantomSample("GGJackpotMajor",true);
			sample_GGLargeJackLoop = GetPhantomSample("GGLargeJackLoop",true);
			sample_GGLargeJackStinger = GetPhantomSample("GGLargeJackStinger",true);
			sample_GGLock = GetPhantomSample("GGLock",true);
			sample_GGLock15Count = GetPhantomSample("GGLock15Count",true);
			sample_GGLockItMusicLoop = GetPhantomSample("GGLockItMusicLoop",true);
			sample_GGMicroPay = GetPhantomSample("GGMicroPay",true);
			sample_GGNudge = GetPhantomSample("GGNudge",true);
			sample_GGRetrigger = GetPhantomSample("GGRetrigger",true);
			sample_GGSmallJackLoop = GetPhantomSample("GGSmallJackLoop",true);
			sample_GGSmallJackStinger = GetPhantomSample("GGSmallJackStinger",true);
			FillPhantomSampleArray(sample_GGSmallPay, "GGSmallPay", 3);
			sample_GGSpinsReset = GetPhantomSample("GGSpinsReset",true);
			sample_GGStartSpin = GetPhantomSample("GGStartSpin",true);
			sample_GGStinger = GetPhantomSample("GGStinger",true);
			sample_GGStoryboard = GetPhantomSample("GGStoryboard",true);
			sample_GGStoryboardAmb = GetPhantomSample("GGStoryboardAmb",true);
			sample_GGTallyInitiation = GetPhantomSample("GGTallyInitiation",true);
			
			//Math & Coord Loader
			mathLoader_GoldGears = GetMathLoader();
			// Math data is fetched with no name, while coordinates come from the named set.
			coordLoader_GoldGears = GetCoordLoader("LockItLinkGoldGearsUNITY");
			
			//FontSheet
			font_Tally = GetPhantomFont("Fonts1", "TallyFont_");
			// All three fonts come from the "Fonts1" sheet and differ only by glyph prefix.
			font_SmallTally = GetPhantomFont("Fonts1", "SmallTallyFont_");
			font_Jackpot = GetPhantomFont("Fonts1","JackpotFont_");
			
			//Textures
			pTexture_LockCorners = GetPhantomTextureFromJSON("LockCorners");
			pTexture_LockSides = GetPhantomTextureFromJSON("LockSides");
			pTexture_LockTopBot = GetPhantomTextureFromJSON("LockTopBot");
			pTexture_Black_Overlay = GetPhantomTextureFromJSON("IMG_BlackOverlay");
			pTexture_Sym_Feature_To_Tally = GetPhantomTextureFromJSON("Sym_Feature_Outline");
			pTexture_LockItLinkFeatureSymbolTexture = GetPhantomTextureFromJSON("Sym_Feature");
			textureSpinMeterHighlight = GetPhantomTextureFromJSON("SpinsMeter_Highlight");
			textureSmallTally = GetPhantomTextureFromJSON("Retrig_Bkg");
			// All texture fields are set before the jackpot layer setup and the font-sprite layer
			// swaps that follow.
			textureShadow = GetPhantomTextureFromJSON("Sym_Feature_FontShadow");
			//Get Symbol Version
			GetJackpotSymbolVersion();
			
			//DynamicComp
			_aeComp_FG_Outro_PopUp_AECompData.ReplaceLayerWithPhantomSprite(4,
				PhantomSpriteFactory.CreateFontSprite(font_Tally, default(PhantomPoint), 1, string.Empty, 1));
			
			// Layer 4 of each outro popup is replaced with a font sprite that has empty text at
			// the default point, so the amount text can be set on it later. This step needs
			// font_Tally and font_Jackpot, which were loaded above.
			_aeComp_FG_Jackpot_Outro_PopUp_AECompData.ReplaceLayerWithPhantomSprite(4, 
				PhantomSpriteFactory.CreateFontSprite(font_Jackpot, default(PhantomPoint), 1, string.Empty, 1));
			
			// On the feature pay composition the replaced layer is 11, and an extra true argument
			// is passed to the replace call.
			_aeComp_Sym_Feature_Pay_AECompData.ReplaceLayerWithPhantomSprite(11,
				PhantomSpriteFactory.CreateFontSprite(font_Tally, default(PhantomPoint), 1, string.Empty, 1), true);
		}
	
		/// <summary>
		/// Fills slots 0 to iArrayLength-1 with samples named sSoundName plus a suffix that starts
		/// at 1. The caller must pass an array of at least that length.
		/// </summary>
		private void FillPhantomSampleArray(PhantomSample[] sample_ArrayToFill, string sSoundName, int iArrayLength)
		{
			for (int i = 0; i < iArrayLength; i++)
			{
				// For example, "GGSmallPay" with i = 0 loads "GGSmallPay1", and i = 2 loads
				// "GGSmallPay3".
				sample_ArrayToFill[i] = GetPhantomSample(sSoundName + (i+1).ToString(), true);
			}
		}
		
		// this is the Pop up spins meter that activates when a feature is Triggered
		public PhantomSprite GetLockItLinkSpinMeterGraphicsSetup(int iNumberOfFeatureSymbolsThatTriggered)
		{
			// Only counts of 3, 4 or 5 rebuild the sprite. For any other count no case matches, so
			// the shared sprite keeps the content from the previous call, or stays empty on the
			// first call.
			switch (iNumberOfFeatureSymbolsThatTriggered)
			{
				case 3:
					sprite_MeterIntro.CreateFromAnimatingAEComposition(_aeComp_SpinsMeter_Three_AECompData);
					break;
				case 4:
					sprite_MeterIntro.CreateFromAnimatingAEComposition(_aeComp_SpinsMeter_Four_AECompData);
					break;
				case 5:
					sprite_MeterIntro.CreateFromAnimatingAEComposition(_aeComp_SpinsMeter_Five_AECompData);
					break;
			}
			// Position and fade are reset on every call, so the returned sprite sits at coordinate
			// mid point 0 and starts at fade level 0 whichever meter was chosen.
			sprite_MeterIntro.SetMidPosition(coordLoader_GoldGears.GetMidPoint(0));
			sprite_MeterIntro.SetFadeLevel(0);
			return sprite_MeterIntro;
		}
		
		
		/// <summary>
		/// Sets the layer state on the four tier clones. Layers 2–4 are first disabled on each
		/// clone, and then one layer per tier is enabled. The result is that MINI shows 1 with 2–4
		/// off, MINOR shows 2 with 3–4 off, MAJOR shows 3 with 2 and 4 off, and GRAND shows 4 with
		/// 2–3 off. Layer 1 is only touched on MINI.
		/// </summary>
		public void GetJackpotSymbolVersion()
		{
			
			// The loop runs for i = 2, 3 and 4, so layer 1 is left alone here and layers above 4
			// are never changed.
			for(int i = 2; i <= 4; i++)
			{
				_aeComp_Sym_Feature_MINI_AECompData.SetLayerDisabled(i, true);
				_aeComp_Sym_Feature_MINOR_AECompData.SetLayerDisabled(i, true);
				_aeComp_Sym_Feature_MAJOR_AECompData.SetLayerDisabled(i, true);
				_aeComp_Sym_Feature_GRAND_AECompData.SetLayerDisabled(i, true);
			}
			
			
			// This must follow the disabling loop, because MINOR, MAJOR and GRAND re-enable a
			// layer that the loop has just turned off.
			_aeComp_Sym_Feature_MINI_AECompData.SetLayerDisabled(1, false); // Mini 
			_aeComp_Sym_Feature_MINOR_AECompData.SetLayerDisabled(2, false);
			_aeComp_Sym_Feature_MAJOR_AECompData.SetLayerDisabled(3, false);
			_aeComp_Sym_Feature_GRAND_AECompData.SetLayerDisabled(4, false);

		}

		/// <summary>
		/// Returns a new texture sprite for a feature symbol index that uses the same numbering as
		/// the tile-map array. It also resets the tier clones' layers the same way
		/// GetJackpotSymbolVersion does, so calling it changes that shared composition state.
		/// </summary>
		public PhantomSprite GetSymbolTexture(int symbolIndex)
		{
			// The starting value is an empty sprite, and it is what the method returns when
			// symbolIndex matches no case.
			var result = new PhantomSprite();
			// This is the same disable-then-enable sequence as in GetJackpotSymbolVersion, leaving
			// the four tier clones in the state that method describes.
			for (int i = 2; i <= 4; i++)
			{
				_aeComp_Sym_Feature_MINI_AECompData.SetLayerDisabled(i, true);
				_aeComp_Sym_Feature_MINOR_AECompData.SetLayerDisabled(i, true);
				_aeComp_Sym_Feature_MAJOR_AECompData.SetLayerDisabled(i, true);
				_aeComp_Sym_Feature_GRAND_AECompData.SetLayerDisabled(i, true);
			}
			
			_aeComp_Sym_Feature_MINI_AECompData.SetLayerDisabled(1, false); // Mini 
			_aeComp_Sym_Feature_MINOR_AECompData.SetLayerDisabled(2, false);
			_aeComp_Sym_Feature_MAJOR_AECompData.SetLayerDisabled(3, false);
			_aeComp_Sym_Feature_GRAND_AECompData.SetLayerDisabled(4, false);
			
			// Only indices 13 to 17 produce a texture; index 13 is the plain feature symbol and 14
			// to 17 are the jackpot tiers.
			switch (symbolIndex)
			{
				case 13:
					// Each call fetches the texture again from JSON and builds a new sprite at the
					// default point with a 0 value for the last argument.
					result = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Feature"), default(PhantomPoint), 0f);
					break;
				// Cases 14 to 17 all return a sprite of the same "Sym_Feature_Jackpot" texture.
				// The tier shows up only in the layer state of its clone composition, not in the
				// returned sprite.
				case 14: // Grand
					_aeComp_Sym_Feature_GRAND_AECompData.SetLayerDisabled(4, false);
					result = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Feature_Jackpot"), default(PhantomPoint), 0f);
					break;
				case 15: // Major
					_aeComp_Sym_Feature_MAJOR_AECompData.SetLayerDisabled(3, false);
					result = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Feature_Jackpot"), default(PhantomPoint), 0f);
					break;
				case 16: // Minor
					_aeComp_Sym_Feature_MINOR_AECompData.SetLayerDisabled(2, false);
					result = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Feature_Jackpot"), default(PhantomPoint), 0f);
					break;
				case 17: // Mini
					_aeComp_Sym_Feature_MINI_AECompData.SetLayerDisabled(1, false);
					result = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Feature_Jackpot"), default(PhantomPoint), 0f);
					break;
			}
			// For example, symbolIndex 3 matches no case and returns the blank sprite created at
			// the top of the method.
			return result;
		}
	}
}
