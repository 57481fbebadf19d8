using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	/// <summary>
	/// Reusable sprites of the game, one pool per kind, shared through GetInstance. InitPool fills
	/// the pools from the asset map; a pool that runs dry grows by one object.
	/// </summary>
	public class HotShotRevolutionFireAndIceHDAssetPool
	{
		/// <summary>
		/// The ice wild that locks on a cell during the free games.
		/// </summary>
		public const int LOCKING_WILD = 0;

		/// <summary>
		/// One locked wild per visible cell.
		/// </summary>
		private const int LOCKING_WILD_POOL_SIZE = HotShotRevolutionFireAndIceHDSlotEnums.NUM_REELS * HotShotRevolutionFireAndIceHDSlotEnums.NUM_VISIBLE_ROWS;

		private static HotShotRevolutionFireAndIceHDAssetPool s_Instance;

		private HotShotRevolutionFireAndIceHDAssetMap _assetMap;
		private Dictionary<int, List<HotShotRevolutionFireAndIceHDPoolObject>> _pools = new Dictionary<int, List<HotShotRevolutionFireAndIceHDPoolObject>>();

		public static HotShotRevolutionFireAndIceHDAssetPool GetInstance()
		{
			if (s_Instance == null)
			{
				s_Instance = new HotShotRevolutionFireAndIceHDAssetPool();
			}
			return s_Instance;
		}

		/// <summary>
		/// Drops whatever an earlier game left and builds the pools from this asset map.
		/// </summary>
		public void InitPool(HotShotRevolutionFireAndIceHDAssetMap assetMap)
		{
			_assetMap = assetMap;
			_pools.Clear();
			List<HotShotRevolutionFireAndIceHDPoolObject> lockingWilds = new List<HotShotRevolutionFireAndIceHDPoolObject>();
			for (int i = 0; i < LOCKING_WILD_POOL_SIZE; i++)
			{
				lockingWilds.Add(CreateObject(LOCKING_WILD));
			}
			_pools[LOCKING_WILD] = lockingWilds;
		}

		/// <summary>
		/// Returns a free object of the given kind and marks it taken; its Reset gives it back.
		/// </summary>
		public HotShotRevolutionFireAndIceHDPoolObject GetObjectFromPool(int iType)
		{
			List<HotShotRevolutionFireAndIceHDPoolObject> pool;
			if (!_pools.TryGetValue(iType, out pool))
			{
				pool = new List<HotShotRevolutionFireAndIceHDPoolObject>();
				_pools[iType] = pool;
			}
			HotShotRevolutionFireAndIceHDPoolObject poolObject = null;
			for (int i = 0; i < pool.Count; i++)
			{
				if (pool[i].GetIsAvailable())
				{
					poolObject = pool[i];
					break;
				}
			}
			if (poolObject == null)
			{
				poolObject = CreateObject(iType);
				pool.Add(poolObject);
			}
			poolObject.SetIsAvailable(false);
			return poolObject;
		}

		private HotShotRevolutionFireAndIceHDPoolObject CreateObject(int iType)
		{
			// Only the locking wild is pooled: the ice wild composition, hidden until placed.
			PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap.pAEComp_SYM_Ice_Wild.Clone(), default(PhantomPoint), 0.0f);
			return new HotShotRevolutionFireAndIceHDPoolObject(sprite);
		}
	}
}
