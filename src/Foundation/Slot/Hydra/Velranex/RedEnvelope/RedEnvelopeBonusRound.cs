/*
 * Runs a red envelope bonus as a timed display. Init writes the formatted win into a shared text
 * holder, queues a prebuilt set of sprite actions from the current time, and starts a timer for
 * their total length. Update advances that timer, and when it fires the round marks itself
 * finished. SetRedEnvelopePositions centres the two dragon sprites on reel symbol positions.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RedEnvelope
{
    public class RedEnvelopeBonusRound : BonusRound
    {
        /// <summary>
        /// These callbacks are called during Init, so the win amount and bet per line are read when
        /// the round starts, not when it is built.
        /// </summary>
        public delegate long GetLongFunc();
        GetLongFunc getWinAmount;
        GetLongFunc getBetPerLine;

        HydraTimer timer;
        HydraReelSet baseGameReelset;
        TextStringSetter redEnvelopeTextSetter;
        PhantomSprite leftDragon;
        PhantomSprite rightDragon;
        IQueuedAction allSpriteActions;
        bool _bShowAsCash = true;

        public RedEnvelopeBonusRound(TextStringSetter tallyTextSetter, IQueuedAction _allSpriteActions, GetLongFunc getRedEnvelopWinAmountHandler, GetLongFunc getBetPerLineHandler, HydraReelSet _baseGameReelset, PhantomSprite _leftDragon, PhantomSprite _rightDragon, bool bShowAsCash = true)
            : base()
        {
            this.getWinAmount = getRedEnvelopWinAmountHandler;
            this.getBetPerLine = getBetPerLineHandler;
            this.redEnvelopeTextSetter = tallyTextSetter;
            this.allSpriteActions = _allSpriteActions;
            this.timer = new HydraTimer(SetBonusFinished);
            this.baseGameReelset = _baseGameReelset;
            this.leftDragon = _leftDragon;
            this.rightDragon = _rightDragon;
            this._bShowAsCash = bShowAsCash;
        }

        public override void Init()
        {
            this.IsFinished = false;
            // Set before the actions are queued, so any SetTextQueuedAction built on this setter
            // picks up the new text.
            redEnvelopeTextSetter.Text = HydraUtil.GetFormattedNumberStringFromPennies(this.getWinAmount(), true, this.getBetPerLine() >= 100, false, 1, _bShowAsCash);
            // The start time is the current time in milliseconds; delays pushed by sequences are
            // added to that value.
            QueuedActionTimeInfo actionTimeInfo = new QueuedActionTimeInfo(PhantomUtil.PhantomGetTimeMS(), 0.0f);
            if (!InstaSpinsEnabled)
            {
                this.allSpriteActions.QueueAction(actionTimeInfo);
            }
            // With InstaSpins no actions are queued and the timer runs for 5.0; otherwise it runs
            // for the queued actions' reported duration.
            this.timer.StartTimer(InstaSpinsEnabled ? 5.0f : this.allSpriteActions.TimeInfo.Duration);
        }

        public override void Update()
        {
            // Advances the timer; when it expires it calls SetBonusFinished, which was wired up in
            // the constructor.
            this.timer.Update();
        }

        public override void End()
        {
        }

        private void SetBonusFinished()
        {
            this.IsFinished = true;
        }

        public void SetRedEnvelopePositions(SlotSymbolPosition _leftPosition, SlotSymbolPosition _rightPosition)
        {
            // Each dragon's centre is set to the midpoint of the symbol at the given reel and row
            // of the base game reels.
            leftDragon.SetMidPosition(baseGameReelset.GetSymbolMidPosition(_leftPosition.reel, _leftPosition.row));
            rightDragon.SetMidPosition(baseGameReelset.GetSymbolMidPosition(_rightPosition.reel, _rightPosition.row));
        }
    }
}
