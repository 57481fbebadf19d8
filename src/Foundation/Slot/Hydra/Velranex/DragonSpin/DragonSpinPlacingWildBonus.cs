/*
 * Keeps the grid positions that receive placed wilds and passes each stage of the feature on to a
 * replaceable media controller. ResetSpin records new positions and hands them to the controller.
 * Start returns how long the controller's queued sequence runs.
 * ClearSymbolOverlayAndSetSymbolTypes hides the overlays and writes symbol type 0 into every
 * recorded cell. MediaController must be assigned before any method other than the constructor or
 * Dispose is called.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Object = System.Object;

    public class DragonSpinPlacingWildBonus
    {
        /// <summary>
        /// When true, ResetSpin throws away positions from earlier spins. When false, which is the
        /// default, positions build up until ResetBonus runs.
        /// </summary>
        public bool bShouldResetOnSpin
        {
            get{ return _bShouldResetOnSpin;}
            set{ _bShouldResetOnSpin = value;}
        }

        private bool _bShouldResetOnSpin;
        private List<SlotSymbolPosition> _symbolPositions;
        private IDragonSpinPlacingWildsMediaController _mediaController;

        public IDragonSpinPlacingWildsMediaController MediaController
        {
            get { return _mediaController; }
            set { _mediaController = value; }
        }

        public DragonSpinPlacingWildBonus()
        {
            _bShouldResetOnSpin = false;
            _symbolPositions = new List<SlotSymbolPosition>();


        }

        /// <summary>
        /// Covers every position gathered since the last clear, which with resetting off can
        /// include earlier spins, not only the latest one.
        /// </summary>
        public void ClearSymbolOverlayAndSetSymbolTypes(HydraReelSet reelset)
        {
            MediaController.SetFadeSymbolOverlays(0f);
            for (int i = 0; i < _symbolPositions.Count; i++)
            {
                reelset.SetSymbolType(_symbolPositions[i].reel, _symbolPositions[i].row, 0);
            }
        }

        public void ResetSpin(List<SlotSymbolPosition> symbolPositions, HydraReelSet reelset)
        {
            if (_bShouldResetOnSpin)
            {
                MediaController.Clear();
                _symbolPositions = new List<SlotSymbolPosition>();
            }

            // The controller gets only this spin's positions, even when older ones are kept in
            // _symbolPositions.
            MediaController.Reset(symbolPositions, reelset);
            _symbolPositions.AddRange(symbolPositions);
        }

        public void ResetBonus()
        {
            MediaController.Clear();
            _symbolPositions = new List<SlotSymbolPosition>();
        }

        /// <summary>
        /// Returns only the time the controller adds, counted from fTime. For example, fTime 1000
        /// with the controller returning 2400 yields 2400.
        /// </summary>
        public float Start(float fTime)
        {
            float fStartTime = fTime;

            fTime += MediaController.Start(fTime);

            return fTime - fStartTime;
        }

        public void DoSkillStop(float fTime)
        {
            MediaController.DoSkillStop(fTime);
        }


        /// <summary>
        /// Clears the controller but does not dispose it. Because _symbolPositions becomes null,
        /// later ResetSpin or ResetBonus-style use of this instance is not possible.
        /// </summary>
        public void Dispose()
        {

            if (_mediaController != null)
            {
                _mediaController.Clear();
                _mediaController = null;
            }

            _symbolPositions.Clear();
            _symbolPositions = null;
        }
    }
}
