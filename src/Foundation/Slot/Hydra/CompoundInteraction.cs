/*
 * Groups interactions so that one Interact call runs each stored interaction in list order.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class CompoundInteraction : IInteraction
    {
        private List<IInteraction> interactions_Compound;

        public CompoundInteraction(List<IInteraction> interactions)
        {
            // The list is kept by reference, so later changes to the caller's list change what
            // Interact runs.
            this.interactions_Compound = interactions;
        }

        /// <summary>
        /// Invokes an interaction.
        /// </summary>
        public void Interact()
        {
            foreach (IInteraction interaction in this.interactions_Compound)
            {
                interaction.Interact();
            }
        }
    }
}
