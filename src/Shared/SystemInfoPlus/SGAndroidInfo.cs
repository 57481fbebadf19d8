/*
 * Exposes the Android ID and battery-saver state by reading them from SGAndroidUtils.Instance on
 * every access, caching nothing.
 */
using UnityEngine;
using RENNOTIA.Shared.SystemInfoPlus.Utils;

namespace RENNOTIA.Shared.SystemInfoPlus
{
	public class SGAndroidInfo
	{
		public SGAndroidInfo ()
        { }

        public string AndroidID
        {
            get {
                return SGAndroidUtils.Instance.AndroidID;
            }
        }

        public bool BatterySaverOn
        {
            get
            {
                return SGAndroidUtils.Instance.BatterySaverOn;
            }
        }
    }
}
