/*
 * Base for actions that add entries to a HydraSprite's ActionQueue; subclasses supply the timing
 * and the queuing.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public abstract class HydraSpriteQueuedAction : IQueuedAction
    {
        private HydraSprite sprite;
        public abstract QueuedActionTimeInfo TimeInfo { get; }
        public abstract void QueueAction(QueuedActionTimeInfo _timeInfo);
        public HydraSpriteQueuedAction(HydraSprite _sprite)
        {
            sprite = _sprite;
        }

        protected HydraSprite Sprite 
        { 
            get 
            { 
                return this.sprite; 
            } 
        }

        public void Stop()
        {
            // Clears every action in the sprite's queue, including entries added by other actions
            // on the same sprite.
            this.sprite.ActionQueue.ClearAllActions();
        }
    }
}
