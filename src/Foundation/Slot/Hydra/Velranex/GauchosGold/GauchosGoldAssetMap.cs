/*
 * Loads the Gauchos Gold sounds, fonts, AE compositions, particle systems, symbol tile maps,
 * screen coordinates, math loader and payline config from the asset bundle by name, and builds
 * sprites from them for the rest of the game. InitializeAssets, which overrides the base class
 * hook, fills the public fields that other game code reads. The Create* helpers then wrap those
 * assets in sprites, placed either at a fixed 0.5, 0.5 point or at positions taken from Coords.
 * Some helpers pass a clone of a composition, while others hand the shared field to every sprite
 * they make. GetRectForSet derives the whole reel area from five coordinate entries, and
 * ClearInstanceReferences stops and unloads the per-reel wild particle pools.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GauchosGold
{
    public class GauchosGoldAssetMap : AssetMap
    {
        //REGION: Fields
        //_____

        //Sound Assets
        public PhantomSample sample_BigWin_01;
        public PhantomSample sample_CashBurst_3_Loop_b;
        public PhantomSample sample_CherryRed_Wild_1; 
        public PhantomSample sample_CongratulationsAndThanksForPlaying_05; 
        public PhantomSample sample_credit_end;
        public PhantomSample sample_HHH_FX_Intro;          
        public PhantomSample sample_HHH_Music_FX_Outro;    
        public PhantomSample sample_newant1;               
        public PhantomSample sample_newant2;               
        public PhantomSample sample_newant3;
        /// <summary>
        /// Filled in InitializeAssets with the same three names as sample_newant1 to
        /// sample_newant3, so index 0 holds newant1; the array length of 3 sets how many are
        /// loaded.
        /// </summary>
        public PhantomSample[] samples_newant_02 = new PhantomSample[3];
        public PhantomSample sample_Press_Spin;            
        public PhantomSample sample_PW_TargetFill;
        public PhantomSample sample_Rack_1;                
        public PhantomSample sample_Rack_2;                
        public PhantomSample sample_Rack_3;                
        public PhantomSample sample_Rack_4;                
        public PhantomSample sample_Rack_5;                
        public PhantomSample sample_Rack_6;                
        public PhantomSample sample_Rack_7;                
        public PhantomSample sample_Rack_8;                
        public PhantomSample sample_Rack_9;
        /// <summary>
        /// Holds Rack_1 to Rack_9 at indices 0 to 8, the same assets as the single Rack fields; its
        /// length of 9 drives the load loop.
        /// </summary>
        public PhantomSample[] samples_Rack = new PhantomSample[9];
        public PhantomSample sample_ReelSpin_01;           
        public PhantomSample sample_ReelSpin_02;           
        public PhantomSample sample_ReelSpin_03;           
        public PhantomSample sample_ReelSpin_04;           
        public PhantomSample sample_ReelSpin_05;           
        public PhantomSample sample_ReelSpin_06;           
        public PhantomSample sample_ReelSpin_07;           
        public PhantomSample sample_ReelSpin_08;           
        public PhantomSample sample_ReelSpin_09;           
        public PhantomSample sample_ReelSpin_10;
        /// <summary>
        /// Filled by a loop over indices 0 to 9 whose names come from
        /// AssetMapHelper.CreateAssetString with the ReelSpin_ prefix, not from the literal names
        /// used for the single ReelSpin fields.
        /// </summary>
        public PhantomSample[] samples_S_ReelSpin = new PhantomSample[10];
        public PhantomSample sample_reelstop;              
        public PhantomSample sample_SJSFGRack;             
        public PhantomSample sample_WelcomeToTheBullseyeFreeGames_01; 
        public PhantomSample sample_WilldReelWinner_09;    
        public PhantomSample sample_Win_4542sec;           
        public PhantomSample sample_WoHo;

        //Phantom Font Assets
        public PhantomFont font_Tally;                     
        public PhantomFont font_Progressive;

        //AE Composition Assets
        public AnimatingAEComposition aeComp_BG_Bkg_AECompData;                          
        public AnimatingAEComposition aeComp_BG_ProgressiveJackpotWinner_AECompData;   
        public AnimatingAEComposition aeComp_BG_Reel_AECompData;                         
        public AnimatingAEComposition aeComp_BG_Sym_A_AECompData;                        
        public AnimatingAEComposition aeComp_BG_Sym_BONUS_AECompData;                     
        public AnimatingAEComposition aeComp_FG_Bkg_AECompData;                          
        public AnimatingAEComposition aeComp_FG_FiveOfAKind_AECompData;                  
        public AnimatingAEComposition aeComp_FG_Intro_AECompData;                        
        public AnimatingAEComposition aeComp_FG_Intro_Idle_AECompData;                   
        public AnimatingAEComposition aeComp_FG_MeterBullseye_AECompData;                
        public AnimatingAEComposition aeComp_FG_Meter_Locked_AECompData;                 
        public AnimatingAEComposition aeComp_FG_Reel_AECompData;                         
        public AnimatingAEComposition aeComp_FG_Sym_BONUS_AECompData;                    
        public AnimatingAEComposition aeComp_FG_Sym_Wild_AECompData;                     
        public AnimatingAEComposition aeComp_FG_Tally_AECompData;                        
        public AnimatingAEComposition aeComp_FG_WildReel_Idle_AECompData;                
        public AnimatingAEComposition aeComp_FG_WildReel_Intro_AECompData;

        //Asset Paylines
        public PaylineConfigData paylineConfigData_Game;

        //Particle Assets
        public PhantomParticleSystem particle_BG_Jackpot_Major;
        public PhantomParticleSystem particle_BG_Jackpot_Minor;
        public PhantomParticleSystem particle_GauchosGoldBonus;

        //Tile Map Assets
        public AnimatingTileMap[][] animTileMaps_Symbols = new AnimatingTileMap[2][];

        public MathLoader mathLoader_Game;

        //INTERFACE: Core Game
        //_____
        private PhantomParticleSystem[] _particles_WildAPool = new PhantomParticleSystem[5];
        private PhantomParticleSystem[] _particles_WildBPool = new PhantomParticleSystem[5];

        //Misc
        private readonly int[] _iReelRectCoordIDs = new int[]{24, 23, 22, 21, 20};

        /// <summary>
        /// Passes the bundle and stage size straight to AssetMap along with a fixed true flag. The
        /// asset fields keep their defaults until InitializeAssets runs.
        /// </summary>
        public GauchosGoldAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// Runs the base loading first, then pulls the Gauchos Gold assets by name. The Create*
        /// helpers and any other code reading these fields find null until this has run.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            // Generate the symbol tilemaps for the base game and the free games
            int reelIndex, symbolIndex;

            // Order matters here, because a name's position is its second index in
            // animTileMaps_Symbols; Sym_Wild is 0 and Sym_BONUS is 10.
            string[] symbolNames = {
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
                "Sym_BONUS"
            };

            // The outer length is 2, so this runs once for the base game and once for free games,
            // and each pass allocates a row of 11 tile maps.
            for (reelIndex = 0; reelIndex < animTileMaps_Symbols.Length; reelIndex++)
            {
                animTileMaps_Symbols[reelIndex] = new AnimatingTileMap[symbolNames.Length];

                for (symbolIndex = 0; symbolIndex < animTileMaps_Symbols[reelIndex].Length; symbolIndex++)
                {
                    // For example, reelIndex 1 with symbolIndex 2 gives FG_Sym_B. Any reelIndex
                    // other than 0 takes the FG_ prefix.
                    string sBaseGameAssetString = (reelIndex == 0 ? "BG_" : "FG_") + symbolNames[symbolIndex];
                    animTileMaps_Symbols[reelIndex][symbolIndex] = new AnimatingTileMap(GetPhantomTileMap(sBaseGameAssetString));
                }
            }

            //Font Assets
            font_Progressive = GetPhantomFont("Font1", "ProgressiveFont_");
            font_Tally = GetPhantomFont("Font1", "TallyFont_");

            //AE Composition Assets
            aeComp_BG_Bkg_AECompData = GetAeComposition("BG_Bkg_AECompData");
            aeComp_BG_ProgressiveJackpotWinner_AECompData = GetAeComposition("BG_ProgressiveJackpotWinner_AECompData");
            aeComp_BG_Reel_AECompData = GetAeComposition("BG_Reel_AECompData");
            aeComp_BG_Sym_A_AECompData = GetAeComposition("BG_Sym_A_AECompData");
            aeComp_BG_Sym_BONUS_AECompData = GetAeComposition("BG_Sym_BONUS_AECompData");
            aeComp_FG_Bkg_AECompData = GetAeComposition("FG_Bkg_AECompData");
            aeComp_FG_FiveOfAKind_AECompData = GetAeComposition("FG_FiveOfAKind_AECompData");
            aeComp_FG_Intro_AECompData = GetAeComposition("FG_Intro_AECompData");
            aeComp_FG_Intro_Idle_AECompData = GetAeComposition("FG_Intro_Idle_AECompData");
            aeComp_FG_MeterBullseye_AECompData = GetAeComposition("FG_MeterBullseye_AECompData");
            aeComp_FG_Meter_Locked_AECompData = GetAeComposition("FG_Meter_Locked_AECompData");
            aeComp_FG_Reel_AECompData = GetAeComposition("FG_Reel_AECompData");
            aeComp_FG_Sym_BONUS_AECompData = GetAeComposition("FG_Sym_BONUS_AECompData");
            aeComp_FG_Sym_Wild_AECompData = GetAeComposition("FG_Sym_Wild_AECompData");
            aeComp_FG_Tally_AECompData = GetAeComposition("FG_Tally_AECompData");
            aeComp_FG_WildReel_Idle_AECompData = GetAeComposition("FG_WildReel_Idle_AECompData");
            aeComp_FG_WildReel_Intro_AECompData = GetAeComposition("FG_WildReel_Intro_AECompData");

            //Check which looping AE Compositions should be looped after they're done animating
            aeComp_FG_WildReel_Idle_AECompData.SetLoopFlag(true);

            //Support attached sub-composition layers
            aeComp_BG_ProgressiveJackpotWinner_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_FG_FiveOfAKind_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_FG_Intro_Idle_AECompData.SetLoopFlag(true);
            aeComp_FG_Intro_Idle_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_FG_Intro_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            //Particle Assets
            particle_BG_Jackpot_Major = GetParticleSystem("BG_Jackpot_Major");
            // The two jackpot particle systems are flagged to loop, while the bonus burst set
            // below is flagged not to.
            particle_BG_Jackpot_Major.SetLoopFlag(true);
            particle_BG_Jackpot_Minor = GetParticleSystem("BG_Jackpot_Minor");
            particle_BG_Jackpot_Minor.SetLoopFlag(true);
            particle_GauchosGoldBonus = GetParticleSystem("GauchosGoldBonus");
            particle_GauchosGoldBonus.SetLoopFlag(false);

            //Sound Assets
            sample_BigWin_01 = GetPhantomSample("BigWin_01");
            sample_CashBurst_3_Loop_b = GetPhantomSample("CashBurst_3_Loop_b");
            sample_CherryRed_Wild_1 = GetPhantomSample("CherryRed_Wild_1");
            sample_CongratulationsAndThanksForPlaying_05 = GetPhantomSample("CongratulationsAndThanksForPlaying_05");
            sample_credit_end = GetPhantomSample("credit_end");
            sample_HHH_FX_Intro = GetPhantomSample("HHH_FX_Intro");
            sample_HHH_Music_FX_Outro = GetPhantomSample("HHH_Music_FX_Outro");
            sample_newant1 = GetPhantomSample("newant1");
            sample_newant2 = GetPhantomSample("newant2");
            sample_newant3 = GetPhantomSample("newant3");

            // Loads newant1 to newant3 again, into the array; the (i + 1) shift maps index 0 to
            // newant1.
            for (int i = 0; i < samples_newant_02.Length; i++)
            {
                samples_newant_02[i] = GetPhantomSample("newant" + (i + 1).ToString());
            }

            sample_Press_Spin = GetPhantomSample("Press_Spin");
            sample_PW_TargetFill = GetPhantomSample("PW_TargetFill");
            sample_Rack_1 = GetPhantomSample("Rack_1");
            sample_Rack_2 = GetPhantomSample("Rack_2");
            sample_Rack_3 = GetPhantomSample("Rack_3");
            sample_Rack_4 = GetPhantomSample("Rack_4");
            sample_Rack_5 = GetPhantomSample("Rack_5");
            sample_Rack_6 = GetPhantomSample("Rack_6");
            sample_Rack_7 = GetPhantomSample("Rack_7");
            sample_Rack_8 = GetPhantomSample("Rack_8");
            sample_Rack_9 = GetPhantomSample("Rack_9");

            // The same +1 shift maps index 0 to Rack_1 and index 8 to Rack_9.
            for (int i = 0; i < samples_Rack.Length; i++)
            {
                samples_Rack[i] = GetPhantomSample("Rack_" + (i + 1).ToString());
            }

            sample_ReelSpin_01 = GetPhantomSample("ReelSpin_01");
            sample_ReelSpin_02 = GetPhantomSample("ReelSpin_02");
            sample_ReelSpin_03 = GetPhantomSample("ReelSpin_03");
            sample_ReelSpin_04 = GetPhantomSample("ReelSpin_04");
            sample_ReelSpin_05 = GetPhantomSample("ReelSpin_05");
            sample_ReelSpin_06 = GetPhantomSample("ReelSpin_06");
            sample_ReelSpin_07 = GetPhantomSample("ReelSpin_07");
            sample_ReelSpin_08 = GetPhantomSample("ReelSpin_08");
            sample_ReelSpin_09 = GetPhantomSample("ReelSpin_09");
            sample_ReelSpin_10 = GetPhantomSample("ReelSpin_10");

            for (int i = 0; i < samples_S_ReelSpin.Length; i++)
            {
                // The index i is passed unshifted, unlike in the Rack and newant loops, so the
                // resulting names depend entirely on CreateAssetString.
                samples_S_ReelSpin[i] = GetPhantomSample(AssetMapHelper.CreateAssetString("ReelSpin_", i));
            }

            sample_reelstop = GetPhantomSample("reelstop");
            sample_SJSFGRack = GetPhantomSample("SJSFGRack");
            sample_WelcomeToTheBullseyeFreeGames_01 = GetPhantomSample("WelcomeToTheBullseyeFreeGames_01");
            sample_WilldReelWinner_09 = GetPhantomSample("WilldReelWinner_09");
            // The asset name contains a dot that the field name cannot, so the lookup string and
            // the field name differ.
            sample_Win_4542sec = GetPhantomSample("Win_4.542sec");
            sample_WoHo = GetPhantomSample("WoHo");

            //Screen Coord and HydraPhantomMathModel Config Data
            assetMapCoordLoader = GetCoordLoader("GauchosGoldScreenCoords");
            mathLoader_Game = GetMathLoader();

            // The payline config is parsed from a text asset by the PaylineConfigData constructor.
            paylineConfigData_Game = new PaylineConfigData(GetTextAssetData("GauchosGoldPaylineConfig"));
        }

        /// <summary>
        /// Builds one rectangle over all five reels. Left edge, top and height come from reel 0's
        /// rect, and the width runs from reel 0's left edge to reel 4's right edge. Example: reel 0
        /// at x=100 and reel 4 at x=500 with w=80 give a width of 500+80-100=480.
        /// </summary>
        public PhantomRect GetRectForSet()
        {
            return new PhantomRect(Coords.GetRect(_iReelRectCoordIDs[0]).x,
                                   Coords.GetRect(_iReelRectCoordIDs[0]).y,
                                   Coords.GetRect(_iReelRectCoordIDs[4]).x + Coords.GetRect(_iReelRectCoordIDs[4]).w - Coords.GetRect(_iReelRectCoordIDs[0]).x,
                                   Coords.GetRect(_iReelRectCoordIDs[0]).h);
        }

        /// <summary>
        /// Only the wild particle pools are released here; loaded sounds, compositions and the
        /// other particle systems stay in place.
        /// </summary>
        public void ClearInstanceReferences()
        {
            ClearParticleInstances();
        }

        //SPRITE INSTANCE HELPERS
        public PhantomSprite CreateSpriteWildA(int iReelID)
        {
            // Stop, KillAll and Start clear any particles left on this reel's pooled system from
            // an earlier call before running it again. iReelID must be 0 to 4 to fit the pool.
            _particles_WildAPool[iReelID].Stop();
            _particles_WildAPool[iReelID].KillAll();
            _particles_WildAPool[iReelID].Start();

            return PhantomSpriteFactory.CreateParticleSprite(_particles_WildAPool[iReelID]);
        }

        public PhantomSprite CreateSpriteWildB(int iReelID)
        {
            // Runs the same restart sequence as CreateSpriteWildA, on the B pool.
            _particles_WildBPool[iReelID].Stop();
            _particles_WildBPool[iReelID].KillAll();
            _particles_WildBPool[iReelID].Start();

            return PhantomSpriteFactory.CreateParticleSprite(_particles_WildBPool[iReelID]);
        }

        public PhantomSprite CreateSpriteJackpot(bool bIsMajor)
        {
            // This helper and several below pass this same fixed point rather than a value from
            // Coords.
            PhantomPoint gp = new PhantomPoint(0.5f, 0.5f);

            // true picks the major jackpot particles and false the minor. The shared system is
            // passed as is, without the restart the wild pools get.
            return PhantomSpriteFactory.CreateParticleSprite(bIsMajor ? particle_BG_Jackpot_Major : particle_BG_Jackpot_Minor, gp);
        }

        public PhantomSprite CreateSpriteJackpotWinner()
        {
            PhantomPoint gp = new PhantomPoint(0.5f, 0.5f);

            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_BG_ProgressiveJackpotWinner_AECompData, gp);
        }

        public PhantomSprite CreateSpriteFiveOfAKind()
        {
            // Places the five-of-a-kind animation on the centre of the reel area from
            // GetRectForSet.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_FiveOfAKind_AECompData, GetRectForSet().Center());
        }

        public PhantomSprite CreateSpriteTransIn()
        {
            PhantomPoint gp = new PhantomPoint(0.5f, 0.5f);

            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Intro_AECompData, gp);
        }

        public PhantomSprite CreateSpriteTransOut()
        {
            PhantomPoint gp = new PhantomPoint(0.5f, 0.5f);

            // The transition-out sprite is built from the free-game tally composition.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Tally_AECompData, gp);
        }

        public PhantomSprite CreateSpriteTransInParticle()
        {
            PhantomPoint gp = new PhantomPoint(0.5f, 0.5f);

            return PhantomSpriteFactory.CreateParticleSprite(particle_GauchosGoldBonus, gp);
        }

        public PhantomSprite CreateSpritePressSpinToStart()
        {
            PhantomPoint gp = new PhantomPoint(0.5f, 0.5f);

            // Uses the intro idle composition, which InitializeAssets flags to loop and to animate
            // its attached layers together.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Intro_Idle_AECompData, gp);
        }

        public PhantomSprite CreateSpriteFullReelWildIdle(int iCoordIndex)
        {
            // Clones the idle composition so each sprite gets its own copy rather than the shared
            // field. The sprite is placed at the midpoint of coordinate iCoordIndex.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_WildReel_Idle_AECompData.Clone(), Coords.GetMidPoint(iCoordIndex));
        }

        public PhantomSprite CreateSpriteFullReelWildIntro()
        {
            PhantomRect rectClipTo = Coords.GetRect(_iReelRectCoordIDs[0]);
            // The clip rectangle from reel 0's rect is set on the shared composition, not a clone,
            // so it stays on the field for every later sprite built from it.
            aeComp_FG_WildReel_Intro_AECompData.CreateRelativeClipRect(rectClipTo);
            PhantomPoint gp = new PhantomPoint(0.5f, 0.5f);

            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_WildReel_Intro_AECompData, gp);
        }

        public PhantomSprite CreateSpriteFGBullseye(int iCoordIndex)
        {
            // Cloned per call and placed on a coordinate midpoint, like the full reel wild idle;
            // the locked meter helper below follows the same pattern.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_MeterBullseye_AECompData.Clone(), Coords.GetMidPoint(iCoordIndex));
        }

        public PhantomSprite CreateSpriteFGMeterLocked(int iCoordIndex)
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FG_Meter_Locked_AECompData.Clone(), Coords.GetMidPoint(iCoordIndex));
        }

        //____
        //INTERFACE: AssetMap
        private void ClearParticleInstances()
        {
            int reelIndex = 0;

            // Walks the five slots of both pools. Null slots are skipped, so a second call, or a
            // call before any slot is set, does nothing. Each live slot is stopped, cleared,
            // unloaded and then nulled so it is not unloaded twice.
            for (reelIndex = 0; reelIndex < 5; reelIndex++)
            {
                if (_particles_WildAPool[reelIndex] != null)
                {
                    _particles_WildAPool[reelIndex].Stop();
                    _particles_WildAPool[reelIndex].KillAll();
                    _particles_WildAPool[reelIndex].Unload();
                    _particles_WildAPool[reelIndex] = null;
                }

                if (_particles_WildBPool[reelIndex] != null)
                {
                    _particles_WildBPool[reelIndex].Stop();
                    _particles_WildBPool[reelIndex].KillAll();
                    _particles_WildBPool[reelIndex].Unload();
                    _particles_WildBPool[reelIndex] = null;
                }
            }
        }
    }
}
