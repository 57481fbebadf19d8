/*
 * Queues a sound sample on a sprite at the accumulated start time.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class PlaySoundViaSpriteAction : SpriteAction
    {
        private PhantomSample sampleToPlay;
        private float duration;
        public PlaySoundViaSpriteAction(PhantomSprite _spriteToPlaySound, PhantomSample _sampleToPlay, float _actionDuration = 0.0f) 
            :base(_spriteToPlaySound)
        {
            sampleToPlay = _sampleToPlay;
            duration = _actionDuration;
        }

        public override QueuedActionTimeInfo TimeInfo 
        { 
            get 
            {
                // The duration is the value given to the constructor, not the sample's length;
                // with the default of 0, the sound adds no time to a sequence.
                return new QueuedActionTimeInfo(0.0f, this.duration);
            } 
        }

        public override void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            Sprite.QueuePlaySound(_timeInfo.AccumulatedStartTime, sampleToPlay);
        }
    }
}
