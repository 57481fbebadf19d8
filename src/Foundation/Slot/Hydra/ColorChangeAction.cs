/*
 * Queues a colour shift on a sprite from a start colour to an end colour over the given duration,
 * beginning at the accumulated start time of the sequence that queues it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class ColorChangeAction : SpriteAction
    {
        private float _fColorShiftDuration;
        private PhantomColor _color_Start;
        private PhantomColor _color_End;

        public ColorChangeAction(PhantomSprite spriteToShift, PhantomColor color_Start, PhantomColor color_End, float fColorShiftDuration = 0.0f)
            : base(spriteToShift)
        {
            _fColorShiftDuration = fColorShiftDuration;
            _color_Start = color_Start;
            _color_End = color_End;
        }

        public override QueuedActionTimeInfo TimeInfo 
        { 
            // The start is 0 because only the duration matters to a containing action; the real
            // start comes from the time info passed to QueueAction.
            get { return new QueuedActionTimeInfo(0.0f, _fColorShiftDuration); } 
        }

        public override void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            this.Sprite.QueueColorShift(_timeInfo.AccumulatedStartTime, _color_Start, _color_End, _fColorShiftDuration);
        }
    }
}
