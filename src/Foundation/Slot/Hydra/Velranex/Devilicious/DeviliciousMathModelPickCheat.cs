namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
    public partial class DeviliciousMathModel
    {
        // The symbol a cheat has put on a main reel strip for the pick bonus: its reel, its stop on
        // the strip and the symbol; -1 while no cheat has put one there.
        public int iPlayerSelectsSymbolReelInReelSet = -1;
        public int iPlayerSelectsSymbolPosition = -1;
        public int iPrizeSymbolOnReelStrip = -1;

        /// <summary>
        /// Puts the cheat's symbol back at its stop of the main reel strip, in case the strip was
        /// changed since; does nothing while no cheat has chosen one.
        /// </summary>
        public void CheatSetRandomSymbolIfNeeded(int iReel, int iPosition, int iSymbol)
        {
            if (iReel < 0 || iPosition < 0 || iSymbol < 0)
            {
                return;
            }
            ReelProbs[DeviliciousSlotEnums.REEL_SET_MAIN][iReel][iPosition] = iSymbol;
        }
    }
}
