/*
 * Wraps the Animator on the same GameObject and lets other code subscribe callbacks to keyed
 * events, which are raised by calling the FireEvent methods. Three dictionaries, each created on
 * its first Register, hold one event per key: one for parameterless callbacks, one for int
 * callbacks and one for string callbacks. Register adds listeners, Unregister removes them, and
 * the FireEvent methods invoke them. The Set and Reset methods forward to the Animator by
 * parameter hash, and the SetAnimator* overloads first hash a parameter name taken from an
 * AnimationEvent or a string.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public class F88AnimatorController : F88MonoBehaviour
    {
        /// <summary>
        /// Fetched once in Awake, and every Set, Get and Reset method uses it, so these calls fail
        /// if made before Awake or on an object without an Animator component.
        /// </summary>
        private Animator _animator;

        /// <summary>
        /// Each dictionary stays null until the first Register of its kind, which is why every
        /// Unregister and FireEvent checks for null first.
        /// </summary>
        private Dictionary<int, UnityEvent>     _animatorEventDelegates;
        private Dictionary<string, SGStringEvent> _animatorEventDelegates_String;
        private Dictionary<int, SGIntEvent>       _animatorEventDelegates_Int;
        
        private void Awake()
        {
            _animator = GetComponent<Animator>();
        }

        #region Register and Unregistery Events
        /// <summary>
        /// Creates the dictionary and the key's event on first use, then adds the listener, so
        /// callers never need to set anything up beforehand.
        /// </summary>
        public void Register( int eventKey, UnityAction callback )
        {
            if (_animatorEventDelegates == null)
            {
                _animatorEventDelegates = new Dictionary<int, UnityEvent>();
            }
            
            if (!_animatorEventDelegates.ContainsKey(eventKey))
            {
                _animatorEventDelegates.Add(eventKey, new UnityEvent());
            }

            _animatorEventDelegates[eventKey].AddListener(callback);
        }

        /// <summary>
        /// Uses the same lazy pattern for int callbacks; the value these listeners receive is the
        /// key itself (see FireEvent_Int).
        /// </summary>
        public void Register( int eventKey, UnityAction<int> callback )
        {
            if (_animatorEventDelegates_Int == null)
            {
                _animatorEventDelegates_Int = new Dictionary<int, SGIntEvent>();
            }
            
            if (!_animatorEventDelegates_Int.ContainsKey(eventKey))
            {
                _animatorEventDelegates_Int.Add(eventKey, new SGIntEvent());
            }

            _animatorEventDelegates_Int[eventKey].AddListener(callback);
        }

        /// <summary>
        /// String keys go into a Dictionary, so a null key throws from ContainsKey.
        /// </summary>
        public void Register( string eventKey, UnityAction<string> callback )
        {
            if (_animatorEventDelegates_String == null)
            {
                _animatorEventDelegates_String = new Dictionary<string, SGStringEvent>();
            }

            if (!_animatorEventDelegates_String.ContainsKey(eventKey))
            {
                _animatorEventDelegates_String.Add(eventKey, new SGStringEvent());
            }

            _animatorEventDelegates_String[eventKey].AddListener(callback);
        }

        /// <summary>
        /// Does nothing when nothing was registered or the key is unknown; an event whose listeners
        /// are all removed stays in the dictionary, so keys are never dropped.
        /// </summary>
        public void Unregister(int eventKey, UnityAction callback)
        {
            if (_animatorEventDelegates == null)
            {
                return;
            }
            if(!_animatorEventDelegates.ContainsKey(eventKey))
            {
                return;
            }
            _animatorEventDelegates[eventKey].RemoveListener(callback);
        }

        public void Unregister(int eventKey, UnityAction<int> callback)
        {
            if (_animatorEventDelegates_Int == null)
            {
                return;
            }
            if (!_animatorEventDelegates_Int.ContainsKey(eventKey))
            {
                return;
            }
            _animatorEventDelegates_Int[eventKey].RemoveListener(callback);
        }

        public void Unregister(string eventKey, UnityAction<string> callback)
        {
            if (_animatorEventDelegates_String == null)
            {
                return;
            }
            if (!_animatorEventDelegates_String.ContainsKey(eventKey))
            {
                return;
            }
            _animatorEventDelegates_String[eventKey].RemoveListener(callback);
        }
        #endregion
        
        #region Fire Animator Events
        /// <summary>
        /// A key with no registrations is ignored silently rather than raising an error.
        /// </summary>
        public void FireEvent( int eventKey )
        {
            if (_animatorEventDelegates == null)
            {
                return;
            }
            if (_animatorEventDelegates.ContainsKey(eventKey))
            {
                _animatorEventDelegates[eventKey].Invoke();
            }
        }

        /// <summary>
        /// Listeners receive eventKey as their argument; for example, FireEvent_Int(3) calls each
        /// listener registered under 3 with the value 3.
        /// </summary>
        public void FireEvent_Int( int eventKey )
        {
            if (_animatorEventDelegates_Int == null)
            {
                return;
            }
            if (_animatorEventDelegates_Int.ContainsKey(eventKey))
            {
                _animatorEventDelegates_Int[eventKey].Invoke(eventKey);
            }
        }

        /// <summary>
        /// Listeners receive the key string itself as their argument, as in the int version.
        /// </summary>
        public void FireEvent_String( string eventKey )
        {
            if (_animatorEventDelegates_String == null)
            {
                return;
            }
            if (!_animatorEventDelegates_String.ContainsKey(eventKey))
            {
                return;
            }
            if (_animatorEventDelegates_String.ContainsKey(eventKey))
            {
                _animatorEventDelegates_String[eventKey].Invoke(eventKey);
            }
        }
        #endregion

        #region Animator Functions
        /// <summary>
        /// Parameters are addressed by hash, such as the value returned by Animator.StringToHash
        /// for the parameter name.
        /// </summary>
        public void SetFloat( int hashedParameter, float value )
        {
            _animator.SetFloat(hashedParameter, value);
        }

        public void SetInteger( int hashedParameter, int value )
        {
            _animator.SetInteger(hashedParameter, value);
        }

        public void SetBool( int hashedParameter, bool value )
        {
            _animator.SetBool(hashedParameter, value);
        }

        public void SetTrigger( int hashedParameter )
        {
            _animator.SetTrigger(hashedParameter);
        }

        public void ResetTrigger( int hashedParameter )
        {
            _animator.ResetTrigger(hashedParameter);
        }

        public bool GetBool( int hashedParameter )
        {
            return _animator.GetBool(hashedParameter);
        }

        /// <summary>
        /// Reads the parameter name from stringParameter, hashes it, and sets that parameter to
        /// floatParameter.
        /// </summary>
        public void SetAnimatorFloat( AnimationEvent myEvent )
        {
            SetFloat(Animator.StringToHash(myEvent.stringParameter), myEvent.floatParameter);
        }

        public void SetAnimatorInteger( AnimationEvent myEvent )
        {
            SetInteger(Animator.StringToHash(myEvent.stringParameter), myEvent.intParameter);
        }

        /// <summary>
        /// intParameter carries the bool: any value above zero sets true, and zero or a negative
        /// value sets false. For example, 1 gives true and 0 gives false.
        /// </summary>
        public void SetAnimatorBool( AnimationEvent myEvent )
        {
            SetBool(Animator.StringToHash(myEvent.stringParameter), myEvent.intParameter > 0);
        }

        /// <summary>
        /// These string overloads hash the name on every call, unlike the int overloads, which take
        /// a hash computed beforehand.
        /// </summary>
        public void SetAnimatorTrigger( string parameter )
        {
            SetTrigger(Animator.StringToHash(parameter));
        }

        public void ResetAnimatorTrigger( string parameter )
        {
            ResetTrigger(Animator.StringToHash(parameter));
        }
        #endregion
    }
}
