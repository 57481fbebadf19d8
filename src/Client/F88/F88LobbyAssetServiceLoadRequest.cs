/*
 * Builds the ordered list of assets the lobby load asks the asset service for. The friend label
 * comes first, then the lobby sub-manager, then the base request's items, then the audio module.
 * The sub-manager and audio module are skipped when their asset name is empty or the lobby objects
 * were already created. Next come the hidden slot, named from the lobby manager's hidden slot ID,
 * and one item for each current slot: that slot's prefab if it is available, otherwise the shared
 * gate base prefab. The sequence is lazy, so lobby and slot state are read when it is enumerated,
 * not when the request is built.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
  public class F88LobbyAssetServiceLoadRequest : SGAssetServiceLoadRequest
  {
    public Item FriendLabel;
    public Item MilestonePopup;
    public Item CollectableDonePopup;
    public Item LobbySubManager; // used to pass manager specific to lobby
    public Item AudioModule;
    public bool DidCreateLobbyObjects = false;

    public IF88Client Client { get { return F88Client.Instance; } }

    public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
    {
      get
      {
        yield return FriendLabel;

        // no need to load already instantiated lobby objects
        if (!string.IsNullOrEmpty(LobbySubManager.AssetName) && !DidCreateLobbyObjects)
        {
          yield return LobbySubManager;
        }

        foreach (var item in base.Items)
        {
          yield return item;
        }

        // no need to load already instantiated lobby objects
        if (!string.IsNullOrEmpty(AudioModule.AssetName) && !DidCreateLobbyObjects)
        {
          yield return AudioModule;
        }

        #region Slots Objects

        #region Hidden Slot

        yield return new Item(
          assetName: "HiddenSlot_" + Client.LobbyManager.HiddenSlotData.ID,
          populateOnLoad: true,
          priority: 1
        );

        #endregion

        // Each listed slot takes the next index as it is listed. Gates are therefore placed in
        // the order they are listed, not the order the loads complete.
        var slotIndex = 0;
        foreach (var slotItem in Client.LobbyManager.CurrentSlotDataList)
        {
          // gateIndex is a fresh copy on each pass, so each callback keeps its own position;
          // capturing slotIndex directly would hand every callback the final count.
          var gateIndex = slotIndex++;
          if (Client.Slots.IsSlotAvailable(slotItem.ID))
          {
            yield return new Item(
              assetName: string.Format("Slot_{0}", slotItem.ID),
              populateOnLoad: true,
              priority: 1,
              instantiate: true,
              onLoadedAction: (instance, index) => PlaceSlotGate(instance, gateIndex)
            );
          }
          else
          {
            yield return new Item(
              assetName: string.Format("Slot_gate_base"),
              populateOnLoad: true,
              priority: 1,
              instantiate: true,
              onLoadedAction: (instance, index) => PlaceSlotGate(instance, gateIndex)
            );
          }
        }

        #endregion
      }
    }

    /// <summary>
    /// Index 2 looks up the object tagged "Slot2". If no such object exists, the method logs an
    /// error and leaves the loaded gate where it was instantiated.
    /// </summary>
    private void PlaceSlotGate(GameObject slotGate, int slotIndex)
    {
      var slot = GameObject.FindWithTag(string.Format("Slot{0}", slotIndex));

      if (slot == null)
      {
        Debug.LogError("Failed to find tagged object '" + string.Format("Slot{0}", slotIndex) + "'!");
        return;
      }

      // SetParent keeps the world position by default, so the gate is then moved onto the slot's
      // position and its local scale is reset to one.
      slotGate.transform.SetParent(slot.transform);
      slotGate.transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y, slot.transform.position.z); // positioned correctly from animations
      slotGate.transform.localScale = new Vector3(1f, 1f, 1f);
    }
  }
}
