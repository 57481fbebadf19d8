/*
 * Holds the numeric codes for win-stack payline types and mini-reel text frames. The frame codes
 * are not in declaration order: LINES is 1 and SCATTER is 2.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public class HydraWinstackEnums
	{
		public const int WINSTACK_PAYLINE_TYPE_NORMAL = 0;
		public const int WINSTACK_PAYLINE_TYPE_SCATTER = 1;
		public const int WINSTACK_PAYLINE_TYPE_TRIGGER = 2;
		public const int WINSTACK_PAYLINE_TYPE_ANYWAY = 3;
		public const int WINSTACK_MINIREELTEXT_FRAME_BONUS = 0;
		public const int WINSTACK_MINIREELTEXT_FRAME_SCATTER = 2;
		public const int WINSTACK_MINIREELTEXT_FRAME_LINES = 1;
	}
}
