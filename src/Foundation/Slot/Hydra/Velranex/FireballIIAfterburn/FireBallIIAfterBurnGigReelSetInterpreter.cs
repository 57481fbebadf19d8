/*
 * Queues each matching spin frame's reel stops and line, scatter and pattern pays for its reel
 * set, and hands them out one spin at a time through the GetNext methods. Once a cheated GIG spin
 * frame is queued, later pay frames are ignored, and reel stops are no longer added beyond the
 * queued pays. While the cheat flag is set, each GetNext call first moves the newest entry to the
 * front and drops the oldest, so the cheated result is dequeued next. GetNextLinePay then clears
 * the cheated marker, letting frames queue again.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Interpreter;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    public class FireBallIIAfterBurnGigReelSetInterpreter : ReelSetInterpreter
    {
        private Queue<int[]> _reelStops;

        private Queue<List<HydraPhantomPay>> _linePays;
        private Queue<List<HydraPhantomPay>> _scatterPays;
        private Queue<List<HydraPhantomPay>> _patternPays;

        /// <summary>
        /// Set before each spin's GetNext calls. _bHasAddedCheatedValue marks that a cheated spin's
        /// pays are already queued.
        /// </summary>
        private bool bGigCheated;
        private bool _bHasAddedCheatedValue;
        
        public FireBallIIAfterBurnGigReelSetInterpreter(int iReelSetId, long lBetPerLine) : base(iReelSetId)
        {
            this._reelStops = new Queue<int[]>();

            this._linePays = new Queue<List<HydraPhantomPay>>();
            this._scatterPays = new Queue<List<HydraPhantomPay>>();
            this._patternPays = new Queue<List<HydraPhantomPay>>();
        }
        
        public bool SetGigCheated
        {
            set
            {
                this.bGigCheated = value;
            }
        }
        
        public int[] GetNextReelStops()
        {
            if (this.bGigCheated)
            {
                SetCheatedGigStopsForNextSpin();
            }
            // Dequeue throws on an empty queue, so this spin's frames must have arrived first.
            return this._reelStops.Dequeue();
        }

        public List<HydraPhantomPay> GetNextLinePay()
        {
            if (this.bGigCheated)
            {
                SetCheatedGigPayForNextSpin(ref _linePays);
                // Clearing the marker lets SetReelStops and SetMathModelDefinedPays queue new
                // frames again.
                _bHasAddedCheatedValue = false;
            }
            return this._linePays.Dequeue();
        }

        public List<HydraPhantomPay> GetNextScatterPay()
        {
            if (this.bGigCheated)
            {
                SetCheatedGigPayForNextSpin(ref _scatterPays);
            }
            return this._scatterPays.Dequeue();
        }

        public List<HydraPhantomPay> GetNextPatternPay()
        {
            if (this.bGigCheated)
            {
                SetCheatedGigPayForNextSpin(ref _patternPays);
            }
            return this._patternPays.Dequeue();
        }
        
        protected override void SetReelStops(Frame frame, InterpreterReelSetData interpreterReelSetData)
        {
            if (frame is SpinFrame)
            {
                SpinFrame spinFrame = frame as SpinFrame;

                if (spinFrame.ReelSetId == this.ReelSetId)
                {
                    // Once the cheated spin is queued, stops are kept in step with the queued pays.
                    if (_bHasAddedCheatedValue && this._reelStops.Count >= this._linePays.Count)
                    {
                        return;
                    }

                    //Add Reel Stops
                    this._reelStops.Enqueue(spinFrame.ReelStops);
                }
            }
        }
        
        protected override void SetMathModelDefinedPays(Frame frame, InterpreterReelSetData interpreterReelSetData)
        {
            if (frame.ReelSetId == this.ReelSetId)
            {
                // Ignoring later pay frames keeps the cheated entry last in each queue, where the
                // reordering expects it.
                if(_bHasAddedCheatedValue)
                {
                    return;
                }

                if((frame as FireBallIIAfterBurnSpinFrame).IsCheatedGigSpin)
                {
                    _bHasAddedCheatedValue = true;
                }

                this._linePays.Enqueue((frame as SpinFrame).GetLinePay());
                this._scatterPays.Enqueue((frame as SpinFrame).GetScatterPay());
                this._patternPays.Enqueue((frame as SpinFrame).GetPatternPay());
            }
        }

        public override void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true)
        {
            base.ClearFrameSequenceData(bClearFrameSequenceGenerator);

            _bHasAddedCheatedValue = false;

            this._reelStops.Clear();
            this._linePays.Clear();
            this._scatterPays.Clear();
            this._patternPays.Clear();
        }

        private void SetCheatedGigPayForNextSpin(ref Queue<List<HydraPhantomPay>> hpp_PayQueue)
        {
            // With one entry or none, the queue is left as it is.
            if (hpp_PayQueue.Count <= 1)
            {
                return;
            }
            var testArray = hpp_PayQueue.ToArray();
            // For example, [A, B, C] becomes [C, B]: the last entry moves to the front and the
            // first is dropped.
            testArray[0] = testArray[testArray.Length - 1];
            var queueCopy = new Queue<List<HydraPhantomPay>>();
            for(int i = 0; i < hpp_PayQueue.Count-1; i++)
            {
                queueCopy.Enqueue(testArray[i]);
            }
            // The ref parameter lets this assignment replace the field the caller passed in.
            hpp_PayQueue = queueCopy;
        }

        private void SetCheatedGigStopsForNextSpin()
        {
            // Same reordering for reel stops, assigned straight to the field.
            if (_reelStops.Count <= 1)
            {
                return;
            }
            var testArray = _reelStops.ToArray();
            testArray[0] = testArray[testArray.Length - 1];
            var queueCopy = new Queue<int[]>();
            for (int i = 0; i < _reelStops.Count - 1; i++)
            {
                queueCopy.Enqueue(testArray[i]);
            }
            _reelStops = queueCopy;
        }
    }
}
