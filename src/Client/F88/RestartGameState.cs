using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// Restart state which is used to dispose of the game and restart the game
	/// </summary>
	public class RestartGameState : F88BaseState<eGameState>
	{
		public class ClearDataEvent {}

		/// <summary>
		/// Initializes a new instance of the <see cref="RENNOTIA.Client.F88.RestartGameState"/> class.
		/// </summary>
		public RestartGameState ()
		{
		}

		/// <summary>
		/// Enters the state.
		/// </summary>
		public override void EnterState()
		{
			// Orientation is reset first so the reloaded game starts in landscape.
			Device.RotateToLandscape();
			_isUnloading = false;

			if (Client.AnalyticsService != null)
			{
				Client.AnalyticsService.AppLaunchOrigin = "relogin";
			}

			Client.LoadingScreen.UpdateState(F88ClientLoadingScreen.States.Idle);

			// Listeners clear their data before managers and feature controllers are destroyed.
			Client.Broadcast(new ClearDataEvent());

			// Find the managers object
			GameObject managers = GameObject.FindGameObjectWithTag("Managers");

			//if managers object is not null destroy the GO
			if(managers!= null)
			{
				//destroy manaers object to restart the game
				UnityEngine.Object.Destroy(managers);
			}

			Client.FeatureControllers.Dispose();

			// A bundle is hard reset if it is loaded or if any of its assets is loaded or still
			// referenced, so nothing cached carries into the new session.
			Dictionary<string, SGAssetBundle>.ValueCollection bundles = Client.Assets.Manifest.ClientBundles.Values;
			foreach (SGAssetBundle sgBundle in bundles)
			{
				bool shouldUnload = false;

				foreach (SGAsset sgAsset in sgBundle.Assets)
				{
					if (sgAsset.IsLoaded || sgAsset.ReferenceCount > 0)
					{
						shouldUnload = true;
					}
				}

				if (shouldUnload || sgBundle.IsLoaded)
				{
					sgBundle.HardReset();
				}
			}

			IdleState();
		}

		public override void IdleState()
		{
			// Runs after the bundle resets so assets they released can be freed before
			// configuration reloads.
			Resources.UnloadUnusedAssets();

			Client.SwitchGameState(new ConfigurationState(), true, 0);
		}
		/// <summary>
		/// Exits the state.
		/// </summary>
		/// <param name="onExitDone">On exit done.</param>
		/// <param name="forceExit">If set to <c>true</c> force exit.</param>
		public override void ExitState(Action<IF88BaseState<eGameState>, bool> onExitDone, bool forceExit = true)
		{
			_isUnloading = true;

			if (onExitDone != null)
			{
				onExitDone(this, true);
			}
		}

		/// <summary>
		/// <c>true</c> if is loading.
		/// </summary>
		public override bool IsLoading()
		{
			// Always reports loading, since this state exists only to pass straight to
			// ConfigurationState.
			return true;
		}

		/// <summary>
		/// <c>true</c> if is unloading.
		/// </summary>
		public override bool IsUnloading()
		{
			return _isUnloading;
		}

		/// <summary>
		/// Gets the type of the state.
		/// </summary>
		/// <returns>The state type.</returns>
		public override eGameState GetStateType()
		{
			return eGameState.RestartGame;
		}

	}
}
