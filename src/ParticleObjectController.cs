/*
 * On Awake, removes its GameObject unless its flags match the lobby's quest status and progress
 * level.
 */
using UnityEngine;
using RENNOTIA.Client.F88;

public class ParticleObjectController : F88MonoBehaviour
{
	public bool PreQuest;
	public bool Level1;
	public bool Level2;
	public bool Level3;

	void Awake()
	{
		checkCurrentLobbyLevelAndDestroyIfDoesntMatch();
	}

	private void checkCurrentLobbyLevelAndDestroyIfDoesntMatch()
	{
		// While the quest is not started, PreQuest keeps the object whatever the level flags are.
		if (Client.LobbyManager.CurrentLobbyQuestStatus == F88LobbySubManager.CollectibleQuestStatus.NotStarted)
		{
			if (PreQuest == true)
			{
				return;
			}
			Destroy(this.gameObject);
		}

		if (Level1 == false && Level2 == false && Level3 == false)
		{
			Destroy(this.gameObject);
			return;
		}

		// Level 0 needs Level1, 1 needs Level2 and 2 needs Level3; any other level destroys the
		// object.
		switch (Client.LobbyManager.CurrentLobbyProgressLevel)
		{
			case 0:
				if(Level1 == false)
				{
					Destroy(this.gameObject);
				}
				break;
			case 1:
				if(Level2 == false)
				{
					Destroy(this.gameObject);
				}
				break;
			case 2:
				if (Level3 == false)
				{
					Destroy(this.gameObject);
				}
				break;
			default:
				//something went wrong, but remove the particles anyway
				Destroy(this.gameObject);
				break;
		}
	}
}
