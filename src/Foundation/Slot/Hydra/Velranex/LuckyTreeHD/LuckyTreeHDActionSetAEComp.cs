namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD {

    /// <summary>
    /// This action will set an AEComposition for a symbol action animation. 
    /// This is useful for doing scheduled calls to a symbol to play a sound.
    /// This is meant to by used on symbols for more standard animations.
    /// For more customized action use a delegate and have the symbol do a callback
    /// at the specified time.
    /// </summary>
    /// <seealso cref="RENNOTIA.Foundation.Slot.Hydra.HydraSymbolAction" />
    public class LuckyTreeHDActionSetAEComp : HydraSymbolAction{

        private AnimatingAEComposition aeComp;

        /// <summary>
        /// The second base argument is 0, which is passed as the action's length.
        /// </summary>
        public LuckyTreeHDActionSetAEComp(float fStartTime, AnimatingAEComposition aeComposition) : base(fStartTime, 0f){
            this.aeComp = aeComposition;
        }

        /// <summary>
        /// Clears the symbol's current AE comps first, so the given composition becomes its only
        /// animation rather than stacking on earlier ones.
        /// </summary>
        protected override void FireAction (HydraSymbol pParent) {
            pParent.ClearListOfAECompsAsSymbolsAnimations();
            pParent.SetAECompAsSymbolAnimation( aeComp);
        }

        protected override void UpdateAction(HydraSymbol pParent) {

        }

        protected override void EndAction (HydraSymbol pParent) {

        }
    }
}
