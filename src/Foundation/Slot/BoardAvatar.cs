/*
 * Callback types and the contract for an avatar that moves between board tiles; its state is an
 * int taken from the BoardAvatarEnums constants.
 */
namespace RENNOTIA.Foundation.Slot
{
  public delegate void OnArriveDelegate(IBoardTile arrivalLocation, IBoardTile previousLocation);
  public delegate void OnAvatarDelegate(BoardTile tile);

  public interface IBoardAvatar
  {
    int CurrentTileID { get; }
    PhantomPoint GetCurrentLocation();
    int GetCurrentState();
    void MoveToTile(IBoardTile targetTile);
    void DoTransIn();
    void DoTransOut();
    void Update();
    /// <summary>
    /// If resetToState is omitted, it is STATE_IDLE, which is 0.
    /// </summary>
    void ResetToTile(IBoardTile targetTile, int resetToState = BoardAvatarEnums.STATE_IDLE);
  }
}
