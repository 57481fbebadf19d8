using System.Linq;

namespace RENNOTIA.Client.F88.Jackpots
{
	//--------------------------------------------------------------------------
	/// <summary>
	/// Defines the <see cref="JackpotWidget" />.
	/// </summary>
	public class JackpotWidget : F88MonoBehaviour
	{
		//======================================================================
		#region - Definitions -

		/// <summary>
		/// Private structure for support on pool type colors.
		/// </summary>
		[System.Serializable]
		public class PoolTypeColors
		{
			//------------------------------------------------------------------
			/// <summary>
			/// The pool type ID related to the color.
			/// </summary>
			[UnityEngine.SerializeField]
			private int _poolTypeID;
			/// <summary>
			/// The color of the pool type.
			/// </summary>
			[UnityEngine.SerializeField]
			private UnityEngine.Color _color;
			//------------------------------------------------------------------

			/// <summary>
			/// Gets the pool type ID related to the color.
			/// </summary>
			/// <value>The pool type ID related to the color.</value>
			public int PoolTypeID { get { return _poolTypeID; } }
			/// <summary>
			/// Gets the color of the pool type.
			/// </summary>
			/// <value>The color of the pool type.</value>
			public UnityEngine.Color Color { get { return _color; } }
			//------------------------------------------------------------------
		}

		#endregion - Definitions -

		//======================================================================
		#region - Constants -
		
		/// <summary>
		/// Logs class name, for debugging.
		/// </summary>
		private const string LOGS_CLASS_NAME = "JackpotWidget";
		/// <summary>
		/// Animator trigger for expanding jackpot slot view.
		/// </summary>
		private const string ANIMATOR_TRIGGER_EXPAND = "Expand";
		/// <summary>
		/// Animator trigger for collapsing jackpot slot view.
		/// </summary>
		private const string ANIMATOR_TRIGGER_COLLAPSE = "Collapse";
		/// <summary>
		/// Animator trigger for immediate changing style.
		/// </summary>
		private const string ANIMATOR_TRIGGER_IMMEDIATE = "Immediate";
		/// <summary>
		/// Format of the image to load.
		/// </summary>
		private const string FORMAT_SLOT_IMAGE_ASSET = "SlotCircle_{0}";
		/// <summary>
		/// Default name of pool widget prefab.
		/// </summary>
		private const string ASSET_DEFAULT_POOL_WIDGET_PREFAB = "PoolWidget";
		/// <summary>
		/// Pool rotation interval.
		/// </summary>
		private const float POOL_ROTATION_INTERVAL = 2f;
		/// <summary>
		/// Request cancelled logs.
		/// </summary>
		private const string LOGS_ASSET_REQUEST_CANCELLED_FORMAT = "[Jackpot] - Asset request '{0}' has cancelled";
		/// <summary>
		/// Data error message.
		/// </summary>
		private const string FORMAT_CRITTERCISM_MISSING_DATA_ERROR = "[Jackpot] - ERROR: Missing data for {0} at index {1}";
		/// <summary>
		/// Component error message.
		/// </summary>
		private const string FORMAT_CRITTERCISM_MISSING_COMPONENT_ERROR = "[Jackpot] - ERROR: Game object {0} has no {1} component";
		/// <summary>
		/// Widget asset missing error message.
		/// </summary>
		private const string FORMAT_CRITTERCISM_MISSING_ASSET = "[Jackpot] - ERROR: Widget Asset \"{0}\" missing, creating default asset";
		/// <summary>
		/// Asset missing error message.
		/// </summary>
		private const string FORMAT_CRITTERCISM_MISSING_ASSET_ERROR = "[Jackpot] - ERROR: Sprite Reference missing from loaded object {0}";

		#endregion - Constants -

		//======================================================================
		#region - Inspector -

		/// <summary>
		/// Slot image.
		/// </summary>
		[UnityEngine.HeaderAttribute("Slot")]
		[UnityEngine.SerializeField]
		private UnityEngine.UI.RawImage _slotImage;
		/// <summary>
		/// Pools placeholders transforms.
		/// </summary>
		[UnityEngine.HeaderAttribute("Pool")]
		[UnityEngine.SerializeField]
		private UnityEngine.Transform[] _poolContainers;
		/// <summary>
		/// Array of colors associated to the pool types.
		/// </summary>
		[UnityEngine.SerializeField]
		private System.Collections.Generic.List<JackpotWidget.PoolTypeColors> _colors;
		
