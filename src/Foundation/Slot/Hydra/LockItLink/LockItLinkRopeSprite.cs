using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// Rope piece sprite that carries its corner type and the heading used by the clockwise sort.
	/// </summary>
	public class LockItLinkRopeSprite : PhantomSprite
	{
		/// <summary>
		/// Heading values are listed in clockwise order. They stay at -1 until the sort assigns
		/// them.
		/// </summary>
		public const int GOING_TO_RIGHT = 0;
		public const int GOING_TO_BOTTOM = 1;
		public const int GOING_TO_LEFT = 2;
		public const int GOING_TO_TOP = 3;

		/// <summary>
		/// Corner location values match the cornerIndex order used by SetCornerPiece.
		/// </summary>
		public const int TOP_LEFT_CORNER = 0;
		public const int TOP_RIGHT_CORNER = 1;
		public const int BOTTOM_RIGHT_CORNER = 2;
		public const int BOTTOM_LEFT_CORNER = 3;

		private bool bIsCorner;					// Whether or not the long border piece in this sprite is actually a corner
		private bool bIsInnerCorner;				// Whether or not the corner sprite is an inner corner.
		private int iCornerLocation = -1;		// The location of the corner sprite
		private int iDirection = -1;				// The direction a sprite is going to.

		public LockItLinkRopeSprite()
		{

		}

		public bool IsCorner {
			set { bIsCorner = value; }
			get { return bIsCorner; }
		}

		public bool IsInnerCorner {
			set { bIsInnerCorner = value; }
			get { return bIsInnerCorner; }
		}

		public int CornerLocation {
			set { iCornerLocation = value; }
			get { return iCornerLocation; }
		}

		public int Direction {
			set { iDirection = value; }
			get { return iDirection; }
		}
	}
}
