/*
 * Example popup controller that logs each animation event and each enter, exit, show and close
 * callback it receives from its base class. Most overrides replace the base behaviour with a
 * single log line.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class F88AnimatedPopupExample : F88BasePopupController
	{
		[SerializeField] private Button m_CloseButton;
	
		protected override void OnAnimationEvent(PopupAnimatorEvents eventType)
		{
			Debug.Log("Animated Popup: Got animation event " + eventType);
		}

		protected override void OnPopupEnterStart()
		{
			Debug.Log("Animated Popup: Got animation popup enter start event");
		}

		protected override void OnPopupEnterEnd()
		{
			// Only this override chains to the base, so the base end-of-enter behaviour still runs
			// before the log.
			base.OnPopupEnterEnd();

			Debug.Log("Animated Popup: Got animation popup enter end event");
		}

		protected override void OnPopupExitStart()
		{
			Debug.Log("Animated Popup: Got animation popup exit start event");
		}

		protected override void OnPopupExitEnd()
		{
			Debug.Log("Animated Popup: Got animation popup exit end event");
		}

		protected override void OnPopupShow( F88ErrorPopupData popupServerData = null )
		{
			Debug.Log("Animated Popup: OnPopupShow event");
		}

		protected override void OnPopupClosed()
		{
			Debug.Log("Animated Popup: OnPopupClosed event");
		}
	}
}
