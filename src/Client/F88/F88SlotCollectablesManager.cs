/*
 * Attaches collectible visuals to slot symbols as they spawn and turns them into UI collectibles
 * when a reel lands. Init checks that collectibles are enabled, then loads a per-game asset that
 * holds the prefabs. When the load completes, SetupSlotCollectible builds two stack pools and sets
 * _initialized: one of renderables that ride on symbols, and one of UI sprites that fly to a
 * counter. OnSymbolSpawn rolls a chance and attaches a pooled renderable, and OnSymbolDeSpawn
 * returns it. On BOUNCING, OnReelStateChanged swaps each attached renderable for a UI collectible
 * at its last screen position and counts it. OnSlotDestroy destroys every tracked instance and
 * nulls the pools.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
	public class F88SlotCollectablesManager : SGCollectablesManager
	{
		/// <summary>
		/// Minimum stock of UI collectibles; when the pool drops below this, this many more are
		/// instantiated in one batch.
		/// </summary>
		private const int COLLECTIBLE_MIN_POOL_THRESHOLD = 5;
		/// <summary>
		/// Asset key per game; for example, collectible id 7 gives "SlotCollectiblesAssets_7".
		/// </summary>
		private const string SLOT_COLLECTIBLES_FORMAT = "SlotCollectiblesAssets_{0}";
		private const string COLLECTIBLE_POOL_ERROR = "Error : couldn't get a collectible from the collectible pool";
		private const string COLLECTIBLE_DESPAWN_ERROR = "Error : couldn't find collectible despawn object";

		/// <summary>
		/// Number of instances made for each pool at setup, both by direct instantiation and by
		/// each CreateAsset batch.
		/// </summary>
		public int NumberOfPooledObjects = 15;
		[SerializeField] private float _collectibleSizeMultiplier = 1.0f;

		/// <summary>
		/// When set, the chance roll is bypassed so every spawned symbol gets a renderable;
		/// _getNoCollectibles below overrides this by suppressing all spawns.
		/// </summary>
		[SerializeField] private bool _getMaxCollectibles;
		[SerializeField] private bool _getNoCollectibles;

        #region Pool

        /// <summary>
        /// Stacks of inactive instances ready for reuse; null before SetupSlotCollectible and again
        /// after OnSlotDestroy.
        /// </summary>
        private Stack<F88PhantomCollectibleSprite> _renderablePool;
		private Stack<F88UICollectibleSprite> _collectablePool;

		/// <summary>
		/// Keyed by game collectible id, cleared on each init and filled with the loaded holder.
		/// </summary>
		private Dictionary<int, F88CollectableManagerHolder> _collectableManagerHolderDictionary;
        /// <summary>
        /// Every instance created, whether pooled or in use, is kept here so OnSlotDestroy can
        /// destroy them all.
        /// </summary>
        private List<GameObject> _totalRenderables;
		/// <summary>
		/// Symbols currently carrying a renderable; used on despawn to tell which symbols hold one
		/// to return.
		/// </summary>
		private List<SymbolInfo> _symbolsWithCollectibles;
		private List<F88UICollectibleSprite> _totalCollectibles;

        private F88PhantomCollectibleSprite _renderablePrefab;
        private F88UICollectibleSprite _collectablePrefab;

		private Camera _uiCamera;
		/// <summary>
		/// Added to the converted world position of each UI collectible; taken from the loaded
		/// holder.
		/// </summary>
		private Vector2 _collectibleOffset = Vector2.zero;
		/// <summary>
		/// Parent for placed UI collectibles, found by tag; while it is null, collectibles cannot
		/// be placed.
		/// </summary>
		private Transform _collectibleDespawn;

		/// <summary>
		/// Set only at the end of SetupSlotCollectible; until then the spawn and despawn hooks and
		/// the async creation callbacks do nothing.
		/// </summary>
		private bool _initialized;
        private bool _isCollectiblesEnabled = true;

		#endregion

		/// <summary>
		/// Reads the collectible data for id -1; if it is missing or disabled,
		/// _isCollectiblesEnabled stays false and the other hooks return early.
		/// </summary>
		public override void Init()
		{
			var totalCollectionData = F88Client.Instance.CollectibleManager.GetCollectibleData(-1);
			_isCollectiblesEnabled = totalCollectionData != null && totalCollectionData.CollectiblesEnabled;

			if (!_isCollectiblesEnabled)
			{
				return;
			}

			InitializeCollectableDictionary();
		}

        public override void OnSymbolSpawn( SymbolInfo info )
        {
            if (_getNoCollectibles)
            {
	            return;
            }
            
            // Symbols spawned before the async asset load finishes get no collectible.
            if (!_isCollectiblesEnabled || !_initialized)
            {
	            return;
            }
            
			//Check Collectible Chance
			var collectibleChance = F88Client.Instance.CollectibleManager.GetCollectibleChance();
			// The roll is uniform between 0 and the set's potential count and must not exceed the
			// chance. For example, a chance of 0.5 with 2 potentials gives a roll in [0,2] that
			// passes about a quarter of the time.
			var collectibleInSet = collectableSlotInfo.GetPotentialCollectablesForSet(info.iSetID);
			var collectibleRolled = Random.Range(0.0f, collectibleInSet);

			if (collectibleRolled > collectibleChance && !_getMaxCollectibles)
			{
				return;
			}

			// Links both ways, so the symbol draws the renderable and the renderable knows its
			// symbol.
			var collectableRenderable = GetRenderable();
			info.slotRenderable = collectableRenderable;
			collectableRenderable.symbolInfo = info;
			_symbolsWithCollectibles.Add(info);
		}

		public override void OnSymbolDeSpawn( SymbolInfo info )
		{
            if (!_isCollectiblesEnabled || !_initialized)
            {
                return;
            }

            // Skips symbols without a collectible, and those already returned on landing, so no
            // renderable is pushed twice.
            if (!_symbolsWithCollectibles.Contains(info))
            {
	            return;
            }

			var renderable = info.slotRenderable as F88PhantomCollectibleSprite;
			_renderablePool.Push(renderable);
			renderable.gameObject.SetActive(false);
			_symbolsWithCollectibles.Remove(info);
		}

		public override void OnReelStateChanged( ReelStates iReelState, SymbolInfo[] visableSymbols )
		{
			if (!_isCollectiblesEnabled)
			{
				return;
			}
			
			if (iReelState != ReelStates.BOUNCING) // the reel lands: its final symbols show
			{
				return;
			}

			// Each visible symbol that carries a renderable is converted here, while the rest are
			// skipped.
			foreach (var info in visableSymbols)
			{
				var renderable = info.slotRenderable as F88PhantomCollectibleSprite;

				if (renderable == null)
				{
					continue;
				}

				// When the UI pool is empty, one is created asynchronously and placed in the
				// callback, which captures this renderable. Otherwise SetCollectibleInUICanvas
				// pops one, topping up the pool first.
				if (_collectablePool.Count >= 1)
				{
					SetCollectibleInUICanvas(renderable);
				}
				else
				{
					F88Client.Instance.CreateAsset(_collectablePrefab.name, (obj, index) => SetupExtraCollectibleObject(obj, index, renderable), OnAssetCreationFailed);
				}

				// Detaches and pools the renderable now, so a later despawn of the same symbol
				// finds nothing to return.
				_symbolsWithCollectibles.Remove(info);
				info.ClearRenderable();
				_renderablePool.Push(renderable);
				renderable.gameObject.SetActive(false);
            
				// Adds one per converted renderable, whether or not UI placement succeeds.
				F88Client.Instance.CollectibleManager.AddCollectibles(1);
			}
		}
		
		public override void OnSlotDestroy()
		{
			// Cleared first so pending async creation callbacks drop their objects instead of
			// pushing into pools that are about to be nulled.
			_initialized = false;

			if (!_isCollectiblesEnabled)
			{
				return;
			}
			
			// The null fallback covers a destroy that happens before setup finished.
			var pooledCollectibles = _totalCollectibles ?? Enumerable.Empty<F88UICollectibleSprite>();
			foreach (var collectible in pooledCollectibles)
			{
				if (collectible != null)
				{
					Destroy(collectible.gameObject);
				}
			}

			var pooledRenderables = _totalRenderables ?? Enumerable.Empty<GameObject>();
			foreach (var renderable in pooledRenderables)
			{
				if (renderable != null)
				{
					Destroy(renderable);
				}
			}
			
			// After nulling, collectibles only work again after a fresh SetupSlotCollectible.
			_renderablePool = null;
			_collectablePool = null;
			_symbolsWithCollectibles = null;
			_totalRenderables = null;
			_totalCollectibles = null;
		}

        /// <summary>
        /// Tops up before popping, so Pop never meets an empty stack.
        /// </summary>
        private F88UICollectibleSprite GetCollectible()
        {
	        CheckForMissingPooledCollectableObjectsAndCreateMoreIfMissing();
	        return _collectablePool.Pop();
        }

        /// <summary>
        /// Pooled renderables are kept inactive and are activated on the way out.
        /// </summary>
        private F88PhantomCollectibleSprite GetRenderable()
        {
	        CheckForMissingPooledRenderableObjectsAndCreateMoreIfMissing();
	        var renderable = _renderablePool.Pop();
            renderable.gameObject.SetActive(true);
            
	        return renderable;
        }
        
        private void CreateCollectableObjectPool()
        {
	        for (var i = 0; i < NumberOfPooledObjects; i++)
	        {
		        var collectible = Instantiate(_collectablePrefab);
		        _collectablePool.Push(collectible);
		        _totalCollectibles.Add(collectible);
	        }
        }

        /// <summary>
        /// Refills in a batch; for example, with 4 left, 5 more are made, leaving 9.
        /// </summary>
        private void CheckForMissingPooledCollectableObjectsAndCreateMoreIfMissing()
        {
	        if (_collectablePool.Count < COLLECTIBLE_MIN_POOL_THRESHOLD)
	        {
		        for (var i = 0; i < COLLECTIBLE_MIN_POOL_THRESHOLD; i++)
		        {
					var collectible = Instantiate(_collectablePrefab);
					_collectablePool.Push(collectible);
					_totalCollectibles.Add(collectible);
		        }
	        }
        }
        
        private void CreateRenderableObjectPool()
        {
	        for (var i = 0; i < NumberOfPooledObjects; i++)
	        {
		        var renderable = Instantiate(_renderablePrefab);
		        _renderablePool.Push(renderable);
				_totalRenderables.Add(renderable.gameObject);
		        renderable.gameObject.SetActive(false);
	        }
        }

        /// <summary>
        /// Renderables grow one at a time, and only when the pool is empty.
        /// </summary>
        private void CheckForMissingPooledRenderableObjectsAndCreateMoreIfMissing()
        {
	        if (_renderablePool.Count < 1)
	        {
		        var renderable = Instantiate(_renderablePrefab);
		        _renderablePool.Push(renderable);
				_totalRenderables.Add(renderable.gameObject);
		        renderable.gameObject.SetActive(false);
	        }
        }

        /// <summary>
        /// Callback for the async CreateAsset batch; together with the direct instantiation in
        /// SetupSlotCollectible, each pool can end up holding up to twice NumberOfPooledObjects.
        /// </summary>
        private void SetupRenderableObject(GameObject obj, int index)
        {
	        if (!_initialized)
	        {
		        return;
	        }
	        
	        var renderable = obj.GetComponent<F88PhantomCollectibleSprite>();
            _renderablePool.Push(renderable);
            _totalRenderables.Add(renderable.gameObject);
            renderable.gameObject.SetActive(false);
        }

        /// <summary>
        /// Used when the UI pool was empty at landing: it pools the new object, then places one
        /// from the pool.
        /// </summary>
        private void SetupExtraCollectibleObject(GameObject obj, int index, F88PhantomCollectibleSprite renderable)
        {
	        if (!_initialized)
	        {
		        return;
	        }
	        
            SetupCollectibleObject(obj, index);
            SetCollectibleInUICanvas(renderable);
        }

        private void SetupCollectibleObject(GameObject obj, int index)
        {
	        if (!_initialized)
	        {
		        return;
	        }
	        
	        var collectible = obj.GetComponent<F88UICollectibleSprite>();
            _collectablePool.Push(collectible);
            _totalCollectibles.Add(collectible);
            collectible.gameObject.SetActive(false);
        }

		/// <summary>
		/// Converts the screen point through the UI camera and forces z to 0, so the collectible
		/// sits on the UI plane.
		/// </summary>
		private Vector3 ConvertToUIPosition(Vector3 slotScreenPos)
		{
			Vector3 pos = _uiCamera.ScreenToWorldPoint(slotScreenPos);
			pos.x += _collectibleOffset.x ;
			pos.y += _collectibleOffset.y ;
			pos.z = 0f;
			return pos;
		}

		private void InitializeCollectableDictionary()
		{
			// Returns without loading when there is no sub-manager, which leaves _initialized
			// false and collectibles inactive.
			var lobbySubManager = F88Client.Instance.CollectibleManager.SubManager;
			if (lobbySubManager == null)
			{
				return;
			}

			if (_collectableManagerHolderDictionary == null)
			{
				_collectableManagerHolderDictionary = new Dictionary<int, F88CollectableManagerHolder>();
			}
			
			_collectableManagerHolderDictionary.Clear();

			//Setup dictionary based on current gameID
			var currentGameID = F88Client.Instance.CollectibleManager.GetCurrentGameCollectibleID();
			var currentGameKey = string.Format(SLOT_COLLECTIBLES_FORMAT, currentGameID);

			// A game with no such asset in the manifest never initializes collectibles.
			if (F88Client.Instance.Assets.Manifest.HasClientAsset(currentGameKey))
			{
				F88Client.Instance.LoadAsset(currentGameKey, SetupSlotCollectible, OnSetupSlotCollectibleError);
			}
		}

		private void SetupSlotCollectible( SGAssetManifestScriptableObject obj )
		{
			// Without a CollectibleDespawn-tagged object, this returns before any pool is built.
			var collectibleDespawnObject = GameObject.FindWithTag("CollectibleDespawn");
			if (collectibleDespawnObject == null)
			{
				return;
			}

			_collectibleDespawn = collectibleDespawnObject.transform;
			
			var gameCollectibleId = F88Client.Instance.CollectibleManager.CurrentGameID;
			var collectibleManagerHolder = (F88CollectableManagerHolder)obj.Asset.Asset;

			// Only the first holder loaded for a game id is kept.
			if (!_collectableManagerHolderDictionary.ContainsKey(gameCollectibleId))
			{
				_collectableManagerHolderDictionary.Add(gameCollectibleId, collectibleManagerHolder);
			}

			_renderablePrefab = collectibleManagerHolder.RenderablePrefab;
			_collectablePrefab = collectibleManagerHolder.CollectablePrefab;
			_collectibleOffset = collectibleManagerHolder.CollectibleOffset;
            
			_renderablePool = new Stack<F88PhantomCollectibleSprite>();
			_collectablePool = new Stack<F88UICollectibleSprite>();
            
			_symbolsWithCollectibles = new List<SymbolInfo>();
			_totalRenderables = new List<GameObject>();
			_totalCollectibles = new List<F88UICollectibleSprite>();
            
			// The camera is found through the MainCamera tag and is used by ConvertToUIPosition.
			_uiCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
			
			F88Client.Instance.CreateAsset(_renderablePrefab.name, NumberOfPooledObjects, SetupRenderableObject, OnAssetCreationFailed);
			F88Client.Instance.CreateAsset(_collectablePrefab.name, NumberOfPooledObjects, SetupCollectibleObject, OnAssetCreationFailed);

			CreateRenderableObjectPool();
			CreateCollectableObjectPool();

			// Set last so the hooks only ever see fully built pools.
			_initialized = true;
		}
		
		private void OnSetupSlotCollectibleError(System.Exception arg)
		{
			var message = string.Format("Error loading slot asset {0}", arg.Message);
			F88Client.Instance.Crittercism.CallLeaveBreadcrumb(message, eActionSourceType.Service);
		}
		
		private void OnAssetCreationFailed(System.Exception e)
		{
			F88Client.Instance.Crittercism.CallLogHandledException(e);
			
			var message = string.Format("SlotCollectables Manager, OnAssetCreationFailed, errorCode = {0}, message: {1}", 22, e.Message);
			var f88Exception = new System.Exception(message);
			F88LoggingUtil.DebugLog("F88SlotCollectablesManager", "OnAssetCreationFailed", string.Format("Error_creating_renderable_{0}", 22), f88Exception);			
		}

		/// <summary>
		/// Pops a UI collectible and places it under the despawn parent at the renderable's last
		/// drawn screen position, scaled by the multiplier. The !collectible test uses Unity's
		/// object truth check, which is false for null or destroyed objects.
		/// </summary>
		private void SetCollectibleInUICanvas(F88PhantomCollectibleSprite renderable)
		{
			var collectible = GetCollectible();
			
			if (!collectible)
			{
				F88Client.Instance.Crittercism.CallLeaveBreadcrumb(COLLECTIBLE_POOL_ERROR, eActionSourceType.Service);
				return;
			}

			if (_collectibleDespawn == null)
			{
				F88Client.Instance.Crittercism.CallLeaveBreadcrumb(COLLECTIBLE_DESPAWN_ERROR, eActionSourceType.Service);
				return;
			}
			
			//Setup Collectible
			collectible.gameObject.SetActive(true);
			collectible.transform.SetParent(_collectibleDespawn.transform);
			collectible.transform.position = ConvertToUIPosition(renderable.GetLastDrawnScreenPosition());
			collectible.transform.localScale = Vector3.one * _collectibleSizeMultiplier;
			// Passes the pool so the sprite can push itself back after travelling, and passes the
			// counter it will increment.
			collectible.Setup(_collectablePool, F88Client.Instance.CollectibleManager.SlotCollectibleCounter);
		}
	}
}
