/*
 * A reel set that labels its scatter-pay text with its game number, shifts payline indices by a
 * fixed offset, and asks a shared manager whether all winning lines have been shown.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Used to house reelsets for a SequentialCycling game. It uses its SequentialCyclingReelSetManager to help with cycling paylines.
    /// </summary>
    public class SequentialCyclingReelSet : HydraReelSet
    {
        private int _iPaylineOffset;
        private string _sReelSetNumberText;

        private SequentialCyclingReelSetManager _reelSetManager;

        public SequentialCyclingReelSet(int iPaylineOffset, string sReelSetNumberTextForScatterPay, SequentialCyclingReelSetManager reelSetManager, bool bShowAsCash = true)
            : base(bShowAsCash)
        {
            _reelSetManager = reelSetManager;
            _sReelSetNumberText = sReelSetNumberTextForScatterPay;
            _iPaylineOffset = iPaylineOffset;
        }

        public override string GetLinePayScatterPayText()
        {
            string sReturnText = string.Empty;

            // Example: with the text "2", the result is "Game 2 " followed by the base text.
            sReturnText = "Game " + _sReelSetNumberText + " " + base.GetLinePayScatterPayText();

            return sReturnText;
        }

        public override string GetLinePayLinePaysText(int iPaylineIndex)
        {
            return (base.GetLinePayLinePaysText(iPaylineIndex + _iPaylineOffset));
        }

        public override bool HasShownAllWinningPaylines()
        {
            // Every set that shares one manager reports the same answer.
            return _reelSetManager.GetHasShownAllPaylines();
        }
    }
}
