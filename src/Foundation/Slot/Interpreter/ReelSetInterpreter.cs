/*
 * Turns the frames of one reel set id into InterpreterReelSetData. The constructor registers three
 * steps in this order: store reel stops, store pays and build symbols from the pay window, and set
 * the total win. Each step ignores frames with another ReelSetId and frames that are not
 * SpinFrame. Results are kept in protected properties, which the getters expose. The data object
 * may be null, in which case only those properties are updated.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public class ReelSetInterpreter : Interpreter<InterpreterReelSetData>
    {
        readonly int _iReelSetId;

        public ReelSetInterpreter(int iReelSetId)
        {
            // Registration order matters: pays and symbols are set before the total win that
            // follows them.
            FrameInterpreters.Add(SetReelStops);
            FrameInterpreters.Add(SetMathModelDefinedPays);
            FrameInterpreters.Add(SetTotalWinAmount);
            _iReelSetId = iReelSetId;
        }

        protected virtual int[] ReelStops { get; set; }
        protected virtual List<HydraPhantomPay> LinePays { get; set; }
        protected virtual List<HydraPhantomPay> ScatterPays { get; set; }
        protected virtual List<HydraPhantomPay> PatternPays { get; set; }
        protected virtual List<HydraPhantomPay> AnywayPays { get; set; }
        protected virtual long TotalWinAmount { get; set; }
        protected virtual int ReelSetId { get { return _iReelSetId; } }
        /// <summary>
        /// Multiplies the frame total. Until it is set it stays 0, so every computed win is 0.
        /// </summary>
        public virtual long BetPerLine { get; set; }

        public virtual int[] GetReelStops()
        {
            return ReelStops;
        }

        public virtual List<HydraPhantomPay> GetLinePays()
        {
            return LinePays;
        }

        public virtual List<HydraPhantomPay> GetScatterPays()
        {
            return ScatterPays;
        }

        public virtual List< HydraPhantomPay> GetPatternPays()
        {
            return PatternPays;
        }

        public virtual List<HydraPhantomPay> GetAnywayPays()
        {
            return AnywayPays;
        }

        public override void ClearFrameSequenceData(bool bClearFrameSequenceGenerator = true)
        {
            ReelStops = null;
            LinePays = null;
            ScatterPays = null;
            PatternPays = null;
        }

        protected virtual void SetReelStops(Frame frame, InterpreterReelSetData interpreterReelSetData)
        {
            // Frames belonging to other reel sets are skipped.
            if (frame.ReelSetId != ReelSetId)
            {
                return;
            }

            SpinFrame spinFrame = frame as SpinFrame;
            if (spinFrame != null)
            {
                // This keeps the frame's own array, not a copy.
                ReelStops = spinFrame.ReelStops;
            }
        }

        protected virtual void SetMathModelDefinedPays(Frame frame, InterpreterReelSetData interpreterReelSetData)
        {
            if (frame.ReelSetId != ReelSetId)
            {
                return;
            }

            SpinFrame spinFrame = frame as SpinFrame;
            if (spinFrame != null)
            {
                LinePays = spinFrame.GetLinePay();
                ScatterPays = spinFrame.GetScatterPay();
                PatternPays = spinFrame.GetPatternPay();
                AnywayPays = spinFrame.GetAnywayPay();
                // The pay window is read even when the data object is null; InterpretPayWindow
                // then only walks the window.
                InterpretPayWindow(spinFrame.FramePayWindow, interpreterReelSetData);

                if (interpreterReelSetData != null)
                {
                    // The data object receives the same list instances the interpreter holds,
                    // which is why LegacyReelSetInterpreter replaces them with clones.
                    interpreterReelSetData.LinePays = LinePays;
                    interpreterReelSetData.ScatterPays = ScatterPays;
                    interpreterReelSetData.PatternPays = PatternPays;
                    interpreterReelSetData.AnywayPays = AnywayPays;
                    // Both lookup tables are taken straight from the frame, so CreateLookUpTables
                    // is not needed on this path.
                    interpreterReelSetData.SymbolsInlineByIdLookup = spinFrame.SymbolsInLineByIdLookup;
                    interpreterReelSetData.CountsAsSymbolInLineLookup = spinFrame.CountsAsSymbolInLineLookup;
                }
            }
        }

        protected virtual void SetTotalWinAmount(Frame frame, InterpreterReelSetData interpreterReelSetData)
        {
            if (frame.ReelSetId != ReelSetId)
            {
                return;
            }

            SpinFrame spinFrame = frame as SpinFrame;
            if (spinFrame != null)
            {
                TotalWinAmount = spinFrame.TotalPay;
                
                if (interpreterReelSetData != null)
                {
                    // Example: a TotalPay of 40 with a BetPerLine of 25 stores 1000.
                    interpreterReelSetData.TotalWinAmount = TotalWinAmount * BetPerLine;
                }
            }
        }

        /// <summary>
        /// The window is indexed [reel][row]; those indices become the slot reel id and the row
        /// key. Example: a Window[2][1] of 9 gives reel 2, row 1, SymbolID 9. Because entries are
        /// get-or-create, re-interpreting overwrites existing symbols.
        /// </summary>
        protected virtual void InterpretPayWindow(PayWindow payWindow, InterpreterReelSetData interpreterReelSetData)
        {
            int[][] paywindow = payWindow.Window;
            for (int iReel = 0; iReel < paywindow.Length; ++iReel)
            {
                InterpreterSlotReelData interpreterSlotReelData = null;
                if (interpreterReelSetData != null)
                {
                    interpreterSlotReelData = interpreterReelSetData.CreateNewSlotReelData(iReel);
                }

                for (int iRow = 0; iRow < paywindow[iReel].Length; ++iRow)
                {
                    int iSymbolId = paywindow[iReel][iRow];

                    if (interpreterReelSetData != null)
                    {
                        InterpreterSymbolData interpreterSymbolData = interpreterSlotReelData.CreateNewSymbolData(iRow);
                        interpreterSymbolData.ReelSet = ReelSetId;
                        interpreterSymbolData.Reel = iReel;
                        interpreterSymbolData.Row = iRow;
                        interpreterSymbolData.SymbolID = iSymbolId;
                    }
                }
            }
        }

        protected virtual List<HydraPhantomPay> ClonePays(List<HydraPhantomPay> pays_Lines)
        {
            // A null input gives null rather than an empty list; each element is copied with its
            // own Clone.
            List<HydraPhantomPay> tempList = null;
            if (pays_Lines != null)
            {
                tempList = new List<HydraPhantomPay>();
                foreach (HydraPhantomPay pay_Line in pays_Lines)
                {
                    tempList.Add(pay_Line.Clone());
                }
            }

            return tempList;
        }
    }
}