		/// <summary>
		/// Jackpot animator.
		/// </summary>
		[UnityEngine.HeaderAttribute("Jackpot")]
		[UnityEngine.SerializeField]
		private UnityEngine.Animator _jackpotAnimator;
		/// <summary>
		/// Click area used for handling clicks on jackpot icon.
		/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Button _clickArea = null;

		#endregion - Inspector -

		//======================================================================
		#region - Private -
		
		/// <summary>
		/// Reference to the jackpot slot data model.
		/// </summary>
		private IJackpotSlotDataModel _model;
		/// <summary>
		/// Reference to the parent transform.
		/// </summary>
		private UnityEngine.Transform _parent;
		/// <summary>
		/// Contains all pool widgets mapped by pool ID.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, JackpotPoolWidget> _pools;
		/// <summary>
		/// Reference to the jackpot events.
		/// </summary>
		private IJackpotEvents _events;
		/// <summary>
		/// Index of current jackpot pool.
		/// </summary>
		private int _currentDisplayPoolIndex;
		/// <summary>
		/// Reference to the pool automatic selection timer coroutine.
		/// </summary>
		private UnityEngine.Coroutine _poolTimerCoroutine;
		/// <summary>
		/// Click callback for slot widget.
		/// </summary>
		private System.Action<int> _onSlotClickCallback;
		
		/// <summary>
		/// Reference to the asset request for pool loading.
		/// </summary>
		private SGAssetServiceLoadRequest _assetRequest;
		
		/// <summary>
		/// Animator hash to rotate pool indexes.
		/// </summary>
		private readonly int ANIMATOR_TRIGGER_ROTATE_POOLS_HASH = UnityEngine.Animator.StringToHash("RotatePools");

		#endregion - Private -

		//======================================================================
		#region - Public Methods -

