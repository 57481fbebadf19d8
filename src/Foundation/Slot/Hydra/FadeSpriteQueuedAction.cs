/*
 * Queues a fade on a sprite between two fade values over a duration, starting at the accumulated
 * start time handed in. The write-only setters change the stored values after construction. The
 * new values take effect on the next TimeInfo read or QueueAction call, not on a fade that is
 * already queued.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class FadeSpriteQueuedAction : SpriteAction
    {
        float startingFade;
        float endingFade;
        float fadeDuration;
        public FadeSpriteQueuedAction(PhantomSprite _sprite, float _startFade, float _endFade, float _duration = 0.0f)
            : base(_sprite)
        {
            startingFade = _startFade;
            endingFade = _endFade;
            fadeDuration = _duration;
        }

        public float StartingFade 
        { 
            set 
            { 
                this.startingFade = value; 
            } 
        }
        public float EndingFade 
        { 
            set 
            { 
                this.endingFade = value; 
            } 
        }
        public float FadeDuration 
        { 
            set 
            { 
                this.fadeDuration = value; 
            } 
        }
        
        /// <summary>
        /// Only the duration is reported. A containing ConsecutiveAction uses it when this is the
        /// last action, and a SimultaneousAction uses it when this was added as the delay source.
        /// </summary>
        public override QueuedActionTimeInfo TimeInfo 
        { 
            get 
            {
                return new QueuedActionTimeInfo(0.0f, this.fadeDuration); 
            } 
        }
        
        public override void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            DoFade(_timeInfo, this.startingFade, this.endingFade, this.fadeDuration);
        }

        private void DoFade(QueuedActionTimeInfo _timeInfo, float _startFade, float _endFade, float _duration)
        {
            Sprite.QueueFade(_timeInfo.AccumulatedStartTime, _startFade, _endFade, _duration);
        }
    }
}
