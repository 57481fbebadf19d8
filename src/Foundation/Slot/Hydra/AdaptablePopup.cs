using RENNOTIA.Foundation.Modules;
using RENNOTIA.Foundation.Slot.Modules;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// A simple container which is given an OnEnable and an OnDisable module, laid out in one spot on the screen.
    /// This container holds interaction that can be clicked on using IClickableInteractions.
    /// </summary>
    public class AdaptablePopup
    {
        /// <summary>
        /// Kept free of duplicates by AddInteraction; order here is the order clicks are tested and
        /// dispatched.
        /// </summary>
        private List<IClickableInteraction> clickableInteractions;
        private IModule module_OnEnable;
        private IModule module_OnDisable;
        private IModule module_OnInteract;

        private bool bIsEnabled = false;

        /// <summary>
        /// Constructor requires an enable and a disable module.
        /// The enable module is displayed when the popup activates.
        /// The disable module is displayed when the popup deactivates
        ///     (and overrides any other modules that are still playing from the enable module).
        /// </summary>
        /// <param name="module_Enable">The module that plays when the Adaptable Popup is enabled.</param>
        /// <param name="module_Disable">The module that plays when the Adaptable Popup is disabled.</param>
        /// <param name="module_Interact">The module that plays when the Adaptable Popup is interacted with.</param>
        public AdaptablePopup(IModule module_Enable, IModule module_Disable = null, IModule module_Interact = null)
        {
            this.clickableInteractions = new List<IClickableInteraction>();

            this.module_OnEnable = module_Enable;
            // Disable and interact modules are replaced with a NullModule when absent, so later
            // Init, Reset and IsFinished calls never need a null check. The enable module gets no
            // such default and must be supplied.
            this.module_OnDisable = module_Disable == null ? new NullModule(false) : module_Disable;
            this.module_OnInteract = module_Interact == null ? new NullModule(false) : module_Interact;
        }

        /// <summary>
        /// Is Adaptable Popup enabled.
        /// </summary>
        public bool IsEnabled { get { return this.bIsEnabled; } }

        /// <summary>
        /// Prepares all modules and clickable interactions to be displayed and interacted with.
        /// </summary>
        public void Enable()
        {
            this.module_OnEnable.Init();
            // The disable module is reset so a disable animation still playing from a previous
            // close does not carry over into the newly shown popup.
            this.module_OnDisable.Reset();

            this.bIsEnabled = true;

            foreach (IClickableInteraction interaction in this.clickableInteractions)
            {
                // Each button is re-initialised on every Enable, which replays its display module
                // and turns it back on even if it was disabled by hand.
                interaction.Init();
            }
        }

        /// <summary>
        /// Ensures no modules or clickable interactions will be displayed or interacted with.
        /// </summary>
        public void Disable()
        {
            // Disable starts its own module and resets the enable and interact modules so their
            // visuals stop immediately instead of overlapping the closing module.
            this.module_OnDisable.Init();
            this.module_OnEnable.Reset();
            this.module_OnInteract.Reset();

            // Once false, Update advances only the disable module.
            this.bIsEnabled = false;
        }

        /// <summary>
        /// Add an additional interact button option to the current options.
        /// </summary>
        /// <param name="clickableInteraction">A new interaction for the user to take.</param>
        public void AddInteraction(IClickableInteraction clickableInteraction)
        {
            // Contains uses the interaction's equality, so adding the same instance twice is
            // ignored and only logged.
            if (!this.clickableInteractions.Contains(clickableInteraction))
            {
                this.clickableInteractions.Add(clickableInteraction);
            }
            else
            {
                PhantomLog.Debug("Attempting to add an interaction twice.");
            }
        }

        /// <summary>
        /// Removes all interactions, meaning the user would have nothing to click on when the Adaptable Popup is in view.
        /// </summary>
        public void ClearInteractions()
        {
            this.clickableInteractions.Clear();
        }

        /// <summary>
        /// Update function called when Adaptable Popup exists and is enabled.
        /// </summary>
        public void Update()
        {
            // Only the disable module is advanced while disabled; nothing is clickable, including
            // mouseover tracking on the buttons.
            if (!this.bIsEnabled)
            {
                this.UpdateModule(this.module_OnDisable);
                return;
            }

            this.UpdateModule(this.module_OnEnable);
            this.UpdateModule(this.module_OnDisable);
            this.UpdateModule(this.module_OnInteract);

            foreach (IClickableInteraction clickable in this.clickableInteractions)
            {
                clickable.Update();
            }

            // Clicks are accepted only after the opening module and any previous interact module
            // have finished, which blocks clicks during the intro and repeated clicks during an
            // interact animation.
            if (this.module_OnEnable.IsFinished() && this.module_OnInteract.IsFinished() && PhantomUtil.IsMouseButtonDown())
            {
                // Every button under the cursor is triggered, not just the first, so overlapping
                // buttons all fire on one click and restart the interact module each time.
                for (int i = 0; i < this.clickableInteractions.Count; i++)
                {
                    IClickableInteraction interaction = this.clickableInteractions[i];
                    if (interaction.CursorIsInInteractionBounds(PhantomUtil.GetCurrentMouseCoord()))
                    {
                        this.module_OnInteract.Init();
                        interaction.Interact();
                    }
                }
            }
        }

        private void UpdateModule(IModule module_ToUpdate)
        {
            // Finished modules are skipped so Update is not called on them again.
            if (!module_ToUpdate.IsFinished())
            {
                module_ToUpdate.Update();
            }
        }
    } 
}
