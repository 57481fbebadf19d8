/*
 * Exposes write-only integer properties that set same-named Animator parameters, and a SortImages
 * switch that turns sorting on or off for every UISortingController collected under this object at
 * Awake.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
  /// <summary>
  /// RequireComponent guarantees the GetComponent call in Awake finds an Animator.
  /// </summary>
  [RequireComponent(typeof (Animator))]
  public class AnimationTrigger : F88MonoBehaviour
  {
    private const string ANIMATOR_BIRD_PARAM        = "BirdState";
    private const string ANIMATOR_BODY_PARAM        = "BodyState";
    private const string ANIMATOR_HEAD_PARAM        = "HeadState";
    private const string ANIMATOR_WINGR_PARAM       = "WingRState";
    private const string ANIMATOR_WINGL_PARAM       = "WingLState";
    private const string ANIMATOR_TAIL_PARAM        = "TailState";
    private const string ANIMATOR_WINGS_PARAM       = "WingsState";

    [SerializeField] private Material               _defaultMaterial;
    [SerializeField] private Material               _sortedMaterial;

    private Animator _animator;
    private UISortingController[] _sortedImages;

    protected void Awake()
    {
      _animator = GetComponent<Animator>();
      // Children are collected once here, and only active ones by default. Controllers added or
      // activated later are not reached by SortImages.
      _sortedImages = GetComponentsInChildren<UISortingController>();
      // Each controller gets both materials before any SetSorting call can happen.
      foreach (var img in _sortedImages)
        img.SetMaterials(_defaultMaterial, _sortedMaterial);
    }

    public int BirdState
    {
      set { _animator.SetInteger(ANIMATOR_BIRD_PARAM, value); }
    }

    public int BodyState
    {
      set {_animator.SetInteger(ANIMATOR_BODY_PARAM, value); }
    }

    public int HeadState
    {
      set { _animator.SetInteger(ANIMATOR_HEAD_PARAM, value); }
    }

    public int WingRState
    {
      set { _animator.SetInteger(ANIMATOR_WINGR_PARAM, value); }
    }
    
    public int WingLState
    {
      set { _animator.SetInteger(ANIMATOR_WINGL_PARAM, value); }
    }

    public int TailState
    {
      set { _animator.SetInteger(ANIMATOR_TAIL_PARAM, value); }
    }

    public int WingsState
    {
      set { _animator.SetInteger(ANIMATOR_WINGS_PARAM, value); }
    }

    public int SortImages
    {
      // Only the value 1 turns sorting on; every other value, such as 0 or 2, turns it off.
      set { foreach (var img in _sortedImages)
        img.SetSorting((value == 1)); }
    }
  }
}
