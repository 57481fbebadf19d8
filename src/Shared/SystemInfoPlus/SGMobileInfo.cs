/*
 * Reports device details, mixing Unity Screen and SystemInfo values with lookups through
 * SGAndroidUtils. Carrier name, processor frequency and advertising ID are kept in fields after
 * their first successful read, while the other properties query on every access. On Kindle devices
 * the advertising ID is read directly. Elsewhere it is requested asynchronously, so the first read
 * can return null and the callback fills both ad fields later.
 */
using UnityEngine;
using RENNOTIA.Shared.SystemInfoPlus.Utils;

namespace RENNOTIA.Shared.SystemInfoPlus
{
    public class SGMobileInfo
    {
        private bool _limitAdTracking;
        private int _processorFrequency;
        private string _advertiserId;
        private string _deviceCarrier;

        public SGMobileInfo()
        { }

        public float ScreenDPI
        {
            get
            {
                return Screen.dpi;
            }
        }

        public string DeviceName
        {
            get
            {
                return SGAndroidUtils.Instance.DeviceName;
            }
        }

        public string DeviceProcessor
        {
            get
            {
                return SystemInfo.processorType;
            }
        }

        public int ProcessorCount
        {
            get
            {
                return SystemInfo.processorCount;
            }
        }

        public string DeviceCarrier
        {
            get
            {
                // Only a non-null result is kept; if the lookup returns null, every read queries
                // again.
                if (_deviceCarrier == null)
                {
                    _deviceCarrier = SGAndroidUtils.Instance.CarrierName;
                }
                return _deviceCarrier;
            }
        }

        public string DeviceManufacturer
        {
            get
            {
                return SGAndroidUtils.Instance.Manufacturer;
            }
        }

        public int ProcessorFrequency
        {
            get
            {
                // 0 means not yet read; a device that reports 0 is re-queried on every read.
                if (_processorFrequency == 0)
                {
                    _processorFrequency = SystemInfo.processorFrequency;
                }
                return _processorFrequency;
            }
        }

        public string ProcessorFrequencyString
        {
            get
            {
                // Values above 1023 MHz are divided by 1024, so 2400 gives "2.34 GHz" and 800
                // gives "800.00 MHz".
                return ((ProcessorFrequency > 1023) ? string.Format("{0:n2} GHz", (ProcessorFrequency / 1024.0)).ToString() : string.Format("{0:n2} MHz", ProcessorFrequency).ToString());
            }
        }

        public string MobileType
        {
            get
            {
                return SGAndroidUtils.Instance.MobileType;
            }
        }

        public bool Jailbroken
        {
            get
            {
                return Application.sandboxType == ApplicationSandboxType.SandboxBroken;
            }
        }

        public string AdvertiserId
        {
            get
            {
                // Until the async callback delivers an ID, each read starts another request.
                if (_advertiserId == null)
                    GetDeviceAdvertisingIdentifier();
                return _advertiserId;
            }
        }

        public bool LimitAdTracking  //true if we are not allowed to track ads
        {
            get
            {
                // Reads false until the advertising ID lookup has answered.
                if (_advertiserId == null)
                    GetDeviceAdvertisingIdentifier();
                return _limitAdTracking;
            }
        }

        public string Platform
        {
            get
            {
                return SGAndroidUtils.Instance.Platform;
            }
        }

        private void GetDeviceAdvertisingIdentifier()
        {
            if (SGAndroidUtils.Instance.IsKindle)
            {
                _advertiserId = SGAndroidUtils.Instance.AmazonAdvertiserId;
                _limitAdTracking = SGAndroidUtils.Instance.AmazonLimitAdTracking;
            }
            else
            {
                Application.RequestAdvertisingIdentifierAsync(
                    (string advertisingId, bool trackingEnabled, string error) =>
                    {
                        _advertiserId = advertisingId;
                        // Unity reports whether tracking is enabled, so the value is inverted to
                        // mean limited.
                        _limitAdTracking = !trackingEnabled;
                    }
                );
            }
        }
    }
}
