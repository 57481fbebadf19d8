/*
 * Draws and pages the help pages of a slot game. The constructor subscribes to SHOW_PAYCHARTS; its
 * handler goes to the first page, sets the state to OPEN, centres the page sprite and plays the
 * open sound. While the state is not CLOSED, Update ticks the page sprite and every element, and
 * Draw paints elements behind the page, then the page, then elements in front, then the buttons;
 * HandleInput updates the buttons only in OPEN. Previous and next move a page index that
 * ChangePaychartPage wraps into range, while return sets CLOSED and broadcasts a request to return
 * to the game. Pages are either textures or sprites, and adding the first sprite switches the
 * chart to sprites.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The help pages (paycharts) of a slot game. The pages are textures (or sprites) drawn in the
    /// payglass rectangle, each with the extra elements added for it; three navigation buttons
    /// (previous, return to game, next) page through them. The pages open on the SHOW_PAYCHARTS
    /// slot event and close through the return button, which asks the game to return.
    /// </summary>
    public class HydraPaychart : PaychartRenderer
    {
        /// <summary>
        /// The states of the paychart (ePaychartState).
        /// </summary>
        protected class PAYCHART_STATE
        {
            /// <summary>
            /// This class only ever sets CLOSED and OPEN. Update and Draw treat every state other
            /// than CLOSED alike, and HandleInput acts only in OPEN.
            /// </summary>
            public const int CLOSED = 0;
            public const int TRANSITIONING_IN = 1;
            public const int OPEN = 2;
            public const int BUTTONS_FADING_OUT = 3;
            public const int TRANSITIONING_OUT = 4;
        }

        /// <summary>
        /// Adds nothing: it gives subclasses the PAYCHART_STATE constants under a second name.
        /// </summary>
        protected class _PayChartStates : PAYCHART_STATE
        {
        }

        /// <summary>
        /// These values are used as indices into pButtons_Navigation, which has three slots, so
        /// each must be 0, 1 or 2.
        /// </summary>
        public const int BUTTON_PREVIOUS = (int)ePaychartNavigationButtons.PREVIOUS;
        public const int BUTTON_RETURN_TO_GAME = (int)ePaychartNavigationButtons.RETURN;
        public const int BUTTON_NEXT = (int)ePaychartNavigationButtons.NEXT;

        /// <summary>
        /// One thing drawn over the pages: a texture, a sprite or an AE composition, on one page (or every page when its page is -1).
        /// </summary>
        protected class PaychartElement
        {
            /// <summary>
            /// The Add methods fill only one of pTexture, pSprite and pAEComp, but DrawElements
            /// draws every one that is set.
            /// </summary>
            public PhantomTexture pTexture;
            public PhantomSprite pSprite;
            public AnimatingAEComposition pAEComp;
            /// <summary>
            /// Only the texture is drawn into pRect. Sprites and compositions are drawn at their
            /// own positions.
            /// </summary>
            public PhantomRect pRect;
            /// <summary>
            /// Any negative value, not just -1, shows the element on every page.
            /// </summary>
            public int iPage;
            /// <summary>
            /// True draws the element before the page, so the page can cover it. False draws it
            /// after the page and under the buttons.
            /// </summary>
            public bool bBehindPage;
            public int iLayer;
        }

        /// <summary>
        /// Starts as CLOSED, so nothing is updated or drawn until SHOW_PAYCHARTS arrives.
        /// </summary>
        protected int ePaychartState = PAYCHART_STATE.CLOSED;
        /// <summary>
        /// ChangePaychartPage keeps this between 0 and the page count minus one, and at 0 when
        /// there are no pages.
        /// </summary>
        protected int m_iCurrentPaychartIndex;
        /// <summary>
        /// Texture pages are drawn into this rectangle, and the page sprite is centred on it when
        /// the pages open.
        /// </summary>
        protected PhantomRect prPayglassDrawRect;
        protected PhantomRect prOffScreenDrawRect;
        protected float fMoveDuration;
        /// <summary>
        /// The sprite drawn as the page. It is the first sprite after each AddPaychartPageSprite
        /// and the current page's sprite after each page change; it stays null with texture pages.
        /// </summary>
        protected PhantomSprite pSprite_Payglass;
        /// <summary>
        /// Once true, PageCount and Draw ignore the texture list.
        /// </summary>
        protected bool bUsingSpritesAsPages;
        protected PhantomArrayList<PhantomTexture> pList_PayglassPages = new PhantomArrayList<PhantomTexture>();
        protected PhantomArrayList<PhantomSprite> pList_PayglassPageSprites = new PhantomArrayList<PhantomSprite>();
        protected List<PaychartElement> pList_Elements = new List<PaychartElement>();
        /// <summary>
        /// Indexed by the BUTTON_ constants. A slot left null is skipped by HandleInput and Draw.
        /// </summary>
        protected HydraPhantomButton[] pButtons_Navigation = new HydraPhantomButton[3];
        protected PhantomSample pSample_PaychartOpen;

        public HydraPaychart()
        {
            // A virtual call from the constructor: an override runs before the derived constructor
            // body, so it cannot rely on anything that body sets. The listener stays registered
            // until RemoveSlotEventListeners is called.
            AddSlotEventListeners();
        }

        protected int PageCount
        {
            // For example, with one sprite page and five texture pages the count is 1, because the
            // sprite list wins once any sprite is added.
            get { return bUsingSpritesAsPages ? pList_PayglassPageSprites.Size() : pList_PayglassPages.Size(); }
        }

        #region Set-up

        public void SetPayglassDrawRect(PhantomRect rect)
        {
            prPayglassDrawRect = rect;
        }

        /// <summary>
        /// Where the pages slide from when opening and to when closing, and how long it takes (ms).
        /// </summary>
        public void SetOffScreenDrawRectAndMoveDuration(PhantomRect rect, float fDuration)
        {
            prOffScreenDrawRect = rect;
            fMoveDuration = fDuration;
        }

        public void SetPaychartOpenSound(PhantomSample sample)
        {
            pSample_PaychartOpen = sample;
        }

        public void AddPaychartPage(PhantomTexture page)
        {
            pList_PayglassPages.Add(page);
        }

        public virtual void AddPaychartPageSprite(PhantomSprite sprite)
        {
            pList_PayglassPageSprites.Add(sprite);
            // Every add resets the page sprite to the first sprite, while m_iCurrentPaychartIndex
            // keeps its value.
            pSprite_Payglass = pList_PayglassPageSprites[0];
            bUsingSpritesAsPages = true;
        }

        public void AddElementTexture(PhantomTexture texture, PhantomRect rect, int iPage = -1, bool bBehindPage = false, int type = 0)
        {
            // type: the layer the element is drawn on.
            pList_Elements.Add(new PaychartElement { pTexture = texture, pRect = rect, iPage = iPage, bBehindPage = bBehindPage, iLayer = type });
        }

        public void AddElementSprite(PhantomSprite sprite, PhantomRect rect, int iPage = -1, bool bBehindPage = false, int iLayer = 0)
        {
            pList_Elements.Add(new PaychartElement { pSprite = sprite, pRect = rect, iPage = iPage, bBehindPage = bBehindPage, iLayer = iLayer });
        }

        public void AddElementAnimatingAEComposition(AnimatingAEComposition aeComp, PhantomRect rect, int iPage = -1, bool bBehindPage = false, int iLayer = 0)
        {
            pList_Elements.Add(new PaychartElement { pAEComp = aeComp, pRect = rect, iPage = iPage, bBehindPage = bBehindPage, iLayer = iLayer });
        }

        /// <summary>
        /// Makes navigation button 0 (previous), 1 (return to game) or 2 (next) from its textures
        /// (base, mouse-over, clicked, disabled) and sounds (pressed, released, mouse-over).
        /// </summary>
        public void ActivateNavigationButton(int iButton, PhantomTexture[] textures, PhantomRect rect, PhantomPoint midPoint, PhantomSample[] samples)
        {
            // Missing textures become null through At. For example, a two-texture array gives only
            // the base and mouse-over images, leaving clicked and disabled null.
            HydraPhantomButton button = new HydraPhantomButton(rect, midPoint, At(textures, 0), At(textures, 1), At(textures, 2), At(textures, 3));
            button.SetEventSounds(At(samples, 0), At(samples, 1), At(samples, 2));
            // Any value other than PREVIOUS and RETURN gets the next handler.
            switch (iButton)
            {
                case BUTTON_PREVIOUS:
                    button.buttonEventHandler = HandlePreviousButton;
                    break;
                case BUTTON_RETURN_TO_GAME:
                    button.buttonEventHandler = HandleReturnToGameButton;
                    break;
                default:
                    button.buttonEventHandler = HandleNextButton;
                    break;
            }
            // An iButton outside 0 to 2 throws IndexOutOfRangeException here, after the button has
            // already been built.
            pButtons_Navigation[iButton] = button;
        }

        private static T At<T>(T[] array, int i) where T : class
        {
            // A null array, or an index past its end, gives null instead of throwing. Callers here
            // pass only 0 to 3.
            return array != null && i < array.Length ? array[i] : null;
        }

        #endregion

        #region Slot events

        protected virtual void AddSlotEventListeners()
        {
            // HandleOpenPaycharts is the only caller of HandlePageOpenMovement, so this event is
            // the only way the state becomes OPEN.
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, HandleOpenPaycharts);
        }

        /// <summary>
        /// The constructor subscribes, and nothing in this class unsubscribes except this method.
        /// </summary>
        public virtual void RemoveSlotEventListeners()
        {
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_PAYCHARTS, HandleOpenPaycharts);
        }

        /// <summary>
        /// Reopening always starts at the first page, whatever page was shown at the last close.
        /// </summary>
        protected virtual void HandleOpenPaycharts(SlotEvent e)
        {
            m_iCurrentPaychartIndex = 0;
            // Runs before the open movement so that, with sprite pages, pSprite_Payglass is
            // already the first page's sprite when it is centred and faded in.
            ChangePaychartPage();
            HandlePageOpenMovement();
            // ChangePaychartPage already called this. Both calls reach the same virtual method,
            // which does nothing unless overridden.
            SetPageOnExtraElements();
            PlayPaychartOpenSound();
        }

        #endregion

        #region Buttons

        /// <summary>
        /// There is no state check here because the buttons are only updated from HandleInput,
        /// which returns unless the state is OPEN.
        /// </summary>
        protected virtual void HandleNextButton(ButtonEvent e)
        {
            m_iCurrentPaychartIndex++;
            ChangePaychartPage();
        }

        protected virtual void HandlePreviousButton(ButtonEvent e)
        {
            // The index may go to -1; ChangePaychartPage wraps it to the last page.
            m_iCurrentPaychartIndex--;
            ChangePaychartPage();
        }

        protected virtual void HandleReturnToGameButton(ButtonEvent e)
        {
            // Returns when already closed or closing, so a second press broadcasts no second
            // return request.
            if (ePaychartState == PAYCHART_STATE.TRANSITIONING_OUT || ePaychartState == PAYCHART_STATE.CLOSED)
            {
                return;
            }
            HandlePageCloseMovement();
        }

        #endregion

        #region Paging and movement

        /// <summary>
        /// Shows the page of m_iCurrentPaychartIndex, wrapping past either end.
        /// </summary>
        protected virtual void ChangePaychartPage()
        {
            int iCount = PageCount;
            if (iCount == 0)
            {
                m_iCurrentPaychartIndex = 0;
                return;
            }
            // C# % keeps the sign of the left side, so a second modulo is needed. With 3 pages, -1
            // gives (-1 + 3) % 3 = 2, and 3 gives (0 + 3) % 3 = 0.
            m_iCurrentPaychartIndex = ((m_iCurrentPaychartIndex % iCount) + iCount) % iCount;
            // Texture pages need no step here because Draw reads the index directly.
            if (bUsingSpritesAsPages)
            {
                pSprite_Payglass = pList_PayglassPageSprites[m_iCurrentPaychartIndex];
            }
            SetPageOnExtraElements();
        }

        /// <summary>
        /// The pages come in: with an off-screen rectangle they slide in over the move duration.
        /// </summary>
        protected virtual void HandlePageOpenMovement()
        {
            // The state becomes OPEN at once. The sprite is then centred on the payglass rectangle
            // at full fade level.
            ePaychartState = PAYCHART_STATE.OPEN;
            if (pSprite_Payglass != null)
            {
                // This uses prPayglassDrawRect, so SetPayglassDrawRect must have run before the
                // pages open.
                pSprite_Payglass.SetMidPosition(prPayglassDrawRect.Center());
                pSprite_Payglass.SetFadeLevel(1f);
            }
        }

        /// <summary>
        /// The pages go out and the game is asked to return.
        /// </summary>
        protected virtual void HandlePageCloseMovement()
        {
            // Closing is immediate: Update, HandleInput and Draw stop at once, and then the return
            // request is broadcast.
            ePaychartState = PAYCHART_STATE.CLOSED;
            SlotEventDispatcher.Broadcast(new SlotEventRequestPayglassReturnToGameExternal());
        }

        /// <summary>
        /// Extra elements follow the page shown; nothing to do when they are drawn by page.
        /// </summary>
        protected virtual void SetPageOnExtraElements()
        {
        }

        /// <summary>
        /// No sound is set by default, so without SetPaychartOpenSound the pages open silently.
        /// </summary>
        protected virtual void PlayPaychartOpenSound()
        {
            if (pSample_PaychartOpen != null)
            {
                pSample_PaychartOpen.Play();
            }
        }

        #endregion

        /// <summary>
        /// Ticks the sprite and composition of every element, including elements on pages not
        /// shown, so their animations keep running off-page.
        /// </summary>
        public virtual void Update()
        {
            if (ePaychartState == PAYCHART_STATE.CLOSED)
            {
                return;
            }
            if (pSprite_Payglass != null)
            {
                pSprite_Payglass.Update();
            }
            foreach (PaychartElement element in pList_Elements)
            {
                if (element.pSprite != null)
                {
                    element.pSprite.Update();
                }
                if (element.pAEComp != null)
                {
                    element.pAEComp.Update();
                }
            }
        }

        public void HandleInput()
        {
            // Buttons respond only in OPEN. In any other state that is not CLOSED they are drawn
            // but not updated.
            if (ePaychartState != PAYCHART_STATE.OPEN)
            {
                return;
            }
            foreach (HydraPhantomButton button in pButtons_Navigation)
            {
                if (button != null)
                {
                    button.Update();
                }
            }
        }

        public void Draw()
        {
            if (ePaychartState == PAYCHART_STATE.CLOSED)
            {
                return;
            }
            DrawElements(true);
            // Once a page sprite is set, texture pages are never drawn, even if textures were
            // added as well.
            if (bUsingSpritesAsPages || pSprite_Payglass != null)
            {
                if (pSprite_Payglass != null)
                {
                    pSprite_Payglass.Draw();
                }
            }
            else if (PageCount > 0)
            {
                // The index is below PageCount because ChangePaychartPage wrapped it, and
                // PageCount > 0 was just checked.
                pList_PayglassPages[m_iCurrentPaychartIndex].Draw(prPayglassDrawRect);
            }
            DrawElements(false);
            // Buttons are drawn last, over the page and all elements.
            foreach (HydraPhantomButton button in pButtons_Navigation)
            {
                if (button != null)
                {
                    button.Draw();
                }
            }
        }

        private void DrawElements(bool bBehindPage)
        {
            foreach (PaychartElement element in pList_Elements)
            {
                // Skips elements on the other side of the page and elements tied to another page.
                // Pages count from 0, so an element with page 1 appears only while
                // m_iCurrentPaychartIndex is 1.
                if (element.bBehindPage != bBehindPage || (element.iPage >= 0 && element.iPage != m_iCurrentPaychartIndex))
                {
                    continue;
                }
                if (element.pTexture != null)
                {
                    element.pTexture.Draw(element.pRect);
                }
                if (element.pSprite != null)
                {
                    element.pSprite.Draw();
                }
                if (element.pAEComp != null)
                {
                    element.pAEComp.Draw();
                }
            }
        }
    }
}
