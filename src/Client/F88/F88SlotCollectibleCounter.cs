/*
 * Collectible counter whose sign shows only while the clamped count is below the total; for
 * example, 3 of 5 shows it and 5 of 5 hides it.
 */
using UnityEngine;
using UnityEngine.UI;
namespace RENNOTIA.Client.F88
{
	public class F88SlotCollectibleCounter : F88BaseSlotCollectibleCounter
	{
		public override void SetupCounter(int current, int total)
		{
			base.SetupCounter(current, total);
			ToggleCounterSignVisibility(_collectibleCount < _collectibleTotal);
		}
	}
}
