/*
 * Loads the art, sound, font and math assets for the Sun Dragon Quick Hit game from an asset
 * bundle and holds them as public fields for the rest of the game to read. The constructor only
 * forwards the bundle and stage size to AssetMap. The InitializeAssets override does the loading.
 * It calls the base first, allocates the per-symbol arrays, then fetches compositions, symbol
 * clones, tile maps, fonts, samples, particles and textures by asset name. Per-symbol arrays are
 * indexed by SYMID values, so the name lists inside must stay in SYMID order. The last step builds
 * a Quick Pay clip into the jackpot bang-up composition, and it depends on the symbol particles
 * already being loaded.
 */
using System;
using System.Linq;
using Unity.IL2CPP.CompilerServices;
using uei = UnityEngine.Internal;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon {
	/// <summary>
	/// Every asset is a public field that stays null until InitializeAssets has run, so readers
	/// should only touch these fields after initialization.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	internal class QuickHitUltraPaysSunDragonAssetMap : AssetMap
	{
		// AE Comps
		public AnimatingAEComposition _aeComp_Cel_BigWin_AECompData;
		public AnimatingAEComposition _aeComp_Cel_YouWon_AECompData;
		public AnimatingAEComposition _aeComp_Curtains_Export_AECompData;
		public AnimatingAEComposition _aeComp_Infotext_FGCycle_AECompData;
		public AnimatingAEComposition _aeComp_JackpotMeter_Meter_AECompData;
		public AnimatingAEComposition _aeComp_JackpotMeter_Winner_AECompData;
		public AnimatingAEComposition _aeComp_JackpotMeter_BangUp_AECompData;
		public AnimatingAEComposition _aeComp_PickEmFeat_Additive_AECompData;
		public AnimatingAEComposition _aeComp_PickEmFeat_Export_AECompData;
		public AnimatingAEComposition _aeComp_PickEmFeat_ReelFrame_Export_AECompData;
		public AnimatingAEComposition _aeComp_PickEmFeat_FireworkPlaceholder_AECompData;
		public AnimatingAEComposition _aeComp_PickEmFeat_Top_Export_AECompData;
		public AnimatingAEComposition _aeComp_PickEmFeat_WaysBurstBox_AECompData;
		public AnimatingAEComposition _aeComp_ReelFlash_Border_Export_AECompData;
		public AnimatingAEComposition _aeComp_ReelFlash_Divider_Export_AECompData;
		public AnimatingAEComposition _aeComp_ReelFrame_Dividers_Export_AECompData;
		public AnimatingAEComposition _aeComp_Reelframe_Export_AECompData;
		public AnimatingAEComposition _aeComp_ReelPlate_Export_AECompData;
		public AnimatingAEComposition _aeComp_ReelPlate_ReelFlash_AECompData;
		public AnimatingAEComposition _aeComp_Sym_A_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Bonus_Clipped_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Bonus_Top_AECompData;
		public AnimatingAEComposition _aeComp_Sym_B_AECompData;
		public AnimatingAEComposition _aeComp_Sym_C_AECompData;
		public AnimatingAEComposition _aeComp_Sym_D_AECompData;
		public AnimatingAEComposition _aeComp_Sym_E_AECompData;
		public AnimatingAEComposition _aeComp_Sym_F_AECompData;
		public AnimatingAEComposition _aeComp_Sym_G_AECompData;
		public AnimatingAEComposition _aeComp_Sym_H_AECompData;
		public AnimatingAEComposition _aeComp_Sym_I_AECompData;
		public AnimatingAEComposition _aeComp_Sym_J_AECompData;
		public AnimatingAEComposition _aeComp_Sym_K_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Quick_Pay_AECompData;
		public AnimatingAEComposition _aeComp_Sym_Wild_AECompData;
		public AnimatingAEComposition _aeComp_TransIn_BonusScroll_AECompData;
		public AnimatingAEComposition _aeComp_TransBKG_AECompData;
		/// <summary>
		/// One composition per SYMID, indexed by the SYMID value. InitializeAssets fills each slot
		/// with a Clone() result, and the bonus entry also gets a clip rect.
		/// </summary>
		public AnimatingAEComposition[] _aeComps_Symbols;

		// Particles
		public PhantomParticleSystem[] particles_Symbols;
		public PhantomParticleSystem _particle_Celeb_CoinGemSpray;
		public PhantomParticleSystem _particle_Celeb_CoinSpray;
		public PhantomParticleSystem _particle_Cel_BigWin;
		public PhantomParticleSystem _particle_FG_TransIn;
		public PhantomParticleSystem _particle_FG_TransInBkg;
		public PhantomParticleSystem _particle_FG_TransIn_Fans;
		public PhantomParticleSystem _particle_PickEm_Ambient;
		public PhantomParticleSystem _particle_PickEm_Burst;
		public PhantomParticleSystem _particle_ReelFlash;
		public PhantomParticleSystem _particle_Sym_A_Fireworks;
		public PhantomParticleSystem _particle_Sym_BonusTrigger;
		public PhantomParticleSystem _particle_Sym_B_Sparkles;
		public PhantomParticleSystem _particle_Sym_C_Flowers;
		public PhantomParticleSystem _particle_Sym_Quick_Land;
		public PhantomParticleSystem _particle_Sym_Quick_Pay;
		/// <summary>
		/// One AnimatingTileMap per SYMID, built from the symAnimNames list in InitializeAssets.
		/// </summary>
		public AnimatingTileMap[] _animTileMaps_Symbols;

		// Samples
		public PhantomSample[] samples_ReelStops;
		/// <summary>
		/// Jagged array: the first index selects the base game (0) or free games (1), and the
		/// second picks one of three anticipation samples.
		/// </summary>
		public PhantomSample[][] samples_Anticipation;
		public PhantomSample[] samples_BG_BangUps;
		public PhantomSample[] samples_BG_Stingers;
		public PhantomSample[] samples_PickEm_Winner;
		public PhantomSample sample_Set4_AlarmBell;
		public PhantomSample sample_Anticipation_SpinUp;
		public PhantomSample sample_Curtain_Raise;
		public PhantomSample sample_Curtain_Lower;
		public PhantomSample sample_BigWin;
		public PhantomSample sample_PickEm_Match3;
		public PhantomSample sample_PickEm_Pick;
		public PhantomSample sample_FG_Loop;
		public PhantomSample sample_FG_BangUp;
		public PhantomSample sample_FG_Stinger;
		public PhantomSample sample_FG_Retrigger;
		public PhantomSample sample_FG_TransIn;
		public PhantomSample sample_FG_TransOut;
		public PhantomSample sample_FG_WaitLoop;
		public PhantomSample sample_FG_YouWonFreeGames;
		public PhantomSample sample_QuickHit;

		// Textures
		public PhantomTexture[] _textures_Infotext;
		public PhantomTexture _texture_BKG;
		public PhantomTexture _texture_SymWild;
		public PhantomTexture _texture_PickemInfotext;
		public PhantomTexture _texture_Retrigger;

		// Fonts
		public PhantomFont _font_ProgressiveFont;
		public PhantomFont _font_SmallWaysFont;
		public PhantomFont _font_InfoTextFG;
		public PhantomFont _font_YouWonFont;

		// Math + Coords
		public MathLoader mathLoader_Game;

		/// <summary>
		/// Initialize Asset Map for QuickHitUltraPaysSunDragon
		/// </summary>
		/// <param name="pBundle"></param>
		public QuickHitUltraPaysSunDragonAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{}

		/// <summary>
		/// Define our game's assets.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			// AE Comps
			_aeComps_Symbols = new AnimatingAEComposition[14];
			// All three per-symbol arrays are sized 14 to match the 14 names in each list below.
			// The loops run up to SYMID.NUM_SYMIDS, so that count must not exceed 14.
			_animTileMaps_Symbols = new AnimatingTileMap[14];

			// Particles
			particles_Symbols = new PhantomParticleSystem[14];

			// Coords/Math
			assetMapCoordLoader = GetCoordLoader("QHUltraPaysSunDragonCoords");
			// The coordinate loader goes into the inherited assetMapCoordLoader field, while the
			// math loader is fetched once here and kept in mathLoader_Game.
			mathLoader_Game = GetMathLoader();

			#region Get Compositions
			_aeComp_Cel_BigWin_AECompData = GetAeComposition("Cel_BigWin_AECompData");
			_aeComp_Cel_YouWon_AECompData = GetAeComposition("Cel_YouWon_AECompData");
			_aeComp_Curtains_Export_AECompData = GetAeComposition("Curtains_Export_AECompData");
			_aeComp_Infotext_FGCycle_AECompData = GetAeComposition("Infotext_FGCycle_AECompData");
			_aeComp_JackpotMeter_Meter_AECompData = GetAeComposition("JackpotMeter_Meter_AECompData");
			_aeComp_JackpotMeter_Winner_AECompData = GetAeComposition("JackpotMeter_Winner_AECompData");
			_aeComp_JackpotMeter_BangUp_AECompData = GetAeComposition("JackpotMeter_BangUp_AECompData");

			_aeComp_PickEmFeat_Additive_AECompData = GetAeComposition("PickEmFeat_Additive_AECompData");
			// Of all the compositions loaded here, only the PickEm additive one has its loop flag
			// set.
			_aeComp_PickEmFeat_Additive_AECompData.SetLoopFlag(true);
			_aeComp_PickEmFeat_Export_AECompData = GetAeComposition("PickEmFeat_Export_AECompData");
			_aeComp_PickEmFeat_ReelFrame_Export_AECompData = GetAeComposition("PickEmFeat_ReelFrame_Export_AECompData");
			_aeComp_PickEmFeat_FireworkPlaceholder_AECompData = GetAeComposition("PickEmFeat_FireworkPlaceholder_AECompData");
			_aeComp_PickEmFeat_Top_Export_AECompData = GetAeComposition("PickEmFeat_Top_Export_AECompData");
			_aeComp_PickEmFeat_WaysBurstBox_AECompData = GetAeComposition("PickEmFeat_WaysBurstBox_AECompData");
			// This composition and the ReelPlate reel-flash one below have their attached layers
			// set to animate simultaneously; the jackpot bang-up composition gets the same setting
			// at the end of the method.
			_aeComp_PickEmFeat_WaysBurstBox_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			_aeComp_ReelFlash_Border_Export_AECompData = GetAeComposition("ReelFlash_Border_Export_AECompData");
			_aeComp_ReelFlash_Divider_Export_AECompData = GetAeComposition("ReelFlash_Divider_Export_AECompData");
			_aeComp_ReelFrame_Dividers_Export_AECompData = GetAeComposition("ReelFrame_Dividers_Export_AECompData");
			_aeComp_Reelframe_Export_AECompData = GetAeComposition("Reelframe_Export_AECompData");
			_aeComp_ReelPlate_Export_AECompData = GetAeComposition("ReelPlate_Export_AECompData");
			_aeComp_ReelPlate_ReelFlash_AECompData = GetAeComposition("ReelPlate_ReelFlash_AECompData");
			_aeComp_ReelPlate_ReelFlash_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			_aeComp_Sym_A_AECompData = GetAeComposition("Sym_A_AECompData");
			_aeComp_Sym_Bonus_Clipped_AECompData = GetAeComposition("Sym_Bonus_Clipped_AECompData");
			_aeComp_Sym_Bonus_Top_AECompData = GetAeComposition("Sym_Bonus_Top_AECompData");
			_aeComp_Sym_B_AECompData = GetAeComposition("Sym_B_AECompData");
			_aeComp_Sym_C_AECompData = GetAeComposition("Sym_C_AECompData");
			_aeComp_Sym_D_AECompData = GetAeComposition("Sym_D_AECompData");
			_aeComp_Sym_E_AECompData = GetAeComposition("Sym_E_AECompData");
			_aeComp_Sym_F_AECompData = GetAeComposition("Sym_F_AECompData");
			_aeComp_Sym_G_AECompData = GetAeComposition("Sym_G_AECompData");
			_aeComp_Sym_H_AECompData = GetAeComposition("Sym_H_AECompData");
			_aeComp_Sym_I_AECompData = GetAeComposition("Sym_I_AECompData");
			_aeComp_Sym_J_AECompData = GetAeComposition("Sym_J_AECompData");
			_aeComp_Sym_K_AECompData = GetAeComposition("Sym_K_AECompData");
			_aeComp_Sym_Quick_Pay_AECompData = GetAeComposition("Sym_Quick_Pay_AECompData");
			_aeComp_Sym_Wild_AECompData = GetAeComposition("Sym_Wild_AECompData");

			_aeComp_TransIn_BonusScroll_AECompData = GetAeComposition("TransIn_BonusScroll_AECompData");
			// The field name leaves out the _Export part that the asset name carries, so a search
			// by asset name will not find this field.
			_aeComp_TransBKG_AECompData = GetAeComposition("TransBKG_Export_AECompData");

			// Get Symbol AEs and clone them since they animate
			string[] symbols = new string[]
			{
				"Sym_A_AECompData",
				"Sym_B_AECompData",
				"Sym_C_AECompData",
				"Sym_D_AECompData",
				"Sym_E_AECompData",
				"Sym_F_AECompData",
				"Sym_G_AECompData",
				"Sym_H_AECompData",
				"Sym_I_AECompData",
				"Sym_J_AECompData",
				"Sym_K_AECompData",
				"Sym_Wild_AECompData",
				"Sym_Bonus_Clipped_AECompData",
				"Sym_Quick_Pay_AECompData"
			};
			if (symbols.Length > 0)
			{
				// Each SYMID value indexes the symbols list directly, so the list order must
				// follow SYMID. The name at index SYMID.SYM_BONUS has to be the bonus composition
				// for the clip-rect branch to land on it. For example, sym 0 loads
				// Sym_A_AECompData into _aeComps_Symbols[0].
				for (int sym = 0; sym < (int)SYMID.NUM_SYMIDS; sym++)
				{
					// A null or empty name leaves the slot null and skips GetAeComposition. Every
					// name in the list is non-empty, so each slot the loop reaches gets a clone.
					if (symbols[sym] != null && symbols[sym].Length > 0)
					{
						// Each slot holds the result of Clone() rather than the object kept in the
						// matching _aeComp_Sym_* field.
						_aeComps_Symbols[sym] = GetAeComposition(symbols[sym]).Clone();
						// Clip scatter symbol so it can't be seen when it's entering the symbol window
						if (sym == (uint)SYMID.SYM_BONUS)
						{
							// The clip rect is taken from the REEL_ROW_RECT coordinate entry, so
							// it follows whatever the coordinate set defines for the reel row.
							_aeComps_Symbols[sym].CreateRelativeClipRect(Coords.GetRect((int)AssetMapCoord.REEL_ROW_RECT));
						}
					}
					else
					{
						_aeComps_Symbols[sym] = null;
					}
				}
			}

			// Grab particles
			particles_Symbols[(uint)SYMID.SYM_A] = GetParticleSystem("Sym_A_Fireworks").Clone();
			// Only SYM_A, SYM_C and SYM_QUICKPAY get a per-symbol particle system. Every other
			// slot of particles_Symbols stays null, so code that reads it by symbol must handle
			// null entries.
			particles_Symbols[(uint)SYMID.SYM_C] = GetParticleSystem("Sym_C_Flowers").Clone();
			particles_Symbols[(uint)SYMID.SYM_QUICKPAY] = GetParticleSystem("Sym_Quick_Pay").Clone();

			// Get Symbol TileMaps with their animation IDs and clone the animating tilemaps since they animate
			string[] symAnimNames = new string[]
			{
				"Sym_A",
				"Sym_B",
				"Sym_C",
				"Sym_D",
				"Sym_E",
				"Sym_F",
				"Sym_G",
				"Sym_H",
				"Sym_I",
				"Sym_J",
				"Sym_K",
				"Sym_Wild",
				"Sym_Bonus",
				"Sym_QuickHit"
			};
			// The names follow SYMID order as well. For example, the last name, Sym_QuickHit,
			// feeds index 13.
			for (int sym = 0; sym < (int)SYMID.NUM_SYMIDS; sym++)
			{
				_animTileMaps_Symbols[sym] = CreateAnimatingTileMap(symAnimNames[sym]);
			}

			// Get Fonts
			_font_ProgressiveFont = GetPhantomFont("Fonts1", "Digital_Red_64px_");
			// All four fonts come from the same Fonts1 source and are picked by their name prefix.
			_font_SmallWaysFont = GetPhantomFont("Fonts1", "SmallWays_");
			_font_YouWonFont = GetPhantomFont("Fonts1", "YouWonFont_");
			_font_InfoTextFG = GetPhantomFont("Fonts1", "RedFeat_");
			#endregion

			#region Get Samples
			// CreatePhantomSamples appends 1..count to the tag, so this loads Set3_ReelStop_1
			// through Set3_ReelStop_5 into indexes 0 to 4.
			samples_ReelStops = CreatePhantomSamples("Set3_ReelStop_", 5);
			samples_Anticipation = new PhantomSample[2][]; //[is FG]
			// The tag already ends in 0, so the loaded names are UPMF_BG_Ant_01 to UPMF_BG_Ant_03.
			// The free-game set at index 1 follows the same pattern.
			samples_Anticipation[0] = CreatePhantomSamples("UPMF_BG_Ant_0", 3);
			samples_Anticipation[1] = CreatePhantomSamples("UPMF_FG_Ant_0", 3);
			samples_BG_BangUps = CreatePhantomSamples("UPMF_BG_CreditRack_0", 9);
			// The stinger set holds a single sample in a one-element array, built with a direct
			// GetPhantomSample call instead of the numbered helper.
			samples_BG_Stingers = new PhantomSample[1] { GetPhantomSample("UPMF_BG_CreditRack_SnapOut", true) };
			samples_PickEm_Winner = CreatePhantomSamples("UPMF_FG_PF_CheckMark_0", 6);
			sample_Set4_AlarmBell = GetPhantomSample("Set4_AlarmBell", true);
			sample_Curtain_Raise = GetPhantomSample("UPMF_BG_Xpand", true);
			sample_Curtain_Lower = GetPhantomSample("UPMF_BG_Xpand_Back", true);
			sample_Anticipation_SpinUp = GetPhantomSample("UPMF_BG_Ant_SpinUp", true);
			sample_BigWin = GetPhantomSample("UPMF_BigWin", true);
			sample_FG_BangUp = GetPhantomSample("UPMF_FG_CR_Loop", true);
			sample_FG_Stinger = GetPhantomSample("UPMF_FG_CR_Stop", true);
			sample_FG_Loop = GetPhantomSample("UPMF_FG_Loop", true);
			sample_PickEm_Match3 = GetPhantomSample("UPMF_FG_Match3" , true);
			sample_PickEm_Pick = GetPhantomSample("UPMF_FG_PF_Pick1", true);
			sample_FG_Retrigger = GetPhantomSample("UPMF_FG_ReTrigger", true);
			sample_FG_TransIn = GetPhantomSample("UPMF_FG_TransIn", true);
			sample_FG_TransOut = GetPhantomSample("UPMF_FG_TransOut", true);
			sample_FG_WaitLoop = GetPhantomSample("UPMF_FG_WaitLoop", true);
			// The free-game wait loop is the only sample set to loop in this method; UPMF_FG_Loop
			// is not flagged here despite its name.
			sample_FG_WaitLoop.SetLoops(true);
			sample_FG_YouWonFreeGames = GetPhantomSample("UPMF_FG_YouWonFreeGames", true);
			sample_QuickHit = GetPhantomSample("UPMF_QuickHit", true);
			#endregion

			#region Get Particles
			_particle_Celeb_CoinGemSpray = GetParticleSystem("Celeb_CoinGemSpray");
			_particle_Celeb_CoinSpray = GetParticleSystem("Celeb_CoinSpray");
			_particle_Cel_BigWin = GetParticleSystem("Cel_BigWin");
			_particle_FG_TransIn = GetParticleSystem("FG_TransIn");
			_particle_FG_TransInBkg = GetParticleSystem("FG_TransInBkg");
			// Of the particle systems loaded here, only FG_TransInBkg and Sym_Quick_Land have
			// bKillOnStop set.
			_particle_FG_TransInBkg.bKillOnStop = true;
			_particle_FG_TransIn_Fans = GetParticleSystem("FG_TransIn_Fans");
			_particle_PickEm_Ambient = GetParticleSystem("PickEm_Ambient");
			_particle_PickEm_Burst = GetParticleSystem("PickEm_Burst");
			_particle_ReelFlash = GetParticleSystem("ReelFlash");
			// These standalone fields are fetched without Clone(), apart from the cloned entries
			// in particles_Symbols that were loaded earlier from the same Sym_A_Fireworks,
			// Sym_C_Flowers and Sym_Quick_Pay names.
			_particle_Sym_A_Fireworks = GetParticleSystem("Sym_A_Fireworks");
			_particle_Sym_BonusTrigger = GetParticleSystem("Sym_BonusTrigger");
			_particle_Sym_B_Sparkles = GetParticleSystem("Sym_B_Sparkles");
			_particle_Sym_C_Flowers = GetParticleSystem("Sym_C_Flowers");
			_particle_Sym_Quick_Land = GetParticleSystem("Sym_Quick_Land");
			_particle_Sym_Quick_Land.bKillOnStop = true;
			_particle_Sym_Quick_Pay = GetParticleSystem("Sym_Quick_Pay");
			#endregion

			#region Get Textures
			//Infotext Textures
			_textures_Infotext = new PhantomTexture[4];
			for (int i = 0; i < 4; i++)
			{
				// The name uses i + 1, so indexes 0 to 3 hold Infotext1 to Infotext4.
				_textures_Infotext[i] = GetPhantomTextureFromJSON("Infotext" + (i + 1));
			}
			//FG BKG
			_texture_BKG = GetPhantomTextureFromJSON("BKG_Grad");
			//Wild Symbol (used when we scale down to just the reel)
			_texture_SymWild = GetPhantomTextureFromJSON("Sym_Wild");
			//Infotext Picks
			_texture_PickemInfotext = GetPhantomTextureFromJSON("Infotext_PickEm");
			//FG Main Symbol Area off after retrigger
			_texture_Retrigger = GetPhantomTextureFromJSON("FG_ReTrigger");
			#endregion

			// Fix for custom winnings progressive icon not switching Quick Pay Clips from stops to animating in PickEm Show Winnings
			PhantomSprite quickPayClip = new PhantomSprite(_aeComp_Sym_Quick_Pay_AECompData.Clone());
			// Builds a standalone sprite around a clone of the Quick Pay composition and sets its
			// attached layers to animate together.
			quickPayClip.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			// Layer 0 of that clone is swapped for a sprite wrapping a further clone of the
			// per-symbol Quick Pay particle system. This line must stay after
			// particles_Symbols[SYM_QUICKPAY] is assigned, or Clone would be called on a null
			// entry.
			quickPayClip.GetAEComp().ReplaceLayerWithPhantomSprite(0, new PhantomSprite(particles_Symbols[(uint)SYMID.SYM_QUICKPAY].Clone()), true);

			// The assembled clip replaces layer 6 of the jackpot bang-up composition, which is
			// then set to animate its attached layers together. Both calls rely on that
			// composition having been loaded in the compositions region above.
			_aeComp_JackpotMeter_BangUp_AECompData.ReplaceLayerWithPhantomSprite(6, quickPayClip, true);
			_aeComp_JackpotMeter_BangUp_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
		}

		/// <summary>
		/// Create/fetch and put samples with the provided tag + [1...count] suffix
		/// into an array of size \"count\"
		/// </summary>
		/// <param name="tag"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		private PhantomSample[] CreatePhantomSamples(string tag, int count)
		{
			// Returns an array of exactly count samples; a count of 0 gives an empty array and
			// performs no lookups.
			PhantomSample[] ret = new PhantomSample[count];

			for (int i = 0; i < count; i++)
			{
				// Names are the tag plus i + 1 with no padding, so a tag of "X_" with count 3
				// fetches X_1, X_2 and X_3. Unlike most direct calls in InitializeAssets, no
				// second argument is passed to GetPhantomSample.
				ret[i] = GetPhantomSample(tag + (i + 1));
			}

			return ret;
		}

		private AnimatingTileMap CreateAnimatingTileMap(string baseAssetName)
		{
			// Wraps the single-name tile map from GetPhantomTileMap in a new AnimatingTileMap, so
			// each call returns a fresh animating instance.
			return new AnimatingTileMap(GetPhantomTileMap(new string[] { baseAssetName }));
		}
	}
}
