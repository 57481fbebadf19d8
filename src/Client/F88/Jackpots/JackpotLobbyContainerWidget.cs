/*
 * Lobby form of the jackpot container. OnSetup squares the transform, sets the default lobby
 * widget prefab and turns on pool rotation and the slot click callback, all before the base class
 * creates widgets.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88.Jackpots
{
	public class JackpotLobbyContainerWidget : JackpotBaseContainerWidget
	{
		public const string ASSET_DEFAULT_WIDGET_PREFAB = "JackpotLobbyContainer";
		public const string ASSET_DEFAULT_JACKPOT_WIDGET_PREFAB = "JackpotLobbyWidget";
		
		private readonly int ANIMATOR_TRIGGER_EXPAND_HASH = Animator.StringToHash("Expand");
		private readonly int ANIMATOR_TRIGGER_COLLASPE_HASH = Animator.StringToHash("Collapse");

		private bool _isCollapsed;

		protected override void OnSetup()
		{
			Device.SetSquaredRatio(transform);
			DefaultJackpotWidgetPrefabName = ASSET_DEFAULT_JACKPOT_WIDGET_PREFAB;
			PerformPoolRotation = true;
			UseSlotClickCallback = true;
		}

		/// <summary>
		/// Needs Setup to have run, since ActiveJackpotWidgets is null otherwise. _isCollapsed
		/// starts false, so the first click passes false to every widget, fires Collapse, reports
		/// false, and then flips the flag to true.
		/// </summary>
		public void OnExpandCollapsedClicked()
		{
			foreach (var activeJackpotWidget in ActiveJackpotWidgets)
			{
				activeJackpotWidget.ExpandCollapseView(_isCollapsed);
			}

			if (Animator)
			{
				Animator.SetTrigger(_isCollapsed ? ANIMATOR_TRIGGER_EXPAND_HASH : ANIMATOR_TRIGGER_COLLASPE_HASH);
			}

			if (OnDrawerStateSetEvent != null) 
				OnDrawerStateSetEvent(_isCollapsed);
			_isCollapsed = !_isCollapsed;
		}
	}
}
