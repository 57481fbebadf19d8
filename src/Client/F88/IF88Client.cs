using System;
using UnityEngine;
using RENNOTIA.Services;
using SimpleJSON;
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Platform.TeakServer.Response;
using RENNOTIA.Platform.TeakServer.Request;
using RENNOTIA.Foundation;
using RENNOTIA.Client.F88.Services;

using UnityEngine.Events;

using Object = UnityEngine.Object;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// What the client's composition root (F88Client) offers the rest of the client: the message
	/// bus and coroutine host of ISGClient, the game state machine, asset loading helpers, and
	/// (in the other part of this interface) its managers and services.
	/// </summary>
	public partial interface IF88Client : ISGClient
	{
		F88Player F88Player { get; set; }

		F88ConfigData ConfigData { get; }

		F88GameSettingsData GameSettings { get; set; }

		F88ConnectionData ConnectionData { get; }

		new IF88SlotGameService Slots { get; }

		void SwitchGameState(IF88BaseState<eGameState> newState, bool forceExit = true, int errorCode = 0);

		IF88BaseState<eGameState> GetCurrentState();

		eGameState GetCurrentGameState();

		bool IsCurrentState(eGameState state);

		void ShowCrashError(int errorCode, string exceptionMessage);

		void DestroyApplication(int errorCode);

		SGAssetServiceLoadRequest LoadAsset(string assetName, UnityAction<SGAssetManifestScriptableObject> callback = null, UnityAction<Exception> onException = null);

		SGAssetServiceLoadRequest CreateAsset(string assetName, UnityAction<GameObject, int> callback = null, UnityAction<Exception> onException = null);

		SGAssetServiceLoadRequest CreateAsset(string assetName, int instanceCount, UnityAction<GameObject, int> callback = null, UnityAction<Exception> onException = null);

		void LoadAssetInBackground(string assetName, UnityAction<GameObject, int> callback = null);

		T CreateResourcedGameObject<T>(string path);

		LoginMethod GetPlayerLoginMethod();

		void SavePlayerLoginData(LoginMethod loginMethod);

		void SetupFeatureControllers(F88FeatureControllers controllers);

		bool ShouldLaunchToSlot();
	}
}
