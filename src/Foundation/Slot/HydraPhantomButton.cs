using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A button with up to four state textures drawn at a mid point, hit-tested against a rect or
	/// optional triangle; polled once per frame through Update, then Draw.
	/// </summary>
	public class HydraPhantomButton
	{
		/// <summary>
		/// Dashboard button kinds, indexing HydraDashboard's button table of each mode.
		/// </summary>
		public enum DashButtonType
		{
			SPIN,
			STOP,
			HELP,
			AUTOSPIN,
			STOP_AUTOSPIN,
			PREV_PAGE,
			RETURN_TO_GAME,
			NEXT_PAGE,
			CASH_IN,
			CASH_OUT,
			BET_INC,
			BET_DEC,
			LINES_INC,
			LINES_DEC,
			MAX_BET,
			NUM_BUTTONS
		}

		/// <summary>
		/// Dashboard meters, indexing HydraDashboard's meter table of each mode.
		/// </summary>
		public enum MeterType
		{
			CREDITS,
			WIN,
			TOTAL_BET,
			BET_PER_LINE,
			LINES,
			FREE_SPINS_REMAINING,
			DASH_TEXT,
			LINE_WIN_TEXT,
			TOTAL_WIN_TEXT,
			NUM_METERS
		}

		/// <summary>
		/// Other dashboard sprites; the credits text is drawn in cash or in credits.
		/// </summary>
		public enum DashObjectType
		{
			CREDITS_TEXT,
			CREDITS_TEXT_CASH,
			NUM_DASH
		}

		/// <summary>
		/// The dashboard's modes, each with its own buttons, meters and sprites.
		/// </summary>
		public enum ButtonMode
		{
			BASE,
			FREESPINS,
			BONUS,
			BONUS_PAYCHARTS
		}

		#region VARIABLES

		// Important rects
		protected PhantomRect m_moRect;

		// Important points
		protected PhantomPoint m_buttonMidPosition;
		/// <summary>
		/// Centre of the hit rect minus the draw mid point, so the rect can follow the button when
		/// it moves; e.g. rect centre (110,50) and mid (100,50) give (10,0).
		/// </summary>
		protected PhantomPoint m_Point_MidPositionToMORect_Offset;

		// Important triangle
		protected PhantomTriangle m_moTriangle;

		// States of the button
		protected bool m_bIsBeingMousedOver;
		protected bool m_bIsBeingClicked;
		/// <summary>
		/// Set only for the single Update in which a release or keybind release happened; cleared
		/// at the start of every Update.
		/// </summary>
		protected bool m_bWasClicked;

		// our button's keybind and ID
		protected uint keyBind;
	
		// Sound Effects
		protected PhantomSample m_pSampleMouseOver;
		protected PhantomSample m_pSamplePressed;
		protected PhantomSample m_pSampleReleased;

		// Event Handlers
		public delegate void HandleButtonEvent(ButtonEvent e);
		public HandleButtonEvent buttonEventHandler = null;
		public delegate void HandleOnClickEvent(ButtonEvent e);
		public HandleOnClickEvent onClickEventHandler = null;

		// Flashing, for prompting the user
		protected bool m_bIsFlashing;
		protected bool m_bMOAdditive;
		protected bool m_bOCAdditive;
		protected bool m_bDisabledAdditive;
		/// <summary>
		/// Duration in ms of one fade from 0 to 1; a full pulse lasts twice this.
		/// </summary>
		protected float m_fButtonFlashFadeInOutTime;
		protected float m_fBaseFadeTime;

		protected bool bDoesUseTriangleMORegion;

		// new enable/visible states
		protected bool bEnabled = true;
		protected bool bVisible = true;

		//Phantom Textures
		protected PhantomTexture m_BaseTexture;
		protected PhantomTexture m_MOTexture;
		protected PhantomTexture m_OCTexture;
		protected PhantomTexture m_DisabledTexture;

		/// <summary>
		/// Holds the button's own colour, flips and scales; Draw combines it with any caller
		/// transform.
		/// </summary>
		protected RenderTransform m_RenderTransform = new RenderTransform();

		protected string strControlName = string.Empty;

		/// <summary>
		/// Stays -1 unless SetEventID is called, and is copied into every ButtonEvent.
		/// </summary>
		private int iEventId = -1;

		#endregion

		#region PUBLIC METHODS

		// button will have the same selection region as its graphic
		public HydraPhantomButton(PhantomRect moRect, PhantomPoint midPoint, PhantomTexture base_Texture = null, 
		                    PhantomTexture mo_Texture = null, PhantomTexture oc_Texture = null, PhantomTexture disabled_Texture = null)
		{
			m_BaseTexture = base_Texture;
			m_MOTexture = mo_Texture;
			m_OCTexture = oc_Texture;
			m_DisabledTexture = disabled_Texture;
			m_moRect = moRect;
			m_buttonMidPosition = midPoint;
			m_Point_MidPositionToMORect_Offset = new PhantomPoint();
			m_Point_MidPositionToMORect_Offset.x = moRect.Center().x - midPoint.x;
			m_Point_MidPositionToMORect_Offset.y = moRect.Center().y - midPoint.y;
			SetFadeLevel(1);
			m_bIsFlashing = false;
			m_fButtonFlashFadeInOutTime = 0;
			m_RenderTransform = new RenderTransform();
		}
		
		public void SetKeybind(uint newKeyBind)
		{
			keyBind = newKeyBind;
		}

		public void SetControlName(string name)
		{
			strControlName = name;
		}

		public string GetControlName()
		{
			return strControlName;
		}

		public void SetEventID(int eventID)
		{
			iEventId = eventID;
		}

		public int GetEventID()
		{
			return iEventId;
		}

		public virtual void Update()
		{
			bool bMouseOverRegion = false;
	
			// always clear out this flag
			m_bWasClicked = false;

			// if we're not enabled, don't check
			if(!bEnabled)
			{
				// Drop hover and press states so a disabled button never keeps drawing a
				// highlight.
				m_bIsBeingClicked = false;
				m_bIsBeingMousedOver = false;
				return;
			}

			PhantomPoint mouseCoord = PhantomUtil.GetCurrentMouseCoord();

			// The keybind release fires the same release path as a mouse click, without any hit
			// test, so it works wherever the mouse is.
			if(PhantomUtil.GetKeyReleased() == keyBind)
			{
				if(m_pSampleReleased != null)
				{
					m_pSampleReleased.Play();
				}
				m_bWasClicked = true;

				// Call our release event handler
				if(buttonEventHandler != null)
				{
					ButtonEvent e = new ButtonEvent();
					e.eventID = iEventId;
					e.p = mouseCoord;
					e.controlName = strControlName;

					buttonEventHandler(e);
				}
			}

			if(bDoesUseTriangleMORegion)
			{
				bMouseOverRegion = PhantomUtil.IsPointInTriangle(mouseCoord, m_moTriangle);
			}
			else
			{
				bMouseOverRegion = PhantomUtil.IsPointInRect (mouseCoord, m_moRect);
			}

			// if mouse is in our region
			if (bMouseOverRegion)
			{
				// if the mouse is DOWN, call the on click event handler
				if(PhantomUtil.IsMouseButtonDown() && onClickEventHandler != null)
				{
					ButtonEvent e = new ButtonEvent();
					e.eventID = iEventId;
					e.p = mouseCoord;
					e.controlName = strControlName;
					onClickEventHandler(e);
				}

				// if the mouse button has been released, then we've been clicked.  call the release event handler
				if(PhantomUtil.IsMouseButtonUp())
				{
					if(m_pSampleReleased != null)
					{
						m_pSampleReleased.Play();
					}
					m_bWasClicked = true;
					m_bIsBeingClicked = false;
			
					// Call our release event handler
					if(buttonEventHandler != null)
					{
						ButtonEvent e = new ButtonEvent();
						e.eventID = iEventId;
						e.p = mouseCoord;
						e.controlName = strControlName;
		
						buttonEventHandler(e);
					}
				}
				// Otherwise, if the mouse button is pressed, we are being clicked right now
				else if(PhantomUtil.IsMouseButtonDown())
				{
					// The press sound plays only when the press starts, not on each held frame.
					if(m_pSamplePressed != null && !m_bIsBeingClicked)
					{
						m_pSamplePressed.Play();
					}
					m_bIsBeingClicked = true;
					// Hover is cleared while pressed, so on release the hover sound plays again
					// the next frame.
					m_bIsBeingMousedOver = false;
				}
				// Otherwise, the mouse button is currently up, and it's being moused over
				else
				{
					// The hover sound plays only on entering the region.
					if(m_pSampleMouseOver != null && !m_bIsBeingMousedOver)
					{
						m_pSampleMouseOver.Play();
					}
					m_bIsBeingMousedOver = true;
				}
				// Return here so the state reset below only runs when the mouse is outside.
				return;
			}

			// if the we didn't return, then mouse is not in our region
			m_bIsBeingClicked = false;
			m_bIsBeingMousedOver = false;
		}

		// State setting and getting methods
		public virtual void SetEnabled(bool isEnabled)
		{
			bEnabled = isEnabled;
		}

		public bool GetEnabled()
		{
			return bEnabled;
		}

		public virtual void SetVisible(bool isVisible)
		{
			this.bVisible = isVisible;
		}

		public bool GetVisible()
		{
			return bVisible;
		}

		// this is very useful for cancel/escape behavior
		public virtual void ResetButton()
		{
			m_bIsBeingMousedOver = false;
			m_bIsBeingClicked = false;
		}

		// Draw
		public virtual void Draw(RenderTransform transform = null)
		{
			if(bVisible == false)
				return;

			RenderTransform renderTransform;
			if(transform != null)
			{
				renderTransform = new RenderTransform();
				// Colour channels multiply and scales multiply, so a parent alpha of 0.5 over a
				// button alpha of 0.8 draws at 0.4.
				renderTransform.color.Init(m_RenderTransform.color.r * transform.color.r, 
				                           m_RenderTransform.color.g * transform.color.g, 
				                           m_RenderTransform.color.b * transform.color.b, 
				                           m_RenderTransform.color.a * transform.color.a );
				// Flips combine as exclusive-or: two flips cancel out.
				renderTransform.horizFlip = (m_RenderTransform.horizFlip != transform.horizFlip);
				renderTransform.vertFlip = (m_RenderTransform.vertFlip != transform.vertFlip);
				renderTransform.xScale = m_RenderTransform.xScale * transform.xScale;
				renderTransform.yScale = m_RenderTransform.yScale * transform.yScale;
			}
			else
			{
				// With no caller transform the button's own transform is used directly, so the
				// flash alpha written below is restored after the overlay is drawn.
				renderTransform = m_RenderTransform;
			}

			// The disabled branch needs a disabled texture; without one a disabled button draws
			// its normal-state art.
			if(bEnabled == false && m_DisabledTexture != null)
			{
				if(m_BaseTexture != null && m_bDisabledAdditive == true)
				{
					m_BaseTexture.DrawMid(m_buttonMidPosition, renderTransform );
				}
				if(m_DisabledTexture != null)
				{
					m_DisabledTexture.DrawMid(m_buttonMidPosition, renderTransform );
				}
			}
			else
			{
				// draw the basic button
				if(m_bIsBeingClicked == false && m_bIsBeingMousedOver == false)
				{
					if(m_BaseTexture != null)
					{
						// then draw base
						m_BaseTexture.DrawMid(m_buttonMidPosition, renderTransform);
					}
				}
				// draw the highlight for clicking (if there is one) or moused over (see above)
				else if(m_bIsBeingClicked == true)
				{
					// Pressed falls back to hover art, then base art, when its own texture is
					// missing.
					if(m_OCTexture != null)
					{
						if(m_BaseTexture != null && m_bOCAdditive == true)
						{
							m_BaseTexture.DrawMid(m_buttonMidPosition, renderTransform);
						}
						m_OCTexture.DrawMid(m_buttonMidPosition, renderTransform);
					}
					else if(m_MOTexture != null)
					{
						m_MOTexture.DrawMid(m_buttonMidPosition, renderTransform);
					}
					else if(m_BaseTexture != null)
					{
						m_BaseTexture.DrawMid(m_buttonMidPosition, renderTransform);
					}
				}
				else if(m_bIsBeingMousedOver == true)
				{
					if(m_MOTexture != null)
					{
						if(m_BaseTexture != null && m_bMOAdditive == true)
						{
							m_BaseTexture.DrawMid(m_buttonMidPosition, renderTransform);
						}
						m_MOTexture.DrawMid(m_buttonMidPosition, renderTransform);
					}
					else if(m_BaseTexture != null)
					{
						m_BaseTexture.DrawMid(m_buttonMidPosition, renderTransform);
					}
				}

				// If we're flashing, then we need to draw the white chunk over the button as well
				if(m_bIsFlashing == true)
				{
					// Elapsed ms folded into one 2*T cycle and scaled by T, giving 0 to 2; e.g.
					// T=500 and 750 ms elapsed give 1.5, so alpha 0.5. A T of zero gives NaN.
					float moddedTime = (PhantomUtil.PhantomGetTimeMS()-m_fBaseFadeTime) % (2f * m_fButtonFlashFadeInOutTime) / m_fButtonFlashFadeInOutTime;
					float fSavedAlpha = renderTransform.color.a;
					// 0 to 1 fades the overlay in, 1 to 2 fades it out, forming a triangle wave.
					if(moddedTime >= 1)
					{
						renderTransform.color.a = (2 - moddedTime);
					}
					else
					{
						renderTransform.color.a =  moddedTime;
					}
					// The flash overlay reuses the hover texture, so a button without one shows no
					// flash.
					if(m_MOTexture != null)
					{
						m_MOTexture.DrawMid(m_buttonMidPosition, renderTransform);
					}
					renderTransform.color.a = fSavedAlpha;
				}
			}
		}
		
		public bool IsBeingMousedOver()
		{
			return m_bIsBeingMousedOver;
		}

		public bool IsBeingClicked()
		{
			return m_bIsBeingClicked;
		}

		public bool WasClicked()
		{
			return m_bWasClicked;
		}

		public void SetEventSounds(PhantomSample pressed, PhantomSample released, PhantomSample mouseOver)
		{
			m_pSamplePressed = pressed;
			m_pSampleReleased = released;
			m_pSampleMouseOver = mouseOver;
		}

		public void SetMORect(PhantomRect moRect)
		{
			m_moRect = moRect;
			// Keep the offset in step so SetLocationUsingOffset moves the rect correctly.
			m_Point_MidPositionToMORect_Offset.x = moRect.Center().x - m_buttonMidPosition.x;
			m_Point_MidPositionToMORect_Offset.y = moRect.Center().y - m_buttonMidPosition.y;
		}

		// sets the draw point, computes the difference between our draw point and our MO rect.
		public void SetMidPosition(PhantomPoint drawMidPoint)
		{
			m_buttonMidPosition = drawMidPoint;
			m_Point_MidPositionToMORect_Offset.x = m_moRect.Center().x - m_buttonMidPosition.x;
			m_Point_MidPositionToMORect_Offset.y = m_moRect.Center().y - m_buttonMidPosition.y;
		}

		// moves the draw point and the MO rect at the same time with respect to the draw offset
		public void SetLocationUsingOffset(PhantomPoint drawMidPoint)
		{
			// Uses the offset as stored, so SetMORect or SetMidPosition must come first for the
			// rect to land in the right place; the rect centre takes the offset.
			m_buttonMidPosition = drawMidPoint;
			m_moRect.x = m_buttonMidPosition.x + m_Point_MidPositionToMORect_Offset.x - (m_moRect.Center().x - m_moRect.x);
			m_moRect.y = m_buttonMidPosition.y + m_Point_MidPositionToMORect_Offset.y - (m_moRect.Center().y - m_moRect.y);
		}
	
		public void SetMOAdditive(bool isAdditive)
		{
			m_bMOAdditive = isAdditive;
		}

		public void SetOCAdditive(bool isAdditive)
		{
			m_bOCAdditive = isAdditive;
		}

		public void SetDisabledAdditive(bool isAdditive)
		{
			m_bDisabledAdditive = isAdditive;
		}
	
		public void SetAllAdditive(bool isAdditive)
		{
			m_bMOAdditive = isAdditive;
			m_bOCAdditive = isAdditive;
			m_bDisabledAdditive = isAdditive;
		}

		public void SetColor(PhantomColor newColor)
		{
			m_RenderTransform.color = newColor;
		}


		public void SetButtonFlashing(bool bFlash, float fadeInOutTime)
		{
			m_bIsFlashing = bFlash;
			// this defines the # of MS (total between moused over and moused away) between the max intensity
			// of the not-flashing color and the max intensity of the flashing color
			m_fButtonFlashFadeInOutTime = fadeInOutTime;
			// Restarting the phase at 0 makes every newly flashing button fade in from
			// transparent.
			m_fBaseFadeTime = PhantomUtil.PhantomGetTimeMS();
		}

		public bool GetButtonFlashing()
		{
			return m_bIsFlashing;
		}

		public void SetFadeLevel(float fVal)
		{
			m_RenderTransform.color.a = fVal;
		}

		public void SetHorizontalFlip(bool bFlip)
		{
			m_RenderTransform.horizFlip = bFlip;
		}

		public void SetVerticalFlip(bool bFlip)
		{
			m_RenderTransform.vertFlip = bFlip;
		}

		public void SetScale(float fScale)
		{
			m_RenderTransform.globalScale = fScale;
		}

		public float GetXScale()
		{
			return m_RenderTransform.xScale;
		}

		public void SetXScale(float fScale)
		{
			m_RenderTransform.xScale = fScale;
		}

		public float GetYScale()
		{
			return m_RenderTransform.yScale;
		}

		public void SetYScale(float fScale)
		{
			m_RenderTransform.yScale = fScale;
		}

		public PhantomPoint GetDrawMidPosition()
		{
			return new PhantomPoint(m_buttonMidPosition.x, m_buttonMidPosition.y);
		}

		public void SetUseTriangleMO(bool bValue, PhantomTriangle moTriangle)
		{
			bDoesUseTriangleMORegion = bValue;
			m_moTriangle = moTriangle;
		}

		//Set Button Textures
		public void SetButtonTextures(PhantomTexture pBaseTexture, PhantomTexture pMOTexture, 
		                     PhantomTexture pOCTexture, PhantomTexture pDisabledTexture)
		{
			m_BaseTexture = pBaseTexture;
			m_MOTexture = pMOTexture;
			m_OCTexture = pOCTexture;
			m_DisabledTexture = pDisabledTexture;
		}

		#endregion
	}
}
