/*
 * Plays a number that fades upward, using an Animator and a Countable on this object. Both are
 * looked up the first time Play is called. If either is missing, Play logs a breadcrumb and
 * returns. Play sets the Reset and Fade flags; OnTextFadeUpEffectStarted clears them.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class TextFadeUpEffectViewController : MonoBehaviour
    {
        private const string ERROR_MESSAGE_MEMBERS_INIT_FAILED = "Failed to initialize members! Not playing Text Effect.";

        private Animator _animator;
        private Countable _text;
        private float _initialScale;

        public void Play(long number, Transform anchor, float scaleFactor)
        {
            // The parent is activated before the member check, so it stays active even when
            // initialization fails.
            this.transform.parent.gameObject.SetActive(true);

            if (_animator == null)
            {
                // Runs only while _animator is null, so the lookup and the initial scale are
                // captured once.
                bool initiated = InitiateMembers();
                if (!initiated)
                {
                    F88Client.Instance.Crittercism.LeaveBreadcrumb("TextEffect : " + ERROR_MESSAGE_MEMBERS_INIT_FAILED);
                    F88LoggingUtil.DebugLog("TextFadeUpEffectViewController", "Play", ERROR_MESSAGE_MEMBERS_INIT_FAILED);
                    return;
                }
            }
            // Sets Reset before Fade on each play. Both flags stay true until
            // OnTextFadeUpEffectStarted clears them.
            Reset();
            _animator.SetBool("Fade", true);
            // Scales from the scale captured at first initialization. For example, 2 times a
            // factor of 1.5 gives 3 on both axes.
            this.transform.localScale = new Vector2(_initialScale * scaleFactor, _initialScale * scaleFactor);
            _text.UpdateNumber(number);
            // The parent container takes the anchor's world position and local scale.
            this.transform.parent.position = anchor.position;
            this.transform.parent.localScale = anchor.localScale;
        }

        public void OnTextFadeUpEffectStarted()
        {
            _animator.SetBool("Reset", false);
            _animator.SetBool("Fade", false);
        }

        private void Reset()
        {
            _animator.SetBool("Reset", true);
        }

        private bool InitiateMembers()
        {
            _animator = GetComponent<Animator>();
            _text = GetComponent<Countable>();
            _initialScale = this.transform.localScale.x;
            return _animator != null && _text != null;
        }
    }
}
