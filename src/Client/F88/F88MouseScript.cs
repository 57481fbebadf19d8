/*
 * Sets the StandTrigger trigger on the Animator assigned in the inspector whenever
 * SetMouseStandTrigger is called.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
  public class F88MouseScript : F88MonoBehaviour
  {
    [SerializeField] private Animator m_Anim;

    private const string ANIMATOR_MOUSE_STAND_TRIGGER = "StandTrigger";

    public void SetMouseStandTrigger()
    {
      m_Anim.SetTrigger(ANIMATOR_MOUSE_STAND_TRIGGER);
    }
  }
}
