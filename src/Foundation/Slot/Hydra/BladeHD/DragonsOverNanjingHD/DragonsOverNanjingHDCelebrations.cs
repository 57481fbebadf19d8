/*
 * Extends the blade celebrations to switch free-spin sounds by celebration level. It keeps its own
 * copies of the three free-spin samples. Before each paying-out sound it re-registers them with
 * the base: all three at level 0, and music only, with a null bangup and stinger, at higher
 * levels. After the base plays, any free-spin music is faded out at level 1 or above.
 */
using UnityEngine;
using com.norravia.slotelements;
using RENNOTIA.CasinoLib;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.CasinoLib.Localization;
using RENNOTIA.CasinoLib.Events;
using com.norravia.debugging;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsOverNanjingHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DragonsOverNanjingHDCelebrations : HydraBladeSlotCelebrationsHD
    {
        /// <summary>
        /// These copies stay null until InitFreeSpinSamples runs, and until then those nulls are
        /// what PlayPayingOutSound forwards.
        /// </summary>
        PhantomSample pSample_DragonsOverNanjing_FreeSpinStingers;
        PhantomSample pSample_DragonsOverNanjing_FreeSpinBangup;
        PhantomSample pSample_DragonsOverNanjing_FreeSpinMusic;

        public DragonsOverNanjingHDCelebrations(bool showingCash, bool countupFreeSpinsInstantly)
            : base(showingCash, countupFreeSpinsInstantly)
        {
        }

        public override void InitFreeSpinSamples(PhantomSample pSample_FSMusic, PhantomSample pSample_Bangup, PhantomSample pSample_Stinger)
        {
            pSample_DragonsOverNanjing_FreeSpinStingers = pSample_Stinger;
            pSample_DragonsOverNanjing_FreeSpinBangup = pSample_Bangup;
            pSample_DragonsOverNanjing_FreeSpinMusic = pSample_FSMusic;
            base.InitFreeSpinSamples(pSample_FSMusic, pSample_Bangup, pSample_Stinger);
        }


        /// <summary>
        /// The samples are re-registered before the base call, so the base plays with the set
        /// chosen for the current level.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            if (m_bDoingFreeSpins)
            {
                if (iCurrentCelebrationLevel == 0)
                {
                    base.InitFreeSpinSamples(pSample_DragonsOverNanjing_FreeSpinMusic, pSample_DragonsOverNanjing_FreeSpinBangup, pSample_DragonsOverNanjing_FreeSpinStingers);
                }
                else
                {
                    base.InitFreeSpinSamples(pSample_DragonsOverNanjing_FreeSpinMusic, null, null);
                }
            }

            base.PlayPayingOutSound(m_bDoingFreeSpins);

            // pSample_FreeSpinsMusic and iCurrentCelebrationLevel are members of the base class.
            // The music is only faded when it is set.
            if (m_bDoingFreeSpins&&pSample_FreeSpinsMusic!=null)
            {
                if (iCurrentCelebrationLevel >= 1)
                {
                    FadeOutFreeSpinMusic(0, 0);
                }
            }
        }


    }
}
