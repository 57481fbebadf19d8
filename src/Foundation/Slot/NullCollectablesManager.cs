/*
 * An SGCollectablesManager whose callbacks all do nothing. SGCollectablesManager.CreateNull builds
 * it, and SGSlotCollectablesManager destroys it when it is replaced.
 */
namespace RENNOTIA.Foundation.Slot
{
	public sealed class NullCollectablesManager : SGCollectablesManager
	{
		public override void Init()
		{
		}
		
		public override void OnSymbolSpawn(SymbolInfo info)
		{
		}
		
		public override void OnSymbolDeSpawn(SymbolInfo info)
		{
		}
		
		public override void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols)
		{
		}
		
		public override void OnSlotDestroy()
		{
		}
	}
}
