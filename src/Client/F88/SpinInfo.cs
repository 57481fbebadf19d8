/*
 * Holds a single spin's bet and its win as plain settable longs, implementing IF88SpinInfo.
 */
using Newtonsoft.Json;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Server;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
	public class SpinInfo : IF88SpinInfo
	{
	    public long SpinBet
	    {
	        get;
	        set;
	    }

	    public long SpinWin
	    {
	        get;
	        set;
	    }
	}
}
