namespace RENNOTIA.Client.F88.Jackpots
{
	//--------------------------------------------------------------------------
	/// <summary>
	/// Defines the <see cref="JackpotSlotContainerWidget" />.
	/// </summary>
	public class JackpotSlotContainerWidget : JackpotBaseContainerWidget
	{
		//======================================================================
		#region - Public -

		/// <summary>
		/// The default asset name for a slot container Jackpot widget.
		/// </summary>
		public const string ASSET_DEFAULT_WIDGET_PREFAB = "JackpotSlotContainer";
		/// <summary>
		/// The default asset name for a slot Jackpot widget.
		/// </summary>
		public const string ASSET_DEFAULT_JACKPOT_WIDGET_PREFAB = "JackpotSlotWidget";

		#endregion - Public -

		//======================================================================
		#region - Private -

		/// <summary>
		/// Animator trigger for indicating player's eligibility for Jackpot, players must be eligible.
		/// </summary>
		private const string ANIMATOR_TRIGGER_ELIGIBLE_FORMAT = "Eligible_{0}";
		/// <summary>
		/// Animator flag for showing or hiding the eligibility tooltip of a pool.
		/// </summary>
		private const string ANIMATOR_TRIGGER_SHOW_TOOLTIP_FORMAT = "ShowTooltip_{0}";
		/// <summary>
		/// Data error message.
		/// </summary>
		private const string CRITTERCISM_MISSING_DATA_ERROR = "[Jackpot] - ERROR: Missing slot jackpot data";

		/// <summary>
		/// Winning user text.
		/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text _winnerText;
		/// <summary>
		/// Reached pool tooltips.
		/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject[] _eligibleToolTipsRoots;
		/// <summary>
		/// Non-reached pool tooltips.
		/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.GameObject[] _nonEligibleToolTipsRoots;
		/// <summary>
		/// Reached pool texts.
		/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text[] _eligibleTexts;
		/// <summary>
		/// Non-reached pool texts.
		/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text[] _nonEligibleTexts;
		/// <summary>
		/// Max bets to reach texts.
		/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Text[] _nonEligibleBets;

		/// <summary>
		/// Coroutine of tooltips that show winners text.
		/// </summary>
		private UnityEngine.Coroutine _winnerTooltipTimerCoroutine = null;
		/// <summary>
		/// Dictionary containing tooltip coroutines.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, UnityEngine.Coroutine> _eligibleTooltipTimerCoroutines = null;
		/// <summary>
		/// Indicates if winner animation is in idle.
		/// </summary>
		private bool _winnerAnimationInIdle = false;
		/// <summary>
		/// Winner texts waiting to be shown.
		/// </summary>
		private System.Collections.Generic.Queue<string> _winners = null;

		/// <summary>
		/// Jackpot slot data of this object.
		/// </summary>
		private IJackpotSlotDataModel _slotJackpot;

		/// <summary>
		/// Animator Show Winner Hash.
		/// </summary>
		private readonly int ANIMATOR_BOOL_SHOW_WINNER_HASH = UnityEngine.Animator.StringToHash("ShowWinner");
		/// <summary>
		/// Animator Hide Winner Hash.
		/// </summary>
		private readonly int ANIMATOR_BOOL_HIDE_WINNER_HASH = UnityEngine.Animator.StringToHash("HideWinner");

		#endregion - Private -

		//======================================================================
		#region - Protected Methods -

