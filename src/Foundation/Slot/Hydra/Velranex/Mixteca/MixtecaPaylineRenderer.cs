/*
 * Draws paylines through the HD base renderer and makes every payline except the block-pay one
 * blink. CreatePayline records the paybox colour and raises a flag. Each Update turns at most one
 * raised flag into a 450 ms timer. DarkenPaylineColour and RevertPaylineColour each toggle quad
 * alpha and raise the other's flag, so the two timers alternate for as long as the line is shown.
 * Reset restores the recorded colour on every quad and stops both timers.
 */
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Mixteca
{
    public class MixtecaPaylineRenderer : HydraPaylineRendererHD
    {
        /// <summary>
        /// Timers are started only in Update; the callbacks and CreatePayline just raise these
        /// flags.
        /// </summary>
        bool _bShouldStartPaylineColourChangeTimer = false;
        bool _bShouldStartRevertPaylineColourChangeTimer = false;
        
        /// <summary>
        /// -1 until the first start. Each stored index is passed back into StartTimer and replaced
        /// by its result.
        /// </summary>
        int _iPaylineColourChangeTimerIndex = -1;
        int _iRevertPaylineColourChangeTimerIndex = -1;

        PhantomColor _colour_CurrentPayline;
        UnityEngine.Color32 _colour32_CurrentPayline;

        public MixtecaPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable) : base (paylineDrawable, payboxDrawable)
        {
        }

        override public void CreatePayline(WinningLineInfo payline)
        {
            if (payline.paylineIndex != MixtecaSlotEnums.BLOCKPAY_PAYLINE_INDEX)
            {
                base.CreatePayline(payline);

                _colour_CurrentPayline = payline.payboxColor;
                // A byte-channel copy is kept so Reset can write it straight back onto the quads.
                _colour32_CurrentPayline = (UnityEngine.Color32)new UnityEngine.Color(_colour_CurrentPayline.r, _colour_CurrentPayline.g, _colour_CurrentPayline.b, _colour_CurrentPayline.a);

                _bShouldStartPaylineColourChangeTimer = true;
            }
        }
        
        /// <summary>
        /// Toggles visibility rather than shading: each fully opaque quad becomes transparent and
        /// every other quad becomes opaque, all in the payline colour. Its loop is the same as
        /// RevertPaylineColour's; the two differ only in which flag they raise.
        /// </summary>
        void DarkenPaylineColour()
        {
            PhantomColor currentColor = new PhantomColor(_colour_CurrentPayline.r, _colour_CurrentPayline.g, _colour_CurrentPayline.b, _colour_CurrentPayline.a);

            for (int i = 0; i < pListQuads.Size(); i++)
            {
                // Alpha is compared as a byte, so a partly transparent quad counts as not opaque
                // and is made fully opaque.
                if (pListQuads.At(i).Color.a == 255)
                {
                    pListQuads.At(i).Color = (UnityEngine.Color32)new UnityEngine.Color(currentColor.r, currentColor.g, currentColor.b, 0f);
                }
                else
                {
                    pListQuads.At(i).Color = (UnityEngine.Color32)new UnityEngine.Color(currentColor.r, currentColor.g, currentColor.b, 1f);
                }
            }

            _bShouldStartRevertPaylineColourChangeTimer = true;
        }

        void RevertPaylineColour()
        {
            PhantomColor currentColor = new PhantomColor(_colour_CurrentPayline.r, _colour_CurrentPayline.g, _colour_CurrentPayline.b, _colour_CurrentPayline.a);

            for (int i = 0; i < pListQuads.Size(); i++)
            {
                if (pListQuads.At(i).Color.a == 255)
                {
                    pListQuads.At(i).Color = (UnityEngine.Color32)new UnityEngine.Color(currentColor.r, currentColor.g, currentColor.b, 0f);
                }
                else
                {
                    pListQuads.At(i).Color = (UnityEngine.Color32)new UnityEngine.Color(currentColor.r, currentColor.g, currentColor.b, 1f);
                }
            }

            _bShouldStartPaylineColourChangeTimer = true;
        }

        override public void Reset()
        {
            for (int i = 0; i < pListQuads.Size(); i++)
            {
                // Quads get the recorded colour back before base.Reset runs, because a stopped
                // blink may have left them transparent.
                pListQuads.At(i).Color = _colour32_CurrentPayline;
            }

            base.Reset();

            HydraTime.StopTimer(_iPaylineColourChangeTimerIndex, false);
            HydraTime.StopTimer(_iRevertPaylineColourChangeTimerIndex, false);
        }

        override public void Update()
        {
            base.Update();

            // else-if means that if both flags were raised, only the first is acted on in this
            // frame.
            if (_bShouldStartPaylineColourChangeTimer)
            {
                _bShouldStartPaylineColourChangeTimer = false;
                _iPaylineColourChangeTimerIndex = HydraTime.StartTimer(450f, false, _iPaylineColourChangeTimerIndex, DarkenPaylineColour);
            }
            else if (_bShouldStartRevertPaylineColourChangeTimer)
            {
                _bShouldStartRevertPaylineColourChangeTimer = false;
                _iRevertPaylineColourChangeTimerIndex = HydraTime.StartTimer(450f, false, _iRevertPaylineColourChangeTimerIndex, RevertPaylineColour);
            }
        }
    }
}
