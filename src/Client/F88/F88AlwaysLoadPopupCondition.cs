/*
 * Popup condition whose skip check always returns false, so the popup is not skipped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class F88AlwaysLoadPopupCondition : F88BasePopupCondition
	{
		public override bool CheckIfSkipPopupCondition()
		{
			return false;
		}
	}
}
