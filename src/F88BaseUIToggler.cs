/*
 * Base for components that react to F88ButtonInteractableToggleEvent. It subscribes at Start,
 * unsubscribes in OnDestroy and leaves the handler empty for subclasses to override.
 */
using RENNOTIA.Client.F88;

public class F88BaseUIToggler : F88MonoBehaviour
{
  private void Start()
  {
    Client.Add<F88ButtonInteractableToggleEvent>(HandleButtonInteractableToggleEvent, uint.MaxValue);
  }

  private void OnDestroy()
  {
    Client.Remove<F88ButtonInteractableToggleEvent>(HandleButtonInteractableToggleEvent);
  }

  public virtual void HandleButtonInteractableToggleEvent(F88ButtonInteractableToggleEvent data)
  {
  }
}
