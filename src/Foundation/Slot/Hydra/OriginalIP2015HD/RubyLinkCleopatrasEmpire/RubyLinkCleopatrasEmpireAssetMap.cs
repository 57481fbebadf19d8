/*
 * Looks up, by name in the asset bundle, every animation composition, particle system, font,
 * texture, sound sample and symbol tile map the game uses, and stores each in a public field for
 * other code to read. The constructor only forwards the bundle and stage size to the base class.
 * All lookups happen in InitializeAssets, so the fields stay unset until that method has run.
 * Numbered sample variants are gathered into arrays, and the sixteen symbol tile maps share one
 * array whose index order is fixed by the symbolNames list; the math loader is fetched in the same
 * pass.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkCleopatrasEmpire
{
	/// <summary>
	/// These IL2CPP options drop the generated null, array-bounds and divide-by-zero checks for
	/// this class, so in an IL2CPP build a bad index or null access here is not stopped by those
	/// checks.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class RubyLinkCleopatrasEmpireAssetMap : AssetMap
	{
		/// <summary>
		/// Each composition field is filled in InitializeAssets by passing GetAeComposition the
		/// field name without its "_aeComp_" prefix, for example "BG_Bkg_AECompData"; renaming an
		/// asset means changing that string, not the field.
		/// </summary>
		public AnimatingAEComposition _aeComp_BG_BkgOverlay_AECompData;

		public AnimatingAEComposition _aeComp_BG_Bkg_AECompData;

		public AnimatingAEComposition _aeComp_BG_Reels_AECompData;

		public AnimatingAEComposition _aeComp_Feat_Jackpot_AECompData;

		public AnimatingAEComposition _aeComp_FG_BkgOverlay_AECompData;

		public AnimatingAEComposition _aeComp_FG_Bkg_AECompData;

		public AnimatingAEComposition _aeComp_FG_Bkg_Waves_AECompData;

		public AnimatingAEComposition _aeComp_FG_Intro_Enter_AECompData;

		public AnimatingAEComposition _aeComp_FG_Intro_Exit_AECompData;

		public AnimatingAEComposition _aeComp_FG_Intro_Idle_AECompData;

		public AnimatingAEComposition _aeComp_FG_Outro_Enter_AECompData;

		public AnimatingAEComposition _aeComp_FG_Outro_Exit_AECompData;

		public AnimatingAEComposition _aeComp_FG_Reels_AECompData;

		public AnimatingAEComposition _aeComp_FG_Sym_Wild_Pay_AECompData;

		public AnimatingAEComposition _aeComp_IM_RubyLinkNeptunesDynasty_AECompData;

		public AnimatingAEComposition _aeComp_Retrigger_AECompData;

		public AnimatingAEComposition _aeComp_Sym_2Wild_Pay_AECompData;

		public AnimatingAEComposition _aeComp_Sym_3Wild_Pay_AECompData;

		public AnimatingAEComposition _aeComp_Sym_A_Pay_AECompData;

		public AnimatingAEComposition _aeComp_Sym_Bns_Land_AECompData;

		public AnimatingAEComposition _aeComp_Sym_Bns_Pay_AECompData;

		public AnimatingAEComposition _aeComp_Sym_B_Pay_AECompData;

		public AnimatingAEComposition _aeComp_Sym_C_Pay_AECompData;

		public AnimatingAEComposition _aeComp_Sym_D_Pay_AECompData;

		public AnimatingAEComposition _aeComp_Sym_Feat_Land_AECompData;

		public AnimatingAEComposition _aeComp_Sym_Wild_Pay_AECompData;

		/// <summary>
		/// Particle system fields are looked up the same way, by the field name minus "_particle_",
		/// such as "Anticipation" or "Sym_Bns_Pay02".
		/// </summary>
		public PhantomParticleSystem _particle_Anticipation;

		public PhantomParticleSystem _particle_ATTACH_FG_Outro_Enter;

		public PhantomParticleSystem _particle_ATTACH_FG_Outro_Exit;

		public PhantomParticleSystem _particle_ATTACH_FG_Outro_Idle;

		public PhantomParticleSystem _particle_ATTACH_Sym_Feat_Land;

		public PhantomParticleSystem _particle_ATTACH_Sym_Wild;

		public PhantomParticleSystem _particle_BG_Bkg_Ambient;

		public PhantomParticleSystem _particle_BG_Bkg_Fish;

		public PhantomParticleSystem _particle_FG_Bkg_Ambient;

		public PhantomParticleSystem _particle_FG_Bkg_Waves;

		public PhantomParticleSystem _particle_FG_Idle;

		public PhantomParticleSystem _particle_FG_Intro_Exit;

		public PhantomParticleSystem _particle_FG_Sym_Wild_Pay;

		public PhantomParticleSystem _particle_IM_RubyLinkNeptunesDynasty;

		public PhantomParticleSystem _particle_IM_Waves;

		public PhantomParticleSystem _particle_JackpotMeter;

		public PhantomParticleSystem _particle_Retrigger;

		public PhantomParticleSystem _particle_Sym_A_BackFish;

		public PhantomParticleSystem _particle_Sym_A_FrontFish;

		public PhantomParticleSystem _particle_Sym_B;

		public PhantomParticleSystem _particle_Sym_Bns_Land;

		public PhantomParticleSystem _particle_Sym_Bns_Pay;

		public PhantomParticleSystem _particle_Sym_Bns_Pay02;

		public PhantomParticleSystem _particle_Sym_C;

		public PhantomParticleSystem _particle_Sym_D;

		public PhantomParticleSystem _particle_Transition;

		/// <summary>
		/// Read from the "Fonts1" asset, with "TallyFont_" passed as the second argument.
		/// </summary>
		public PhantomFont _font_Tally;

		/// <summary>
		/// The four jackpot overlay textures and the wild texture come from JSON entries named only
		/// "Grand", "Major", "Minor", "Mini" and "Sym_Wild".
		/// </summary>
		public PhantomTexture _texture_GrandJackpotSymbolOverlay;

		public PhantomTexture _texture_MajorJackpotSymbolOverlay;

		public PhantomTexture _texture_MinorJackpotSymbolOverlay;

		public PhantomTexture _texture_MiniJackpotSymbolOverlay;

		public PhantomTexture _texture_SymWild;

		/// <summary>
		/// Sample group sizes: SmallPay and CounterLoop hold three, BonusLanding and FeatureLanding
		/// five, and the other groups one each, so any index into a group must stay within those
		/// lengths.
		/// </summary>
		public PhantomSample[] _samples_MicroPay;

		public PhantomSample[] _samples_SmallPay;

		public PhantomSample[] _samples_CounterLoop;

		public PhantomSample[] _samples_SmallJack;

		public PhantomSample[] _samples_LargeJack;

		public PhantomSample[] _samples_CounterLoopStinger;

		public PhantomSample[] _samples_SmallJackStinger;

		public PhantomSample[] _samples_LargeJackStinger;

		public PhantomSample[] _samples_BonusLanding;

		public PhantomSample[] _samples_FeatureLanding;

		/// <summary>
		/// Single samples are loaded by the field name without "sample_", for example
		/// "RLBonusIntro".
		/// </summary>
		public PhantomSample sample_RLBonus;

		public PhantomSample sample_RLBonusBangUp;

		public PhantomSample sample_RLBonusBangUpStinger;

		public PhantomSample sample_RLBonusIntro;

		public PhantomSample sample_RLBonusLoop;

		public PhantomSample sample_RLBonusOutro;

		public PhantomSample sample_RLFeatureLoop;

		public PhantomSample sample_RLFGEnter;

		public PhantomSample sample_RLFGIntroExit;

		public PhantomSample sample_RLFGOutroExit;

		public PhantomSample sample_RLGameIntro;

		public PhantomSample sample_RLRetrigger;

		public PhantomSample sample_RLStoryboard;

		public PhantomSample sample_RLStoryboardAmb;

		public PhantomSample sample_RLWildSymbolPay;

		/// <summary>
		/// Sixteen symbol tile maps in the order of symbolNames in InitializeAssets: index 0 is
		/// "Sym_Wild", 10 is "Sym_Bns" and 15 is "Sym_Feat", so an index here picks the symbol at
		/// the same position in that list.
		/// </summary>
		public AnimatingTileMap[] _animTileMaps_Symbols;

		/// <summary>
		/// Set from GetMathLoader during InitializeAssets.
		/// </summary>
		public MathLoader mathLoader_Game;

		/// <summary>
		/// Passes true as the base constructor's fourth argument; no asset is loaded here.
		/// </summary>
		public RubyLinkCleopatrasEmpireAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Runs the base initialization first, then fills every field declared above through one
		/// lookup helper per asset kind.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			mathLoader_Game = GetMathLoader();
			// The name list, the tile-map array size and the loop bound are each the literal 16;
			// adding or removing a symbol means changing all three, or the loop will index past
			// the list or leave slots unset.
			string[] symbolNames = new string[16]
			{
				"Sym_Wild",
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
				"Sym_Feat_Grand",
				"Sym_Feat_Major",
				"Sym_Feat_Minor",
				"Sym_Feat_Mini",
				"Sym_Feat"
			};
			_animTileMaps_Symbols = new AnimatingTileMap[16];
			for (int i = 0; i < 16; i++)
			{
				// Each name becomes one tile map through CreateAnimatingTileMap.
				_animTileMaps_Symbols[i] = CreateAnimatingTileMap(symbolNames[i]);
			}
			_aeComp_BG_BkgOverlay_AECompData = GetAeComposition("BG_BkgOverlay_AECompData");
			_aeComp_BG_Bkg_AECompData = GetAeComposition("BG_Bkg_AECompData");
			_aeComp_BG_Reels_AECompData = GetAeComposition("BG_Reels_AECompData");
			_aeComp_Feat_Jackpot_AECompData = GetAeComposition("Feat_Jackpot_AECompData");
			_aeComp_FG_BkgOverlay_AECompData = GetAeComposition("FG_BkgOverlay_AECompData");
			_aeComp_FG_Bkg_AECompData = GetAeComposition("FG_Bkg_AECompData");
			_aeComp_FG_Bkg_Waves_AECompData = GetAeComposition("FG_Bkg_Waves_AECompData");
			_aeComp_FG_Intro_Enter_AECompData = GetAeComposition("FG_Intro_Enter_AECompData");
			_aeComp_FG_Intro_Exit_AECompData = GetAeComposition("FG_Intro_Exit_AECompData");
			_aeComp_FG_Intro_Idle_AECompData = GetAeComposition("FG_Intro_Idle_AECompData");
			_aeComp_FG_Outro_Enter_AECompData = GetAeComposition("FG_Outro_Enter_AECompData");
			_aeComp_FG_Outro_Exit_AECompData = GetAeComposition("FG_Outro_Exit_AECompData");
			_aeComp_FG_Reels_AECompData = GetAeComposition("FG_Reels_AECompData");
			_aeComp_FG_Sym_Wild_Pay_AECompData = GetAeComposition("FG_Sym_Wild_Pay_AECompData");
			_aeComp_IM_RubyLinkNeptunesDynasty_AECompData = GetAeComposition("IM_RubyLinkNeptunesDynasty_AECompData");
			_aeComp_Retrigger_AECompData = GetAeComposition("Retrigger_AECompData");
			_aeComp_Sym_2Wild_Pay_AECompData = GetAeComposition("Sym_2Wild_Pay_AECompData");
			_aeComp_Sym_3Wild_Pay_AECompData = GetAeComposition("Sym_3Wild_Pay_AECompData");
			_aeComp_Sym_A_Pay_AECompData = GetAeComposition("Sym_A_Pay_AECompData");
			_aeComp_Sym_Bns_Land_AECompData = GetAeComposition("Sym_Bns_Land_AECompData");
			_aeComp_Sym_Bns_Pay_AECompData = GetAeComposition("Sym_Bns_Pay_AECompData");
			_aeComp_Sym_B_Pay_AECompData = GetAeComposition("Sym_B_Pay_AECompData");
			_aeComp_Sym_C_Pay_AECompData = GetAeComposition("Sym_C_Pay_AECompData");
			_aeComp_Sym_D_Pay_AECompData = GetAeComposition("Sym_D_Pay_AECompData");
			_aeComp_Sym_Feat_Land_AECompData = GetAeComposition("Sym_Feat_Land_AECompData");
			_aeComp_Sym_Wild_Pay_AECompData = GetAeComposition("Sym_Wild_Pay_AECompData");
			_particle_Anticipation = GetParticleSystem("Anticipation");
			_particle_ATTACH_FG_Outro_Enter = GetParticleSystem("ATTACH_FG_Outro_Enter");
			_particle_ATTACH_FG_Outro_Exit = GetParticleSystem("ATTACH_FG_Outro_Exit");
			_particle_ATTACH_FG_Outro_Idle = GetParticleSystem("ATTACH_FG_Outro_Idle");
			_particle_ATTACH_Sym_Feat_Land = GetParticleSystem("ATTACH_Sym_Feat_Land");
			_particle_ATTACH_Sym_Wild = GetParticleSystem("ATTACH_Sym_Wild");
			_particle_BG_Bkg_Ambient = GetParticleSystem("BG_Bkg_Ambient");
			_particle_BG_Bkg_Fish = GetParticleSystem("BG_Bkg_Fish");
			_particle_FG_Bkg_Ambient = GetParticleSystem("FG_Bkg_Ambient");
			_particle_FG_Bkg_Waves = GetParticleSystem("FG_Bkg_Waves");
			_particle_FG_Idle = GetParticleSystem("FG_Idle");
			_particle_FG_Intro_Exit = GetParticleSystem("FG_Intro_Exit");
			_particle_FG_Sym_Wild_Pay = GetParticleSystem("FG_Sym_Wild_Pay");
			_particle_IM_RubyLinkNeptunesDynasty = GetParticleSystem("IM_RubyLinkNeptunesDynasty");
			_particle_IM_Waves = GetParticleSystem("IM_Waves");
			_particle_JackpotMeter = GetParticleSystem("JackpotMeter");
			_particle_Retrigger = GetParticleSystem("Retrigger");
			_particle_Sym_A_BackFish = GetParticleSystem("Sym_A_BackFish");
			_particle_Sym_A_FrontFish = GetParticleSystem("Sym_A_FrontFish");
			_particle_Sym_B = GetParticleSystem("Sym_B");
			_particle_Sym_Bns_Land = GetParticleSystem("Sym_Bns_Land");
			_particle_Sym_Bns_Pay = GetParticleSystem("Sym_Bns_Pay");
			_particle_Sym_Bns_Pay02 = GetParticleSystem("Sym_Bns_Pay02");
			_particle_Sym_C = GetParticleSystem("Sym_C");
			_particle_Sym_D = GetParticleSystem("Sym_D");
			_particle_Transition = GetParticleSystem("Transition");
			_font_Tally = GetPhantomFont("Fonts1", "TallyFont_");
			_texture_GrandJackpotSymbolOverlay = GetPhantomTextureFromJSON("Grand");
			_texture_MajorJackpotSymbolOverlay = GetPhantomTextureFromJSON("Major");
			_texture_MinorJackpotSymbolOverlay = GetPhantomTextureFromJSON("Minor");
			_texture_MiniJackpotSymbolOverlay = GetPhantomTextureFromJSON("Mini");
			_texture_SymWild = GetPhantomTextureFromJSON("Sym_Wild");
			// Single-sample groups are still arrays of length one; index 0 is their only slot.
			_samples_MicroPay = new PhantomSample[1];
			_samples_MicroPay[0] = GetPhantomSample("RLMicroPay", true);
			_samples_SmallPay = new PhantomSample[3];
			for (int j = 0; j < 3; j++)
			{
				// The j + 1 makes the names 1-based: "RLSmallPay1" to "RLSmallPay3".
				_samples_SmallPay[j] = GetPhantomSample("RLSmallPay" + (j + 1), true);
			}
			_samples_CounterLoop = new PhantomSample[3];
			for (int k = 0; k < 3; k++)
			{
				// Loaded as "RLCounterLoop1" to "RLCounterLoop3".
				_samples_CounterLoop[k] = GetPhantomSample("RLCounterLoop" + (k + 1), true);
			}
			_samples_CounterLoopStinger = new PhantomSample[1];
			// The stinger asset is named "RLCounterStinger", not after the field.
			_samples_CounterLoopStinger[0] = GetPhantomSample("RLCounterStinger", true);
			_samples_SmallJack = new PhantomSample[1];
			_samples_SmallJack[0] = GetPhantomSample("RLSmallJackLoop", true);
			_samples_SmallJackStinger = new PhantomSample[1];
			_samples_SmallJackStinger[0] = GetPhantomSample("RLSmallStinger", true);
			_samples_LargeJack = new PhantomSample[1];
			_samples_LargeJack[0] = GetPhantomSample("RLLargeJackLoop", true);
			_samples_LargeJackStinger = new PhantomSample[1];
			_samples_LargeJackStinger[0] = GetPhantomSample("RLLargeJackStinger", true);
			_samples_BonusLanding = new PhantomSample[5];
			for (int l = 0; l < 5; l++)
			{
				// Five variants, "RLBonusTrig1" to "RLBonusTrig5"; FeatureLanding below follows
				// the same pattern with "RLFeatureTrig".
				_samples_BonusLanding[l] = GetPhantomSample("RLBonusTrig" + (l + 1), true);
			}
			_samples_FeatureLanding = new PhantomSample[5];
			for (int m = 0; m < 5; m++)
			{
				_samples_FeatureLanding[m] = GetPhantomSample("RLFeatureTrig" + (m + 1), true);
			}
			// Like every sample above, these are requested with true as the second argument.
			sample_RLBonus = GetPhantomSample("RLBonus", true);
			sample_RLBonusBangUp = GetPhantomSample("RLBonusBangUp", true);
			sample_RLBonusBangUpStinger = GetPhantomSample("RLBonusBangUpStinger", true);
			sample_RLBonusIntro = GetPhantomSample("RLBonusIntro", true);
			sample_RLBonusLoop = GetPhantomSample("RLBonusLoop", true);
			sample_RLBonusOutro = GetPhantomSample("RLBonusOutro", true);
			sample_RLFeatureLoop = GetPhantomSample("RLFeatureLoop", true);
			sample_RLFGEnter = GetPhantomSample("RLFGEnter", true);
			sample_RLFGIntroExit = GetPhantomSample("RLFGIntroExit", true);
			sample_RLFGOutroExit = GetPhantomSample("RLFGOutroExit", true);
			sample_RLGameIntro = GetPhantomSample("RLGameIntro", true);
			sample_RLRetrigger = GetPhantomSample("RLRetrigger", true);
			sample_RLStoryboard = GetPhantomSample("RLStoryboard", true);
			sample_RLStoryboardAmb = GetPhantomSample("RLStoryboardAmb", true);
			sample_RLWildSymbolPay = GetPhantomSample("RLWildSymbolPay", true);
		}

		private AnimatingTileMap CreateAnimatingTileMap(string baseAssetName)
		{
			// Wraps the tile map found under one base name in an AnimatingTileMap; every symbol
			// gets the same fixed arguments (null, three zeros, 30f, false, 0f, two zeros), so
			// changing one here changes all sixteen symbol maps.
			return new AnimatingTileMap(GetPhantomTileMap(new string[1] { baseAssetName }), null, 0, 0, 0, 30f, false, 0f, 0, 0);
		}
	}
}
