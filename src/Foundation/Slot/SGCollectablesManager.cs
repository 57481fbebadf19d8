using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Base for pluggable collectables behaviour, made as a ScriptableObject so it can be created
	/// with CreateInstance.
	/// </summary>
	public abstract class SGCollectablesManager : ScriptableObject, ISGCollectablesManager
	{
		private ICollectablesSlotInfo m_collectableSlotInfo;

		protected SGCollectablesManager () { }	//	Prevent Direct Init.

		//
		//	Static Method to create null object.
		//
		public static SGCollectablesManager CreateNull()
		{
			// ScriptableObjects must be made through CreateInstance, not new.
			NullCollectablesManager p = ScriptableObject.CreateInstance<NullCollectablesManager>();
			p.name = "NullCollectablesManager";
			return p;
		}

		//	Collectables Slot Info (Keeps track of the number of
		//	potential collectables on the Reel Set) (Must be initialized when slot is ready)
		//	************(ALERT)***********
		//	If you do not initialize the Collectables Slot Info object a null
		//	info object is used instead.
		public ICollectablesSlotInfo collectableSlotInfo
		{
			get
			{
				// Created lazily so callers always get an object, never null.
				if (m_collectableSlotInfo == null )
				{
					m_collectableSlotInfo = new NullCollectablesSlotInfo();
				}
				return m_collectableSlotInfo;
			}
		}


		//	These are events that take on information that belongs to the Reel.
		//	This information is static and does not change during the current Reel Callback State.
		//	OnSymbolSpawn is called before the OnReelStateChanged.
		//	OnSymbolDespawn is called after each state change.

		public void SetCollectablesSlotInfoObject(ICollectablesSlotInfo slotInfo)
		{
			m_collectableSlotInfo = slotInfo;
		}

		public abstract void Init();

		public abstract void OnSymbolSpawn(SymbolInfo info);

		public abstract void OnSymbolDeSpawn(SymbolInfo info);
		
		public abstract void OnReelStateChanged (ReelStates iReelState, SymbolInfo[] visableSymbols);
		
		public abstract void OnSlotDestroy ();
	}
}