		/// <summary>
		/// Sets up the Jackpot slot widget.
		/// </summary>
		/// <param name="model ">The jackpot slot data model.</param>
		/// <param name="jackpotEvents">Jackpot events.</param>
		/// <param name="parent">Parent of widget.</param>
		/// <param name="rotatePools">Indicates if pool should rotate or not.</param>
		/// <param name="OnSlotClickCallback">Click callback, optional.</param>
		public void Setup(IJackpotSlotDataModel model, IJackpotEvents jackpotEvents, UnityEngine.Transform parent, bool rotatePools = true, System.Action<int> OnSlotClickCallback = null)
		{
			//------------------------------------------------------------------
			_model = model;
			// Every reference is set before CreatePoolWidgets runs, because the asset callbacks
			// read _events, _poolContainers and _onSlotClickCallback and may fire immediately.
			_events = jackpotEvents;
			// Passing false to SetParent below keeps the prefab's local layout rather than its
			// world position.
			_parent = parent;
			// Rotation restarts from the first pool on each setup; the index then grows without
			// bound and is wrapped by modulo when applied, so with 3 pools the index 7 shows pool
			// 7 % 3 = 1.
			_currentDisplayPoolIndex = 0;
			// A non-null callback also tells each pool widget whether it is clickable; see the
			// last argument of poolWidget.Setup.
			_onSlotClickCallback = OnSlotClickCallback;
			// Keyed by pool ID; Destroy walks the stored values, so pool IDs may take any value.
			_pools = new System.Collections.Generic.Dictionary<int, JackpotPoolWidget>();
			//------------------------------------------------------------------
			transform.SetParent(_parent, false);
			//------------------------------------------------------------------
			CreatePoolWidgets();
			// The slot image loads independently of the pool widgets, so both requests can finish
			// in either order.
			SetupSlotImage();
			//------------------------------------------------------------------
			if (rotatePools == true)
			{
				//--------------------------------------------------------------
				RotatePoolsAnimation();
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			RegisterEventHandlers();
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Destroys this game object.
		/// </summary>
		public void Destroy()
		{
			//------------------------------------------------------------------
			if (_assetRequest != null)
			{
				//--------------------------------------------------------------
				Client.Crittercism.CallLeaveBreadcrumb(LOGS_ASSET_REQUEST_CANCELLED_FORMAT.Formato(_assetRequest.name), eActionSourceType.Service);
				//--------------------------------------------------------------
				_assetRequest.Cancel();
				// Cancelling an in-flight request keeps its completion callbacks from touching
				// this object after it has been torn down.
				_assetRequest = null;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			UnregisterEventHandlers();
			//------------------------------------------------------------------
			if (_poolTimerCoroutine != null)
			{
				//--------------------------------------------------------------
				StopCoroutine(_poolTimerCoroutine);
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			if (_pools != null)
			{
				//--------------------------------------------------------------
				foreach (JackpotPoolWidget pool in _pools.Values)
				{
					//----------------------------------------------------------
					pool.DestroyGameObject();
					//----------------------------------------------------------
				}
				//--------------------------------------------------------------
				_pools.Clear();
				// The loop walks every stored value, so each pool is destroyed whatever its ID.
				_pools = null;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			if (_slotImage != null)
			{
				//--------------------------------------------------------------
				_slotImage.texture = null;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Changes widget position according to current style.
		/// </summary>
		/// <param name="shouldExpand">Indicates if widget should be expanded or not.</param>
		/// <param name="immediate">Indicates if widget should play transition animation or should be Immediate.</param>
		public void ExpandCollapseView(bool shouldExpand, bool immediate = false)
		{
			//------------------------------------------------------------------
			if (!_jackpotAnimator)
			{
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			string trigger = shouldExpand ? ANIMATOR_TRIGGER_EXPAND : ANIMATOR_TRIGGER_COLLAPSE;
			//------------------------------------------------------------------
			if (immediate)
			{
				//--------------------------------------------------------------
				trigger += ANIMATOR_TRIGGER_IMMEDIATE;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			_jackpotAnimator.SetTrigger(trigger);
			//------------------------------------------------------------------
		}

		#endregion - Public Methods -

		//======================================================================
		#region - Private Methods -
		
		/// <summary>
		/// Executes on Widget click.
		/// </summary>
		private void OnWidgetClicked()
		{
			//------------------------------------------------------------------
			if (_onSlotClickCallback != null)
			{
				//--------------------------------------------------------------
				_onSlotClickCallback.Invoke(_model.SlotID);
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// This method triggers the animator that rotates the pools, and gets a proper tooltip index.
		/// </summary>
		private void RotatePoolsAnimation()
		{
			//------------------------------------------------------------------
			if (_jackpotAnimator == null || _model.JackpotPools == null || _model.JackpotPools.Length <= 0)
			{
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			_jackpotAnimator.SetInteger(ANIMATOR_TRIGGER_ROTATE_POOLS_HASH, _currentDisplayPoolIndex % _model.JackpotPools.Length);
			//------------------------------------------------------------------
			_poolTimerCoroutine = StartCoroutine(PoolShowTimer(POOL_ROTATION_INTERVAL));
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Timer to show each pool at a time.
		/// </summary>
		/// <param name="timeout">Countdown for showing next pool.</param>
		/// <returns>Wait for timeout, then cycle.</returns>
		private System.Collections.IEnumerator PoolShowTimer(float timeout)
		{
			//------------------------------------------------------------------
			yield return new UnityEngine.WaitForSeconds(timeout);
			//------------------------------------------------------------------
			if (_poolTimerCoroutine == null)
			{
				//--------------------------------------------------------------
				yield break;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			_poolTimerCoroutine = null;
			//------------------------------------------------------------------
			_currentDisplayPoolIndex++;
			//------------------------------------------------------------------
			RotatePoolsAnimation();
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Creates the Pool widgets.
		/// </summary>
		private void CreatePoolWidgets(bool useDefault = false)
		{
			//------------------------------------------------------------------
			if (_model.JackpotPools == null || _model.JackpotPools.Length <= 0)
			{
				//--------------------------------------------------------------
				System.Exception exception = new System.Exception(FORMAT_CRITTERCISM_MISSING_DATA_ERROR.Formato("JackpotPools", -1));
				//--------------------------------------------------------------
				Client.Crittercism.CallLogHandledException(exception);
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			string prefabName = ASSET_DEFAULT_POOL_WIDGET_PREFAB;
			//------------------------------------------------------------------
			if (useDefault == false && _model.PoolAssetName != null)
			{
				//--------------------------------------------------------------
				prefabName = _model.PoolAssetName;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			CreateWidget(prefabName, _model.JackpotPools.Length);
			//------------------------------------------------------------------
			for (int i = _model.JackpotPools.Length; i < _poolContainers.Length; i++)
			{
				//--------------------------------------------------------------
				_poolContainers[i].gameObject.SetActive(false);
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Creates the widget.
		/// </summary>
		/// <param name="prefabName">Asset to create.</param>
		/// <param name="instances">Amount of instance to create.</param>
		private void CreateWidget(string prefabName, int instances)
		{
			//------------------------------------------------------------------
			if (Client.Assets.Manifest.HasClientAsset(prefabName) == false)
			{
				//--------------------------------------------------------------
				string actionDescription = FORMAT_CRITTERCISM_MISSING_ASSET.Formato(prefabName);
				//--------------------------------------------------------------
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "CreateWidget", actionDescription, null, "Jackpot");
				//--------------------------------------------------------------
				prefabName = ASSET_DEFAULT_POOL_WIDGET_PREFAB;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			_assetRequest = Client.CreateAsset(prefabName,
												instances,
											    OnCreateAssetsCompleted,
											    (ex) => { OnCreateAssetsError(ex, prefabName); });
			//------------------------------------------------------------------
			_assetRequest.name = "Create Jackpot Pool Widget";
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// This method is called when request for asset creation fails.
		/// Create default asset is none is found.
		/// </summary>
		/// <param name="ex">Exceptions data.</param>
		/// <param name="prefabName">PRefab name missing.</param>
		private void OnCreateAssetsError(System.Exception ex, string prefabName)
		{
			//------------------------------------------------------------------
			_assetRequest = null;
			//------------------------------------------------------------------
			string actionDescription = ex.Message;
			//------------------------------------------------------------------
			F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnCreateAssetsError", actionDescription, null, "Jackpot");
			//------------------------------------------------------------------
			Client.Crittercism.CallLogHandledException(ex);
			//------------------------------------------------------------------
			if (prefabName == ASSET_DEFAULT_POOL_WIDGET_PREFAB)
			{
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			CreatePoolWidgets(true);
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Executes when widget asset creation is completed.
		/// </summary>
		/// <param name="obj">Created game object.</param>
		/// <param name="index">Game object index.</param>
		private void OnCreateAssetsCompleted(UnityEngine.GameObject obj, int index)
		{
			//------------------------------------------------------------------
			_assetRequest = null;
			//------------------------------------------------------------------
			JackpotPoolWidget poolWidget = obj.GetComponent<JackpotPoolWidget>();
			//------------------------------------------------------------------
			if (DataValidation(obj, poolWidget, index) == false)
			{
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			IJackpotPoolDataModel poolData = _model.JackpotPools[index];
			//------------------------------------------------------------------
			JackpotWidget.PoolTypeColors colorField = _colors.FirstOrDefault(c => c.PoolTypeID == poolData.PoolTypeId);
			//------------------------------------------------------------------
			UnityEngine.Color color;
			//------------------------------------------------------------------
			if (colorField != null)
			{
				//--------------------------------------------------------------
				color = colorField.Color;
				//--------------------------------------------------------------
			}
			else
			{
				//--------------------------------------------------------------
				System.Exception exception = new System.Exception(FORMAT_CRITTERCISM_MISSING_COMPONENT_ERROR.Formato(poolData.Name, "PoolTypeColors"));
				//--------------------------------------------------------------
				string actionDescription = exception.Message;
				//--------------------------------------------------------------
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnCreateAssetsCompleted", actionDescription, null, "Jackpot");
				//--------------------------------------------------------------
				color = UnityEngine.Color.white;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			poolWidget.Setup(_model.SlotID, poolData, _events, _poolContainers[index], color, _onSlotClickCallback != null);
			//------------------------------------------------------------------
			if (!_pools.ContainsKey(poolData.PoolId))
			{
				//--------------------------------------------------------------
				_pools.Add(poolData.PoolId, poolWidget);
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Registers the event handlers.
		/// </summary>
		private void RegisterEventHandlers()
		{
			//------------------------------------------------------------------
			if (_clickArea)
			{
				//--------------------------------------------------------------
				_clickArea.onClick.AddListener(OnWidgetClicked);
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Unregisters the event handlers.
		/// </summary>
		private void UnregisterEventHandlers()
		{
			//------------------------------------------------------------------
			if (_clickArea)
			{
				//--------------------------------------------------------------
				_clickArea.onClick.RemoveListener(OnWidgetClicked);
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
		}

		/// <summary>
		/// Loads the asset and if found from server, sets it as the slot image, if not default will remain.
		/// </summary>
		private void SetupSlotImage()
		{
			//------------------------------------------------------------------
			if (_slotImage == null)
			{
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			Client.LoadAsset(FORMAT_SLOT_IMAGE_ASSET.Formato(_model.SlotID), OnImageLoaded, OnImageLoadError);
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Executes when requested asset is loaded.
		/// </summary>
		/// <param name="loadedObject">The loaded asset object.</param>
		private void OnImageLoaded(SGAssetManifestScriptableObject loadedObject)
		{
			//------------------------------------------------------------------
			F88SpriteReference spriteReference = loadedObject.Asset.Asset as F88SpriteReference;
			//------------------------------------------------------------------
			if (spriteReference == null)
			{
				//--------------------------------------------------------------
				OnImageLoadError(new System.Exception(FORMAT_CRITTERCISM_MISSING_ASSET_ERROR.Formato(loadedObject.name)));
				//--------------------------------------------------------------
				return;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			_slotImage.texture = spriteReference.Texture;
			// The image is switched on only after a texture is assigned, so an empty placeholder
			// is never shown.
			_slotImage.enabled = true;
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Executes when requested asset fails to load.
		/// </summary>
		/// <param name="e">Exception data.</param>
		private void OnImageLoadError(System.Exception e)
		{
			//------------------------------------------------------------------
			string actionDescription = e.Message;
			//------------------------------------------------------------------
			F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "OnImageLoadError", actionDescription, null, "Jackpot");
			//------------------------------------------------------------------
			Client.Crittercism.CallLogHandledException(e);
			//------------------------------------------------------------------
			_slotImage.gameObject.SetActive(false);
			//------------------------------------------------------------------
		}
		
		/// <summary>
		/// Validates data for possible errors such as missing components.
		/// </summary>
		/// <param name="obj">Game object that is validated.</param>
		/// <param name="poolWidget">Pool widget, Jackpot component.</param>
		/// <param name="index">Index of the game object in their parent.</param>
		/// <returns>Indicates if validation is correct.</returns>
		private bool DataValidation(UnityEngine.GameObject obj, JackpotPoolWidget poolWidget, int index)
		{
			//------------------------------------------------------------------
			bool success = true;
			//------------------------------------------------------------------
			if (poolWidget == null)
			{
				//--------------------------------------------------------------
				System.Exception exception = new System.Exception(FORMAT_CRITTERCISM_MISSING_COMPONENT_ERROR.Formato(obj.name, "JackpotPoolWidget"));
				//--------------------------------------------------------------
				string actionDescription = exception.Message;
				//--------------------------------------------------------------
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "DataValidation", actionDescription, exception, "Jackpot");
				//--------------------------------------------------------------
				success = false;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			if (_model.JackpotPools.Length <= index)
			{
				//--------------------------------------------------------------
				System.Exception exception = new System.Exception(FORMAT_CRITTERCISM_MISSING_DATA_ERROR.Formato("JackpotPools", index));
				//--------------------------------------------------------------
				string actionDescription = exception.Message;
				//--------------------------------------------------------------
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "DataValidation", actionDescription, exception, "Jackpot");
				//--------------------------------------------------------------
				success = false;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			if (_poolContainers.Length <= index)
			{
				//--------------------------------------------------------------
				System.Exception exception = new System.Exception(FORMAT_CRITTERCISM_MISSING_DATA_ERROR.Formato("Pool containers", index));
				//--------------------------------------------------------------
				string actionDescription = exception.Message;
				//--------------------------------------------------------------
				F88LoggingUtil.DebugLog(LOGS_CLASS_NAME, "DataValidation", actionDescription, exception, "Jackpot");
				//--------------------------------------------------------------
				success = false;
				//--------------------------------------------------------------
			}
			//------------------------------------------------------------------
			return success;
			//------------------------------------------------------------------
		}
		
		#endregion - Private Methods -
	}
}
