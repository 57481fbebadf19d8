/*
 * Builds and updates the lobby path. InstantiatePathSteps creates segments × stepsPerSlot + 1 step
 * prefabs, spaced evenly along x, with heights from a curve that repeats every slot.
 * SetupPathSteps then marks each step as passed, current or ahead from the player's level, and
 * attaches friends whose progress level matches the step. A step's level is its index plus the
 * first-step level plus the lobby's minimum level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class F88PathViewController : F88MonoBehaviour
	{
		#region Editor Fields

		[SerializeField]
		private string _pathStepPrefabName;
		[SerializeField]
		private int _numberOfSegments;
		[SerializeField]
		private bool _disableFirstStep;

		[SerializeField]
		private float _maxStepsHeight;
		[SerializeField]
        private float _slotDistance;
        [SerializeField]
        private int _stepsPerSlot;

		[SerializeField]
		private AnimationCurve _heightDistribution = null;

		[SerializeField]
		private int _firstStepLevel = 0;

		#endregion

		#region Fields

		F88PathStepViewController[] _pathSteps;

		#endregion

		#region Public Methods

		public void InstantiatePathSteps() {
			// Example: 3 segments of 4 steps give 13 steps, the extra one closing the last slot.
			int stepsAmount = _numberOfSegments * _stepsPerSlot + 1;

			// The array is allocated only once; a later call creates new instances and overwrites
			// the stored references.
			if (_pathSteps == null) {
				_pathSteps = new F88PathStepViewController[ stepsAmount ];
			}

			float stepDistance = _slotDistance / _stepsPerSlot ;
			// With the first step disabled, all steps shift left by one spacing. A slot distance
			// of 200 with 4 steps per slot gives a spacing of 50, which puts step 1 at x 0.
			float firstStepOffset = _disableFirstStep ? -stepDistance : 0;
			for (int i = 0; i < stepsAmount; i++)
			{
				F88PathStepViewController pathStep = Client.Assets.CreateInstance<F88PathStepViewController>(_pathStepPrefabName);
				RectTransform rectTransform = pathStep.GetComponent<RectTransform>();

				rectTransform.SetParent(transform);
				rectTransform.localScale = Vector3.one;
				rectTransform.anchoredPosition3D = new Vector3(i * stepDistance + firstStepOffset, GetStepHeight(i), 0);

                _pathSteps [i] = pathStep;
			}
		
			if(_disableFirstStep)
				_pathSteps[0].gameObject.SetActive(false);
		}

		public void SetupPathSteps(int playerLevel, F88SlotData[] slotData, int In_MinimumLobbyLevel = 0) {

			Client.Facebook.PrintHasFriendsPermissionToLog();

			for (int i = 0; i < _pathSteps.Length; i++) {

				// Example: index 5, first-step level 1 and minimum level 10 give level 16.
				int stepHierarchyLevel = i + _firstStepLevel + In_MinimumLobbyLevel;

				// Below the player's level a step is passed, and gets the marker only at the final
				// position of the last lobby. At the player's level it gets the marker and its
				// sprite is left as it was. Above it, both are cleared.
				if(playerLevel > stepHierarchyLevel) {
					_pathSteps[i].SetAsPassedPosition(true);
					_pathSteps[i].SetAsPlayerPosition(CheckPlayerMaximumLobbyPosition(stepHierarchyLevel));
				} else if(playerLevel == stepHierarchyLevel) {
					_pathSteps[i].SetAsPlayerPosition(true);
				} else {
					_pathSteps[i].SetAsPassedPosition(false);
					_pathSteps[i].SetAsPlayerPosition(false);
				}

				// Friend labels need the friends permission and loaded progress data.
				if (!Client.Facebook.HasFriendsPermission() || Client.LobbyManager.FriendsProgressByLevel == null) continue;

				if (!Client.LobbyManager.FriendsProgressByLevel.ContainsKey (stepHierarchyLevel))
					continue;

				List<F88BasePlayer> friendsAtCurrentLevel = Client.LobbyManager.FriendsProgressByLevel[stepHierarchyLevel];

				int stepIndex = i;

				// If the first friend is at the slot level, the first slot is going to be the second one
				// instead of the first one like it does in the regular case.
				if (IsSlotUnlockLevel(stepHierarchyLevel,slotData)) {
					// The last step has no next step, so friends at that level are skipped.
					if (i + 1 == _pathSteps.Length) continue;
					stepIndex = i + 1;
				}
				
				if (friendsAtCurrentLevel.Count == 0) continue;

				// AddFriendLabel ignores any friend beyond the fourth on a step.
				foreach (F88BasePlayer friend in friendsAtCurrentLevel) {
					_pathSteps [stepIndex].AddFriendLabel (friend);
				}
			}
		}


		#endregion

		#region Private Methods

		/// <summary>
		/// A single slot with MinRank 0 makes every level count as an unlock level.
		/// </summary>
		private bool IsSlotUnlockLevel(int level, F88SlotData[] slotData)
		{
			foreach(F88SlotData data in slotData)
			{
				if(level == data.MinRank || data.MinRank == 0)
					return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// True only in the last lobby at level (lobbyId × segments − 1) × stepsPerSlot. For
		/// example, lobby 3 with 4 segments and 5 steps per slot gives 55.
		/// </summary>
		private bool CheckPlayerMaximumLobbyPosition(int currentStepLevel)
		{
			return ( Client.LobbyManager.GetLobbyID() == Client.LobbyManager.NumberOfLobbies && currentStepLevel == ((Client.LobbyManager.GetLobbyID() * _numberOfSegments - 1) * _stepsPerSlot) );
		}
		
		/// <summary>
		/// The step's place within its slot, from 0 up to but not including 1, picks the curve
		/// point. With 4 steps per slot, index 6 uses 2/4 = 0.5, and the result is scaled by the
		/// maximum height.
		/// </summary>
		private float GetStepHeight(int stepIndex) 
		{
            float time = Mathf.InverseLerp(0, _stepsPerSlot, stepIndex % _stepsPerSlot);
			float height = _heightDistribution.Evaluate(time);
			return height * _maxStepsHeight;
		}


		#endregion
	}
}
