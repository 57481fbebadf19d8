namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A tile of a board game bonus: its id and the point an avatar walks to, and whether an
	/// avatar is on it.
	/// </summary>
	public class BoardTile : IBoardTile
	{
		private readonly int m_iTileID;
		private readonly PhantomPoint m_WayPoint;
		private bool m_bAvatarOnTile;

		public BoardTile(int tileID, PhantomPoint wayPoint)
		{
			m_iTileID = tileID;
			m_WayPoint = wayPoint;
		}

		public int tileID { get { return m_iTileID; } }

		public bool AvatarOnTile { get { return m_bAvatarOnTile; } }

		public PhantomPoint GetAvatarWayPoint()
		{
			return m_WayPoint;
		}

		public void DoAvatarEnter()
		{
			m_bAvatarOnTile = true;
		}

		public void DoAvatarExit()
		{
			m_bAvatarOnTile = false;
		}

		public void DoAvatarLand()
		{
			m_bAvatarOnTile = true;
		}
	}
}
