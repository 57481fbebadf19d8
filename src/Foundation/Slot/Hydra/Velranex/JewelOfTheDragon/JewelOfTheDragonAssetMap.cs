/*
 * Loads one slot game's animations, particle effects, sounds and symbol textures from an asset
 * bundle, then hands them out as sprites that are already placed. InitializeAssets looks each
 * asset up by name and stores it in a field. It also sets up the coord and math loaders, takes the
 * screen center from coord index 0, and builds the base-game and free-game symbol sprite tables.
 * Each Create method wraps one stored asset through PhantomSpriteFactory and places it at that
 * center, at a Coords midpoint, or at the origin for the caller to move. Every Create method reads
 * fields that InitializeAssets fills, so none should be called before it has run.
 */
using RENNOTIA.Foundation.Core.Phantom;
using RENNOTIA.Foundation.Slot.Hydra.Coordination.WheelOfFortune;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.JewelOfTheDragon
{
    /// <summary>
    /// These IL2CPP options turn off divide-by-zero, null and array-bounds checks in this class's
    /// generated code, so a null field or an index outside an array is not caught as a managed
    /// exception here.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    internal class JewelOfTheDragonAssetMap : AssetMap
    {
        /// <summary>
        /// Name of the coordinate data that GetCoordLoader reads in InitializeAssets; every Coords
        /// midpoint and rect index used below comes from it.
        /// </summary>
        private const string _coordFilename = "JewelOfTheDragonCoords";
        private const string _mathFilename = "JewelOfTheDragon96";
        /// <summary>
        /// Prefixes that GetSymbolString adds only when a symbol name is flagged as having separate
        /// base-game and free-game art.
        /// </summary>
        private const string _string_BaseSymbolPrefix = "BG_";
        private const string _string_FreeSymbolPrefix = "FG_";
        /// <summary>
        /// Midpoint of coord 0, set in InitializeAssets after the coord loader exists; most Create
        /// methods use it as their anchor.
        /// </summary>
        private PhantomPoint _point_Center;
        /// <summary>
        /// One sprite per entry of the symbol name table in InitializeAssets, at the same index,
        /// built from the base-game (BG_) texture variant.
        /// </summary>
        public PhantomSprite[] sprites_BaseStaticSymbols;
        /// <summary>
        /// Free-game counterpart of the base table, at the same indices; a symbol without two
        /// versions gets the same texture name in both tables.
        /// </summary>
        public PhantomSprite[] sprites_FreeStaticSymbols;
        private AnimatingAEComposition _aeComp_BG_Bkg_AECompData;
        private AnimatingAEComposition _aeComp_BG_LogoAmbient_AECompData;
        private AnimatingAEComposition _aeComp_BG_Sym_Pay_AECompData;
        /// <summary>
        /// Public compositions like this one are read directly by other classes rather than through
        /// a Create method, so no Clone is made for them here.
        /// </summary>
        public AnimatingAEComposition aeComp_BG_Sym_Wild_Pay_AECompData;
        private AnimatingAEComposition _aeComp_Cel_BigWin_AECompData;
        private AnimatingAEComposition _aeComp_DN_Dragon_Fire_AECompData;
        private AnimatingAEComposition _aeComp_DN_Dragon_Idle_AECompData;
        private AnimatingAEComposition _aeComp_DN_Dragon_Jump_AECompData;
        private AnimatingAEComposition _aeComp_DZ_Dropper_Bkg_AECompData;
        private AnimatingAEComposition _aeComp_DZ_Dropper_Center_AECompData;
        private AnimatingAEComposition _aeComp_DZ_Dropper_Front_AECompData;
        public AnimatingAEComposition aeComp_DZ_Overlay_Trigger_AECompData;
        private AnimatingAEComposition _aeComp_DZ_Pickem_Bkg_AECompData;
        private AnimatingAEComposition _aeComp_DZ_Pickem_In_AECompData;
        private AnimatingAEComposition _aeComp_DZ_Pickem_Loop_AECompData;
        public AnimatingAEComposition aeComp_DZ_Sym_Wild_AECompData;
        private AnimatingAEComposition _aeComp_DZ_Trigger_AECompData;
        private AnimatingAEComposition _aeComp_FG_Bkg_AECompData;
        private AnimatingAEComposition _aeComp_FG_CreditMeter_AECompData;
        private AnimatingAEComposition _aeComp_FG_PressToStart_Idle_AECompData;
        public AnimatingAEComposition aeComp_FG_Sym_Wild_Pay_AECompData;
        private AnimatingAEComposition _aeComp_FG_Tally_AECompData;
        public AnimatingAEComposition aeComp_Sym_BonusWild_AECompData;
        public AnimatingAEComposition aeComp_Sym_Bonus_Land_AECompData;
        public AnimatingAEComposition aeComp_Sym_Bonus_Pay_AECompData;
        public AnimatingAEComposition aeComp_Sym_Bonus_Trigger_AECompData;
        private AnimatingAEComposition _aeComp_Sym_Wild_Morph_AECompData;
        private PhantomParticleSystem _particle_ATTACH_BigWin_EFX;
        private PhantomParticleSystem _particle_ATTACH_DN_DragonFire_Firestack;
        private PhantomParticleSystem _particle_ATTACH_DN_DragonJump_Firestack;
        private PhantomParticleSystem _particle_BG_Bkg_Ambient;
        private PhantomParticleSystem _particle_BG_Logo_Ambient;
        private PhantomParticleSystem _particle_BG_Sym_Pay_Specks;
        private PhantomParticleSystem _particle_Bonus_Firestack;
        private PhantomParticleSystem _particle_Bonus_Land_Specks;
        private PhantomParticleSystem _particle_Bonus_Trigger_Specks;
        private PhantomParticleSystem _particle_Bonus_Trigger_TextPusle;
        private PhantomParticleSystem _particle_Dropper_Firestack;
        private PhantomParticleSystem _particle_DZ_Dropper_Specks;
        private PhantomParticleSystem _particle_DZ_Overlay_TriggerSpecks;
        private PhantomParticleSystem _particle_DZ_Pickem_Bkg_IntroSpecks;
        private PhantomParticleSystem _particle_DZ_Pickem_Bkg_OutroSpecks;
        private PhantomParticleSystem _particle_DZ_Pickem_Reveal;
        private PhantomParticleSystem _particle_DZ_TriggerPusle;
        private PhantomParticleSystem _particle_FG_Bkg_Ambient;
        private PhantomParticleSystem _particle_FG_Transition;
        private PhantomParticleSystem _particle_Sym_Wild_Loop;
        private PhantomParticleSystem _particle_Sym_Wild_MorphFire;
        /// <summary>
        /// Set from GetMathLoader in InitializeAssets; stays null until then.
        /// </summary>
        public MathLoader mathLoader;
        /// <summary>
        /// Ten spin sounds filled at indices 0 to 9 from S_ReelSpin_01 through S_ReelSpin_10.
        /// </summary>
        public PhantomSample[] samples_ReelSpin;
        /// <summary>
        /// Nine rack sounds at indices 0 to 8, each one position below its Rack_ file number.
        /// </summary>
        public PhantomSample[] samples_Bangups;
        public PhantomSample sample_bark;
        public PhantomSample sample_CreditRackLoop_Key_of_E;
        public PhantomSample sample_CreditRackStop_Key_of_E;
        public PhantomSample sample_DragonJump;
        public PhantomSample sample_DZPickAGemLoop2;
        public PhantomSample sample_DZPickReveal;
        public PhantomSample sample_DZPlackIn;
        /// <summary>
        /// Four slots, of which slot 0 is never filled, so the three anticipation sounds sit at
        /// indices 1 to 3.
        /// </summary>
        public PhantomSample[] samples_DZ_Anticipation;
        public PhantomSample sample_DZ_DropIn;
        public PhantomSample sample_FG_Audio;
        public PhantomSample sample_FG_IntroAlarm;
        public PhantomSample sample_FG_Outro;
        public PhantomSample sample_FiveOfAKind_C;
        public PhantomSample sample_hopperCoins;
        public PhantomSample sample_hopperCoinsClap;
        public PhantomSample sample_JD_FX_PressToStart_02;
        public PhantomSample sample_JewelDragon04;
        public PhantomSample sample_JOTD_Intro;
        public PhantomSample sample_newant1;
        public PhantomSample sample_newant2;
        public PhantomSample sample_newant3;
        public PhantomSample sample_ProgressiveAlarm_5Sec;
        public PhantomSample sample_reelstop;
        
        /// <summary>
        /// Passes the bundle and stage size to the base class along with a fixed true flag; all
        /// asset lookup happens in InitializeAssets, not here.
        /// </summary>
        public JewelOfTheDragonAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }
        
        /// <summary>
        /// Order matters here: compositions and particle systems are fetched first, then samples,
        /// then the coord and math loaders, then the symbol tables, and last the layer
        /// replacements, which build sprites from particle systems fetched earlier in this method.
        /// </summary>
        protected override void InitializeAssets()
        {
            this._aeComp_BG_Bkg_AECompData = this.GetAeComposition("BG_Bkg_AECompData");
            this._aeComp_BG_LogoAmbient_AECompData = this.GetAeComposition("BG_LogoAmbient_AECompData");
            this._aeComp_BG_Sym_Pay_AECompData = this.GetAeComposition("BG_Sym_Pay_AECompData");
            this.aeComp_BG_Sym_Wild_Pay_AECompData = this.GetAeComposition("BG_Sym_Wild_Pay_AECompData");
            this._aeComp_Cel_BigWin_AECompData = this.GetAeComposition("Cel_BigWin_AECompData");
            this._aeComp_DN_Dragon_Fire_AECompData = this.GetAeComposition("DN_Dragon_Fire_AECompData");
            this._aeComp_DN_Dragon_Idle_AECompData = this.GetAeComposition("DN_Dragon_Idle_AECompData");
            this._aeComp_DN_Dragon_Jump_AECompData = this.GetAeComposition("DN_Dragon_Jump_AECompData");
            this._aeComp_DZ_Dropper_Bkg_AECompData = this.GetAeComposition("DZ_Dropper_Bkg_AECompData");
            this._aeComp_DZ_Dropper_Center_AECompData = this.GetAeComposition("DZ_Dropper_Center_AECompData");
            this._aeComp_DZ_Dropper_Front_AECompData = this.GetAeComposition("DZ_Dropper_Front_AECompData");
            this.aeComp_DZ_Overlay_Trigger_AECompData = this.GetAeComposition("DZ_Overlay_Trigger_AECompData");
            this._aeComp_DZ_Pickem_Bkg_AECompData = this.GetAeComposition("DZ_Pickem_Bkg_AECompData");
            this._aeComp_DZ_Pickem_In_AECompData = this.GetAeComposition("DZ_Pickem_In_AECompData");
            this._aeComp_DZ_Pickem_Loop_AECompData = this.GetAeComposition("DZ_Pickem_Loop_AECompData");
            this.aeComp_DZ_Sym_Wild_AECompData = this.GetAeComposition("DZ_Sym_Wild_AECompData");
            this._aeComp_DZ_Trigger_AECompData = this.GetAeComposition("DZ_Trigger_AECompData");
            this._aeComp_FG_Bkg_AECompData = this.GetAeComposition("FG_Bkg_AECompData");
            this._aeComp_FG_CreditMeter_AECompData = this.GetAeComposition("FG_CreditMeter_AECompData");
            this._aeComp_FG_PressToStart_Idle_AECompData = this.GetAeComposition("FG_PressToStart_Idle_AECompData");
            this.aeComp_FG_Sym_Wild_Pay_AECompData = this.GetAeComposition("FG_Sym_Wild_Pay_AECompData");
            this._aeComp_FG_Tally_AECompData = this.GetAeComposition("FG_Tally_AECompData");
            this.aeComp_Sym_BonusWild_AECompData = this.GetAeComposition("Sym_BonusWild_AECompData");
            this.aeComp_Sym_Bonus_Land_AECompData = this.GetAeComposition("Sym_Bonus_Land_AECompData");
            this.aeComp_Sym_Bonus_Pay_AECompData = this.GetAeComposition("Sym_Bonus_Pay_AECompData");
            this.aeComp_Sym_Bonus_Trigger_AECompData = this.GetAeComposition("Sym_Bonus_Trigger_AECompData");
            this._aeComp_Sym_Wild_Morph_AECompData = this.GetAeComposition("Sym_Wild_Morph_AECompData");
            this._particle_ATTACH_BigWin_EFX = this.GetParticleSystem("ATTACH_BigWin_EFX");
            this._particle_ATTACH_DN_DragonFire_Firestack = this.GetParticleSystem("ATTACH_DN_DragonFire_Firestack");
            this._particle_ATTACH_DN_DragonJump_Firestack = this.GetParticleSystem("ATTACH_DN_DragonJump_Firestack");
            this._particle_BG_Bkg_Ambient = this.GetParticleSystem("BG_Bkg_Ambient");
            this._particle_BG_Logo_Ambient = this.GetParticleSystem("BG_Logo_Ambient");
            this._particle_BG_Sym_Pay_Specks = this.GetParticleSystem("BG_Sym_Pay_Specks");
            this._particle_Bonus_Firestack = this.GetParticleSystem("Bonus_Firestack");
            this._particle_Bonus_Land_Specks = this.GetParticleSystem("Bonus_Land_Specks");
            this._particle_Bonus_Trigger_Specks = this.GetParticleSystem("Bonus_Trigger_Specks");
            this._particle_Bonus_Trigger_TextPusle = this.GetParticleSystem("Bonus_Trigger_TextPusle");
            this._particle_Dropper_Firestack = this.GetParticleSystem("Dropper_Firestack");
            this._particle_DZ_Dropper_Specks = this.GetParticleSystem("DZ_Dropper_Specks");
            this._particle_DZ_Overlay_TriggerSpecks = this.GetParticleSystem("DZ_Overlay_TriggerSpecks");
            this._particle_DZ_Pickem_Bkg_IntroSpecks = this.GetParticleSystem("DZ_Pickem_Bkg_IntroSpecks");
            this._particle_DZ_Pickem_Bkg_OutroSpecks = this.GetParticleSystem("DZ_Pickem_Bkg_OutroSpecks");
            this._particle_DZ_Pickem_Reveal = this.GetParticleSystem("DZ_Pickem_Reveal");
            this._particle_DZ_TriggerPusle = this.GetParticleSystem("DZ_TriggerPusle");
            this._particle_FG_Bkg_Ambient = this.GetParticleSystem("FG_Bkg_Ambient");
            this._particle_FG_Transition = this.GetParticleSystem("FG_Transition");
            this._particle_Sym_Wild_Loop = this.GetParticleSystem("Sym_Wild_Loop");
            this._particle_Sym_Wild_MorphFire = this.GetParticleSystem("Sym_Wild_MorphFire");
            this.sample_FG_Audio = this.GetPhantomSample("FG_Audio", true);
            // Looping is set once here on the stored sample, so it is already on wherever this
            // sample is played; the same is done for the credit rack loop and pick-a-gem loop.
            this.sample_FG_Audio.SetLoops(true);
            this.sample_bark = this.GetPhantomSample("bark", true);
            this.sample_CreditRackLoop_Key_of_E = this.GetPhantomSample("CreditRackLoop_Key_of_E", true);
            this.sample_CreditRackLoop_Key_of_E.SetLoops(true);
            this.sample_CreditRackStop_Key_of_E = this.GetPhantomSample("CreditRackStop_Key_of_E", true);
            this.sample_DragonJump = this.GetPhantomSample("DragonJump", true);
            this.sample_DZPickAGemLoop2 = this.GetPhantomSample("DZPickAGemLoop2", true);
            this.sample_DZPickAGemLoop2.SetLoops(true);
            this.sample_DZPickReveal = this.GetPhantomSample("DZPickReveal", true);
            this.sample_DZPlackIn = this.GetPhantomSample("DZPlackIn", true);
            // Index 0 is left null on purpose of the layout below; callers must address entries 1
            // through 3 only.
            this.samples_DZ_Anticipation = new PhantomSample[4];
            this.samples_DZ_Anticipation[1] = this.GetPhantomSample("DZ_Anticipation_01", true);
            this.samples_DZ_Anticipation[2] = this.GetPhantomSample("DZ_Anticipation_02", true);
            this.samples_DZ_Anticipation[3] = this.GetPhantomSample("DZ_Anticipation_03", true);
            this.sample_DZ_DropIn = this.GetPhantomSample("DZ_DropIn", true);
            this.sample_FG_IntroAlarm = this.GetPhantomSample("FG_IntroAlarm", true);
            this.sample_FG_Outro = this.GetPhantomSample("FG_Outro", true);
            this.sample_FiveOfAKind_C = this.GetPhantomSample("FiveOfAKind_C", true);
            this.sample_hopperCoins = this.GetPhantomSample("hopperCoins", true);
            this.sample_hopperCoinsClap = this.GetPhantomSample("hopperCoinsClap", true);
            this.sample_JD_FX_PressToStart_02 = this.GetPhantomSample("JD_FX_PressToStart_02", true);
            this.sample_JewelDragon04 = this.GetPhantomSample("JewelDragon04", true);
            this.sample_JOTD_Intro = this.GetPhantomSample("JOTD_Intro", true);
            this.sample_newant1 = this.GetPhantomSample("newant1", true);
            this.sample_newant2 = this.GetPhantomSample("newant2", true);
            this.sample_newant3 = this.GetPhantomSample("newant3", true);
            this.sample_ProgressiveAlarm_5Sec = this.GetPhantomSample("ProgressiveAlarm_5Sec", true);
            // Stored in file order, so Rack_1 is at index 0 and Rack_9 at index 8.
            this.samples_Bangups = new PhantomSample[9];
            this.samples_Bangups[0] = this.GetPhantomSample("Rack_1", true);
            this.samples_Bangups[1] = this.GetPhantomSample("Rack_2", true);
            this.samples_Bangups[2] = this.GetPhantomSample("Rack_3", true);
            this.samples_Bangups[3] = this.GetPhantomSample("Rack_4", true);
            this.samples_Bangups[4] = this.GetPhantomSample("Rack_5", true);
            this.samples_Bangups[5] = this.GetPhantomSample("Rack_6", true);
            this.samples_Bangups[6] = this.GetPhantomSample("Rack_7", true);
            this.samples_Bangups[7] = this.GetPhantomSample("Rack_8", true);
            this.samples_Bangups[8] = this.GetPhantomSample("Rack_9", true);
            this.sample_reelstop = this.GetPhantomSample("reelstop", true);
            // Same file-order layout: S_ReelSpin_01 at index 0 through S_ReelSpin_10 at index 9.
            this.samples_ReelSpin = new PhantomSample[10];
            this.samples_ReelSpin[0] = this.GetPhantomSample("S_ReelSpin_01", true);
            this.samples_ReelSpin[1] = this.GetPhantomSample("S_ReelSpin_02", true);
            this.samples_ReelSpin[2] = this.GetPhantomSample("S_ReelSpin_03", true);
            this.samples_ReelSpin[3] = this.GetPhantomSample("S_ReelSpin_04", true);
            this.samples_ReelSpin[4] = this.GetPhantomSample("S_ReelSpin_05", true);
            this.samples_ReelSpin[5] = this.GetPhantomSample("S_ReelSpin_06", true);
            this.samples_ReelSpin[6] = this.GetPhantomSample("S_ReelSpin_07", true);
            this.samples_ReelSpin[7] = this.GetPhantomSample("S_ReelSpin_08", true);
            this.samples_ReelSpin[8] = this.GetPhantomSample("S_ReelSpin_09", true);
            this.samples_ReelSpin[9] = this.GetPhantomSample("S_ReelSpin_10", true);
            // The coord loader is assigned before Coords is first read just below for the center
            // point.
            this.assetMapCoordLoader = this.GetCoordLoader(_coordFilename);
            this.mathLoader = this.GetMathLoader();
            // Coord 0's midpoint becomes the shared anchor that most Create methods place their
            // sprites at.
            this._point_Center = this.Coords.GetMidPoint(0);
            int index;
            // Position in this table is the index into both sprite tables; Sym_Wild and Sym_D
            // through Sym_I appear twice, so their textures fill two slots each, and HZ_Sym is the
            // same texture CreateDropZoneBrick uses.
            string[] strArray = new string[]{"Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_Bonus", "Sym_BonusWild", "Sym_Wild", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_Blank", "HZ_Sym"};
            // Parallel to the name table: true means the symbol has separate BG_ and FG_ textures,
            // false means one texture name serves both tables.
            bool[] flagArray = new bool[]{false, true, true, true, true, true, true, true, true, true, false, false, false, true, true, true, true, true, true, false, false};
            // Both tables are sized 21 to match the 21 names; the loop runs to strArray.Length, so
            // adding a name means growing these arrays and flagArray with it.
            this.sprites_BaseStaticSymbols = new PhantomSprite[21];
            this.sprites_FreeStaticSymbols = new PhantomSprite[21];
            for (index = 0; index < strArray.Length; ++index)
            {
                // Example: index 1, Sym_A flagged true, loads BG_Sym_A here and FG_Sym_A on the
                // next line, while index 10, Sym_Bonus flagged false, loads Sym_Bonus into both
                // tables.
                this.sprites_BaseStaticSymbols[index] = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON(this.GetSymbolString(strArray[index], flagArray[index], false)), new PhantomPoint(), 1f);
                this.sprites_FreeStaticSymbols[index] = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON(this.GetSymbolString(strArray[index], flagArray[index], true)), new PhantomPoint(), 1f);
            }
            // Layer 7 of the big win composition is replaced by a sprite built from the big win
            // particle system fetched above, and the attached layers are then set to animate
            // together with it.
            this._aeComp_Cel_BigWin_AECompData.ReplaceLayerWithPhantomSprite(7, this.CreateBigWinParticleEFX(), false);
            this._aeComp_Cel_BigWin_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            // Same pattern for the dragon jump composition, whose layer 15 becomes the jump
            // firestack particle sprite from CreateDragonJumpEFX.
            this._aeComp_DN_Dragon_Jump_AECompData.ReplaceLayerWithPhantomSprite(15, this.CreateDragonJumpEFX(), false);
            this._aeComp_DN_Dragon_Jump_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        }

        /// <summary>
        /// Returns the name unchanged when bHasTwoVersions is false; otherwise prefixes FG_ for
        /// free games or BG_ for the base game, so Sym_C becomes FG_Sym_C or BG_Sym_C.
        /// </summary>
        private string GetSymbolString(string symbol, bool bHasTwoVersions, bool bIsFreeGames)
        {
            string str = symbol;
            if (bHasTwoVersions)
            {
                str = (bIsFreeGames ? _string_FreeSymbolPrefix : _string_BaseSymbolPrefix) + str;
            }

            return str;
        }

        public PhantomSprite CreateReelFrame()
        {
            // Placed at coord 12's midpoint and scaled up by 2.
            PhantomSprite sprite = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("BG_ReelFrame"), this.Coords.GetMidPoint(12), 1f);
            sprite.SetScale(2f);
            return sprite;
        }
        
        public PhantomSprite CreateHZDropper()
        {
            // Placed at coord 18's midpoint and scaled by 1.43.
            PhantomSprite sprite = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("HZDropper"), this.Coords.GetMidPoint(18), 1f);
            sprite.SetScale(1.43f);
            return sprite;
        }
        
        public PhantomSprite CreateBaseGameBackground()
        {
            // Hands the factory the stored composition itself, not a clone, so each call builds a
            // sprite over that same object.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_BG_Bkg_AECompData, this._point_Center, 1f);
        }
        
        public PhantomSprite CreateBaseGameSymbolPayAEComp()
        {
            // Passes a Clone of the stored pay composition rather than the field, so each returned
            // sprite is built on a separate composition object; it sits at the origin for the
            // caller to place.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_BG_Sym_Pay_AECompData.Clone(), new PhantomPoint(), 1f);
        }
        
        public PhantomSprite CreateBaseGameSymbolPayParticle()
        {
            // Same clone-per-call pattern for the pay specks particle system, also at the origin.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_BG_Sym_Pay_Specks.Clone(), new PhantomPoint(), 1f, true, true);
        }
        
        public PhantomSprite CreateBaseGameWildPayAEComp()
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this.aeComp_BG_Sym_Wild_Pay_AECompData.Clone(), new PhantomPoint(), 1f);
        }
        
        public PhantomSprite CreateFiveOfAKind()
        {
            // Static texture centered on the screen.
            return PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("BG_FiveOfAKind"), this._point_Center, 0f);
        }
        
        public PhantomSprite CreateBaseGameBackgroundAmbient()
        {
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_BG_Bkg_Ambient, this._point_Center, 1f, true, true);
        }
        
        public PhantomSprite CreateLogo()
        {
            // The loop flag is set on the stored composition on every call, so it stays set for
            // any sprite built from this same object.
            this._aeComp_BG_LogoAmbient_AECompData.SetLoopFlag(true, -1f);
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_BG_LogoAmbient_AECompData, this._point_Center, 1f);
        }

        public PhantomSprite CreateLogoAmbientParticle()
        {
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_BG_Logo_Ambient, this._point_Center, 1f, true, true);
        }
        
        public PhantomSprite CreateDragonIdle()
        {
            // Same as CreateLogo: looping is set on the shared idle composition before it is
            // wrapped.
            this._aeComp_DN_Dragon_Idle_AECompData.SetLoopFlag(true, -1f);
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_DN_Dragon_Idle_AECompData, this._point_Center, 1f);
        }
        
        public PhantomSprite CreateDragonJump()
        {
            // The composition returned here already carries the jump firestack in layer 15,
            // attached in InitializeAssets.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_DN_Dragon_Jump_AECompData, this._point_Center, 0f);
        }

        public PhantomSprite CreateDragonFire()
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_DN_Dragon_Fire_AECompData, this._point_Center, 0f);
        }
        
        public PhantomSprite CreateDragonFireEFX()
        {
            // Unlike the jump effect, the fire firestack is a separate sprite at the center and is
            // not attached to the fire composition.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_ATTACH_DN_DragonFire_Firestack, this._point_Center, 1f, true, true);
        }
        
        private PhantomSprite CreateDragonJumpEFX()
        {
            // Private; InitializeAssets uses it to fill layer 15 of the jump composition, so its
            // sprite starts at the origin.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_ATTACH_DN_DragonJump_Firestack, new PhantomPoint(), 1f, true, true);
        }
        
        public PhantomSprite CreateTransition()
        {
            // Wraps the stored transition particle system, not a clone, at the center.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_FG_Transition, this._point_Center, 0f, true, true);
        }
        
        public PhantomSprite CreatePressToStartIdle()
        {
            // Looping is turned on for the shared idle composition before wrapping, as in
            // CreateLogo.
            this._aeComp_FG_PressToStart_Idle_AECompData.SetLoopFlag(true, -1f);
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_FG_PressToStart_Idle_AECompData, this._point_Center, 0f);
        }
        
        public PhantomSprite CreateTally()
        {
            // Wraps the stored tally composition itself at the center.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_FG_Tally_AECompData, this._point_Center, 0f);
        }
        
        public PhantomSprite CreateTallyFontSprite()
        {
            // Uses Font1 with the TallyFont_ glyph prefix at coord 24's midpoint, starting with
            // empty text.
            return PhantomSpriteFactory.CreateFontSprite(this.GetPhantomFont("Font1", "TallyFont_"), this.Coords.GetMidPoint(24), 1f, string.Empty, 1f);
        }
        
        public PhantomSprite CreateFG_RemainingFontSprite()
        {
            // Positioned at coord 23's midpoint and limited to the width of that same rect, so the
            // text fits the meter area.
            PhantomSprite sprite = PhantomSpriteFactory.CreateFontSprite(this.GetPhantomFont("Font1", "FGFont_"), this.Coords.GetMidPoint(23), 0f, string.Empty, 1f);
            sprite.SetDrawWithinWidth(Coords.GetRect(23).w);
            return sprite;
        }
        
        public PhantomSprite CreateFreeGamesRemainingMeter()
        {
            // Meter texture placed at coord 22's midpoint.
            return PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("FG_RemainingMeters"), this.Coords.GetMidPoint(22), 0f);
        }
        
        public PhantomSprite CreateFreeGamesAmbient()
        {
            // Wraps the stored free-games ambient particle system at the center.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_FG_Bkg_Ambient, this._point_Center, 0f, true, true);
        }
        
        public PhantomSprite CreateFreeGamesBackground()
        {
            // Wraps the stored free-games background composition at the center.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_FG_Bkg_AECompData, this._point_Center, 0f);
        }
        
        public PhantomSprite CreateSpriteWildMorphAnimation()
        {
            // Cloned per call like the pay animations, so each returned sprite gets its own morph
            // composition object, at the origin.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_Sym_Wild_Morph_AECompData.Clone(), new PhantomPoint(), 0f);
        }

        public PhantomSprite CreateSpriteWildMorphFireParticle()
        {
            // Cloned per call, at the origin, for the caller to place.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_Sym_Wild_MorphFire.Clone(), new PhantomPoint(), 1f, true, true);
        }
        
        public PhantomSprite CreateSpriteWildLoopParticle()
        {
            // Cloned per call, at the origin, like the morph fire particle.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_Sym_Wild_Loop.Clone(), new PhantomPoint(), 1f, true, true);
        }
        
        public PhantomSprite CreateFreeGamesCreditMeter()
        {
            // Wraps the stored credit meter composition at the center.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_FG_CreditMeter_AECompData, this._point_Center, 0f);
        }
        
        public PhantomSprite CreateFreeGamesCreditMeterFont()
        {
            // Same font and TallyFont_ prefix as the tally sprite, but placed at coord 25's
            // midpoint.
            return PhantomSpriteFactory.CreateFontSprite(this.GetPhantomFont("Font1", "TallyFont_"), this.Coords.GetMidPoint(25), 0f, string.Empty, 1f);
        }
        
        public PhantomSprite CreateBonusLandSpecks()
        {
            // Cloned per call but placed at the center rather than the origin.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_Bonus_Land_Specks.Clone(), this._point_Center, 0f, true, true);
        }
        
        public PhantomSprite CreateBonusFireStack()
        {
            // Cloned per call and placed at the center, like the land specks.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_Bonus_Firestack.Clone(), this._point_Center, 0f, true, true);
        }

        public PhantomSprite CreateBonusTriggerSpecks()
        {
            // Cloned per call at the center.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_Bonus_Trigger_Specks.Clone(), this._point_Center, 0f, true, true);
        }
        
        public PhantomSprite CreateBonusTriggerText()
        {
            // Cloned per call at the center, built from the text pulse particle system.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_Bonus_Trigger_TextPusle.Clone(), this._point_Center, 0f, true, true);
        }
        
        public PhantomSprite CreateBigWin()
        {
            // The big win composition already holds the big win particle sprite in layer 7 from
            // InitializeAssets.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_Cel_BigWin_AECompData, this._point_Center, 0f);
        }

        public PhantomSprite CreateBigWinParticleEFX()
        {
            // Each call wraps the same stored particle system without cloning; InitializeAssets
            // makes one such sprite for layer 7.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_ATTACH_BigWin_EFX, new PhantomPoint(), 1f, true, true);
        }

        public PhantomSprite CreateDropZoneBackground()
        {
            // Wraps the stored pick background composition at the center.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_DZ_Pickem_Bkg_AECompData, this._point_Center, 0f);
        }
        
        public PhantomSprite CreateDropZoneIntroSpecks()
        {
            // Wraps the stored intro specks at the center.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_DZ_Pickem_Bkg_IntroSpecks, this._point_Center, 0f, true, true);
        }

        public PhantomSprite CreateDropZoneOutroSpecks()
        {
            // Placed at coord 26's midpoint instead of the screen center.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_DZ_Pickem_Bkg_OutroSpecks, this.Coords.GetMidPoint(26), 0f, true, true);
        }
        
        public PhantomSprite CreateDropZoneDropperFirestack()
        {
            // Wraps the stored dropper firestack at the center.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_Dropper_Firestack, this._point_Center, 0f, true, true);
        }
        
        public PhantomSprite CreateDropZoneDropperBkg()
        {
            // Wraps the stored dropper background composition at the center.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_DZ_Dropper_Bkg_AECompData, this._point_Center, 0f);
        }
        
        public PhantomSprite CreateDropZoneDropperCenter()
        {
            // Wraps the stored dropper center composition at the center.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_DZ_Dropper_Center_AECompData, this._point_Center, 0f);
        }
        
        public PhantomSprite CreateDropZoneDropperFront()
        {
            // Wraps the stored dropper front composition at the center.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_DZ_Dropper_Front_AECompData, this._point_Center, 0f);
        }

        public PhantomSprite CreateDropZoneDropperSpecks()
        {
            // Wraps the stored dropper specks at the center.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_DZ_Dropper_Specks, this._point_Center, 0f, true, true);
        }

        public PhantomSprite CreateDropZonePickemReveal()
        {
            // Cloned per call so each reveal has its own particle system object.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_DZ_Pickem_Reveal.Clone(), this._point_Center, 0f, true, true);
        }

        public PhantomSprite CreateDropZonePickemIn()
        {
            // Wraps the stored pick intro composition at the center.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_DZ_Pickem_In_AECompData, this._point_Center, 0f);
        }
        
        public PhantomSprite CreateDropZonePickemLoop()
        {
            // Looping is turned on for the shared loop composition before wrapping.
            this._aeComp_DZ_Pickem_Loop_AECompData.SetLoopFlag(true, -1f);
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_DZ_Pickem_Loop_AECompData, this._point_Center, 0f);
        }
        
        public PhantomSprite[] CreateDropZonePatterns()
        {
            // 25 slots with slot 0 left null, so patterns are addressed 1 to 24 by their number.
            PhantomSprite[] spriteArray = new PhantomSprite[25];
            for (int index = 1; index <= 24; ++index)
            {
                // Patterns 1 to 21 are named like DZ_Pattern5, while 22 to 24 use an extra s_, as
                // in DZ_Patterns_22.
                string str = "DZ_Pattern" + (index >= 22 ? "s_" : string.Empty) + index.ToString();
                spriteArray[index] = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON(str), this._point_Center, 0f);
            }
            return spriteArray;
        }
        
        public PhantomSprite[] CreateDropZoneGreyPatterns()
        {
            // Same 1-to-24 layout as CreateDropZonePatterns, with slot 0 null.
            PhantomSprite[] spriteArray = new PhantomSprite[25];
            for (int index = 1; index <= 24; ++index)
            {
                // Same names with _Grey appended, for example DZ_Pattern5_Grey or
                // DZ_Patterns_22_Grey.
                string str = "DZ_Pattern" + (index >= 22 ? "s_" : string.Empty) + index.ToString() + "_Grey";
                spriteArray[index] = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON(str), this._point_Center, 0f);
            }
            return spriteArray;
        }
        
        public PhantomSprite CreateDropZoneBrick()
        {
            // Texture HZ_Sym, the same name as the last entry of the symbol table, placed at the
            // center.
            return PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("HZ_Sym"), this._point_Center, 0f);
        }

        public PhantomSprite CreateSpriteFGSymbolPayAnimation()
        {
            // Builds a plain Sym_Frame texture at the origin, not an animation.
            return PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("Sym_Frame"), new PhantomPoint(), 0f);
        }
        
        public PhantomSprite CreateDropZoneTrigger()
        {
            // Cloned per call and placed at the center.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_DZ_Trigger_AECompData.Clone(), this._point_Center, 0f);
        }
        
        public PhantomSprite CreateDropZoneTriggerPulse()
        {
            // Cloned per call at the center.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_DZ_TriggerPusle.Clone(), this._point_Center, 0f, true, true);
        }
        
        public PhantomSprite CreateDropZoneOverlayTriggerSpecks()
        {
            // Cloned per call at the center.
            return PhantomSpriteFactory.CreateParticleSprite(this._particle_DZ_Overlay_TriggerSpecks.Clone(), this._point_Center, 0f, true, true);
        }
    }
}
