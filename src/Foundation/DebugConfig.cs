using UnityEngine;
using UnityEngine.SceneManagement;

namespace RENNOTIA.Foundation
{
	public static class DebugConfig
	{
		// IMPORTANT: This might need to be updated when moving/adding new modules with new WIN_IDs
		public const int INVALID_SYMBOL			        = -1;

		/// <summary>
		/// Window ids must stay unique across the debug windows.
		/// </summary>
		public const int WIN_ID_DEBUG_MAIN				= 42;
		public const int WIN_ID_DEBUG_PAY_TESTS			= 43;
		public const int WIN_ID_DEBUG_OUTPUT			= 44;
		public const int WIN_ID_DEBUG_PAYLINE_TESTS		= 45;
	}
}
