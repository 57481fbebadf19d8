/*
 * An interaction that can be switched on and off, initialised, updated, and asked whether a click
 * point lies inside its bounds.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface IClickableInteraction : IInteraction
    {
        bool Enabled { get; set; }

        void Init();
        void Update();
        bool CursorIsInInteractionBounds(PhantomPoint point_ClickPos);
    }
}
