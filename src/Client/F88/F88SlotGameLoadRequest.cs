/*
 * Extends the slot-load request with a LoadOrigin string that is set once in the constructor and
 * can only be changed by subclasses; every other value goes straight to the base constructor.
 */
using RENNOTIA.Client;
using UnityEngine;
using RENNOTIA.Client.F88;
using RENNOTIA.Client.F88.Serialization;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.F88
{
    public class F88SlotGameLoadRequest : SGSlotGameLoadRequestObject
    {
        public F88SlotGameLoadRequest(string loadOrigin, int id, long credits, long defaultBet, long[] betAmounts) : base(id, credits, defaultBet, betAmounts, false)
        {
            this.LoadOrigin = loadOrigin;
        }
        
        public string LoadOrigin { get; protected set; }
    }
}
