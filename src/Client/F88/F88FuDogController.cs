/*
 * At start, plays the head and body state on layer 0 from a random normalized time between 1.0 and
 * 2.5, so each instance starts at its own point in the clip.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
  [RequireComponent(typeof (Animator))]
  public class F88FuDogController : F88MonoBehaviour
  {
    [SerializeField] private Animator m_Animator;

    private const string ANIMATOR_HEAD_AND_BODY_CLIP = "FuDogHead&Body";

    void Start()
    {
      m_Animator.Play(ANIMATOR_HEAD_AND_BODY_CLIP,0, Random.Range(1.0f,2.5f));
    }
  }
}
