/*
 * Animates a countdown display split into hours, minutes and seconds texts. UpdateTimerText
 * compares the new time with the stored one and fires animator triggers for the changed unit and
 * every smaller unit. Those animations call back UpdateTextNow with 0, 1 or 2 to write the stored
 * value into the matching text. The first update writes all three texts directly.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	[RequireComponent(typeof(Animator))]
	public class F88UpdateTimeTextController : F88MonoBehaviour
	{
		private Animator _animator;

		[SerializeField]
		private Text _hoursComp;

		[SerializeField]
		private Text _minutsComp;

		[SerializeField]
		private Text _secondsComp;

		private System.TimeSpan _currentTime;

		private bool _timerInitiated;

		const string SECONDS_TEXT_UPDATE_TRIGGER = "UpdateSecondsTime";
		const string MINUTS_TEXT_UPDATE_TRIGGER = "UpdateMinutsTime";
		const string HOURS_TEXT_UPDATE_TRIGGER = "UpdateHoursTime";

		private void Awake()
		{
			_animator = GetComponent <Animator> ();
		}

		/// <summary>
		/// Only the Hours, Minutes and Seconds components are compared and shown, so the Days part
		/// of the span is ignored.
		/// </summary>
		public void UpdateTimerText (System.TimeSpan newTime)
		{
			if (!_timerInitiated)
			{
				// _currentTime is still zero here, so a first value of 00:05:30 also fires the
				// minutes and seconds triggers.
				InitializeText (newTime);
			}

			// Larger units cascade: going from 01:59:59 to 02:00:00 fires all three triggers, and
			// a change in seconds alone fires only the seconds trigger.
			if (newTime.Hours != _currentTime.Hours)
			{
				_animator.SetTrigger (SECONDS_TEXT_UPDATE_TRIGGER);
				_animator.SetTrigger (MINUTS_TEXT_UPDATE_TRIGGER);
				_animator.SetTrigger (HOURS_TEXT_UPDATE_TRIGGER);
			}
			else if (newTime.Minutes != _currentTime.Minutes)
			{
				_animator.SetTrigger (SECONDS_TEXT_UPDATE_TRIGGER);
				_animator.SetTrigger (MINUTS_TEXT_UPDATE_TRIGGER);
			}
			else
			{
				_animator.SetTrigger (SECONDS_TEXT_UPDATE_TRIGGER);
			}

			_currentTime = newTime;
		}

		/// <summary>
		/// Called from animation events: 0 writes seconds, 1 minutes and 2 hours, each as two
		/// digits; any other value changes nothing.
		/// </summary>
		public void UpdateTextNow(int textTypeToUpdate)
		{
			switch (textTypeToUpdate)
			{
			case 0:
				_secondsComp.text = _currentTime.Seconds.ToString ("00");
				break;
			case 1:
				_minutsComp.text = _currentTime.Minutes.ToString ("00");
				break;
			case 2:
				_hoursComp.text = _currentTime.Hours.ToString ("00");
				break;
			}
		}

		public void InitializeText(System.TimeSpan timer)
		{
			_secondsComp.text = timer.Seconds.ToString ("00");
			_minutsComp.text = timer.Minutes.ToString ("00");
			_hoursComp.text = timer.Hours.ToString ("00");

			_timerInitiated = true;
		}
	}
}
