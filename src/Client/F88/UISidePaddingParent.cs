/*
 * Moves a side UI element so it sits against the edge of the visible area. In the lobby it uses a
 * fixed offset. In the slot it uses the empty space left beside or below the stage's draw region.
 * Start finds the canvas tagged LayoutCanvas, then waits one second before subscribing to the
 * delayed lobby and slot finish-loading events. Each event calls SetPadding.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class UISidePaddingParent : F88MonoBehaviour
    {
        // This need to be set :
        public bool IsRightSide = false;

        /// <summary>
        /// A fixed offset in canvas units. The lobby uses it as is, and narrow slot margins use it
        /// with its sign set by side.
        /// </summary>
        private const float EXTRA_PADDING = -100;
        private const float SLOT_EXTRA_PADDING = 28.5f; // to purposely be square to the edge

        private RectTransform _rt;
        private RectTransform _layoutCanvasRT;

        #region MonoBehaviour
        private void Start()
        {
            _rt = GetComponent<RectTransform>();
            GameObject layoutCanvas = GameObject.FindGameObjectWithTag("LayoutCanvas");
            // Requires an object tagged LayoutCanvas in the scene. Its rect converts screen space
            // into canvas units.
            _layoutCanvasRT = layoutCanvas.GetComponent<RectTransform>();
            StartCoroutine(RegisterForEvents());
        }

        private IEnumerator RegisterForEvents()
        {
            // Not sure why but got to wait before it is in right scale or something : ex side header shifted to the middle all of a sudden
            yield return new WaitForSeconds(1f);

            // Events that arrive before this point are not handled.
            this.Client.Add<SlotGameState.SlotFinishLoadingWithDelay>(OnSlotFinishLoadingWithDelay);
            this.Client.Add<LobbyGameState.LobbyFinishLoadingWithDelay>(OnLobbyFinishLoadingWithDelay);
        }

        private void OnDestroy()
        {
            this.Client.Remove<SlotGameState.SlotFinishLoadingWithDelay>(OnSlotFinishLoadingWithDelay);
            this.Client.Remove<LobbyGameState.LobbyFinishLoadingWithDelay>(OnLobbyFinishLoadingWithDelay);
        }
        #endregion

        public void SetPadding(bool isLobby)
        {
            float posX = 0;
            float posY = 0;
            if (isLobby)
            {
                // The lobby always gets x of -100 and y of 0, whichever side the element is on.
                posX = EXTRA_PADDING;
            }
            else
            {
                if (!Device.IsPortraitSlot() && Device.IsWideScreen())
                {
                    // for the rare case of wide aspect ratio but difference not enough to push the header outside so 
                    // draw region is not left aligned
                    float _scaledPixelSize = RENNOTIA.Foundation.DrawUtils.GetScaledDrawRegionRect().h * Screen.height / Client.Slots.Interface.Slot.StageDimension.y;
                    // Horizontal pixels not covered by the stage. The stage width is truncated to
                    // an int before it is scaled.
                    float _emptySpace = Screen.width - ((int)Client.Slots.Interface.Slot.StageDimension.x * _scaledPixelSize);

                    // When each side has less than 100 pixels, the offset is +100 for the left
                    // side and -100 for the right.
                    if ((_emptySpace / 2.0f) < 100f)
                    {
                        posX = (IsRightSide ? 1 : -1) * EXTRA_PADDING;
                    }
                    else
                    {
                        // Converts screen pixels to canvas width. For example, 480 empty pixels on
                        // a 2400-pixel screen with a 1600-unit canvas gives 320, so the left side
                        // moves to +160 and the right side to -160.
                        float _scaledEmptySpaceViewport = _emptySpace / Screen.width * _layoutCanvasRT.rect.width;
                        int _xAxis = (IsRightSide ? -1 : 1);
                        float _margin = _scaledEmptySpaceViewport * 0.5f * _xAxis;
                        posX = _margin;
                    }
                }
                else if(Device.IsPortraitSlot() && Device.IsWideScreen())
                {
                    // In a portrait slot, the empty height is the part of the canvas not covered
                    // by the draw region. For example, a fraction of 0.8 on a 2000-unit canvas
                    // leaves 400.
                    float _emptySpace = (1f - RENNOTIA.Foundation.DrawUtils.GetScaledDrawRegionRect().h) * _layoutCanvasRT.rect.height;
                    float _yMargin = _emptySpace * 0.5f * -1f;
                    // Half of the empty height is used downward, for example -200. The interface's
                    // draw-region offset, scaled by the canvas height, is subtracted from that.
                    posY = _yMargin - (((F88SlotGameInterface)Client.Slots.Interface).GetDrawRigionOffset() * _layoutCanvasRT.rect.height);
                }
            }
            // Cases that match no branch fall through with both values at 0, which resets the
            // element to its anchor.
            SetAnchoredPosition(posX,posY);
        }

        private void SetAnchoredPosition(float newX, float newY)
        {
            Vector2 _anchoredPos = _rt.anchoredPosition;
            _anchoredPos.x = newX;
            _anchoredPos.y = newY;
            _rt.anchoredPosition = _anchoredPos;
        }

        private void OnSlotFinishLoadingWithDelay(SlotGameState.SlotFinishLoadingWithDelay eventDate)
        {
            SetPadding(false);
        }

        private void OnLobbyFinishLoadingWithDelay(LobbyGameState.LobbyFinishLoadingWithDelay eventDate)
        {
            SetPadding(true);
        }
    }
}
