/*
 * Starts a sprite's animation with playback flipped. The flip is set when the action is built;
 * QueueAction queues only the start.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class StartBackwardsAnimationAction : SpriteAction
    {
        float _fAnimationDuration;
        public StartBackwardsAnimationAction(PhantomSprite _sprite, float _duration)
            :base(_sprite)
        {
            this._fAnimationDuration = _duration;
            // This runs at construction, not at QueueAction, so the sprite is flipped as soon as
            // the action exists. A StartAnimationAction on the same sprite will then see the flag.
            if (!_sprite.IsAnimationPlaybackFlipped())
            {
                _sprite.SetAnimationFlipped(true);
            }
        }

        public float AnimationDuration 
        { 
            set 
            { 
                this._fAnimationDuration = value; 
            } 
        }

        public override QueuedActionTimeInfo TimeInfo 
        { 
            get 
            { 
                return new QueuedActionTimeInfo(0.0f, this._fAnimationDuration); 
            }
        }

        public override void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            Sprite.QueueStartAnimation(_timeInfo.AccumulatedStartTime);
        }
    }
}
