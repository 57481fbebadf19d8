using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88 {
  /// <summary>
  /// This class allows for selecting a discrete value from a list of values.
  /// </summary>
  public class CountableToggle : F88MonoBehaviour {
    /// <summary>
    /// Fires with the new index after every step, including steps clamped at an end.
    /// </summary>
    public UnityEvent<long> OnIndexUpdate {
      get { return _onIndexUpdated; }
    }

    /// <summary>
    /// Fires with the selected value from the options array after every step.
    /// </summary>
    public UnityEvent<long> OnValueUpdate {
      get { return _onValueUpdated; }
    }

    [SerializeField]
    private Countable _countableObject;

    [SerializeField]
    private Button _increaseButton;

    [SerializeField]
    private Button _decreaseButton;

    /// <summary>
    /// Negative values make the label change instantly, as Countable.UpdateNumber treats them.
    /// </summary>
    [SerializeField]
    private float _transitionTimeSeconds = -1;

    /// <summary>
    /// When true, stepping past either end wraps around and both buttons stay interactable.
    /// </summary>
    [SerializeField]
    private bool _warpToggles;

    [SerializeField]
    private long[] _toggleOptions;

    [SerializeField]
    private IndexChangedEvent _onIndexUpdated;

    [SerializeField]
    private IndexChangedEvent _onValueUpdated;

    private int _currentToggleIndex;

    private void Start() {
      _increaseButton.onClick.AddListener(OnIncreaseClicked);
      _decreaseButton.onClick.AddListener(OnDecreaseClicked);

      // Options may come from the inspector. When they are null, button state waits for
      // SetupToggles.
      if (_toggleOptions != null) {
        UpdateButtonsAvailability();
      }
    }

    private void OnDestroy() {
      _increaseButton.onClick.RemoveListener(OnIncreaseClicked);
      _decreaseButton.onClick.RemoveListener(OnDecreaseClicked);
    }

    /// <summary>
    /// Setup the toggles with the list of values to select from.
    /// This array is assumed to be sorted from lowest to highest for the purposes of 
    /// incrementing/decrementing.
    /// </summary>
    /// <param name="toggleOptions">a list of values to select from</param>
    public void SetupToggles(long[] toggleOptions) {
      SetupToggles(toggleOptions, 0);
    }

    /// <summary>
    /// Setup the toggles with the list of values to select from.
    /// This array is assumed to be sorted from lowest to highest for the purposes of 
    /// incrementing/decrementing.
    /// </summary>
    /// <param name="toggleOptions">a list of values to select from</param>
    /// <param name="currentOptionIndex">an initial value to be selected from the list of options</param>
    public void SetupToggles(long[] toggleOptions, int CurrentOptionIndex) {
      // The start index is not checked, so it must already be within the array or UpdateLabel will
      // throw.
      if (toggleOptions == null || toggleOptions.Length < 1) {
        throw new ArgumentException("ToggleOptions must be non-null and contain atleast one member");
      }

      _toggleOptions = toggleOptions;
      // Setup shows the value but raises no update events.
      _currentToggleIndex = CurrentOptionIndex;

      UpdateLabel();
      UpdateButtonsAvailability();
    }

    /// <summary>
    /// Gets the value of a specified index from the set of values to select from.
    /// </summary>
    /// <param name="index">the index of the value to retrieve</param>
    /// <returns>the value at a selected index</returns>
    public long GetValueAtIndex(int index) {
      if (index < 0 || index >= _toggleOptions.Length) {
        throw new ArgumentOutOfRangeException("index", "Index must be within the toggle options range!");
      }

      return _toggleOptions[index];
    }

    /// <summary>
    /// Increments toggle values and updates selection
    /// </summary>
    public void MoveNext() {
      OnIncreaseClicked();
    }

    /// <summary>
    /// Decrements toggle values and updates selection
    /// </summary>
    public void MoveBack() {
      OnDecreaseClicked();
    }

    private void UpdateLabel() {
      _countableObject.UpdateNumber(_toggleOptions[_currentToggleIndex], _transitionTimeSeconds);
    }

    /// <summary>
    /// Without wrapping, stepping below the first option stays at index 0 and still fires the
    /// events.
    /// </summary>
    private void OnDecreaseClicked() {
      _currentToggleIndex--;
      if (_currentToggleIndex < 0) {
        if (_warpToggles) {
          _currentToggleIndex = _toggleOptions.Length - 1;
        } else {
          _currentToggleIndex = 0;
        }
      }

      UpdateLabel();
      UpdateButtonsAvailability();
      InvokeUpdateAction();
    }

    private void OnIncreaseClicked() {
      _currentToggleIndex++;
      // The index can only overshoot by one per call, so testing for equality with Length is
      // enough.
      if (_currentToggleIndex == _toggleOptions.Length) {
        if (_warpToggles) {
          // The index equals Length here, so the modulo always gives 0.
          _currentToggleIndex %= _toggleOptions.Length;
        } else {
          _currentToggleIndex = Math.Min(_currentToggleIndex, _toggleOptions.Length - 1);
        }
      }

      UpdateLabel();
      UpdateButtonsAvailability();
      InvokeUpdateAction();
    }

    private void UpdateButtonsAvailability() {
      if (_warpToggles) {
        return;
      }

      _decreaseButton.interactable = _currentToggleIndex > 0;
      // With a single option both buttons are disabled.
      _increaseButton.interactable = _currentToggleIndex < _toggleOptions.Length - 1;
    }

    private void InvokeUpdateAction() {
      _onIndexUpdated.Invoke(_currentToggleIndex);
      _onValueUpdated.Invoke(GetValueAtIndex(_currentToggleIndex));
    }
  }

  /// <summary>
  /// Concrete subclass so Unity can serialize the event in the inspector, which it cannot do for
  /// the generic UnityEvent&lt;long&gt;.
  /// </summary>
  [Serializable]
  public class IndexChangedEvent : UnityEvent<long> {
  }
}
