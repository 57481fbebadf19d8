/*
 * When the action fires, it starts a symbol's animation for the given winning line type and passes
 * the ignore flag through.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class HydraSymbolActionPlayAnimation : HydraSymbolAction
    {
        bool _bIgnoreAnimationEnabled;
        WinningLineTypes _winningLineType;
        public HydraSymbolActionPlayAnimation(float fStartTime, float fDuration, WinningLineTypes winningLineType = WinningLineTypes.NORMAL_PAYLINE, bool bIgnoreAnimationEnabled = false)
            : base(fStartTime, fDuration)
        {
            _bIgnoreAnimationEnabled = bIgnoreAnimationEnabled;
            _winningLineType = winningLineType;
        }

        protected override void FireAction(HydraSymbol pParent)
        {
            pParent.StartAnimation(_winningLineType, _bIgnoreAnimationEnabled);
        }

        protected override void UpdateAction(HydraSymbol pParent)
        {
        }

        /// <summary>
        /// Nothing is stopped here, so the animation keeps running past the action's duration
        /// unless something else stops it.
        /// </summary>
        protected override void EndAction(HydraSymbol pParent)
        {
        }
    }
}
