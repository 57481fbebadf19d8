using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
  public interface ISlotRenderable
  {
    void OnReelStateChanged(ReelStates iReelState);
    void Draw(float xMid, float yMid, RenderTransform renderTrans);
    Vector3 GetLastDrawnScreenPosition();
  }
}
