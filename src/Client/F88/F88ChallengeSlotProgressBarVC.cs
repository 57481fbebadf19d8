/*
 * Draws one challenge's progress bar. Setup records the id and draws the bar. UpdateData shows
 * "current/target" and a fill ratio for "started", or the COMPLETED text and a full bar for
 * "completed" and "claimed", and leaves the display unchanged for any other state. Enable and
 * Disable change the active flag only when needed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
    public class F88ChallengeSlotProgressBarVC : F88MonoBehaviour
    {
        #region private variables
        [SerializeField]
        private Slider m_Slider;
        [SerializeField]
        private Text m_Amount;

        private int m_ChallengeId;

        //Constants
        public const string CHALLENGE_COMPLETED = "COMPLETED";
        #endregion

        #region public methods
        public void Setup(F88ChallengeData data)
        {
            m_ChallengeId = data.Id;
            UpdateData(data);
        }

        public void Enable()
        {
            // activeInHierarchy is also false when a parent is inactive; SetActive(true) is then
            // called, but the bar stays hidden until the parent is active.
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
        }

        public void Disable()
        {
            if (gameObject.activeInHierarchy)
            {
                gameObject.SetActive(false);
            }
        }

        public void UpdateData(F88ChallengeData data)
        {
            switch (data.State)
            {
                case "started":
                    {
                        HandleChallengeStartedDisplay(data);
                    }
                    break;
                case "completed":  //Since we don't show claim button, these states share same functionality
                case "claimed":
                    {
                        HandleChallengeEndedDisplay();
                    }
                    break;
            }
        }
        #endregion
        #region private methods

        private void HandleChallengeStartedDisplay(F88ChallengeData data)
        {
            // Objectives in cents are divided by 100 with integer division; for example, 25050 of
            // 100000 becomes 250/1000 and a slider value of 0.25.
            long current = (data.ObjectiveInCents) ? data.CurrentValue.Value / 100 : data.CurrentValue.Value;
            long target = (data.ObjectiveInCents) ? data.ObjectiveValue.Value / 100 : data.ObjectiveValue.Value;

            m_Amount.text = string.Format("{0}/{1}", Countable.FormatBigNumber(current), Countable.FormatBigNumber(target));
            // Float division, so a target of 0 gives Infinity, or NaN when current is also 0.
            m_Slider.value = (float) current / (float) target;
        }

        private void HandleChallengeEndedDisplay()
        {
            m_Amount.text = CHALLENGE_COMPLETED;
            m_Slider.value = 1f;
        }
        #endregion
    }
}
