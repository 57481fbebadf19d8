/*
 * Same fade timing as FadeSpriteQueuedAction, but for a HydraSprite. Instead of calling a queue
 * method on the sprite, it adds a HydraSpriteQueueFade entry to the sprite's ActionQueue. The
 * setters alter the values used by the next TimeInfo read or QueueAction call.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class HydraSpriteFadeAction : HydraSpriteQueuedAction
    {
        float startingFade;
        float endingFade;
        float fadeDuration;
        public HydraSpriteFadeAction(HydraSprite _sprite, float _startFade, float _endFade, float _duration)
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
            // The entry carries the absolute start time, so the sprite's queue decides when the
            // fade begins. Stop on the base class clears this entry together with every other
            // entry in that queue.
            Sprite.ActionQueue.AddAction(new HydraSpriteQueueFade(_timeInfo.AccumulatedStartTime, _startFade, _endFade, _duration));
        }
    }
}
