/*
 * Holds one current state and swaps it through the state's own exit handshake. The next state is
 * set up and entered only after the current one reports that its exit is done.
 */
using System;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// The Game's current state machine which lets us switch states and track the current state.
    /// </summary>
    public class F88StateMachine<T> where T : struct, IConvertible
    {
        public IF88Client Client { get; private set; }
        public IF88BaseState<T> CurrentStateObject { get; private set; }

        /// <summary>
        /// The initial state is set up and entered from the constructor, so its work starts before
        /// the constructor returns.
        /// </summary>
        public F88StateMachine(IF88Client client, IF88BaseState<T> initialState)
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
            Client = client;

            SetupInitialGameState(initialState);
        }

        /// <summary>
        /// The switch is asynchronous: CurrentStateObject stays the old state until the exiting
        /// state calls back. That callback can come later, for example once a loading state reaches
        /// its next kill check.
        /// </summary>
        public void SwitchState(IF88BaseState<T> newState, bool forceExit = true)
        {
            CurrentStateObject.ExitState((exitingState, success) =>
            {
                OnStateExitDone(exitingState, newState, success);
            }, forceExit);
        }

        private void SetupInitialGameState(IF88BaseState<T> initialState)
        {
            CurrentStateObject = initialState;
            CurrentStateObject.Setup(Client);
            CurrentStateObject.EnterState();
        }

        /// <summary>
        /// A failed exit leaves the old state current and drops the new one. Setup runs before
        /// EnterState so Client is set when the state starts.
        /// </summary>
        private void OnStateExitDone(IF88BaseState<T> exitingState, IF88BaseState<T> enteringState, bool success)
        {
            if (!success)
            {
                return;
            }

            CurrentStateObject = enteringState;
            CurrentStateObject.Setup(Client);
            CurrentStateObject.EnterState();
        }
    }
}
