/*
 * Shows four animated jackpot meters: Grand, Major, Minor and Mini. Each meter is an AE
 * composition in which one layer is replaced by a particle sprite and another by a text sprite.
 * The constructor stores the jackpot base values. SetToJackpotMeter multiplies those values by the
 * bet per line to fill in the text, then applies the scale and position for layout set 0 or 1 and
 * starts every animation. PostSpinCleanup counts qualifying spins. On every third one it either
 * replays the meters in a staggered chain or, during free spins, switches which pair of meters is
 * visible. Update and Draw must be called on every frame.
 */
using RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
    public class DoubleBlessingsJackpotMeters
    {
        /// <summary>
        /// Supplies the fonts, compositions, particle systems and coordinate loader used below.
        /// </summary>
        DoubleBlessingsAssetMap _assetMap_Game;

        // Common
        PhantomPoint point_CenterScreen;

        // Meter Jackpot
        PhantomSprite[] sprites_Jackpot_Meter;
        PhantomSprite sprite_MeterText_Grand;
        PhantomSprite sprite_MeterText_Major;
        PhantomSprite sprite_MeterText_Minor;
        PhantomSprite sprite_MeterText_Mini;

        /// <summary>
        /// Each array holds two entries, indexed by the set id. For example, Grand is at scale 1.0
        /// in set 0 and 0.7 in set 1.
        /// </summary>
        float[] fScaleToGrand;
        float[] fScaleToMajor;
        float[] fScaleToMinor;
        float[] fScaleToMini;

        /// <summary>
        /// Rect ids for the coordinate loader, indexed by the set id. For example, Grand is placed
        /// at the mid point of rect 10 in set 0 and rect 49 in set 1.
        /// </summary>
        int[] iRectGrandJackpot;
        int[] iRectMajarJackpot;
        int[] iRectMinorJackpot;
        int[] iRectMiniJackpot;

        /// <summary>
        /// The array has five slots, but the constructor fills only the first four and only those
        /// four are read.
        /// </summary>
        int[] i64ProgressiveMultipliers;

        /// <summary>
        /// Set to true in InitDeclareVariable; it gates the post-spin meter handling.
        /// </summary>
        bool bIsJackpotMeterEnabled;

        private bool ShowAsCash;

        /// <summary>
        /// Counts qualifying post-spin checks from 0 up to 3, then wraps back to 0.
        /// </summary>
        public int iJackpotMeterIndex;
        /// <summary>
        /// During free spins this picks which pair is shown next, and it flips on each change.
        /// </summary>
        public bool bGrandMeterShow;

        /// <summary>
        /// Set from outside. When true, HandleJackpotMeter switches the visible pairs instead of
        /// chaining the animations.
        /// </summary>
        public bool IsDoingFreeSpins;
        
        public DoubleBlessingsJackpotMeters(DoubleBlessingsAssetMap _AssetMap, int[] jackpotValues, bool _ShowAsCash)
        {
            // Must run first, because InitPhantomSprite and the loop below index the arrays
            // allocated here.
            InitDeclareVariable();
            this._assetMap_Game = _AssetMap;
            this.ShowAsCash = _ShowAsCash;
        
            // Reads the asset map and ShowAsCash, so both have to be assigned just above.
            InitPhantomSprite();
            // jackpotValues needs at least four entries; any further entries are ignored.
            for (int i = 0; i < 4; i++)
            {
                this.i64ProgressiveMultipliers[i] = jackpotValues[i];
            }
        }

        void InitDeclareVariable()
        {
            // Initial position for the font sprites, which are then put into the composition
            // layers.
            point_CenterScreen = new PhantomPoint(0.5f, 0.5f);

            fScaleToGrand = new float[2] { 1.0f, 0.7f };
            fScaleToMajor = new float[2] { 0.9f, 0.7f };
            fScaleToMinor = new float[2] { 0.7f, 0.65f };
            fScaleToMini = new float[2] { 0.7f, 0.65f };

            bIsJackpotMeterEnabled = true;
            IsDoingFreeSpins = false;
            iJackpotMeterIndex = 0;

            i64ProgressiveMultipliers = new int[5] { 0, 0, 0, 0, 0 };
            sprites_Jackpot_Meter = new PhantomSprite[4];

            iRectGrandJackpot = new int[2] { 10, 49 };
            iRectMajarJackpot = new int[2] { 11, 50 };
            iRectMinorJackpot = new int[2] { 12, 51 };
            iRectMiniJackpot = new int[2] { 13, 52 };
        }

        void InitPhantomSprite()
        {
            // setup jackpot meter fonts
            sprite_MeterText_Grand = PhantomSpriteFactory.CreateFontSprite(
                _assetMap_Game.font_JackpotMeter_Grand, point_CenterScreen,
                1.0f, string.Empty, 1.0f);
            sprite_MeterText_Major = PhantomSpriteFactory.CreateFontSprite(
              _assetMap_Game.font_JackpotMeter_Common, point_CenterScreen,
              1.0f, string.Empty, 1.0f);
            sprite_MeterText_Minor = PhantomSpriteFactory.CreateFontSprite(
                _assetMap_Game.font_JackpotMeter_Common, point_CenterScreen,
                1.0f, string.Empty, 1.0f);
            sprite_MeterText_Mini = PhantomSpriteFactory.CreateFontSprite(
                _assetMap_Game.font_JackpotMeter_Common, point_CenterScreen,
                1.0f, string.Empty, 1.0f);

            // In non-cash mode all four text sprites are shrunk. In cash mode the Grand text keeps
            // the scale it was created with.
            if (!ShowAsCash)
            {
                sprite_MeterText_Grand.SetScale(0.9f);
                sprite_MeterText_Major.SetScale(0.9f);
                sprite_MeterText_Minor.SetScale(0.8f);
                sprite_MeterText_Mini.SetScale(0.8f);
            }
            else
            {
                // Set Font Sizes here...
                sprite_MeterText_Major.SetScale(0.95f);
                sprite_MeterText_Minor.SetScale(0.9f);
                sprite_MeterText_Mini.SetScale(0.9f);
            }


            // Every meter starts at its set 0 position. The two numbers are the composition layers
            // that receive the particle sprite and the text sprite. The first argument picks that
            // meter's particle system.
            sprites_Jackpot_Meter[0] = CreateSpriteFromAECompJackpotMeter(0, _assetMap_Game.aeComp_Jackpot_Meter_Grand,
                GetGrandJackpot(0), 11, 12, sprite_MeterText_Grand);
            sprites_Jackpot_Meter[1] = CreateSpriteFromAECompJackpotMeter(1, _assetMap_Game.aeComp_Jackpot_Meter_Major,
                GetMajarJackpot(0), 7, 8, sprite_MeterText_Major);
            sprites_Jackpot_Meter[2] = CreateSpriteFromAECompJackpotMeter(2, _assetMap_Game.aeComp_Jackpot_Meter_Minor,
                GetMinorJackpot(0), 5, 6, sprite_MeterText_Minor);
            sprites_Jackpot_Meter[3] = CreateSpriteFromAECompJackpotMeter(3, _assetMap_Game.aeComp_Jackpot_Meter_Mini,
                GetMiniJackpot(0), 5, 6, sprite_MeterText_Mini);
        }

        private PhantomSprite CreateSpriteFromAECompJackpotMeter(int index, AnimatingAEComposition anim, PhantomPoint pPoint, int particleLayer, int fontLayer, PhantomSprite pFontSprite)
        {
            PhantomSprite pAECompSprite = new PhantomSprite();
            PhantomSprite pParticleSprite = new PhantomSprite();
            pAECompSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    anim,
                    pPoint,
                    1.0f);
            // Each meter gets its own clone of the particle system taken from the asset map.
            pParticleSprite.CreateFromParticleSystem(this._assetMap_Game.particles_JackpotMeter[index].Clone());
            pAECompSprite.GetAEComp().ReplaceLayerWithPhantomSprite(particleLayer, pParticleSprite, false);
            pAECompSprite.GetAEComp().ReplaceLayerWithPhantomSprite(fontLayer, pFontSprite, false);
            return pAECompSprite;
        }

        /// <summary>
        /// iSetID must be 0 or 1, because each rect id array has two entries.
        /// </summary>
        private PhantomPoint GetGrandJackpot(int iSetID) { return _assetMap_Game.coordLoader_Game.GetMidPoint(iRectGrandJackpot[iSetID]); }
        private PhantomPoint GetMajarJackpot(int iSetID) { return _assetMap_Game.coordLoader_Game.GetMidPoint(iRectMajarJackpot[iSetID]); }
        private PhantomPoint GetMinorJackpot(int iSetID) { return _assetMap_Game.coordLoader_Game.GetMidPoint(iRectMinorJackpot[iSetID]); }
        private PhantomPoint GetMiniJackpot(int iSetID) { return _assetMap_Game.coordLoader_Game.GetMidPoint(iRectMiniJackpot[iSetID]); }

        public void SetToJackpotMeter(int iSetID, long _m_iBetPerLine)
        {
            int i;
            bool bLayerDisable = false;

            // The int base value is widened to long before it is multiplied. For example, a base
            // of 500 and a bet per line of 2 give 1000 pennies. The third formatting flag is true
            // only when the bet per line is 100 or more.
            long multiplier = i64ProgressiveMultipliers[0] * _m_iBetPerLine;
            // Grand
            sprite_MeterText_Grand.SetText(HydraUtil.GetFormattedNumberStringFromPennies(
                multiplier,
                true,
                _m_iBetPerLine >= 100,
                false, 1, ShowAsCash));
            // Major
            multiplier = i64ProgressiveMultipliers[1] * _m_iBetPerLine;
            sprite_MeterText_Major.SetText(HydraUtil.GetFormattedNumberStringFromPennies(
                multiplier,
                true,
                _m_iBetPerLine >= 100,
                false, 1, ShowAsCash));
            // Minor
            multiplier = i64ProgressiveMultipliers[2] * _m_iBetPerLine;
            sprite_MeterText_Minor.SetText(HydraUtil.GetFormattedNumberStringFromPennies(
                multiplier,
                true,
                _m_iBetPerLine >= 100,
                false, 1, ShowAsCash));
            // Mini
            multiplier = i64ProgressiveMultipliers[3] * _m_iBetPerLine;
            sprite_MeterText_Mini.SetText(HydraUtil.GetFormattedNumberStringFromPennies(
                multiplier,
                true,
                _m_iBetPerLine >= 100,
                false, 1, ShowAsCash));

            // iSetID must be 0 or 1 here as well, to match the two-entry scale arrays.
            ScaleToJackpotMeter(iSetID);
            SetMidPositionToJackpotMeter(iSetID);

            // Grand layers 1 and 2 are disabled only in set 1. Any other set re-enables them.
            bLayerDisable = IsGrandLayerDisable(iSetID);
            SetGrandLayer(bLayerDisable);

            for (i = 0; i < sprites_Jackpot_Meter.Length; i++)
            {
                sprites_Jackpot_Meter[i].StartAnimation();
            }
        }

        public void PostSpinCleanup()
        {
            // The && operator short-circuits, so the counter advances only when the meters are
            // enabled and none of them is animating. The third such call triggers
            // HandleJackpotMeter.
            if (bIsJackpotMeterEnabled && IsJackpotMeterAnimationCompleted() && IsJackpotMeterChange())
            {
                HandleJackpotMeter();
            }
        }

        bool IsGrandLayerDisable(int iSetID)
        {
            if (iSetID == 1)
                return true;
            else
                return false;
        }

        void SetGrandLayer(bool bLayerDisable)
        {
            sprites_Jackpot_Meter[0].GetAEComp().SetLayerDisabled(1, bLayerDisable);
            sprites_Jackpot_Meter[0].GetAEComp().SetLayerDisabled(2, bLayerDisable);
        }

        void ScaleToJackpotMeter(int iSetID)
        {
            sprites_Jackpot_Meter[0].SetScale(fScaleToGrand[iSetID]);
            sprites_Jackpot_Meter[1].SetScale(fScaleToMajor[iSetID]);
            sprites_Jackpot_Meter[2].SetScale(fScaleToMinor[iSetID]);
            sprites_Jackpot_Meter[3].SetScale(fScaleToMini[iSetID]);
        }

        void SetMidPositionToJackpotMeter(int iSetID)
        {
            sprites_Jackpot_Meter[0].SetMidPosition(GetGrandJackpot(iSetID));
            sprites_Jackpot_Meter[1].SetMidPosition(GetMajarJackpot(iSetID));
            sprites_Jackpot_Meter[2].SetMidPosition(GetMinorJackpot(iSetID));
            sprites_Jackpot_Meter[3].SetMidPosition(GetMiniJackpot(iSetID));
        }

        bool IsJackpotMeterChange()
        {
            // Starting from 0, the index goes to 1 (false), then 2 (false), then 3, which resets
            // it to 0 and returns true.
            iJackpotMeterIndex++;
            if (iJackpotMeterIndex == 3)
            {
                iJackpotMeterIndex = 0;
                return true;
            }
            else return false;
        }

        bool IsJackpotMeterAnimationCompleted()
        {
            // Returns true only when none of the four compositions is still animating.
            if (sprites_Jackpot_Meter[0].GetAEComp().IsAnimating() ||
                sprites_Jackpot_Meter[1].GetAEComp().IsAnimating() ||
                sprites_Jackpot_Meter[2].GetAEComp().IsAnimating() ||
                sprites_Jackpot_Meter[3].GetAEComp().IsAnimating())
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The array needs at least four entries. Shown meters are set fully opaque and restarted;
        /// hidden meters are stopped and faded out.
        /// </summary>
        public void SetJackpotMeter(bool[] bEnableJackpotMeters)
        {
            for (int i = 0; i < this.sprites_Jackpot_Meter.Length; i++)
            {
                if (bEnableJackpotMeters[i])
                {
                    sprites_Jackpot_Meter[i].SetFadeLevel(1.0f);
                    sprites_Jackpot_Meter[i].StartAnimation();
                }
                else
                {
                    sprites_Jackpot_Meter[i].StopAnimation();
                    sprites_Jackpot_Meter[i].SetFadeLevel(0.0f);
                }
            }
        }

        // Private method
        void SetJackpotMeterEnabled(bool bEnabled)
        {
            bIsJackpotMeterEnabled = bEnabled;
        }

        void HandleJackpotMeter()
        {
            float timeNow = PhantomUtil.PhantomGetTimeMS();

            // During free spins the meters switch between the Grand and Major pair and the Minor
            // and Mini pair. For example, with bGrandMeterShow false, Minor and Mini are shown and
            // the flag becomes true. No chain is queued in this case.
            if (IsDoingFreeSpins)
            {
                if (bGrandMeterShow)
                {
                    SetJackpotMeter(new bool[4] { true, true, false, false });
                }
                else
                {
                    SetJackpotMeter(new bool[4] { false, false, true, true });
                }

                bGrandMeterShow = !bGrandMeterShow;
                return;
            }

            // The animations are chained. For example, with a Grand duration of 2000 ms and a
            // Major duration of 1500 ms, Grand starts now, Major starts at +2000 and Minor and
            // Mini both start at +3500. The durations are read from the asset map's compositions.
            sprites_Jackpot_Meter[0].QueueStartAnimation(timeNow);
            {
                timeNow += _assetMap_Game.aeComp_Jackpot_Meter_Grand.GetAnimationDuration();
            }

            sprites_Jackpot_Meter[1].QueueStartAnimation(timeNow);
            {
                timeNow += _assetMap_Game.aeComp_Jackpot_Meter_Major.GetAnimationDuration();
            }

            sprites_Jackpot_Meter[2].QueueStartAnimation(timeNow);
            sprites_Jackpot_Meter[3].QueueStartAnimation(timeNow);
        }

        public void Update()
        {
            // Update our jackpot meter.
            UpdateAllSpritesInArray(sprites_Jackpot_Meter);
        }

        public void Draw()
        {
            // Draw our jackpot meter.
            DrawAllSpritesInArray(sprites_Jackpot_Meter, false);    
        }

        void UpdateAllSpritesInArray(PhantomSprite[] _sprites)
        {
            for (int i = 0; i < _sprites.Length; i++)
            {
                _sprites[i].Update();
            }
        }

        /// <summary>
        /// By default the sprites are drawn from index 0 upward. Passing false draws from the last
        /// index down to 0.
        /// </summary>
        void DrawAllSpritesInArray(PhantomSprite[] _sprites, bool bLeftToRightDraw = true)
        {
            int i;

            if (bLeftToRightDraw)
                for (i = 0; i < _sprites.Length; i++)
                {
                    _sprites[i].Draw();
                }
            else
                for (i = _sprites.Length - 1; i >= 0; i--)
                {
                    _sprites[i].Draw();
                }
        }
    }
}
