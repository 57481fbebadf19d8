/*
 * Queues an animation start on a sprite at the accumulated start time. An optional duration is
 * reported for sequencing.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class StartAnimationAction : SpriteAction
    {
        float animationDuration;
        public StartAnimationAction(PhantomSprite _sprite, float _duration = 0.0f)
            :base(_sprite)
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
                return new QueuedActionTimeInfo(0.0f, this.animationDuration); 
            }
        }

        public override void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
	        // If the sprite's playback is currently flipped, a flip is queued at the same time,
	        // ahead of the start. StartBackwardsAnimationAction sets that flag when it is
	        // constructed.
	        if (Sprite.IsAnimationPlaybackFlipped())
	        {
		        Sprite.QueueFlipAnimationPlayback(_timeInfo.AccumulatedStartTime);
	        }
	        Sprite.QueueStartAnimation(_timeInfo.AccumulatedStartTime);
        }
    }
}
