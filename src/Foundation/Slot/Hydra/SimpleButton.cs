using RENNOTIA.Foundation.Modules;
using RENNOTIA.Foundation.Slot.Modules;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// A rectangular clickable area wrapping another interaction, with optional display, click and
    /// mouseover modules that default to NullModule.
    /// </summary>
    public class SimpleButton : IClickableInteraction
    {
        private IInteraction interaction_innerInteraction;
        private PhantomRect rect_InteractionZone;

        private IModule module_OnDisplay;
        private IModule module_OnClick;
        private IModule module_OnMouseover;

        private bool bMouseIsInInteractionZone = false;
        /// <summary>
        /// Starts false, so a button ignores Interact until Init runs or Enabled is set.
        /// </summary>
        private bool bEnabled;

        /// <summary>
        /// Constructor for SimpleButton.
        /// Simple Button is an IClickable button which take an InteractionZone, an inner interaction and 3 modules.
        /// These are optional duplicates of OnDisplay, OnClick and OnMouseOver.
        /// </summary>
        public SimpleButton(PhantomRect interactionZone,
                                 IInteraction innerInteraction,
                                 IModule onDisplay = null,
                                IModule onClick = null,
                                IModule onMouseover = null)
        {
            this.rect_InteractionZone = interactionZone;
            this.interaction_innerInteraction = innerInteraction;
            this.module_OnDisplay = onDisplay == null ? new NullModule(false) : onDisplay;
            this.module_OnClick = onClick == null ? new NullModule(false) : onClick;
            this.module_OnMouseover = onMouseover == null ? new NullModule(false) : onMouseover;
        }

        /// <summary>
        /// Property to enable or disable this button.
        /// </summary>
        public bool Enabled
        {
            get { return this.bEnabled; }
            set { this.bEnabled = value; }
        }

        /// <summary>
        /// Initalize the button.
        /// </summary>
        public void Init()
        {
            this.module_OnDisplay.Init();
            this.bEnabled = true;
        }

        /// <summary>
        /// Update function.
        /// </summary>
        public void Update()
        {
            // Mouseover is edge-triggered: the module starts once on entering the zone and is
            // interrupted once on leaving, not every frame.
            if (!this.bMouseIsInInteractionZone && this.rect_InteractionZone.Contains(PhantomUtil.GetCurrentMouseCoord()))
            {
                this.module_OnMouseover.Init();
                this.bMouseIsInInteractionZone = true;
            }
            else if (this.bMouseIsInInteractionZone && !this.rect_InteractionZone.Contains(PhantomUtil.GetCurrentMouseCoord()))
            {
                this.module_OnMouseover.Interrupt();
                this.bMouseIsInInteractionZone = false;
            }
        }

        /// <summary>
        /// Checks if the position given is inside this button's interaction bounds.
        /// </summary>
        /// <param name="point_ClickPos">The coordinate to check off of</param>
        /// <returns>Whether the given point is within the button's interaction control area.</returns>
        public bool CursorIsInInteractionBounds(PhantomPoint point_ClickPos)
        {
            return this.rect_InteractionZone.Contains(point_ClickPos);
        }

        /// <summary>
        /// Interacts with the button.
        /// </summary>
        public void Interact()
        {
            // A disabled button still reports bounds hits but plays nothing and does not forward
            // the interaction.
            if (this.bEnabled)
            {
                this.module_OnClick.Init();
                this.interaction_innerInteraction.Interact();
            }
        }
    } 
}
