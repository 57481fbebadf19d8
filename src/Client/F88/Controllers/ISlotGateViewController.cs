/*
 * Contract for a slot gate view: Initialize with slot data, a texture and an int play callback,
 * then Dispose.
 */
using RENNOTIA.Client.Model;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88.Controllers
{
    public interface ISlotGateViewController
    {
        void Initialize(ISlotData slotID, Texture2D mantle, UnityAction<int> onPlayCallback);
        void Dispose();
    }
}
