/*
 * Read-only bet and win of one spin, as longs, passed with SpinSubmittedEvent.
 */
using RENNOTIA.Client.SGTeak;
using RENNOTIA.Services;
using RENNOTIA.Client.F88;
using RENNOTIA.Foundation;
using UnityEngine;
using RENNOTIA.Client.F88.Slot;

namespace RENNOTIA.Client.F88
{
    public interface IF88SpinInfo
    {
        long SpinBet { get; }
        long SpinWin { get; }
    }
}
