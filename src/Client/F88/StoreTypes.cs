/*
 * Store types and transaction states. F88StoreManager parses store type strings such as buy_coins
 * into StoreTypes and keys its timers by the member names; Invalid is -1.
 */
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Services;
using SimpleJSON;
using UnityEngine;
using Boomlagoon.JSON;
using RENNOTIA.Client.F88;
using RENNOTIA.Client.Model;
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.F88
{
    public enum StoreTypes
    {
        Invalid = -1,
        buy_coins,
        out_of_coins,
        first_time_buyers,
        special_offer
    }

    public enum TransactionStates
    {
        Begin,
        End,
        Fail
    }
}
