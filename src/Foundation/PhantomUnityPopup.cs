using UnityEngine;

namespace RENNOTIA.Foundation {
	public class PhantomUnityPopup {

		public enum PopupType
		{
			Okay,
		};

		public enum PopupReponse
		{
			Invalid,
			Idle,
			Waiting,
			Okay,
		};

		/// <summary>
		/// Evaluated once at class load from the screen size at that moment; integer division drops
		/// odd pixels.
		/// </summary>
		public static Rect MIDDLE_QUATER_SIZE_WIN_RECT = new Rect( ( DebugUtils.CreateRectFromCenterCoord(Screen.width/2, Screen.height/2, Screen.width/4, Screen.height/4) ) );
		public static Rect MIDDLE_THIRD_SIZE_WIN_RECT = new Rect( ( DebugUtils.CreateRectFromCenterCoord(Screen.width/2, Screen.height/2, Screen.width/3, Screen.height/3) ) );

		public static Rect DEFAULT_WIN_RECT = MIDDLE_QUATER_SIZE_WIN_RECT;

		private string		m_title;
		private string		m_text;
		private PopupType	m_popupType;

		private PopupReponse m_state, m_oldState;

		private int		 m_winID;
		private bool	 m_visible;
		private Rect	 m_winRect;

		/// <summary>
		/// Shared counter so each popup gets its own IMGUI window ID, starting at 100.
		/// </summary>
		private static int winID = 100;

		/// <summary>
		/// Initializes a new instance of the <see cref="PhantomUnityPopup"/> class.
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="text">Text.</param>
		/// <param name="popupType">Popup type.</param>
		/// <param name="winRect">Window rect.</param>
		public PhantomUnityPopup( string title, string text, PopupType popupType, Rect winRect )
		{
			m_title = title;
			m_text  = text;
			m_popupType = popupType;

			m_state = PopupReponse.Idle;
			m_oldState = m_state;

			m_winID = winID;
			winID++;
			m_winRect = winRect;
			m_visible = false;

			PhantomLog.Debug( m_title + m_text + m_popupType.ToString() + m_winID + m_visible.ToString() + m_winRect.ToString() );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PhantomUnityPopup"/> class.
		/// </summary>
		public PhantomUnityPopup() : this( "Phantom Unity Popup", "You didn't set any text", PopupType.Okay, DEFAULT_WIN_RECT ) {
		}

		/// <summary>
		/// Popup this instance.
		/// </summary>
		public void Popup() {
			m_state = PopupReponse.Waiting;
			m_oldState = m_state;
			m_visible = true;
		}

		/// <summary>
		/// Popup the specified title, text, popupType and winRect.
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="text">Text.</param>
		/// <param name="popupType">Popup type.</param>
		/// <param name="winRect">Window rect.</param>
		public void Popup( string title, string text, PopupType popupType, Rect winRect ) {
			m_title = title;
			m_text  = text;
			m_popupType = popupType;
			m_winRect = winRect;
			Popup();
		}

		/// <summary>
		/// Polls for the button press state change. This function will return WHEN you press the button on the popup, 
		/// it WILL also visually disappear the popup.
		/// </summary>
		/// <returns><c>true</c>, if for button state change was pressed, <c>false</c> otherwise.</returns>
		/// <c>true</c>, if we have pressed the button on the popup, this is false the remaining of the time.
		/// <param name="newState">
		/// -Invalid, the state was never set/caught.
		/// -Idle,  The state WAS caught and reset.  This function should never return with THIS state.
		/// -Waiting, The popup is visible, and we are waiting for the user to hit OK at the moment.
		/// -Okay, The user has hit ok on the popup, and we have succesfully caught that button press.
		/// </param>
		public bool PollForButtonPressStateChange( out PopupReponse newState  ) {
			bool caughtButtonPressStateChange = false;
			newState = PopupReponse.Invalid;

			// A state change is reported once; both states are reset to Idle so later polls
			// stay quiet.
			if( m_state != m_oldState ) {
				caughtButtonPressStateChange = true;
				newState = m_state;
				m_state = PopupReponse.Idle;
				m_oldState = m_state;
			}
			return caughtButtonPressStateChange;
		}

		/// <summary>
		/// Handles the main GUI window.
		/// </summary>
		/// <param name="windowID">Window I.</param>
		private void HandleMainGuiWindow(int windowID) {
            GUIStyle styleStandardLabel = new GUIStyle("Label");
            styleStandardLabel.alignment = TextAnchor.MiddleCenter;
            
			// Text takes the top two thirds; the button is centred on that boundary at half width
			// and a quarter height.
			GUI.Label( new Rect( 0, 0, m_winRect.width, m_winRect.height * 0.6666667f ), m_text, styleStandardLabel );

			switch (m_popupType)
			{
			case PopupType.Okay:
				if( GUI.Button( DebugUtils.CreateRectFromCenterCoord( m_winRect.width / 2.0f, m_winRect.height * 0.6666667f, m_winRect.width / 2.0f, m_winRect.height / 4.0f ), m_popupType.ToString() ) )
					{
						ChangeState( PopupReponse.Okay );
						m_visible = false;
					}
				break;
			}
            
            GUI.DragWindow();
		}

		/// <summary>
		/// Draw this instance.
		/// </summary>
		public void Draw() {
			if( m_visible ) {
				// Assigning back keeps the position after GUI.DragWindow moves it.
				m_winRect = GUI.Window( m_winID, m_winRect, HandleMainGuiWindow, m_title );
			}
		}

		/// <summary>
		/// Changes the state.
		/// </summary>
		/// <param name="newState">New state.</param>
		private void ChangeState( PopupReponse newState ) {
			m_oldState = m_state;
			m_state = newState;
		}
	}
}
