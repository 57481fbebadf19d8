namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// Queued on the game's action queue (whose owner is the <see cref="HydraReelSlotGame"/>):
    /// at its start time it sets the symbol at reel and row of the given reel set to a new symbol
    /// type, so a swap can wait for an animation that covers it.
    /// </summary>
    public class HydraSlotGameActionSetSymbolType : HydraAction
    {
        int iReelSetID;
        int iReel;
        int iRow;
        int iSymbolType;

        /// <summary>
        /// iLayer: every caller passes 0; the swap does not depend on it.
        /// </summary>
        public HydraSlotGameActionSetSymbolType(float fStartTime, float fDuration, int iLayer, int iReelSetID, int iReel, int iRow, int iSymbolType)
            : base(fStartTime, fDuration)
        {
            this.iReelSetID = iReelSetID;
            this.iReel = iReel;
            this.iRow = iRow;
            this.iSymbolType = iSymbolType;
        }

        protected override void Fire(object pParent)
        {
            HydraReelSlotGame pGame = pParent as HydraReelSlotGame;
            if (pGame != null)
            {
                pGame.GetReelSet(iReelSetID).SetSymbolType(iReel, iRow, iSymbolType);
            }
        }

        protected override void UpdateActive(object pParent)
        {
        }

        protected override void Finish(object pParent)
        {
        }
    }
}
