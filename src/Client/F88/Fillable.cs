/*
 * Animates an Image's horizontal width linearly toward a target between a serialized minimum and
 * the width the rect had at Awake, or drives fillAmount instead when the Image is of Filled type.
 * UpdateFill maps a 0..1 value to a width and opens a time window. Update advances CurrentWidth
 * through UpdateTime and applies it every frame through UpdateFillImage.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88 {
  [RequireComponent(typeof(Image))]
  public class Fillable : F88MonoBehaviour {
    [SerializeField]
    private float _minFillWidth;

    [SerializeField]
    public float CurrentWidth;

    /// <summary>
    /// Maps the width back to 0..1; for example, 60 between 10 and 210 gives 0.25.
    /// </summary>
    public float CurrentFill { get { return Mathf.InverseLerp(_minFillWidth, _maxFillWidth, CurrentWidth); } }

    private float _targetWidth;
    private float _preTransitionWidth;
    private float _maxFillWidth;

    private float _transitionStartTime;
    private float _transitionEndTime;

    private Image _imageComponent;

    protected void Awake() {
      _imageComponent = GetComponent<Image>();

      // The maximum is read only once, so later size changes of the rect are not followed.
      _maxFillWidth = _imageComponent.rectTransform.rect.width;
      _targetWidth = _minFillWidth;
    }

    void Update() {
      UpdateTime();

      UpdateFillImage();
    }

    public void UpdateFill(float value, float time = -1f) {
      if (value < 0 || value > 1f) {
        throw new ArgumentOutOfRangeException("value", "Value must be a float between 0 and 1");
      }

      // Example: a minimum of 10, a maximum of 210 and a value of 0.25 give a target width of 60.
      _targetWidth = Mathf.Lerp(_minFillWidth, _maxFillWidth, value);
      _preTransitionWidth = CurrentWidth;

      if (time > 0) {
        _transitionStartTime = UnityEngine.Time.time;
        _transitionEndTime = _transitionStartTime + time;
      } else {
        _transitionEndTime = 0f;
        CurrentWidth = _targetWidth;
        UpdateFillImage();
      }
    }

    public void ChangeSprite(Sprite newSprite) {
      _imageComponent.sprite = newSprite;
    }

    private void UpdateTime() {
      if (CurrentWidth == _targetWidth) {
        return;
      }

      if (UnityEngine.Time.time > _transitionEndTime) {
        CurrentWidth = _targetWidth;
        return;
      }

      var transitionLerpT = Mathf.InverseLerp(_transitionStartTime, _transitionEndTime, UnityEngine.Time.time);
      CurrentWidth = Mathf.Lerp(_preTransitionWidth, _targetWidth, transitionLerpT);
    }

    private void UpdateFillImage() {
      // In Filled mode only fillAmount changes, and the rect keeps its size.
      if (_imageComponent.type == Image.Type.Filled) {
        _imageComponent.fillAmount = CurrentFill;
      }
      else {
        _imageComponent.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, CurrentWidth);
      }
    }
  }
}
