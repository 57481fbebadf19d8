/*
 * Builds and tracks one slot game's visual and audio assets from an asset bundle: symbol
 * compositions and tile maps for two game slots, backgrounds, reel frames, particle effects, fonts
 * and samples, plus the math model and payline data. InitializeAssets allocates the dictionary,
 * arrays and samples that the other members read, so it has to run before them. Every sprite made
 * through CreateSprite is recorded by asset name in one dictionary. That record lets GetEffect
 * hand out pre-made particles in turn, lets ResetPaylineEffects stop and hide them, and lets
 * OnDestroy release them. Symbol members build each symbol's compositions on first use by cloning
 * shared templates, changing layer colours or flags, and attaching particle sprites to chosen
 * layers.
 */
using System.Collections.Generic;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public partial class DeviliciousAssetMap : AssetMap {
        /// <summary>
        /// Asset type codes for CreateSprite's switch; any other value, ASSET_NONE included, makes
        /// CreateSprite return null without tracking anything.
        /// </summary>
        public const int ASSET_AECOMP = 0;
        public const int ASSET_PARTICLE = 1;
        public const int ASSET_TEXTURE = 2;
        public const int ASSET_MOVIE = 3;
        public const int ASSET_NONE = -1;

        /// <summary>
        /// Keyed by the asset name exactly as passed to CreateSprite, without the "_AECompData"
        /// suffix. Each list holds every sprite created under that name, in creation order, until
        /// NullSprites empties it.
        /// </summary>
        private Dictionary<string, List<PhantomSprite>> _sprites_TrackedSprites;
        /// <summary>
        /// Font sprites from CreateSpriteFontTracked go here rather than into the name-keyed
        /// dictionary.
        /// </summary>
        private List<PhantomSprite> _sprites_TrackedFonts;
        /// <summary>
        /// Layer indices of the reel frame composition that ChangeReelFrameColor tints, filled in
        /// by InitializeAssets.
        /// </summary>
        private int[] _iReelFrameLayers;

        public PhantomSprite sprite_Movie;

        /// <summary>
        /// Indexed as [game slot][symbol index], with two game slots of 16 entries each. These are
        /// the shared templates; GetAEComp and SetAECompHotZoneSymbol clone them before changing
        /// layers.
        /// </summary>
        AnimatingAEComposition[][] _aeComps_Symbols;
        /// <summary>
        /// Same [game slot][symbol index] shape as the compositions. Slots never assigned in
        /// InitializeAssets stay null, and CreateSymbol then leaves the symbol without an animating
        /// composition.
        /// </summary>
        AnimatingTileMap[][] _animTileMaps_Symbols;

        /// <summary>
        /// Suffix appended to a base name to look up its AE composition data, e.g. "Payline" would
        /// become "Payline_AECompData".
        /// </summary>
        const string _string_AEComp = "_AECompData";

        public PhantomFont _font_TallyFont;
        public PhantomFont _font_FreeGameFont;

        /// <summary>
        /// Parallel to _iPaylineEffectsIterators: position i in one matches position i in the
        /// other, and FindIterator turns a name into that position.
        /// </summary>
        string[] _strings_PaylineParticleEffects;
        /// <summary>
        /// Per-effect counters that GetEffect pre-increments to pick the next tracked sprite;
        /// ResetPaylineEffects sets them back to zero.
        /// </summary>
        int[] _iPaylineEffectsIterators;

        public PhantomSample[] samples_Intro;
        public PhantomSample sample_outro;
        public PhantomSample[] samples_Ambient;
        /// <summary>
        /// Outer index is the game slot: [0] holds the five samples "b1" to "b5" and [1] a single
        /// free-spin rollup sample.
        /// </summary>
        public PhantomSample[][] samples_BangUps;
        /// <summary>
        /// Outer index is the game slot, with one snap sample per slot.
        /// </summary>
        public PhantomSample[][] samples_Snaps;
        /// <summary>
        /// Index 0 is the base-game hit sample and index 1 the free-spin one.
        /// </summary>
        public PhantomSample[] sample_HotZone_Hit;
        public PhantomSample[] samples_ReelStops;
        public PhantomSample sample_big_winner_snap;
        public PhantomSample sample_big_winner_with_rollup;
        public PhantomSample sample_five_oak;
        public PhantomSample sample_reveal_up;
        public PhantomSample sample_reveal_down;
        public PhantomSample[] samples_BonusHit;
        public PhantomSample sample_total_box;
        public PhantomSample sample_pick;
        public PhantomSample sample_wheel_spin_10sec;
        public PhantomSample sample_wheel_stop;


        /// <summary>
        /// Set in InitializeAssets and handed to mathModel before it initialises its variables.
        /// </summary>
        public MathLoader mathLoader_Game;
        public DeviliciousMathModel mathModel;
        public PaylineConfigData paylineConfigData_Game;


        // KEYS FOR MAPPING ANIMATING AE COMPOSITIONS FOR BONUS GAME ELEMENTS ========================================================================
        
        readonly string[] _string_SymbolBKG = { "BG_Sym_Bkg", "FG_Sym_Bkg" };
        /// <summary>
        /// Base names; CreateSprite adds the AE suffix itself when the asset type is ASSET_AECOMP.
        /// </summary>
        readonly string _string_BG_WildTrans = "BG_Sym_LogoWildTrans";
        readonly string _string_FG_WildTrans = "FG_Sym_LogoWildTrans";

        readonly string _string_BG_SymTrans = "BG_Sym_WildTrans";
        readonly string _string_FG_SymTrans = "FG_Sym_WildTrans";

        readonly string _string_BG_Bkg = "BG_Bkg";
        readonly string _string_FG_Bkg = "FG_Bkg";
        readonly string _string_Bonus_Bkg = "Bonus_Bkg";
        readonly string _string_WB_Bkg = "WB_Bkg";
        readonly string _string_BG_ReelFrame_Bkg = "BG_ReelFrame_Bkg";
        readonly string _string_FG_ReelFrame_Bkg = "FG_ReelFrame_Bkg";


        readonly string _string_ReelFrame = "ReelFrame";

        /// <summary>
        /// Public composition keys for callers; InitializeAssets adjusts several of these
        /// compositions (looping, layer flags, attached effects) before any sprite is cloned from
        /// them.
        /// </summary>
        public readonly string string_Bonus_SelectTiles = "Bonus_SelectTiles";
        public readonly string string_Bonus_FadeTiles = "Bonus_TileFade";
        public readonly string string_Bonus_FadeTilesATTACH = "ATTACH_BonusTileFade";
        public readonly string string_Bonus_FlipTile = "Bonus_TileFlip";
        public readonly string string_BonusTile = "Bonus_Tile";
        public readonly string string_Bonus_TransitionToFG = "Transition_BonusToFG";

        public readonly string string_WB_Arrow = "WB_Arrow";
        public readonly string string_WB_SelectWedge = "WB_SelectWedge";
        public readonly string string_WB_SpinTheWheel = "WB_SpinTheWheel";
        public readonly string string_WB_WheelInner = "WB_WheelInner";
        public readonly string string_WB_WheelOuter = "WB_OuterWheel";

        public readonly string string_WB_GirlIntro = "WB_Girl_IntroStill";
        public readonly string string_WB_GirlOutro = "WB_Girl_OutroStill";

        public readonly string string_Celebrations_FiveofaKind = "Celebrations_FiveofaKind";
        public readonly string string_Celebrations_BigWinIntro01 = "Celebrations_BigWinIntro01";
        public readonly string string_Celebrations_BigWinIntro02 = "Celebrations_BigWinIntro02";
        public readonly string string_Celebrations_Congratulations = "Celebrations_Congratulations";


        readonly string _string_BG_Bkg_Ambient = "BG_Bkg_Ambient";
        readonly string _string_Bonus_Bkg_Ambient = "Bonus_Bkg_Ambient";
        readonly string _string_FG_Bkg_Ambient = "FG_Bkg_Ambient";
        readonly string _string_Payline = "Payline";

        readonly string _string_Heart01 = "ATTACH_HeartVFX01";
        readonly string _string_Heart02 = "ATTACH_HeartVFX02";
        readonly string _string_Heart03 = "ATTACH_HeartVFX03";
        readonly string _string_Burst = "Sym_Burst";
        readonly string _string_Swirl = "Sym_Swirl";
        readonly string _string_Transition_Down = "Transition_Down";
        readonly string _string_Transition_Up = "Transition_Up";

        public readonly string string_WB_SelectBottom = "WB_SelectBottom_ATTACH";
        public readonly string string_WB_SelectMid = "WB_SelectMid_ATTACH";
        public readonly string string_WB_SelectTop = "WB_SelectTop_ATTACH";

        public readonly string string_WB_Top = "VFX_WB_Top_ATTACH";
        public readonly string string_WB_Mid = "VFX_WB_Mid_ATTACH";
        public readonly string string_WB_Bottom = "VFX_WB_Bottom_ATTACH";

        
        /// <summary>
        /// Reel frame tints chosen by CreateFrameColor per game ID; white is the fallback for any
        /// game ID without its own colour.
        /// </summary>
        readonly PhantomColor color_ReelFrameFG = new PhantomColor(0.91372549f, 0.06666667f, 0.54117647f, 1f);
        readonly PhantomColor color_ReelFramePickem = new PhantomColor(0.88235294f, 0.78823529f, 0.22352941f, 1f);
        readonly PhantomColor color_ReelFrameBG = new PhantomColor(0.92156863f, 0.07058824f, 0.18039216f, 1f);
        readonly PhantomColor color_White = new PhantomColor(1f,1f,1f,1f);
        readonly PhantomColor color_FreeGamesHotZone = new PhantomColor(0.98823529f, 0.18823529f, 0.43921569f, 1f);
        readonly PhantomColor color_WheelHotZone = new PhantomColor(0.99215686f, 1f, 0.76078431f, 1f);

        /// <summary>
        /// Glow colours that SetAECompLayers writes to layer 2. The base colour is shared by every
        /// glowing symbol, while free games use one colour per symbol index.
        /// </summary>
        readonly PhantomColor color_BG_Sym_Glow = new PhantomColor(1f, 0.56470588f, 0.91764706f, 1f);
        readonly PhantomColor color_FG_Sym_B_Glow = new PhantomColor(0.71372549f, 0.38431373f, 0.41176471f, 1f);
        readonly PhantomColor color_FG_Sym_F_Glow = new PhantomColor(1f, 0.58823529f, 0f, 1f);
        readonly PhantomColor color_FG_Sym_G_Glow = new PhantomColor(0.95294118f, 0.18431373f, 1f, 1f);
        readonly PhantomColor color_FG_Sym_H_Glow = new PhantomColor(0.30196078f, 0.89411765f, 1f, 1f);
        readonly PhantomColor color_FG_Sym_I_Glow = new PhantomColor(1f, 0.26666667f, 0.53333333f, 1f);
        readonly PhantomColor color_FG_Sym_J_Glow = new PhantomColor(1f, 0.53725490f, 0.97254902f, 1f);



        /// <summary>
        /// Passes the bundle and stage size to AssetMap with a fixed true flag; asset setup itself
        /// happens in InitializeAssets.
        /// </summary>
        public DeviliciousAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }




        /// <summary>
        /// Tears down what InitializeAssets built. Afterwards the tracked-sprite dictionary is
        /// null, so CreateSprite, GetEffect and ResetPaylineEffects cannot be used again.
        /// </summary>
        public void OnDestroy()
        {
            // Runs first so tracked sprites get nullPointers while the dictionary still exists;
            // NullSprites then sets the dictionary to null.
            NullSprites();
            // The bound 2 matches the two game slots allocated for these arrays in
            // InitializeAssets.
            for (int i = 0; i < 2; i++)
            {
                _aeComps_Symbols[i] = null;
                samples_BangUps[i] = null;
                samples_Snaps[i] = null;
            }
            this._aeComps_Symbols = null;
            this.samples_BangUps = null;
            this.samples_BonusHit = null;
            this.samples_ReelStops = null;
            this.samples_Snaps = null;
            this.sample_HotZone_Hit = null;
            this.samples_Intro = null;
        }

        /// <summary>
        /// For each tracked name, calls nullPointers on every sprite, empties its list, then clears
        /// the dictionary and drops the reference. Font sprites in _sprites_TrackedFonts are not
        /// touched here.
        /// </summary>
        private void NullSprites()
        {
            foreach(KeyValuePair<string, List<PhantomSprite>> list in this._sprites_TrackedSprites)
            {
                for(int i = 0; i < list.Value.Count; i++)
                {
                    list.Value[i].nullPointers();
                }
                list.Value.Clear();
            }
            this._sprites_TrackedSprites.Clear();
            this._sprites_TrackedSprites = null;
        }

        

        /// <summary>
        /// Returns the payline particle pool to its starting state: counters go to zero and every
        /// tracked sprite under a payline effect name is stopped and hidden. Names with no tracked
        /// list are skipped.
        /// </summary>
        public void ResetPaylineEffects()
        {
            // With a counter at zero, GetEffect's pre-increment makes the next hand-out come from
            // list position 1.
            for (int i = 0; i < this._iPaylineEffectsIterators.Length; i++)
            {
                this._iPaylineEffectsIterators[i] = 0;
            }
            for (int i = 0; i < this._strings_PaylineParticleEffects.Length; i++)
            {
                List<PhantomSprite> spriteList;
                int ii;
                // TryGetValue skips effect names that have never been created, rather than
                // throwing on a missing key.
                if (this._sprites_TrackedSprites.TryGetValue(this._strings_PaylineParticleEffects[i], out spriteList))
                {
                    for (ii = 0; ii < spriteList.Count; ii++)
                    {
                        spriteList[ii].StopAnimation();
                        spriteList[ii].SetVisible(false);
                    }
                }
            }
        }


        /// <summary>
        /// Builds a sprite of the requested type and records it under assetName, so every sprite
        /// made here stays tracked until NullSprites. midPoint defaults to a default-constructed
        /// PhantomPoint when the caller gives none.
        /// </summary>
        public PhantomSprite CreateSprite(string assetName, int iAssetType, PhantomPoint midPoint = new PhantomPoint())
        {
            PhantomSprite sprite = null;
            switch(iAssetType)
            {
                case ASSET_AECOMP:
                    // The lookup uses the base name plus the AE suffix, but tracking below uses
                    // the bare name.
                    sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.GetAeComposition(assetName + _string_AEComp).Clone(), midPoint);
                    break;
                case ASSET_PARTICLE:
                    sprite = PhantomSpriteFactory.CreateParticleSprite(this.GetParticleSystem(assetName).Clone(), midPoint, 1f, true, true);
                    break;
                case ASSET_TEXTURE:
                    sprite = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON(assetName), midPoint);
                    break;
                case ASSET_MOVIE:
                    sprite = PhantomSpriteFactory.CreateMovieSprite(assetName, midPoint);
                    break;
                // Unknown type codes return before the tracking step, so nothing null enters the
                // dictionary.
                default:
                    return null;
            }

            // The first sprite of a name creates its list; later sprites of the same name append,
            // so a list's order is creation order.
            if (!this._sprites_TrackedSprites.ContainsKey(assetName))
            {
                this._sprites_TrackedSprites.Add(assetName, new List<PhantomSprite>());
            }

            this._sprites_TrackedSprites[assetName].Add(sprite);
            return sprite;
        }

        /// <summary>
        /// Font sprites are made at scale 1 and kept in their own list.
        /// </summary>
        private PhantomSprite CreateSpriteFontTracked(PhantomFont font, PhantomPoint midPoint = new PhantomPoint())
        {
            PhantomSprite sprite = PhantomSpriteFactory.CreateFontSprite(font, midPoint, 1f);
            this._sprites_TrackedFonts.Add(sprite);
            return sprite;
        }

        /// <summary>
        /// Maps an effect name to its counter index. For ASSET_PARTICLE the result is the name's
        /// position in the payline list. For ASSET_AECOMP it is that position plus the list length,
        /// and any other type gives -1. The loop variable itself is the result, so a name not in
        /// the list leaves it equal to the list length.
        /// </summary>
        private int FindIterator(string assetName, int iAssetType)
        {
            int iIterator = -1;
            if (iAssetType == ASSET_PARTICLE)
            {
                for (iIterator = 0; iIterator < this._strings_PaylineParticleEffects.Length; iIterator++)
                {
                    if (assetName.Equals(this._strings_PaylineParticleEffects[iIterator]))
                    {
                        break;
                    }
                }
            }
            else if (iAssetType == ASSET_AECOMP)
            {
                for (iIterator = 0; iIterator < this._strings_PaylineParticleEffects.Length; iIterator++)
                {
                    if (assetName.Equals(this._strings_PaylineParticleEffects[iIterator]))
                    {
                        // Example: "Sym_Burst" sits at position 3 of 5, so this branch returns 3 +
                        // 5 = 8, where the particle branch returns 3.
                        iIterator += this._strings_PaylineParticleEffects.Length;
                        break;
                    }
                }
            }
            return iIterator;
        }

        /// <summary>
        /// Pre-builds the payline particle pool: one sprite per effect name at each of 15 symbol
        /// positions, 15 × 5 = 75 sprites in all, each tracked under its effect name.
        /// </summary>
        private void CreatePaylineEffects()
        {
            int i, ii;
            // DeviliciousSlotEnums._iSymbolRectCoordIDs needs at least this many entries, one
            // coordinate ID per position.
            int iSymbolCount = 15;
            for (i = 0; i < iSymbolCount; i++)
            {
                for (ii = 0; ii < this._strings_PaylineParticleEffects.Length; ii++)
                {
                    CreateSprite(this._strings_PaylineParticleEffects[ii], ASSET_PARTICLE, this.Coords.GetMidPoint(DeviliciousSlotEnums._iSymbolRectCoordIDs[i]));
                }
            }
        }

        /// <summary>
        /// Hands out a visible sprite for an effect name. If the name already has a tracked list
        /// and FindIterator gives a counter, the next pooled sprite is reused. Otherwise a fresh
        /// sprite is created and tracked.
        /// </summary>
        private PhantomSprite GetEffect(string assetName, int iAssetType)
        {
            List<PhantomSprite> spriteList;
            PhantomSprite sprite = null;
            if(this._sprites_TrackedSprites.TryGetValue(assetName, out spriteList))
            {
                // FindIterator is consulted only when the name already has a list, so a first
                // request for any name goes straight to CreateSprite at the bottom.
                int iIterator = FindIterator(assetName, iAssetType);
                if(iIterator != -1)
                {
                    // Trace: after CreatePaylineEffects a list holds 15 sprites. Calls 1 to 14
                    // return positions 1 to 14. On call 15 the counter reaches 15, so a new sprite
                    // is made and the list grows to 16. Call 16 then makes 16 >= 16, so from here
                    // each call creates another sprite.
                    if(++this._iPaylineEffectsIterators[iIterator] >= spriteList.Count)
                    {
                        // CreateSprite appends this sprite to the same list, which is why the list
                        // count keeps pace with the counter.
                        sprite = CreateSprite(assetName, iAssetType);
                        sprite.SetVisible(true);
                        return sprite;
                    }
                    // Position 0 is never returned after a reset, because the counter is
                    // incremented before it is used.
                    sprite = spriteList[this._iPaylineEffectsIterators[iIterator]];
                    sprite.SetVisible(true);
                    return sprite;
                }
            }
            // Names with no tracked list, or types FindIterator maps to -1, get a new sprite at
            // the default midpoint.
            return this.CreateSprite(assetName, iAssetType);
        }
        /// <summary>
        /// Fills every table the other members read. The collections are allocated before any
        /// CreateSprite or AttachEFX call below, because both write to the tracked-sprite
        /// dictionary.
        /// </summary>
        protected override void InitializeAssets()
        {
            this._sprites_TrackedSprites = new Dictionary<string, List<PhantomSprite>>();
            this._sprites_TrackedFonts = new List<PhantomSprite>();
            this._aeComps_Symbols = new AnimatingAEComposition[2][];
            this._animTileMaps_Symbols = new AnimatingTileMap[2][];
            this.samples_BangUps = new PhantomSample[2][];
            this.samples_Snaps = new PhantomSample[2][];
            this.sample_HotZone_Hit = new PhantomSample[2];
            this.samples_Ambient = new PhantomSample[GameStateHelper.NUMBER_OF_VALID_GAME_STATES];
            this.samples_Intro = new PhantomSample[GameStateHelper.NUMBER_OF_VALID_GAME_STATES];

            // Order as used by ChangeReelFrameColor, which tints each listed layer with the same
            // colour.
            this._iReelFrameLayers = new int[4] { 3, 2, 1, 4 };
            // Order sets each effect's counter index in FindIterator: Heart01 0, Heart02 1,
            // Heart03 2, Burst 3, Swirl 4.
            this._strings_PaylineParticleEffects = new string[] { this._string_Heart01, this._string_Heart02, this._string_Heart03, this._string_Burst, this._string_Swirl };
            // One counter per effect name, all starting at zero.
            this._iPaylineEffectsIterators = new int[this._strings_PaylineParticleEffects.Length];
            int i = 0, ii = 0;
            AnimatingAEComposition aeComp;

            // These adjust the shared compositions that CreateSprite later looks up, so every
            // sprite created afterwards from these names starts from the adjusted state.
            aeComp = this.GetAeComposition(this.string_Bonus_SelectTiles + _string_AEComp);
            aeComp.SetLoopFlag(true, -1);
            aeComp = this.GetAeComposition(this.string_WB_SelectWedge + _string_AEComp);
            aeComp.SetAttachedLayersToAnimateSimultaneously(false);
            aeComp.GetLayer(0).SetIgnoreRotation(true);
            aeComp.GetLayer(1).SetIgnoreRotation(true);
            aeComp.GetLayer(2).SetIgnoreRotation(true);


            // Both name arrays have 11 entries; the loop takes its bound from the first and its
            // asset names from the second.
            string[] stringsSymLayerNames = new string[] { "Sym_Logo", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_J" };
            string[] stringsSymLayerNameswild = new string[] { "Sym_LogoWild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_J"};
            for (i = 0; i < 2; i++)
            {
                // Sixteen slots per game slot; the loop fills positions 0 to 10, the lines below
                // set 11, 12 and 14, and 13 and 15 stay null.
                this._aeComps_Symbols[i] = new AnimatingAEComposition[16];
                this._animTileMaps_Symbols[i] = new AnimatingTileMap[16];
                // Game slot 0 takes the "BG_" prefix and slot 1 "FG_", e.g. slot 1, position 2
                // loads "FG_Sym_B_AECompData".
                string prefix = (i == 0) ? "BG_" : "FG_";
                for (ii = 0; ii < stringsSymLayerNames.Length; ii++)
                {
                    this._aeComps_Symbols[i][ii] = this.GetAeComposition(prefix + stringsSymLayerNameswild[ii] + _string_AEComp);
                    this._animTileMaps_Symbols[i][ii] = this.CreateAnimatingTileMap(prefix + stringsSymLayerNameswild[ii]);
                }
            }
            // Overwrites position 0 and fills 11, 12 and 14 for slot 0; positions 11 and 12 use
            // unprefixed names shared by both slots.
            this._aeComps_Symbols[0][0] = this.GetAeComposition("BG_Sym_LogoWild_AECompData");
            this._aeComps_Symbols[0][14] = this.GetAeComposition("BG_Sym_Wild_AECompData");
            this._aeComps_Symbols[0][11] = this.GetAeComposition("Sym_WheelWild_AECompData");
            this._aeComps_Symbols[0][12] = this.GetAeComposition("Sym_FreeGames_AECompData");

            // Position 0's tile map is replaced with the "Sym_Logo" asset instead of the
            // "Sym_LogoWild" one the loop loaded.
            this._animTileMaps_Symbols[0][0] = this.CreateAnimatingTileMap("BG_Sym_Logo");
            this._animTileMaps_Symbols[0][14] = this.CreateAnimatingTileMap("BG_Hotzone");
            this._animTileMaps_Symbols[0][11] = this.CreateAnimatingTileMap("Sym_Wheel");
            this._animTileMaps_Symbols[0][12] = this.CreateAnimatingTileMap("Sym_FreeGames");

            this._aeComps_Symbols[1][0] = this.GetAeComposition("FG_Sym_LogoWild_AECompData");
            this._aeComps_Symbols[1][14] = this.GetAeComposition("FG_Sym_Wild_AECompData");
            this._aeComps_Symbols[1][11] = this.GetAeComposition("Sym_WheelWild_AECompData");
            this._aeComps_Symbols[1][12] = this.GetAeComposition("Sym_FreeGames_AECompData");
            // Only positions 0 and 14 are set for slot 1, so its tile maps at 11 and 12 stay null
            // and CreateSymbol gives those symbols none.
            this._animTileMaps_Symbols[1][0] = this.CreateAnimatingTileMap("FG_Sym_Logo");
            this._animTileMaps_Symbols[1][14] = this.CreateAnimatingTileMap("FG_Hotzone");


            aeComp = this.GetAeComposition(this.string_Bonus_TransitionToFG + _string_AEComp);
            aeComp.SetColorForLayer(4, new PhantomColor(0f, 0f, 0f, 1f));
            


            // Every layer index listed in DeviliciousSlotEnums.LAYERS_Bonus_TileFade is disabled
            // on the shared composition.
            aeComp = this.GetAeComposition(this.string_Bonus_FadeTiles + _string_AEComp);
            for(i = 0; i < DeviliciousSlotEnums.LAYERS_Bonus_TileFade.Length; i++)
            {
                aeComp.SetLayerDisabled(DeviliciousSlotEnums.LAYERS_Bonus_TileFade[i], true);
            }


            aeComp = this.GetAeComposition("Transition_BonusToFG_AECompData");
            // Nothing is tracked yet at this point, so GetEffect skips the counters and
            // CreateSprite makes and tracks a fresh "ATTACH_Transition" particle, which replaces
            // layer 17.
            this.AttachEFX(aeComp, 17, "ATTACH_Transition");

            aeComp = this.GetAeComposition(this.string_WB_SpinTheWheel + _string_AEComp);
            aeComp.SetLoopFlag(true, -1);

            aeComp = this.GetAeComposition(this.string_WB_Arrow + _string_AEComp);
            aeComp.SetLoopFlag(true, -1);

            //FONTS
            _font_FreeGameFont = this.GetPhantomFont("Font1", "FGFont_");
            // Both fonts come from the same "Font1" source and differ only in their second
            // argument.
            _font_TallyFont = this.GetPhantomFont("Font1", "TallyFont_");

            //SOUND
            samples_Intro[(int)GameState.GS_BASE] = this.GetPhantomSample("GameIntro");
            // Intro and ambient arrays are indexed by the GameState value cast to int, so each
            // index must be below NUMBER_OF_VALID_GAME_STATES. The two bonus states have no intro
            // sample.
            samples_Intro[(int)GameState.GS_FREEGAMES] = this.GetPhantomSample("intro");
            samples_Intro[(int)GameState.GS_WHEELBONUS] = null;
            samples_Intro[(int)GameState.GS_PICKEM] = null;

            samples_Ambient[(int)GameState.GS_BASE] = this.GetPhantomSample("base_loop");
            samples_Ambient[(int)GameState.GS_FREEGAMES] = this.GetPhantomSample("fs_loop");
            samples_Ambient[(int)GameState.GS_PICKEM] = this.GetPhantomSample("pick_loop");
            samples_Ambient[(int)GameState.GS_WHEELBONUS] = this.GetPhantomSample("wheel_bonus_music");

            // Index 0 is used for base play and index 1 for free spins, matching the two game
            // slots.
            sample_HotZone_Hit[0] = this.GetPhantomSample("hotzone_hit");
            sample_HotZone_Hit[1] = this.GetPhantomSample("hotzone_hit_freespin");
            sample_big_winner_snap = this.GetPhantomSample("big_winner_snap");
            sample_big_winner_with_rollup = this.GetPhantomSample("big_winner_with_rollup");
            sample_five_oak = this.GetPhantomSample("five_oak");

            // CreatePhantomSamples numbers from 1, so this loads "b1" to "b5".
            samples_BangUps[0] = this.CreatePhantomSamples("b", 5);
            // The free-spin slot has a single-entry array rather than a null, so code indexing
            // [1][0] finds a sample.
            samples_BangUps[1] = new PhantomSample[1] { this.GetPhantomSample("freespin_rollup") };
            samples_Snaps[0] = new PhantomSample[1] { this.GetPhantomSample("snap") };
            samples_Snaps[1] = new PhantomSample[1] { this.GetPhantomSample("freespin_rollup_snap") };

            sample_outro = this.GetPhantomSample("outro");
            sample_pick = this.GetPhantomSample("pick");
            sample_reveal_down = this.GetPhantomSample("reveal_down");
            sample_reveal_up = this.GetPhantomSample("reveal_up");
            sample_wheel_spin_10sec = this.GetPhantomSample("wheel_spin_10sec");
            sample_wheel_stop = this.GetPhantomSample("wheel_stop");
            sample_total_box = this.GetPhantomSample("total_box");
            // Loads "rstop1" to "rstop5" and "wheel1" to "wheel3".
            this.samples_ReelStops = this.CreatePhantomSamples("rstop", 5);
            this.samples_BonusHit = this.CreatePhantomSamples("wheel", 3);


            //LOADERS
            assetMapCoordLoader = GetCoordLoader("DeviliciousCoords");
            // The payline configuration is parsed from the "DeviliciousPaylineConfig" text asset.
            mathLoader_Game = GetMathLoader();
            paylineConfigData_Game = new PaylineConfigData(GetTextAssetData("DeviliciousPaylineConfig"));

            //MODEL
            mathModel = new DeviliciousMathModel();
            // The model gets the loader, initialises its variables and then receives the payline
            // configuration, in that order.
            mathModel.SetMathLoader(this.mathLoader_Game);
            mathModel.InitMathVars();
            mathModel.AddPaylineConfig(this.paylineConfigData_Game);

            //MOVIE
            sprite_Movie = this.CreateSprite("Devilicious_Movie", ASSET_MOVIE, this.Coords.GetMidPoint(35));

            //TEXTURE SPRITES
            //background
            bundle.GetAnimatingAeCompositionDef(_string_BG_Bkg + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(_string_FG_Bkg + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(_string_Bonus_Bkg + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(_string_WB_Bkg + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(_string_FG_ReelFrame_Bkg + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(_string_BG_ReelFrame_Bkg + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(_string_BG_WildTrans + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(_string_FG_WildTrans + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(_string_BG_SymTrans + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(_string_FG_SymTrans + _string_AEComp);



            // Results of these bundle lookups are not kept; the calls only request each definition
            // or frame by name during setup.
            bundle.GetAnimatingAeCompositionDef(this.string_Bonus_SelectTiles + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(this.string_Bonus_FadeTiles + _string_AEComp);
            bundle.GetAnimatingAeCompositionDef(this.string_Bonus_FlipTile + _string_AEComp);
            bundle.GetJsonData().GetFrameNamed(this.string_BonusTile);
            bundle.GetParticleSystemDef(this.string_Bonus_FadeTilesATTACH);

            bundle.GetAnimatingAeCompositionDef(this.string_WB_WheelInner + _string_AEComp);
            bundle.GetJsonData().GetFrameNamed(this.string_WB_WheelOuter);


            //PARTICLE EMITTERS
            bundle.GetParticleSystemDef(_string_Heart01);
            // The five payline effect names are looked up here along with the wheel-bonus and
            // ambient particle definitions.
            bundle.GetParticleSystemDef(_string_Heart02);
            bundle.GetParticleSystemDef(_string_Heart03);
            bundle.GetParticleSystemDef(_string_Burst);
            bundle.GetParticleSystemDef(_string_Swirl);
            bundle.GetParticleSystemDef(this.string_WB_Mid);
            bundle.GetParticleSystemDef(this.string_WB_Top);
            bundle.GetParticleSystemDef(this.string_WB_Bottom);
            bundle.GetParticleSystemDef(this.string_WB_SelectBottom);
            bundle.GetParticleSystemDef(this.string_WB_SelectMid);
            bundle.GetParticleSystemDef(this.string_WB_SelectTop);
            bundle.GetAnimatingAeCompositionDef(this._string_BG_WildTrans + _string_AEComp);
            bundle.GetParticleSystemDef(_string_Bonus_Bkg_Ambient);
            bundle.GetParticleSystemDef("ATTACH_CongratulationsIntro");
            bundle.GetAnimatingAeCompositionDef("Sym_FreeGamesWild_AECompData");
        }

        /// <summary>
        /// Loads count samples named tag followed by 1 to count, e.g. ("wheel", 3) gives "wheel1",
        /// "wheel2", "wheel3". A count of zero returns an empty array.
        /// </summary>
        private PhantomSample[] CreatePhantomSamples(string tag, int count)
        {
            PhantomSample[] samples = new PhantomSample[count];
            for (int i = 0; i < count; i++)
            {
                samples[i] = this.GetPhantomSample(tag + (i + 1));
            }
            return samples;
        }

        /// <summary>
        /// Wraps the single tile map found under baseAssetName in a new AnimatingTileMap on every
        /// call, so repeated calls give separate instances.
        /// </summary>
        private AnimatingTileMap CreateAnimatingTileMap(string baseAssetName)
        {
            //load animating tilemap
            PhantomTileMap pm = GetPhantomTileMap(new string[] { baseAssetName });
            return new AnimatingTileMap(pm);
        }



        //------------------------------------------------------------------------
        public PhantomSprite CreateSpriteReelFrameBackground(PhantomPoint point_Mid, int gameID)
        {
            // Only free games and base have a reel frame background; any other game ID returns
            // null.
            switch(gameID)
            {
                case GameStateHelper.GS_FREEGAMES:
                    return CreateSprite(this._string_FG_ReelFrame_Bkg, ASSET_AECOMP, point_Mid);
                case GameStateHelper.GS_BASE:
                    return CreateSprite(this._string_BG_ReelFrame_Bkg, ASSET_AECOMP, point_Mid);
            }
            return null;
        }
        /// <summary>
        /// Covers four game states; any other ID returns null and creates nothing.
        /// </summary>
        public PhantomSprite CreateSpriteBackground(PhantomPoint point_Mid, int gameID)
        {
            switch(gameID)
            {
                case GameStateHelper.GS_FREEGAMES:
                    return CreateSprite(this._string_FG_Bkg, ASSET_AECOMP, point_Mid);
                case GameStateHelper.GS_PICKEM:
                    return CreateSprite(this._string_Bonus_Bkg, ASSET_AECOMP, point_Mid);
                case GameStateHelper.GS_WHEELBONUS:
                    return CreateSprite(this._string_WB_Bkg, ASSET_AECOMP, point_Mid);
                case GameStateHelper.GS_BASE:
                    return CreateSprite(this._string_BG_Bkg, ASSET_AECOMP, point_Mid);
            }
            return null;
        }


        public PhantomSprite CreateSpriteReelFrame(int iGameID)
        {
            // The frame is always placed at coordinate ID 1, and its colour is set once at
            // creation.
            PhantomSprite reelFrameSprite = CreateSprite(this._string_ReelFrame, ASSET_AECOMP, this.Coords.GetMidPoint(1));
            this.ChangeReelFrameColor(reelFrameSprite.GetAEComp(), iGameID);
            return reelFrameSprite;
        }



        /// <summary>
        /// The wheel bonus state has no ambient particle system here and gets null, like any
        /// unknown ID.
        /// </summary>
        public PhantomSprite CreateAmbientBackgroundParticleSystem(int iGameID)
        {
            switch(iGameID)
            {
                case GameStateHelper.GS_FREEGAMES:
                    return this.CreateSprite(this._string_FG_Bkg_Ambient, ASSET_PARTICLE, this.Coords.GetMidPoint(1));
                case GameStateHelper.GS_PICKEM:
                    return this.CreateSprite(this._string_Bonus_Bkg_Ambient, ASSET_PARTICLE, this.Coords.GetMidPoint(1));
                case GameStateHelper.GS_BASE:
                    return this.CreateSprite(this._string_BG_Bkg_Ambient, ASSET_PARTICLE, this.Coords.GetMidPoint(1));
            }
            return null;
        }

        /// <summary>
        /// Picks the reel frame tint; wheel bonus and any other ID fall to white.
        /// </summary>
        PhantomColor CreateFrameColor(int gameID)
        {
            switch(gameID)
            {
                case GameStateHelper.GS_FREEGAMES:
                    return this.color_ReelFrameFG;
                case GameStateHelper.GS_BASE:
                    return this.color_ReelFrameBG;
                case GameStateHelper.GS_PICKEM:
                    return this.color_ReelFramePickem;
                default:
                    return this.color_White;
            }
        }

        /// <summary>
        /// Takes a particle sprite from GetEffect, so names in the payline list may reuse a pooled
        /// sprite. The sprite replaces layer iLayer of the composition, the simultaneous-animation
        /// flag is then set, and the sprite is returned.
        /// </summary>
        PhantomSprite AttachEFX(AnimatingAEComposition aeComp_AttachTo, int iLayer, string sAttachLayer, bool bLayersAnimateSimultaneously = true)
        {
            PhantomSprite sprite = GetEffect(sAttachLayer, ASSET_PARTICLE);
            aeComp_AttachTo.ReplaceLayerWithPhantomSprite(iLayer, sprite, false);
            aeComp_AttachTo.SetAttachedLayersToAnimateSimultaneously(bLayersAnimateSimultaneously);
            return sprite;
        }

        /// <summary>
        /// Applies one colour to every layer index in _iReelFrameLayers; the colour comes from
        /// CreateFrameColor for the game ID.
        /// </summary>
        void ChangeReelFrameColor(AnimatingAEComposition _aeComp_ReelFrame, int iGameID)
        {
            int i = 0;
            PhantomColor color = CreateFrameColor(iGameID);
            for (i = 0; i < _iReelFrameLayers.Length; i++)
            {
                _aeComp_ReelFrame.SetColorForLayer(_iReelFrameLayers[i], color);
            }
        }

        /// <summary>
        /// The out transition uses the "Transition_Up" particle and the in transition
        /// "Transition_Down"; both are placed at coordinate ID 0 and tracked.
        /// </summary>
        public PhantomSprite CreateSpriteTransitionParticle(bool bIsOutTransition)
        {
            PhantomSprite _sprite_ParticleTransition;
            if (bIsOutTransition)
            {
                _sprite_ParticleTransition = this.CreateSprite(this._string_Transition_Up, ASSET_PARTICLE, this.Coords.GetMidPoint(0));
            }
            else
            {
                _sprite_ParticleTransition = this.CreateSprite(this._string_Transition_Down, ASSET_PARTICLE, this.Coords.GetMidPoint(0));
            }
            return _sprite_ParticleTransition;
        }

        public PhantomSprite CreateSpritePaylineSparkles()
        {
            // Created with the default midpoint, so callers position the returned sprite
            // themselves.
            return this.CreateSprite(this._string_Payline, ASSET_PARTICLE);
        }
        /// <summary>
        /// Creates a symbol with no composition passed in, then attaches the tile map for
        /// [iGameID][iSymbolIndex] when one exists. iGameID indexes a two-entry array, so it must
        /// be 0 or 1.
        /// </summary>
        private DeviliciousSymbol CreateSymbol(int iSymbolIndex, int iGameID, float fWidth, float fHeight)
        {
            DeviliciousSymbol symbol = new DeviliciousSymbol(iSymbolIndex, null, fWidth, fHeight);
            AnimatingTileMap atm;
            if((atm = this._animTileMaps_Symbols[iGameID][iSymbolIndex]) != null)
            {
                symbol.SetAnimatingComposition(atm);
                return symbol;
            }
            return symbol;
        }

        /// <summary>
        /// Returns the symbol's composition, building it on first use. A symbol that already has
        /// one reuses its first entry and only gets its particles re-attached. Otherwise the shared
        /// template is cloned, adjusted and stored on the symbol. Returns null when there is no
        /// template.
        /// </summary>
        public AnimatingAEComposition GetAEComp(int iGameID, DeviliciousSymbol symbol)
        {
            AnimatingAEComposition aeComp_Symbol = null;
            int iSymbolID = symbol.GetIndex();
            if (symbol.GetAECompSymbolAnimations().Count != 0)
            {
                aeComp_Symbol = symbol.GetAECompSymbolAnimations()[0].GetAEComp();
                // Re-attaching on reuse takes fresh sprites through GetEffect for the effect
                // layers, and passes false so those layers end up enabled.
                SetAECompParticles(iGameID, symbol, false);
            }
            else if ((aeComp_Symbol = this.GetSymbolAEComposition(iSymbolID, iGameID)) != null)
            {
                // The clone is modified rather than the template, so the shared entry in
                // _aeComps_Symbols keeps its layer settings.
                aeComp_Symbol = aeComp_Symbol.Clone();
                this.SetAECompLayers(iGameID, iSymbolID, aeComp_Symbol);
               
                // Stored before SetAECompParticles runs, because that method reads the symbol's
                // first composition entry.
                symbol.SetAECompAsSymbolAnimation(aeComp_Symbol);
                SetAECompParticles(iGameID, symbol, false);
                
            }
            return aeComp_Symbol;
        }
      

        /// <summary>
        /// Per-symbol layer setup on a cloned composition. Indices 2 and 6 to 10 get a glow colour
        /// on layer 2. Index 0 has different layers disabled in free games and in base. Index 11
        /// has the same six layers disabled in every game. All other indices are left unchanged.
        /// </summary>
        void SetAECompLayers(int iGameID, int iSymbolID, AnimatingAEComposition aeComp_Symbol)
        {
            switch (iSymbolID)
            {
                // Free games use the colour for this symbol, and any other game ID falls to the
                // shared base glow colour.
                case 2:
                    if (iGameID == GameStateHelper.GS_FREEGAMES)
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_FG_Sym_B_Glow);
                    }
                    else
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_BG_Sym_Glow);
                    }
                    break;
                case 6:
                    if (iGameID == GameStateHelper.GS_FREEGAMES)
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_FG_Sym_F_Glow);
                    }
                    else
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_BG_Sym_Glow);
                    }
                    break;
                case 7:
                    if (iGameID == GameStateHelper.GS_FREEGAMES)
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_FG_Sym_G_Glow);
                    }
                    else
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_BG_Sym_Glow);
                    }
                    break;
                case 8:
                    if (iGameID == GameStateHelper.GS_FREEGAMES)
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_FG_Sym_H_Glow);
                    }
                    else
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_BG_Sym_Glow);
                    }
                    break;
                case 9:
                    if (iGameID == GameStateHelper.GS_FREEGAMES)
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_FG_Sym_I_Glow);
                    }
                    else
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_BG_Sym_Glow);
                    }
                    break;
                case 10:
                    if (iGameID == GameStateHelper.GS_FREEGAMES)
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_FG_Sym_J_Glow);
                    }
                    else
                    {
                        aeComp_Symbol.SetColorForLayer(2, this.color_BG_Sym_Glow);
                    }
                    break;
                // Only free games and base change this symbol's layers; any other game ID leaves
                // them all enabled.
                case 0:
                    if (iGameID == GameStateHelper.GS_FREEGAMES)
                    {
                       
                        aeComp_Symbol.SetLayerDisabled(25, true);
                        aeComp_Symbol.SetLayerDisabled(26, true);
                        aeComp_Symbol.SetLayerDisabled(24, true);
                        aeComp_Symbol.SetLayerDisabled(1, true);

                    }
                    else if (iGameID == GameStateHelper.GS_BASE)
                    {
                        aeComp_Symbol.SetLayerDisabled(1, true);
                        aeComp_Symbol.SetLayerDisabled(5, true);
                        aeComp_Symbol.SetLayerDisabled(14, true);
                        aeComp_Symbol.SetLayerDisabled(15, true);
                        aeComp_Symbol.SetLayerDisabled(16, true);
                        aeComp_Symbol.SetLayerDisabled(8, true);
                        aeComp_Symbol.SetLayerDisabled(9, true);
                    }
                    break;
                // No game check here, so the same layers are disabled whichever game ID is passed.
                case 11:
                    aeComp_Symbol.SetLayerDisabled(1, true);
                    aeComp_Symbol.SetLayerDisabled(13, true);
                    aeComp_Symbol.SetLayerDisabled(22, true);
                    aeComp_Symbol.SetLayerDisabled(23, true);
                    aeComp_Symbol.SetLayerDisabled(24, true);
                    aeComp_Symbol.SetLayerDisabled(25, true);
                    break;
            }
        }


        /// <summary>
        /// Attaches particle sprites to chosen layers of the symbol's first composition and sets
        /// those layers' disabled flag to bShouldDisableLayers, so false enables them. A null
        /// symbol returns at once. The symbol must already hold a composition, since entry [0] is
        /// read.
        /// </summary>
        public void SetAECompParticles(int iGameID, DeviliciousSymbol symbol, bool bShouldDisableLayers = false)
        {
            if (symbol == null) return;
            AnimatingAEComposition aeComp_Symbol = symbol.GetAECompSymbolAnimations()[0].GetAEComp();
            // Indices 13 and 15, and any index not listed, get no particles.
            switch (symbol.GetIndex())
            {
                // Base uses Heart01 and every other game ID uses Heart03.
                case 1:
                    if (iGameID == GameStateHelper.GS_BASE)
                    {
                        AttachEFX(aeComp_Symbol, 3, _string_Heart01);
                        aeComp_Symbol.SetLayerDisabled(3, bShouldDisableLayers);
                    }
                    else
                    {
                        AttachEFX(aeComp_Symbol, 3, _string_Heart03);
                        aeComp_Symbol.SetLayerDisabled(3, bShouldDisableLayers);
                    }
                    break;
                // Symbols 2 to 5 take Heart01 on layer 1 and Burst on layer 0; 6 to 10 below take
                // Swirl on layer 0 instead.
                case 2:
                case 3:
                case 4:
                case 5:
                    AttachEFX(aeComp_Symbol, 1, _string_Heart01);
                    aeComp_Symbol.SetLayerDisabled(1, bShouldDisableLayers);
                    AttachEFX(aeComp_Symbol, 0, _string_Burst);
                    aeComp_Symbol.SetLayerDisabled(0, bShouldDisableLayers);
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    AttachEFX(aeComp_Symbol, 1, _string_Heart01);
                    aeComp_Symbol.SetLayerDisabled(1, bShouldDisableLayers);
                    AttachEFX(aeComp_Symbol, 0, _string_Swirl);
                    aeComp_Symbol.SetLayerDisabled(0, bShouldDisableLayers);
                    break;
                case 14:
                    // A non-bonus symbol gets Heart01 on layer 1. A bonus symbol's layer depends
                    // on its hidden ID: 2 for 12, 6 for 11, matching the layers used for symbols
                    // 12 and 11 below. Any other hidden ID attaches nothing.
                    if(!symbol.IsBonusSymbol())
                    {
                        AttachEFX(aeComp_Symbol, 1, _string_Heart01);
                        aeComp_Symbol.SetLayerDisabled(1, bShouldDisableLayers);
                    }
                    else
                    {
                        if(symbol.HiddenSymbolID == 12)
                        {
                            AttachEFX(aeComp_Symbol, 2, _string_Heart02);
                            aeComp_Symbol.SetLayerDisabled(2, bShouldDisableLayers);
                        }
                        else if(symbol.HiddenSymbolID == 11)
                        {
                            AttachEFX(aeComp_Symbol, 6, _string_Heart02);
                            aeComp_Symbol.SetLayerDisabled(6, bShouldDisableLayers);
                        }
                    }
                    break;
                // Only free games and base attach anything for this symbol; any other game ID
                // leaves it without particles.
                case 0:
                    if (iGameID == GameStateHelper.GS_FREEGAMES)
                    {
                        AttachEFX(aeComp_Symbol, 6, _string_Heart03);
                        aeComp_Symbol.SetLayerDisabled(6, bShouldDisableLayers);
                    }
                    else if (iGameID == GameStateHelper.GS_BASE)
                    {
                        AttachEFX(aeComp_Symbol, 4, _string_Heart02);
                        aeComp_Symbol.SetLayerDisabled(4, bShouldDisableLayers);
                    }
                    break;
                case 12:
                    AttachEFX(aeComp_Symbol, 2, _string_Heart02);
                    aeComp_Symbol.SetLayerDisabled(2, bShouldDisableLayers);
                    break;
                case 11:
                    AttachEFX(aeComp_Symbol, 6, _string_Heart02);
                    aeComp_Symbol.SetLayerDisabled(6, bShouldDisableLayers);
                    break;


            }
        }

        /// <summary>
        /// Builds the symbol's transition sprite once; if the symbol already has one, nothing
        /// changes. Symbol 0 uses the logo-wild transition and every other index the symbol
        /// transition, each with a heart particle on a set layer.
        /// </summary>
        public void SetAECompSymbolTransition(int iGameID, DeviliciousSymbol symbol)
        {
            PhantomSprite sprite = symbol.Transition;
            if (sprite == null)
            {
                int id = symbol.GetIndex();
                switch (id)
                {
                    // The attached layer and heart effect differ by game: base uses layer 6 with
                    // Heart02, free games layer 12 with Heart03.
                    case 0:
                        if (iGameID == GameStateHelper.GS_BASE)
                        {
                            sprite = CreateSprite(this._string_BG_WildTrans, ASSET_AECOMP);
                            AttachEFX(sprite.GetAEComp(), 6, _string_Heart02);
                        }
                        else if (iGameID == GameStateHelper.GS_FREEGAMES)
                        {
                            sprite = CreateSprite(this._string_FG_WildTrans, ASSET_AECOMP);
                            AttachEFX(sprite.GetAEComp(), 12, _string_Heart03);
                        }
                        break;
                    // Both games attach Heart02 to layer 1.
                    default:
                        if (iGameID == GameStateHelper.GS_BASE)
                        {
                            sprite = CreateSprite(this._string_BG_SymTrans, ASSET_AECOMP);
                            AttachEFX(sprite.GetAEComp(), 1, _string_Heart02);
                        }
                        else if (iGameID == GameStateHelper.GS_FREEGAMES)
                        {
                            sprite = CreateSprite(this._string_FG_SymTrans, ASSET_AECOMP);
                            AttachEFX(sprite.GetAEComp(), 1, _string_Heart02);
                        }
                        break;
                }
                // For a game ID other than base or free games, sprite is still null here, so the
                // next call tries again.
                symbol.Transition = sprite;
            }
        }

        /// <summary>
        /// Builds the symbol's hot zone composition once from a cloned template, with some layers
        /// disabled or recoloured, and stores it on the symbol. An existing hot zone is left as is.
        /// </summary>
        public void SetAECompHotZoneSymbol(int iGameID, DeviliciousSymbol symbol)
        {
            AnimatingAEComposition aeComp = symbol.HotZone;
            if (aeComp == null)
            {
                switch (symbol.GetIndex())
                {
                    // The template comes from _aeComps_Symbols[iGameID], so only game IDs 0 and 1
                    // can index it.
                    case 0:
                        if (iGameID == GameStateHelper.GS_BASE)
                        {
                            aeComp = this._aeComps_Symbols[iGameID][symbol.GetIndex()].Clone();
                            aeComp.SetLayerDisabled(0, true);
                            aeComp.SetLayerDisabled(6, true);
                        }
                        else if (iGameID == GameStateHelper.GS_FREEGAMES)
                        {
                            aeComp = this._aeComps_Symbols[iGameID][symbol.GetIndex()].Clone();
                            aeComp.SetLayerDisabled(18, true);
                            aeComp.SetLayerDisabled(19, true);
                            aeComp.SetLayerDisabled(20, true);
                            aeComp.SetLayerDisabled(21, true);
                            aeComp.SetLayerDisabled(0, true);
                        }
                        break;
                    // Symbol 12 uses the "Sym_FreeGamesWild" composition for every game, with
                    // layer 21 tinted.
                    case 12:
                        aeComp = GetAeComposition("Sym_FreeGamesWild" + _string_AEComp).Clone();
                        aeComp.SetColorForLayer(21, this.color_FreeGamesHotZone);
                        break;
                    // Clones the slot's position-11 template, tints layer 22 and disables layers 0
                    // and 12, regardless of game ID.
                    case 11:
                        aeComp = this._aeComps_Symbols[iGameID][symbol.GetIndex()].Clone();
                        
                        aeComp.SetColorForLayer(22, color_WheelHotZone);
                        aeComp.SetLayerDisabled(0, true);
                        aeComp.SetLayerDisabled(12, true);
                        break;
                    // Every other index gets a plain clone of the base or free-game wild
                    // composition; other game IDs leave HotZone null.
                    default:
                        if (iGameID == GameStateHelper.GS_BASE)
                        {
                            aeComp = GetAeComposition("BG_Sym_Wild" + _string_AEComp).Clone();
                        }
                        else if (iGameID == GameStateHelper.GS_FREEGAMES)
                        {
                            aeComp = GetAeComposition("FG_Sym_Wild" + _string_AEComp).Clone();
                        }
                        break;
                }

                symbol.HotZone = aeComp;
            }
        }


        /// <summary>
        /// Builds the 16 symbols for a reel set. Symbol size comes from the rect with coordinate ID
        /// 42, and the game slot is iReelSetID / 2.
        /// </summary>
        public HydraSymbol[] CreateSymbolList(int iReelSetID)
        {
            // Integer division: reel sets 0 and 1 map to slot 0, and 2 and 3 to slot 1. The result
            // indexes two-entry arrays, so it must be 0 or 1.
            int iGameID = iReelSetID / 2;
            int i = 0;
            DeviliciousSymbol symbol;
            DeviliciousSymbol[] symbols = new DeviliciousSymbol[16];
            PhantomRect symbolRect = this.Coords.GetRect(42);
            float symbolRectWidth = symbolRect.w;
            float symbolRectHeight = symbolRect.h;

            // One tracked background sprite is made per call and the same instance is assigned to
            // every symbol.
            PhantomSprite backgroundSprite = this.CreateSprite(_string_SymbolBKG[iGameID], ASSET_TEXTURE);

            
            for (i = 0; i < 16; i++)
            {
                symbol = this.CreateSymbol(i, iGameID, symbolRectWidth, symbolRectHeight);

                // Congratulations and pick'em reel sets get no pay table; all others take pays for
                // each index from the math model.
                if (iReelSetID != DeviliciousReelController.ID_KEY_CONGRATS && iReelSetID != DeviliciousReelController.ID_KEY_PICKEM)
                {
                    symbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(i));
                }
                symbol.Background = backgroundSprite;
                symbol.SetRenderBehavior(true, false);

                symbols[i] = symbol;
            }
            // Positions 14 and 15 end up without the shared background.
            symbols[14].Background = null;
            symbols[15].Background = null;

            return symbols;
        }

        /// <summary>
        /// Returns the shared template rather than a clone, so a caller that changes its layers
        /// must clone it first, as GetAEComp does.
        /// </summary>
        public AnimatingAEComposition GetSymbolAEComposition(int iUniqueID, int iGameID)
        {
            // Rejects indices of 16 or more and any game ID other than base or free games,
            // returning null.
            if (iUniqueID >= 16 || (iGameID != GameStateHelper.GS_BASE && iGameID != GameStateHelper.GS_FREEGAMES)) return null;
            return this._aeComps_Symbols[iGameID][iUniqueID];
        }

        /// <summary>
        /// Both font sprites are tracked in _sprites_TrackedFonts; celebration uses the tally font
        /// and pick'em the free-game font.
        /// </summary>
        public PhantomSprite CreateSpriteCelebrationFont()
        {
            return this.CreateSpriteFontTracked(this._font_TallyFont);
        }

        public PhantomSprite CreateSpritePickemFont()
        {
            return this.CreateSpriteFontTracked(this._font_FreeGameFont);
        }



    }
}
