/*
 * Draws payline win boxes as animated compositions in place of the base drawable boxes.
 * AddPayboxAnimation must run first. It builds five box sprites, one per reel position, each with
 * two particle chaser layers, and records those particles. CreateBoxes then stops those particles
 * and places one prepared sprite on each winning symbol of the line.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD
{
    using RENNOTIA.Commons;

    class ChimneyStacksHDPaylineRenderer : HydraPaylineRenderer
    {
        const float _FLOAT0 = 0f;
        const float _FLOAT1 = 1f;
        const float _FLOAT_HALF = 0.5f;

        protected AnimatingAEComposition pSymbolWinBox;
        protected PhantomParticleSystem pSymbolWinBoxLayerOne;
        protected long m_iBetPerLine;

        public bool IsBaseGame = false;

        /// <summary>
        /// Prepared box sprites, one per symbol position 0 to 4; CreateBoxes adds them to the base
        /// pSpriteList_Payboxes.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pSpriteList_PayboxesCustom = new PhantomArrayList<PhantomSprite>();

        /// <summary>
        /// Two systems per box built by AddPayboxAnimation, kept so CreateBoxes can stop and clear
        /// every chaser before a new line is shown.
        /// </summary>
        private List<PhantomParticleSystem> pList_PayBoxParticles = new List<PhantomParticleSystem>();

        public ChimneyStacksHDPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable)
            : base(paylineDrawable, payboxDrawable)
        {
        }

        public void SetBetPerLine(long lBetPerLine)
        {
            this.m_iBetPerLine = lBetPerLine;
        }

        public void AddPayboxAnimation(AnimatingAEComposition pSymbolWinBoxAecomp, PhantomParticleSystem pSymbolWinBoxLayerOneParticle, PhantomParticleSystem pSymbolWinBackChaser)
        {
            this.pSymbolWinBox = pSymbolWinBoxAecomp;
            this.pSymbolWinBoxLayerOne = pSymbolWinBoxLayerOneParticle;

            PhantomPoint _mCenteredPoint = new PhantomPoint(.5f, .5f);

            PhantomSprite _pSymbolBoxSprite;

            for (int i = 0; i < 5; i++)
            {
                PhantomParticleSystem _mParticleFromChaser0 = pSymbolWinBoxLayerOne.Clone();

                PhantomParticleSystem _mParticleFromChaser3 = pSymbolWinBackChaser.Clone();

                _pSymbolBoxSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.pSymbolWinBox.Clone(), _mCenteredPoint, 1);

                PhantomSprite _pSymbolChaser0 = PhantomSpriteFactory.CreateParticleSprite(_mParticleFromChaser0, _mCenteredPoint, 1, false, true);
                PhantomSprite _pSymbolChaser1 = PhantomSpriteFactory.CreateParticleSprite(_mParticleFromChaser3, _mCenteredPoint, 1, false, true);

                // Layer 0 takes the back-chaser copy and layer 1 the layer-one copy, and each box
                // uses its own Clone() results.
                _pSymbolBoxSprite.GetAEComp().ReplaceLayerWithPhantomSprite(0, _pSymbolChaser1, false);
                _pSymbolBoxSprite.GetAEComp().ReplaceLayerWithPhantomSprite(1, _pSymbolChaser0, false);

                pSpriteList_PayboxesCustom.Add(_pSymbolBoxSprite);

                pList_PayBoxParticles.Add(_mParticleFromChaser0);
                pList_PayBoxParticles.Add(_mParticleFromChaser3);
            }
        }

        public override void CreateBoxes(WinningLineInfo payline)
        {
            PhantomArrayList<HydraSymbol> _mTargetList = payline.GetSymbolsInPayline();

            int i;

            int iMaxLoops = _mTargetList.Size();

            // An empty payline returns before the particle loop, so chasers from the previous line
            // are left as they are.
            if (iMaxLoops == 0)
            {
                return;
            }

            foreach (var item in pList_PayBoxParticles)
            {
                item.Stop();
                item.KillAll();
            }

            for (i = 0; i < 5; i++)
            {
                // Boxes are placed only when the line's first symbol is not a bonus symbol, and
                // only for the first winningSymbolCount positions, capped at five; with a count of
                // 3, sprites 0, 1 and 2 go on symbols 0, 1 and 2.
                if (!_mTargetList.At(0).IsBonusSymbol() && i < payline.winningSymbolCount)
                {
                    this.pSpriteList_PayboxesCustom.At(i).StopAnimation();
                    this.pSpriteList_Payboxes.Add(this.pSpriteList_PayboxesCustom.At(i));
                    // Calling At(i) right after Add relies on pSpriteList_Payboxes being empty on
                    // entry, so that the i-th added sprite sits at index i.
                    this.pSpriteList_Payboxes.At(i).SetMidPosition(_mTargetList.At(i).GetMidPosition());
                    this.pSpriteList_Payboxes.At(i).StartAnimation();
                    this.pSpriteList_Payboxes.At(i).GetAEComp().GetLayer(0).StartAnimating();
                    this.pSpriteList_Payboxes.At(i).GetAEComp().GetLayer(1).StartAnimating();
                }
            }
        }
    }
}
