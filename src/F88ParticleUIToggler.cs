/*
 * Plays its particle system when the toggle event reports interactable and stops it otherwise.
 */
using RENNOTIA.Client.F88;
using UnityEngine;

public class F88ParticleUIToggler : F88BaseUIToggler
{
  [SerializeField] private ParticleSystem m_ParticleSystem;

  public override void HandleButtonInteractableToggleEvent(F88ButtonInteractableToggleEvent data)
  {
    if (data.IsInteractable)
    {
      m_ParticleSystem.Play();
    }
    else
    {
      // Stop with default arguments halts emission, and particles already alive finish their
      // lifetime.
      m_ParticleSystem.Stop();
    }
  }
}
