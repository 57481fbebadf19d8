/*
 * Copies the event's IsInteractable flag onto a CanvasGroup, so a false event blocks input to
 * everything under that group.
 */
using RENNOTIA.Client.F88;
using UnityEngine;

public class F88InteractableUIToggler : F88BaseUIToggler
{
  [SerializeField] private CanvasGroup m_CanvasGroup;

  public override void HandleButtonInteractableToggleEvent(F88ButtonInteractableToggleEvent data)
  {
    m_CanvasGroup.interactable = data.IsInteractable;
  }
}
