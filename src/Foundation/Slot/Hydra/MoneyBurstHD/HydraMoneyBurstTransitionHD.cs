namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD
{
	/// <summary>
	/// Plays the free-spin bonus opening (transition composition with the number of spins won)
	/// and closing (tally composition with the amount won) over the reels. InitAssets must run
	/// before Update, Draw or either Start method. The game waits half of each composition before
	/// it swaps the reels, so the swap happens while the art covers the screen.
	/// </summary>
	public class HydraMoneyBurstTransitionHD
	{
		/// <summary>
		/// Time in ms after the composition starts at which the text fades in, and how long it
		/// stays before fading out again.
		/// </summary>
		private const float _TEXT_FADE_IN_DELAY = 500f;
		private const float _TEXT_FADE_DURATION = 250f;

		private HydraMoneyBurstAssetMapHD assetMap_Transition;

		private PhantomSprite pSprite_TransIn;
		private PhantomSprite pSprite_TransOut;
		private PhantomSprite pSprite_NumberOfFreeSpinsText;
		private PhantomSprite pSprite_CreditsWonText;

		/// <summary>
		/// Optional per-game message art: one tile per free-spin award, shown in place of the
		/// spin-count text when a game sets it.
		/// </summary>
		private PhantomSprite pSprite_FreeSpinsMessage;

		private bool bShouldFadeWinAmount;

		public HydraMoneyBurstTransitionHD()
		{
		}

		public void InitAssets(HydraMoneyBurstAssetMapHD assetMap)
		{
			assetMap_Transition = assetMap;

			// Everything is centred on the stage, where the transition compositions are authored.
			PhantomPoint center = new PhantomPoint(assetMap.viewWidth / 2f, assetMap.viewHeight / 2f);

			pSprite_TransIn = new PhantomSprite(assetMap.ae_Transition.Clone());
			pSprite_TransIn.SetMidPosition(center);
			pSprite_TransIn.SetFadeLevel(0f);

			pSprite_TransOut = new PhantomSprite(assetMap.ae_Tally.Clone());
			pSprite_TransOut.SetMidPosition(center);
			pSprite_TransOut.SetFadeLevel(0f);

			pSprite_NumberOfFreeSpinsText = new PhantomSprite(string.Empty, assetMap.pFont_TransitionMessage);
			pSprite_NumberOfFreeSpinsText.SetMidPosition(center);
			pSprite_NumberOfFreeSpinsText.SetFadeLevel(0f);

			pSprite_CreditsWonText = new PhantomSprite(string.Empty, assetMap.pFont_Tally);
			pSprite_CreditsWonText.SetMidPosition(center);
			pSprite_CreditsWonText.SetFadeLevel(0f);

			pSprite_FreeSpinsMessage = null;
			bShouldFadeWinAmount = false;
		}

		/// <summary>
		/// Tiles of tileMap are taken in order of the free-spin awards the game can give (tile 0 for
		/// the smallest); the sprite is drawn at point.
		/// </summary>
		public void SetFSTransitionMessageTileMap(PhantomTileMap tileMap, PhantomPoint point)
		{
			pSprite_FreeSpinsMessage = new PhantomSprite(tileMap);
			pSprite_FreeSpinsMessage.SetMidPosition(point);
			pSprite_FreeSpinsMessage.SetFadeLevel(0f);
		}

		/// <summary>
		/// When set, the amount won fades out with the tally composition instead of staying on
		/// screen until the next transition.
		/// </summary>
		public void SetShouldFadeWinAmout(bool bFade)
		{
			bShouldFadeWinAmount = bFade;
		}

		/// <summary>
		/// iBonusType is the trigger style bit set of the game (1 = sub-reels, 2 = bonus symbols,
		/// 3 = both); the art is the same for every style, only the count changes.
		/// </summary>
		public void StartTransIn(float fStartTime, int iFreeSpinCount, int iBonusType)
		{
			float fDuration = assetMap_Transition.ae_Transition.GetAnimationDuration(-1, -1, -1f);

			pSprite_TransIn.ClearActionsQueue();
			pSprite_TransIn.SetFadeLevel(1f);
			pSprite_TransIn.QueueStartAnimation(fStartTime);
			pSprite_TransIn.QueuePlaySound(fStartTime, assetMap_Transition.pSample_MoneyBurstTransitionOpen);
			pSprite_TransIn.QueueFade(fStartTime + fDuration, 1f, 0f, 0f);

			PhantomSprite textSprite = pSprite_NumberOfFreeSpinsText;
			if (pSprite_FreeSpinsMessage != null)
			{
				// The message art replaces the plain count; its tiles follow the award order, so
				// the count picks the tile by its position among the awards.
				pSprite_FreeSpinsMessage.SetCurrentTile(GetMessageTile(iFreeSpinCount));
				textSprite = pSprite_FreeSpinsMessage;
			}
			else
			{
				pSprite_NumberOfFreeSpinsText.SetText(iFreeSpinCount.ToString());
			}
			textSprite.ClearActionsQueue();
			textSprite.SetFadeLevel(0f);
			textSprite.QueueFade(fStartTime + _TEXT_FADE_IN_DELAY, 0f, 1f, _TEXT_FADE_DURATION);
			textSprite.QueueFade(fStartTime + fDuration - _TEXT_FADE_DURATION, 1f, 0f, _TEXT_FADE_DURATION);
		}

		public void StartTransOut(float fStartTime, string sAmountWon)
		{
			float fDuration = assetMap_Transition.ae_Tally.GetAnimationDuration(-1, -1, -1f);

			pSprite_TransOut.ClearActionsQueue();
			pSprite_TransOut.SetFadeLevel(1f);
			pSprite_TransOut.QueueStartAnimation(fStartTime);
			pSprite_TransOut.QueuePlaySound(fStartTime, assetMap_Transition.pSample_MoneyBurstTransCloseV4);
			pSprite_TransOut.QueueFade(fStartTime + fDuration, 1f, 0f, 0f);

			pSprite_CreditsWonText.SetText(sAmountWon);
			pSprite_CreditsWonText.ClearActionsQueue();
			pSprite_CreditsWonText.SetFadeLevel(0f);
			pSprite_CreditsWonText.QueueFade(fStartTime + _TEXT_FADE_IN_DELAY, 0f, 1f, _TEXT_FADE_DURATION);
			if (bShouldFadeWinAmount)
			{
				pSprite_CreditsWonText.QueueFade(fStartTime + fDuration - _TEXT_FADE_DURATION, 1f, 0f, _TEXT_FADE_DURATION);
			}
			else
			{
				pSprite_CreditsWonText.QueueFade(fStartTime + fDuration, 1f, 0f, 0f);
			}
		}

		/// <summary>
		/// Tile for a spin count: the games using message art award 5, 15 or 25 spins, tiles 0 to 2;
		/// any other count is clamped into the tiles the map has.
		/// </summary>
		private int GetMessageTile(int iFreeSpinCount)
		{
			int iTile = (iFreeSpinCount - 5) / 10;
			int iLastTile = pSprite_FreeSpinsMessage.GetNumberOfTiles() - 1;
			if (iTile > iLastTile)
			{
				iTile = iLastTile;
			}
			if (iTile < 0)
			{
				iTile = 0;
			}
			return iTile;
		}

		public void Update()
		{
			pSprite_TransIn.Update();
			pSprite_TransOut.Update();
			pSprite_NumberOfFreeSpinsText.Update();
			pSprite_CreditsWonText.Update();
			if (pSprite_FreeSpinsMessage != null)
			{
				pSprite_FreeSpinsMessage.Update();
			}
		}

		/// <summary>
		/// The text is drawn over its composition.
		/// </summary>
		public void Draw()
		{
			pSprite_TransIn.Draw();
			pSprite_NumberOfFreeSpinsText.Draw();
			if (pSprite_FreeSpinsMessage != null)
			{
				pSprite_FreeSpinsMessage.Draw();
			}
			pSprite_TransOut.Draw();
			pSprite_CreditsWonText.Draw();
		}
	}
}
