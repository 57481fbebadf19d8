namespace RENNOTIA.Foundation.Slot
{
	public class HydraPaylineRendererEnums
	{
		/// <summary>
		/// Values 0 to 3 are corners and 4 to 7 are edges; the renderer relies on that order and on
		/// the count 8.
		/// </summary>
		public const int HL_CORNER_NW = 0;
		public const int HL_CORNER_NE = 1;
		public const int HL_CORNER_SE = 2;
		public const int HL_CORNER_SW = 3;
		public const int HL_LINE_N = 4;
		public const int HL_LINE_E = 5;
		public const int HL_LINE_S = 6;
		public const int HL_LINE_W = 7;
		public const int HL_SEGMENT_COUNT = 8;
	}
}
