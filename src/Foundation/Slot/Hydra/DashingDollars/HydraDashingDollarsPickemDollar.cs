using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars
{
    /// <summary>
    /// One dollar of the pick-dollar screen: it dances in (intro, then loop), plays its select
    /// animation with the prize when picked, and shows the prize in grey when left unpicked. A
    /// jackpot prize also shows the star award.
    /// </summary>
    public class HydraDashingDollarsPickemDollar
    {
        private const float _FLOAT0 = 0.0f;
        private const float _FLOAT1 = 1.0f;
        private const float _FADE_DURATION = 250.0f;

        private PhantomSprite _sprite_Intro;
        private PhantomSprite _sprite_Loop;
        private PhantomSprite _sprite_Select;
        private PhantomSprite _sprite_StarAward;
        private PhantomSprite _sprite_PrizeFont;
        private PhantomSprite _sprite_PrizeFontGrey;
        private PhantomSprite _sprite_IntroParticles;
        private PhantomSprite _sprite_LoopParticles;

        private bool _bPicked;

        public bool Picked { get { return _bPicked; } }

        public HydraDashingDollarsPickemDollar(HydraDashingDollarsAssetMap assetMap, PhantomPoint midPoint)
        {
            // Every dollar animates on its own, so each one gets its own copy of the shared comps
            // and particles.
            _sprite_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_PickemDollarIntro.Clone(), midPoint, _FLOAT0);
            _sprite_Loop = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_PickemDollarLoop.Clone(), midPoint, _FLOAT0);
            _sprite_Select = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_PickemDollarSelect.Clone(), midPoint, _FLOAT0);
            _sprite_StarAward = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap.aeComp_PickemStarAward.Clone(), midPoint, _FLOAT0);

            _sprite_PrizeFont = PhantomSpriteFactory.CreateFontSprite(assetMap.font_CreditTally, midPoint, _FLOAT1, string.Empty, _FLOAT1);
            _sprite_PrizeFont.SetFadeLevel(_FLOAT0);
            _sprite_PrizeFontGrey = PhantomSpriteFactory.CreateFontSprite(assetMap.font_CreditTallyGrey, midPoint, _FLOAT1, string.Empty, _FLOAT1);
            _sprite_PrizeFontGrey.SetFadeLevel(_FLOAT0);

            _sprite_IntroParticles = PhantomSpriteFactory.CreateParticleSprite(assetMap.part_DancingDollarIntro.Clone(), midPoint, _FLOAT0, true, true);
            _sprite_LoopParticles = PhantomSpriteFactory.CreateParticleSprite(assetMap.part_DancingDollarLoop.Clone(), midPoint, _FLOAT0, true, true);
        }

        public void ResetGFX()
        {
            _bPicked = false;
            PhantomSprite[] sprites = GetSprites();
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].ClearActionsQueue();
                sprites[i].SetFadeLevel(_FLOAT0);
            }
        }

        /// <summary>
        /// The dollar plays its intro at fTime, and its loop once the intro has played out.
        /// </summary>
        public void Activate(float fTime)
        {
            _sprite_Intro.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
            _sprite_Intro.QueueStartAnimation(fTime);
            _sprite_IntroParticles.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
            _sprite_IntroParticles.QueueStartAnimation(fTime);

            float fLoopTime = fTime + _sprite_Intro.GetAEComp().GetAnimationDuration();
            _sprite_Intro.QueueFade(fLoopTime, _FLOAT1, _FLOAT0, _FLOAT0);
            _sprite_Loop.QueueFade(fLoopTime, _FLOAT0, _FLOAT1, _FLOAT0);
            _sprite_Loop.QueueStartAnimation(fLoopTime);
            _sprite_LoopParticles.QueueFade(fLoopTime, _FLOAT0, _FLOAT1, _FLOAT0);
            _sprite_LoopParticles.QueueStartAnimation(fLoopTime);
        }

        /// <summary>
        /// prizeType is the prize list's type code; the jackpot codes -10 to -13 (the media
        /// controller's IsProgressiveJackpot) also show the star award.
        /// </summary>
        public void ShowPicked(float fTime, int prizeType, string winAmount)
        {
            _bPicked = true;

            StopDancing(fTime);

            _sprite_Select.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
            _sprite_Select.QueueStartAnimation(fTime);

            _sprite_PrizeFont.QueueChangeText(fTime, winAmount);
            _sprite_PrizeFont.QueueFade(fTime, _FLOAT0, _FLOAT1, _FADE_DURATION);

            if (prizeType <= -10 && prizeType >= -13)
            {
                _sprite_StarAward.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                _sprite_StarAward.QueueStartAnimation(fTime);
            }
        }

        /// <summary>
        /// An unpicked dollar stops dancing and shows what it held in the grey font.
        /// </summary>
        public void ShowUnpicked(float fTime, int prizeType, string winAmount)
        {
            StopDancing(fTime);

            _sprite_PrizeFontGrey.QueueChangeText(fTime, winAmount);
            _sprite_PrizeFontGrey.QueueFade(fTime, _FLOAT0, _FLOAT1, _FADE_DURATION);
        }

        private void StopDancing(float fTime)
        {
            _sprite_Intro.QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
            _sprite_Loop.QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
            _sprite_IntroParticles.QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
            _sprite_LoopParticles.QueueFadeFromCurrent(fTime, _FLOAT0, _FLOAT0);
        }

        public void DeInit()
        {
            ResetGFX();
        }

        public void Update()
        {
            PhantomSprite[] sprites = GetSprites();
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].Update();
            }
        }

        public void Draw()
        {
            // Drawn back to front: dancing dollar, select comp, star award, then the prize text.
            PhantomSprite[] sprites = GetSprites();
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].Draw();
            }
        }

        private PhantomSprite[] GetSprites()
        {
            return new PhantomSprite[]
            {
                _sprite_IntroParticles,
                _sprite_Intro,
                _sprite_LoopParticles,
                _sprite_Loop,
                _sprite_Select,
                _sprite_StarAward,
                _sprite_PrizeFont,
                _sprite_PrizeFontGrey
            };
        }
    }
}
