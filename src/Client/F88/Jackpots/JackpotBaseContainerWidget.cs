/*
 * Builds one jackpot widget per slot of a jackpot model and keeps the created widgets until
 * Destroy. Setup stores the model and its slot data, calls the OnSetup hook so a subclass can set
 * the default prefab name and the two widget flags, and only then requests the widget prefab once
 * with as many instances as there are slots. Each finished instance is matched to the slot at the
 * same index, set up and added to the active list. If the request fails, it is retried once with
 * the default prefab name. Destroy cancels a pending request, destroys the widgets and then calls
 * OnDestroyData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88.Jackpots
{
	public class JackpotBaseContainerWidget : F88MonoBehaviour, IJackpotContainerWidget
	{
		private const string LOGS_CLASS_NAME = "JackpotBaseContainerWidget";
		private const string LOGS_ASSET_REQUEST_CANCELLED_FORMAT = "[Jackpot] - Asset request '{0}' has cancelled";
		private const string CRITTERCISM_MISSING_DATA_ERROR = "[Jackpot] - ERROR: Missing jackpot data";
		private const string CRITTERCISM_MISSING_COMPONENT_ERROR = "[Jackpot] - ERROR: Missing jackpot component";
		private const string CRITTERCISM_MISSING_ASSET_ERROR = "[Jackpot] - ERROR: Widget Asset \"{0}\" missing, creating default asset";

		/// <summary>
		/// Handlers are handed to the widgets only when UseSlotClickCallback is true.
		/// </summary>
		public event Action<int> OnDrawerSlotClickedEvent;
		public Action<bool> OnDrawerStateSetEvent;

		[SerializeField]
		private Transform _placeHolder;

		[SerializeField]
		private Animator _animator;

		private IJackpotModel _model;
		private IJackpotSlotDataModel[] _allSlotsData;
		private List<JackpotWidget> _activeJackpotWidgets;
		/// <summary>
		/// Set while a widget request is outstanding and cleared in both request callbacks, so
		/// Destroy cancels it only if it is still set.
		/// </summary>
		private SGAssetServiceLoadRequest _assetRequest;

		protected Transform PlaceHolder
		{
			get { return _placeHolder; }
		}

		protected Animator Animator
		{
			get { return _animator; }
		}

		protected IJackpotModel Model
		{
			get { return _model; }
		}

		protected IJackpotSlotDataModel[] AllSlotsData
		{
			get { return _allSlotsData; }
		}

		protected List<JackpotWidget> ActiveJackpotWidgets
		{
			get { return _activeJackpotWidgets; }
		}

		/// <summary>
		/// These three are read by CreateWidgets and the completion callback, so subclasses must
		/// assign them in OnSetup, which runs before widgets are requested.
		/// </summary>
		protected string DefaultJackpotWidgetPrefabName { get; set; }
		protected bool PerformPoolRotation { get; set; }
		protected bool UseSlotClickCallback { get; set; }


		/// <summary>
		/// model must not be null. The list is recreated on every call, so the completion callbacks
		/// always add into a live list.
		/// </summary>
		public void Setup(IJackpotModel model)
		{
			_model = model;
			_allSlotsData = _model.GetAllSlotData();
			_activeJackpotWidgets = new List<JackpotWidget>();

			OnSetup();
			CreateWidgets();
		}

		/// <summary>
		/// Handles being called before Setup, since both steps check for null. Afterwards
		/// ActiveJackpotWidgets is null until Setup runs again.
		/// </summary>
		public void Destroy()
		{
			if (_assetRequest != null)
			{
				Client.Crittercism.CallLeaveBreadcrumb(
					LOGS_ASSET_REQUEST_CANCELLED_FORMAT.Formato(_assetRequest.name),
					eActionSourceType.Service);
				_assetRequest.Cancel();
				_assetRequest = null;
			}

			if (_activeJackpotWidgets != null)
			{
				for (int i = 0, len = _activeJackpotWidgets.Count; i < len; i++)
				{
					_activeJackpotWidgets[i].Destroy();
				}

				_activeJackpotWidgets.Clear();
				_activeJackpotWidgets = null;
			}

			OnDestroyData();
		}

		private void CreateWidgets(bool useDefault = false)
		{
			// A null or empty slot array is logged as a handled exception, and no widget is
			// requested.
			if (AllSlotsData == null || AllSlotsData.Length <= 0)
			{
				Client.Crittercism.CallLogHandledException(new Exception(CRITTERCISM_MISSING_DATA_ERROR));
				return;
			}

			var prefabName = useDefault ? DefaultJackpotWidgetPrefabName : Model.GetWidgetPrefabName();
			// One request covers every slot; for 3 slots it asks for 3 instances of the same
			// prefab.
			CreateWidget(prefabName, AllSlotsData.Length);
		}

		private void CreateWidget(string prefabName, int instances)
		{
			// An IsNothing name, or one the asset manifest lacks, is logged and swapped for the
			// default name before the request is made.
			if (prefabName.IsNothing() || !Client.Assets.Manifest.HasClientAsset(prefabName))
			{
				var errorMsg = CRITTERCISM_MISSING_ASSET_ERROR.Formato(prefabName);
				var ex = new Exception(errorMsg);
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "CreateWidget", errorMsg, ex, "Jackpot");
				prefabName = DefaultJackpotWidgetPrefabName;
			}

			// The error lambda captures prefabName after any fallback, so the error handler can
			// tell whether the default prefab already failed.
			_assetRequest = Client.CreateAsset(prefabName, instances, OnWidgetCreationCompleted, ex => OnWidgetCreationError(ex, prefabName));

			_assetRequest.name = "Create Jackpot Widget";
		}

		private void OnWidgetCreationError(Exception ex, string prefabName)
		{ 
			Client.Crittercism.CallLogHandledException(ex);

			// When the failed prefab was not the default, CreateWidgets(true) requests the default
			// prefab once. A second failure then matches the default name and stops, so retries
			// can't loop.
			_assetRequest = null;
			
			//NOT GOOD IF THIS TRIGGERS
			if (prefabName == DefaultJackpotWidgetPrefabName)
				return;

			CreateWidgets(true);
		}
		
		private void OnWidgetCreationCompleted(GameObject obj, int i)
		{
			_assetRequest = null;

			// i is the instance index, so instance 0 goes to AllSlotsData[0], instance 1 to
			// AllSlotsData[1], and so on.
			var slotId = AllSlotsData[i].SlotID;
			var jackpotWidget = obj.GetComponent<JackpotWidget>();
			if (jackpotWidget == null)
			{
				// An instance without a JackpotWidget component is logged and left out of the
				// active list, so Destroy won't reach it.
				Client.Crittercism.CallLogHandledException(new Exception(CRITTERCISM_MISSING_COMPONENT_ERROR));
				return;
			}

			// The current invocation list of OnDrawerSlotClickedEvent is passed by value. Because
			// delegates are immutable, handlers subscribed after this call don't reach this
			// widget.
			jackpotWidget.Setup(Model.GetSlotDataByID(slotId), Model.JackpotEvents, _placeHolder, PerformPoolRotation, UseSlotClickCallback ? OnDrawerSlotClickedEvent : null);
			_activeJackpotWidgets.Add(jackpotWidget);
		}

		protected virtual void OnSetup()
		{
			
		}

		protected virtual void OnDestroyData()
		{
			
		}
	}
}
