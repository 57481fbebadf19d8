/*
 * Shows a popup asking the player to confirm a requested bet change, with a Change button and a Do
 * Not Change button held in one PhantomButtonPalette. Both constructors first run Init, which
 * clears resources, sets default flags and calls InitCoords. They then run InitResources, which
 * builds the buttons from the rects InitCoords produced, and finally Hide, so the popup starts
 * hidden and inactive. Show stores the change type and value and reveals the popup. Pressing
 * either button hides it and broadcasts a SlotEventChangeBetWarningDecision through
 * SlotEventDispatcher.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class SlotChangeBetWarningInterface
    {
        //==========================    Images / Textures ================================
        protected PhantomTexture pTexturePopup;
        protected PhantomTexture pTextureChangeBase;
        protected PhantomTexture pTextureChangeMO;
        protected PhantomTexture pTextureChangeOnClick;
        protected PhantomTexture pTextureDisabled;

        protected PhantomTexture pTextureDoNOTChangeBase;
        protected PhantomTexture pTextureDoNOTChangeMO;
        protected PhantomTexture pTextureDoNOTChangeOnClick;
        protected PhantomTexture pTextureDoNOTChangeDisabled;
        //==========================    Other media    ===================================

        protected PhantomButtonPalette pPaletteButtons;
        protected PhantomButton pButtonChange;
        protected PhantomButton pButtonDoNOTChange;

        // Sounds
        protected PhantomSample pSampleSlotButtonPressed;
        protected PhantomSample pSampleSlotButtonReleased;

        // Display Coords
        protected PhantomPoint popupDisplayPoint;
        /// <summary>
        /// Normalised screen rects fed to the buttons by InitResources; each button uses its rect
        /// both as mouse-over area and as draw area.
        /// </summary>
        protected PhantomRect dontChangeRect;
        protected PhantomRect changeRect;

        /// <summary>
        /// These flags gate HandleInput and Draw; Init sets both true, but the constructors end
        /// with Hide, which clears them.
        /// </summary>
        protected bool bIsActive;
        protected bool bIsVisible;

        protected SlotBetChangeTypes betChangeType;
        /// <summary>
        /// The requested value is kept from Show until a button is pressed, and only the Change
        /// choice sends it on.
        /// </summary>
        protected long iBetChangeValue;

        /// <summary>
        /// Only the popup and the two mouse-over textures are given; the other button state
        /// textures stay null.
        /// </summary>
        public SlotChangeBetWarningInterface(PhantomTexture PopupTexture, PhantomTexture ChangeButtonMOTexture, PhantomTexture DoNOTChangeMOTexture)
        {
            Init();
            InitResources(PopupTexture, null, ChangeButtonMOTexture, null, null, null, DoNOTChangeMOTexture, null, null);
            Hide();
        }
        public SlotChangeBetWarningInterface(PhantomTexture PopupTexture, PhantomTexture ChangeButtonBaseTexture, PhantomTexture ChangeButtonMOTexture,
            PhantomTexture ChangeButtonOnClickedTexture, PhantomTexture ChangeButtonDisabledTexture, PhantomTexture DoNOTChangeButtonBaseTexture,
            PhantomTexture DoNOTChangeButtonMOTexture, PhantomTexture DoNOTChangeButtonOnClickedTexture, PhantomTexture DoNOTChangeButtonDisabledTexture)
        {
            Init();
            InitResources(PopupTexture, ChangeButtonBaseTexture, ChangeButtonMOTexture, ChangeButtonOnClickedTexture,
                          ChangeButtonDisabledTexture, DoNOTChangeButtonBaseTexture, DoNOTChangeButtonMOTexture,
                                          DoNOTChangeButtonOnClickedTexture, DoNOTChangeButtonDisabledTexture);
            Hide();
        }

        /// <summary>
        /// Runs from the constructor, so an override executes before any subclass constructor body
        /// and cannot rely on fields assigned there. InitCoords comes last because InitResources
        /// needs the rects it sets.
        /// </summary>
        protected virtual void Init()
        {
            pTexturePopup = null;
            pTextureChangeBase = null;
            pTextureChangeMO = null;
            pTextureChangeOnClick = null;
            pTextureDisabled = null;
            pTextureDoNOTChangeBase = null;
            pTextureDoNOTChangeMO = null;
            pTextureDoNOTChangeOnClick = null;
            pTextureDoNOTChangeDisabled = null;

            pPaletteButtons = null;
            pButtonChange = null;
            pButtonDoNOTChange = null;
            pSampleSlotButtonPressed = null;
            pSampleSlotButtonReleased = null;

            bIsActive = true;
            bIsVisible = true;

            iBetChangeValue = 0;
            betChangeType = SlotBetChangeTypes.DENOM;

            InitCoords();
        }
        public virtual void Update()
        {
        }
        public virtual void Draw()
        {
            if (bIsVisible)
            {
                // pTexturePopup must be non-null while the popup is visible.
                pTexturePopup.DrawMid(popupDisplayPoint);
                pPaletteButtons.Draw();
            }
        }
        public void HandleInput()
        {
            if (bIsActive)
            {
                pPaletteButtons.Update();
            }
        }
        /// <summary>
        /// Replaces any earlier pending request, so the last call decides what a Change press
        /// sends.
        /// </summary>
        public virtual void Show(SlotBetChangeTypes e, long requestedChangeValue)
        {
            betChangeType = e;
            iBetChangeValue = requestedChangeValue;

            pPaletteButtons.SetActive(true);
            pPaletteButtons.SetVisible(true);

            bIsActive = true;
            bIsVisible = true;
        }
        protected virtual void Hide()
        {
            pPaletteButtons.SetActive(false);
            pPaletteButtons.SetVisible(false);

            bIsActive = false;
            bIsVisible = false;
        }
        protected virtual void InitCoords()
        {
            // Positions are fractions of a 1024 by 768 layout. The Change button starts at
            // 549/1024 ≈ 0.536 across and 354/768 ≈ 0.461 down and is 128 by 64 pixels. The popup
            // mid point's 0.37890625 equals 291/768.
            popupDisplayPoint = new PhantomPoint(0.5f, 0.37890625f);
            dontChangeRect = new PhantomRect(347.0f / 1024.0f, 354.0f / 768.0f, 128.0f / 1024.0f, 64.0f / 768.0f);
            changeRect = new PhantomRect(549.0f / 1024.0f, 354.0f / 768.0f, 128.0f / 1024.0f, 64.0f / 768.0f);
        }
        protected virtual void InitResources(PhantomTexture PopupTexture, PhantomTexture ChangeButtonBaseTexture, PhantomTexture ChangeButtonMOTexture,
            PhantomTexture ChangeButtonOnClickedTexture, PhantomTexture ChangeButtonDisabledTexture, PhantomTexture DoNOTChangeBaseTexture,
                PhantomTexture DoNOTChangeMOTexture, PhantomTexture DoNOTChangeOnClickedTexture, PhantomTexture DoNOTChangeDisabledTexture)
        {
            // A null argument leaves the field as Init set it, so these checks matter only for an
            // Init override that assigns textures.
            if (null != PopupTexture)
            {
                pTexturePopup = PopupTexture;
            }
            if (null != ChangeButtonBaseTexture)
            {
                pTextureChangeBase = ChangeButtonBaseTexture;
            }
            if (null != ChangeButtonMOTexture)
            {
                pTextureChangeMO = ChangeButtonMOTexture;
            }
            if (null != ChangeButtonOnClickedTexture)
            {
                pTextureChangeOnClick = ChangeButtonOnClickedTexture;
            }
            if (null != ChangeButtonDisabledTexture)
            {
                pTextureDisabled = ChangeButtonDisabledTexture;
            }
            if (null != DoNOTChangeBaseTexture)
            {
                pTextureDoNOTChangeBase = DoNOTChangeBaseTexture;
            }
            if (null != DoNOTChangeMOTexture)
            {
                pTextureDoNOTChangeMO = DoNOTChangeMOTexture;
            }
            if (null != DoNOTChangeOnClickedTexture)
            {
                pTextureDoNOTChangeOnClick = DoNOTChangeOnClickedTexture;
            }
            if (null != DoNOTChangeDisabledTexture)
            {
                pTextureDoNOTChangeDisabled = DoNOTChangeDisabledTexture;
            }

            pPaletteButtons = new PhantomButtonPalette();
            // The palette starts inactive; the constructor's later Hide call also makes it
            // invisible.
            pPaletteButtons.SetActive(false);

            pButtonChange = new PhantomButton(changeRect, changeRect, pTextureChangeBase, pTextureChangeMO,
                                                    pTextureChangeOnClick, pTextureDisabled);
            // Both buttons share one handler and are told apart by control name, so these names
            // must match the strings checked in HandleInputEvent.
            pButtonChange.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleInputEvent);
            pButtonChange.SetControlName("ChangeButton");
            pButtonChange.SetEnabled(true);
            pButtonChange.SetVisible(true);
            pPaletteButtons.AddButton(pButtonChange);

            pButtonDoNOTChange = new PhantomButton(dontChangeRect, dontChangeRect, pTextureDoNOTChangeBase, pTextureDoNOTChangeMO,
                                                    pTextureDoNOTChangeOnClick, pTextureDoNOTChangeDisabled);
            pButtonDoNOTChange.buttonEventHandler = new PhantomButton.HandleButtonEvent(HandleInputEvent);
            pButtonDoNOTChange.SetControlName("DoNOTChangeButton");
            pButtonDoNOTChange.SetEnabled(true);
            pButtonDoNOTChange.SetVisible(true);
            pPaletteButtons.AddButton(pButtonDoNOTChange);
        }

        /// <summary>
        /// Moves only the popup texture; the buttons keep their rects unless they are set through
        /// the button position methods.
        /// </summary>
        public virtual void SetPosition(PhantomPoint pDisplayPoint)
        {
            popupDisplayPoint = pDisplayPoint;
        }
        public virtual void SetChangeButtonPosition(PhantomRect moRect, PhantomRect drawRect)
        {
            pButtonChange.SetLocation(moRect, drawRect);
        }
        public virtual void SetChangeButtonPosition(PhantomRect drawRect)
        {
            pButtonChange.SetLocation(drawRect);
        }
        public virtual void SetDoNotChangeButtonPosition(PhantomRect moRect, PhantomRect drawRect)
        {
            pButtonDoNOTChange.SetLocation(moRect, drawRect);
        }
        public virtual void SetDoNotChangeButtonPosition(PhantomRect drawRect)
        {
            pButtonDoNOTChange.SetLocation(drawRect);
        }

        /// <summary>
        /// Hides before checking the name, so the popup closes whichever branch runs, including for
        /// an unknown control name, which broadcasts nothing. Declining sends 0 as the value.
        /// </summary>
        protected void HandleInputEvent(ButtonEvent e)
        {
            Hide();

            if (e.controlName == "DoNOTChangeButton")
            {
                SlotEventDispatcher.Broadcast(new SlotEventChangeBetWarningDecision(false, betChangeType, 0));
            }
            else if (e.controlName == "ChangeButton")
            {
                SlotEventDispatcher.Broadcast(new SlotEventChangeBetWarningDecision(true, betChangeType, iBetChangeValue));
            }
        }
        /// <summary>
        /// These setters change only this object's flags and leave the palette in the state Show or
        /// Hide gave it. For example, SetActive(true) after Hide calls Update on a palette that is
        /// still set inactive.
        /// </summary>
        public void SetActive(bool bInputValue)
        {
            bIsActive = bInputValue;
        }
        public void SetVisible(bool bInputValue)
        {
            bIsVisible = bInputValue;
        }
        public bool GetActive()
        {
            return bIsActive;
        }
        public bool GetVisible()
        {
            return bIsVisible;
        }

        /// <summary>
        /// The same three sounds go to both buttons.
        /// </summary>
        public void SetButtonSounds(PhantomSample pressed, PhantomSample released, PhantomSample mouseOver)
        {
            pButtonChange.SetEventSounds(pressed, released, mouseOver);
            pButtonDoNOTChange.SetEventSounds(pressed, released, mouseOver);
        }
    }
}
