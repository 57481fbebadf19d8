/*
 * Contract for a board tile that gives an avatar a waypoint and is notified when an avatar enters,
 * exits or lands on it.
 */
namespace RENNOTIA.Foundation.Slot
{
  public interface IBoardTile
  {
    int tileID { get; }
    PhantomPoint GetAvatarWayPoint();
    void DoAvatarEnter();
    void DoAvatarExit();
    void DoAvatarLand();
  }
}
