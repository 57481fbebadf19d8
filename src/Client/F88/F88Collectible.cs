/*
 * Collectible behaviours. The base class resolves an Animator and passes animation triggers and
 * integer parameters to it. The animated subclass runs its showoff as a coroutine. The showoff
 * waits the given delay, plays the showoff sound and fires the optional slot effect trigger. After
 * a further 0.4 seconds it sets the collectible's state integer to 1. Last, it plays a popup sound
 * built from the given name.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
  public class AnimatedCollectible : BaseCollectible
  {
    private const string SHOWOFF_ANIMATION_INT = "BirdState";
    private const string SLOT_EFFECT_TRIGGER = "Show";

    public override void TriggerShowoff(float delay, string name)
    {
      StartCoroutine(TriggerEffect(delay, name));
    }

    private IEnumerator TriggerEffect(float initialDelay, string name)
    {
      yield return new WaitForSeconds(initialDelay);

      AudioController.Play(F88SoundManager.SoundType.Effect_BirdShowoff.ToString());

      if(SlotEffectAnimator != null)
      {
        SlotEffectAnimator.SetTrigger(SLOT_EFFECT_TRIGGER);
      }

      yield return new WaitForSeconds(0.4f);

      if(CollectibleAnimator != null)
      {
        CollectibleAnimator.SetInteger(SHOWOFF_ANIMATION_INT, 1);
      }

      // Spaces are stripped from the whole sound key, so the name "Blue Egg" plays
      // "PopupOpen_BlueEgg".
      AudioController.Play(("PopupOpen_" + name).Replace(" ", string.Empty));
    }
  }

  public class BaseCollectible : F88MonoBehaviour
  {
    public Animator SlotEffectAnimator { get; set; }

    protected Animator CollectibleAnimator
    {
      get { return _collectibleAnimator; }
    }

    [SerializeField] private Animator _collectibleAnimator;

    protected void Awake()
    {
      // An Animator assigned in the inspector is kept; otherwise the Animator on the same
      // GameObject is looked up once here.
      if(_collectibleAnimator == null)
      {
        _collectibleAnimator = GetComponent<Animator>();
      }
    }

    /// <summary>
    /// The base class does nothing here, so only subclasses that override this play a showoff.
    /// </summary>
    public virtual void TriggerShowoff(float delay, string name)
    {
    }

    public void SetAnimationTrigger(string trigger)
    {
      _collectibleAnimator.SetTrigger(trigger);
    }

    public void SetAnimationInt(string property, int value)
    {
      _collectibleAnimator.SetInteger(property, value);
    }
  }
}
