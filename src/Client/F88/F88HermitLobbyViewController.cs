/*
 * Fills the scene's bird holders with collectibles, with the number chosen from the lobby progress
 * level and quest status. The holders are shuffled first. Each filled holder then takes the next
 * entry from the collectible manager's ordered queue, and that entry is put back on the queue so
 * the entries cycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RENNOTIA;
using RENNOTIA.F88;

namespace RENNOTIA.Client.F88
{
	public class F88HermitLobbyViewController : F88LobbyViewController
	{
		#region Public Methods

		public override void SetupLobbyCollectibles() {
			int level = Client.LobbyManager.CurrentLobbyProgressLevel;

			// A level at or below zero sets up nothing once the quest has started or moved on.
			if (level <= 0 && Client.LobbyManager.CurrentLobbyQuestStatus >= F88LobbySubManager.CollectibleQuestStatus.QuestStarted)
				return;

			int amountToSetup = 0;
			F88HermitBirdHolder[] holders = FindObjectsOfType<F88HermitBirdHolder>();

			RandomizeArray(holders);
			
			bool isFrog = false;
			// Level 0 fills 8 holders with frog data, level 1 fills 2 and level 2 fills 5. Any
			// other level fills none unless the quest has ended, which forces 8.
			switch(level)
			{
			case 0:
				amountToSetup = 8;
				isFrog = true;
				break;
			case 1:
				amountToSetup = 2;
				break;
			case 2:
				amountToSetup = 5;
				break;
			}

			if (Client.LobbyManager.CurrentLobbyQuestStatus == F88LobbySubManager.CollectibleQuestStatus.QuestEnded)
				amountToSetup = 8;

			Queue<F88CollectibleManager.CManagerCollectibleGameData> collectibleDataQueue = Client.CollectibleManager.GetOrderedCollectibleData(isFrog);

			// Needs at least amountToSetup holders in the scene, since holders[i] is indexed
			// directly.
			for (int i = 0; i < amountToSetup; i++) {

				if(collectibleDataQueue.Count <= 0)
					return;

				F88CollectibleManager.CManagerCollectibleGameData data = collectibleDataQueue.Dequeue();

				int gameID = data.GameID;

				BaseCollectible collectible = Client.CollectibleManager.CreateCollectible(gameID, holders[i].GetComponent<RectTransform>(), isLobbyEnvCollectible: true, isInLobby: true);
				holders[i].Bird = collectible as AnimatedCollectible;
				holders[i].RandomizeAnimation();
				// Re-enqueuing lets a queue of three entries A, B, C fill eight holders as A B C A
				// B C A B.
				collectibleDataQueue.Enqueue(data);
			}
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Shuffles in place: each position swaps with a random index from itself to the end,
		/// because the int overload of Random.Range excludes its maximum.
		/// </summary>
		private void RandomizeArray(F88HermitBirdHolder[] holders)
		{
			int count = holders.Length;
			
			for(int i = 0; i < count; i++)
			{
				F88HermitBirdHolder temp = holders[i];
				int swapIndex = UnityEngine.Random.Range(i,count);
				holders[i] = holders[swapIndex];
				holders[swapIndex] = temp;
			}
		}


		#endregion Private Methods
	}
}
