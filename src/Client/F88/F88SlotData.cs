/*
 * Slot entry read from JSON by name, id, status and minimum rank, implementing ISlotData.
 */
using Newtonsoft.Json;
using System;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88SlotData : ISlotData
    {
        [JsonProperty("name")]
        public string Name;

        [JsonProperty("id")]
        public int ID { get; set; }

        [JsonProperty("status")]
        public SlotStatus Status { get; set; }

        [JsonProperty("min_rank")]
        public int MinRank;

        /// <summary>
        /// True for Open or Locked status; any other SlotStatus value gives false.
        /// </summary>
        public bool SlotOnTrack()
        {
            return this.Status.Equals(SlotStatus.Open) || this.Status.Equals(SlotStatus.Locked);
        }
    }
}
