/*
 * Loads one slot game's art, sound and font assets after the base asset map initializes, and
 * exposes them as public fields for the rest of the game. InitializeAssets runs the setup steps in
 * a fixed order. Particles come first because two celebration compositions embed a particle
 * system, and compositions come before symbols because the symbol step clones five of them.
 * Symbols are built into two 11-entry arrays, base game and free spins, whose cloned entries
 * differ only in which layer is shown. Two lookups choose a block composition and a clip rectangle
 * by bonus size 3, 4 or 5.
 */
using MCP.Core;
using PhantomSlots;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca
{
    public class MixtecaAssetMap : AssetMap
    {
        /// <summary>
        /// Name passed to GetCoordLoader to load the coordinate document.
        /// </summary>
        private const string _DOC_COORDS = "Mixteca_Coords";

        /// <summary>
        /// Indexed by symbol ID as built in SetupSymbols: 0 is the WILD composition, 1 to 9 are
        /// SYM_A to SYM_I, and 10 is BONUS.
        /// </summary>
        public AnimatingAEComposition[] _animatinAEComp_MainSymbols;
        /// <summary>
        /// Same layout for free spins; entries 5 to 9 show layer 0 instead of layer 1.
        /// </summary>
        public AnimatingAEComposition[] _animatinAEComp_FreeSymbols;

        private MathLoader _mathLoader;
        /// <summary>
        /// Set in InitializeAssets and null before it runs.
        /// </summary>
        public MathLoader mathLoader { get { return _mathLoader; } }

        public AnimatingAEComposition _aeComp_BKG_Antic_Frame;
        public AnimatingAEComposition _aeComp_BKG_BG;
        public AnimatingAEComposition _aeComp_BKG_FS;
        public AnimatingAEComposition _aeComp_BLOCK_3Reel;
        public AnimatingAEComposition _aeComp_BLOCK_4Reel;
        public AnimatingAEComposition _aeComp_BLOCK_5Reel;
        public AnimatingAEComposition _aeComp_BLOCK_Jade_AllReels;
        /// <summary>
        /// Indexed directly by bonus size; only slots 3, 4 and 5 are filled, and 0 to 2 stay null.
        /// </summary>
        public AnimatingAEComposition[] _aeComp_BLOCK_Leo;
        public AnimatingAEComposition _aeComp_BLOCK_Man_AllReels;
        /// <summary>
        /// Same size-indexed layout as the Leo array: only 3, 4 and 5 are filled.
        /// </summary>
        public AnimatingAEComposition[] _aeComp_BLOCK_Woman;
        public AnimatingAEComposition _aeComp_CEL_CreditStar;
        public AnimatingAEComposition _aeComp_SYM_A;
        public AnimatingAEComposition _aeComp_SYM_B;
        public AnimatingAEComposition _aeComp_SYM_BONUS;
        public AnimatingAEComposition _aeComp_SYM_C;
        public AnimatingAEComposition _aeComp_SYM_D;
        public AnimatingAEComposition _aeComp_SYM_E;
        public AnimatingAEComposition _aeComp_SYM_F;
        public AnimatingAEComposition _aeComp_SYM_G;
        public AnimatingAEComposition _aeComp_SYM_H;
        public AnimatingAEComposition _aeComp_SYM_I;
        public AnimatingAEComposition _aeComp_SYM_WILD;
        public AnimatingAEComposition _aeComp_SYM_WILDFrame;
        public AnimatingAEComposition _aeComp_CEL_8FreeGames;
        public AnimatingAEComposition _aeComp_CEL_8FreeGames_Cycle;
        public AnimatingAEComposition _aeComp_SYM_BONUS_SWIRL;

        public PhantomSample _pSample_block_pay_sound;
        public PhantomSample _pSample_feature_music_intro;
        public PhantomSample _pSample_feature_music;
        public PhantomSample _pSample_feature_trigger;
        public PhantomSample _pSample_fx_mixteca_block_move_intro;
        public PhantomSample _pSample_fx_mixteca_block_move_outro;
        public PhantomSample _pSample_hyper_spin_2_2;
        public PhantomSample _pSample_M_GameIntro;
        public PhantomSample _pSample_reel_stop_1;
        public PhantomSample _pSample_reel_stop_2;
        public PhantomSample _pSample_reel_stop_3;
        public PhantomSample _pSample_reel_stop_4;
        public PhantomSample _pSample_reel_stop_5;
        public PhantomSample _pSample_reel_stop;
        public PhantomSample _pSample_three_stack_sound;
        /// <summary>
        /// 18 win samples: 0 is wina, 1 is winb, and 2 to 17 are win1 to win16.
        /// </summary>
        public PhantomSample[] _pBangups;
             
        public PhantomFont _pFont_BlockPayTally;

        public PhantomParticleSystem _pParticle_Block_3Reel;
        public PhantomParticleSystem _pParticle_Block_4Reel;
        public PhantomParticleSystem _pParticle_Block_5Reel;
        public PhantomParticleSystem _pParticle_Block_3ReelCenter;
        public PhantomParticleSystem _pParticle_Block_4ReelCenter;
        public PhantomParticleSystem _pParticle_Block_5ReelCenter;
        public PhantomParticleSystem _pParticle_CEL_8FreeGamesSparkles;
        public PhantomParticleSystem _pParticle_CEL_CreditStarSparkles;
        public PhantomParticleSystem _pParticle_Coins;
        public PhantomParticleSystem _pParticle_CoinsAndGems;

        public PhantomTexture Texture_Press_To_Start; 

        /// <summary>
        /// Passes true as the base class's fourth argument; the assets themselves load later in
        /// InitializeAssets.
        /// </summary>
        public MixtecaAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
            
        }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            // The math and coordinate loaders are set before any composition setup.
            _mathLoader = GetMathLoader();
			assetMapCoordLoader = GetCoordLoader(_DOC_COORDS);            

            // Particles must exist before SetupAEComps embeds the sparkle system, and SetupAEComps
            // must run before SetupSymbols clones SYM_E to SYM_I.
            SetupParticles();
            SetupAEComps();
            SetupSymbols();            
            LoadSounds();
            SetupFonts();   
            LoadTextures();
        }

        /// <summary>
        /// For each array, entries 0 to 4 and 10 come from their own GetAeComposition calls.
        /// Entries 5 to 9 are built by GetSymbol from the SYM_E to SYM_I compositions loaded in
        /// SetupAEComps. The two arrays differ only in the flag passed to GetSymbol.
        /// </summary>
        private void SetupSymbols()
        {
            _animatinAEComp_MainSymbols = new AnimatingAEComposition[11];
            _animatinAEComp_FreeSymbols = new AnimatingAEComposition[11];
            _animatinAEComp_MainSymbols[0] = GetAeComposition("SYM_WILD_AECompData");
            _animatinAEComp_MainSymbols[1] = GetAeComposition("SYM_A_AECompData");
            _animatinAEComp_MainSymbols[2] = GetAeComposition("SYM_B_AECompData");
            _animatinAEComp_MainSymbols[3] = GetAeComposition("SYM_C_AECompData");
            _animatinAEComp_MainSymbols[4] = GetAeComposition("SYM_D_AECompData");
            _animatinAEComp_MainSymbols[5] = GetSymbol(_aeComp_SYM_E, false);
            _animatinAEComp_MainSymbols[6] = GetSymbol(_aeComp_SYM_F, false);
            _animatinAEComp_MainSymbols[7] = GetSymbol(_aeComp_SYM_G, false);
            _animatinAEComp_MainSymbols[8] = GetSymbol(_aeComp_SYM_H, false);
            _animatinAEComp_MainSymbols[9] = GetSymbol(_aeComp_SYM_I, false);
            _animatinAEComp_MainSymbols[10] = GetAeComposition("SYM_BONUS_AECompData");
            // The bonus symbol uses the same clip rect, 20, as the wild frame in SetupAEComps.
            _animatinAEComp_MainSymbols[10].CreateRelativeClipRect(Coords.GetRect(20));

            _animatinAEComp_FreeSymbols[0] = GetAeComposition("SYM_WILD_AECompData");
            _animatinAEComp_FreeSymbols[1] = GetAeComposition("SYM_A_AECompData");
            _animatinAEComp_FreeSymbols[2] = GetAeComposition("SYM_B_AECompData");
            _animatinAEComp_FreeSymbols[3] = GetAeComposition("SYM_C_AECompData");
            _animatinAEComp_FreeSymbols[4] = GetAeComposition("SYM_D_AECompData");
            _animatinAEComp_FreeSymbols[5] = GetSymbol(_aeComp_SYM_E, true);
            _animatinAEComp_FreeSymbols[6] = GetSymbol(_aeComp_SYM_F, true);
            _animatinAEComp_FreeSymbols[7] = GetSymbol(_aeComp_SYM_G, true);
            _animatinAEComp_FreeSymbols[8] = GetSymbol(_aeComp_SYM_H, true);
            _animatinAEComp_FreeSymbols[9] = GetSymbol(_aeComp_SYM_I, true);
            _animatinAEComp_FreeSymbols[10] = GetAeComposition("SYM_BONUS_AECompData");
            _animatinAEComp_FreeSymbols[10].CreateRelativeClipRect(Coords.GetRect(20));
        }

        /// <summary>
        /// Works on aecompSym.Clone() rather than on aecompSym itself, and gives layers 0 and 1
        /// opposite disabled flags. When the flag is true it passes false for layer 0 and true for
        /// layer 1; when false, the reverse. Each variant therefore shows one of the two layers.
        /// </summary>
        private AnimatingAEComposition GetSymbol(AnimatingAEComposition aecompSym, bool bIsBoolFSSym)
        {
            AnimatingAEComposition aeCompOut = aecompSym.Clone();
            if (bIsBoolFSSym)
            {
                aeCompOut.SetLayerDisabled(0, false);
                aeCompOut.SetLayerDisabled(1, true);
            }
            else
            {
                aeCompOut.SetLayerDisabled(0, true);
                aeCompOut.SetLayerDisabled(1, false);

            }

            return aeCompOut;
        }

        /// <summary>
        /// Loads the background, block, celebration and symbol compositions and sets clip rects on
        /// the wild, the wild frame and the 3, 4 and 5 reel blocks. It also builds the two
        /// eight-free-games celebrations around a sparkle particle sprite.
        /// </summary>
        private void SetupAEComps()
        {
            _aeComp_BKG_Antic_Frame = GetAeComposition("BKG_Antic_Frame_AECompData");
            _aeComp_BKG_BG = GetAeComposition("BKG_BG_AECompData");
            _aeComp_BKG_FS = GetAeComposition("BKG_FS_AECompData");
            _aeComp_BLOCK_3Reel = GetAeComposition("BLOCK_3Reel_AECompData");
            _aeComp_BLOCK_4Reel = GetAeComposition("BLOCK_4Reel_AECompData");
            _aeComp_BLOCK_5Reel = GetAeComposition("BLOCK_5Reel_AECompData");
            _aeComp_BLOCK_Jade_AllReels = GetAeComposition("BLOCK_Jade_AllReels_AECompData");
            // Six slots so the array can be indexed directly by bonus size 3 to 5.
            _aeComp_BLOCK_Leo = new AnimatingAEComposition[6];
            _aeComp_BLOCK_Leo[3] = GetAeComposition("BLOCK_Leo_3Reel_AECompData");
            _aeComp_BLOCK_Leo[4] = GetAeComposition("BLOCK_Leo_4Reel_AECompData");
            _aeComp_BLOCK_Leo[5] = GetAeComposition("BLOCK_Leo_5Reel_AECompData");
            _aeComp_BLOCK_Man_AllReels = GetAeComposition("BLOCK_Man_AllReels_AECompData");
            _aeComp_BLOCK_Woman = new AnimatingAEComposition[6];
            _aeComp_BLOCK_Woman[3] = GetAeComposition("BLOCK_Woman3Reel_AECompData");
            _aeComp_BLOCK_Woman[4] = GetAeComposition("BLOCK_Woman4Reel_AECompData");
            _aeComp_BLOCK_Woman[5] = GetAeComposition("BLOCK_Woman5Reel_AECompData");
            _aeComp_CEL_CreditStar = GetAeComposition("CEL_CreditStar_AECompData");
            _aeComp_SYM_E = GetAeComposition("SYM_E_AECompData");
            _aeComp_SYM_F = GetAeComposition("SYM_F_AECompData");
            _aeComp_SYM_G = GetAeComposition("SYM_G_AECompData");
            _aeComp_SYM_H = GetAeComposition("SYM_H_AECompData");
            _aeComp_SYM_I = GetAeComposition("SYM_I_AECompData");
            _aeComp_SYM_WILD = GetAeComposition("SYM_WILD_AECompData");
            _aeComp_SYM_WILDFrame = GetAeComposition("SYM_WILDFrame_AECompData");
            _aeComp_CEL_8FreeGames = GetAeComposition("CEL_8FreeGames_AECompData");
            _aeComp_CEL_8FreeGames_Cycle = GetAeComposition("CEL_8FreeGames_Cycle_AECompData");
            _aeComp_SYM_BONUS_SWIRL = GetAeComposition("SYM_BONUS_SWIRL_AECompData");

            // Clip rects are set after every load above, so each target composition already
            // exists.
            _aeComp_SYM_WILD.CreateRelativeClipRect(Coords.GetRect(21));
            _aeComp_SYM_WILDFrame.CreateRelativeClipRect(Coords.GetRect(20));
            _aeComp_BLOCK_3Reel.CreateRelativeClipRect(Coords.GetRect(8));
            _aeComp_BLOCK_4Reel.CreateRelativeClipRect(Coords.GetRect(5));
            _aeComp_BLOCK_5Reel.CreateRelativeClipRect(Coords.GetRect(3));

            // Layer 5 of each celebration is replaced by a particle sprite created from the same
            // _pParticle_CEL_8FreeGamesSparkles object, which is set to loop on the next lines.
            _aeComp_CEL_8FreeGames.ReplaceLayerWithPhantomSprite(5, PhantomSpriteFactory.CreateParticleSprite(_pParticle_CEL_8FreeGamesSparkles, new PhantomPoint(0.5f, 0.5f), 1, true, true), false);
            _aeComp_CEL_8FreeGames.SetAttachedLayersToAnimateSimultaneously(true);
            _pParticle_CEL_8FreeGamesSparkles.SetLoopFlag(true);
            _aeComp_CEL_8FreeGames_Cycle.ReplaceLayerWithPhantomSprite(5, PhantomSpriteFactory.CreateParticleSprite(_pParticle_CEL_8FreeGamesSparkles, new PhantomPoint(0.5f, 0.5f), 1, true, true), false);
            // Only the cycle version gets a loop flag on the composition itself.
            _aeComp_CEL_8FreeGames_Cycle.SetLoopFlag(true, -1);
            _aeComp_CEL_8FreeGames_Cycle.SetAttachedLayersToAnimateSimultaneously(true);
        }

        /// <summary>
        /// Chooses a block composition by symbol ID. IDs 1 and 4 use single all-reels compositions;
        /// 2, 3 and any other ID use the per-size Woman or Leo arrays. For those IDs the size must
        /// be 3, 4 or 5, the only filled slots. It then resets the chosen composition's clip rect
        /// to the size's rectangle, so for the shared all-reels compositions a later call with
        /// another size changes the rect seen by earlier callers.
        /// </summary>
        public AnimatingAEComposition GetSymbolAeCompByBonusSize(int ibonusSize, int iSymbolId)
        {
            AnimatingAEComposition compOut;
            switch (iSymbolId)
            {
                case 1:
                    compOut = _aeComp_BLOCK_Man_AllReels; break;
                case 2:
                    compOut = _aeComp_BLOCK_Woman[ibonusSize]; break;
                case 3:
                    compOut = _aeComp_BLOCK_Leo[ibonusSize]; break;
                case 4:
                    compOut = _aeComp_BLOCK_Jade_AllReels; break;
                default:
                    compOut = _aeComp_BLOCK_Woman[ibonusSize]; break;
            }
            compOut.CreateRelativeClipRect(GetRectByBonusSize(ibonusSize));
            return compOut;
        }

        private void SetupParticles()
        {
            _pParticle_Block_3Reel = GetParticleSystem("Block_3Reel");
            _pParticle_Block_4Reel = GetParticleSystem("Block_4Reel");
            _pParticle_Block_5Reel = GetParticleSystem("Block_5Reel");
            _pParticle_Block_3ReelCenter = GetParticleSystem("Block_3ReelCenter");
            _pParticle_Block_4ReelCenter = GetParticleSystem("Block_4ReelCenter");
            _pParticle_Block_5ReelCenter = GetParticleSystem("Block_5ReelCenter");
            _pParticle_CEL_8FreeGamesSparkles = GetParticleSystem("CEL_8FreeGamesSparkles");
            _pParticle_CEL_CreditStarSparkles = GetParticleSystem("CEL_CreditStarSparkles");
            _pParticle_Coins = GetParticleSystem("Coins");
            _pParticle_CoinsAndGems = GetParticleSystem("CoinsAndGems");
        }

        public PhantomRect GetRectByBonusSize(int ibonusSize)
        {
            // Maps sizes 3, 4 and 5 to rects 9, 6 and 4; any other size falls back to the size-3
            // rect.
            switch (ibonusSize)
            {
                case 3:
                    return Coords.GetRect(9);
                case 4:
                    return Coords.GetRect(6);
                case 5:
                    return Coords.GetRect(4);
                default:
                    return Coords.GetRect(9);
            }
        }

        private void LoadSounds()
        {
            _pSample_block_pay_sound = GetPhantomSample("block_pay_sound", true);
            _pSample_feature_music_intro = GetPhantomSample("feature_music_intro", true);
            _pSample_feature_music = GetPhantomSample("feature_music", true);
            _pSample_feature_trigger = GetPhantomSample("feature_trigger", true);
            _pSample_fx_mixteca_block_move_intro = GetPhantomSample("fx_mixteca_block_move_intro", true);
            _pSample_fx_mixteca_block_move_outro = GetPhantomSample("fx_mixteca_block_move_outro", true);
            _pSample_hyper_spin_2_2 = GetPhantomSample("hyper_spin_2_2", true);
            _pSample_M_GameIntro = GetPhantomSample("M_GameIntro", true);
            _pSample_reel_stop_1 = GetPhantomSample("reel_stop_1", true);
            _pSample_reel_stop_2 = GetPhantomSample("reel_stop_2", true);
            _pSample_reel_stop_3 = GetPhantomSample("reel_stop_3", true);
            _pSample_reel_stop_4 = GetPhantomSample("reel_stop_4", true);
            _pSample_reel_stop_5 = GetPhantomSample("reel_stop_5", true);
            _pSample_reel_stop = GetPhantomSample("reel_stop", true);
            _pSample_three_stack_sound = GetPhantomSample("three_stack_sound", true);
            // Slots 0 and 1 are filled by name, and the loop fills the other 16.
            _pBangups = new PhantomSample[18];
            _pBangups[0] = GetPhantomSample("wina", true);
            _pBangups[1] = GetPhantomSample("winb", true);
            // i = 2 loads win1 and i = 17 loads win16, so each index maps to the name number i -
            // 1.
            for (int i = 2; i <= 17; i++)
            {
                _pBangups[i] = GetPhantomSample("win" + (i - 1), true);
            }
        }

        private void LoadTextures()
        {
            Texture_Press_To_Start = GetPhantomTextureFromJSON("BKG_BG_PresstoStart");
        }

        private void SetupFonts()
        {
            _pFont_BlockPayTally = GetPhantomFont("Fonts1", "BlockPayTallyFont_");
        }
    }
}
