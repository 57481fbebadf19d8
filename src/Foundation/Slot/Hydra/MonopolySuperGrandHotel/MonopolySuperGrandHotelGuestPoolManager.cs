/*
 * Recycles guest objects so that later spawns reuse existing guests and their sprites instead of
 * building new ones. Guests are kept in three stacks indexed by guest type. GetGuest pops one or
 * constructs a new guest, and StoreGuest pushes a guest back onto the stack for its GuestType.
 */
using System;
using System.Collections.Generic;


namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
    public class MonopolySuperGrandHotelGuestPoolManager
    {
        private MonopolySuperGrandHotelAssetMap _assetMap_MSGH;
        private Stack<MonopolySuperGrandHotelGuest>[] _guestObjectPool;

        public MonopolySuperGrandHotelGuestPoolManager(MonopolySuperGrandHotelAssetMap assetmap)
        {
            _assetMap_MSGH = assetmap;

            _guestObjectPool = new Stack<MonopolySuperGrandHotelGuest>[3];
            for (int i = 0; i < _guestObjectPool.Length; i++)
            {
                _guestObjectPool[i] = new Stack<MonopolySuperGrandHotelGuest>();
            }
        }
        
        /// <summary>
        /// A popped guest only gets its destination reset, so its sprite keeps whatever position,
        /// fade and flip it had. iGuestType must be 0–2, otherwise the array index throws
        /// IndexOutOfRangeException.
        /// </summary>
        public MonopolySuperGrandHotelGuest GetGuest(int iGuestType, int iTargetProperty)
        {
            MonopolySuperGrandHotelGuest guestToGrab;
            // Pull a Guest if the pool has some available
            if (_guestObjectPool[iGuestType].Count > 0)
            {
                guestToGrab = _guestObjectPool[iGuestType].Pop();
                guestToGrab.DestinationProperty = iTargetProperty;
            }
                // Otherwise Spawn a New Object
            else
            {
                guestToGrab = new MonopolySuperGrandHotelGuest(iGuestType, iTargetProperty, _assetMap_MSGH);
            }
    
            return guestToGrab;
        }
    
        public void StoreGuest(MonopolySuperGrandHotelGuest guest)
        {
            if (guest != null)
            {
                _guestObjectPool[guest.GuestType].Push(guest);
            }
        }
    
    }
}
