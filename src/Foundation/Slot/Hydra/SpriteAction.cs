/*
 * Base for actions that drive a PhantomSprite through its queue methods; subclasses supply the
 * timing and the queuing.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public abstract class SpriteAction : IQueuedAction
    {
        private PhantomSprite sprite;
        public abstract QueuedActionTimeInfo TimeInfo { get; }
        public abstract void QueueAction(QueuedActionTimeInfo _timeInfo);
        public SpriteAction(PhantomSprite _sprite)
        {
            sprite = _sprite;
        }

        protected PhantomSprite Sprite 
        { 
            get 
            { 
                return sprite; 
            } 
        }

        public void Stop()
        {
            // Clears the sprite's whole action queue, not only the entries this action added.
            this.sprite.ClearActionsQueue();
        }
    }
}
