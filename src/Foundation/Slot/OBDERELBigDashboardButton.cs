/*
 * Draws a single dashboard button and turns mouse and key input into release events for a
 * listener. Callers position it with SetMidPosition, which computes the hit, draw, animation and
 * label rects. They call Update once per frame for input, sounds and hover-animation timing, and
 * call Draw to render. Both methods read the mouse directly, and both see the button pressed only
 * while the left button is held inside moRect. Update advances currentAnimFrame, and Draw reads it
 * to pick the overlay frame. The button starts disabled until SetEnabled(true), so until then
 * Update returns early and Draw shows only the disabled art and label.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public class OBDERELBigDashboardButton
	{
		/// <summary>
		/// Defaults to false, so a new button ignores input and draws disabledTexture until
		/// SetEnabled(true) is called.
		/// </summary>
		protected bool bEnabled;
		/// <summary>
		/// Hit area for hover and clicks. SetMidPosition gives it a fixed 0.0625 by 0.1125 size,
		/// independent of buttonSize, so it is slightly smaller than drawRect.
		/// </summary>
		protected PhantomRect moRect;
		protected PhantomRect drawRect;
		protected PhantomRect buttonLabelDrawRect;
		protected PhantomRect animDrawRect;
		protected bool bVisible = true;
		protected bool bDoAnimations;
		protected bool bDrawButtonLabel;
		/// <summary>
		/// Key whose key-up fires the same BUTTON_RELEASED event as a mouse release, even when the
		/// mouse is elsewhere.
		/// </summary>
		protected KeyCode keyBind;
        private PhantomSample m_pSampleMouseOver;
        private PhantomSample m_pSamplePressed;
        private PhantomSample m_pSampleReleased;
		protected Texture2D texture;
		
		protected PhantomTexture baseTexture;
		protected PhantomTexture moTexture;
		protected PhantomTexture disabledTexture;
		protected PhantomTexture ocTexture;
		protected PhantomTexture buttonLabelTexture;
		protected PhantomTexture[] animFrameTextures;

        protected PhantomPoint midPoint;
        /// <summary>
        /// Draw size used for drawRect and animDrawRect. SetButtonSize changes it and re-runs
        /// SetMidPosition so the rects follow.
        /// </summary>
        protected PhantomPoint buttonSize = new PhantomPoint(0.0671875f, 0.12083333f);
		
		/// <summary>
		/// Time in ms of the last animation-frame change or hover start. Update compares against it
		/// to step frames about every 50 ms.
		/// </summary>
		protected float lastUpdateTime;
		protected int currentAnimFrame;
		protected bool bMousingOverLastFrame;
		/// <summary>
		/// Edge-detection state from the previous Update, used to play the mouse-over and press
		/// sounds only on the frame the state changes.
		/// </summary>
		protected bool bMouseDownLastFrame;
		
		/// <summary>
		/// Null by default. Update checks it before building an event, so with no handler a release
		/// only plays the release sound.
		/// </summary>
		public HandleButtonEvent buttonEventHandler;
		public delegate void HandleButtonEvent(ButtonEvent e);
		
		/// <summary>
		/// buttonLabelDrawRect must be set before SetMidPosition, which recentres it using its w
		/// and h. SetMidPosition must run before the textures are built, because they read drawRect
		/// and animDrawRect sizes.
		/// </summary>
		public OBDERELBigDashboardButton(Texture2D tex, PhantomPoint midPos, PhantomRect labelDrawRect, PhantomRect labelUVRect)
		{
			texture = tex;
			// The label texture takes its size from labelDrawRect. Only its w and h survive,
			// because SetMidPosition replaces x and y with a position centred on midPos.
			buttonLabelTexture = new PhantomTexture(texture, labelDrawRect.w, labelDrawRect.h, labelUVRect);
			buttonLabelDrawRect = labelDrawRect;
            SetMidPosition(midPos);
			baseTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, new PhantomRect(0.001953125f, 0.29296875f, 0.083984375f, 0.08496094f));
			moTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, new PhantomRect(0.001953125f, 0.29296875f, 0.083984375f, 0.08496094f));
			disabledTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, new PhantomRect(0.08886719f, 0.29296875f, 0.083984375f, 0.08496094f));
			ocTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, new PhantomRect(0.17578125f, 0.29296875f, 0.083984375f, 0.08496094f));
			// Twenty frames, matching Update's wrap from frame 19 back to 0.
			animFrameTextures = new PhantomTexture[20]
				{
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.0009765625f, 0.37890625f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.0859375f, 0.37890625f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.17089844f, 0.37890625f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.25585938f, 0.37890625f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.3408203f, 0.37890625f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.42578125f, 0.37890625f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.5107422f, 0.37890625f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.5957031f, 0.37890625f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.68066406f, 0.37890625f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.765625f, 0.37890625f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.0009765625f, 0.46484375f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.0859375f, 0.46484375f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.17089844f, 0.46484375f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.25585938f, 0.46484375f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.3408203f, 0.46484375f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.42578125f, 0.46484375f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.5107422f, 0.46484375f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.5957031f, 0.46484375f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.68066406f, 0.46484375f, 0.083984375f, 0.08496094f)),
					new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.765625f, 0.46484375f, 0.083984375f, 0.08496094f))
				};
			bDoAnimations = true;
			bDrawButtonLabel = true;
			// Seeds the frame timer so the first hover does not compare against zero.
			lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
			currentAnimFrame = 0;
			bMousingOverLastFrame = false;
		}
		
		public void SetKeybind(KeyCode newKeyBind)
		{
			keyBind = newKeyBind;
		}
		
		/// <summary>
		/// Runs once per frame. It fires the release event, plays the mouse-over and press sounds
		/// on their first frame, and steps the hover animation. Disabled or hidden buttons skip all
		/// of this, including the last-frame flags, so they keep their old values.
		/// </summary>
		public void Update()
		{
            if(!bEnabled || !bVisible)
                return;
			PhantomPoint pp = PhantomUtil.GetCurrentMouseCoord();
			bool bMousedOver = PhantomUtil.IsPointInRect(pp, moRect);
			bool bMouseDown = bMousedOver && Input.GetMouseButton(0);
			// A release fires when the left button comes up over moRect, or when keyBind comes up
			// anywhere. The event carries the current mouse point even for a key release.
			if( (Input.GetMouseButtonUp(0) && bMousedOver) || Input.GetKeyUp(keyBind) )
			{
                if (m_pSampleReleased != null)
                    m_pSampleReleased.Play();
				if(buttonEventHandler != null)
				{
					ButtonEvent newEvent = new ButtonEvent();
					newEvent.eventID = EventId.BUTTON_RELEASED;
					newEvent.p = pp;
					buttonEventHandler(newEvent);
				}
			}
			// First frame of hover: play the sound and restart the animation at frame 0 with a
			// fresh timer.
			if(bMousedOver && !bMousingOverLastFrame)
			{
                if (m_pSampleMouseOver != null)
                    m_pSampleMouseOver.Play();
				bMousingOverLastFrame = true;
				lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
				currentAnimFrame = 0;
			}
			else if(bMousedOver && bMousingOverLastFrame)
			{
                // The press sound plays only on the frame the button goes down while already
                // hovered. A press on the very first hover frame does not trigger it.
                if (bMouseDown)
                {
                    if (!bMouseDownLastFrame)
                    {
                        if (m_pSamplePressed != null)
                            m_pSamplePressed.Play();
                    }
                }
				// Frames advance only when more than 50 ms have passed. Example: the timer at 1000
				// and now 1051 moves frame 5 to 6 and resets the timer to 1051. A full 20-frame
				// loop takes at least about a second.
				if((PhantomUtil.PhantomGetTimeMS() - lastUpdateTime) > 50.0f)
				{
					if((++currentAnimFrame) > 19)
						currentAnimFrame = 0;
					lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
				}
			}
			else if(!bMousedOver)
			{
				// Leaving the button resets the animation, so the next hover starts from frame 0.
				bMousingOverLastFrame = false;
				currentAnimFrame = 0;
			}
			// Recorded every active frame so the press-sound edge test compares against this
			// frame's state.
			if(bMouseDown)
			{
				bMouseDownLastFrame = true;
			}
			else
			{
				bMouseDownLastFrame = false;
			}
		}
		
		public void Draw()
		{
			Draw(true);
		}

	    /// <summary>
	    /// Checks only bEnabled and the current mouse state. It does not consult bVisible or
	    /// keyBind.
	    /// </summary>
	    public bool IsBeingClicked()
	    {
	        if (bEnabled)
	        {
                return PhantomUtil.IsPointInRect(PhantomUtil.GetCurrentMouseCoord(), moRect) && Input.GetMouseButtonUp(0);
	        }
	        else
	        {
	            return false;
	        }
	    }

		/// <summary>
		/// With drawButton false, the base and mouse-over art are skipped, but the pressed art,
		/// label and hover animation still draw. On a disabled button the label still shows.
		/// </summary>
		public void Draw(bool drawButton)
		{
            if (!bVisible)
                return;
			if(!bEnabled)
			{
				disabledTexture.Draw(drawRect);
				if(bDrawButtonLabel)
				{
					buttonLabelTexture.Draw(buttonLabelDrawRect);
				}
			}
			else
			{
				PhantomPoint pp = PhantomUtil.GetCurrentMouseCoord();
				bool bMousedOver = PhantomUtil.IsPointInRect(pp, moRect);
				if(bMousedOver)
				{
					// Holding the left button over the button shows ocTexture, whatever drawButton
					// is.
					if(Input.GetMouseButton(0))
					{
						ocTexture.Draw(drawRect);
					}
					else if(drawButton)
					{
						moTexture.Draw(drawRect);
					}
				}
				else if(drawButton)
				{
					baseTexture.Draw(drawRect);
				}
				if(bDrawButtonLabel)
				{
					buttonLabelTexture.Draw(buttonLabelDrawRect);
				}
                // The hover animation overlay is skipped on Android and iPhone players.
                if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
                {
                    if(bMousedOver && bDoAnimations)
                    {
                        animFrameTextures[currentAnimFrame].Draw(animDrawRect);
                    }
                }
            }
		}
		
		/// <summary>
		/// Recomputes every rect around the centre. Example: midPos (0.5, 0.5) gives moRect
		/// (0.46875, 0.44375, 0.0625, 0.1125), and with the default buttonSize, drawRect
		/// (0.46640625, 0.43958333, 0.0671875, 0.12083333).
		/// </summary>
		public void SetMidPosition(PhantomPoint midPos)
		{
			midPoint = midPos;
            moRect = new PhantomRect(midPoint.x - 0.03125f, midPoint.y - 0.05625f, 0.0625f, 0.1125f);
            drawRect = new PhantomRect(midPoint.x - (buttonSize.x / 2.0f), midPoint.y - (buttonSize.y / 2.0f), buttonSize.x, buttonSize.y);
            animDrawRect = new PhantomRect(midPoint.x - (buttonSize.x / 2.0f), midPoint.y - (buttonSize.y / 2.0f), buttonSize.x, buttonSize.y);
			// Keeps the label's current w and h and centres it on the midpoint, discarding any
			// earlier x and y, including offsets from SetLabelOffset.
			buttonLabelDrawRect = new PhantomRect(midPoint.x - (buttonLabelDrawRect.w / 2.0f), midPoint.y - (buttonLabelDrawRect.h / 2.0f), buttonLabelDrawRect.w, buttonLabelDrawRect.h);
		}
		
		public PhantomPoint GetMidPosition()
		{
			return midPoint;
		}
		
		/// <summary>
		/// Adds the offset to all four fields and is cumulative across calls. A later
		/// SetMidPosition or SetButtonSize recentres the label, dropping the x and y offsets but
		/// keeping the changed w and h.
		/// </summary>
		public void SetLabelOffset(PhantomRect offsetRect)
		{
			buttonLabelDrawRect.x += offsetRect.x;
			buttonLabelDrawRect.y += offsetRect.y;
			buttonLabelDrawRect.w += offsetRect.w;
			buttonLabelDrawRect.h += offsetRect.h;
		}
		
		public void SetEnabled(bool bEnable)
		{
			bEnabled = bEnable;
		}
		
		/// <summary>
		/// With this overload the mouse-over texture reuses newBaseRect, so hovering looks the same
		/// as the base state apart from the animation overlay.
		/// </summary>
		public void SetButtonRects(PhantomRect newBaseRect, PhantomRect newDisabledRect, PhantomRect newOnClickRect)
		{
			baseTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, newBaseRect);
			moTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, newBaseRect);
			disabledTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, newDisabledRect);
			ocTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, newOnClickRect);
		}
		
		public void SetButtonRects(PhantomRect newBaseRect, PhantomRect newMouseOverRect, PhantomRect newDisabledRect, PhantomRect newOnClickRect)
		{
			baseTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, newBaseRect);
			moTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, newMouseOverRect);
			disabledTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, newDisabledRect);
			ocTexture = new PhantomTexture(texture, drawRect.w, drawRect.h, newOnClickRect);
		}
		
		public void SetDrawLabel(bool bDrawLabel)
		{
			bDrawButtonLabel = bDrawLabel;
		}
		
		public void SetPlayAnimations(bool bPlayAnimations)
		{
			bDoAnimations = bPlayAnimations;
		}
		
		public void SetVisible(bool bVisible)
		{
			this.bVisible = bVisible;
		}
		
		/// <summary>
		/// Re-runs SetMidPosition with the stored midpoint so drawRect and animDrawRect take the
		/// new size. moRect keeps its fixed size.
		/// </summary>
		public void SetButtonSize(float fX, float fY)
		{
			buttonSize.x = fX;
			buttonSize.y = fY;
			SetMidPosition(midPoint);
		}

        public void SetEventSounds(PhantomSample pressed, PhantomSample released, PhantomSample mouseOver)
        {
            m_pSamplePressed = pressed;
            m_pSampleReleased = released;
            m_pSampleMouseOver = mouseOver;
        }

        /// <summary>
        /// Same hit test that Update and Draw use, but it ignores the enabled and visible flags.
        /// </summary>
        public bool isMousedOver()
        {
            return PhantomUtil.IsPointInRect(PhantomUtil.GetCurrentMouseCoord(), moRect);
        }
	}
}
