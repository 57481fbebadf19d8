/*
 * Base MonoBehaviour for a slot game. Most of its methods are empty virtual hooks that a subclass
 * fills in. The class itself records application focus and pause state from Unity's callbacks and
 * holds static configuration flags shared by every instance. HandleInput clears the
 * one-input-per-frame flag on each call, so a subclass that calls the base version starts with no
 * input handled. By default it reports a PHANTOM_5X3 slot type, a dreamworld value of true, and
 * the static first-time-player flag.
 */
using UnityEngine;

using RENNOTIA.Foundation.Hydra.GameLogic;
using RENNOTIA.Foundation.Audio;

namespace RENNOTIA.Foundation.Slot
{
    public class PhantomGame : MonoBehaviour
    {
		/// <summary>
		/// How a sound fades (the curve of its volume).
		/// </summary>
		public enum eFadeType
		{
			LINEAR,
		}

		// Fade levels of a layer: the alpha its sprites are drawn with.
		protected const float LAYER_ALPHA_NONE = 0.0f;
		protected const float LAYER_FADE_FULL = 1.0f;

		//application state
		protected bool hasFocus = true;
        protected bool isPaused = false;

		//input control
		public bool bInputDisabled;

		//testing
		public bool bTestFreeSpins;			//always play free-spin games
		public bool bTestBaseGameOnly;		//disable free-spin games

		// Only allow one input event in a frame
		public bool bHaveHandledInputEvent = false;

		//config
        public static bool CONFIG_NeedToResetReels = false;
        public static bool CONFIG_IsFirstTimePlayer = false;
        public static bool CONFIG_IsCheatingEnabled = false;

		private static bool _bHasInstaStarted = false;
		 /// <summary>
		 /// Backed by a static field, so one value is shared by all instances.
		 /// </summary>
		 public static bool bHasInstaStarted
		 {
		 	get { return _bHasInstaStarted; }
		 	set { _bHasInstaStarted = value; }
		 }

        /// <summary>
        /// Inside this class and its subclasses, this float property hides UnityEngine.Time, so
        /// Unity's Time class must be written out in full there. The value is read from
        /// HydraTime.Time.
        /// </summary>
        protected float Time { get { return HydraTime.Time; } }

        #region MonoBehaviour Functions

        public virtual void Awake( )
        {
        }

        public virtual void UpdateGame( )
        {
        }

        public virtual void Draw( )
        {
        }

        public virtual void UpdateOverSlotBar( )
        {
        }

        public virtual void DrawOverSlotBar( )
        {
        }

        public virtual void HandleInput( )
 		{
 		    bHaveHandledInputEvent = false;
 		}

        public virtual void OnApplicationFocus( bool focus )
        {
            hasFocus = focus;
        }

        /// <summary>
        /// Not virtual, unlike OnApplicationFocus, so subclasses cannot override how the pause
        /// state is recorded.
        /// </summary>
        public void OnApplicationPause( bool pause )
        {
            isPaused = pause;
        }

        #endregion MonoBehaviour Functions


        public virtual SlotTypes GetSlotType( )
        {
            return SlotTypes.PHANTOM_5X3;
        }

        public virtual void SetCurrentDenom(SlotMachineDenominations newDenom)
        {
        }
 
        public virtual void SetDreamworld(bool newDreamworld)
        {
        }

        public virtual bool GetDreamworld()
        {
            return true;
        }

        public virtual bool IsFirstTimePlayer()
        {
            return CONFIG_IsFirstTimePlayer;
        }

		public virtual void RenderCustomCursor() { }

		public virtual void StopAmbientEffects() { }
		public virtual void StartAmbientEffects() { }

		public virtual void InstaStart() { }
    }
}
