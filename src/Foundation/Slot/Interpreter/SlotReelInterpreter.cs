/*
 * A slot reel interpreter that stores a slot reel id for subclasses and registers no frame steps,
 * and whose clearing does nothing.
 */
namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public class SlotReelInterpreter : Interpreter<InterpreterSlotReelData>
    {
        readonly int _iSlotReelId;

        public SlotReelInterpreter(int iSlotReelId)
        {
            _iSlotReelId = iSlotReelId;
        }

        protected virtual int SlotReelId { get { return _iSlotReelId; } }

        public override void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true)
        {
        }
    }
}
