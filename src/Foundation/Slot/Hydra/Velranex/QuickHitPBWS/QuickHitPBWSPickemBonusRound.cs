/*
 * Runs one pick-em bonus as a state machine that UpdateLogic advances by at most one step per
 * call: initial, intro, wait for pick, display result, then either back to waiting or on to
 * payout, outro and end. Except for the first, each step waits until the timer sprite has finished
 * the dummy actions queued with durations returned by the media controller's Perform methods. In
 * insta-spin mode no durations are queued, nothing is drawn, and a pick may be simulated without a
 * click. InitBonusPrizeList must run before InitBonus, because InitBonus hands the current prize
 * list to the media controller.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitPBWSPickemBonusRound{
        /// <summary>
        /// State codes for UpdateLogic, in the order it moves through them; only display result can
        /// loop back, to wait for pick.
        /// </summary>
        private const int _STATE_INTIAL = 0;
        private const int _STATE_INTRO = 1;
        private const int _STATE_WAIT_FOR_PICK = 2;
        private const int _STATE_DISPLAY_RESULT = 3;
        private const int _STATE_PAYOUT = 4;
        private const int _STATE_OUTRO = 5;
        private const int _STATE_END = 6;

        /// <summary>
        /// Current state code; IsFinished reports true once this reaches the end state.
        /// </summary>
        private int _iState;
        private int _iPickCount;
        /// <summary>
        /// Set by InitBonusPrizeList and returned unchanged by EndBonus.
        /// </summary>
        private int _iFinalPrize;

		/// <summary>
		/// When true, intro, waiting and outro animations are not queued, Update and Draw are
		/// skipped, and a pick that misses every tile is simulated.
		/// </summary>
		private bool _bInstaSpinsEnabled;
		/// <summary>
		/// Set true when the intro's timed actions finish; the public setter lets the caller clear
		/// it.
		/// </summary>
		private bool _bTransInDone;
		
		private QuickHitPBWSPickemMediaController _pMediaController;
		private QuickHitPBWSMathModel _pMathModel;
        /// <summary>
        /// Draws nothing; its queued dummy actions only measure time, so ActionsComplete gates each
        /// state change.
        /// </summary>
        private PhantomSprite _pSprite_Timer;
        private PhantomPickemPrizeList _pList_Prizes = new PhantomPickemPrizeList();

        public QuickHitPBWSPickemBonusRound(QuickHitPBWSPickemMediaController pMediaController, QuickHitPBWSMathModel pMathModel, bool bInstaSpin)
        {
            _pMediaController = pMediaController;
			_pMathModel = pMathModel;
            _pSprite_Timer = new PhantomSprite();
			_bInstaSpinsEnabled = bInstaSpin;
        }

		public bool IsFinished
        {
            get { return _iState == _STATE_END; }
        }
		
		public bool TransInIsFinished{
			get { return _bTransInDone; }
			set { _bTransInDone = value;}
		}
		
		public PhantomPickemPrizeList PickemList{
			get{ return _pList_Prizes;}
		}
		
		/// <summary>
		/// The old list is cleared, then the field is replaced by a fresh list from the math model,
		/// so the prize stored next is taken from the new draw.
		/// </summary>
		public void InitBonusPrizeList(){
			_pList_Prizes.Clear();
			GeneratePickemPrize();
			_iFinalPrize = GetFinalPrize();
		}

        /// <summary>
        /// Resets the state and pick count and passes the prize list and winning scenario to the
        /// media controller, which sizes its tile arrays from them.
        /// </summary>
        public void InitBonus(float fTime, long iBetPerLine, long lTotalBetAmount){
            _iState = _STATE_INTIAL;

            // Init the media controller.
			_pMediaController.InitMediaController(iBetPerLine, lTotalBetAmount, _pList_Prizes, _pMathModel.GetWinningFreeSpinScenario());
			
			_iPickCount = 0;
        }

        /// <summary>
        /// The result is just the winning scenario's free-spin multiplier; the picked prizes are
        /// not summed here.
        /// </summary>
        private int GetFinalPrize()
        {
            int iTotalPrize = 0;
			
			iTotalPrize += _pMathModel.GetFreeSpinMultiplier(_pMathModel.GetWinningFreeSpinScenario());
			
            return iTotalPrize;
        }

        /// <summary>
        /// Adds 5 spins for every wild entry in the whole list to the scenario's initial spins; for
        /// example, 10 initial spins and two wild entries give 10 + 5 + 5 = 20.
        /// </summary>
        public int GetFinalFreeSpinsCount()
        {
            int i;
            int iTotalPrize = 0;

            for (i = 0; i < _pList_Prizes.prizes.Count; i++){
                if (_pList_Prizes.prizes[i].iPrizeType == QuickHitPBWSSlotEnums.PICK_WILD_PLUS_5_FS){
                    iTotalPrize += 5;
                }
            }

			return _pMathModel.GetNumberOfInitialFreeSpins(_pMathModel.GetWinningFreeSpinScenario()) + iTotalPrize;
        }
        private void GeneratePickemPrize()
        {
            _pList_Prizes = new PhantomPickemPrizeList();
            
			_pList_Prizes = _pMathModel.GenerateFreeSpinPickemPrizeList();
        }

        public void UpdateLogic()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            _pSprite_Timer.Update();
			
			// First call: queue the intro's duration, unless insta-spin is on, and move to intro.
			if(_iState == _STATE_INTIAL){
				if(!_bInstaSpinsEnabled){
                	_pSprite_Timer.QueueDummyAction(fTime, _pMediaController.PerformIntro(fTime));
				}

                _iState = _STATE_INTRO;
            }
            else if (_iState == _STATE_INTRO && _pSprite_Timer.ActionsComplete()){
				_bTransInDone = true;

				if(!_bInstaSpinsEnabled){
                	_pSprite_Timer.QueueDummyAction(fTime, _pMediaController.PerformWaitingForPick(fTime));
				}

                _iState = _STATE_WAIT_FOR_PICK;
            }
            else if (_iState == _STATE_WAIT_FOR_PICK && _pSprite_Timer.ActionsComplete()){
                // The mouse position is tested even in insta-spin mode, so hovering over an
                // unrevealed tile animates a real pick there; IsClickInsideOfRect must come before
                // PerformClick because it records the picked tile.
                if((PhantomUtil.IsMouseButtonDown() || _bInstaSpinsEnabled)){
					if(_pMediaController.IsClickInsideOfRect(PhantomUtil.GetCurrentMouseCoord())){
                    	_iPickCount++;
						_pSprite_Timer.QueueDummyAction(fTime, _pMediaController.PerformClick(PhantomUtil.GetCurrentMouseCoord(), fTime));
	                    _iState = _STATE_DISPLAY_RESULT;
					} else if(_bInstaSpinsEnabled){
                    	_iPickCount++;
						_pMediaController.PerformSimulatedClick();
	                    _iState = _STATE_DISPLAY_RESULT;
					}
                }
            }
            else if (_iState == _STATE_DISPLAY_RESULT && _pSprite_Timer.ActionsComplete()){
                // The round ends only after one pick for every entry in the prize list; otherwise
                // it waits for the next pick.
                if (_pMediaController.BonusShouldEnd()){
                    _iState = _STATE_PAYOUT;
                }
                else{
                    _iState = _STATE_WAIT_FOR_PICK;
                }
            }
            else if (_iState == _STATE_PAYOUT && _pSprite_Timer.ActionsComplete()){
				if(!_bInstaSpinsEnabled){
                	_pSprite_Timer.QueueDummyAction(fTime, _pMediaController.PerformOutro(fTime));
				}
                _iState = _STATE_OUTRO;
            }
            else if (_iState == _STATE_OUTRO && _pSprite_Timer.ActionsComplete()){
                _iState = _STATE_END;
            }
        }

        public void UpdateGraphics()
        {
			if(!_bInstaSpinsEnabled){
            	_pMediaController.Update();
			}
        }

        public void DrawGraphics()
        {
			if(!_bInstaSpinsEnabled){
            	_pMediaController.Draw();
			}
        }

        public void Reset()
        {
            _pMediaController.Reset();
        } 

        public int EndBonus(){
            return _iFinalPrize;
        }
    }
}
