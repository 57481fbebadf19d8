/*
 * Runs a single prize-wheel bonus: it builds an eleven-wedge wheel from a strip of values, moves
 * it into view, spins it to a wedge chosen by the caller and reports when the sequence is done.
 * The caller calls InitBonus with the winning wedge. Then, each frame, it calls UpdateWheelBonus
 * to step the substate machine, UpdateWheel to advance the wheel, pointer and timer sprites, and
 * DrawWheel. An undrawn sprite acts as the timer: each state queues a dummy action, and the next
 * state waits for ActionsComplete.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	public class HotShotRevolutionFireAndIceHDWheelBonus : HydraWheel
	{
		private PhantomPoint _CENTER = new PhantomPoint (0.5f, 0.5f);
		
		const float _FLOAT0 				= 0.0f; 
		const float _FLOAT1 				= 1.0f; 
		const float _FLOAT_HALF 			= 0.5f; 
		private const float _WHEEL_MOVE_SIDE_TIME = 500; 
		private const float _WHEEL_MOVE_UP_TIME = 2000; 
		private const float _WHEEL_FADE_TIME = 2000; 
		
		/// <summary>
		/// Never drawn; only its action queue is used, to time the steps of UpdateWheelBonus.
		/// </summary>
		private PhantomSprite _pSprite_DummyTimer = new PhantomSprite ();
		private PhantomPoint _pMidPoint = new PhantomPoint (0.5f, 0.5f); 
		/// <summary>
		/// Where the wheel is placed before the bonus when insta spins are off; the intro then
		/// moves it from here to its final position.
		/// </summary>
		private PhantomPoint _pStartPoint = new PhantomPoint (.5f, 3.5f);
		
		const int STATE_INITIAL 					= 0;
		const int STATE_PLAY_INTRO					= 1;
		const int STATE_CLICK_TO_CONTINUE 			= 2;
		const int STATE_SPIN_WHEEL_CREDIT 			= 3;
		const int STATE_SPIN_WHEEL_FS 				= 4;
		const int STATE_REVEAL_WHEEL_MULTI 			= 5;
		const int STATE_CLICK_TO_CONTINUE_AGAIN 	= 6;
		const int STATE_SPIN_WHEEL_MULTI 			= 7;
		const int STATE_WHEEL_SPINNING 				= 8;
		const int STATE_PLAY_OUTRO 					= 9;
		const int STATE_PAY_AND_LEAVE_CREDIT		= 10;
		const int STATE_PAY_AND_LEAVE_FS			= 11;
		const int STATE_SCROLL_PLT_DOWN				= 12;
		const int STATE_LIMBO						= 13;
		private PhantomSprite _pSprite_Pointer;
		private PhantomSprite _pSprite_SoundController;
		public PhantomSprite BonusWheel;
		private HydraWheelv2 _hWheel_Bonus;
		
		private int _iSubstate;
		private int _iCurrentWheelWedge;
		private int _iWinningWedgeID;
		private int [] _iMultiplierStrip;
		
		private CreditAccumulator pAccum_WinTxt;
		private PhantomRect pRect_ReelFrame;
		
		private PhantomPoint[] pPoint_WheelTogglePoints;
		private PhantomSample[] pSamples_Wheel;

		private long lTotalWinAmount;
		
		/// <summary>
		/// aeWheelAssets[0] supplies the wheel graphic and aeWheelAssets[1] the pointer, each used
		/// as a clone.
		/// </summary>
		public HotShotRevolutionFireAndIceHDWheelBonus (AnimatingAEComposition[] aeWheelAssets, PhantomRect reelFrame, 
		                                       int[] wheelStrips, PhantomSample startMusic, PhantomSample stopMusic, bool bInstaSpinsEnabledIn)
		{			
			_hWheel_Bonus = new HydraWheelv2();		
			_hWheel_Bonus.SetInstaSpinsEnabled(bInstaSpinsEnabledIn);
			BonusWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite (aeWheelAssets[0].Clone(), _pMidPoint, (1.0f));
			SetupWheel (_hWheel_Bonus, wheelStrips, BonusWheel);
			
			_pSprite_Pointer = PhantomSpriteFactory.CreateAnimatingAECompSprite (aeWheelAssets[1].Clone(), _CENTER, (0.0f));
			
			_hWheel_Bonus.SetSpinStartedSound (startMusic);
			_hWheel_Bonus.SetSpinStoppedSound (stopMusic);
			
			// The value -1 matches no case, so UpdateWheelBonus does nothing until InitBonus sets
			// a real state.
			_iSubstate = -1;
		}

		public long TotalWinAmount { get { return lTotalWinAmount; } } 
		
		/// <summary>
		/// Each wedge spans 360/11 ≈ 32.73 degrees, and the first starts half a wedge before 0, so
		/// wedge 0 is centred on 0 degrees. For example, wedge 0 runs from 343.64 to 16.36
		/// (wrapped) and wedge 1 from 16.36 to 49.09. Wedge i carries wheelStrip[i], and the width
		/// stays one eleventh whatever the strip length.
		/// </summary>
		private void SetupWheel (HydraWheelv2 wheel, int[] wheelStrip, PhantomSprite wheelGraphic)
		{
			float fWedgeSize = (360.0f / 11.0f); 
			float fHalfWedgeSize = fWedgeSize / 2.0f;
			float fWedgeEnd; 
			float fWedgeStart = 360.0f - fHalfWedgeSize; 
			for(int i = 0; i < wheelStrip.Length; i++)
			{
				fWedgeEnd = GetWheelWedgeEnd (fWedgeStart, fWedgeSize);
				wheel.AddWedge(new HydraWheelWedge(fWedgeStart, fWedgeEnd, i, wheelStrip[i]));
				fWedgeStart = fWedgeEnd;
			}
			
			// The wheel starts fully transparent and appears only when STATE_INITIAL sets its fade
			// level to 1.
			wheelGraphic.SetFadeLevel(0.0f);
			wheel.AttachControlSprite(wheelGraphic);
			wheel.SetControlVariables(_WHEEL_MOVE_SIDE_TIME, 1500, 2000, 450);
			wheel.SlowDownInterpParam = 1.7f;
			wheel.SetRotationToDegree(0.0f);
		}
		
		private float GetWheelWedgeEnd (float fStart, float fWidth)
		{
			float fEnd = fStart + fWidth; 
			// Wraps ends past the circle back into 0 to 360, so a wedge crossing 0 has an end
			// below its start.
			if(fEnd >= 360.0f) fEnd -= 360.0f; 
			return fEnd; 
		}
		
		private void SetupWheelStartPosition ()
		{
			if (!bInstaSpinsEnabled)
			{
				_hWheel_Bonus.GetControlSprite ().SetMidPosition (_pStartPoint); 
			}
		}
		
		/// <summary>
		/// Resets the total and the substate; this must be called before UpdateWheelBonus. With
		/// insta spins off, it also moves the wheel to the start point.
		/// </summary>
		public void InitBonus (int winningWedgeID)
		{
			lTotalWinAmount = 0;
			_iWinningWedgeID = winningWedgeID;
			_iSubstate = STATE_INITIAL;
			SetupWheelStartPosition();
		}
		
		public void UpdateWheelBonus()
		{
			PhantomPoint pFinalPos = new PhantomPoint(.5f, .9f);
			float time = PhantomUtil.PhantomGetTimeMS(); 
			
			switch (_iSubstate) 
			{
			case STATE_INITIAL: // Bonus start here
				_hWheel_Bonus.GetControlSprite ().SetFadeLevel(_FLOAT1); 
				// The move starts from wherever the sprite is, so the position set by InitBonus
				// decides the path. The timer's zero-length action is queued at the time the move
				// ends, so the next step waits about 2000 ms.
				_hWheel_Bonus.GetControlSprite ().QueueMoveFromCurrentPosition (time, pFinalPos, _WHEEL_MOVE_UP_TIME); 
				time += _WHEEL_MOVE_UP_TIME; 
				if(!bInstaSpinsEnabled)
				{
					_pSprite_DummyTimer.QueueDummyAction(time, _FLOAT0); 
				}
				_iSubstate = STATE_PLAY_INTRO;
				break; 
			case STATE_PLAY_INTRO: // Play wheel intro
				if(_pSprite_DummyTimer.ActionsComplete())
				{
					_pSprite_Pointer.SetFadeLevel(1.0f); 
					_iSubstate = STATE_SPIN_WHEEL_CREDIT; 
					if(!bInstaSpinsEnabled)
					{
						_pSprite_DummyTimer.QueueDummyAction(time, 1000); 
					}
				}
				break;
			case STATE_SPIN_WHEEL_CREDIT: // Spin wheel
				if(_pSprite_DummyTimer.ActionsComplete())
				{			
					// Spins to the wedge ID given to InitBonus. The 5300 ms wait below is a fixed
					// allowance for the spin, not a check that the wheel has stopped.
					_hWheel_Bonus.SpinToWedgeID (_iWinningWedgeID, true);
					if(!bInstaSpinsEnabled)
					{
						_pSprite_DummyTimer.QueueDummyAction(time, 5300.0f); 	
					}
					_iSubstate = STATE_WHEEL_SPINNING;
				}
				break; 
			case STATE_WHEEL_SPINNING:
				if(_pSprite_DummyTimer.ActionsComplete())
				{
					if(!bInstaSpinsEnabled)
					{
						_pSprite_DummyTimer.QueueDummyAction(time, 1000.0f); 	
					}
					_iSubstate = STATE_PLAY_OUTRO;
				}
				break;
			case STATE_PLAY_OUTRO:
				if(_pSprite_DummyTimer.ActionsComplete())
				{
					if(!bInstaSpinsEnabled)
					{
						_pSprite_DummyTimer.QueueDummyAction(time, 0);
					}
					// STATE_LIMBO has no case, so the machine stops here; IsFinished turns true
					// once the last queued action completes.
					_iSubstate = STATE_LIMBO; 
				}
				break; 
			}
		}

		/// <summary>
		/// Fades the wheel and pointer from 1 to 0 over 1500 ms. It changes no substate, so the
		/// caller decides when to call it relative to IsFinished.
		/// </summary>
		public void FadeOutOnDone()
		{			
			float time = PhantomUtil.PhantomGetTimeMS ();			
			_hWheel_Bonus.GetControlSprite ().QueueFade (time, _FLOAT1, _FLOAT0, 1500.0f);
			_pSprite_Pointer.QueueFade (time, _FLOAT1, _FLOAT0, 1500.0f);
		}
		
		public bool IsFinished()
		{
			if(_iSubstate == STATE_LIMBO && _pSprite_DummyTimer.ActionsComplete())
				return true; 
			else 
				return false; 
		}
		
		public void DeInit()
		{
		}	
		
		/// <summary>
		/// Must run every frame alongside UpdateWheelBonus, since the timer's queued actions are
		/// advanced here.
		/// </summary>
		public void UpdateWheel() 
		{		
			_pSprite_DummyTimer.Update (); 
			_hWheel_Bonus.Update ();		
			_pSprite_Pointer.Update ();
		}
		
		public void DrawWheel()
		{
			_hWheel_Bonus.Draw ();			
			_pSprite_Pointer.Draw ();
		}
	}
}
