/*
 * Loads the assets for the Olvera Street slot into public fields that the game code reads. The
 * InitializeAssets override first gets the math loader, the coordinate loader and the 50-line
 * payline configuration from the bundle. It then fills textures, AE compositions, sounds,
 * particles and fonts through five private helpers. None of these helpers reads a field that
 * another one sets, so their order has no effect on the results. GetStaticSymbols and
 * GetSymbolAnimations are separate: each call builds a new array, indexed by symbol id, for the
 * reels to use.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkOlveraStreet
{
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class UltimateFireLinkOlveraStreetAssetMap : AssetMap
{
	/// <summary>
	/// The constructor body loads nothing. The fields below stay null until InitializeAssets
	/// assigns them.
	/// </summary>
	public UltimateFireLinkOlveraStreetAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
		: base(pBundle, stageWidth, stageHeight, true)
	{
	}
	
	//------------------------------------------------------------------------------
	
	private float _STANDARD_FPS									= 16.0f;
	
	public AnimatingTileMap						animTileMap_Wild;
	
	public PhantomTexture						texture_InfoText_1;
	public PhantomTexture						texture_InfoText_2;
	public PhantomTexture						texture_FireBall_Blur;
	/// <summary>
	/// Holds 18 entries. Indices 0–7 hold multiplier texts 8 down to 1, indices 8–13 hold 14 down
	/// to 9, and 14–17 hold the Major, Minor, Mini and MAXI texts.
	/// </summary>
	public PhantomTexture[] 					textures_FLSymbol_Text;
	public PhantomTexture						texture_FL_Complete_Text;
	public PhantomTexture						texture_FL_Winner_Text;
	
	public AnimatingAEComposition aeComp_FireLink;
	public AnimatingAEComposition aeComp_Bkg;
	public AnimatingAEComposition aeComp_FreeGame_BG;
	public AnimatingAEComposition aeComp_Bonus_Sym;
	public AnimatingAEComposition aeComp_ReelFrame;
	public AnimatingAEComposition aeComp_FreeGame_ReelFrame;
	public AnimatingAEComposition aeComp_FreeGame_Title;
	public AnimatingAEComposition aeComp_FreeGame_Meter;
	public AnimatingAEComposition aeComp_FreeGame_Meter_Anim;
	public AnimatingAEComposition aeComp_FreeGame_Press_To_Start;
	public AnimatingAEComposition aeComp_FreeGame_You_Won;
	public AnimatingAEComposition aeComp_GameLogo_Base;
	public AnimatingAEComposition aeComp_Base_OlveraStreetLogo;
	public AnimatingAEComposition aeComp_BG_ExpandedReel;
	public AnimatingAEComposition aeComp_BigWin;
	
	/// <summary>
	/// Holds four meters in the order Mega, Major, Minor, Mini at indices 0–3. This order differs
	/// from the jackpot text order in textures_FLSymbol_Text.
	/// </summary>
	public AnimatingAEComposition[] aeComps_JackpotMeter;
	
	public AnimatingAEComposition aeComp_FireLink_ReelLock;
	public AnimatingAEComposition aeComp_FireLink_Meter;
	public AnimatingAEComposition aeComp_FireLink_Expanededreel;
	public AnimatingAEComposition aeComp_FireLink_Press_To_Start;
	public AnimatingAEComposition aeComp_FireLink_Fireball_Intro;
	public AnimatingAEComposition aeComp_FireLink_Tally_Border;
	public AnimatingAEComposition aeComp_FireLink_SpinsRemaining;
	public AnimatingAEComposition aeComp_FireLink_Landing;
	public AnimatingAEComposition aeComp_FireLink_OrnaBorders;
	public AnimatingAEComposition aecomp_BonusLanding;
	public AnimatingAEComposition aecomp_BonusTriggered;
	
	/// <summary>
	/// Assigned in InitializeAssets from the base class's GetMathLoader.
	/// </summary>
	public MathLoader			mathLoader_UFLOS;

	/// <summary>
	/// Built from the "PaylineConfiguration_50_Lines_OlveraStreet" text asset during
	/// InitializeAssets.
	/// </summary>
	public PaylineConfigData 	paylineConfigData;
	
	public PhantomFont 			font_Tally;
	public PhantomFont 			font_JackpotMeter;
	public PhantomFont 			font_FS_Count;
	
	public PhantomSample		sample_UFOS_Intro;
	public PhantomSample		sample_Set3_AlarmBell;
	public PhantomSample 		sample_Set3_ReelStop_3;
	public PhantomSample		sample_UFOS_BG_Fireball_Got4;
	public PhantomSample		sample_HAP_Unlock;
	public PhantomSample        sample_HAP_FanFare;
	public PhantomSample		sample_HAP_TransOut;
	/// <summary>
	/// Holds five samples, UFOS_BG_Fireball_Ant1 to Ant5, stored at indices 0–4.
	/// </summary>
	public PhantomSample[]		samples_Fireball_Sounds;
	/// <summary>
	/// Holds three samples, QHR_JP_Antic_1 to 3, stored at indices 0–2.
	/// </summary>
	public PhantomSample[]		samples_Bonus_Sounds;
	/// <summary>
	/// Holds five bang-up samples, numbered 1 to 5 by name and stored at indices 0–4.
	/// </summary>
	public PhantomSample[]		samples_BaseGame_BangUps;
	
	public PhantomSample		sample_FG_TransIN;
	public PhantomSample		sample_FG_WaitLoop;
	public PhantomSample		sample_FG_TransOUT;
	public PhantomSample		sample_FG_ReTrigger;
	public PhantomSample		sample_FG_FSLoop;
	public PhantomSample		sample_FG_WildStack;
	public PhantomSample		sample_FG_BANGUP;
	public PhantomSample		sample_FG_STINGER;
	
	public PhantomSample		sample_BIGWIN;

	public PhantomParticleSystem particle_FG_TransIn;
	public PhantomParticleSystem particle_Sym_Skull;
	public PhantomParticleSystem particle_BigWin;
	public PhantomParticleSystem particle_FG_WildStack;
	
	public PhantomParticleSystem[] particles_FL_ExpReel;
	public PhantomParticleSystem particle_FL_Meter;
	public PhantomParticleSystem particle_FL_MeterBlast;
	public PhantomParticleSystem particle_FL_ReelLock_Explosion;
	
	public PhantomParticleSystem particle_FL_SpinRemaining;

	public PhantomSample		sample_HAP_Fireball_Ant_Locked;
	public PhantomSample		sample_HAP_ResetSpins;
	
	public PhantomSample		sample_HAP_Loop;
	public PhantomSample		sample_HAP_TransIn;
	public PhantomSample		sample_HAP_WaitLoop;
	
	/// <summary>
	/// Holds four level-1 tally samples, A to D, at indices 0–3.
	/// </summary>
	public PhantomSample[]		samples_FireLink_Landing;
	/// <summary>
	/// Index n holds the LockRow(n+1) sample, so index 0 is LockRow1 and index 3 is LockRow4.
	/// </summary>
	public PhantomSample[]		samples_FL_RowLock;
	/// <summary>
	/// Holds two level-2 tally samples: A at index 0 and B at index 1.
	/// </summary>
	public PhantomSample[]		samples_FL_TallyL2;
	public PhantomSample		sample_FL_TallyBell;
	public PhantomSample		sample_FL_Tally_Outro;
	public PhantomSample		sample_FL_Tally_JPBlast;

	//------------------------------------------------------------------------------
	
	protected override void InitializeAssets()
	{
		// Runs the base setup before any of this map's own lookups.
		base.InitializeAssets();
		
		mathLoader_UFLOS = GetMathLoader();
		
		// Stores the coordinate loader in the inherited assetMapCoordLoader field. The loader is
		// looked up by this game's key.
		assetMapCoordLoader = GetCoordLoader("UFLOlveraStreet");
		
		paylineConfigData = new PaylineConfigData(GetTextAssetData("PaylineConfiguration_50_Lines_OlveraStreet"));
		
		this.InitTextures();
		
		this.InitAEComps();
		
		this.InitSounds();

		this.InitParticles();
	
		this.SetupFonts();
	}
	
	/// <summary>
	/// Takes all three fonts from the "Fonts1" source and picks each one by its glyph name prefix.
	/// </summary>
	private void SetupFonts(){
		this.font_Tally = this.GetPhantomFont("Fonts1", "FL_WinMeter_");
		this.font_JackpotMeter = this.GetPhantomFont("Fonts1", "JPFont_");
		this.font_FS_Count = this.GetPhantomFont("Fonts1", "FG_WinMeter_");
	}

	private void InitTextures()
	{
		this.texture_InfoText_1 = this.GetPhantomTextureFromJSON("3-AWARDS-10-FG-WILD-STACKS");
		this.texture_InfoText_2 = this.GetPhantomTextureFromJSON("4-AWARDS-FIRE-LINK-FEATURE");
		this.texture_FireBall_Blur = this.GetPhantomTextureFromJSON("FireBall_Blur");
		this.texture_FL_Complete_Text = this.GetPhantomTextureFromJSON("FeatureComplete");
		this.texture_FL_Winner_Text = this.GetPhantomTextureFromJSON("WinnerText");

		// Multipliers are stored in two descending runs. Index i from 0 to 7 maps to multiplier
		// 8−i, so index 3 holds fl_multiplier_5. Index i from 8 to 13 maps to 22−i, so index 8
		// holds 14 and index 13 holds 9.
		this.textures_FLSymbol_Text = new PhantomTexture[18];
			this.textures_FLSymbol_Text[0] = this.GetPhantomTextureFromJSON("fl_multiplier_8");
			this.textures_FLSymbol_Text[1] = this.GetPhantomTextureFromJSON("fl_multiplier_7");
			this.textures_FLSymbol_Text[2] = this.GetPhantomTextureFromJSON("fl_multiplier_6");
			this.textures_FLSymbol_Text[3] = this.GetPhantomTextureFromJSON("fl_multiplier_5");
			this.textures_FLSymbol_Text[4] = this.GetPhantomTextureFromJSON("fl_multiplier_4");
			this.textures_FLSymbol_Text[5] = this.GetPhantomTextureFromJSON("fl_multiplier_3");
			this.textures_FLSymbol_Text[6] = this.GetPhantomTextureFromJSON("fl_multiplier_2");
			this.textures_FLSymbol_Text[7] = this.GetPhantomTextureFromJSON("fl_multiplier_1");
			this.textures_FLSymbol_Text[8] = this.GetPhantomTextureFromJSON("fl_multiplier_14");
			this.textures_FLSymbol_Text[9] = this.GetPhantomTextureFromJSON("fl_multiplier_13");
			this.textures_FLSymbol_Text[10] = this.GetPhantomTextureFromJSON("fl_multiplier_12");
			this.textures_FLSymbol_Text[11] = this.GetPhantomTextureFromJSON("fl_multiplier_11");
			this.textures_FLSymbol_Text[12] = this.GetPhantomTextureFromJSON("fl_multiplier_10");
			this.textures_FLSymbol_Text[13] = this.GetPhantomTextureFromJSON("fl_multiplier_9");

			// The jackpot texts follow the multipliers at indices 14–17, in the order Major,
			// Minor, Mini, MAXI.
			this.textures_FLSymbol_Text[14] = this.GetPhantomTextureFromJSON("Major_T");
			this.textures_FLSymbol_Text[15] = this.GetPhantomTextureFromJSON("Minor_T");
			this.textures_FLSymbol_Text[16] = this.GetPhantomTextureFromJSON("Mini_T");
			this.textures_FLSymbol_Text[17] = this.GetPhantomTextureFromJSON("MAXI_T");
	}
	
	/// <summary>
	/// Builds a new 29-slot array on each call, indexed by symbol id. Slot 0 is Wild, slots 1–9 are
	/// A to I, and slot 28 is Bonus. Slots 10–27 stay null, so callers must check for null before
	/// using any slot.
	/// </summary>
	public AnimatingTileMap[] GetStaticSymbols()
	{
		int i;
		// This array must keep exactly 29 names, because the loop below reads id[0] to id[28]. An
		// empty name marks an id that has no static tile map.
		string[] id =   { "Sym_Wild",	"Sym_A",	"Sym_B",	"Sym_C",	"Sym_D",	"Sym_E",	"Sym_F",	"Sym_G",	"Sym_H",	"Sym_I",	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	string.Empty,	"Sym_Bonus" };
		AnimatingTileMap[] result = new AnimatingTileMap[29];
		
		for (i = 0; i < 29;  i++)
		{
			// A slot with an empty name is skipped and left null in the result.
			if (id[i].Length > 0)
			{
				// Each present symbol gets a tile map made from its single named entry and
				// animated at the 16 fps set in _STANDARD_FPS.
				result[i] = new AnimatingTileMap(this.GetPhantomTileMap(new string[]{id[i]}), null, 0, 0, 0, _STANDARD_FPS);
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Holds ten compositions that use the same ids 0–9 as GetStaticSymbols, from Wild through I.
	/// The Bonus animation is not included here; it is loaded into aeComp_Bonus_Sym instead.
	/// </summary>
	public AnimatingAEComposition[] GetSymbolAnimations()
	{
		AnimatingAEComposition[] result = new AnimatingAEComposition[10];
		result[0] =  this.GetAeComposition("Sym_Wild_AECompData");
		result[1] =  this.GetAeComposition("Sym_A_AECompData");
		result[2] =  this.GetAeComposition("Sym_B_AECompData");
		result[3] =  this.GetAeComposition("Sym_C_AECompData");
		result[4] =  this.GetAeComposition("Sym_D_AECompData");
		result[5] =  this.GetAeComposition("Sym_E_AECompData");
		result[6] =  this.GetAeComposition("Sym_F_AECompData");
		result[7] =  this.GetAeComposition("Sym_G_AECompData");
		result[8] =  this.GetAeComposition("Sym_H_AECompData");
		result[9] =  this.GetAeComposition("Sym_I_AECompData");
		
		return result;
	}
	
	/// <summary>
	/// Loads every non-symbol composition by its AECompData key. A few of them get their loop or
	/// layer settings changed once they are loaded.
	/// </summary>
	private void InitAEComps()
	{
		this.aeComp_Bkg =  					this.GetAeComposition("BG_Bkg_AECompData");
		this.aeComp_ReelFrame = 			this.GetAeComposition("BG_Reel_AECompData");
		this.aeComp_FreeGame_BG = 			this.GetAeComposition("FG_Bkg_AECompData");
		this.aeComp_FreeGame_ReelFrame =	this.GetAeComposition("FG_Reel_AECompData");
		this.aeComp_FreeGame_Title =		this.GetAeComposition("FG_TitleSheen_AECompData");
		this.aeComp_FreeGame_Meter =		this.GetAeComposition("FG_Meter_AECompData");
		this.aeComp_FreeGame_Meter_Anim =	this.GetAeComposition("FG_Meter_Ani_AECompData");
		this.aeComp_FreeGame_Press_To_Start = this.GetAeComposition("FG_PressToStart_AECompData");
		this.aeComp_FreeGame_You_Won = 		this.GetAeComposition("FG_YouWonBanner_AECompData");
		this.aeComp_GameLogo_Base =			this.GetAeComposition("BG_Title_AECompData");
		this.aeComp_Base_OlveraStreetLogo =	this.GetAeComposition("BG_OlveraStreetLogo_AECompData");
		this.aeComp_BG_ExpandedReel =		this.GetAeComposition("BG_ExpandedReel_AECompData");

		this.aeComp_Bonus_Sym =             this.GetAeComposition("Sym_Bonus_AECompData");
		this.aecomp_BonusLanding =			this.GetAeComposition("Sym_BonusLanding_AECompData");
		this.aecomp_BonusTriggered =		this.GetAeComposition("Sym_BonusTrigger_AECompData");
		
		this.aeComps_JackpotMeter = new AnimatingAEComposition[4];
		this.aeComps_JackpotMeter[0]=		this.GetAeComposition("JpMeter_Mega_AECompData");
		this.aeComps_JackpotMeter[1]=		this.GetAeComposition("JpMeter_Major_AECompData");
		this.aeComps_JackpotMeter[2]=		this.GetAeComposition("JpMeter_Minor_AECompData");
		this.aeComps_JackpotMeter[3]=		this.GetAeComposition("JpMeter_Mini_AECompData");
		
		this.aeComp_FireLink =				this.GetAeComposition("Sym_FireLink_AECompData");
		// The FireLink symbol composition is set to loop.
		this.aeComp_FireLink.SetLoopFlag (true, -1);
		
		this.aeComp_FireLink_Meter =				this.GetAeComposition("FireLink_WinMeter_AECompData");
		
		this.aeComp_FireLink_ReelLock =				this.GetAeComposition("FireLink_ReelLock_AECompData");
		// Layers 4 and 5 of the reel-lock composition are disabled, so they do not play with the
		// rest. Its attached layers are then set to animate together.
		this.aeComp_FireLink_ReelLock.GetLayer(4).SetDisabled(true);
		this.aeComp_FireLink_ReelLock.GetLayer(5).SetDisabled(true);
		this.aeComp_FireLink_ReelLock.SetAttachedLayersToAnimateSimultaneously(true);
		
		this.aeComp_FireLink_Press_To_Start =		this.GetAeComposition("FireLink_PressToStart_AECompData");
		
		this.aeComp_FireLink_Expanededreel =		this.GetAeComposition("FireLink_ExpandedReel_AECompData");

		this.aeComp_FireLink_Fireball_Intro =		this.GetAeComposition("FireLinkIntro_FireballTransition_AECompData");
		// The fireball intro transition is set to loop, like the FireLink symbol.
		this.aeComp_FireLink_Fireball_Intro.SetLoopFlag(true, -1);

		this.aeComp_FireLink_Tally_Border =			this.GetAeComposition("FL_Fireborder_AECompData");
		this.aeComp_FireLink_SpinsRemaining =			this.GetAeComposition("FireLink_SpinsRemaining_AECompData");
		// The explosion composition is stored in the aeComp_FireLink_Landing field, not in a field
		// named for the explosion.
		this.aeComp_FireLink_Landing =			this.GetAeComposition("FireLinkReelLock_Explosion_AECompData");
		
		this.aeComp_FireLink_OrnaBorders =			this.GetAeComposition("FireLink_Border_design_AECompData");

		this.aeComp_BigWin =				this.GetAeComposition("Cel_BigWin_AECompData");
		// The big win composition animates its attached layers together, like the reel lock.
		this.aeComp_BigWin.SetAttachedLayersToAnimateSimultaneously(true);
	}

	private void InitParticles()
	{
		this.particle_FG_TransIn = this.GetParticleSystem("Confetti");
		this.particle_Sym_Skull = this.GetParticleSystem("SkullSparkle");
		this.particle_FG_WildStack = this.GetParticleSystem("WildStack");
		this.particle_BigWin = this.GetParticleSystem("BigWinParticle");

		// Holds five expanded-reel emitters. Indices 0 and 1 are the moving particles, 2 is left,
		// 3 is right and 4 is top.
		this.particles_FL_ExpReel=new PhantomParticleSystem[5];
		this.particles_FL_ExpReel[0] = this.GetParticleSystem("ER_MovingParticle01");
		this.particles_FL_ExpReel[1] = this.GetParticleSystem("ER_MovingParticle02");
		this.particles_FL_ExpReel[2] = this.GetParticleSystem("ER_LeftParticles");
		this.particles_FL_ExpReel[3] = this.GetParticleSystem("ER_RightParticles");
		this.particles_FL_ExpReel[4] = this.GetParticleSystem("ER_TopParticles");

		this.particle_FL_Meter = this.GetParticleSystem("WinMeter");
		this.particle_FL_MeterBlast = this.GetParticleSystem("HitExplosion");
		this.particle_FL_ReelLock_Explosion = this.GetParticleSystem("glassExplosion");
		
		// The particle key is used exactly as written, so it must match the name stored in the
		// bundle.
		this.particle_FL_SpinRemaining = this.GetParticleSystem("SpinRemaing");
	}
	
	private void InitSounds()
	{
		// The three loops below share this one counter. Each loop resets it to 1.
		int j = 0;
		
		this.sample_UFOS_Intro = this.GetPhantomSample("UFOS_Intro", true);
		this.sample_Set3_AlarmBell = this.GetPhantomSample("Set3_AlarmBell", true);
		this.sample_Set3_ReelStop_3 = this.GetPhantomSample("Set3_ReelStop_3", true);
		this.sample_UFOS_BG_Fireball_Got4 = this.GetPhantomSample("UFOS_BG_Fireball_Got4", true);
		
		this.samples_Fireball_Sounds = new PhantomSample[5];
		// Each loop counts j from 1 upward and stores the sample at index j−1. For example, j=1
		// loads "UFOS_BG_Fireball_Ant1" into index 0, and j=5 loads "…Ant5" into index 4.
		for (j = 1; j <= 5; j++)
		{
			this.samples_Fireball_Sounds[j - 1] = this.GetPhantomSample("UFOS_BG_Fireball_Ant" + j, true);
		}
		
		this.samples_Bonus_Sounds = new PhantomSample[3];
		for (j = 1; j <= 3; j++)
		{
			// Uses the same pattern with a bound of 3. For example, j=3 loads "QHR_JP_Antic_3"
			// into index 2.
			this.samples_Bonus_Sounds[j - 1] = this.GetPhantomSample("QHR_JP_Antic_" + j, true);
		}
		
		this.samples_BaseGame_BangUps = new PhantomSample[5];
		for (j = 1; j <= 5; j++)
		{
			// Fills indices 0–4 with the base-game bang-up samples, whose names end in 1 to 5.
			this.samples_BaseGame_BangUps[j - 1] = this.GetPhantomSample("2014ModernClassic_CR_" + j, true);
		}
		
		this.sample_FG_TransIN = this.GetPhantomSample("UFOS_FG_TransIn", true);
		this.sample_FG_WaitLoop = this.GetPhantomSample("UFOS_FG_WaitLoop", true);
		this.sample_FG_FSLoop = this.GetPhantomSample("UFOS_FG_Loop", true);
		this.sample_FG_TransOUT = this.GetPhantomSample("UFOS_FG_TransOut", true);
		this.sample_FG_ReTrigger = this.GetPhantomSample("UFOS_FG_Retrigger", true);
		this.sample_FG_WildStack = this.GetPhantomSample("UFOS_FG_Wild", true);
		this.sample_FG_BANGUP = this.GetPhantomSample("UFOS_FG_CR_Sync", true);
		this.sample_FG_STINGER = this.GetPhantomSample("UFOS_FG_CR_Stop", true);
		
		this.sample_BIGWIN = this.GetPhantomSample("BigWin", true);
		
		this.sample_HAP_Fireball_Ant_Locked = this.GetPhantomSample("UFOS_HAP_Fireball_Ant_Locked", true);
		this.sample_HAP_ResetSpins = this.GetPhantomSample("UFOS_HAP_ResetSpins", true);

		this.sample_HAP_Loop = this.GetPhantomSample("UFOS_HAP_Loop", true);
		this.sample_HAP_TransIn = this.GetPhantomSample("UFOS_HAP_TransIn", true);
		this.sample_HAP_WaitLoop = this.GetPhantomSample("UFOS_HAP_WaitLoop", true);

		this.samples_FireLink_Landing = new PhantomSample[4];
		// Fills the tally samples by hand instead of in a loop, because their names end in letters
		// A–D rather than numbers.
		this.samples_FireLink_Landing[0] = this.GetPhantomSample("UFOS_HAP_FBTally_Level1_A", true);
		this.samples_FireLink_Landing[1] = this.GetPhantomSample("UFOS_HAP_FBTally_Level1_B", true);
		this.samples_FireLink_Landing[2] = this.GetPhantomSample("UFOS_HAP_FBTally_Level1_C", true);
		this.samples_FireLink_Landing[3] = this.GetPhantomSample("UFOS_HAP_FBTally_Level1_D", true);
		
		this.samples_FL_RowLock = new PhantomSample[4];
		this.samples_FL_RowLock[0] = this.GetPhantomSample("UFOS_HAP_TransIn_LockRow1", true);
		this.samples_FL_RowLock[1] = this.GetPhantomSample("UFOS_HAP_TransIn_LockRow2", true);
		this.samples_FL_RowLock[2] = this.GetPhantomSample("UFOS_HAP_TransIn_LockRow3", true);
		this.samples_FL_RowLock[3] = this.GetPhantomSample("UFOS_HAP_TransIn_LockRow4", true);
		
		this.samples_FL_TallyL2 = new PhantomSample[2];
		this.samples_FL_TallyL2[0] = this.GetPhantomSample("UFOS_HAP_FBTally_Level2_A", true);
		this.samples_FL_TallyL2[1] = this.GetPhantomSample("UFOS_HAP_FBTally_Level2_B", true);
		
		// The remaining tally, unlock, fanfare and transition-out samples are single fields, not
		// arrays.
		this.sample_FL_TallyBell = 	this.GetPhantomSample("UFOS_HAP_FBTally_CashRegister", true);
		this.sample_FL_Tally_Outro =this.GetPhantomSample("UFOS_HAP_FBTally_TransOut", true);
		this.sample_FL_Tally_JPBlast =this.GetPhantomSample("UFOS_HAP_FBTally_Prog", true);
		this.sample_HAP_Unlock =   this.GetPhantomSample("UFOS_HAP_Unlock", true);
		this.sample_HAP_FanFare =   this.GetPhantomSample("UFOS_HAP_FBTally_Fanfare", true);
		this.sample_HAP_TransOut = 	this.GetPhantomSample("UFOS_HAP_TransOut", true);
	}
}
}
