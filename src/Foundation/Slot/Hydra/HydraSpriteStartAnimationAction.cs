/*
 * Queues an animation start entry on a HydraSprite's ActionQueue at the accumulated start time.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class HydraSpriteStartAnimationAction : HydraSpriteQueuedAction
    {
        float animationDuration;
        public HydraSpriteStartAnimationAction(HydraSprite _sprite, float _duration)
            : base(_sprite)
        {
            animationDuration = _duration;
        }

        public float AnimationDuration 
        { 
            set 
            { 
                this.animationDuration = value; 
            } 
        }

        public override QueuedActionTimeInfo TimeInfo 
        { 
            get 
            { 
                // The duration is only reported for scheduling; the queued start entry gets no
                // duration, so this value does not bound how long the animation runs.
                return new QueuedActionTimeInfo(0.0f, this.animationDuration); 
            }
        }

        public override void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            Sprite.ActionQueue.AddAction(new HydraSpriteQueueStart(_timeInfo.AccumulatedStartTime));
        }
    }
}
