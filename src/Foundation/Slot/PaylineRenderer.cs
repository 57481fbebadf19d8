/*
 * Base renderer for paylines and payboxes; all of its drawing and update methods are empty virtual
 * hooks for subclasses. The constructor runs InitPreAssetVariables and then AddSlotEventListeners,
 * and DeInit runs RemoveSlotEventListeners, so a subclass that registers listeners in one should
 * unregister them in the other. InitPostAssetVariables is never called here, so the owner must
 * call it.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public class PaylineRenderer
	{
		//------------------------------------------------------------------
		public PaylineRenderer()
		{
			// These are virtual calls from the constructor, so a subclass override runs before
			// that subclass's own constructor body.
			InitPreAssetVariables();
			AddSlotEventListeners();
			// This is set after the hooks run, so any value they assign to it is overwritten with
			// false.
			m_freeSpinMode = false;
		}

		//------------------------------------------------------------------
		public virtual void Update() {}

		//------------------------------------------------------------------
		public virtual void Draw() {}

		//------------------------------------------------------------------
		public virtual void DrawPaybox( int reel, int row, long winAmount, PhantomColor color ) {}

		//------------------------------------------------------------------
		public virtual void DrawPayline( int payline, int symbolCount, long winAmount, bool useOffset = false ) {}

		//------------------------------------------------------------------
		public virtual void SetLastPaylineChangedTime()	{}

		//------------------------------------------------------------------
		public virtual void DeInit()
		{
			RemoveSlotEventListeners();
		}

		//------------------------------------------------------------------
		public virtual void InitPreAssetVariables() {}

		//------------------------------------------------------------------
		public virtual void InitPostAssetVariables(){}

		//------------------------------------------------------------------
		public virtual void AddSlotEventListeners(){}

		//------------------------------------------------------------------
		public virtual void RemoveSlotEventListeners(){}


		//------------------------------------------------------------------
		public virtual void RenderPreSymbolsLayer() {}
		
		public bool m_freeSpinMode;
	}
}
