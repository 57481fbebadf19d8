using System;

namespace RENNOTIA.Client.F88
{
    /// <summary>
    /// A state of F88StateMachine: it is set up with the client, entered, and asked to exit (which it
    /// reports through the callback, with false when it refuses).
    /// </summary>
    public interface IF88BaseState<T> where T : struct, IConvertible
    {
        void Setup(IF88Client client);

        void EnterState();

        bool IsUnloading();

        void ExitState(Action<IF88BaseState<T>, bool> onExitDone, bool forceExit = true);

        T GetStateType();
    }
}
