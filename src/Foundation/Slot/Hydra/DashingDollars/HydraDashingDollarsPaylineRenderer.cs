using System.Collections.Generic;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars
{
    /// <summary>
    /// Payline renderer of the Dashing Dollars games. A game can give every line and box one
    /// colour of its own, make chosen symbols blink their blinking layers when a line shows them
    /// (HydraDashingDollarsHydraSymbol), and make the whole line blink a number of times.
    /// </summary>
    public class HydraDashingDollarsPaylineRenderer : HydraPaylineRendererHD
    {
        private bool _bUseCustomColour;
        private PhantomColor _customColour;

        private float _fBlinkSymbolDuration;
        private int _iBlinkSymbolCount;
        private List<int> _iBlinkSymbols;

        private float _fBlinkPaylineDuration;
        private int _iBlinkPaylineCount;
        private float _fPaylineCreatedTime;

        public HydraDashingDollarsPaylineRenderer(PhantomTexture paylineDrawable = null, PhantomTexture payboxDrawable = null)
            : base(paylineDrawable, payboxDrawable)
        {
        }

        public void SetCustomPaylineColour(PhantomColor colour)
        {
            _customColour = colour;
            _bUseCustomColour = true;
        }

        /// <summary>
        /// The listed symbols blink iCount times within fDuration ms each time a line shows them.
        /// </summary>
        public void SetBlinkSymbol(float fDuration, int iCount, List<int> iSymbols)
        {
            _fBlinkSymbolDuration = fDuration;
            _iBlinkSymbolCount = iCount;
            _iBlinkSymbols = iSymbols;
        }

        /// <summary>
        /// The line and its boxes blink iCount times within fDuration ms each time a line is shown,
        /// then stay on.
        /// </summary>
        public void SetBlinkPayline(float fDuration, int iCount)
        {
            _fBlinkPaylineDuration = fDuration;
            _iBlinkPaylineCount = iCount;
        }

        public override void CreatePayline(WinningLineInfo payline)
        {
            if (_bUseCustomColour)
            {
                payline.payboxColor = _customColour.Clone();
            }

            _fPaylineCreatedTime = PhantomUtil.PhantomGetTimeMS();
            base.CreatePayline(payline);
            QueueSymbolBlinks(payline, _fPaylineCreatedTime);
        }

        private void QueueSymbolBlinks(WinningLineInfo payline, float fTime)
        {
            if (_iBlinkSymbols == null || _iBlinkSymbolCount <= 0 || payline.GetSymbolsInPayline() == null)
            {
                return;
            }

            // One blink is one period: the layers are off for its first half and on for its
            // second, so they are back on when the blinks end.
            float fPeriod = _fBlinkSymbolDuration / _iBlinkSymbolCount;
            PhantomArrayList<HydraSymbol> symbols = payline.GetSymbolsInPayline();
            for (int i = 0; i < payline.winningSymbolCount && i < symbols.Size(); i++)
            {
                HydraDashingDollarsHydraSymbol symbol = symbols.At(i) as HydraDashingDollarsHydraSymbol;
                if (symbol == null || !_iBlinkSymbols.Contains(symbol.GetIndex()))
                {
                    continue;
                }

                for (int j = 0; j < _iBlinkSymbolCount; j++)
                {
                    symbol.QueueDisableAECompLayers(fTime + j * fPeriod, true);
                    symbol.QueueDisableAECompLayers(fTime + j * fPeriod + fPeriod * 0.5f, false);
                }
            }
        }

        public override void Draw()
        {
            if (_iBlinkPaylineCount > 0 && _fBlinkPaylineDuration > 0.0f)
            {
                float fElapsed = PhantomUtil.PhantomGetTimeMS() - _fPaylineCreatedTime;
                if (fElapsed < _fBlinkPaylineDuration)
                {
                    // Hidden during the second half of each blink period.
                    float fPeriod = _fBlinkPaylineDuration / _iBlinkPaylineCount;
                    if (HydraUtil.Mod(fElapsed, fPeriod) >= fPeriod * 0.5f)
                    {
                        return;
                    }
                }
            }

            base.Draw();
        }
    }
}
