/*
 * Each click of the assigned button broadcasts a toggle event with IsInteractable false. The UI
 * toggler subclasses in this program respond by disabling canvas group input or stopping
 * particles.
 */
using UnityEngine.UI;
using RENNOTIA.Client.F88;

public class F88ButtonInteractableToggler : F88MonoBehaviour
{
  [UnityEngine.SerializeField] private Button m_Button;

  private void Start()
  {
    m_Button.onClick.AddListener(() => { OnButtonPress(); });
  }
  
  public void OnButtonPress()
  {
    Client.Broadcast(new F88ButtonInteractableToggleEvent() { IsInteractable = false });
  }
}
