/*
 * Queues an animation stop on a sprite at the accumulated start time. It reports zero duration, so
 * it adds no length to a sequence.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class StopAnimationAction : SpriteAction
    {
        public StopAnimationAction(PhantomSprite _sprite)
            :base(_sprite)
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
            Sprite.QueueStopAnimation(_timeInfo.AccumulatedStartTime);
        }
    }
}
