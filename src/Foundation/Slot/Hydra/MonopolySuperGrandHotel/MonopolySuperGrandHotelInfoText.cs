/*
 * Cycles through a set of infotext banners, each with an "on" and an "off" AE animation plus a
 * shared sparkle particle, on top of the base infotext manager. InitAssets must run first: it
 * builds every sprite, sets the banner count from the "on" array and shows banner 0.
 * IsReadyToChangeInfotext and ChangeInfotextAndResetPrepWork override base hooks. The first lets a
 * change through on every third call, and the second swaps the current banner for the next one.
 * The Disabled flag stops update, draw and switching altogether.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
    public class MonopolySuperGrandHotelInfoText : HydraInfotextManager
    {
        private const int I_INFOTEXT_DISPLAY_FRAMES_THRESHOLD = 2; 

        private bool _bIsDisabled; // Use to disable this logic entirely.
        private int _iNumberOfSpinsSinceLastChange;

        private PhantomSprite[] _sprites_InfoText_BG_On;
        private PhantomSprite[] _sprites_InfoText_BG_Off;
        private PhantomSprite _sprite_InfoText_Particle;

        /// <summary>
        /// Passed as the point to every sprite created in InitAssets.
        /// </summary>
        private PhantomPoint _MID_POINT = new PhantomPoint(0.5f, 0.5f);

        public MonopolySuperGrandHotelInfoText(int iNumInfotexts) : base(iNumInfotexts)
        {
        }
        
        public bool Disabled
        {
            get { return _bIsDisabled; }
            set { _bIsDisabled = value; }
        }

        public override void InitAssets(AssetMap assetMap)
        {
            base.InitAssets(assetMap);

            MonopolySuperGrandHotelAssetMap hydraAssetMap = assetMap as MonopolySuperGrandHotelAssetMap;
            // Replaces the count given to the constructor with the number of "on" compositions.
            // The "off" array is indexed by the same tracker, so it needs at least this many
            // entries.
            iInfotextCount = hydraAssetMap.aeComps_InfoText_BG_On.Length;

            _sprites_InfoText_BG_On = new PhantomSprite[hydraAssetMap.aeComps_InfoText_BG_On.Length];

            for (int i = 0; i < _sprites_InfoText_BG_On.Length; i++)
            {
                _sprites_InfoText_BG_On[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(hydraAssetMap.aeComps_InfoText_BG_On[i], _MID_POINT, 0.0f);
            }

            // Every sprite starts at fade 0; only banner 0 is started and made visible, so it is
            // the one shown before the first change.
            _sprites_InfoText_BG_On[0].StartAnimation();
            _sprites_InfoText_BG_On[0].SetFadeLevel(1.0f);

            _sprites_InfoText_BG_Off = new PhantomSprite[hydraAssetMap.aeComps_InfoText_BG_Off.Length];

            for (int i = 0; i < _sprites_InfoText_BG_Off.Length; i++)
            {
                _sprites_InfoText_BG_Off[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(hydraAssetMap.aeComps_InfoText_BG_Off[i], _MID_POINT, 0.0f);
            }

            _sprite_InfoText_Particle = PhantomSpriteFactory.CreateParticleSprite(hydraAssetMap.part_Info_TextSparkle, _MID_POINT, 1f, true, true);
            _sprite_InfoText_Particle.StartAnimation();

        }

        public override void Update()
        {
            if (_bIsDisabled) return;

            base.Update();

            // Update AEs
            for (int i = 0; i < _sprites_InfoText_BG_On.Length; i++)
            {
                _sprites_InfoText_BG_On[i].Update();
            }

            for (int i = 0; i < _sprites_InfoText_BG_Off.Length; i++)
            {
                _sprites_InfoText_BG_Off[i].Update();
            }

            _sprite_InfoText_Particle.Update();
        }

        public override void Draw()
        {
            if (_bIsDisabled) return;
            
            // The order is base, then "on", then "off", then particle, so each later group is
            // drawn after the earlier ones.
            base.Draw();
            // Draw all the AEs
            for (int i = 0; i < _sprites_InfoText_BG_On.Length; i++)
            {
                _sprites_InfoText_BG_On[i].Draw();
            }

            for (int i = 0; i < _sprites_InfoText_BG_Off.Length; i++)
            {
                _sprites_InfoText_BG_Off[i].Draw();
            }
            _sprite_InfoText_Particle.Draw();
        }


        /// <summary>
        /// Counts calls that were refused. Calls 1 and 2 raise the counter from 0 to 1 to 2 and
        /// return false; call 3 finds 2, resets the counter to 0 and returns true. While disabled,
        /// the counter is left unchanged.
        /// </summary>
        protected override bool IsReadyToChangeInfotext()
        {
            if (_bIsDisabled) return false;
            
            // Smooth out the Infotext changing by only switching once the spin count reaches the threshold
            if (_iNumberOfSpinsSinceLastChange == I_INFOTEXT_DISPLAY_FRAMES_THRESHOLD)
            {
                _iNumberOfSpinsSinceLastChange = 0;
                return true;
            }
            else
            {
                _iNumberOfSpinsSinceLastChange++;
            }

            return false;
        }

        protected override void ChangeInfotextAndResetPrepWork()
        {
            // Every fade here has duration 0, so each one is an instant switch at its queued time.
            // The "off" animation plays in place of the outgoing banner and is hidden again once
            // its AE duration has passed after fTime.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            
            // Fade out Current
            _sprites_InfoText_BG_On[iInfotextTracker].QueueFade(fTime, 1.0f, 0.0f, 0.0f);
            _sprites_InfoText_BG_Off[iInfotextTracker].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            _sprites_InfoText_BG_Off[iInfotextTracker].QueueStartAnimation(fTime);
            _sprites_InfoText_BG_Off[iInfotextTracker].QueueFade(fTime + _sprites_InfoText_BG_Off[iInfotextTracker].GetAEComp().GetAnimationDuration() , 1.0f, 0.0f, 0.0f);
            
            
            // Increment that bad boy
            iInfotextTracker++;
            
            // Wraps back to the first banner; with 4 banners, the tracker goes from 3 to 4 and
            // then to 0.
            if (iInfotextTracker == iInfotextCount)
            {
                iInfotextTracker = 0;
            }
            
            // Fade In NextInfotext
            _sprites_InfoText_BG_On[iInfotextTracker].QueueFade(fTime, 0.0f, 1.0f, 0.0f);
            
            // Queue the Infotext Animation
            _sprites_InfoText_BG_On[iInfotextTracker].QueueStartAnimation(fTime);

            // Sparkle
            _sprite_InfoText_Particle.QueueStartAnimation(fTime);
        }

        /// <summary>
        /// Moves only the banner currently shown; the other banners keep their positions.
        /// </summary>
        public void QueueMove(float fTime, PhantomPoint point_Start, PhantomPoint point_End, float fDuration)
        {
            _sprites_InfoText_BG_On[iInfotextTracker].QueueMove(fTime, point_Start, point_End, fDuration);
        }
    }

}
