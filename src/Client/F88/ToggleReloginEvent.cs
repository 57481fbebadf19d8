/*
 * Message carrying one enabled flag, fixed at construction because its setter is private.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class ToggleReloginEvent
    {
        public ToggleReloginEvent( bool enabled ) {
            Enabled = enabled;
        }

        public bool Enabled {
            get;
            private set;
        }
    }
}
