/*
 * Adds a butterfly big-win animation and a free-spin bonus win tally to the base slot
 * celebrations. The constructor builds an animated composition at the middle of the screen and
 * puts a particle sprite into its big-win layer. A base-game celebration at BigWin level or above
 * starts this animation and StopCelebrations ends it, while Update and Draw advance and render it
 * on every call. During free spins the running win amount is written into the tally sprite passed
 * to SetFSBonusWinTallySprite.
 */
using UnityEngine;

using RENNOTIA.Foundation.Slot.Util;
using RENNOTIA.Foundation.Slot.Hydra;

using RENNOTIA.Foundation.AssetReferences;
using RENNOTIA.Foundation.Components;
using RENNOTIA.Foundation.Data.Spin;

using RENNOTIA.ThirdParty.P31RestKit;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflyFairy
{
    class ButterflyFairySlotCelebrations : HydraSlotCelebrations
    {
        /// <summary>
        /// Stays null until SetFSBonusWinTallySprite is called, and the tally text is not written
        /// before then.
        /// </summary>
        PhantomSprite _sprite_FSBonusWinTally;
        PhantomSprite _sprite_BigWinButterflies;

        PhantomSample _sample_BigWinBangUp;
        bool _bShowAsCash;

        public ButterflyFairySlotCelebrations( bool showingCash, ButterflyFairyAssetMap assetMap ): base(showingCash)
        {
            _bShowAsCash = showingCash;

            _sprite_BigWinButterflies = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap.aeComp_BigWinAnimation, ButterflyFairySlotGame.point_ScreenMidPoint );
            PhantomSprite particle = PhantomSpriteFactory.CreateParticleSprite( assetMap.particle_BigWinButterflies, ButterflyFairySlotGame.point_ScreenMidPoint );
            // The particle sprite takes the place of the composition's big-win layer, so it plays
            // as part of that composition.
            _sprite_BigWinButterflies.GetAEComp().ReplaceLayerWithPhantomSprite( ButterflyFairySlotEnums.LAYERS_Feature_BigWin_ATTACH_BigWin_0, particle, false );

            _sample_BigWinBangUp = assetMap.sample_BigWinBangUp;
        }

        protected override void HandleMainAreaCelebrations ()
        {
            base.HandleMainAreaCelebrations();

            // The butterfly animation runs only in the base game, at BigWin level or above.
            if ( iCurrentCelebrationLevel >= (int)CelebrationLevels.BigWin && !m_bDoingFreeSpins )
            {
                _sprite_BigWinButterflies.SetFadeLevel( 1.0f );
                _sprite_BigWinButterflies.StartAnimation();
            }
        }

        public override void StopCelebrations ()
        {
            base.StopCelebrations();

            // Same condition as the start, so the stop call applies only when the animation could
            // have been started.
            if ( iCurrentCelebrationLevel >= (int)CelebrationLevels.BigWin && !m_bDoingFreeSpins )
            {
                _sprite_BigWinButterflies.StopAnimation();
            }
        }

        protected override void UpdateWinAmount ()
        {
            base.UpdateWinAmount();

            long iCurrentWinAmount = m_Accumulator_winAmount.GetCurrentValue();

            // A zero amount leaves the previous text in place. The amount is in pennies and is
            // abbreviated above one million with one decimal, shown as cash or not according to
            // the constructor flag.
            if ( m_bDoingFreeSpins && _sprite_FSBonusWinTally != null && iCurrentWinAmount != 0 )
            {
                _sprite_FSBonusWinTally.SetText( ((object) HydraUtil.GetFormattedNumberStringFromPennies( iCurrentWinAmount, abbreviateIfOverOneMillion: true, iAbbreviationDecimals: 1, bShowAsCash: _bShowAsCash )).ToString() );
            }
        }

        public override void Update ()
        {
            base.Update ();
            _sprite_BigWinButterflies.Update();
        }

        public override void DrawMainAreaCelebrations ()
        {
            base.DrawMainAreaCelebrations();
            _sprite_BigWinButterflies.Draw();
        }

        /// <summary>
        /// At BigWin and above, the bang-up sample replaces the base counter loop.
        /// </summary>
        protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
        {
            if ( iCelebrationLevel >= (int)CelebrationLevels.BigWin )
            {
                return _sample_BigWinBangUp;
            }

            return pSample_CounterLoop;
        }

        /// <summary>
        /// Makes the protected base threshold lookup available to other classes.
        /// </summary>
        public int GetPayoutThresholdValue(long betAmount, long winAmount)
        {
            return GetPayoutThreshold(betAmount, winAmount);
        }

        public void SetFSBonusWinTallySprite( PhantomSprite sprite_FSBonusWonFont )
        {
            _sprite_FSBonusWinTally = sprite_FSBonusWonFont;
        }
    }
}
