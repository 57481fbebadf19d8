/*
 * Collectible counter variant that also shows progress as an image fill from 0 to 1, and keeps the
 * sign visible while the count is below the total.
 */
using UnityEngine;
using RENNOTIA.Client.F88;
using UnityEngine.UI;

public class F88PortraitSlotCollectibleCounter : F88BaseSlotCollectibleCounter
{
	[SerializeField]
	private Image _fillImage;

	protected override void Awake()
	{
		base.Awake();
		_fillImage.fillAmount = 0;
	}

	public override void SetupCounter(int current, int total)
	{
		base.SetupCounter(current, total);
		// Uses the unclamped current, so current 7 of 5 gives 1.4 while the counter shows 5; a
		// total of 0 divides by zero in floats rather than throwing.
		_fillImage.fillAmount = (float)current/(float)total;
		ToggleCounterSignVisibility(_collectibleCount < _collectibleTotal);
	}

	public override void AddToCount()
	{
		base.AddToCount();
		// The fill follows the incremented count; for example, 2 of 4 becomes 3 of 4 and a fill of
		// 0.75.
		_fillImage.fillAmount = (float)_collectibleCount/(float)_collectibleTotal;
	}
}
