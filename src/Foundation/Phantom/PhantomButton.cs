using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A clickable button polled once a frame: Update hit-tests the mouse against the mouse-over
	/// rect and calls the handler on release inside it (or on release of its key); Draw shows the
	/// state's art.
	/// </summary>
	public class PhantomButton
	{
		public delegate void HandleButtonEvent(ButtonEvent e);
		public HandleButtonEvent buttonEventHandler = null;
		public HandleButtonEvent onClickEventHandler = null;

		protected PhantomRect m_moRect;
		protected PhantomRect m_drawRect;
		protected PhantomRect m_labelOffset;
		protected Texture2D m_Texture;
		protected PhantomTexture m_BaseTexture;
		protected PhantomTexture m_MOTexture;
		protected PhantomTexture m_OCTexture;
		protected PhantomTexture m_DisabledTexture;
		protected readonly List<PhantomRect> m_DisabledUVRects = new List<PhantomRect>();
		protected RenderTransform m_RenderTransform = new RenderTransform();

		protected PhantomSample m_pSamplePressed;
		protected PhantomSample m_pSampleReleased;
		protected PhantomSample m_pSampleMouseOver;

		protected bool bEnabled = true;
		protected bool bVisible = true;
		protected bool m_bIsBeingMousedOver;
		protected bool m_bIsBeingClicked;
		protected bool m_bWasClicked;
		protected bool m_bForcedMouseOver;
		protected uint keyBind;
		protected string strControlName = string.Empty;
		protected int iEventId = -1;

		/// <summary>
		/// Drawn in drawRect from the atlas; the mouse-over rect is the hit region. The rects that
		/// follow are the atlas regions of the button's states.
		/// </summary>
		public PhantomButton(PhantomRect drawRect, PhantomRect moRect, Texture2D texture, PhantomRect stateUV1, PhantomRect stateUV2)
		{
			m_drawRect = drawRect;
			m_moRect = moRect;
			m_Texture = texture;
			m_BaseTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, stateUV1);
			m_MOTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, stateUV2);
		}

		public PhantomButton(PhantomRect drawRect, PhantomRect moRect, Texture2D texture, PhantomRect stateUV1, PhantomRect stateUV2, PhantomRect stateUV3)
			: this(drawRect, moRect, texture, stateUV1, stateUV2)
		{
			m_OCTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, stateUV3);
		}

		/// <summary>
		/// A button drawn with ready-made state textures; any of them may be null.
		/// </summary>
		public PhantomButton(PhantomRect moRect, PhantomRect drawRect, PhantomTexture baseTexture, PhantomTexture moTexture, PhantomTexture ocTexture, PhantomTexture disabledTexture)
		{
			m_moRect = moRect;
			m_drawRect = drawRect;
			m_BaseTexture = baseTexture;
			m_MOTexture = moTexture;
			m_OCTexture = ocTexture;
			m_DisabledTexture = disabledTexture;
		}

		public void SetKeybind(KeyCode key)
		{
			keyBind = (uint)key;
		}

		public void SetKeybind(uint key)
		{
			keyBind = key;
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

		public void SetEventSounds(PhantomSample pressed, PhantomSample released, PhantomSample mouseOver)
		{
			m_pSamplePressed = pressed;
			m_pSampleReleased = released;
			m_pSampleMouseOver = mouseOver;
		}

		public void SetEnabled(bool bEnable)
		{
			bEnabled = bEnable;
			if (!bEnable)
			{
				m_bIsBeingClicked = false;
				m_bIsBeingMousedOver = false;
			}
		}

		public bool GetEnabled()
		{
			return bEnabled;
		}

		public void SetVisible(bool bVis)
		{
			bVisible = bVis;
		}

		public bool GetVisible()
		{
			return bVisible;
		}

		public void SetMousedOver(bool bMousedOver)
		{
			m_bForcedMouseOver = bMousedOver;
		}

		public bool IsMousedOver()
		{
			return m_bIsBeingMousedOver || m_bForcedMouseOver;
		}

		public bool WasClicked()
		{
			return m_bWasClicked;
		}

		public void SetFadeLevel(float fFade)
		{
			m_RenderTransform.color.a = fFade;
		}

		/// <summary>
		/// Art shown while disabled, from the same atlas.
		/// </summary>
		public void AddDisabledUVRect(PhantomRect uvRect)
		{
			m_DisabledUVRects.Add(uvRect);
			m_DisabledTexture = new PhantomTexture(m_Texture, m_drawRect.w, m_drawRect.h, uvRect);
		}

		public void SetLocation(PhantomRect moRect, PhantomRect drawRect)
		{
			m_moRect = moRect;
			m_drawRect = drawRect;
		}

		/// <summary>
		/// Draws and hit-tests in the same rect.
		/// </summary>
		public void SetLocation(PhantomRect rect)
		{
			SetLocation(rect, rect);
		}

		/// <summary>
		/// Moves the button; the hit rect moves with the drawing.
		/// </summary>
		public void SetMidPosition(PhantomPoint mid)
		{
			PhantomPoint drawCenter = m_drawRect.Center();
			float dx = mid.x - drawCenter.x;
			float dy = mid.y - drawCenter.y;
			m_drawRect = m_drawRect.Offset(dx, dy);
			m_moRect = m_moRect.Offset(dx, dy);
		}

		public void SetLabelOffset(PhantomRect offset)
		{
			m_labelOffset = offset;
		}

		public PhantomRect GetMORect()
		{
			return m_moRect;
		}

		public PhantomRect GetDrawRect()
		{
			return m_drawRect;
		}

		private ButtonEvent MakeEvent(PhantomPoint p)
		{
			ButtonEvent e = new ButtonEvent();
			e.eventID = iEventId;
			e.p = p;
			e.controlName = strControlName;
			return e;
		}

		/// <summary>
		/// Polls the mouse and key once: a release inside the hit rect, or a release of the bound
		/// key, is a click and calls buttonEventHandler; a press inside calls onClickEventHandler.
		/// Disabled or hidden buttons do nothing.
		/// </summary>
		public virtual void Update()
		{
			m_bWasClicked = false;
			if (!bEnabled || !bVisible)
			{
				m_bIsBeingClicked = false;
				m_bIsBeingMousedOver = false;
				return;
			}

			PhantomPoint mouse = PhantomUtil.GetCurrentMouseCoord();
			if (keyBind != 0 && PhantomUtil.GetKeyReleased() == keyBind)
			{
				Click(mouse);
			}

			if (PhantomUtil.IsPointInRect(mouse, m_moRect))
			{
				if (PhantomUtil.IsMouseButtonDown() && onClickEventHandler != null)
				{
					onClickEventHandler(MakeEvent(mouse));
				}
				if (PhantomUtil.IsMouseButtonUp())
				{
					m_bIsBeingClicked = false;
					Click(mouse);
				}
				else if (PhantomUtil.IsMouseButtonDown())
				{
					if (m_pSamplePressed != null && !m_bIsBeingClicked)
					{
						m_pSamplePressed.Play();
					}
					m_bIsBeingClicked = true;
					m_bIsBeingMousedOver = false;
				}
				else if (!m_bIsBeingClicked)
				{
					if (!m_bIsBeingMousedOver && m_pSampleMouseOver != null)
					{
						m_pSampleMouseOver.Play();
					}
					m_bIsBeingMousedOver = true;
				}
			}
			else
			{
				m_bIsBeingMousedOver = false;
				m_bIsBeingClicked = false;
			}
		}

		private void Click(PhantomPoint mouse)
		{
			if (m_pSampleReleased != null)
			{
				m_pSampleReleased.Play();
			}
			m_bWasClicked = true;
			if (buttonEventHandler != null)
			{
				buttonEventHandler(MakeEvent(mouse));
			}
		}

		/// <summary>
		/// The art for the current state: disabled, pressed, moused over or normal.
		/// </summary>
		public PhantomTexture GetCurrentTexture()
		{
			if (!bEnabled && m_DisabledTexture != null)
			{
				return m_DisabledTexture;
			}
			if (m_bIsBeingClicked && m_OCTexture != null)
			{
				return m_OCTexture;
			}
			if (IsMousedOver() && m_MOTexture != null)
			{
				return m_MOTexture;
			}
			return m_BaseTexture;
		}

		public void Draw()
		{
			Draw(null);
		}

		public void Draw(RenderTransform transform)
		{
			if (!bVisible)
			{
				return;
			}
			PhantomTexture tex = GetCurrentTexture();
			if (tex == null)
			{
				return;
			}
			RenderTransform rt = new RenderTransform();
			m_RenderTransform.CopyTo(rt);
			if (transform != null)
			{
				rt.color = rt.color.Multiply(transform.color);
				rt.globalScale *= transform.globalScale;
			}
			tex.Draw(m_drawRect, rt);
		}
	}
}
