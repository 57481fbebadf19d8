/*
 * Sets a sprite's current tile when a HydraTime timer fires, instead of going through the sprite's
 * own queue.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class SetCurrentTileAction : SpriteAction
    {
        int tileIndex;
        int timerId;
        public SetCurrentTileAction(PhantomSprite _sprite, int _tileIndex)
            :base(_sprite)
        {
            // The timer is created once, here, with DoActionAtTime as its callback; each
            // QueueAction call starts it again.
            timerId = HydraTime.InitializeTimer(-1, new System.Action(DoActionAtTime));
            tileIndex = _tileIndex;
        }

        public override void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            // StartTimer takes a delay relative to now, so the absolute start is converted first:
            // a start of 1500 at time 1200 gives 300.
            HydraTime.StartTimer(_timeInfo.AccumulatedStartTime - HydraTime.Time, false, timerId);
        }

        public override QueuedActionTimeInfo TimeInfo
        {
            get 
            {
                return new QueuedActionTimeInfo(0.0f, 0.0f);
            }
        }

        private void DoActionAtTime()
        {
            this.Sprite.SetCurrentTile(tileIndex);
        }
    }
}
