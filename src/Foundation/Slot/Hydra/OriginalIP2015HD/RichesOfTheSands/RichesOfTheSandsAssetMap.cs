/*
 * Loads this slot's art, animations, particles, sounds, font, textures, screen coordinates and
 * math data from an asset bundle into public fields that other game code reads. All lookups happen
 * in InitializeAssets, which first runs the base initialization and then fetches each resource by
 * a fixed name through the inherited getters. Symbol tile arrays are laid out by the SYMBOL_* ids
 * in RichesOfTheSandsSlotEnums, and several other arrays follow its counts and levels. The 2x and
 * 3x wild overlays are clones of one composition, each with one multiplier layer switched off. As
 * the last step, each clone gets a particle sprite in layer 3.
 */
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RichesOfTheSands
{
	public class RichesOfTheSandsAssetMap : AssetMap
	{
		public MathLoader mathLoader_Game;

		/// <summary>
		/// Static symbol tiles, one per symbol id from SYMBOL_WILD (0) to SYMBOL_WILD_3X (14). The
		/// main and free sets are filled from identical name lists.
		/// </summary>
		public PhantomTileMap[] tileMaps_Main;
		public PhantomTileMap[] tileMaps_Free;

		/// <summary>
		/// Animated wrappers over the tile at the same index, so they can only be built after the
		/// matching tile array is filled.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_Main;
		public AnimatingTileMap[] animTileMaps_Free;

		public AnimatingAEComposition aeComp_BG_ReelFrame_AECompData;
		public AnimatingAEComposition aeComp_BG_ReelFrame_Graphic_AECompData;
		public AnimatingAEComposition aeComp_BG_ReelFrame_Hawk_AECompData;
		public AnimatingAEComposition aeComp_FG_BKG_AECompData;
		/// <summary>
		/// Two entries: index 0 is the enter composition and index 1 the exit composition.
		/// aeComps_FG_Outros uses the same order.
		/// </summary>
		public AnimatingAEComposition[] aeComps_FG_Intros;
		public AnimatingAEComposition[] aeComps_FG_Outros;
		public AnimatingAEComposition aeComp_FG_ReelFrame_AECompData;
		public AnimatingAEComposition aeComp_FG_ReelFrame_Graphic_AECompData;
		public AnimatingAEComposition aeComp_IM_AECompData;
		public AnimatingAEComposition aeComp_BG_Bkg_Ambient_AECompData;
		/// <summary>
		/// Indexed by RETRIGGER_LEVEL_5_8 (0), RETRIGGER_LEVEL_15_20 (1) and RETRIGGER_LEVEL_50
		/// (2), matching the load order in InitializeAssets.
		/// </summary>
		public AnimatingAEComposition[] aeComps_FG_Retriggers;
		/// <summary>
		/// Source composition for the two fields below, which are clones of it with one multiplier
		/// layer turned off.
		/// </summary>
		public AnimatingAEComposition aeComp_FG_Sym_Wild_Overlay2x3x_AECompData;
		public AnimatingAEComposition aeComp_FG_Sym_Wild_Overlay2x_AECompData;
		public AnimatingAEComposition aeComp_FG_Sym_Wild_Overlay3x_AECompData;
		public AnimatingAEComposition aeComp_Sym_A_Pay_AECompData;
		public AnimatingAEComposition aeComp_Sym_B_Pay_AECompData;
		public AnimatingAEComposition aeComp_Sym_C_Pay_AECompData;
		public AnimatingAEComposition aeComp_Sym_D_Pay_AECompData;
		public AnimatingAEComposition aeComp_Sym_Bonus_Land_AECompData;
		public AnimatingAEComposition aeComp_Sym_Bonus_Pay_AECompData;
		public AnimatingAEComposition aeComp_Sym_Wild_Pay_AECompData;

		public PhantomParticleSystem particle_Anticipation;
		public PhantomParticleSystem particle_BG_BKG_FrontParticles;
		public PhantomParticleSystem particle_FG_BKG_Ambient;
		public PhantomParticleSystem particle_FG_Intro_Sparkles;
		public PhantomParticleSystem particle_FG_Outro_Hieroglyphs;
		public PhantomParticleSystem particle_FG_Outro_Sparkles;
		public PhantomParticleSystem particle_FG_Retrigger_Hieroglyphs;
		public PhantomParticleSystem particle_FG_Retrigger_Sparks;
		public PhantomParticleSystem particle_FG_Retrigger_Text50;
		public PhantomParticleSystem particle_FG_Sym_Wild_Overlay2x3x_Particles;
		public PhantomParticleSystem particle_IM_FrontSand;
		public PhantomParticleSystem particle_IM_LogoDissolve;
		public PhantomParticleSystem particle_Sym_A_Pay_Back;
		public PhantomParticleSystem particle_Sym_A_Pay_Front;
		/// <summary>
		/// Seven slots, with index n holding the border particles named with the number n.
		/// </summary>
		public PhantomParticleSystem[] particles_Sym_Bonus_Border_Particles;
		public PhantomParticleSystem particle_BNS_Land;
		public PhantomParticleSystem particle_Sym_B_Pay_Particles;
		public PhantomParticleSystem particle_Sym_C_Pay_Back;
		public PhantomParticleSystem particle_Sym_C_Pay_Front;
		public PhantomParticleSystem particle_Sym_D_Pay_Back;
		public PhantomParticleSystem particle_Sym_D_Pay_Front;
		public PhantomParticleSystem particle_Wild_Pay;

		public PhantomSample sample_ROTSAnticipation;
		public PhantomSample sample_ROTSBonus;
		public PhantomSample sample_ROTSBonusBangup;
		public PhantomSample sample_ROTSBonusBangupStinger;
		public PhantomSample sample_ROTSBonusGuarantee;
		public PhantomSample sample_ROTSBonusIntro;
		public PhantomSample sample_ROTSBonusLoop;
		public PhantomSample sample_ROTSBonusOutro;
		public PhantomSample[] samples_ROTSBonusRodsTrans;
		public PhantomSample[] samples_ROTSBonusTrigs;
		public PhantomSample sample_ROTSBonusTriggered;
		public PhantomSample[] samples_ROTSCounterLoops;
		public PhantomSample sample_ROTSIntro;
		public PhantomSample sample_ROTSLargeJack;
		public PhantomSample sample_ROTSLargeStinger;
		public PhantomSample sample_ROTSMicroPay;
		public PhantomSample sample_ROTSRetrigger;
		public PhantomSample sample_ROTSSmallJack;
		public PhantomSample[] samples_ROTSSmallPays;
		public PhantomSample sample_ROTSSmallStinger;
		public PhantomSample sample_ROTSStinger;
		public PhantomSample sample_ROTSStoryboard;
		public PhantomSample sample_ROTSStoryboardAmb;
		public PhantomSample sample_ROTSWildMult;

		public PhantomFont font_TallyFont;

		public PhantomTexture texture_BonusGuarantee;
		public PhantomTexture texture_Congratulations;

		/// <summary>
		/// Only indices 3 to 6 are loaded (Number8, Number15, Number20, Number50); indices 0 to 2
		/// stay null.
		/// </summary>
		public PhantomTexture[] texture_FreeSpinsText;

		private SlotGameInfo _slotInfo;

		/// <summary>
		/// Passes the bundle and screen size straight to AssetMap; the loading itself happens in
		/// InitializeAssets.
		/// </summary>
		public RichesOfTheSandsAssetMap( PhantomAssetBundle pBundle, int screenWidth, int screenHeight)
			: base(pBundle, screenWidth, screenHeight)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			
			// Name list indexed by symbol id. Entries 13 and 14 (SYMBOL_WILD_2X and
			// SYMBOL_WILD_3X) reuse the Sym_WILD art, so multiplied wilds share the plain wild's
			// tile.
			string[] tileNames = new string[15];
			this.tileMaps_Main= new PhantomTileMap[15];
			this.tileMaps_Free = new PhantomTileMap[15];
			this.animTileMaps_Main = new AnimatingTileMap[15];
			this.animTileMaps_Free = new AnimatingTileMap[15];
			
			tileNames[0]="Sym_WILD";
			tileNames[1]="Sym_A";
			tileNames[2]="Sym_B";
			tileNames[3]="Sym_C";
			tileNames[4]="Sym_D";
			tileNames[5]="Sym_E";
			tileNames[6]="Sym_F";
			tileNames[7]="Sym_G";
			tileNames[8]="Sym_H";
			tileNames[9]="Sym_I";
			tileNames[10]="Sym_J";
			tileNames[11]="Sym_K";
			tileNames[12]="Sym_Bonus";
			tileNames[13]="Sym_WILD";
			tileNames[14]="Sym_WILD";

			for(int i=0; i<tileMaps_Main.Length; ++i)
			{
				// GetPhantomTileMap takes an array of names, so each symbol gets a one-element
				// array and its own tile map.
				string[] tileNames2={tileNames[i]};
				tileMaps_Main[i]= GetPhantomTileMap(tileNames2);
			}
			// The bound of 15 repeats the array length. This loop reads tileMaps_Main, so it must
			// stay after the loop that fills it.
			for(int i=0; i<15; ++i)
			{
				animTileMaps_Main[i]= new AnimatingTileMap(tileMaps_Main[i], tileMaps_Main[i], 0, 0, tileMaps_Main[i].GetNumFrames() - 1, 16);
			}
			
			// The free-game tiles use a second name list with the same entries, so they load the
			// same symbol art as the main game.
			string[] tileNames3 = new string[15];
			tileNames3[0]="Sym_WILD";
			tileNames3[1]="Sym_A";
			tileNames3[2]="Sym_B";
			tileNames3[3]="Sym_C";
			tileNames3[4]="Sym_D";
			tileNames3[5]="Sym_E";
			tileNames3[6]="Sym_F";
			tileNames3[7]="Sym_G";
			tileNames3[8]="Sym_H";
			tileNames3[9]="Sym_I";
			tileNames3[10]="Sym_J";
			tileNames3[11]="Sym_K";
			tileNames3[12]="Sym_Bonus";
			tileNames3[13]="Sym_WILD";
			tileNames3[14]="Sym_WILD";
			for(int i=0; i<tileMaps_Free.Length; ++i)
			{
				string[] tileNames4={tileNames3[i]};
				tileMaps_Free[i]= GetPhantomTileMap(tileNames4);
			}
			for(int i=0; i<15; ++i)
			{
				animTileMaps_Free[i]= new AnimatingTileMap(tileMaps_Free[i], tileMaps_Free[i], 0, 0, tileMaps_Free[i].GetNumFrames() - 1, 16);
			}
			// Compositions are looked up by exact name. The IM composition is loaded under
			// IM_RichesOfTheSands_AECompData, which differs from its field name.
			this.aeComp_BG_ReelFrame_AECompData = GetAeComposition("BG_ReelFrame_AECompData");
			this.aeComp_BG_ReelFrame_Graphic_AECompData = GetAeComposition("BG_ReelFrame_Graphic_AECompData");
			this.aeComp_BG_ReelFrame_Hawk_AECompData = GetAeComposition("BG_ReelFrame_Hawk_AECompData");
			this.aeComp_FG_BKG_AECompData = GetAeComposition("FG_BKG_AECompData");
			this.aeComps_FG_Intros = new AnimatingAEComposition[2];
			this.aeComps_FG_Intros[0] = GetAeComposition("FG_Intro_ENTER_AECompData");
			this.aeComps_FG_Intros[1] = GetAeComposition("FG_Intro_EXIT_AECompData");
			this.aeComps_FG_Outros = new AnimatingAEComposition[2];
			this.aeComps_FG_Outros[0] = GetAeComposition("FG_Outro_ENTER_AECompData");
			this.aeComps_FG_Outros[1] = GetAeComposition("FG_Outro_EXIT_AECompData");
			this.aeComp_FG_ReelFrame_AECompData = GetAeComposition("FG_ReelFrame_AECompData");
			this.aeComp_FG_ReelFrame_Graphic_AECompData = GetAeComposition("FG_ReelFrame_Graphic_AECompData");
			this.aeComp_IM_AECompData = GetAeComposition("IM_RichesOfTheSands_AECompData");
			this.aeComp_BG_Bkg_Ambient_AECompData = GetAeComposition("BG_Bkg_Ambient_AECompData");
			this.aeComps_FG_Retriggers = new AnimatingAEComposition[3];
			this.aeComps_FG_Retriggers[0] = GetAeComposition("FG_Retrigger_5_8_AECompData");
			this.aeComps_FG_Retriggers[1] = GetAeComposition("FG_Retrigger_15_20_AECompData");
			this.aeComps_FG_Retriggers[2] = GetAeComposition("FG_Retrigger_50_AECompData");
			this.aeComp_FG_Sym_Wild_Overlay2x3x_AECompData = GetAeComposition("FG_Sym_Wild_Overlay2x3x_AECompData");
			this.aeComp_FG_Sym_Wild_Overlay2x_AECompData = aeComp_FG_Sym_Wild_Overlay2x3x_AECompData.Clone();
			// The 2x variant disables layer 5, which the LAYERS_ constants name as the
			// Sym_Wild_Overlay_3X layer, leaving only the 2X artwork.
			this.aeComp_FG_Sym_Wild_Overlay2x_AECompData.SetLayerDisabled(5, true);
			this.aeComp_FG_Sym_Wild_Overlay2x_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this.aeComp_FG_Sym_Wild_Overlay3x_AECompData = aeComp_FG_Sym_Wild_Overlay2x3x_AECompData.Clone();
			// The 3x variant disables layer 4, the Sym_Wild_Overlay_2X layer, leaving only the 3X
			// artwork.
			this.aeComp_FG_Sym_Wild_Overlay3x_AECompData.SetLayerDisabled(4, true);
			this.aeComp_FG_Sym_Wild_Overlay3x_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this.aeComp_Sym_A_Pay_AECompData = GetAeComposition("Sym_A_Pay_AECompData");
			this.aeComp_Sym_B_Pay_AECompData = GetAeComposition("Sym_B_Pay_AECompData");
			this.aeComp_Sym_C_Pay_AECompData = GetAeComposition("Sym_C_Pay_AECompData");
			this.aeComp_Sym_D_Pay_AECompData = GetAeComposition("Sym_D_Pay_AECompData");
			this.aeComp_Sym_Bonus_Land_AECompData = GetAeComposition("Sym_Bonus_Land_AECompData");
			this.aeComp_Sym_Bonus_Pay_AECompData = GetAeComposition("Sym_Bonus_Pay_AECompData");
			this.aeComp_Sym_Wild_Pay_AECompData = GetAeComposition("Sym_Wild_Pay_AECompData");
			this.particle_Anticipation = GetParticleSystem("Anticipation");
			this.particle_BG_BKG_FrontParticles = GetParticleSystem("BG_BKG_FrontParticles");
			this.particle_FG_BKG_Ambient = GetParticleSystem("FG_BKG_Ambient");
			this.particle_FG_Intro_Sparkles = GetParticleSystem("FG_Intro_Sparkles");
			this.particle_FG_Outro_Hieroglyphs = GetParticleSystem("FG_Outro_Hieroglyphs");
			this.particle_FG_Outro_Sparkles = GetParticleSystem("FG_Outro_Sparkles");
			this.particle_FG_Retrigger_Hieroglyphs = GetParticleSystem("FG_Retrigger_Hieroglyphs");
			this.particle_FG_Retrigger_Sparks = GetParticleSystem("FG_Retrigger_Sparks");
			this.particle_FG_Retrigger_Text50 = GetParticleSystem("FG_Retrigger_Text50");
			this.particle_FG_Sym_Wild_Overlay2x3x_Particles = GetParticleSystem("FG_Sym_Wild_Overlay2x3x_Particles");
			this.particle_IM_FrontSand = GetParticleSystem("IM_FrontSand");
			this.particle_IM_LogoDissolve = GetParticleSystem("IM_LogoDissolve");
			this.particle_Sym_A_Pay_Back = GetParticleSystem("Sym_A_Pay_Back");
			this.particle_Sym_A_Pay_Front = GetParticleSystem("Sym_A_Pay_Front");
			this.particles_Sym_Bonus_Border_Particles = new PhantomParticleSystem[7];
			// The loop starts at 1, so index 0 is never loaded. For example, i = 3 loads
			// "Sym_Bonus_Pay3_Border" into index 3.
			for (int i = 1; i < 7; ++i)
			{
				this.particles_Sym_Bonus_Border_Particles[i] = GetParticleSystem("Sym_Bonus_Pay" + i + "_Border");
			}
			this.particle_BNS_Land = GetParticleSystem("BNS_Land");
			this.particle_Sym_B_Pay_Particles = GetParticleSystem("Sym_B_Pay_Particles");
			this.particle_Sym_C_Pay_Back = GetParticleSystem("Sym_C_Pay_Back");
			this.particle_Sym_C_Pay_Front = GetParticleSystem("Sym_C_Pay_Front");
			this.particle_Sym_D_Pay_Back = GetParticleSystem("Sym_D_Pay_Back");
			this.particle_Sym_D_Pay_Front = GetParticleSystem("Sym_D_Pay_Front");
			this.particle_Wild_Pay = GetParticleSystem("Wild_Pay");
			this.sample_ROTSAnticipation = GetPhantomSample("ROTSAnticipation", true);
			this.sample_ROTSBonus = GetPhantomSample("ROTSBonus", true);
			this.sample_ROTSBonusBangup = GetPhantomSample("ROTSBonusBangup", true);
			this.sample_ROTSBonusBangupStinger = GetPhantomSample("ROTSBonusBangupStinger", true);
			this.sample_ROTSBonusGuarantee = GetPhantomSample("ROTSBonusGuarantee", true);
			this.sample_ROTSBonusIntro = GetPhantomSample("ROTSBonusIntro", true);
			this.sample_ROTSBonusLoop = GetPhantomSample("ROTSBonusLoop", true);
			this.sample_ROTSBonusOutro = GetPhantomSample("ROTSBonusOutro", true);
			this.samples_ROTSBonusRodsTrans = new PhantomSample[4];
			for (int i = 0; i < 4; ++i)
			{
				// Names are 1-based while indices are 0-based: index 0 holds ROTSBonusRodsTrans1
				// and index 3 holds ROTSBonusRodsTrans4. The count of 4 equals
				// ROD_TRANSITION_SOUND_COUNT.
				this.samples_ROTSBonusRodsTrans[i] = GetPhantomSample("ROTSBonusRodsTrans" + (i + 1), true);
			}
			// Seven slots, but only indices 0 to 5 are loaded (ROTSBonusTrig1 to ROTSBonusTrig6),
			// so index 6 stays null.
			this.samples_ROTSBonusTrigs = new PhantomSample[7];
			for (int i = 0; i < 6; ++i)
			{
				this.samples_ROTSBonusTrigs[i] = GetPhantomSample("ROTSBonusTrig" + (i + 1), true);
			}
			this.sample_ROTSBonusTriggered = GetPhantomSample("ROTSBonusTriggered", true);
			// This array and samples_ROTSSmallPays have 3 entries each, equal to
			// COUNTER_LOOPS_COUNT and SMALL_PAYS_COUNT.
			this.samples_ROTSCounterLoops = new PhantomSample[3];
			for (int i = 0; i < 3; ++i)
			{
				this.samples_ROTSCounterLoops[i] = GetPhantomSample("ROTSCounterLoop" + (i + 1), true);
			}
			this.sample_ROTSIntro = GetPhantomSample("ROTSIntro", true);
			this.sample_ROTSLargeJack = GetPhantomSample("ROTSLargeJack", true);
			this.sample_ROTSLargeStinger = GetPhantomSample("ROTSLargeStinger", true);
			this.sample_ROTSMicroPay = GetPhantomSample("ROTSMicroPay", true);
			this.sample_ROTSRetrigger = GetPhantomSample("ROTSRetrigger", true);
			this.sample_ROTSSmallJack = GetPhantomSample("ROTSSmallJack", true);
			this.samples_ROTSSmallPays = new PhantomSample[3];
			for (int i = 0; i < 3; ++i)
			{
				this.samples_ROTSSmallPays[i] = GetPhantomSample("ROTSSmallPay" + (i + 1), true);
			}
			this.sample_ROTSSmallStinger = GetPhantomSample("ROTSSmallStinger", true);
			this.sample_ROTSStinger = GetPhantomSample("ROTSStinger", true);
			this.sample_ROTSStoryboard = GetPhantomSample("ROTSStoryboard", true);
			this.sample_ROTSStoryboardAmb = GetPhantomSample("ROTSStoryboardAmb", true);
			this.sample_ROTSWildMult = GetPhantomSample("ROTSWildMult", true);
			this.font_TallyFont = GetPhantomFont("Font1", "TallyFont_");
			this.texture_BonusGuarantee = GetPhantomTextureFromJSON("FG_Outro_BonusGuarantee");
			this.texture_Congratulations = GetPhantomTextureFromJSON("FG_Outro_Congratulations");
			this.texture_FreeSpinsText = new PhantomTexture[7];
			this.texture_FreeSpinsText[3] = GetPhantomTextureFromJSON("FG_Intro_Number8");
			this.texture_FreeSpinsText[4] = GetPhantomTextureFromJSON("FG_Intro_Number15");
			this.texture_FreeSpinsText[5] = GetPhantomTextureFromJSON("FG_Intro_Number20");
			this.texture_FreeSpinsText[6] = GetPhantomTextureFromJSON("FG_Intro_Number50");
			this.assetMapCoordLoader = GetCoordLoader("RichesOfTheSands_Coords");
			this.mathLoader_Game = GetMathLoader();
			// This step runs last because the sprite is built from
			// particle_FG_Sym_Wild_Overlay2x3x_Particles; placing it before that field is loaded
			// would build from an unassigned field. Layer 3 is the particles attach layer in the
			// LAYERS_ constants, and each clone gets the result of its own factory call.
			this.aeComp_FG_Sym_Wild_Overlay2x_AECompData.ReplaceLayerWithPhantomSprite(3, CreateMultiplierParticleSprite(), true);
			this.aeComp_FG_Sym_Wild_Overlay3x_AECompData.ReplaceLayerWithPhantomSprite(3, CreateMultiplierParticleSprite(), true);
		}

		/// <summary>
		/// Called once per overlay clone. It reads particle_FG_Sym_Wild_Overlay2x3x_Particles, so
		/// it must not run before that field is loaded.
		/// </summary>
		private PhantomSprite CreateMultiplierParticleSprite()
		{
			return PhantomSpriteFactory.CreateParticleSprite(this.particle_FG_Sym_Wild_Overlay2x3x_Particles, default(PhantomPoint), 1f, false, true);
		}
	}
}
