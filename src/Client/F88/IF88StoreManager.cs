/*
 * Store manager contract, implemented by F88StoreManager: open a store by type and origin, check
 * availability, and read store data and timer tokens.
 */
using RENNOTIA.Client.Model;
using RENNOTIA.Foundation;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public interface IF88StoreManager
    {
        bool OpenStore(StoreTypes type, string origin, bool isUpgrade = false, bool isVipPopup = false);
        bool IsStoreAvailable(StoreTypes type, bool includeController = true);
        IF88StoreModel GetStoreData(StoreTypes type);
        string GetTimerTokenByKey(string storeType);
        string GetCurrentTimerTokenString();
	}
}
