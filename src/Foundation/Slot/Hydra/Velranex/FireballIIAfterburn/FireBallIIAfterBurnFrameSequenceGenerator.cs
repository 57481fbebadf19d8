/*
 * Generates spin frames and pays them. Base and free spins share the same wheels but use active
 * set 0 or 1. If the first frame's pay window has at least five cells holding symbol 7, the math
 * model returns a spin count per feature. Each extra frame then gets set ID 200 + 100 × feature +
 * n, and that ID is also appended to ActiveSets. These large IDs are divided by 100 to pick pay
 * line, reel and payout data, and PayGenerator rewrites them to the divided value afterwards.
 * InterruptFrameSequence rebuilds chosen frames of the saved sequence clone on a forced set and
 * pays them again.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.MathFoundation.FrameSequenceGenerator;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;

using System.Linq;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn {
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FireBallIIAfterBurnFrameSequenceGenerator : ContractedFrameSequenceGenerator
    {
        public FireBallIIAfterBurnFrameSequenceGenerator(HydraPhantomMathModel mathModel)
            : base(mathModel)
        {
            // The payout evaluator's multi-data index comes from the math model, and its multi
            // data is loaded here once.
            this.Evaluator = new FireBallIIAfterBurnPayoutEvaluator(this.MathModel.Loader as CombinationMathLoader, this.MathModel.PayLineConfigDataList);
            this.Evaluator.MultiDataIndexForReelSetDelegate = (MathModel as FireBallIIAfterBurnMathModel).GetMultiDataIndexForReelSet;
            this.Evaluator.SetMultiData(MathModel.MultiData);
        }
        #region SPIN GENERATION
             /// <summary>
             /// ActiveSets is reset to 0 or 1 before generation, because SpinGenerator reads
             /// ActiveSets[0] and appends one ID per extra frame.
             /// </summary>
             protected override void SetUpFrameSequenceForSpin(bool bDoingFreeSpins, List<Frame> frames_Reference = null)
             {
                 this.MathModel.ActiveSets.Clear();
                 //normally there will only be one set in here, but we need to customize our normal and free spins as two different sets
                 //even though they work on the same wheels and only difference is number of spins, so 0 = normal spins, 1 = freespins.
                 MathModel.ActiveSets.Add(bDoingFreeSpins ? 1 : 0);
      
                 base.SetUpFrameSequenceForSpin(bDoingFreeSpins, frames_Reference);                 
                 
                 //Save spin indexes of the generated sequence
                 (MathModel as FireBallIIAfterBurnMathModel).CurrentGiGSpinIndex = new List<int>();
                 // Frame 0 is the triggering spin and has no GiG index, so the saved list starts
                 // at frame 1. The sequence is then cloned as the base for interrupts.
                 if (FrameSequence_Primary.Frames.Count > 1)
                 {
                     for (int i = 1; i < FrameSequence_Primary.Frames.Count; i++)
                     {
                         (MathModel as FireBallIIAfterBurnMathModel).CurrentGiGSpinIndex.Add((FrameSequence_Primary.Frames[i] as FireBallIIAfterBurnSpinFrame).GiGSpinIndex);
                     }
                 }
                 
                 (MathModel as FireBallIIAfterBurnMathModel).CheatSequence = FrameSequence_Primary.Clone();
             }

        public override List<Frame> SpinGenerator()
        {
            List<Frame> spinFrames = new List<Frame>();

            PayWindow pFreeSpinPayWindow;
            int iScatterCberryCount = 0;


            // The first frame always comes from the base or free-spin set chosen by
            // SetUpFrameSequenceForSpin.
            spinFrames.Add(SetupReelSpinFrame(MathModel.ActiveSets[0]));

            pFreeSpinPayWindow = (spinFrames[0] as SpinFrame).FramePayWindow;

            // Counts every cell in the first frame's window that holds symbol ID 7, across all
            // reels and rows.
            for (int j = 0; j < pFreeSpinPayWindow.Window.Length; j++)
            {
                for (int i = 0; i < pFreeSpinPayWindow.Window[j].Length; i++)
                {
                    if (pFreeSpinPayWindow.Window[j][i] == 7)
                    {
                        iScatterCberryCount++;
                    }
                }
            }

            // For example, 5 or more such cells start the feature. SetupFireballFeatures gets the
            // count and returns how many spins each feature index gets.
            if (iScatterCberryCount >= 5)
            {
                int reelSetFreeSpin = 200;
                int[] fireballFeatures = (MathModel as FireBallIIAfterBurnMathModel).SetupFireballFeatures(iScatterCberryCount);
                int iSpinFrameCounter = 1;

                (Evaluator as FireBallIIAfterBurnPayoutEvaluator).FreeSpinMultipler = (MathModel as FireBallIIAfterBurnMathModel).GetFSMultiplier();

                for (int i = 0; i < fireballFeatures.Length; i++)
                {
                    int iReelSetCount = 0;

                    for (int j = 0; j < fireballFeatures[i]; j++)
                    {
                        int iReelID;
                        iReelSetCount++;
                    
                        //Change the reel to Re-Generate diff pstops
                        iReelID = i * 100 + reelSetFreeSpin + iReelSetCount;
                        spinFrames.Add(SetupReelSpinFrame(iReelID));

                        (spinFrames[iSpinFrameCounter] as FireBallIIAfterBurnSpinFrame).GiGSpinIndex = iReelSetCount - 1;
                        iSpinFrameCounter++;

                        // ActiveSets grows in step with the frames. PayGenerator depends on that,
                        // since it indexes framesIn by position in ActiveSets.
                        MathModel.ActiveSets.Add(iReelID);
                    }
                }
            }
            return spinFrames;
        }

        /// <summary>
        /// Unless GiG is cheated, IDs of 2 and up are divided by 100 (201 gives 2, 302 gives 3)
        /// while 0 and 1 pass through. The frame keeps the undivided ID while the pay window uses
        /// the divided one.
        /// </summary>
        protected override SpinFrame SetupReelSpinFrame(int iSetID)
        {
            //Set IDs of FireballSpins are offset by multiples of 100
            int IDToUse = (MathModel as FireBallIIAfterBurnMathModel).GetGiGIsCheated() ? iSetID : (iSetID >= 2 ? iSetID / 100 : iSetID);

            int[] iPayLineLength = MathModel.PayLineConfigDataList[IDToUse].GetPayWindowSize();
            int[] iReelStops = MathModel.SetReelStops(IDToUse);
            FireBallIIAfterBurnSpinFrame som = new FireBallIIAfterBurnSpinFrame(iSetID, iReelStops, 1, 0, 0, false);
            PayWindow pPayWindow = new PayWindow(iPayLineLength, IDToUse);
            MathModel.SetSymbolsInPayWindow(pPayWindow, IDToUse, iReelStops);
            som.FramePayWindow = pPayWindow;
            return som;


        }

        #endregion

        #region PAY GENERATION
        /// <summary>
        /// Walks ActiveSets in order, pairing entry n with framesIn[n], so framesIn needs at least
        /// as many frames as ActiveSets has entries.
        /// </summary>
        public override List<Frame> PayGenerator(List<Frame> framesIn)
        {
            int frameCounter = 0;
            foreach (int setID in MathModel.ActiveSets)
            {
                Evaluator.ClearLineLookups(); // always clear per frame from here to avoid double-payouts

                //Setting Result on all the spin frames now...{!!careful - this could break other hydra slots which do assume only one frame contains result(for the scatter payline for example)

                //Set IDs of FireballSpins are offset by multiples of 100
                int idToUse = setID;
               // Only IDs above 100 are divided: 201 gives 2, while 0 and 1 are unchanged. The
               // evaluator's payout data is switched per frame before the result is set up.
               idToUse = setID >= 2 && setID > 100 ? setID / 100 : setID;

                Evaluator.SetPayoutDataFromMultiSource(idToUse);
                (framesIn[frameCounter] as SpinFrame).AttachLinePayDelegate(Evaluator.EvaluateLinePays);
                (framesIn[frameCounter] as SpinFrame).AttachScatterPayDelegate(Evaluator.EvaluateScatterPays);
                (framesIn[frameCounter] as SpinFrame).AttachPatternPayDelegate(Evaluator.EvaluatePatternPays);
                (framesIn[frameCounter] as SpinFrame).SetupResult();


                (framesIn[frameCounter] as SpinFrame).SymbolsInLineByIdLookup = Evaluator.GetSymbolsInLineByIdLookup();
                (framesIn[frameCounter] as SpinFrame).CountsAsSymbolInLineLookup = Evaluator.GetCountsAsSymbolInLineLookup();


                //Set ReelSetID for FireBallSpins
                if (framesIn[frameCounter].ReelSetId >= 2 && framesIn[frameCounter].ReelSetId > 100)
                {
                    (framesIn[frameCounter] as FireBallIIAfterBurnSpinFrame).SetReelSetID((framesIn[frameCounter].ReelSetId) / 100);
                }

                // The frame's own ReelSetId was divided just above for feature frames, so it now
                // matches the set used for payout.
                frameCounter++;
            }

            // change back. Animation uses array size to determine set number's label.
            for (int i = 0; i < MathModel.ActiveSets.Count; i++)
            {
                // For example, [0, 201, 202, 301] becomes [0, 2, 2, 3].
                if (MathModel.ActiveSets[i] >= 2 && MathModel.ActiveSets[i] > 100)
                {
                    MathModel.ActiveSets[i] = MathModel.ActiveSets[i] / 100;
                }
            }

            return framesIn;
        }
        #endregion
        #region Interrupt Handling

         /// <summary>
         /// The interrupt type becomes the forced reel set. The cheated flag makes
         /// SetupReelSpinFrame use set IDs undivided.
         /// </summary>
         public override FrameSequence InterruptFrameSequence(InterruptData id)
         {
             (MathModel as FireBallIIAfterBurnMathModel).GigReelSetToCheat = id.type;
             (MathModel as FireBallIIAfterBurnMathModel).SetGigSpinCheated(true);

             // Payout data is switched to the forced set only when multi data exists.
             if (MathModel.MultiData != null)
                 Evaluator.SetPayoutDataFromMultiSource((MathModel as FireBallIIAfterBurnMathModel).GigReelSetToCheat);

             // The model's matcher picks which frames of the saved clone to replace, and
             // ChangeStopsAndPayOnGigSet rebuilds each of them.
             List<Frame> cheatframes = (MathModel as FireBallIIAfterBurnMathModel).CheatSequence.ReplaceResults((MathModel as FireBallIIAfterBurnMathModel).FindGigRelevantGigSpinResult, ChangeStopsAndPayOnGigSet);

             // Pays are recomputed over the replaced frames. The primary sequence and the clone
             // then both hold the new frames.
             cheatframes = PayGenerator(cheatframes); 
             FrameSequence_Primary.Frames = cheatframes;
             (MathModel as FireBallIIAfterBurnMathModel).CheatSequence.Frames = cheatframes;
             return (MathModel as FireBallIIAfterBurnMathModel).CheatSequence;
         }


         /// <summary>
         /// Builds a new frame from the old frame's ReelSetId, which may already be divided by 100,
         /// and marks it as a cheated GiG spin. The frame passed in is discarded.
         /// </summary>
         private Frame ChangeStopsAndPayOnGigSet(Frame frame)
         {
             frame = SetupReelSpinFrame((frame as SpinFrame).ReelSetId);
             (frame as SpinFrame).SetupResult();
             (frame as FireBallIIAfterBurnSpinFrame).IsCheatedGigSpin = true;
             return frame;
         }
        #endregion
    }
}
