/*
 * Loads the game's animation compositions, particle systems, textures, fonts and audio samples out
 * of the asset bundle by name and keeps them in public fields for other code to read.
 * InitializeAssets does the work in one pass: it runs the base setup, reads coordinates, paylines
 * and math, then fills the symbol lookup tables, the single compositions and their playback flags,
 * then particle systems with kill and loop flags, then textures, fonts and samples.
 * CreatePhantomSamples turns a base name and a count into an array of samples with numbered names.
 * A few arrays and dictionaries are built from values loaded earlier in the same method, so the
 * order of the later steps matters.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	using System.Collections.Generic;
	using Unity.IL2CPP.CompilerServices;
	using UnityEngine;

	/// <summary>
	/// These IL2CPP options turn off the generated divide-by-zero, null and array bounds checks for
	/// this class. An index past the end of one of the fixed-size arrays below, or a call on a null
	/// lookup result, is therefore not caught as a managed exception here.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false), Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class MichaelJacksonIconBlackOrWhiteAssetMap : AssetMap
	{
		/// <summary>
		/// Keyed 0 to 14 by each name's position in baseSymbolNames inside InitializeAssets, so key
		/// 0 is the BG_Sym_Wild composition and key 12 is BB_Sym_Wild. Each value comes from a
		/// Clone call, not from the composition GetAeComposition hands back.
		/// </summary>
		public Dictionary<int, AnimatingAEComposition> _aeComps_BaseSymbolAEComps;

		/// <summary>
		/// Same keys as _aeComps_BaseSymbolAEComps, but every value comes from its own Clone call
		/// and then has SetEndFrame(0) applied. Code that wants the reel form of a symbol reads
		/// this map, and code that wants the other form reads the one above.
		/// </summary>
		public Dictionary<int, AnimatingAEComposition> _aeComps_BaseSymbolAECompsForReels;

		/// <summary>
		/// Keyed 1 to 6, not 0 to 5: key 1 holds the clone of BW_Sym_A_AECompData and key 6 the
		/// clone of BW_Sym_F_AECompData. Reading key 0 finds no entry.
		/// </summary>
		public Dictionary<int, AnimatingAEComposition> _aeComps_BlackOrWhiteSymbolAEComps;

		/// <summary>
		/// Same 1 to 6 keys as _aeComps_BlackOrWhiteSymbolAEComps, each a separate clone with
		/// SetEndFrame(0) applied.
		/// </summary>
		public Dictionary<int, AnimatingAEComposition> _aeComps_BlackOrWhiteSymbolAECompsForReels;

		/// <summary>
		/// Each _aeComp_ field from here on is set in InitializeAssets by GetAeComposition with the
		/// field name minus its "_aeComp_" prefix. So this field comes from "BB_Bkg_AECompData".
		/// Unlike the dictionary entries, none of them is cloned.
		/// </summary>
		public AnimatingAEComposition _aeComp_BB_Bkg_AECompData;

		public AnimatingAEComposition _aeComp_BB_Mulit_FiveX_AECompData;

		public AnimatingAEComposition _aeComp_BB_Mulit_OneX_AECompData;

		public AnimatingAEComposition _aeComp_BB_Mulit_ThreeX_AECompData;

		public AnimatingAEComposition _aeComp_BB_Mulit_TwoX_AECompData;

		public AnimatingAEComposition _aeComp_BB_Multiplier_AECompData;

		public AnimatingAEComposition _aeComp_BB_ReelFrame_AECompData;

		public AnimatingAEComposition _aeComp_BB_Speaker_AECompData;

		public AnimatingAEComposition _aeComp_BB_Sym_PlusOne_AECompData;

		public AnimatingAEComposition _aeComp_BB_Sym_Wild_AECompData;

		public AnimatingAEComposition _aeComp_BG_Bkg_AECompData;

		public AnimatingAEComposition _aeComp_BG_Bkg_Ext_AECompData;

		public AnimatingAEComposition _aeComp_BG_Logo_AECompData;

		public AnimatingAEComposition _aeComp_BG_Meter_AECompData;

		public AnimatingAEComposition _aeComp_BG_ReelFrame_AECompData;

		public AnimatingAEComposition _aeComp_BG_ReelFrame_Ext_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_A_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_Bonus_Land_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_Bonus_Pay_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_B_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_C_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_D_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_E_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_F_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_G_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_H_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_I_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_J_AECompData;

		/// <summary>
		/// Fetched twice in InitializeAssets. The object left in this field is the second fetch,
		/// which is the one that gets the relative clip rectangle.
		/// </summary>
		public AnimatingAEComposition _aeComp_BG_Sym_WildClipped_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_Wild_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_Wild_Alt_Pay_AECompData;

		public AnimatingAEComposition _aeComp_BG_Sym_Wild_Ext_AECompData;

		public AnimatingAEComposition _aeComp_BW_Bkg_AECompData;

		public AnimatingAEComposition _aeComp_BW_Sym_A_AECompData;

		public AnimatingAEComposition _aeComp_BW_Sym_B_AECompData;

		public AnimatingAEComposition _aeComp_BW_Sym_C_AECompData;

		public AnimatingAEComposition _aeComp_BW_Sym_D_AECompData;

		public AnimatingAEComposition _aeComp_BW_Sym_E_AECompData;

		public AnimatingAEComposition _aeComp_BW_Sym_F_AECompData;

		public AnimatingAEComposition _aeComp_BW_Wild_Enter_AECompData;

		public AnimatingAEComposition _aeComp_BW_Wild_Exit_AECompData;

		public AnimatingAEComposition _aeComp_BW_Wild_Retrigger_AECompData;

		public AnimatingAEComposition _aeComp_BW_Wild_Text_AECompData;

		public AnimatingAEComposition _aeComp_Celebration_Enter_AECompData;

		public AnimatingAEComposition _aeComp_Celebration_Enter_Bkg_AECompData;

		public AnimatingAEComposition _aeComp_Celebration_Exit_AECompData;

		public AnimatingAEComposition _aeComp_Celebration_Idle_AECompData;

		public AnimatingAEComposition _aeComp_Celebration_Idle_Bkg_AECompData;

		public AnimatingAEComposition _aeComp_Celebration_WinText_BigWin_AECompData;

		public AnimatingAEComposition _aeComp_Celebration_WinText_ColossalWin_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_ATTACH_Speaker_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_BB_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Bonus_Text_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_BW_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Credit_Text_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Meter_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Meter_YouWon_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Record_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Record_Flips_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Record_Picks_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Trans_In_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Wheel_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Wheel_Center_Idle_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Wheel_Center_Text_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Wheel_Intro_EFX_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Wheel_Trans_FG_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Wheel_Win_Credit_AECompData;

		public AnimatingAEComposition _aeComp_PickEm_Wheel_Win_FG_AECompData;

		public AnimatingAEComposition _aeComp_Transition_Wipe_AECompData;

		/// <summary>
		/// Length 4, with index 0 never assigned. Indices 1, 2 and 3 hold the BB_Multi_TwoX,
		/// BB_Multi_ThreeX and BB_Multi_FiveX systems, so a caller indexing with 1 to 3 gets them
		/// in that order.
		/// </summary>
		public PhantomParticleSystem[] _particles_BoomBoxMulti;

		/// <summary>
		/// Same 1 to 3 layout as _particles_BoomBoxMulti, with the TwoX, ThreeX and FiveX trail
		/// systems. Each stored entry has bKillOnStop set to true right after it is loaded.
		/// </summary>
		public PhantomParticleSystem[] _particles_BoomBoxTrails;

		/// <summary>
		/// Same 1 to 3 layout as _particles_BoomBoxMulti, with index 0 left unassigned and the
		/// TwoX, ThreeX and FiveX spatter systems at 1, 2 and 3.
		/// </summary>
		public PhantomParticleSystem[] _particles_BoomBoxSpatters;

		/// <summary>
		/// Same 1 to 3 layout as _particles_BoomBoxMulti, holding the TwoX, ThreeX and FiveX impact
		/// systems.
		/// </summary>
		public PhantomParticleSystem[] _particles_BoomBoxImpacts;

		/// <summary>
		/// Unlike the other four BoomBox arrays, this one starts at index 0 with
		/// BB_Multi_OneX_Exit, then TwoX_Exit at 1 and ThreeX_Exit at 2. Index 3 is never assigned
		/// here, so reading it yields null.
		/// </summary>
		public PhantomParticleSystem[] _particles_BoomBoxMultiExit;

		/// <summary>
		/// Each single _particle_ field is loaded by GetParticleSystem with the name after the
		/// "_particle_" prefix. Some get bKillOnStop or SetLoopFlag afterwards in InitializeAssets.
		/// </summary>
		public PhantomParticleSystem _particle_ATTACH_BB_Sym_Wild;

		public PhantomParticleSystem _particle_ATTACH_Celebration_EnterBehindStatue;

		public PhantomParticleSystem _particle_ATTACH_Celebration_EnterYellowTrail01;

		public PhantomParticleSystem _particle_ATTACH_Celebration_EnterYellowTrail02;

		public PhantomParticleSystem _particle_ATTACH_Celebration_EnterYellowTrail03;

		public PhantomParticleSystem _particle_ATTACH_PickEm_Trans_In01;

		public PhantomParticleSystem _particle_ATTACH_PickEm_Trans_In02;

		public PhantomParticleSystem _particle_ATTACH_Sym_Bonus_Land;

		public PhantomParticleSystem _particle_ATTACH_Sym_Bonus_Pay;

		public PhantomParticleSystem _particle_BB_BkgDisco;

		public PhantomParticleSystem _particle_BB_BkgSpeakers;

		public PhantomParticleSystem _particle_BB_Multi;

		public PhantomParticleSystem _particle_BB_Multi_Bubbles;

		public PhantomParticleSystem _particle_BB_Multi_FiveX;

		public PhantomParticleSystem _particle_BB_Multi_FiveX_Impact;

		public PhantomParticleSystem _particle_BB_Multi_FiveX_Spatter;

		public PhantomParticleSystem _particle_BB_Multi_FiveX_Trail;

		public PhantomParticleSystem _particle_BB_Multi_OneX_Exit;

		public PhantomParticleSystem _particle_BB_Multi_ThreeX;

		public PhantomParticleSystem _particle_BB_Multi_ThreeX_Exit;

		public PhantomParticleSystem _particle_BB_Multi_ThreeX_Impact;

		public PhantomParticleSystem _particle_BB_Multi_ThreeX_Spatter;

		public PhantomParticleSystem _particle_BB_Multi_ThreeX_Trail;

		public PhantomParticleSystem _particle_BB_Multi_TwoX;

		public PhantomParticleSystem _particle_BB_Multi_TwoX_Exit;

		public PhantomParticleSystem _particle_BB_Multi_TwoX_Impact;

		public PhantomParticleSystem _particle_BB_Multi_TwoX_Spatter;

		public PhantomParticleSystem _particle_BB_Multi_TwoX_Trail;

		public PhantomParticleSystem _particle_BB_Sym_PlusOne;

		public PhantomParticleSystem _particle_BB_Sym_PlusOne_Land;

		public PhantomParticleSystem _particle_BB_Sym_PlusOne_Trail;

		public PhantomParticleSystem _particle_BG_BKG_Ambient;

		public PhantomParticleSystem _particle_BG_BKG_EXT_Ambient;

		public PhantomParticleSystem _particle_BG_Burst;

		public PhantomParticleSystem _particle_BG_Logo;

		public PhantomParticleSystem _particle_BG_Precog_Movie;

		public PhantomParticleSystem _particle_BG_Reel_Anticipation;

		public PhantomParticleSystem _particle_BG_Sym_A_Mid;

		public PhantomParticleSystem _particle_BG_Sym_B_Mid;

		public PhantomParticleSystem _particle_BG_Sym_C_Mid;

		public PhantomParticleSystem _particle_BG_Sym_D;

		public PhantomParticleSystem _particle_BG_Sym_D_AboveSparkles;

		public PhantomParticleSystem _particle_BG_Sym_E;

		public PhantomParticleSystem _particle_BG_Sym_F;

		public PhantomParticleSystem _particle_BG_Sym_Front;

		public PhantomParticleSystem _particle_BG_Sym_Wild;

		public PhantomParticleSystem _particle_BG_Wild_Bad_2x2;

		public PhantomParticleSystem _particle_BG_Wild_Bad_2x3;

		public PhantomParticleSystem _particle_BG_Wild_Bad_2x4;

		public PhantomParticleSystem _particle_BG_Wild_Bad_3x2;

		public PhantomParticleSystem _particle_BG_Wild_Bad_3x3;

		public PhantomParticleSystem _particle_BG_Wild_EQ;

		public PhantomParticleSystem _particle_BG_Wild_EQ_Pink_Reveal;

		public PhantomParticleSystem _particle_BG_Wild_EQ_Red_Reveal;

		public PhantomParticleSystem _particle_BG_Wild_Trans_In_Symbol;

		public PhantomParticleSystem _particle_BG_Wild_Trans_In_Trail;

		public PhantomParticleSystem _particle_BW_Bkg_Clouds;

		public PhantomParticleSystem _particle_BW_Bkg_Overlay;

		public PhantomParticleSystem _particle_BW_Sym_D_E_F;

		public PhantomParticleSystem _particle_BW_Wild_Enter;

		public PhantomParticleSystem _particle_BW_Wild_Exit;

		public PhantomParticleSystem _particle_BW_Wild_Text;

		public PhantomParticleSystem _particle_Celebration_EnterTop;

		public PhantomParticleSystem _particle_Celebration_Exit;

		public PhantomParticleSystem _particle_Celebration_Idle;

		public PhantomParticleSystem _particle_Meter_Sparkle;

		public PhantomParticleSystem _particle_MJ_BigWin_Coins;

		public PhantomParticleSystem _particle_MJ_BigWin_Gems;

		public PhantomParticleSystem _particle_Pickem_Bonus_Text;

		public PhantomParticleSystem _particle_Pickem_Credit_Text;

		public PhantomParticleSystem _particle_PickEm_GoldBurst;

		public PhantomParticleSystem _particle_PickEm_PinkBurst_Mini;

		public PhantomParticleSystem _particle_PickEm_Record_Picks;

		public PhantomParticleSystem _particle_PickEm_Wheel_Trans_FG;

		public PhantomParticleSystem _particle_Sym_Bonus_LandTop;

		public PhantomParticleSystem _particle_Sym_Bonus_PayTop;

		public PhantomParticleSystem _particle_Transition_Wipe;

		public PhantomParticleSystem _particle_Wheel_Intro;

		public PhantomParticleSystem _particle_Wheel_Intro_Trail;

		public PhantomParticleSystem _particle_Wheel_Win_Trail;

		public PhantomParticleSystem _particle_Wheel_Win_Trail_FG;

		public PhantomParticleSystem _particle_Wheel_Win_Wedge_Credits;

		public PhantomParticleSystem _particle_Wheel_Win_Wedge_FG;

		/// <summary>
		/// Texture names passed to GetPhantomTextureFromJSON don't always match the field names.
		/// For example, this field reads "Wheel_Pointer" and _texture_BoomBoxScrubber reads
		/// "BB_Scrub".
		/// </summary>
		public PhantomTexture _texture_WheelPointer;

		public PhantomTexture _texture_LeaveMeAloneMovieStill;

		public PhantomTexture _texture_LeaveMeAloneMovieStillAlpha;

		public PhantomTexture _texture_LeaveMeAloneFullReelWild;

		public PhantomTexture _texture_BoomBoxScrubber;

		public PhantomTexture _texture_BoomBoxScrubBar;

		public PhantomTexture _texture_EqualizerTop;

		public PhantomTexture _texture_EqualizerBot;

		/// <summary>
		/// The field names give the sizes in the other order from the JSON names. This one loads
		/// "BadWild_3x2", _texture_BadWild_TwoCrossThree loads "BadWild_2x3", and
		/// _texture_BadWild_FourCrossTwo loads "BadWild_4x2".
		/// </summary>
		public PhantomTexture _texture_BadWild_ThreeCrossTwo;

		public PhantomTexture _texture_BadWild_TwoCrossThree;

		public PhantomTexture _texture_BadWild_ThreeCrossThree;

		public PhantomTexture _texture_BadWild_FourCrossTwo;

		/// <summary>
		/// Loaded from "PickEm_Mult_2x" through "PickEm_Mult_5x", one field per value including 4x.
		/// These are separate fields, not a 1 to 3 indexed array like the BoomBox particle and
		/// sample arrays.
		/// </summary>
		public PhantomTexture _texture_Multiplier_2X;

		public PhantomTexture _texture_Multiplier_3X;

		public PhantomTexture _texture_Multiplier_4X;

		public PhantomTexture _texture_Multiplier_5X;

		/// <summary>
		/// All three fonts come from the same "Font1" source and differ only in the name prefix
		/// passed as the second argument: "dot_font_", "PickEm_Font_" or "BB_Font_".
		/// </summary>
		public PhantomFont _font_Dot_Font;

		public PhantomFont _font_CreditsMeter;

		public PhantomFont _font_BB;

		/// <summary>
		/// Built by CreatePhantomSamples with numbered names: five entries loaded from
		/// "Surround_ReelStop_1" through "Surround_ReelStop_5", at indices 0 to 4.
		/// </summary>
		public PhantomSample[] _samples_Reel_Stops;

		/// <summary>
		/// A one-element array built through the untagged branch of CreatePhantomSamples, so its
		/// single entry is "MJ3_BG_CreditSync" with no number added. The other Base bangup and
		/// stinger arrays below are built the same way.
		/// </summary>
		public PhantomSample[] _samples_BaseBangups;

		public PhantomSample[] _samples_BaseEqualizerBangups;

		public PhantomSample[] _samples_BaseBadWildBangups;

		public PhantomSample[] _samples_BaseStingers;

		public PhantomSample[] _samples_BaseEqualizerStingers;

		public PhantomSample[] _samples_BaseBadWildStingers;

		/// <summary>
		/// Three entries from "MJ3_BG_Ant1", "MJ3_BG_Ant2" and "MJ3_BG_Ant3" at indices 0 to 2.
		/// </summary>
		public PhantomSample[] _samples_Bonus_Triggers;

		/// <summary>
		/// Index 0 is loaded from "MJ3_FG_BOW_BonusRack_High" and index 1 from
		/// "MJ3_FG_BeatIt_BonusRack_High". The BlackOrWhite and BoomBox bangup arrays are filled
		/// from these two slots.
		/// </summary>
		public PhantomSample[] _samples_Celebrations;

		/// <summary>
		/// Index 0 is loaded from "MJ3_FG_BOW_Outro_SnapOut" and index 1 from
		/// "MJ3_FG_BeatIt_Outro_SnapOut". The BlackOrWhite and BoomBox stinger arrays take their
		/// single entries from these two slots.
		/// </summary>
		public PhantomSample[] _samples_CelebrationStingers;

		/// <summary>
		/// Keys 1, 2 and 3. Each key is filled by its own GetPhantomSample call on the same name,
		/// "MJ3_Boombox_BeatIt_Plus1FG_Hita", so each key gives a sample of that one clip.
		/// </summary>
		public Dictionary<int, PhantomSample> _samples_PlusOneFreeGameLandingSoundsBeatIt;

		/// <summary>
		/// Same 1 to 3 keys as the dictionary above, each loaded from
		/// "MJ3_Boombox_BJ_Plus1FG_Hita".
		/// </summary>
		public Dictionary<int, PhantomSample> _samples_PlusOneFreeGameLandingSoundsBillieJean;

		/// <summary>
		/// Length 4 with index 0 unassigned, matching the 1 to 3 layout of _particles_BoomBoxMulti:
		/// 1 is the 2X sample, 2 the 3X and 3 the 5X.
		/// </summary>
		public PhantomSample[] _samples_BoomBoxMultipliers;

		/// <summary>
		/// One element, set from _samples_Celebrations[0] rather than loaded by name.
		/// _samples_BlackOrWhiteStingers likewise takes _samples_CelebrationStingers[0].
		/// </summary>
		public PhantomSample[] _samples_BlackOrWhiteBangups;

		public PhantomSample[] _samples_BlackOrWhiteStingers;

		/// <summary>
		/// One element, set from _samples_Celebrations[1]. _samples_BoomBoxStingers takes
		/// _samples_CelebrationStingers[1].
		/// </summary>
		public PhantomSample[] _samples_BoomBoxBangups;

		public PhantomSample[] _samples_BoomBoxStingers;

		/// <summary>
		/// Each single _sample_ field is loaded by GetPhantomSample with the name after the
		/// "_sample_" prefix, always with true as the second argument.
		/// </summary>
		public PhantomSample _sample_MJ3_BB_BeatIt_CreditStop;

		public PhantomSample _sample_MJ3_BB_BeatIt_CreditSync;

		public PhantomSample _sample_MJ3_BB_BeatIt_Loop;

		public PhantomSample _sample_MJ3_BB_BJ_CreditStop;

		public PhantomSample _sample_MJ3_BB_BJ_CreditSync;

		public PhantomSample _sample_MJ3_BB_BJ_Loop;

		public PhantomSample _sample_MJ3_BB_Mulitplier_2X;

		public PhantomSample _sample_MJ3_BB_Mulitplier_3X;

		public PhantomSample _sample_MJ3_BB_Mulitplier_5X;

		public PhantomSample _sample_MJ3_BG_ReelSpin;

		public PhantomSample _sample_MJ3_BG_Wild_WindUp_Middle;

		public PhantomSample _sample_MJ3_BonusPick_CrowdLoop;

		public PhantomSample _sample_MJ3_BonusPick_Touch_BoomBox;

		public PhantomSample _sample_MJ3_BonusPick_Touch_BOW_LMA;

		public PhantomSample _sample_MJ3_Boombox_BeatIt_Plus1FG_Shoot1;

		public PhantomSample _sample_MJ3_Boombox_BeatIt_Transition;

		public PhantomSample _sample_MJ3_Boombox_BJ_Plus1FG_Shoot1;

		public PhantomSample _sample_MJ3_Boombox_Wheel_Hit;

		public PhantomSample _sample_MJ3_BOW_Trans_Sparkle;

		public PhantomSample _sample_MJ3_BOW_Trans_Swoosh;

		public PhantomSample _sample_MJ3_FG_BOW_CreditStop;

		public PhantomSample _sample_MJ3_FG_BOW_CreditSync;

		public PhantomSample _sample_MJ3_FG_BOW_Loop;

		public PhantomSample _sample_MJ3_Intro;

		public PhantomSample _sample_MJ3_PickOutro_Muliplier;

		public PhantomSample _sample_MJ3_PreCog;

		public PhantomSample _sample_MJ3_Wheel_CreditAward;

		public PhantomSample _sample_MJ3_Wheel_CreditToBonusPick;

		public PhantomSample _sample_MJ3_Wheel_Hit_BOW;

		public PhantomSample _sample_MJ3_Wheel_Hit_Credits;

		public PhantomSample _sample_MJ3_Wheel_RiseLoop_01;

		public PhantomSample _sample_MJ3_Wheel_RiseLoop_02;

		public PhantomSample _sample_MJ3_Wheel_TouchToSpin;

		public PhantomSample _sample_MJ3_Wheel_TransIn;

		public PhantomSample _sample_MJ3_Wheel_WaitLoop;

		public PhantomSample _sample_MJ3_Wheel_WindUp;

		public PhantomSample _sample_MJ3_WildFeature_Loop;

		public PhantomSample _sample_MJ3_WildFeature_Reveal;

		public PhantomSample _sample_MJ3_WildFeature_TransIn;

		public PhantomSample _sample_MJ3_WildFeature_WildHit;

		public PhantomSample _sample_MJ3_Wild_Hit;

		public PhantomSample _sample_MJ3_Wild_Loop_Bad;

		/// <summary>
		/// Set from GetMathLoader in InitializeAssets, before any composition is loaded.
		/// </summary>
		public MathLoader mathLoader_Game;

		/// <summary>
		/// Parsed by the PaylineConfigData constructor from the text asset "MJ_Icon_Paylines" in
		/// InitializeAssets.
		/// </summary>
		public PaylineConfigData pPaylines;

		/// <summary>
		/// Only forwards the bundle and stage size to AssetMap, with true as the fourth argument.
		/// No asset is loaded here; every field above stays unset until InitializeAssets runs.
		/// </summary>
		public MichaelJacksonIconBlackOrWhiteAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Fills every field in the order the overview gives. Each lookup is by a fixed string, and
		/// what a missing name returns is up to the base lookup methods. The flag calls that follow
		/// a lookup act on whatever the field holds at that point.
		/// </summary>
		protected override void InitializeAssets()
		{
			// The base setup runs first, so anything AssetMap prepares is in place before the
			// first lookup below.
			base.InitializeAssets();
			// Coordinates come from the asset named "coords". Coords.GetRect(7) is read further
			// down when the clip rectangle is created.
			this.assetMapCoordLoader = this.GetCoordLoader("coords");
			this.pPaylines = new PaylineConfigData(this.GetTextAssetData("MJ_Icon_Paylines"));
			this.mathLoader_Game = this.GetMathLoader();
			// Both dictionaries are created empty here and then filled only by the loop below.
			this._aeComps_BaseSymbolAEComps = new Dictionary<int, AnimatingAEComposition>();
			this._aeComps_BaseSymbolAECompsForReels = new Dictionary<int, AnimatingAEComposition>();
			// Position in this array sets the integer key in both base symbol dictionaries.
			// Reordering, inserting or removing a name shifts the key that every later symbol
			// gets. For example, moving "BG_Sym_A" to the front would make key 0 give Sym_A
			// instead of Wild.
			string[] baseSymbolNames = new string[]
			{
				"BG_Sym_Wild",
				"BG_Sym_A",
				"BG_Sym_B",
				"BG_Sym_C",
				"BG_Sym_D",
				"BG_Sym_E",
				"BG_Sym_F",
				"BG_Sym_G",
				"BG_Sym_H",
				"BG_Sym_I",
				"BG_Sym_J",
				"BG_Sym_Bonus_Pay",
				"BB_Sym_Wild",
				"BG_Sym_Wild_Alt_Pay",
				"BG_Sym_Wild_Ext"
			};
			// The bound 15 is fixed rather than taken from baseSymbolNames.Length. Adding or
			// removing a name needs this bound changed to match, or entries are skipped or read
			// past the end with bounds checks off.
			for (int i = 0; i < 15; i++)
			{
				// Every name in the array is non-empty, so with the current list all 15 indices, 0
				// to 14, get an entry. An empty string in a slot would leave that key absent from
				// both dictionaries.
				if (baseSymbolNames[i] != string.Empty)
				{
					// Each dictionary gets the result of its own GetAeComposition plus Clone call.
					// The name is built by adding "_AECompData", so index 1 looks up
					// "BG_Sym_A_AECompData".
					this._aeComps_BaseSymbolAEComps[i] = this.GetAeComposition(baseSymbolNames[i] + "_AECompData").Clone();
					this._aeComps_BaseSymbolAECompsForReels[i] = this.GetAeComposition(baseSymbolNames[i] + "_AECompData").Clone();
					// Only the ForReels entry has SetEndFrame(0) applied. The entry stored at the
					// same key in _aeComps_BaseSymbolAEComps comes from a separate Clone call and
					// is left as returned.
					this._aeComps_BaseSymbolAECompsForReels[i].SetEndFrame(0);
				}
			}
			// Built the same way as the base symbol maps, but with keys offset by one, as the loop
			// comment explains.
			this._aeComps_BlackOrWhiteSymbolAEComps = new Dictionary<int, AnimatingAEComposition>();
			this._aeComps_BlackOrWhiteSymbolAECompsForReels = new Dictionary<int, AnimatingAEComposition>();
			string[] blackOrWhiteSymbolNames = new string[]
			{
				"BW_Sym_A",
				"BW_Sym_B",
				"BW_Sym_C",
				"BW_Sym_D",
				"BW_Sym_E",
				"BW_Sym_F"
			};
			// Runs 1 to Length so the keys start at 1, while blackOrWhiteSymbolNames is read at
			// j - 1. For example, key 1 maps to "BW_Sym_A" and key 6 maps to "BW_Sym_F".
			for (int j = 1; j <= blackOrWhiteSymbolNames.Length; j++)
			{
				this._aeComps_BlackOrWhiteSymbolAEComps[j] = this.GetAeComposition(blackOrWhiteSymbolNames[j - 1] + "_AECompData").Clone();
				this._aeComps_BlackOrWhiteSymbolAECompsForReels[j] = this.GetAeComposition(blackOrWhiteSymbolNames[j - 1] + "_AECompData").Clone();
				// Same rule as the base symbols: only the ForReels copy gets SetEndFrame(0), and
				// each map holds its own Clone result.
				this._aeComps_BlackOrWhiteSymbolAECompsForReels[j].SetEndFrame(0);
			}
			// These single compositions are stored as returned by GetAeComposition, without Clone.
			// This includes the BG_Sym and BW_Sym entries that the dictionaries above hold as
			// clones.
			this._aeComp_BB_Bkg_AECompData = this.GetAeComposition("BB_Bkg_AECompData");
			this._aeComp_BB_Mulit_FiveX_AECompData = this.GetAeComposition("BB_Mulit_FiveX_AECompData");
			this._aeComp_BB_Mulit_OneX_AECompData = this.GetAeComposition("BB_Mulit_OneX_AECompData");
			this._aeComp_BB_Mulit_ThreeX_AECompData = this.GetAeComposition("BB_Mulit_ThreeX_AECompData");
			this._aeComp_BB_Mulit_TwoX_AECompData = this.GetAeComposition("BB_Mulit_TwoX_AECompData");
			this._aeComp_BB_Multiplier_AECompData = this.GetAeComposition("BB_Multiplier_AECompData");
			this._aeComp_BB_ReelFrame_AECompData = this.GetAeComposition("BB_ReelFrame_AECompData");
			this._aeComp_BB_Speaker_AECompData = this.GetAeComposition("BB_Speaker_AECompData");
			this._aeComp_BB_Sym_PlusOne_AECompData = this.GetAeComposition("BB_Sym_PlusOne_AECompData");
			this._aeComp_BB_Sym_Wild_AECompData = this.GetAeComposition("BB_Sym_Wild_AECompData");
			this._aeComp_BG_Bkg_AECompData = this.GetAeComposition("BG_Bkg_AECompData");
			this._aeComp_BG_Bkg_Ext_AECompData = this.GetAeComposition("BG_Bkg_Ext_AECompData");
			this._aeComp_BG_Logo_AECompData = this.GetAeComposition("BG_Logo_AECompData");
			this._aeComp_BG_Meter_AECompData = this.GetAeComposition("BG_Meter_AECompData");
			this._aeComp_BG_ReelFrame_AECompData = this.GetAeComposition("BG_ReelFrame_AECompData");
			this._aeComp_BG_ReelFrame_Ext_AECompData = this.GetAeComposition("BG_ReelFrame_Ext_AECompData");
			this._aeComp_BG_Sym_A_AECompData = this.GetAeComposition("BG_Sym_A_AECompData");
			this._aeComp_BG_Sym_Bonus_Land_AECompData = this.GetAeComposition("BG_Sym_Bonus_Land_AECompData");
			this._aeComp_BG_Sym_Bonus_Pay_AECompData = this.GetAeComposition("BG_Sym_Bonus_Pay_AECompData");
			this._aeComp_BG_Sym_B_AECompData = this.GetAeComposition("BG_Sym_B_AECompData");
			this._aeComp_BG_Sym_C_AECompData = this.GetAeComposition("BG_Sym_C_AECompData");
			this._aeComp_BG_Sym_D_AECompData = this.GetAeComposition("BG_Sym_D_AECompData");
			this._aeComp_BG_Sym_E_AECompData = this.GetAeComposition("BG_Sym_E_AECompData");
			this._aeComp_BG_Sym_F_AECompData = this.GetAeComposition("BG_Sym_F_AECompData");
			this._aeComp_BG_Sym_G_AECompData = this.GetAeComposition("BG_Sym_G_AECompData");
			this._aeComp_BG_Sym_H_AECompData = this.GetAeComposition("BG_Sym_H_AECompData");
			this._aeComp_BG_Sym_I_AECompData = this.GetAeComposition("BG_Sym_I_AECompData");
			this._aeComp_BG_Sym_J_AECompData = this.GetAeComposition("BG_Sym_J_AECompData");
			this._aeComp_BG_Sym_WildClipped_AECompData = this.GetAeComposition("BG_Sym_WildClipped_AECompData");
			this._aeComp_BG_Sym_Wild_AECompData = this.GetAeComposition("BG_Sym_Wild_AECompData");
			this._aeComp_BG_Sym_Wild_Alt_Pay_AECompData = this.GetAeComposition("BG_Sym_Wild_Alt_Pay_AECompData");
			this._aeComp_BG_Sym_Wild_Ext_AECompData = this.GetAeComposition("BG_Sym_Wild_Ext_AECompData");
			this._aeComp_BW_Bkg_AECompData = this.GetAeComposition("BW_Bkg_AECompData");
			this._aeComp_BW_Sym_A_AECompData = this.GetAeComposition("BW_Sym_A_AECompData");
			this._aeComp_BW_Sym_B_AECompData = this.GetAeComposition("BW_Sym_B_AECompData");
			this._aeComp_BW_Sym_C_AECompData = this.GetAeComposition("BW_Sym_C_AECompData");
			this._aeComp_BW_Sym_D_AECompData = this.GetAeComposition("BW_Sym_D_AECompData");
			this._aeComp_BW_Sym_E_AECompData = this.GetAeComposition("BW_Sym_E_AECompData");
			this._aeComp_BW_Sym_F_AECompData = this.GetAeComposition("BW_Sym_F_AECompData");
			this._aeComp_BW_Wild_Enter_AECompData = this.GetAeComposition("BW_Wild_Enter_AECompData");
			this._aeComp_BW_Wild_Exit_AECompData = this.GetAeComposition("BW_Wild_Exit_AECompData");
			this._aeComp_BW_Wild_Retrigger_AECompData = this.GetAeComposition("BW_Wild_Retrigger_AECompData");
			this._aeComp_BW_Wild_Text_AECompData = this.GetAeComposition("BW_Wild_Text_AECompData");
			this._aeComp_Celebration_Enter_AECompData = this.GetAeComposition("Celebration_Enter_AECompData");
			this._aeComp_Celebration_Enter_Bkg_AECompData = this.GetAeComposition("Celebration_Enter_Bkg_AECompData");
			this._aeComp_Celebration_Exit_AECompData = this.GetAeComposition("Celebration_Exit_AECompData");
			this._aeComp_Celebration_Idle_AECompData = this.GetAeComposition("Celebration_Idle_AECompData");
			this._aeComp_Celebration_Idle_Bkg_AECompData = this.GetAeComposition("Celebration_Idle_Bkg_AECompData");
			this._aeComp_Celebration_WinText_BigWin_AECompData = this.GetAeComposition("Celebration_WinText_BigWin_AECompData");
			this._aeComp_Celebration_WinText_ColossalWin_AECompData = this.GetAeComposition("Celebration_WinText_ColossalWin_AECompData");
			this._aeComp_PickEm_ATTACH_Speaker_AECompData = this.GetAeComposition("PickEm_ATTACH_Speaker_AECompData");
			this._aeComp_PickEm_BB_AECompData = this.GetAeComposition("PickEm_BB_AECompData");
			this._aeComp_PickEm_Bonus_Text_AECompData = this.GetAeComposition("PickEm_Bonus_Text_AECompData");
			this._aeComp_PickEm_BW_AECompData = this.GetAeComposition("PickEm_BW_AECompData");
			this._aeComp_PickEm_Credit_Text_AECompData = this.GetAeComposition("PickEm_Credit_Text_AECompData");
			this._aeComp_PickEm_Meter_AECompData = this.GetAeComposition("PickEm_Meter_AECompData");
			this._aeComp_PickEm_Meter_YouWon_AECompData = this.GetAeComposition("PickEm_Meter_YouWon_AECompData");
			this._aeComp_PickEm_Record_AECompData = this.GetAeComposition("PickEm_Record_AECompData");
			this._aeComp_PickEm_Record_Flips_AECompData = this.GetAeComposition("PickEm_Record_Flips_AECompData");
			this._aeComp_PickEm_Record_Picks_AECompData = this.GetAeComposition("PickEm_Record_Picks_AECompData");
			this._aeComp_PickEm_Trans_In_AECompData = this.GetAeComposition("PickEm_Trans_In_AECompData");
			this._aeComp_PickEm_Wheel_AECompData = this.GetAeComposition("PickEm_Wheel_AECompData");
			this._aeComp_PickEm_Wheel_Center_Idle_AECompData = this.GetAeComposition("PickEm_Wheel_Center_Idle_AECompData");
			this._aeComp_PickEm_Wheel_Center_Text_AECompData = this.GetAeComposition("PickEm_Wheel_Center_Text_AECompData");
			this._aeComp_PickEm_Wheel_Intro_EFX_AECompData = this.GetAeComposition("PickEm_Wheel_Intro_EFX_AECompData");
			this._aeComp_PickEm_Wheel_Trans_FG_AECompData = this.GetAeComposition("PickEm_Wheel_Trans_FG_AECompData");
			this._aeComp_PickEm_Wheel_Win_Credit_AECompData = this.GetAeComposition("PickEm_Wheel_Win_Credit_AECompData");
			this._aeComp_PickEm_Wheel_Win_FG_AECompData = this.GetAeComposition("PickEm_Wheel_Win_FG_AECompData");
			this._aeComp_Transition_Wipe_AECompData = this.GetAeComposition("Transition_Wipe_AECompData");
			// Flag setup has to follow the lookups above, since each call is made on the object
			// the field holds. Most compositions get
			// SetAttachedLayersToAnimateSimultaneously(true). A few looping ones, such as
			// BB_Speaker, the two Celebration_WinText compositions and the wheel center ones, get
			// SetLoopFlag(true, -1f) instead or as well.
			this._aeComp_BB_Sym_PlusOne_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_BG_Logo_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_BG_Sym_Bonus_Land_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// BB_Speaker gets only the loop flag, not SetAttachedLayersToAnimateSimultaneously.
			this._aeComp_BB_Speaker_AECompData.SetLoopFlag(true, -1f);
			this._aeComp_BG_Bkg_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_BG_Bkg_Ext_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_BW_Bkg_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_BW_Wild_Enter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_BW_Wild_Exit_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_BW_Wild_Retrigger_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_BW_Wild_Text_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_Celebration_WinText_BigWin_AECompData.SetLoopFlag(true, -1f);
			this._aeComp_Celebration_WinText_ColossalWin_AECompData.SetLoopFlag(true, -1f);
			this._aeComp_BG_Sym_WildClipped_AECompData = this.GetAeComposition("BG_Sym_WildClipped_AECompData");
			// The clip rectangle comes from Coords.GetRect(7) and is made on the composition
			// fetched on the line just above, which is the object the field holds from here on.
			this._aeComp_BG_Sym_WildClipped_AECompData.CreateRelativeClipRect(this.Coords.GetRect(7));
			// The remaining flag calls mix the two kinds again. PickEm_Wheel_Center_Idle gets both
			// SetAttachedLayersToAnimateSimultaneously and SetLoopFlag, while
			// PickEm_Wheel_Center_Text gets only the loop flag.
			this._aeComp_Celebration_Enter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_PickEm_Wheel_Center_Idle_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_PickEm_Wheel_Center_Idle_AECompData.SetLoopFlag(true, -1f);
			this._aeComp_PickEm_Wheel_Center_Text_AECompData.SetLoopFlag(true, -1f);
			this._aeComp_PickEm_Wheel_Intro_EFX_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_PickEm_Trans_In_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_PickEm_Wheel_Trans_FG_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_PickEm_Wheel_Win_Credit_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_PickEm_Wheel_Win_FG_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_PickEm_Meter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_PickEm_Record_Picks_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// Particle systems are loaded by their bare names, with no "_AECompData" suffix.
			// bKillOnStop and SetLoopFlag are set further down, once every system is loaded.
			this._particle_ATTACH_BB_Sym_Wild = this.GetParticleSystem("ATTACH_BB_Sym_Wild");
			this._particle_ATTACH_Celebration_EnterBehindStatue = this.GetParticleSystem("ATTACH_Celebration_EnterBehindStatue");
			this._particle_ATTACH_Celebration_EnterYellowTrail01 = this.GetParticleSystem("ATTACH_Celebration_EnterYellowTrail01");
			this._particle_ATTACH_Celebration_EnterYellowTrail02 = this.GetParticleSystem("ATTACH_Celebration_EnterYellowTrail02");
			this._particle_ATTACH_Celebration_EnterYellowTrail03 = this.GetParticleSystem("ATTACH_Celebration_EnterYellowTrail03");
			this._particle_ATTACH_PickEm_Trans_In01 = this.GetParticleSystem("ATTACH_PickEm_Trans_In01");
			this._particle_ATTACH_PickEm_Trans_In02 = this.GetParticleSystem("ATTACH_PickEm_Trans_In02");
			this._particle_ATTACH_Sym_Bonus_Land = this.GetParticleSystem("ATTACH_Sym_Bonus_Land");
			this._particle_ATTACH_Sym_Bonus_Pay = this.GetParticleSystem("ATTACH_Sym_Bonus_Pay");
			this._particle_BB_BkgDisco = this.GetParticleSystem("BB_BkgDisco");
			this._particle_BB_BkgSpeakers = this.GetParticleSystem("BB_BkgSpeakers");
			this._particle_BB_Multi = this.GetParticleSystem("BB_Multi");
			this._particle_BB_Multi_Bubbles = this.GetParticleSystem("BB_Multi_Bubbles");
			this._particle_BB_Multi_FiveX = this.GetParticleSystem("BB_Multi_FiveX");
			this._particle_BB_Multi_FiveX_Impact = this.GetParticleSystem("BB_Multi_FiveX_Impact");
			this._particle_BB_Multi_FiveX_Spatter = this.GetParticleSystem("BB_Multi_FiveX_Spatter");
			this._particle_BB_Multi_FiveX_Trail = this.GetParticleSystem("BB_Multi_FiveX_Trail");
			this._particle_BB_Multi_OneX_Exit = this.GetParticleSystem("BB_Multi_OneX_Exit");
			this._particle_BB_Multi_ThreeX = this.GetParticleSystem("BB_Multi_ThreeX");
			this._particle_BB_Multi_ThreeX_Exit = this.GetParticleSystem("BB_Multi_ThreeX_Exit");
			this._particle_BB_Multi_ThreeX_Impact = this.GetParticleSystem("BB_Multi_ThreeX_Impact");
			this._particle_BB_Multi_ThreeX_Spatter = this.GetParticleSystem("BB_Multi_ThreeX_Spatter");
			this._particle_BB_Multi_ThreeX_Trail = this.GetParticleSystem("BB_Multi_ThreeX_Trail");
			this._particle_BB_Multi_TwoX = this.GetParticleSystem("BB_Multi_TwoX");
			this._particle_BB_Multi_TwoX_Exit = this.GetParticleSystem("BB_Multi_TwoX_Exit");
			this._particle_BB_Multi_TwoX_Impact = this.GetParticleSystem("BB_Multi_TwoX_Impact");
			this._particle_BB_Multi_TwoX_Spatter = this.GetParticleSystem("BB_Multi_TwoX_Spatter");
			this._particle_BB_Multi_TwoX_Trail = this.GetParticleSystem("BB_Multi_TwoX_Trail");
			this._particle_BB_Sym_PlusOne = this.GetParticleSystem("BB_Sym_PlusOne");
			this._particle_BB_Sym_PlusOne_Land = this.GetParticleSystem("BB_Sym_PlusOne_Land");
			this._particle_BB_Sym_PlusOne_Trail = this.GetParticleSystem("BB_Sym_PlusOne_Trail");
			this._particle_BG_BKG_Ambient = this.GetParticleSystem("BG_BKG_Ambient");
			this._particle_BG_BKG_EXT_Ambient = this.GetParticleSystem("BG_BKG_EXT_Ambient");
			this._particle_BG_Burst = this.GetParticleSystem("BG_Burst");
			this._particle_BG_Logo = this.GetParticleSystem("BG_Logo");
			this._particle_BG_Precog_Movie = this.GetParticleSystem("BG_Precog_Movie");
			this._particle_BG_Reel_Anticipation = this.GetParticleSystem("BG_Reel_Anticipation");
			this._particle_BG_Sym_A_Mid = this.GetParticleSystem("BG_Sym_A_Mid");
			this._particle_BG_Sym_B_Mid = this.GetParticleSystem("BG_Sym_B_Mid");
			this._particle_BG_Sym_C_Mid = this.GetParticleSystem("BG_Sym_C_Mid");
			this._particle_BG_Sym_D = this.GetParticleSystem("BG_Sym_D");
			this._particle_BG_Sym_D_AboveSparkles = this.GetParticleSystem("BG_Sym_D_AboveSparkles");
			this._particle_BG_Sym_E = this.GetParticleSystem("BG_Sym_E");
			this._particle_BG_Sym_F = this.GetParticleSystem("BG_Sym_F");
			this._particle_BG_Sym_Front = this.GetParticleSystem("BG_Sym_Front");
			this._particle_BG_Sym_Wild = this.GetParticleSystem("BG_Sym_Wild");
			this._particle_BG_Wild_Bad_2x2 = this.GetParticleSystem("BG_Wild_Bad_2x2");
			this._particle_BG_Wild_Bad_2x3 = this.GetParticleSystem("BG_Wild_Bad_2x3");
			this._particle_BG_Wild_Bad_2x4 = this.GetParticleSystem("BG_Wild_Bad_2x4");
			this._particle_BG_Wild_Bad_3x2 = this.GetParticleSystem("BG_Wild_Bad_3x2");
			this._particle_BG_Wild_Bad_3x3 = this.GetParticleSystem("BG_Wild_Bad_3x3");
			this._particle_BG_Wild_EQ = this.GetParticleSystem("BG_Wild_EQ");
			this._particle_BG_Wild_EQ_Pink_Reveal = this.GetParticleSystem("BG_Wild_EQ_Pink_Reveal");
			this._particle_BG_Wild_EQ_Red_Reveal = this.GetParticleSystem("BG_Wild_EQ_Red_Reveal");
			this._particle_BG_Wild_Trans_In_Symbol = this.GetParticleSystem("BG_Wild_Trans_In_Symbol");
			this._particle_BG_Wild_Trans_In_Trail = this.GetParticleSystem("BG_Wild_Trans_In_Trail");
			this._particle_BW_Bkg_Clouds = this.GetParticleSystem("BW_Bkg_Clouds");
			this._particle_BW_Bkg_Overlay = this.GetParticleSystem("BW_Bkg_Overlay");
			this._particle_BW_Sym_D_E_F = this.GetParticleSystem("BW_Sym_D_E_F");
			this._particle_BW_Wild_Enter = this.GetParticleSystem("BW_Wild_Enter");
			this._particle_BW_Wild_Exit = this.GetParticleSystem("BW_Wild_Exit");
			this._particle_BW_Wild_Text = this.GetParticleSystem("BW_Wild_Text");
			this._particle_Celebration_EnterTop = this.GetParticleSystem("Celebration_EnterTop");
			this._particle_Celebration_Exit = this.GetParticleSystem("Celebration_Exit");
			this._particle_Celebration_Idle = this.GetParticleSystem("Celebration_Idle");
			this._particle_Meter_Sparkle = this.GetParticleSystem("Meter_Sparkle");
			this._particle_MJ_BigWin_Coins = this.GetParticleSystem("MJ_BigWin_Coins");
			this._particle_MJ_BigWin_Gems = this.GetParticleSystem("MJ_BigWin_Gems");
			this._particle_Pickem_Bonus_Text = this.GetParticleSystem("Pickem_Bonus_Text");
			this._particle_Pickem_Credit_Text = this.GetParticleSystem("Pickem_Credit_Text");
			this._particle_PickEm_GoldBurst = this.GetParticleSystem("PickEm_GoldBurst");
			this._particle_PickEm_PinkBurst_Mini = this.GetParticleSystem("PickEm_PinkBurst_Mini");
			this._particle_PickEm_Record_Picks = this.GetParticleSystem("PickEm_Record_Picks");
			this._particle_PickEm_Wheel_Trans_FG = this.GetParticleSystem("PickEm_Wheel_Trans_FG");
			this._particle_Sym_Bonus_LandTop = this.GetParticleSystem("Sym_Bonus_LandTop");
			this._particle_Sym_Bonus_PayTop = this.GetParticleSystem("Sym_Bonus_PayTop");
			this._particle_Transition_Wipe = this.GetParticleSystem("Transition_Wipe");
			this._particle_Wheel_Intro = this.GetParticleSystem("Wheel_Intro");
			this._particle_Wheel_Intro_Trail = this.GetParticleSystem("Wheel_Intro_Trail");
			this._particle_Wheel_Win_Trail = this.GetParticleSystem("Wheel_Win_Trail");
			this._particle_Wheel_Win_Trail_FG = this.GetParticleSystem("Wheel_Win_Trail_FG");
			this._particle_Wheel_Win_Wedge_Credits = this.GetParticleSystem("Wheel_Win_Wedge_Credits");
			this._particle_Wheel_Win_Wedge_FG = this.GetParticleSystem("Wheel_Win_Wedge_FG");
			// The BoomBox arrays below make their own GetParticleSystem calls rather than reading
			// the single _particle_BB_Multi_* fields loaded above. Flags set on an array entry are
			// therefore set on that lookup's result.
			this._particles_BoomBoxMulti = new PhantomParticleSystem[4];
			this._particles_BoomBoxMulti[1] = this.GetParticleSystem("BB_Multi_TwoX");
			this._particles_BoomBoxMulti[2] = this.GetParticleSystem("BB_Multi_ThreeX");
			this._particles_BoomBoxMulti[3] = this.GetParticleSystem("BB_Multi_FiveX");
			// Each trail entry gets bKillOnStop right after it is stored. The single
			// _particle_BB_Multi_*_Trail fields loaded above get no such flag in the list further
			// down.
			this._particles_BoomBoxTrails = new PhantomParticleSystem[4];
			this._particles_BoomBoxTrails[1] = this.GetParticleSystem("BB_Multi_TwoX_Trail");
			this._particles_BoomBoxTrails[1].bKillOnStop = true;
			this._particles_BoomBoxTrails[2] = this.GetParticleSystem("BB_Multi_ThreeX_Trail");
			this._particles_BoomBoxTrails[2].bKillOnStop = true;
			this._particles_BoomBoxTrails[3] = this.GetParticleSystem("BB_Multi_FiveX_Trail");
			this._particles_BoomBoxTrails[3].bKillOnStop = true;
			// Spatters and impacts keep the same layout as _particles_BoomBoxMulti, index 0 empty
			// and TwoX, ThreeX and FiveX at 1, 2 and 3, and get no extra flags.
			this._particles_BoomBoxSpatters = new PhantomParticleSystem[4];
			this._particles_BoomBoxSpatters[1] = this.GetParticleSystem("BB_Multi_TwoX_Spatter");
			this._particles_BoomBoxSpatters[2] = this.GetParticleSystem("BB_Multi_ThreeX_Spatter");
			this._particles_BoomBoxSpatters[3] = this.GetParticleSystem("BB_Multi_FiveX_Spatter");
			this._particles_BoomBoxImpacts = new PhantomParticleSystem[4];
			this._particles_BoomBoxImpacts[1] = this.GetParticleSystem("BB_Multi_TwoX_Impact");
			this._particles_BoomBoxImpacts[2] = this.GetParticleSystem("BB_Multi_ThreeX_Impact");
			this._particles_BoomBoxImpacts[3] = this.GetParticleSystem("BB_Multi_FiveX_Impact");
			// Filled from index 0 instead of 1, as described at the field.
			this._particles_BoomBoxMultiExit = new PhantomParticleSystem[4];
			this._particles_BoomBoxMultiExit[0] = this.GetParticleSystem("BB_Multi_OneX_Exit");
			this._particles_BoomBoxMultiExit[1] = this.GetParticleSystem("BB_Multi_TwoX_Exit");
			this._particles_BoomBoxMultiExit[2] = this.GetParticleSystem("BB_Multi_ThreeX_Exit");
			// bKillOnStop is set to true on sixteen single systems here. Every other single system
			// keeps whatever value GetParticleSystem gave it.
			this._particle_ATTACH_Celebration_EnterBehindStatue.bKillOnStop = true;
			this._particle_ATTACH_PickEm_Trans_In01.bKillOnStop = true;
			this._particle_ATTACH_PickEm_Trans_In02.bKillOnStop = true;
			this._particle_BG_BKG_EXT_Ambient.bKillOnStop = true;
			this._particle_BG_Reel_Anticipation.bKillOnStop = true;
			this._particle_Meter_Sparkle.bKillOnStop = true;
			this._particle_BB_BkgDisco.bKillOnStop = true;
			this._particle_BW_Bkg_Clouds.bKillOnStop = true;
			this._particle_BW_Bkg_Overlay.bKillOnStop = true;
			this._particle_Wheel_Win_Trail.bKillOnStop = true;
			this._particle_Wheel_Win_Trail_FG.bKillOnStop = true;
			this._particle_Wheel_Intro.bKillOnStop = true;
			this._particle_Wheel_Intro_Trail.bKillOnStop = true;
			this._particle_BG_Sym_D_AboveSparkles.bKillOnStop = true;
			this._particle_BG_Sym_Front.bKillOnStop = true;
			this._particle_BG_Wild_Trans_In_Trail.bKillOnStop = true;
			// Only these three particle systems get SetLoopFlag(true). It takes a single argument
			// here, unlike the composition version, which also takes -1f.
			this._particle_Celebration_Idle.SetLoopFlag(true);
			this._particle_Wheel_Win_Wedge_Credits.SetLoopFlag(true);
			this._particle_Wheel_Win_Wedge_FG.SetLoopFlag(true);
			// Not every texture field is loaded here; the LeaveMeAlone fields keep their default
			// value after this method.
			this._texture_WheelPointer = this.GetPhantomTextureFromJSON("Wheel_Pointer");
			this._texture_BoomBoxScrubber = this.GetPhantomTextureFromJSON("BB_Scrub");
			this._texture_BoomBoxScrubBar = this.GetPhantomTextureFromJSON("BB_ScrubBar");
			this._texture_EqualizerTop = this.GetPhantomTextureFromJSON("BG_Wild_EQ_Top");
			this._texture_EqualizerBot = this.GetPhantomTextureFromJSON("BG_Wild_EQ_Bot");
			// The field name and JSON name give the sizes in opposite order; see the field
			// comments.
			this._texture_BadWild_ThreeCrossTwo = this.GetPhantomTextureFromJSON("BadWild_3x2");
			this._texture_BadWild_TwoCrossThree = this.GetPhantomTextureFromJSON("BadWild_2x3");
			this._texture_BadWild_ThreeCrossThree = this.GetPhantomTextureFromJSON("BadWild_3x3");
			this._texture_BadWild_FourCrossTwo = this.GetPhantomTextureFromJSON("BadWild_4x2");
			this._texture_Multiplier_2X = this.GetPhantomTextureFromJSON("PickEm_Mult_2x");
			this._texture_Multiplier_3X = this.GetPhantomTextureFromJSON("PickEm_Mult_3x");
			this._texture_Multiplier_4X = this.GetPhantomTextureFromJSON("PickEm_Mult_4x");
			this._texture_Multiplier_5X = this.GetPhantomTextureFromJSON("PickEm_Mult_5x");
			// The three fonts share "Font1" and differ only in prefix, so a change to that source
			// affects all three.
			this._font_Dot_Font = this.GetPhantomFont("Font1", "dot_font_");
			this._font_CreditsMeter = this.GetPhantomFont("Font1", "PickEm_Font_");
			this._font_BB = this.GetPhantomFont("Font1", "BB_Font_");
			// Single samples are loaded first, so the arrays built later can reuse them by index.
			// The MJ3_BB_Mulitplier_* fields here and the _samples_BoomBoxMultipliers entries
			// below come from separate GetPhantomSample calls on the same names.
			this._sample_MJ3_BB_BeatIt_CreditStop = this.GetPhantomSample("MJ3_BB_BeatIt_CreditStop", true);
			this._sample_MJ3_BB_BeatIt_CreditSync = this.GetPhantomSample("MJ3_BB_BeatIt_CreditSync", true);
			this._sample_MJ3_BB_BeatIt_Loop = this.GetPhantomSample("MJ3_BB_BeatIt_Loop", true);
			this._sample_MJ3_BB_BJ_CreditStop = this.GetPhantomSample("MJ3_BB_BJ_CreditStop", true);
			this._sample_MJ3_BB_BJ_CreditSync = this.GetPhantomSample("MJ3_BB_BJ_CreditSync", true);
			this._sample_MJ3_BB_BJ_Loop = this.GetPhantomSample("MJ3_BB_BJ_Loop", true);
			this._sample_MJ3_BB_Mulitplier_2X = this.GetPhantomSample("MJ3_BB_Mulitplier_2X", true);
			this._sample_MJ3_BB_Mulitplier_3X = this.GetPhantomSample("MJ3_BB_Mulitplier_3X", true);
			this._sample_MJ3_BB_Mulitplier_5X = this.GetPhantomSample("MJ3_BB_Mulitplier_5X", true);
			this._sample_MJ3_BG_ReelSpin = this.GetPhantomSample("MJ3_BG_ReelSpin", true);
			this._sample_MJ3_BG_Wild_WindUp_Middle = this.GetPhantomSample("MJ3_BG_Wild_WindUp_Middle", true);
			this._sample_MJ3_BonusPick_CrowdLoop = this.GetPhantomSample("MJ3_BonusPick_CrowdLoop", true);
			this._sample_MJ3_BonusPick_Touch_BoomBox = this.GetPhantomSample("MJ3_BonusPick_Touch_BoomBox", true);
			this._sample_MJ3_BonusPick_Touch_BOW_LMA = this.GetPhantomSample("MJ3_BonusPick_Touch_BOW_LMA", true);
			this._sample_MJ3_Boombox_BeatIt_Plus1FG_Shoot1 = this.GetPhantomSample("MJ3_Boombox_BeatIt_Plus1FG_Shoot1", true);
			this._sample_MJ3_Boombox_BeatIt_Transition = this.GetPhantomSample("MJ3_Boombox_BeatIt_Transition", true);
			this._sample_MJ3_Boombox_BJ_Plus1FG_Shoot1 = this.GetPhantomSample("MJ3_Boombox_BJ_Plus1FG_Shoot1", true);
			this._sample_MJ3_Boombox_Wheel_Hit = this.GetPhantomSample("MJ3_Boombox_Wheel_Hit", true);
			this._sample_MJ3_BOW_Trans_Sparkle = this.GetPhantomSample("MJ3_BOW_Trans_Sparkle", true);
			this._sample_MJ3_BOW_Trans_Swoosh = this.GetPhantomSample("MJ3_BOW_Trans_Swoosh", true);
			this._sample_MJ3_FG_BOW_CreditStop = this.GetPhantomSample("MJ3_FG_BOW_CreditStop", true);
			this._sample_MJ3_FG_BOW_CreditSync = this.GetPhantomSample("MJ3_FG_BOW_CreditSync", true);
			this._sample_MJ3_FG_BOW_Loop = this.GetPhantomSample("MJ3_FG_BOW_Loop", true);
			this._sample_MJ3_Intro = this.GetPhantomSample("MJ3_Intro", true);
			this._sample_MJ3_PickOutro_Muliplier = this.GetPhantomSample("MJ3_PickOutro_Muliplier", true);
			this._sample_MJ3_PreCog = this.GetPhantomSample("MJ3_PreCog", true);
			this._sample_MJ3_Wheel_CreditAward = this.GetPhantomSample("MJ3_Wheel_CreditAward", true);
			this._sample_MJ3_Wheel_CreditToBonusPick = this.GetPhantomSample("MJ3_Wheel_CreditToBonusPick", true);
			this._sample_MJ3_Wheel_Hit_BOW = this.GetPhantomSample("MJ3_Wheel_Hit_BOW", true);
			this._sample_MJ3_Wheel_Hit_Credits = this.GetPhantomSample("MJ3_Wheel_Hit_Credits", true);
			this._sample_MJ3_Wheel_RiseLoop_01 = this.GetPhantomSample("MJ3_Wheel_RiseLoop_01", true);
			this._sample_MJ3_Wheel_RiseLoop_02 = this.GetPhantomSample("MJ3_Wheel_RiseLoop_02", true);
			this._sample_MJ3_Wheel_TouchToSpin = this.GetPhantomSample("MJ3_Wheel_TouchToSpin", true);
			this._sample_MJ3_Wheel_TransIn = this.GetPhantomSample("MJ3_Wheel_TransIn", true);
			this._sample_MJ3_Wheel_WaitLoop = this.GetPhantomSample("MJ3_Wheel_WaitLoop", true);
			this._sample_MJ3_Wheel_WindUp = this.GetPhantomSample("MJ3_Wheel_WindUp", true);
			this._sample_MJ3_WildFeature_Loop = this.GetPhantomSample("MJ3_WildFeature_Loop", true);
			this._sample_MJ3_WildFeature_Reveal = this.GetPhantomSample("MJ3_WildFeature_Reveal", true);
			this._sample_MJ3_WildFeature_TransIn = this.GetPhantomSample("MJ3_WildFeature_TransIn", true);
			this._sample_MJ3_WildFeature_WildHit = this.GetPhantomSample("MJ3_WildFeature_WildHit", true);
			this._sample_MJ3_Wild_Hit = this.GetPhantomSample("MJ3_Wild_Hit", true);
			this._sample_MJ3_Wild_Loop_Bad = this.GetPhantomSample("MJ3_Wild_Loop_Bad", true);
			// With tags on, names get a 1-based number appended: this loads "Surround_ReelStop_1"
			// to "Surround_ReelStop_5" into indices 0 to 4.
			this._samples_Reel_Stops = this.CreatePhantomSamples("Surround_ReelStop_", 5, true);
			this._samples_Bonus_Triggers = this.CreatePhantomSamples("MJ3_BG_Ant", 3, true);
			// With tags off, the helper loads the name exactly as given into index 0, so count
			// must be at least 1 here. Every untagged call in this method passes 1.
			this._samples_BaseBangups = this.CreatePhantomSamples("MJ3_BG_CreditSync", 1, false);
			this._samples_BaseEqualizerBangups = this.CreatePhantomSamples("MJ3_WildFeature_CreditSync", 1, false);
			this._samples_BaseBadWildBangups = this.CreatePhantomSamples("MJ3_Wild_Loop_Bad_CreditSync", 1, false);
			this._samples_BaseStingers = this.CreatePhantomSamples("MJ3_BG_CreditStop", 1, false);
			this._samples_BaseEqualizerStingers = this.CreatePhantomSamples("MJ3_WildFeature_CreditStop", 1, false);
			// The BadWild stinger name, "MJ3_Bad_Snapout", doesn't follow the "CreditStop" pattern
			// of the other two stinger names.
			this._samples_BaseBadWildStingers = this.CreatePhantomSamples("MJ3_Bad_Snapout", 1, false);
			// Index 0 holds the BOW clip and index 1 the BeatIt clip. The four single-entry arrays
			// below depend on that order.
			this._samples_Celebrations = new PhantomSample[2];
			this._samples_Celebrations[0] = this.GetPhantomSample("MJ3_FG_BOW_BonusRack_High", true);
			this._samples_Celebrations[1] = this.GetPhantomSample("MJ3_FG_BeatIt_BonusRack_High", true);
			this._samples_CelebrationStingers = new PhantomSample[2];
			this._samples_CelebrationStingers[0] = this.GetPhantomSample("MJ3_FG_BOW_Outro_SnapOut", true);
			this._samples_CelebrationStingers[1] = this.GetPhantomSample("MJ3_FG_BeatIt_Outro_SnapOut", true);
			// These four arrays must stay after the lines that fill _samples_Celebrations and
			// _samples_CelebrationStingers, since they read from them and would otherwise pick up
			// unfilled slots.
			this._samples_BlackOrWhiteBangups = new PhantomSample[1];
			// Copies slot 0 of _samples_Celebrations, the BOW entry, rather than making a new
			// GetPhantomSample call.
			this._samples_BlackOrWhiteBangups[0] = this._samples_Celebrations[0];
			this._samples_BlackOrWhiteStingers = new PhantomSample[1];
			this._samples_BlackOrWhiteStingers[0] = this._samples_CelebrationStingers[0];
			// The BoomBox arrays take slot 1, the BeatIt entries, of the celebration arrays.
			this._samples_BoomBoxBangups = new PhantomSample[1];
			this._samples_BoomBoxBangups[0] = this._samples_Celebrations[1];
			this._samples_BoomBoxStingers = new PhantomSample[1];
			this._samples_BoomBoxStingers[0] = this._samples_CelebrationStingers[1];
			// Both landing-sound dictionaries start empty, and only keys 1 to 3 are added by the
			// loop below.
			this._samples_PlusOneFreeGameLandingSoundsBeatIt = new Dictionary<int, PhantomSample>();
			this._samples_PlusOneFreeGameLandingSoundsBillieJean = new Dictionary<int, PhantomSample>();
			// The loop runs k = 1, 2, 3, so a lookup with key 0 or 4 finds no entry in either
			// dictionary.
			for (int k = 1; k <= 3; k++)
			{
				// The name has no k in it, so each key gets its own GetPhantomSample result for
				// the same "MJ3_Boombox_BeatIt_Plus1FG_Hita" clip. The Billie Jean dictionary
				// follows the same pattern with "MJ3_Boombox_BJ_Plus1FG_Hita".
				this._samples_PlusOneFreeGameLandingSoundsBeatIt[k] = this.GetPhantomSample("MJ3_Boombox_BeatIt_Plus1FG_Hita", true);
				this._samples_PlusOneFreeGameLandingSoundsBillieJean[k] = this.GetPhantomSample("MJ3_Boombox_BJ_Plus1FG_Hita", true);
			}
			// Index 0 stays unassigned, so indices 1 to 3 match the TwoX, ThreeX and FiveX
			// particle arrays. Note that the third entry is the 5X sample, not a 4X one.
			this._samples_BoomBoxMultipliers = new PhantomSample[4];
			this._samples_BoomBoxMultipliers[1] = this.GetPhantomSample("MJ3_BB_Mulitplier_2X", true);
			this._samples_BoomBoxMultipliers[2] = this.GetPhantomSample("MJ3_BB_Mulitplier_3X", true);
			this._samples_BoomBoxMultipliers[3] = this.GetPhantomSample("MJ3_BB_Mulitplier_5X", true);
		}

		/// <summary>
		/// Returns an array of exactly count slots. With doesSampleNameHaveTags true, every slot is
		/// loaded from tag plus a 1-based number. With it false, only slot 0 is loaded, from tag as
		/// given. The second argument to GetPhantomSample is true in both branches.
		/// </summary>
		private PhantomSample[] CreatePhantomSamples(string tag, int count, bool doesSampleNameHaveTags)
		{
			// The array length is count in both branches. With a count of 0 and tags on, the loop
			// never runs and an empty array is returned.
			PhantomSample[] samples = new PhantomSample[count];
			// The counter also serves as the index for the untagged branch, where it stays 0.
			int i = 0;
			// The flag chooses between numbered names and a single bare name. It doesn't change
			// how each sample is loaded.
			if (doesSampleNameHaveTags)
			{
				// Loads each sample in index order, so slot i always holds the name ending in i +
				// 1.
				while (i < count)
				{
					// The suffix is i + 1, so a tag of "X" with count 3 loads "X1", "X2" and
					// "X3".
					samples[i] = this.GetPhantomSample(tag + (i + 1).ToString(), true);
					i++;
				}
			}
			else
			{
				// Only slot 0 is filled, with tag unchanged. For a count above 1 the other slots
				// stay null, and this branch needs a count of at least 1 to have a slot 0 to
				// write.
				samples[i] = this.GetPhantomSample(tag, true);
			}
			// The caller gets the array as is, with any slot left unfilled still null.
			return samples;
		}
	}
}
