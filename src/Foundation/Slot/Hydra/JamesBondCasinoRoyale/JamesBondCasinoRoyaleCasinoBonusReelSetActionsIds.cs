namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
  public partial class JamesBondCasinoRoyaleCasinoBonusReelSetActions
  {
    /// <summary>
    /// States of iReelSetStateID that the card pick'em sets: 0 waits to be called, 1 attaches
    /// the multiplier card (InitAttachMultiplier), 2 activates a reel set (InitActivateReelSet).
    /// </summary>
    public const int REEL_SET_ACTION_DEACTIVATED = 0;
    public const int REEL_SET_ACTION_MULTIPLIER_CARD_PICKED = 1;
    public const int REEL_SET_ACTION_ACTIVATED = 2;
  }
}
