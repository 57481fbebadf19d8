namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	//Adds the Lockit cells to the engine
	public class LockitBonusNotificationSubscriber : INotificationSubscriber
	{
		private AddToLockitBonus lockitBonus;
		private SlotEventTypes eventToListenTo;
		
		public LockitBonusNotificationSubscriber(AddToLockitBonus bonus, SlotEventTypes sEvent)
		{
			lockitBonus = bonus;
			eventToListenTo = sEvent; 
		}
		
		public void Subscribe()
		{
			// Subscribe and Unsubscribe must be called in pairs with the same event, or the
			// handler keeps firing.
			SlotEventDispatcher.AddSlotEventListener(eventToListenTo, HandleSpinEnded);
		}
		
		public void Unsubscribe()
		{
			SlotEventDispatcher.RemoveSlotEventListener(eventToListenTo, HandleSpinEnded);
		}
		
		//Notifies the LockitBonus subscriber
		private void HandleSpinEnded(SlotEvent e)
		{
			//call to check for new lockit cells
			lockitBonus.CheckForAndAddNewLockitCells();	
		}
	}
}
