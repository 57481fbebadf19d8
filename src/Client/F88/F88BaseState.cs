/*
 * Shared base for game states. It holds the client and the loading, unloading and kill flags that
 * subclasses drive, and requires the state type parameter to be an enum.
 */
using System;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// The base class for States in F88.
    /// </summary>
    public abstract class F88BaseState<T> : IF88BaseState<T> where T : struct, IConvertible
    {
        public IF88Client Client { get; private set; }
        public IF88BaseState<T> PreviousState { get; set; }

        protected bool _isLoading;
        protected bool _isUnloading;
        protected bool _shouldKillState;
        /// <summary>
        /// Typed with eGameState rather than T, so a subclass can store its ExitState callback here
        /// only when T is eGameState.
        /// </summary>
        protected Action<IF88BaseState<eGameState>, bool> _exitStateCallback;

        public abstract void EnterState();
        public abstract void IdleState();
        public abstract bool IsLoading();
        public abstract bool IsUnloading();
        public abstract void ExitState(Action<IF88BaseState<T>, bool> onExitDone, bool forceExit = true);
        public abstract T GetStateType();

        protected F88BaseState()
        {

        }

        /// <summary>
        /// Called by the state machine before EnterState. The enum check happens at run time
        /// because the generic constraint only requires a convertible struct.
        /// </summary>
        public void Setup(IF88Client client)
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
            Client = client;
        }
    }
}
