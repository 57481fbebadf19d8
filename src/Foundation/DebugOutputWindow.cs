/*
 * Keeps a static, draggable debug log window drawn with Unity's immediate-mode GUI, with all
 * layout and text held in shared static fields. Init must run first: it sizes the window from the
 * current screen size and calls Clear, which creates the StringBuilder that Append and AppendLine
 * write into. Draw calls GUI.Window, so it belongs in an OnGUI pass. It shows the window only
 * while m_visible is set through SetVisible, and the HIDE button clears that flag.
 */
using UnityEngine;
using System.Text;

namespace RENNOTIA.Foundation {
    public static class DebugOutputWindow {

	    /// <summary>
	    /// AppendLine drops any text once the counter passes this limit, while Append has no limit.
	    /// </summary>
	    const int MAX_BUFFER_LINES = 999;
        
	    const int CX = 5;
	    const int CY = 25;
	    const int CHEIGHT = 23;
        
	    private static Vector2	m_scrollPosition = Vector2.zero;
	    private static int	    sh, sw;
	    private static int      wh, ww;
        private static bool			m_visible = false;

	    private static Rect	rectMainWindow;
	    private static Rect	rectClearButton;
	    private static Rect rectHideButton;
	    private static Rect	rectTextSizeToggle;
	    private static Rect	rectScrollBoxPlacement;
	    private static Rect	rectScrollBoxArea;
	    private static Rect	rectSvOutputLabel;
	    private static Rect	rectSvEndLabel;
        
	    private static bool	m_toggleShowLargeText;
	    private static int	m_lineNumber = 1;

		private static System.Text.StringBuilder m_outputBuilder;

        private static GUI.WindowFunction pn;

	    public static void Init()
	    {
		    sh				= Screen.height;
		    sw				= Screen.width;
		    wh				= sh - 10;
		    ww				= sw / 2;
        
		    // The window takes the right half of the screen. For 1920×1080 it starts at x 960, is
		    // 960 wide and is 1070 tall.
		    rectMainWindow			    = new Rect( (int)(sw/2), 0, ww, wh );
		    rectHideButton				= new Rect( CX, 0, ww/4, CHEIGHT );
		    rectClearButton				= new Rect( ww*0.75f, 0, ww/4 - 5, CHEIGHT );
		    rectTextSizeToggle			= new Rect( CX, CY, ww - 5, CHEIGHT );
		    rectScrollBoxPlacement		= new Rect( CX, CY*2.5f, ww - 5, wh*0.85f);
		    // The scroll content is 1.5 times wider and 5 times taller than the window, which
		    // gives the 4.9-high text label room to scroll. The end marker sits directly below
		    // that label.
		    rectScrollBoxArea			= new Rect( 0, 0, ww*1.5f, (int)(wh*5) );
		    rectSvOutputLabel			= new Rect( 0, 0, ww*1.5f, wh*4.9f );
		    rectSvEndLabel				= new Rect( 0, rectSvOutputLabel.height, rectSvOutputLabel.width, CHEIGHT );
        
		    m_toggleShowLargeText	    = false;

		    Clear();
	    }

	    public static void DeInit()
	    {
	    }

	    public static void Update()
	    {
	    }

	    public static void HandleMainGuiWindow(int windowID)
	    {
		    GUIStyle styleStandardLabel = new GUIStyle("Label");
		    styleStandardLabel.alignment = TextAnchor.MiddleCenter;
		    GUIStyle styleToggleGUI = new GUIStyle (GUI.skin.toggle);
		    styleToggleGUI.fontSize = 18;
		    GUIStyle styleMultilineLabel = new GUIStyle();			
		    styleMultilineLabel.normal.textColor = Color.white;		    
		    if( m_toggleShowLargeText)
		    {
			    styleMultilineLabel.fontSize = 18;      
		    }

		    if( GUI.Button( rectHideButton, "HIDE"))
		    {
			    m_visible = false;
		    }

		    if( GUI.Button( rectClearButton, "Clear"))
		    {
			    Clear();
		    }

		    // The label style was built before this toggle was read, so a size change shows on the
		    // next GUI pass.
		    m_toggleShowLargeText = GUI.Toggle( rectTextSizeToggle, m_toggleShowLargeText, "Show Large Text", styleToggleGUI );

		
		    m_scrollPosition = GUI.BeginScrollView (rectScrollBoxPlacement, m_scrollPosition, rectScrollBoxArea);
		    {
				string strText = m_outputBuilder.ToString();
				GUI.Label( rectSvOutputLabel, strText, styleMultilineLabel);
			    GUI.Label( rectSvEndLabel, " -- End-Of-Buffer -- ", styleStandardLabel );
		    }
		    GUI.EndScrollView();

		    GUI.DragWindow(); 
	    }

	    public static void Draw() {
		    if( m_visible ) {
                // Storing the returned rect keeps the position set by GUI.DragWindow from one
                // frame to the next.
                rectMainWindow = GUI.Window(44, rectMainWindow, HandleMainGuiWindow, "DEBUG/TEST OUTPUT");
		    }
	    }

        public static void AppendLine(string text) {
            if(m_lineNumber <= MAX_BUFFER_LINES) {
				m_outputBuilder.AppendLine(m_lineNumber.ToString("D3") + ": " + text);
                m_lineNumber++;
            }
        }

		public static void Append(string text) {
			m_outputBuilder.Append(text);
		}

        public static void Clear() {
			m_outputBuilder = new System.Text.StringBuilder();
			m_lineNumber	= 0;
        }

        public static void SetVisible(bool visible) {
            m_visible = visible;
        }

        public static bool IsVisible() {
            return m_visible;
        }
    }
}
