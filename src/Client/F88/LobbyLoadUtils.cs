/*
 * Static helpers that build arrays of asset load request items for a lobby: the lobby view,
 * neighbouring world gates, slot gates with their mantles and collectible assets, slot asset maps,
 * and a sub-manager. Gate items carry load callbacks that find a tagged parent object, rename and
 * reparent the gate, and pass its view controller to the caller. Mantle items pass the loaded
 * manifest object to the caller along with the slot ID. Slot lists, availability and asset
 * presence are read from the client when the lists are built, not when the items load.
 */
using System.Collections.Generic;
using RENNOTIA.Client.F88.Controllers;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
	public class LobbyLoadUtils
	{
		private const string FORMAT_LOBBY_GATE = "LobbyGate_{0}";
		
		/// <summary>
		/// For a non-phased lobby, PhaseFormat is used directly as the asset name. For a phased
		/// lobby, it is formatted with the level, after an optional remap; for example, a format
		/// "X_{0}" with level 2 gives "X_2".
		/// </summary>
		public static ISGAssetServiceLoadRequestItem GetLobbyViewControllerRequestItem (IF88Client client, LobbyDefinitions.LobbyAssetData assetData, int lobbyLevel)
		{
			if (!assetData.IsPhased)
			{
				return new SGAssetServiceLoadRequest.Item (assetData.PhaseFormat, true, 1, true, null);
			}
			
			if (assetData.TransitionMapping != null)
			{
				lobbyLevel = GetLobbyPhaseByMapping(client, lobbyLevel, assetData.TransitionMapping);
			}

			return new SGAssetServiceLoadRequest.Item (string.Format (assetData.PhaseFormat, lobbyLevel), true, 1, true, null);
		}
		
		public static ISGAssetServiceLoadRequestItem[] GetLobbyWorldGatesItems (int lobbyID)
		{
			List<SGAssetServiceLoadRequest.Item> items = new List<SGAssetServiceLoadRequest.Item>();
			
			// The next gate is checked against the manifest, but the previous gate is not. For
			// example, lobbyID 3 gives "LobbyGate_4" (only if present in the manifest) and
			// "LobbyGate_2". lobbyID 1 gives only "LobbyGate_2", and only if it is present.
			string worldGateAsset = F88Extensions.Formato(FORMAT_LOBBY_GATE, lobbyID + 1);
			SGAsset asset = F88Client.Instance.Assets.Manifest.GetClientAsset(worldGateAsset);
			if (asset != null)
			{
				items.Add ( new SGAssetServiceLoadRequest.Item (worldGateAsset, true,
																false, null) );
			}
			
			if (lobbyID > 1)
			{
				worldGateAsset = F88Extensions.Formato(FORMAT_LOBBY_GATE, lobbyID - 1);
				items.Add ( new SGAssetServiceLoadRequest.Item (worldGateAsset, true,
																false, null) );
			}

			return items.ToArray ();
		}

		/// <summary>
		/// Levels outside the map are returned unchanged. For an in-range level, the lobby manager
		/// picks the transition index or the normal index. For example, level 1 with a map of
		/// length 3 returns an index from transitionMap[1].
		/// </summary>
		private static int GetLobbyPhaseByMapping (IF88Client client, int lobbyLevel, LobbyDefinitions.LobbyAssetData.LobbyDataMapping[] transitionMap)
		{
			if (lobbyLevel < 0 || lobbyLevel >= transitionMap.Length)
			{
				return lobbyLevel;
			}
			return client.LobbyManager.ShouldLoadPhaseTransition () ? transitionMap [lobbyLevel].LobbyTransitionIndex : transitionMap [lobbyLevel].LobbyNormalIndex;
		}
		
		public static ISGAssetServiceLoadRequestItem[] GetSlotGatesRequestItems (IF88Client client, UnityAction<int, ISlotGateViewController> onSetupSlotCallback, UnityAction<int, SGAssetManifestScriptableObject> onSlotMantleLoaded)
		{
			List<SGAssetServiceLoadRequest.Item> extraAsset = new List<SGAssetServiceLoadRequest.Item>();
			// Items are added in this order: hidden-slot items, one gate per listed slot, mantles
			// for available slots, then collectible assets.
			extraAsset.AddRange(GetHiddenSlotItems(client, onSetupSlotCallback, onSlotMantleLoaded));
			
			int slotParentIndex = 0;
			foreach (F88SlotData slotData in client.LobbyManager.CurrentSlotDataList) 
			{
				// Each listed slot takes the next tag as it is listed, so gates receive tags Slot0,
				// Slot1, ... in list order whatever order their setup callbacks run in.
				string slotParentTag = string.Format("Slot{0}", slotParentIndex++);
				extraAsset.Add (new SGAssetServiceLoadRequest.Item ("GenericSlotGate", true, 1, true, 
				                                                    (GameObject instance, int index) => 
				                                                    SetupSlotGate(instance, slotData.ID, slotParentTag, onSetupSlotCallback)));
			}
			
			foreach (F88SlotData slotData in client.LobbyManager.CurrentSlotDataList) 
			{			
				if(!client.Slots.IsSlotAvailable(slotData.ID))
				{
					continue;				
				}
				string slotGateMantle = string.Format("SlotGateMantle_{0}", slotData.ID);
				// Regular mantles are requested without a manifest check; the hidden-slot mantle
				// in GetHiddenSlotItems does have one.
				var mantleItem = new SGAssetServiceLoadRequest.Item(slotGateMantle, true, true, (SGAssetManifestScriptableObject obj) => 
				    SetupSlotMantle(obj, slotData.ID, onSlotMantleLoaded));
				extraAsset.Add (mantleItem);
			}

			foreach (F88SlotData slotData in client.LobbyManager.CurrentSlotDataList) 
			{
				F88CollectibleManager.CManagerCollectibleGameData collectibleData = client.CollectibleManager.GetCollectibleData(slotData.ID);
				
				string collectibleHolder = F88Extensions.Formato("CollectibleHolder_{0}", collectibleData.CollectibleID);
				extraAsset.Add(new SGAssetServiceLoadRequest.Item(collectibleHolder, true, 0, false, null));
				
				string collectibleDoneEffect = F88Extensions.Formato("CollectibleDoneEffect_{0}", collectibleData.CollectibleID);
				if(client.Assets.Manifest.HasClientAsset(collectibleDoneEffect))
				{
					extraAsset.Add(new SGAssetServiceLoadRequest.Item(collectibleDoneEffect, true, 0, false, null));
				}
				
				// This check runs once per listed slot, so the shared effect can appear in the
				// list several times.
				string tabEffect = "CollectibleShowOffEffect";
				if(client.Assets.Manifest.HasClientAsset(tabEffect))
				{
					extraAsset.Add(new SGAssetServiceLoadRequest.Item(tabEffect, true, 0, false, null));
				}
			}
			
			return extraAsset.ToArray ();
		}
		
		/// <summary>
		/// The hidden slot's asset map needs only Open status here. Listed slots also need MinRank
		/// at or below the player's level; for example, MinRank 10 at level 9 is skipped.
		/// </summary>
		public static ISGAssetServiceLoadRequestItem[] GetSlotGamesLoadingAssets(IF88Client client)
		{
			List<SGAssetServiceLoadRequest.Item> extraAsset = new List<SGAssetServiceLoadRequest.Item>();
			
			var hiddenSlotData = client.LobbyManager.HiddenSlotData;
			if (hiddenSlotData.Status == SlotStatus.Open) {
				extraAsset.Add(new SGAssetServiceLoadRequest.Item("AssetMap_" + hiddenSlotData.ID, true, 0, false, null));
			}
			
			foreach (F88SlotData slotData in client.LobbyManager.CurrentSlotDataList) 
			{
				if (slotData.Status == SlotStatus.Open && slotData.MinRank <= client.F88Player.Level.Value)
				{
					extraAsset.Add(new SGAssetServiceLoadRequest.Item("AssetMap_" + slotData.ID, true, 0, false, null));
				}
			}
			
			return extraAsset.ToArray();
		}
		
		private static void SetupSlotMantle(SGAssetManifestScriptableObject obj, int slotID, UnityAction<int, SGAssetManifestScriptableObject> onLoadedCallback)
		{
			if (onLoadedCallback != null) {
				onLoadedCallback(slotID, obj);
			}
		}
		
		private static IEnumerable<SGAssetServiceLoadRequest.Item> GetHiddenSlotItems (IF88Client client, UnityAction<int, ISlotGateViewController> onSetupSlotCallback, UnityAction<int, SGAssetManifestScriptableObject> onSlotMantleLoaded)
		{
			List<SGAssetServiceLoadRequest.Item> toInstanciate = new List<SGAssetServiceLoadRequest.Item>();
			
			F88HiddenSlotData slotData = client.LobbyManager.HiddenSlotData;
			// The hidden gate item is always added, with the parent tag "HiddenSlot". The mantle
			// is added only if the slot is not Invisible and its asset exists. The asset map is
			// added only if the slot is Open and available.
			toInstanciate.Add (new SGAssetServiceLoadRequest.Item ("GenericHiddenSlotGate", true, 
			                                                       1, true, (instance, index) => SetupSlotGate(instance, slotData.ID, "HiddenSlot", onSetupSlotCallback)));
			
			if (slotData.Status != SlotStatus.Invisible && client.Assets.Manifest.HasClientAsset(string.Format("SlotGateMantle_{0}", slotData.ID)))
			{
				string slotGateMantle = string.Format("SlotGateMantle_{0}", slotData.ID);
				var mantleItem = new SGAssetServiceLoadRequest.Item(slotGateMantle, true, true, (SGAssetManifestScriptableObject obj) => 
				                                                    SetupSlotMantle(obj, slotData.ID, onSlotMantleLoaded));
				toInstanciate.Add (mantleItem);
			}
			
			if(slotData.Status == SlotStatus.Open && F88Client.Instance.Slots.IsSlotAvailable(slotData.ID))
			{
				toInstanciate.Add (new SGAssetServiceLoadRequest.Item("AssetMap_" + slotData.ID, true, 0, false, null));
			}
			
			return toInstanciate;
		}
		
		/// <summary>
		/// If no object carries parentTag, the gate is left unnamed and unparented, and the
		/// caller's callback is not invoked.
		/// </summary>
		private static void SetupSlotGate(GameObject slotGate, int slotID, string parentTag, UnityAction<int, ISlotGateViewController> onSetupSlotCallback = null)
		{
			var slotParent = GameObject.FindWithTag (parentTag);
			if (slotParent == null) 
			{
				return;
			}
			
			slotGate.name = F88Extensions.Formato ("Slot_{0}", slotID);
			
			slotGate.transform.SetParent(slotParent.transform);
			slotGate.transform.SetPosition(slotParent.transform);
			slotGate.transform.localScale = Vector3.one;
			
			if (onSetupSlotCallback != null) 
			{
				var viewController = slotGate.GetComponent<ISlotGateViewController> ();
				onSetupSlotCallback.DynamicInvoke (slotID, viewController);
			}
		}
		
		/// <summary>
		/// Returns false with a null item when the current sub-manager's GameObject already has the
		/// requested asset name, so nothing needs loading. Otherwise it returns true with a new
		/// load item.
		/// </summary>
		public static bool GetSubManagerRequestItem (IF88Client client, LobbyDefinitions.LobbyAssetData assetData, out ISGAssetServiceLoadRequestItem loadItem) {
			var subManager = client.CollectibleManager.SubManager;
			if (subManager != null && subManager.gameObject.name == assetData.SubManagerAssetName)
			{
				loadItem = null;
				return false;
			}
			
			loadItem = new SGAssetServiceLoadRequest.Item(assetData.SubManagerAssetName, true, 1, true, null);
			return true;
		}
	}
}
