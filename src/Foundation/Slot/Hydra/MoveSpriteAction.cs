/*
 * Queues a move of a sprite from a start point to an end point over the given duration, beginning
 * at the accumulated start time.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class MoveSpriteAction : SpriteAction
    {
        float _fMoveDuration;
        PhantomPoint _point_Start;
        PhantomPoint _point_End;
        public MoveSpriteAction(PhantomSprite sprite_Moving, PhantomPoint point_Start, PhantomPoint point_End, float fMoveDuration = 0.0f)
            : base(sprite_Moving)
        {
            _point_Start = point_Start;
            _point_End = point_End;
            this._fMoveDuration = fMoveDuration;
        }

        public override QueuedActionTimeInfo TimeInfo 
        { 
            get 
            { 
                // Reports a start of 0 plus the move duration; containing actions read only the
                // duration.
                return new QueuedActionTimeInfo(0.0f, _fMoveDuration); 
            } 
        }

        public override void QueueAction(QueuedActionTimeInfo timeInfo)
        {
            Sprite.QueueMove(timeInfo.AccumulatedStartTime, _point_Start, _point_End, _fMoveDuration);
        }
    }
}
