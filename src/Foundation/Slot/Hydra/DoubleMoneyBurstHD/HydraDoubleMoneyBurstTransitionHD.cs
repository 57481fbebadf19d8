/*
 * Shows the bonus transitions: one animation announces the bonus type and its free spin count, and
 * another reveals the amount won when the bonus ends. InitAssets builds every sprite from the
 * asset map and coordinate table. It must run before Update, Draw or either Start method, since
 * the sprites are null until then. StartTransInClosing points two slots, the current message and
 * the spin-count text, at prebuilt sprites chosen by bonus type and queues their timed fades.
 * StartTransOutClosing queues the amount reveal.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurstHD
{
	public class HydraDoubleMoneyBurstTransitionHD
	{
		public PhantomSprite pSprite_CreditsWonText;
		/// <summary>
		/// Slot that SetTransitionInText points at one of the three scaled text sprites, so setting
		/// its text writes into that sprite.
		/// </summary>
		public PhantomSprite pSprite_NumberOfFreeSpinsText;
		public PhantomSprite pSprite_TransMessageBigScale120Percent;
		public PhantomSprite pSprite_TransMessageSetScale70Percent;
		public PhantomSprite pSprite_TransMessageBothSetScale60Percent;
		/// <summary>
		/// Layout table read at indexes 29 to 34, so it must hold at least 35 rects.
		/// </summary>
		private PhantomRect[] pRects_SourceCoords;
		private HydraDoubleMoneyBurstAssetMapHD assetMap_Transition;
		public PhantomSprite pSprite_BonusTransIn;
		public PhantomSprite pSprite_ThreeBonusSymbolTransMessage;
		private PhantomSprite pSprite_BothSetsHeldTransMessage;
		private PhantomSprite pSprite_TopSetHeldTransMessage;
		private PhantomSprite pSprite_BotSetHeldTransMessage;
		private PhantomSprite pSprite_BonusMessageBackground;
		/// <summary>
		/// Slot that holds one of the four message sprites below once a bonus type is chosen.
		/// </summary>
		private PhantomSprite pSprite_CurrentBonusMessage;
		public PhantomSprite pSprite_BonusTransOut;
		public HydraDoubleMoneyBurstTransitionHD() : base()
		{
		}

		public void InitAssets(HydraDoubleMoneyBurstAssetMapHD assetMap, PhantomRect[] coords)
		{
			this.assetMap_Transition = assetMap;
			this.pRects_SourceCoords = coords;
			// Blank placeholders, so Update and Draw have something to call before the first
			// transition picks real sprites.
			this.pSprite_CurrentBonusMessage = new PhantomSprite();
			this.pSprite_NumberOfFreeSpinsText = new PhantomSprite();
			// The three spin-count styles share one font and differ in scale and position: 120%
			// for the three-symbol bonus, 70% for one set held and 60% for both sets.
			this.pSprite_TransMessageBigScale120Percent = new PhantomSprite(string.Empty, assetMap.pFont_TransitionMessage);
			this.pSprite_TransMessageBigScale120Percent.SetMidPosition(this.pRects_SourceCoords[32].Center());
			this.pSprite_TransMessageBigScale120Percent.SetScale(1.2f);
			this.pSprite_TransMessageBigScale120Percent.SetFadeLevel(0f);
			this.pSprite_TransMessageSetScale70Percent = new PhantomSprite(string.Empty, assetMap.pFont_TransitionMessage);
			this.pSprite_TransMessageSetScale70Percent.SetMidPosition(this.pRects_SourceCoords[33].Center());
			this.pSprite_TransMessageSetScale70Percent.SetScale(0.7f);
			this.pSprite_TransMessageSetScale70Percent.SetFadeLevel(0f);
			this.pSprite_TransMessageBothSetScale60Percent = new PhantomSprite(string.Empty, assetMap.pFont_TransitionMessage);
			this.pSprite_TransMessageBothSetScale60Percent.SetMidPosition(this.pRects_SourceCoords[34].Center());
			this.pSprite_TransMessageBothSetScale60Percent.SetScale(0.6f);
			this.pSprite_TransMessageBothSetScale60Percent.SetFadeLevel(0f);
			this.pSprite_BonusTransIn = new PhantomSprite();
			// Each transition sprite plays its own clone of the asset map's composition.
			this.pSprite_BonusTransIn.CreateFromAnimatingAEComposition(assetMap.ae_BonusTransIn.Clone());
			this.pSprite_BonusTransIn.SetMidPosition(this.pRects_SourceCoords[29].Center());
			this.pSprite_BonusTransIn.SetFadeLevel(0f);
			this.pSprite_BonusTransOut = new PhantomSprite();
			this.pSprite_BonusTransOut.CreateFromAnimatingAEComposition(assetMap.ae_BonusTransOut.Clone());
			this.pSprite_BonusTransOut.SetMidPosition(this.pRects_SourceCoords[29].Center());
			this.pSprite_BonusTransOut.SetFadeLevel(0f);
			this.pSprite_CreditsWonText = new PhantomSprite(string.Empty, assetMap.pFont_Tally);
			// Keeps the amount text within the width of its rect.
			this.pSprite_CreditsWonText.SetDrawWithinWidth(this.pRects_SourceCoords[31].w);
			this.pSprite_CreditsWonText.SetMidPosition(this.pRects_SourceCoords[31].Center());
			this.pSprite_CreditsWonText.SetFadeLevel(0f);
			this.pSprite_ThreeBonusSymbolTransMessage = new PhantomSprite(assetMap.pTexture_ThreeBonusSymbolTransMessage);
			// All four message sprites share the center of rect 30; only the one held in
			// pSprite_CurrentBonusMessage is updated and drawn.
			this.pSprite_ThreeBonusSymbolTransMessage.SetMidPosition(this.pRects_SourceCoords[30].Center());
			this.pSprite_ThreeBonusSymbolTransMessage.SetFadeLevel(0f);
			this.pSprite_BothSetsHeldTransMessage = new PhantomSprite(assetMap.pTexture_BothSetsHeldTransMessage);
			this.pSprite_BothSetsHeldTransMessage.SetMidPosition(this.pRects_SourceCoords[30].Center());
			this.pSprite_BothSetsHeldTransMessage.SetFadeLevel(0f);
			this.pSprite_TopSetHeldTransMessage = new PhantomSprite(assetMap.pTexture_TopSetHeldTransMessage);
			this.pSprite_TopSetHeldTransMessage.SetMidPosition(this.pRects_SourceCoords[30].Center());
			this.pSprite_TopSetHeldTransMessage.SetFadeLevel(0f);
			this.pSprite_BotSetHeldTransMessage = new PhantomSprite(assetMap.pTexture_BotSetHeldTransMessage);
			this.pSprite_BotSetHeldTransMessage.SetMidPosition(this.pRects_SourceCoords[30].Center());
			this.pSprite_BotSetHeldTransMessage.SetFadeLevel(0f);
			this.pSprite_BonusMessageBackground = new PhantomSprite(assetMap.pTexture_BonusMessageBackground);
			this.pSprite_BonusMessageBackground.SetMidPosition(this.pRects_SourceCoords[29].Center());
			this.pSprite_BonusMessageBackground.SetFadeLevel(0f);
		}

		public void Update()
		{
			// Only the two slots and the fixed sprites advance here; unselected message and text
			// sprites are not updated.
			this.pSprite_BonusMessageBackground.Update();
			this.pSprite_CurrentBonusMessage.Update();
			this.pSprite_BonusTransIn.Update();
			this.pSprite_BonusTransOut.Update();
			this.pSprite_CreditsWonText.Update();
			this.pSprite_NumberOfFreeSpinsText.Update();
		}

		public float StartTransInClosing(float fStartTime, int iFreeSpinCount, int iBonusType)
		{
			// fStartTime is not used, and all times count from now. The animation and open sound
			// start at 0; message, count and background go to full at 500 and are hidden at 4500;
			// the transition sprite is hidden at 8000.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fMessageDuration = 4000f;
			// Must come first, because the slots it sets are the sprites that the text and fades
			// below go to.
			this.SetTransitionInText(iFreeSpinCount, iBonusType);
			this.pSprite_BonusTransIn.SetFadeLevel(1f);
			this.pSprite_BonusTransIn.QueueStartAnimation(fTime);
			this.pSprite_BonusTransIn.QueuePlaySound(fTime, this.assetMap_Transition.pSample_MoneyBurstTransitionOpen);
			this.pSprite_NumberOfFreeSpinsText.SetText(iFreeSpinCount.ToString());
			this.pSprite_NumberOfFreeSpinsText.QueueFade(fTime + 500f, 1f, 1f);
			this.pSprite_CurrentBonusMessage.QueueFade(fTime + 500f, 1f, 1f);
			this.pSprite_BonusMessageBackground.QueueFade(fTime + 500f, 1f, 1f);
			this.pSprite_CurrentBonusMessage.QueueFade(fTime + fMessageDuration + 500f, 0f, 0f);
			this.pSprite_NumberOfFreeSpinsText.QueueFade(fTime + fMessageDuration + 500f, 0f, 0f);
			this.pSprite_BonusMessageBackground.QueueFade(fTime + fMessageDuration + 500f, 0f, 0f);
			this.pSprite_BonusTransIn.QueueFade(fTime + 8000f, 0f, 0f);
			// The returned 3500 is fixed and not taken from the queued times.
			return 3500f;
		}

		public float StartTransOutClosing(float fStartTime, string sAmountWon)
		{
			// Also ignores fStartTime. The amount fades in at 500, the close sound plays at 2300,
			// the amount fades out at 2500 and the transition sprite is hidden at 5000; the fixed
			// 2000 is returned.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float result = 2000f;
			this.pSprite_CreditsWonText.QueueFade(fTime + 500f, 0f, 1f, 1f);
			this.SetTransitionOutText(sAmountWon);
			this.pSprite_BonusTransOut.SetFadeLevel(1f);
			this.pSprite_BonusTransOut.QueueStartAnimation(fTime);
			this.pSprite_BonusTransOut.QueuePlaySound(fTime + 2300f, this.assetMap_Transition.pSample_MoneyBurstTransCloseV4);
			this.pSprite_CreditsWonText.QueueFade(fTime + 2500f, 1f, 0f, 1f);
			this.pSprite_BonusTransOut.QueueFade(fTime + 5000f, 0f, 0f);
			return result;
		}

		private void SetTransitionOutText(string sAmountWon)
		{
			this.pSprite_CreditsWonText.SetText(sAmountWon);
		}

		private void SetTransitionInText(int iFreeSpinCount, int iBonusType)
		{
			// Types 1 and 5 show the top-set message and 2 and 6 the bottom-set one. Types 3 and 7
			// show both sets with smaller text, and 4 shows the three-symbol message with the
			// largest text. Any other value only logs, so the slots keep what they held, which on
			// the first call are the blank placeholders.
			switch (iBonusType)
			{
			case 1:
				this.pSprite_CurrentBonusMessage = this.pSprite_TopSetHeldTransMessage;
				this.pSprite_NumberOfFreeSpinsText = this.pSprite_TransMessageSetScale70Percent;
				break;
			case 5:
				this.pSprite_CurrentBonusMessage = this.pSprite_TopSetHeldTransMessage;
				this.pSprite_NumberOfFreeSpinsText = this.pSprite_TransMessageSetScale70Percent;
				break;
			case 2:
				this.pSprite_CurrentBonusMessage = this.pSprite_BotSetHeldTransMessage;
				this.pSprite_NumberOfFreeSpinsText = this.pSprite_TransMessageSetScale70Percent;
				break;
			case 6:
				this.pSprite_CurrentBonusMessage = this.pSprite_BotSetHeldTransMessage;
				this.pSprite_NumberOfFreeSpinsText = this.pSprite_TransMessageSetScale70Percent;
				break;
			case 3:
				this.pSprite_CurrentBonusMessage = this.pSprite_BothSetsHeldTransMessage;
				this.pSprite_NumberOfFreeSpinsText = this.pSprite_TransMessageBothSetScale60Percent;
				break;
			case 7:
				this.pSprite_CurrentBonusMessage = this.pSprite_BothSetsHeldTransMessage;
				this.pSprite_NumberOfFreeSpinsText = this.pSprite_TransMessageBothSetScale60Percent;
				break;
			case 4:
				this.pSprite_CurrentBonusMessage = this.pSprite_ThreeBonusSymbolTransMessage;
				this.pSprite_NumberOfFreeSpinsText = this.pSprite_TransMessageBigScale120Percent;
				break;
			default:
				PhantomLog.DebugWarning("invalid bonus given to transition.", new object[0]);
				break;
			}
		}

		public void Draw()
		{
			// Background first, so the message and count sit on it; the in and out animations and
			// then the amount are drawn above.
			this.pSprite_BonusMessageBackground.Draw();
			this.pSprite_CurrentBonusMessage.Draw();
			this.pSprite_NumberOfFreeSpinsText.Draw();
			this.pSprite_BonusTransIn.Draw();
			this.pSprite_BonusTransOut.Draw();
			this.pSprite_CreditsWonText.Draw();
		}
	}
}