		/// <summary>
		/// Method that executes on the setup method, initialize all variables and start automatic changing if applicable.
		/// </summary>
		protected override void OnSetup()
		{
			//------------------------------------------------------------------
			IJackpotSlotDataModel[] allData = Model.GetAllSlotData();
			//------------------------------------------------------------------
			if (allData.Length <= 0)
			{
				//--------------------------------------------------------------
				Client.Crittercism.CallLogHandledException(new System.Exception(CRITTERCISM_MISSING_DATA_ERROR));
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			DefaultJackpotWidgetPrefabName = ASSET_DEFAULT_JACKPOT_WIDGET_PREFAB;
			// Slot panels show every pool at once, so the base container is told not to rotate
			// pools or route slot clicks; these flags must be set before the base creates the pool
			// widgets.
			PerformPoolRotation = false;
			UseSlotClickCallback = false;
			//------------------------------------------------------------------
			_slotJackpot = allData[0];
			// The queue and the tooltip dictionary exist only after a successful setup; when the
			// slot data array is empty the method returns early and both stay null, so the event
			// handlers that use them are never registered.
			_winners = new System.Collections.Generic.Queue<string>();
			// Keyed by pool ID and holding at most one running hide timer per pool; a null value
			// means that pool's tooltip timer has finished or been cancelled.
			_eligibleTooltipTimerCoroutines = new System.Collections.Generic.Dictionary<int, UnityEngine.Coroutine>();
			//------------------------------------------------------------------
			RegisterEventHandlers();
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Executes on destroy data.
		/// </summary>
		protected override void OnDestroyData()
		{
			//------------------------------------------------------------------
			if (_winnerTooltipTimerCoroutine != null)
			{
				//--------------------------------------------------------------
				StopCoroutine(_winnerTooltipTimerCoroutine);
				// Clearing the field also makes a timer that is already past its wait skip the
				// hide trigger, because WinnerTooltipShowTimer treats a null field as cancelled.
				_winnerTooltipTimerCoroutine = null;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			if (_eligibleTooltipTimerCoroutines != null &&
				_eligibleTooltipTimerCoroutines.Count > 0)
			{
				//--------------------------------------------------------------
				for (int i = 1; i <= _eligibleTooltipTimerCoroutines.Count; i++)
				{
					//----------------------------------------------------------
					if (_eligibleTooltipTimerCoroutines.ContainsKey(i) &&
						_eligibleTooltipTimerCoroutines[i] != null)
					{
						//------------------------------------------------------
						StopCoroutine(_eligibleTooltipTimerCoroutines[i]);
						//------------------------------------------------------
					}
					//----------------------------------------------------------
				}
				//--------------------------------------------------------------
				_eligibleTooltipTimerCoroutines.Clear();
				// The stop loop above walks keys 1 to Count, so it reaches every timer only while
				// pool IDs are consecutive and start at 1; a timer under any other key is not
				// stopped here.
				_eligibleTooltipTimerCoroutines = null;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			if (_winners != null)
			{
				//--------------------------------------------------------------
				_winners.Clear();
				// Nulling the queue makes any later win event throw instead of queuing silently,
				// so the handlers must be unregistered before more wins can arrive.
				_winners = null;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Notifies when winner animation state is idle, this is required because there may be recurring animations.
		/// When a second jackpot is won while one is still on display, we want to avoid the text being changed as win
		/// is the same.
		/// </summary>
		public void WinnerToolTipAnimationIdle()
		{
			//------------------------------------------------------------------
			_winnerAnimationInIdle = true;
			//------------------------------------------------------------------
			if (_winners.Count > 0)
			{
				//--------------------------------------------------------------
				HandleJackpotWinEvent();
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
		}
		
		#endregion - Protected Methods -

		//======================================================================
		#region - Private Methods -
		
		/// <summary>
		/// Executes on destroy.
		/// </summary>
		private void OnDestroy()
		{
			//------------------------------------------------------------------
			UnregisterEventHandlers();
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Register event handlers.
		/// </summary>
		private void RegisterEventHandlers()
		{
			//------------------------------------------------------------------
			Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
			//------------------------------------------------------------------
			if (Model == null ||
				Model.JackpotEvents == null)
			{
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			Model.JackpotEvents.JackpotOtherWinEvent += HandleJackpotWinEvent;
			// Both handlers depend on the queue and dictionary built in OnSetup, so registration
			// has to stay after they are created.
			Model.JackpotEvents.JackpotPoolEligibleChangeEvent += HandleJackpotPoolEligibleChangeEvent;
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Unregister event handlers.
		/// </summary>
		private void UnregisterEventHandlers()
		{
			//------------------------------------------------------------------
			Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
			//------------------------------------------------------------------
			if (Model == null ||
				Model.JackpotEvents == null)
			{
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			Model.JackpotEvents.JackpotOtherWinEvent -= HandleJackpotWinEvent;
			// Unsubscribing removes these delegates from the model's events, which can outlive
			// this widget; a missed removal would keep calling into a destroyed object.
			Model.JackpotEvents.JackpotPoolEligibleChangeEvent -= HandleJackpotPoolEligibleChangeEvent;
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Executes when jackpot win event is fired.
		/// </summary>
		private void HandleJackpotWinEvent()
		{
			//------------------------------------------------------------------
			if (_winnerAnimationInIdle == false)
			{
				//--------------------------------------------------------------
				_winners.Enqueue(Model.WinAnnouncementText);
				//--------------------------------------------------------------
			}
			else if (_winnerText)
			{
				//--------------------------------------------------------------
				_winnerText.text = _winners.Count > 0 ? _winners.Dequeue() : Model.WinAnnouncementText;
				//--------------------------------------------------------------
				ShowWinnerAnimation();
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Executes when jackpot eligible state changes.
		/// </summary>
		/// <param name="poolID"> The Jackpot Pool ID that changes state.</param>
		/// <param name="isEligible">Indicates if player is eligible.</param>
		/// <param name="shouldShowAnimation">Indicates if player eligibility tooltip should be shown.</param>
		private void HandleJackpotPoolEligibleChangeEvent(int poolID, bool isEligible, bool shouldShowAnimation)
		{
			//------------------------------------------------------------------
			if (shouldShowAnimation)
			{
				//--------------------------------------------------------------
				ShowEligibleAnimation(poolID, isEligible);
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Executes when slot load is completed.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		private void OnSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
		{
			//------------------------------------------------------------------
			SetupEligibleTexts();
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Sets all eligible and non-eligible texts.
		/// </summary>
		private void SetupEligibleTexts()
		{
			//------------------------------------------------------------------
			if (_eligibleTexts != null)
			{
				//--------------------------------------------------------------
				for (int i = 0; i < _eligibleTexts.Length; i++)
				{
					//----------------------------------------------------------
					_eligibleTexts[i].text = Model.ConfigData.EligibleTooltipText;
					//----------------------------------------------------------
				}
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			if (_nonEligibleTexts != null)
			{
				//--------------------------------------------------------------
				for (int i = 0; i < _nonEligibleTexts.Length; i++)
				{
					//----------------------------------------------------------
					_nonEligibleTexts[i].text = Model.ConfigData.NonEligibleTooltipText;
					//----------------------------------------------------------
				}
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			if (_nonEligibleBets != null)
			{
				//--------------------------------------------------------------
				int count = UnityEngine.Mathf.Min(_slotJackpot.JackpotPools.Length, _nonEligibleBets.Length);
				//--------------------------------------------------------------
				for (int i = 0; i < count; i++)
				{
					//----------------------------------------------------------
					IJackpotPoolDataModel pool = _slotJackpot.JackpotPools[i];
					//----------------------------------------------------------
					long betAmount = Client.Slots.GetTotalBetAmountGivenLineBet(pool.MinBet);
					//----------------------------------------------------------
					_nonEligibleBets[i].text = betAmount.NoCents().ToString("#,##0");
					//----------------------------------------------------------
				}
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			for (int i = _slotJackpot.JackpotPools.Length; i < _eligibleToolTipsRoots.Length; i++)
			{
				//----------------------------------------------------------
				_eligibleToolTipsRoots[i].gameObject.SetActive(false);
				//----------------------------------------------------------
			}
			//------------------------------------------------------------------
			for (int i = _slotJackpot.JackpotPools.Length; i < _nonEligibleToolTipsRoots.Length; i++)
			{
				//----------------------------------------------------------
				_nonEligibleToolTipsRoots[i].gameObject.SetActive(false);
				//----------------------------------------------------------
			}
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Shows winner announcement animation and determinates countdown for hiding winner announcement animation.
		/// </summary>
		private void ShowWinnerAnimation()
		{
			//------------------------------------------------------------------
			if (!Animator)
			{
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			_winnerAnimationInIdle = false;
			//------------------------------------------------------------------
			Animator.SetTrigger(ANIMATOR_BOOL_SHOW_WINNER_HASH);
			//------------------------------------------------------------------
			_winnerTooltipTimerCoroutine = StartCoroutine(WinnerTooltipShowTimer(Model.ConfigData.WinnerTooltipShowTime));
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Timer for stopping winner tooltip and going back to pools.
		/// </summary>
		/// <param name="timeout">Time to stop.</param>
		/// <returns>Wait for x seconds.</returns>
		private System.Collections.IEnumerator WinnerTooltipShowTimer(float timeout)
		{
			//------------------------------------------------------------------
			yield return new UnityEngine.WaitForSeconds(timeout);
			//------------------------------------------------------------------
			if (_winnerTooltipTimerCoroutine == null)
			{
				//--------------------------------------------------------------
				yield break;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			Animator.SetTrigger(ANIMATOR_BOOL_HIDE_WINNER_HASH);
			//------------------------------------------------------------------
			_winnerTooltipTimerCoroutine = null;
		}

		/// <summary>
		/// Shows player eligibility status.
		/// </summary>
		/// <param name="poolID">The Slot Pool ID that changes state.</param>
		/// <param name="isEligible">Indicates if player is eligible.</param>
		private void ShowEligibleAnimation(int poolID, bool isEligible)
		{
			//------------------------------------------------------------------
			if (!Animator)
			{
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			Animator.SetBool(ANIMATOR_TRIGGER_ELIGIBLE_FORMAT.Formato(poolID), isEligible);
			// The eligible flag is set before the tooltip flag so the animator already has the
			// right eligible or non-eligible state when the tooltip opens; each pool ID needs its
			// own animator parameters, for example "Eligible_2" and "ShowTooltip_2".
			Animator.SetBool(ANIMATOR_TRIGGER_SHOW_TOOLTIP_FORMAT.Formato(poolID), true);
			//------------------------------------------------------------------
			if (_eligibleTooltipTimerCoroutines.ContainsKey(poolID) == false)
			{
				//--------------------------------------------------------------
				_eligibleTooltipTimerCoroutines.Add(poolID, null);
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			_eligibleTooltipTimerCoroutines[poolID] = StartCoroutine(EligibleTooltipShowTimer(poolID, Model.ConfigData.EligibleTooltipShowTime));
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Timer to remove player eligibility status.
		/// </summary>
		/// <param name="poolID">The Slot Pool ID that changes state.</param>
		/// <param name="timeout">Timer countdown.</param>
		/// <returns>Wait for time.</returns>
		private System.Collections.IEnumerator EligibleTooltipShowTimer(int poolID, float timeout)
		{
			//------------------------------------------------------------------
			yield return new UnityEngine.WaitForSeconds(timeout);
			//------------------------------------------------------------------
			if (_eligibleTooltipTimerCoroutines[poolID] == null)
			{
				//--------------------------------------------------------------
				yield break;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			Animator.SetBool(ANIMATOR_TRIGGER_SHOW_TOOLTIP_FORMAT.Formato(poolID), false);
			//------------------------------------------------------------------
			_eligibleTooltipTimerCoroutines[poolID] = null;
			//------------------------------------------------------------------
		}
		
		#endregion - Private Methods -
	}
}
