/*
 * Queues a text change on a sprite at the accumulated start time.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class SetTextQueuedAction : SpriteAction
    {
        private TextStringSetter textSetter;
        public SetTextQueuedAction(PhantomSprite _spriteToSetText, TextStringSetter _textSetter)
            : base(_spriteToSetText)
        {
            textSetter = _textSetter;
        }

        public override QueuedActionTimeInfo TimeInfo 
        { 
            get { return new QueuedActionTimeInfo(0.0f, 0.0f); } 
        }

        public override void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            // Reads the setter's Text at queuing time, so the text must be set before this runs;
            // later changes do not alter a change that is already queued.
            Sprite.QueueChangeText(_timeInfo.AccumulatedStartTime, textSetter.Text);
        }
    }
}
