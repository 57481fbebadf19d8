using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// This class defines the Layout Controller.
	/// </summary>
	public class LayoutController : F88BaseController
	{
		/// <summary>
		/// Layout view asset name.
		/// </summary>
		private const string VIEW_ASSET = "LayoutView";

		/// <summary>
		/// The currently created or created view.
		/// </summary>
		private IF88LayoutView _currentView;

		/// <summary>
		/// The currently created or created model.
		/// </summary>
		private IF88LayoutModel _currentModel;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LayoutController"/> class.
		/// </summary>
		/// <param name="client">The client.</param>
		public LayoutController(IF88Client client) : base(client)
		{
			// The model is built before the handlers are registered, so an early login response
			// always has a model to store its layout in.
			_currentModel = new F88LayoutModel(client);
			Client.Add<F88LoginResponse>(HandleLoginResponse);
			Client.Add<LobbyGameState.LoadStarted>(OnLobbyLoadStarted);
		}
		
		/// <summary>
		/// Adds the widget.
		/// </summary>
		/// <param name="widgetToAdd">The widget to add.</param>
		/// <param name="objectName">Name of the object.</param>
		/// <param name="secondsLeft">The seconds left.</param>
		public void AddWidget(F88PrioritizedWidget widgetToAdd, string objectName, long secondsLeft = 0)
		{
			// Calls that arrive before the view asset is created are dropped, not queued; that
			// widget stays unlisted until it is added again.
			if (_currentModel == null || _currentView == null || widgetToAdd == null)
			{
				return;
			}

			widgetToAdd.ObjectName = objectName;
			// A positive secondsLeft pushes the priority time into the future; for example, 60
			// sets it to the current UTC time plus one minute.
			widgetToAdd.DateTimePriority = DateTime.UtcNow.AddSeconds(secondsLeft);

			_currentModel.AddWidget(widgetToAdd);
			// The whole view is rebuilt from the model's current list after each add or remove.
			_currentView.Setup(_currentModel.LayoutObjects);
		}
		
		/// <summary>
		/// Removes the widget.
		/// </summary>
		/// <param name="widgetToRemove">The widget to remove.</param>
		public void RemoveWidget(F88PrioritizedWidget widgetToRemove)
		{
			if (_currentModel == null || _currentView == null || widgetToRemove == null)
			{
				return;
			}

			_currentModel.RemoveWidget(widgetToRemove);
			_currentView.Setup(_currentModel.LayoutObjects);
		}

		/// <summary>
		/// Determines whether [is layout view created].
		/// </summary>
		/// <returns>If layout view is created, true, else, false.</returns>
		public bool IsLayoutViewCreated()
		{
			return _currentView != null;
		}

		/// <summary>
		/// Creates the layout view.
		/// </summary>
		public void CreateLayoutView()
		{
			// The view is created at most once; repeated lobby loads reuse it while it exists.
			if (_currentView == null)
			{
				F88LoggingUtil.DebugLog("LayoutController", "OnLobbyLoadStarted", "Creating View");
				Client.CreateAsset(VIEW_ASSET, OnViewAssetCreated, OnViewCreationFailed);
			}
		}

		/// <summary>
		/// This method disposes the controller.
		/// </summary>
		protected sealed override void OnDispose()
		{
			DestroyView();
			Client.Remove<F88LoginResponse>(HandleLoginResponse);
			Client.Remove<LobbyGameState.LoadStarted>(OnLobbyLoadStarted);
		}

		/// <summary>
		/// Destroys the layout view.
		/// </summary>
		private void DestroyView()
		{
			if (_currentView == null)
			{
				return;
			}
			
			_currentView.DestroySelf();
			_currentView = null;
		}

		/// <summary>
		/// Handles the loaded asset.
		/// </summary>
		/// <param name="go">The game object.</param>
		/// <param name="instanceCount">The instance count.</param>
		private void OnViewAssetCreated(GameObject go, int instanceCount)
		{
			// The view is set up from whatever layout the model holds, which comes from the login
			// response if that has already arrived.
			_currentView = go.GetComponent<IF88LayoutView>();
			if (_currentView == null)
			{
				Client.Crittercism.CallLogHandledException(new Exception("Layout View component not existing in game object"));
				return;
			}
			_currentView.Setup(_currentModel.LayoutObjects);
		}

		/// <summary>
		/// Handles the login response.
		/// </summary>
		/// <param name="data">The data.</param>
		private void HandleLoginResponse(F88LoginResponse data)
		{
			// Only the stored layout is replaced; a view that already exists is not rebuilt until
			// the next add or remove.
			_currentModel.Layout = data.LayoutServerConfig;
		}

		/// <summary>
		/// Handles the lobby load started.
		/// </summary>
		/// <param name="eventData">The event data.</param>
		private void OnLobbyLoadStarted(LobbyGameState.LoadStarted eventData)
		{
			CreateLayoutView();
		}

		/// <summary>
		/// Handles asset creation error.
		/// </summary>
		/// <param name="e">Exception.</param>
		private void OnViewCreationFailed(Exception e)
		{
			F88Client.Instance.Crittercism.CallLogHandledException(e);

			string exceptionDetails = "LayoutController Controller, OnViewCreationFailed, errorCode = {0}, message: {1}".Formato(22, e.Message);
			F88LoggingUtil.DebugLog("LayoutController", "OnViewCreationFailed", "Error_creating_view_{0}".Formato(22), new Exception(exceptionDetails));
		}
	}
}
