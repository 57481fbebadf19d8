/*
 * Draws and drives a small clickable button cut from one shared texture atlas. SetMidPosition
 * derives the hit rect and the draw rects from a centre point, and the constructor and
 * SetButtonRects cut state images out of the atlas at the current draw size. Update turns a mouse
 * release over the hit rect, or a key release, into a ButtonEvent and steps a hover animation.
 * Draw picks the disabled, base, mouse-over or pressed image, then draws the label and the current
 * animation frame. Update and Draw share currentAnimFrame, and each recomputes the hover test from
 * the mouse position. A new button starts disabled until SetEnabled(true), because the constructor
 * never sets bEnabled.
 */
namespace RENNOTIA.Foundation.Slot
{

    public class OBDERELSmallDashboardButton
    {
        /// <summary>
        /// Defaults to false; while false, Update returns at once and Draw shows only the disabled
        /// image and the label.
        /// </summary>
        protected bool bEnabled;
        protected bool bDoAnimations;
        protected bool bDrawButtonLabel;        //The button label is controlled externally;
        //It needs an absolutely aligned piece of text independent of below and in bold with a shadow effect


        protected UnityEngine.Texture2D texture;

        protected PhantomTexture baseTexture;
        protected PhantomTexture moTexture;
        protected PhantomTexture disabledTexture;
        protected PhantomTexture ocTexture;
        protected PhantomTexture buttonLabelTexture;
        /// <summary>
        /// Hover animation frames indexed by currentAnimFrame, which Update keeps in the range 0 to
        /// 19.
        /// </summary>
        protected PhantomTexture[] animFrameTextures;

        /// <summary>
        /// Hit area for hover and clicks, given a fixed size in SetMidPosition, so SetButtonSize
        /// does not change it.
        /// </summary>
        protected PhantomRect moRect;
        protected PhantomRect drawRect;
        protected PhantomRect buttonLabelDrawRect;
        protected PhantomRect animDrawRect;

        protected UnityEngine.KeyCode keyBind;

        protected PhantomPoint midPoint;
        /// <summary>
        /// Default draw size, in the same normalized units as the mid point.
        /// </summary>
        protected PhantomPoint buttonSize = new PhantomPoint(0.0265625f, 0.047222223f);
        /// <summary>
        /// Time of the last animation frame change, in the same milliseconds as PhantomGetTimeMS.
        /// </summary>
        protected float lastUpdateTime;
        protected int currentAnimFrame;
        /// <summary>
        /// Lets Update tell the first hovered frame, which restarts the animation, from later ones,
        /// which advance it.
        /// </summary>
        protected bool bMousingOverLastFrame;

        /// <summary>
        /// Called once per click from Update; when null, clicks are dropped but hover animation
        /// still runs.
        /// </summary>
        public OBDERELSmallDashboardButton.HandleButtonEvent buttonEventHandler;

        public delegate void HandleButtonEvent(ButtonEvent e);

