/*
 * Calls to Assert exist only in UNITY_EDITOR builds, and its body checks nothing.
 */
using System.Diagnostics;

namespace RENNOTIA.Foundation {
	public static class PhantomDebug {
        [Conditional("UNITY_EDITOR")]
		public static void Assert( bool comparison, string message ) {
		}
	}
}
