/*
 * Queues a scale of a sprite from a start scale to an end scale over the given duration, beginning
 * at the accumulated start time.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class SpriteScaleAction : SpriteAction
    {
        float _fStartScale;
        float _fEndScale;
        float _fScaleDuration;
        public SpriteScaleAction(PhantomSprite sprite_ToScale, float fStartScale, float fEndScale, float fScaleDuration)
            : base(sprite_ToScale)
        {
            _fStartScale = fStartScale;
            _fEndScale = fEndScale;
            _fScaleDuration = fScaleDuration;
        }

        public override QueuedActionTimeInfo TimeInfo 
        { 
            get 
            { 
                // Unlike the other sprite actions, the duration here has no default, so every
                // caller must supply how long the scale lasts.
                return new QueuedActionTimeInfo(0.0f, _fScaleDuration); 
            } 
        }

        public override void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            Sprite.QueueScale(_timeInfo.AccumulatedStartTime, _fStartScale, _fEndScale, _fScaleDuration);
        }
    }
}
