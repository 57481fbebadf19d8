using System;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// Generic interaction that will use a method which takes no parameters and returns nothing.
    /// This interaction type is recommended when no other interaction type will suffice, or when another type is not easy to find.
    /// Most other built-in interactions need up to date data and / or event data to work effectively, meaning they are less generalized solutions.
    /// </summary>
    public class ActionInteraction : IInteraction
    {
        /// <summary>
        /// Held as given; a null action only fails when Interact runs, not at construction.
        /// </summary>
        private Action action_ToCall;

        /// <summary>
        /// Constructor is only given a System.Action for use.
        /// </summary>
        /// <param name="action">The System Action to be used on Interaction.Interact.</param>
        public ActionInteraction(Action action)
        {
            this.action_ToCall = action;
        }

        /// <summary>
        /// Invokes an interaction.
        /// </summary>
        public void Interact()
        {
            // Runs synchronously on the caller's thread, so any exception from the action
            // propagates to the popup update that triggered it.
            this.action_ToCall();
        }
    } 
}
