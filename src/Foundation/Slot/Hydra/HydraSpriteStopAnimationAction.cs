/*
 * Queues an animation stop entry on a HydraSprite's ActionQueue at the accumulated start time. It
 * reports zero duration, so it adds no length to a sequence.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class HydraSpriteStopAnimationAction : HydraSpriteQueuedAction
    {
        public HydraSpriteStopAnimationAction(HydraSprite _sprite)
            : base(_sprite)
        {
        }

        public override QueuedActionTimeInfo TimeInfo 
        { 
            get 
            { 
                return new QueuedActionTimeInfo(0.0f, 0.0f); 
            } 
        }

        public override void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            Sprite.ActionQueue.AddAction(new HydraSpriteQueueStop(_timeInfo.AccumulatedStartTime));
        }
    }
}
