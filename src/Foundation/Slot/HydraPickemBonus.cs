namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A pick'em bonus. The media controller plays each step and says how long it lasts; this
    /// class runs the steps in order (HydraPickemBonusEnums): intro, buttons activated, wait for a
    /// pick, show the picked prize (again from the wait while the controller wants another pick),
    /// show the prizes not picked, outro, pay and leave. Each button of the palette is one pick,
    /// its index being the pick's id; a new bonus offers every button, and a picked one goes
    /// inactive, so the buttons still active are the unpicked ones. A timed bonus picks for the player (insta-spins play).
    /// </summary>
    public class HydraPickemBonus
    {
        private readonly HydraPhantomButtonPalette pPalette_Buttons;
        private readonly bool bIsTimed;
        private readonly bool bHasMultipleRounds;

        private int iState = HydraPickemBonusEnums.STATE_INITIAL;
        private float fNextStateTime;
        private int iPickedID = -1;

        public HydraPickemBonus(IPickemBonusMediaController mediaController, HydraPhantomButtonPalette buttonPalette, bool isTimed = false, bool hasMultipleRounds = false)
        {
            PickemMediaController = mediaController;
            pPalette_Buttons = buttonPalette;
            bIsTimed = isTimed;
            bHasMultipleRounds = hasMultipleRounds;

            if (pPalette_Buttons != null)
            {
                for (int i = 0; i < pPalette_Buttons.GetNumberOfChildren(); i++)
                {
                    int iButtonID = i;
                    pPalette_Buttons.SetChildActive(i, true);
                    pPalette_Buttons.SetChildButtonEventHandler(i, e => Pick(iButtonID));
                }
            }
        }

        public IPickemBonusMediaController PickemMediaController { get; private set; }

        /// <summary>
        /// Back to the start: the next UpdateBonus plays the intro, with every button to pick again.
        /// </summary>
        public void ResetState()
        {
            iState = HydraPickemBonusEnums.STATE_INITIAL;
            iPickedID = -1;
            fNextStateTime = 0f;
            SetButtonsActive(false);
            if (pPalette_Buttons != null)
            {
                // A new round starts with every button pickable again.
                pPalette_Buttons.SetAllChildrenActive(true);
            }
            PickemMediaController.ResetGFX();
        }

        public bool IsFinished()
        {
            return iState == HydraPickemBonusEnums.STATE_LIMBO;
        }

        /// <summary>
        /// Runs the bonus: moves to the next step once the current one has played out.
        /// </summary>
        public void UpdateBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (iState == HydraPickemBonusEnums.STATE_WAIT_FOR_PICK)
            {
                if (iPickedID < 0 && bIsTimed)
                {
                    PickFirstActiveButton();
                }
                if (iPickedID >= 0)
                {
                    SetButtonsActive(false);
                    // The picked button is out of play: the unpicked ones still active show theirs.
                    if (pPalette_Buttons != null && iPickedID < pPalette_Buttons.GetNumberOfChildren())
                    {
                        pPalette_Buttons.SetChildActive(iPickedID, false);
                    }
                    Enter(HydraPickemBonusEnums.STATE_SHOW_PICKED, PickemMediaController.PlayShowPicked(fTime, iPickedID), fTime);
                }
                return;
            }
            if (fTime < fNextStateTime)
            {
                return;
            }
            switch (iState)
            {
                case HydraPickemBonusEnums.STATE_INITIAL:
                    Enter(HydraPickemBonusEnums.STATE_PLAY_INTRO, PickemMediaController.PlayIntro(fTime), fTime);
                    break;
                case HydraPickemBonusEnums.STATE_PLAY_INTRO:
                    Enter(HydraPickemBonusEnums.STATE_ACTIVATE_BUTTONS, PickemMediaController.PlayActivateButtons(fTime), fTime);
                    break;
                case HydraPickemBonusEnums.STATE_ACTIVATE_BUTTONS:
                    iPickedID = -1;
                    SetButtonsActive(true);
                    iState = HydraPickemBonusEnums.STATE_WAIT_FOR_PICK;
                    break;
                case HydraPickemBonusEnums.STATE_SHOW_PICKED:
                    if (PickemMediaController.ShouldPickAgain(iPickedID))
                    {
                        if (bHasMultipleRounds)
                        {
                            Enter(HydraPickemBonusEnums.STATE_ACTIVATE_BUTTONS, PickemMediaController.PlayActivateButtons(fTime), fTime);
                        }
                        else
                        {
                            iPickedID = -1;
                            SetButtonsActive(true);
                            iState = HydraPickemBonusEnums.STATE_WAIT_FOR_PICK;
                        }
                    }
                    else
                    {
                        Enter(HydraPickemBonusEnums.STATE_SHOW_GREY, PickemMediaController.PlayShowUnpicked(fTime), fTime);
                    }
                    break;
                case HydraPickemBonusEnums.STATE_SHOW_GREY:
                    Enter(HydraPickemBonusEnums.STATE_PLAY_OUTRO, PickemMediaController.PlayOutro(fTime), fTime);
                    break;
                case HydraPickemBonusEnums.STATE_PLAY_OUTRO:
                    Enter(HydraPickemBonusEnums.STATE_PAY_AND_LEAVE, PickemMediaController.PlayPayAndLeave(fTime), fTime);
                    break;
                case HydraPickemBonusEnums.STATE_PAY_AND_LEAVE:
                    iState = HydraPickemBonusEnums.STATE_LIMBO;
                    break;
            }
        }

        /// <summary>
        /// Updates the graphics: the media controller and the buttons.
        /// </summary>
        public void Update()
        {
            PickemMediaController.Update();
            if (pPalette_Buttons != null)
            {
                pPalette_Buttons.Update();
            }
        }

        public void Draw()
        {
            PickemMediaController.Draw();
            if (pPalette_Buttons != null)
            {
                pPalette_Buttons.Draw(null);
            }
        }

        public void DeInit()
        {
            SetButtonsActive(false);
            PickemMediaController.DeInit();
        }

        private void Enter(int iNewState, float fDuration, float fTime)
        {
            iState = iNewState;
            fNextStateTime = fTime + fDuration;
        }

        private void Pick(int iButtonID)
        {
            if (iState == HydraPickemBonusEnums.STATE_WAIT_FOR_PICK && iPickedID < 0)
            {
                iPickedID = iButtonID;
            }
        }

        private void PickFirstActiveButton()
        {
            int iCount = pPalette_Buttons != null ? pPalette_Buttons.GetNumberOfChildren() : 0;
            for (int i = 0; i < iCount; i++)
            {
                if (pPalette_Buttons.GetChildActive(i))
                {
                    Pick(i);
                    return;
                }
            }
            // Without buttons the first id stands for the pick.
            Pick(0);
        }

        private void SetButtonsActive(bool bActive)
        {
            if (pPalette_Buttons != null)
            {
                pPalette_Buttons.SetActive(bActive);
                pPalette_Buttons.SetVisible(true);
            }
        }
    }
}
