/*
 * Draws payline wins and makes the current payline blink between its own colour and a
 * half-brightness version. Timer callbacks only raise a flag, and Update turns each flag into the
 * next one-shot timer, so darken and revert alternate. Reset stops both timers and clears the
 * flags. Free spins use half the base durations, so the blink runs twice as fast.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class MonopolySuperGrandHotelPaylineRenderer : HydraPaylineRendererHD 
	{
		private int _iPaylineColourChangeTimerIndex = -1;
		private int _iRevertPaylineColourChangeTimerIndex = -1;

		/// <summary>
		/// Time spent in each colour, chosen once in the constructor: 750 and 250 in the base game,
		/// 375 and 125 in free spins, in the units HydraTime.StartTimer takes.
		/// </summary>
		private float _fOriginalColourDuration;
		private float _fDarkColourDuration;
		private const float _ORIGINAL_PAYLINE_COLOUR_DURATION_BASE = 750.0f;
		private const float _DARK_PAYLINE_COLOUR_DURATION_BASE = 250.0f;
		private const float _ORIGINAL_PAYLINE_COLOUR_DURATION_FS = 375.0f;
		private const float _DARK_PAYLINE_COLOUR_DURATION_FS = 125.0f;

		/// <summary>
		/// Set by CreatePayline and the callbacks and consumed by Update; at most one timer starts
		/// per Update, with the darken timer checked first.
		/// </summary>
		private bool _bShouldStartPaylineColourChangeTimer;
		private bool _bShouldStartRevertPaylineColourChangeTimer;

		private PhantomColor _colour_CurrentPayline;
		private Color32 _colour32_CurrentPayline;

		public MonopolySuperGrandHotelPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable, bool isFreeSpin) : base(paylineDrawable, payboxDrawable)
		{
			m_freeSpinMode = isFreeSpin;
			if (isFreeSpin)
			{
				_fOriginalColourDuration = _ORIGINAL_PAYLINE_COLOUR_DURATION_FS;
				_fDarkColourDuration = _DARK_PAYLINE_COLOUR_DURATION_FS;
			}
			else
			{
				_fOriginalColourDuration = _ORIGINAL_PAYLINE_COLOUR_DURATION_BASE;
				_fDarkColourDuration = _DARK_PAYLINE_COLOUR_DURATION_BASE;
			}
		}

		public override void CreatePayline(WinningLineInfo payline)
		{
			base.CreatePayline(payline);
			_colour_CurrentPayline = payline.payboxColor;
			// Keeps a Color32 version for the quads, which take Color32 while the payboxes take
			// PhantomColor.
			_colour32_CurrentPayline = new Color(_colour_CurrentPayline.r, _colour_CurrentPayline.g, _colour_CurrentPayline.b, _colour_CurrentPayline.a);
			
			_bShouldStartPaylineColourChangeTimer = true;
		}

		private void DarkenPaylineColour()
		{
			int i;
			// Halves red, green and blue and keeps alpha, so (0.8, 0.4, 0.2, 1) becomes (0.4, 0.2,
			// 0.1, 1).
			PhantomColor darkPhantomColour = new PhantomColor(_colour_CurrentPayline.r / 2.0f, _colour_CurrentPayline.g / 2.0f, _colour_CurrentPayline.b / 2.0f, _colour_CurrentPayline.a);
			Color32 darkColour32 = new Color(darkPhantomColour.r, darkPhantomColour.g, darkPhantomColour.b, darkPhantomColour.a);
			
			for(i = 0; i < pSpriteList_Payboxes.Size(); i++)
			{
				pSpriteList_Payboxes.At(i).SetColor(darkPhantomColour);
			}	
			for(i = 0; i < pListQuads.Size(); i++)
			{
				pListQuads.At(i).Color = darkColour32;
			}

			_bShouldStartRevertPaylineColourChangeTimer = true;
		}

		private void RevertPaylineColour()
		{
			int i;		

			for(i = 0; i < pSpriteList_Payboxes.Size(); i++)
			{
				pSpriteList_Payboxes.At(i).SetColor(_colour_CurrentPayline);
			}	
			for(i = 0; i < pListQuads.Size(); i++)
			{
				pListQuads.At(i).Color = _colour32_CurrentPayline;
			}

			_bShouldStartPaylineColourChangeTimer = true;
		}

		public override void Reset()
		{
			// Restores only the quads to the stored colour before the base reset, and stops both
			// timers so no pending callback restarts the cycle.
			for(int i=0;i<pListQuads.Size();i++)
			{
				pListQuads.At(i).Color = _colour32_CurrentPayline;
			}

			base.Reset();

			HydraTime.StopTimer(_iPaylineColourChangeTimerIndex);
			HydraTime.StopTimer(_iRevertPaylineColourChangeTimerIndex);

			_bShouldStartRevertPaylineColourChangeTimer = false;
			_bShouldStartPaylineColourChangeTimer = false;
		}

		public override void Update()
		{
			base.Update();

			if (_bShouldStartPaylineColourChangeTimer)
			{
				_bShouldStartPaylineColourChangeTimer = false;
				_iPaylineColourChangeTimerIndex = HydraTime.StartTimer(_fOriginalColourDuration, false, _iPaylineColourChangeTimerIndex, DarkenPaylineColour);
			}
			else if (_bShouldStartRevertPaylineColourChangeTimer)
			{
				_bShouldStartRevertPaylineColourChangeTimer = false;
				_iRevertPaylineColourChangeTimerIndex = HydraTime.StartTimer(_fDarkColourDuration, false, _iRevertPaylineColourChangeTimerIndex, RevertPaylineColour);
			}
		}
	}
}