        /// <summary>
        /// Only the width and height of labelDrawRect are kept; SetMidPosition replaces its
        /// position by centring it on midPos.
        /// </summary>
        public OBDERELSmallDashboardButton(UnityEngine.Texture2D tex, PhantomPoint midPos, PhantomRect labelDrawRect, PhantomRect labelUVRect)
        {
            texture = tex;
            buttonLabelTexture = new PhantomTexture(texture, labelDrawRect.w, labelDrawRect.h, labelUVRect);
            buttonLabelDrawRect = labelDrawRect;
            // Must run before the textures below are built, because they take their size from
            // drawRect and animDrawRect, which are first set here.
            SetMidPosition(midPos);
            bDoAnimations = true;
            bDrawButtonLabel = true;
            baseTexture = new PhantomTexture(texture, drawRect.w, drawRect.h,
                                        new PhantomRect(0.001953125f, 0.5527344f, 0.033203125f, 0.033203125f));
            moTexture = new PhantomTexture(texture, drawRect.w, drawRect.h,
                                        new PhantomRect(0.001953125f, 0.5527344f, 0.033203125f, 0.033203125f));
            disabledTexture = new PhantomTexture(texture, drawRect.w, drawRect.h,
                                        new PhantomRect(0.036132812f, 0.5527344f, 0.033203125f, 0.033203125f));
            ocTexture = new PhantomTexture(texture, drawRect.w, drawRect.h,
                                        new PhantomRect(0.0703125f, 0.5527344f, 0.033203125f, 0.033203125f));
            // One texture per frame along one atlas row; the count of 20 must match the wrap value
            // in Update.
            animFrameTextures = new PhantomTexture[]
                {
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.10546875f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.13964844f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.17382812f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.20800781f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.2421875f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.2763672f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.31054688f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.34472656f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.37890625f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.41308594f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.44726562f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.4814453f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.515625f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.5498047f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.5839844f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.61816406f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.65234375f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.68652344f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.7207031f, 0.5527344f, 0.033203125f, 0.033203125f)),
               new PhantomTexture(texture, animDrawRect.w, animDrawRect.h, new PhantomRect(0.7548828f, 0.5527344f, 0.033203125f, 0.033203125f))
                };
        }

        public void SetKeybind(UnityEngine.KeyCode newKeyBind) {
            keyBind = newKeyBind;
        }
        public void SetPlayAnimations(bool bPlayAnimations) {
            bDoAnimations = bPlayAnimations; 
        }

        public void Update()
        {
            if (!bEnabled) return;

            PhantomPoint currentMouseCoord = PhantomUtil.GetCurrentMouseCoord();
            bool bMousingOver = PhantomUtil.IsPointInRect(currentMouseCoord, moRect);
            // Fires on release, not press: the left mouse button going up while over moRect, or
            // keyBind going up whatever the mouse position.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && bMousingOver) || UnityEngine.Input.GetKeyUp(keyBind)) {
                if (buttonEventHandler != null) {
                    ButtonEvent buttonEvent = new ButtonEvent();
                    // Every event from this button carries id 0 and the mouse position at the time
                    // of the release.
                    buttonEvent.eventID = 0;
                    buttonEvent.p = currentMouseCoord;
                    buttonEventHandler(buttonEvent);
                }
            }

            // Hover just began: restart at frame 0 and start timing from now.
            if (bMousingOver && !bMousingOverLastFrame)
            {
                bMousingOverLastFrame = true;
                lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
                currentAnimFrame = 0;
            }
            else if (bMousingOver && bMousingOverLastFrame)
            {
                // Advances only after more than 50 ms, so a full 20-frame cycle takes at least one
                // second; at about 16.7 ms per call, a frame advances roughly every fourth call.
                if (PhantomUtil.PhantomGetTimeMS() - lastUpdateTime > 50.0f)
                {
                    currentAnimFrame++;
                    if (currentAnimFrame == 20)
                    {
                        currentAnimFrame = 0;
                    }
                    lastUpdateTime = PhantomUtil.PhantomGetTimeMS();
                }
            }
            else
            {
                // Leaving hover resets the frame, so the next hover starts the animation from the
                // beginning.
                bMousingOverLastFrame = false;
                currentAnimFrame = 0;
            }
        }

        public void Draw()
        {
            Draw(true);
        }

        /// <summary>
        /// With drawButton false, the base and mouse-over images are skipped, but the disabled and
        /// pressed images and the label are still drawn.
        /// </summary>
        public void Draw(bool drawButton)
        {
            if (!bEnabled)
            {
                disabledTexture.Draw(drawRect);
                if (bDrawButtonLabel) buttonLabelTexture.Draw(buttonLabelDrawRect);
            }
            else
            {
                PhantomPoint currentMouseCoord = PhantomUtil.GetCurrentMouseCoord();
                bool bMousingOver = PhantomUtil.IsPointInRect(currentMouseCoord, moRect);
                if (bMousingOver) {
                    // Holding the left button while hovering shows the pressed image even when
                    // drawButton is false.
                    if (UnityEngine.Input.GetMouseButton(0)) {
                        ocTexture.Draw(drawRect);
                    }else
                    if (drawButton) moTexture.Draw(drawRect);
                } else {
                    if (drawButton) baseTexture.Draw(drawRect);
                }
                // Drawn after the button image so the label sits on top of it.
                if (bDrawButtonLabel) buttonLabelTexture.Draw(buttonLabelDrawRect);
                // Overlaid last and skipped on Android and iPhone players; the frame index comes
                // from the most recent Update call.
                if ((UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android) && (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.IPhonePlayer) && bMousingOver && bDoAnimations) animFrameTextures[currentAnimFrame].Draw(animDrawRect);
            }
        }

        public void SetMidPosition(PhantomPoint midPos)
        {
            midPoint = midPos;

            // Hit rect centred on the mid point: for mid (0.5, 0.5) it spans x 0.4875 to 0.5125
            // and y about 0.4778 to 0.5222.
            moRect = new PhantomRect(midPoint.x - 0.0125f, midPoint.y - 0.022222223f, 0.025f, 0.044444446f);

            // With the default size and mid (0.5, 0.5), x = 0.5 - 0.01328125 = 0.48671875, y = 0.5
            // - 0.0236111 ≈ 0.4763889.
            drawRect = new PhantomRect(midPoint.x - buttonSize.x * 0.5f, midPoint.y - buttonSize.y * 0.5f, buttonSize.x, buttonSize.y);

            animDrawRect = new PhantomRect(midPoint.x - buttonSize.x * 0.5f, midPoint.y - buttonSize.y * 0.5f, buttonSize.x, buttonSize.y);

            // The label keeps its own width and height and is only re-centred on the new mid
            // point.
            buttonLabelDrawRect = new PhantomRect(midPoint.x - buttonLabelDrawRect.w * 0.5f, midPoint.y - buttonLabelDrawRect.h * 0.5f, buttonLabelDrawRect.w, buttonLabelDrawRect.h);
        }

        public PhantomPoint GetMidPosition()
        {
            return midPoint;
        }

        public bool isMousedOver()
        {
            return PhantomUtil.IsPointInRect(PhantomUtil.GetCurrentMouseCoord(), moRect);
        }

        /// <summary>
        /// Recomputes the rects, but the existing textures keep the size they were built with;
        /// SetButtonRects rebuilds the four state textures at the new size, and the animation
        /// frames are never rebuilt.
        /// </summary>
        public void SetButtonSize(float fX, float fY)
        {
            buttonSize.x = fX;
            buttonSize.y = fY;
            SetMidPosition(midPoint);
        }

        public void SetEnabled(bool bEnable)
        {
            bEnabled = bEnable;
        }

        /// <summary>
        /// Each rect picks a region of the shared texture; the new textures take their size from
        /// the current drawRect.
        /// </summary>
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
    }
}
