/*
 * A dashboard that adds a good-luck message sprite to HydraDashboard. At spin start it fades the
 * message in and hides the win meter (meter 8 of the current mode). When payouts start it fades
 * the message out and shows the win meter, and when free spins trigger it fades the message out.
 * Draw updates the sprite after the base draw. Listeners added in AddSlotEventListeners are
 * removed in Deinit, so both lists must change together.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex;

public class HydraVelranexProViewDashBoard : HydraDashboard
{
   private const float _FLOAT0 = 0f;
   private const float _FLOAT1 = 1f;
   /// <summary>
   /// Fade length passed to every QueueFade call, along with the current PhantomGetTimeMS time.
   /// </summary>
   private const float _STANDARD_DURATION = 250f;

   protected PhantomSprite pSprite_GoodLuckMessage; 
   
   public HydraVelranexProViewDashBoard(PhantomTexture messageTexture, PhantomPoint messagePoint, bool bShowAsCash = true) : base(bShowAsCash)
   {
      pSprite_GoodLuckMessage = new PhantomSprite();
      pSprite_GoodLuckMessage.CreateFromPhantomTexture(messageTexture);
      pSprite_GoodLuckMessage.SetMidPosition(messagePoint);
      // The message starts fully faded but visible, so only its fade level decides whether it
      // shows.
      pSprite_GoodLuckMessage.SetFadeLevel(_FLOAT0);
      pSprite_GoodLuckMessage.SetVisible(true);
   }

   protected override void AddSlotEventListeners()
   {
      base.AddSlotEventListeners();
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, HandlePayout);
      SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
   }

   public override void Deinit()
   {
      base.Deinit();
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS, HandlePayout);
      SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_TRIGGERED, HandleFreeSpinsTriggered);
   }
   
   public override void Draw()
   {
      base.Draw();
      // Update runs before Draw so that queued fades move forward each frame.
      pSprite_GoodLuckMessage.Update();
      pSprite_GoodLuckMessage.Draw();
   }

   protected override void HandleFreeSpinsTriggered(SlotEvent e)
   {
      pSprite_GoodLuckMessage.QueueFade(PhantomUtil.PhantomGetTimeMS(), _FLOAT1, _FLOAT0, _STANDARD_DURATION);
   }

   public override void HandlePayout(SlotEvent e)
   {
      //show win meter
      base.HandlePayout(e);
      pSprite_GoodLuckMessage.QueueFade(PhantomUtil.PhantomGetTimeMS(), _FLOAT1, _FLOAT0, _STANDARD_DURATION);
      // Meter 8 is the win meter that CreateDashboard fills in both modes; GetMode picks which
      // mode's meters are used.
      pMeters[GetMode()][8].SetVisible(true);
   }

   public override void HandleSpinStarted(SlotEvent e)
   {
      //show good luck meter, hide win meter
      base.HandleSpinStarted(e);
      // Fades from 0 to 1, the reverse of the payout and free-spins fades.
      pSprite_GoodLuckMessage.QueueFade(PhantomUtil.PhantomGetTimeMS(), _FLOAT0, _FLOAT1, _STANDARD_DURATION);
      pMeters[GetMode()][8].SetVisible(false);
   }
}
