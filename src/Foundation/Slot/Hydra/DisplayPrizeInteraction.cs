using RENNOTIA.Foundation.Modules;


namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// Interaction that asks a prize graphic provider for a prize graphic at a given position and starts displaying it.
    /// </summary>
    public class DisplayPrizeInteraction : IInteraction
    {
        /// <summary>
        /// Graphics come from the provider on each interaction rather than being created up front.
        /// </summary>
        private Assets.Plugins.SG.Foundation.SG.Foundation.Slot.HydraUtilitiesFoundation.IPrizeGraphicProvider prizeGraphicProvider;
        private PhantomPoint point_MidPos;
        private RENNOTIA.Foundation.Modules.IModule module_Prize;
        private int iInteractionID;
        private bool _bShowAsCash;

        public DisplayPrizeInteraction(PhantomPoint midPointForPrize, Assets.Plugins.SG.Foundation.SG.Foundation.Slot.HydraUtilitiesFoundation.IPrizeGraphicProvider provider, bool bShowAsCash, int iInterID = 0)
        {
            this.point_MidPos = midPointForPrize;
            this.prizeGraphicProvider = provider;
            this.iInteractionID = iInterID;            
            this._bShowAsCash = bShowAsCash;
        }

        /// <summary>
        /// Invokes an interaction.
        /// </summary>
        public void Interact()
        {
            // Each interaction requests a new graphic and replaces the reference to the previous
            // one; the older module is not reset here.
            this.module_Prize = this.prizeGraphicProvider.GetPrizeGraphic(this.point_MidPos, this.iInteractionID, this._bShowAsCash);
            // The prize is shown centred on point_MidPos, with the interaction ID and cash flag
            // passed so the provider can pick the matching prize.
            this.module_Prize.Init();
        }
    } 
}
