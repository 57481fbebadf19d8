/*
 * Loads the game's symbol tile maps, After Effects compositions, particle systems, fonts, sounds,
 * coordinates, math and payline data from an asset bundle by name, and builds ready-to-draw
 * sprites from them. InitializeAssets fills the fields; the CreateSprite methods then read those
 * fields, so they depend on it having run. Several builders plug a fresh particle sprite into
 * layer 0 of a composition and wrap that composition in a sprite placed at the midpoint of
 * coordinate 30. The wild reel particles are kept as two pools of five clones indexed by reel, and
 * ClearInstanceReferences unloads those clones.
 */
using System;
using UnityEngine;
using Phantom;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BlazingPeppers
{
    public partial class BlazingPeppersAssetMap : AssetMap
    {
        // init arrays
        public AnimatingTileMap[][]		animTileMaps_Symbols						= new AnimatingTileMap[2][]; //first index is main[0] or free[1]
        /// <summary>
        /// Sized for seven help pages; InitializeAssets loads one composition per slot, so changing
        /// this length changes which Help_Page names are requested from the bundle.
        /// </summary>
        public AnimatingAEComposition[]	aeComps_Help_Page_AECompData				= new AnimatingAEComposition[7];
        /// <summary>
        /// Both fonts come from the same "Fonts1" source and are told apart only by the name prefix
        /// passed in InitializeAssets.
        /// </summary>
        public PhantomFont					font_Tally;
        public PhantomFont					font_Progressive;
        public AnimatingAEComposition		aeComp_BG_Background_AECompData;
        public AnimatingAEComposition		aeComp_BG_ProgressiveJackpotWinner_AECompData;
        public AnimatingAEComposition		aeComp_BG_Sym_A_AECompData;
        public AnimatingAEComposition		aeComp_BG_Sym_BONUS_AECompData;
        public AnimatingAEComposition		aeComp_BG_Sym_WILD_AECompData;
        public AnimatingAEComposition		aeComp_FG_Background_AECompData;
        public AnimatingAEComposition		aeComp_FG_MeterBullseye_AECompData;
        public AnimatingAEComposition		aeComp_FG_Meter_Locked_AECompData;
        public AnimatingAEComposition		aeComp_FG_PressSpinToStart_AECompData;
        public AnimatingAEComposition		aeComp_FG_Sym_BONUS_AECompData;
        public AnimatingAEComposition		aeComp_FG_Tally_AECompData;
        public AnimatingAEComposition		aeComp_FG_Transition_Intro_AECompData;
        public AnimatingAEComposition		aeComp_FG_WildReel_Idle_AECompData;
        public AnimatingAEComposition		aeComp_FG_WildReel_Intro_AECompData;
        public AnimatingAEComposition		aeComp_Infotext_5ofaKind_AECompData;
        /// <summary>
        /// The ATTACH_ systems are not drawn directly by the builders: four are inserted into layer
        /// 0 of a composition, and the two Sym_Wild ones serve as templates for the per-reel pools.
        /// </summary>
        public PhantomParticleSystem		particle_ATTACH_5ofaKindEFX;
        public PhantomParticleSystem		particle_ATTACH_FG_PressPlay;
        public PhantomParticleSystem		particle_ATTACH_ProgressiveJackpotWinner;
        public PhantomParticleSystem		particle_ATTACH_Sym_WildA;
        public PhantomParticleSystem		particle_ATTACH_Sym_WildB;
        public PhantomParticleSystem		particle_ATTACH_Trans_Intro;
        public PhantomParticleSystem		particle_BG_Jackpot_Major;
        public PhantomParticleSystem		particle_BG_Jackpot_Minor;
        public PhantomParticleSystem		particle_FG_Trans_Outro;
        public PhantomSample				sample_BigWin_01;
        public PhantomSample				sample_BP_GameIntro;
        public PhantomSample				sample_CashBurst_3_Loop_b;
        public PhantomSample				sample_CherryRed_Wild_1;
        public PhantomSample				sample_CongratulationsAndThanksForPlaying_05;
        public PhantomSample				sample_HHH_FX_Intro;
        public PhantomSample				sample_HHH_Music_FX_Outro;
        public PhantomSample				sample_HotWin_01;
        public PhantomSample				sample_PW_TargetFill;
        public PhantomSample				sample_Reelstop;
        public PhantomSample				sample_Set3_AlarmBell;
        public PhantomSample				sample_SJSFGRack;
        public PhantomSample				sample_SJSFGRackEnd;
        public PhantomSample				sample_WelcomeToTheBullseyeFreeGames_01;
        public PhantomSample				sample_WildReelWinner_09;
        public PhantomSample				sample_WoHo;
        public MathLoader					mathLoader_Game;
        public PaylineConfigData			paylineConfigData_Game;
        /// <summary>
        /// Each array's length decides how many numbered samples InitializeAssets requests, so
        /// growing one needs matching sample assets in the bundle.
        /// </summary>
        public PhantomSample[]				samples_newant_02						= new PhantomSample[3]; 
        public PhantomSample[]				samples_Rack							= new PhantomSample[9]; 
        public PhantomSample[]				samples_S_ReelSpin						= new PhantomSample[10];
        /// <summary> Particle pool for reel effects, since these need to play multiple times during a bonus and simultaneously</summary>
        private PhantomParticleSystem[]		_particles_WildAPool					= new PhantomParticleSystem[5]; //pooled to 5 since there are 5 reels and they could all need to be wildA or wildB
        /// <summary>
        /// Slot index matches the reel id passed to CreateSpriteWildB, as with the A pool, so valid
        /// ids are 0 to 4.
        /// </summary>
        private PhantomParticleSystem[]		_particles_WildBPool					= new PhantomParticleSystem[5];

        public BlazingPeppersAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {

        }

        /// <summary>
        /// Order matters where a later line reads an earlier field: the flag setters and the pool
        /// clones need their composition or particle system loaded first.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            //Init main and free tile maps
            string[] asstsTiles =
            {
                "Sym_WILD",
                "Sym_A",
                "Sym_B",
                "Sym_C",
                "Sym_D",
                "Sym_E",
                "Sym_F",
                "Sym_G",
                "Sym_H",
                "Sym_I",
                "Sym_BONUS"
            };
            // The outer index picks the prefix: the Main slot gets BG_ names and the other slot
            // FG_, so i = 0 yields BG_Sym_WILD and FG_Sym_WILD. The inner index follows the name
            // list, from 0 for Sym_WILD to 10 for Sym_BONUS.
            for(int iSpin = 0; iSpin < animTileMaps_Symbols.Length; iSpin++)
            {
                animTileMaps_Symbols[iSpin] = new AnimatingTileMap[asstsTiles.Length];
                for (int i = 0; i < animTileMaps_Symbols[iSpin].Length; i++)
                {
                    string sAssetName = (iSpin == (int)PhantomAssetMapTypes.Main ? "BG_" : "FG_") + asstsTiles[i];
                    animTileMaps_Symbols[iSpin][i] = new AnimatingTileMap(GetPhantomTileMap(new string[] { sAssetName }), null, 0, 0, 0, 0, false, 0, 0, 0);
                }
            }

            font_Progressive = GetPhantomFont("Fonts1", "ProgressiveFont_");
            font_Tally = GetPhantomFont("Fonts1", "TallyFont_");
            for (int i = 0; i < aeComps_Help_Page_AECompData.Length; i++)
            {
                // Builds Help_Page01_AECompData through Help_Page07_AECompData; the fixed "0"
                // before the page number gives two-digit names only while there are at most nine
                // pages.
                aeComps_Help_Page_AECompData[i] = GetAeComposition("Help_Page0" + (i+1) + "_AECompData");
            }
            //GetAeComposition by asset bundle file names
            aeComp_BG_Background_AECompData			= GetAeComposition("BG_Background_AECompData");
            aeComp_BG_ProgressiveJackpotWinner_AECompData = GetAeComposition("BG_ProgressiveJackpotWinner_AECompData");
            // This flag is set on each composition that later gets a particle sprite in layer 0
            // (this one, PressSpinToStart, Transition_Intro and Infotext_5ofaKind), so the
            // attached layer runs alongside the others.
            aeComp_BG_ProgressiveJackpotWinner_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_BG_Sym_A_AECompData              = GetAeComposition("BG_Sym_A_AECompData");
            aeComp_BG_Sym_BONUS_AECompData          = GetAeComposition("BG_Sym_BONUS_AECompData");
            aeComp_BG_Sym_WILD_AECompData           = GetAeComposition("BG_Sym_WILD_AECompData");
            aeComp_FG_Background_AECompData         = GetAeComposition("FG_Background_AECompData");
            aeComp_FG_MeterBullseye_AECompData      = GetAeComposition("FG_MeterBullseye_AECompData");
            aeComp_FG_Meter_Locked_AECompData       = GetAeComposition("FG_Meter_Locked_AECompData");
            aeComp_FG_PressSpinToStart_AECompData   = GetAeComposition("FG_PressSpinToStart_AECompData");
            // The press-spin prompt and the wild reel idle are the only compositions given the
            // loop flag here.
            aeComp_FG_PressSpinToStart_AECompData.SetLoopFlag(true);
            aeComp_FG_PressSpinToStart_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_FG_Sym_BONUS_AECompData          = GetAeComposition("FG_Sym_BONUS_AECompData");
            aeComp_FG_Tally_AECompData              = GetAeComposition("FG_Tally_AECompData");
            aeComp_FG_Transition_Intro_AECompData   = GetAeComposition("FG_Transition_Intro_AECompData");
            aeComp_FG_Transition_Intro_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_FG_WildReel_Idle_AECompData      = GetAeComposition("FG_WildReel_Idle_AECompData");
            aeComp_FG_WildReel_Idle_AECompData.SetLoopFlag(true);
            aeComp_FG_WildReel_Intro_AECompData     = GetAeComposition("FG_WildReel_Intro_AECompData");
            aeComp_Infotext_5ofaKind_AECompData     = GetAeComposition("Infotext_5ofaKind_AECompData");
            aeComp_Infotext_5ofaKind_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            particle_ATTACH_5ofaKindEFX             = GetParticleSystem("ATTACH_5ofaKindEFX");
            particle_ATTACH_FG_PressPlay            = GetParticleSystem("ATTACH_FG_PressPlay");
            particle_ATTACH_ProgressiveJackpotWinner = GetParticleSystem("ATTACH_ProgressiveJackpotWinner");
            particle_ATTACH_Sym_WildA               = GetParticleSystem("ATTACH_Sym_WildA");
            particle_ATTACH_Sym_WildB               = GetParticleSystem("ATTACH_Sym_WildB");
            particle_ATTACH_Trans_Intro             = GetParticleSystem("ATTACH_Trans_Intro");
            particle_BG_Jackpot_Major               = GetParticleSystem("BG_Jackpot_Major");
            // Both jackpot systems are set to loop; CreateSpriteJackpot uses them directly without
            // cloning, so every jackpot sprite of one kind shares the same looping instance.
            particle_BG_Jackpot_Major.SetLoopFlag(true);
            particle_BG_Jackpot_Minor               = GetParticleSystem("BG_Jackpot_Minor");
            particle_BG_Jackpot_Minor.SetLoopFlag(true);
            particle_FG_Trans_Outro                 = GetParticleSystem("FG_Trans_Outro");

            //pool the reel effects since they need to play multiple times simultaneously
            for (int i = 0; i < _particles_WildAPool.Length; i++)
            {
                // Each slot gets its own clone of the template, so restarting one reel's effect
                // leaves the other reels' effects running. The loop uses the A pool's length for
                // both pools, which holds while both have five slots.
                _particles_WildAPool[i] = particle_ATTACH_Sym_WildA.Clone();
                _particles_WildBPool[i] = particle_ATTACH_Sym_WildB.Clone();
            }
               for (int i = 0; i < samples_newant_02.Length; i++)
            {
                // Names count from 1, so slot 0 loads newant1_02 and slot 2 loads newant3_02.
                samples_newant_02[i] = GetPhantomSample("newant" + (i + 1) + "_02", true);
            }
               for (int i = 0; i < samples_Rack.Length; i++)
            {
                // Slot i loads Rack_(i+1), covering Rack_1 through Rack_9.
                samples_Rack[i] = GetPhantomSample("Rack_" + (i + 1), true);
            }
               for (int i = 0; i < samples_S_ReelSpin.Length; i++)
            {
                // Unlike the loops above, the zero-based index goes to AssetMapHelper, so the
                // exact name is whatever that helper builds from "S_ReelSpin_" and the index.
                samples_S_ReelSpin[i] = GetPhantomSample(AssetMapHelper.CreateAssetString("S_ReelSpin_", i), true);
            }
               sample_BigWin_01                                     = GetPhantomSample("BigWin_01", true);
               sample_BP_GameIntro                                  = GetPhantomSample("BP_GameIntro", true);
               sample_CashBurst_3_Loop_b                            = GetPhantomSample("CashBurst_3_Loop_b", true);
               sample_CherryRed_Wild_1                              = GetPhantomSample("CherryRed_Wild_1", true);
               sample_CongratulationsAndThanksForPlaying_05         = GetPhantomSample("CongratulationsAndThanksForPlaying_05", true);
               sample_HHH_FX_Intro                                  = GetPhantomSample("HHH_FX_Intro", true);
               sample_HHH_Music_FX_Outro                            = GetPhantomSample("HHH_Music_FX_Outro", true);
               sample_HotWin_01                                     = GetPhantomSample("HotWin_01", true);
               sample_PW_TargetFill                                 = GetPhantomSample("PW_TargetFill", true);
               sample_Reelstop                                      = GetPhantomSample("Reelstop", true);
               sample_Set3_AlarmBell                                = GetPhantomSample("Set3_AlarmBell", true);
               sample_SJSFGRack                                     = GetPhantomSample("SJSFGRack", true);
               sample_SJSFGRackEnd                                  = GetPhantomSample("SJSFGRackEnd", true);
               sample_WelcomeToTheBullseyeFreeGames_01              = GetPhantomSample("WelcomeToTheBullseyeFreeGames_01", true);
               sample_WildReelWinner_09                             = GetPhantomSample("WildReelWinner_09", true);
               sample_WoHo                                          = GetPhantomSample("WoHo", true);

            //Coords loader
            assetMapCoordLoader = GetCoordLoader("BlazingPeppersCoords");
            //Math loader
            mathLoader_Game = GetMathLoader();
            //Payline Config Loader
            paylineConfigData_Game = new PaylineConfigData(GetTextAssetData(("BlazingPeppersPaylineConfig")));
        }
        /// <summary>
        /// Unloads and nulls only the pooled wild clones; the template particle systems and all
        /// other assets stay loaded. CreateSpriteWildA and CreateSpriteWildB index the emptied
        /// pools afterwards, so InitializeAssets must refill them before those are called again.
        /// </summary>
        public void ClearInstanceReferences()
        {
            ClearParticleInstances();
        }
        /// <summary>
        /// iReelID indexes a pool of five, so it must be 0 to 4. Stop, KillAll, then Start(0)
        /// restart that reel's clone from an empty state; a second call for the same reel restarts
        /// the instance that any earlier sprite for that reel still shows.
        /// </summary>
        public PhantomSprite CreateSpriteWildA(int iReelID)
        {
            _particles_WildAPool[iReelID].Stop();
            _particles_WildAPool[iReelID].KillAll();
            _particles_WildAPool[iReelID].Start(0);
            return PhantomSpriteFactory.CreateParticleSprite(_particles_WildAPool[iReelID], default(PhantomPoint), 1, true, true);
        }
        /// <summary>
        /// Same restart-and-wrap steps as CreateSpriteWildA, but over the B pool; the A and B
        /// clones for one reel are separate instances.
        /// </summary>
        public PhantomSprite CreateSpriteWildB(int iReelID)
        {
            _particles_WildBPool[iReelID].Stop();
            _particles_WildBPool[iReelID].KillAll();
            _particles_WildBPool[iReelID].Start(0);
            return PhantomSpriteFactory.CreateParticleSprite(_particles_WildBPool[iReelID], default(PhantomPoint), 1, true, true);
        }
        public PhantomSprite CreateSpriteJackpot(bool bIsMajor)
        {
            // Uses the shared looping system directly rather than a clone: true picks Major, false
            // picks Minor, both centred on the midpoint of coordinate 30.
            return PhantomSpriteFactory.CreateParticleSprite(bIsMajor ? particle_BG_Jackpot_Major : particle_BG_Jackpot_Minor, Coords.GetMidPoint(30), 1f, true, true);
        }
        /// <summary>
        /// The composition is not cloned, so every sprite this method returns wraps the same
        /// composition and whatever particle sprite was last placed in its layer 0.
        /// </summary>
        public PhantomSprite CreateSpriteJackpotWinner()
        {
            PhantomAfterEffectsLayer layer = aeComp_BG_ProgressiveJackpotWinner_AECompData.GetLayer(0);
            PhantomSprite pSprite = PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_ProgressiveJackpotWinner, default(PhantomPoint), 1, true, true);
            layer.SetReplacementSprite(pSprite);
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_BG_ProgressiveJackpotWinner_AECompData, Coords.GetMidPoint(30));
        }
        /// <summary>
        /// Same attach-then-wrap steps as CreateSpriteJackpotWinner, applied to the five-of-a-kind
        /// composition and its particle system.
        /// </summary>
        public PhantomSprite CreateSpriteFiveOfAKind()
        {
            PhantomAfterEffectsLayer layer = aeComp_Infotext_5ofaKind_AECompData.GetLayer(0);
            PhantomSprite pSprite = PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_5ofaKindEFX, default(PhantomPoint), 1, true, true);
            layer.SetReplacementSprite(pSprite);
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Infotext_5ofaKind_AECompData, Coords.GetMidPoint(30));
        }
        /// <summary>
        /// Same attach-then-wrap steps, applied to the free-game transition intro composition and
        /// its particle system.
        /// </summary>
        public PhantomSprite CreateSpriteTransIn()
        {
            PhantomAfterEffectsLayer layer = aeComp_FG_Transition_Intro_AECompData.GetLayer(0);
            PhantomSprite pSprite = PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_Trans_Intro, default(PhantomPoint), 1, true, true);
            layer.SetReplacementSprite(pSprite);
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Transition_Intro_AECompData, Coords.GetMidPoint(30));
        }
        /// <summary>
        /// The outro sprite is the FG_Tally composition; the outro particles come separately from
        /// CreateSpriteTransOutParticle and are not attached to it.
        /// </summary>
        public PhantomSprite CreateSpriteTransOut()
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Tally_AECompData, Coords.GetMidPoint(30));
        }
        public PhantomSprite CreateSpriteTransOutParticle()
        {
            return PhantomSpriteFactory.CreateParticleSprite(particle_FG_Trans_Outro, Coords.GetMidPoint(30), 1, true, true);
        }
        public PhantomSprite CreateSpritePressSpinToStart()
        {
            PhantomAfterEffectsLayer layer = aeComp_FG_PressSpinToStart_AECompData.GetLayer(0); //placeholder layer for particles
            PhantomSprite pSprite = PhantomSpriteFactory.CreateParticleSprite(particle_ATTACH_FG_PressPlay, default(PhantomPoint), 1, true, true);
            layer.SetReplacementSprite(pSprite);
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_PressSpinToStart_AECompData, Coords.GetMidPoint(30));
        }
        /// <summary>
        /// Clones the idle composition on each call so each locked reel's wild animates on its own;
        /// iCoordIndex picks the position.
        /// </summary>
        public PhantomSprite CreateSpriteFullReelWildIdle(int iCoordIndex)
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_WildReel_Idle_AECompData.Clone(), Coords.GetMidPoint(iCoordIndex));
        }
        /// <summary>
        /// Sets a clip rect taken from coordinate rect 1 on the shared intro composition before
        /// wrapping it; without a clone, every returned sprite shares that clip and animation
        /// state.
        /// </summary>
        public PhantomSprite CreateSpriteFullReelWildIntro()
        {
            PhantomRect rect = Coords.GetRect(1);
            aeComp_FG_WildReel_Intro_AECompData.CreateRelativeClipRect(rect);
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_WildReel_Intro_AECompData, Coords.GetMidPoint(30));
        }
        public PhantomSprite CreateSpriteFGBullseye(int iCoordIndex)
        {
            // Cloned on each call like the wild idle, so each meter cell can fade and animate
            // independently of the others.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_MeterBullseye_AECompData.Clone(), Coords.GetMidPoint(iCoordIndex));
        }
        public PhantomSprite CreateSpriteFGMeterLocked(int iCoordIndex)
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Meter_Locked_AECompData.Clone(), Coords.GetMidPoint(iCoordIndex));
        }
        void ClearParticleInstances()
        {
            // One loop clears both pools because they have the same length; the null checks let a
            // repeat call pass over slots that are already cleared.
            for (int i = 0; i < _particles_WildAPool.Length; i++)
            {
                if (_particles_WildAPool[i] != null)
                {
                    _particles_WildAPool[i].Stop();
                    _particles_WildAPool[i].KillAll();
                    _particles_WildAPool[i].Unload();
                    _particles_WildAPool[i] = null;
                }
                if (_particles_WildBPool[i] != null)
                {
                    _particles_WildBPool[i].Stop();
                    _particles_WildBPool[i].KillAll();
                    _particles_WildBPool[i].Unload();
                    _particles_WildBPool[i] = null;
                }
            }
        }
    }
}
