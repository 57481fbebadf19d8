/*
 * Configures a slot game with 5 reels and 4 rows: its screen rects, reel placement, big-win
 * celebrations, and the overlay animations for free-spin awards, retriggers, five-of-a-kind wins
 * and the free-spin tally. Startup runs in stages that depend on each other: InitAssetBundles
 * loads the two asset maps, InitCoords fills the rect table, and InitPhantomSprites and
 * InitCelebrations then read both. Each overlay phase has an Init method that queues timed fades,
 * scales and sounds on sprites. The matching Update method waits until a sprite's action queue
 * reports complete and then calls CheckPayoutStatus. RenderGameOverlay updates and draws every
 * sprite each frame, so it is what advances those queues. A second class loads the sound samples
 * for this layout by name from their bundle.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByFour
{
	/// <summary>
	/// Abstract layer over HydraGPlusSlotGame that fixes the grid at 5 by 4 and overrides its init,
	/// phase and render hooks with this layout's coordinates, sprites and timings.
	/// </summary>
	public abstract class HydraGPlusFiveByFourSlotGame : HydraGPlusSlotGame
	{
		/// <summary>
		/// Image and animation assets, built in InitAssetBundles; InitPhantomSprites and
		/// InitCelebrations dereference it, so both must run after it.
		/// </summary>
		protected HydraGPlusFiveByFourAssetMap assetMap_GPlusFiveByFour;
		/// <summary>
		/// Sounds specific to this layout: big-win stingers, one trigger sample per reel and four
		/// anticipation samples.
		/// </summary>
		protected HydraGPlusFiveByFourSoundAssetMap assetMap_GPlusFiveByFourSounds;

		/// <summary>
		/// Indexed by casting a GPlusFiveByFourMappedRect value to int, so every value used as an
		/// index must be below 43 or the access throws IndexOutOfRangeException.
		/// </summary>
		protected PhantomRect[] pRects_GPlusFiveByFourCoords = new PhantomRect[43];
		protected PhantomSprite pSprite_ClickToContinue;
		/// <summary>
		/// Built with no asset and never drawn; its action queue serves only as a timer that gates
		/// each step of the click-to-continue state machine in UpdateFSClickToContinue.
		/// </summary>
		protected PhantomSprite pSprite_ClickToContinueDummy = new PhantomSprite();
		/// <summary>
		/// Timer sprite with no asset; its single dummy action marks when the five-of-a-kind
		/// display may end, and UpdateFiveOfAKind polls it.
		/// </summary>
		protected PhantomSprite pSprite_FiveOfAKindDummy = new PhantomSprite();
		/// <summary>
		/// Sound scheduler with no asset; it carries queued play and stop calls for the symbol
		/// transition sample, so clearing its queue cancels any pending replay.
		/// </summary>
		protected PhantomSprite pSprite_FiveOfAKindSoundTimer = new PhantomSprite();
		protected PhantomSprite pSprite_TallyPanel;
		protected PhantomSprite pSprite_TallyText;
		protected PhantomSprite pSprite_Retrigger;
		protected PhantomSprite pSprite_FiveOfAKindSingular;
		protected PhantomSprite pSprite_FiveOfAKindPlural;
		protected PhantomSprite pSprite_FiveOfAKindNumber;
		protected PhantomSprite pSprite_FreeSpinsWords;
		protected PhantomSprite pSprite_AwardedWord;
		protected PhantomSprite pSprite_FreeSpinNumber;

		/// <summary>
		/// Tile frame range for the free-spin count graphic, set in ShowFreeSpinsAwardedText and
		/// reset to -1 on every spin.
		/// </summary>
		protected int iFSNumStartFrame;
		protected int iFSNumEndFrame;

		/// <summary>
		/// Holds HydraGPlusFiveByFourFSClickToContinueSubState values stored as int; Invalid is
		/// both the entry state and the state after the sequence finishes.
		/// </summary>
		protected int m_eHydraGPlusFiveByFourSubGameState;

		/// <summary>
		/// Enables the per-reel trigger sounds in HandleReelLandedEvent; nothing in this class
		/// assigns it.
		/// </summary>
		protected bool bOkToPlayBaseBonusTrigSound;
		/// <summary>
		/// Per-spin copy of bOkToPlayBaseBonusTrigSound; the first landed reel with no bonus symbol
		/// clears it, which silences trigger sounds for the rest of that spin.
		/// </summary>
		private bool bBaseTrigToggle;

		/// <summary>
		/// Static, so its value is shared by every instance; InitCelebrations reads it and Dispose
		/// resets it to false, so it must be set again before each new game's celebrations are
		/// built.
		/// </summary>
		public static bool CONFIG_BigWinsUseAnimations = false;

		/// <summary>
		/// Calls the base first so these grid sizes replace whatever the base assigned.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();

			iNumberOfReels = 5;
			iNumberOfRows = 4;
		}

		/// <summary>
		/// Both bundle names must be keys in pLoadedBundles; if either is absent, the dictionary
		/// indexer throws KeyNotFoundException.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			assetMap_GPlusFiveByFour = new HydraGPlusFiveByFourAssetMap(pLoadedBundles["HydraGPlusFiveByFourSlim.unity3d"], stageWidth, stageHeight);
			assetMap_GPlusFiveByFourSounds = new HydraGPlusFiveByFourSoundAssetMap(pLoadedBundles["HydraGPlusFiveByFourSlimSounds.unity3d"], stageWidth, stageHeight);
		}

		/// <summary>
		/// Every overlay sprite starts at fade level 0 and is centred on its rect; the phase
		/// methods reveal them later with queued fades.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// Only this tile map is cloned; the other sprites are built directly from the asset
			// map's tile maps.
			pSprite_ClickToContinue = new PhantomSprite(assetMap_GPlusFiveByFour.pAnimTileMap_ClickToStart.Clone());
			pSprite_ClickToContinue.SetFadeLevel(0.0f);
			pSprite_ClickToContinue.SetMidPosition(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_ClickToPlay].Center());

			pSprite_FiveOfAKindSingular = new PhantomSprite(assetMap_GPlusFiveByFour.pAnimTileMap_FiveOfAKindSingle);
			pSprite_FiveOfAKindSingular.SetFadeLevel(0.0f);
			pSprite_FiveOfAKindSingular.SetMidPosition(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FiveOfAKindSymbol].Center());

			pSprite_FiveOfAKindPlural = new PhantomSprite(assetMap_GPlusFiveByFour.pAnimTileMap_FiveOfAKindPlural);
			pSprite_FiveOfAKindPlural.SetFadeLevel(0.0f);
			pSprite_FiveOfAKindPlural.SetMidPosition(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FiveOfAKindPlural].Center());

			pSprite_FiveOfAKindNumber = new PhantomSprite(assetMap_GPlusFiveByFour.pTileMap_FiveOfAKindNumbers);
			pSprite_FiveOfAKindNumber.SetFadeLevel(0.0f);
			pSprite_FiveOfAKindNumber.SetMidPosition(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FiveOfAKindNumber].Center());

			pSprite_TallyPanel = new PhantomSprite(assetMap_GPlusFiveByFour.pTileMap_CreditsWon);
			pSprite_TallyPanel.SetFadeLevel(0.0f);
			pSprite_TallyPanel.SetMidPosition(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinsTallyPanel].Center());

			// Starts with empty text; InitFSTallyBonus fills in the credits string and clears it
			// again, and SetDrawWithinWidth limits the text to the rect's w.
			pSprite_TallyText = new PhantomSprite(string.Empty, assetMap_GPlus.pFont_GPlus5x4BigWinPanelFont);
			pSprite_TallyText.SetFadeLevel(0.0f);
			pSprite_TallyText.SetMidPosition(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinsTallyText].Center());
			pSprite_TallyText.SetDrawWithinWidth(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinsTallyText].w);

			pSprite_FreeSpinsWords = new PhantomSprite(assetMap_GPlusFiveByFour.pAnimTileMap_FreeSpinsText);
			pSprite_FreeSpinsWords.SetFadeLevel(0.0f);
			pSprite_FreeSpinsWords.SetMidPosition(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinsText].Center());

			pSprite_AwardedWord = new PhantomSprite(assetMap_GPlusFiveByFour.pAnimTileMap_AwardedText);
			pSprite_AwardedWord.SetFadeLevel(0.0f);
			pSprite_AwardedWord.SetMidPosition(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_AwardedText].Center());

			pSprite_FreeSpinNumber = new PhantomSprite(assetMap_GPlusFiveByFour.pTileMap_FreeSpinNumbers);
			pSprite_FreeSpinNumber.SetFadeLevel(0.0f);
			// Centred on the same rect as pSprite_FreeSpinsWords, so the count graphic and the
			// words are drawn on the same midpoint.
			pSprite_FreeSpinNumber.SetMidPosition(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinsText].Center());

			pSprite_Retrigger = new PhantomSprite(assetMap_GPlusFiveByFour.pAnimTileMap_Retrigger);
			pSprite_Retrigger.SetFadeLevel(0.0f);
			pSprite_Retrigger.SetMidPosition(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_RetriggerSprite].Center());
		}

		/// <summary>
		/// Fills the rect table that the sprites, reel layout and dashboard message use; it must
		/// run before InitPhantomSprites and InitReelSet read the entries.
		/// </summary>
		protected override void InitCoords()
		{
			base.InitCoords();

			// SLOT BACKGROUND BLACK BOX
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_BlackBox] = new PhantomRect(0.215625f, 0.71666664f, 0.0703125f, 0.125f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_CenterPanelBlackBox] = new PhantomRect(0.28984374f, 0.71666664f, 0.06875f, 0.125f);

			// PAYTABLE SPRITE RECTS
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_TriggerCTAButton] = new PhantomRect(0.5023438f, 0.76805556f, 0.028125f, 0.07361111f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_BackToBaseCTAButton] = new PhantomRect(0.58984375f, 0.76805556f, 0.02734375f, 0.07361111f);

			// FS WHEEL WON BLACK BOX & CTA
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_2FreeSpinsBlackBox] = new PhantomRect(0.6226562f, 0.71666664f, 0.16015625f, 0.125f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_BackToBaseCTABar] = new PhantomRect(0.6921875f, 0.82361114f, 0.02109375f, 0.015277778f);

			//CENTER PANEL 'SPINNING WIN +______'
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_CenterPanelTransparentBarArea] = new PhantomRect(0.29296875f, 0.75277776f, 0.0609375f, 0.05277778f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_SpinningWinNumberCreditsArea] = new PhantomRect(0.21953125f, 0.725f, 0.13515624f, 0.09583333f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_MessageArea] = new PhantomRect(0.365625f, 0.7236111f, 0.24765626f, 0.036111113f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_TimerDigitsArea] = new PhantomRect(0.365625f, 0.77916664f, 0.12890625f, 0.044444446f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_TimerSeparatorArea] = new PhantomRect(0.5367187f, 0.77916664f, 0.04765625f, 0.044444446f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_CreditBetDenomArea] = new PhantomRect(0.62578124f, 0.725f, 0.15390626f, 0.09583333f);

			// REEL RECTS
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_Reel0] = new PhantomRect(0.21953125f, 0.033333335f, 0.1109375f, 0.64444447f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_Reel1] = new PhantomRect(0.33203125f, 0.033333335f, 0.1109375f, 0.64444447f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_Reel2] = new PhantomRect(0.44453126f, 0.033333335f, 0.1109375f, 0.64444447f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_Reel3] = new PhantomRect(0.5570313f, 0.033333335f, 0.1109375f, 0.64444447f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_Reel4] = new PhantomRect(0.6695312f, 0.033333335f, 0.1109375f, 0.64444447f);
			// Same first three values as Reel0; its fourth value is a quarter of the reel's
			// (0.64444447 / 4 ≈ 0.16111112), the same fraction as one of four rows.
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_ReelLeftMostMask] = new PhantomRect(0.21953125f, 0.033333335f, 0.1109375f, 0.16111112f);

			// These big-win entries live in the rect table; InitCelebrations passes the
			// celebration manager rects from pList_HydraCelebrationCoords instead, and the countup
			// values there differ (0.06666667 here, 0.055555556 at BigWinCountup).
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_BigWin] = new PhantomRect(0.14140625f, 0.016666668f, 0.703125f, 0.3472222f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_BigWinCountupRoll] = new PhantomRect(0.31328124f, 0.06666667f, 0.37109375f, 0.09583333f);

			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_SuperBigWin] = new PhantomRect(0.125f, 0.016666668f, 0.7421875f, 0.4875f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_SuperBigWinCountupRoll] = new PhantomRect(0.2859375f, 0.13333334f, 0.4265625f, 0.11111111f);

			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_MegaBigWin] = new PhantomRect(0.125f, 0.016666668f, 0.75f, 0.37222221f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_MegaBigWinCountupRoll] = new PhantomRect(0.29453126f, 0.06666667f, 0.40859374f, 0.12222222f);

			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinsTallyPanel] = new PhantomRect(0.125f, 0.016666668f, 0.75f, 0.3472222f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinsTallyText] = new PhantomRect(0.3421875f, 0.14583333f, 0.3140625f, 0.1388889f);

			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FiveOfAKindSymbol] = new PhantomRect(0.2640625f, 0.05f, 0.46875f, 0.1388889f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FiveOfAKindPlural] = new PhantomRect(0.2640625f, 0.20694445f, 0.46875f, 0.1388889f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FiveOfAKindNumber] = new PhantomRect(0.4515625f, 0.033333335f, 0.09765625f, 0.1736111f);

			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_RetriggerSprite] = new PhantomRect(0.19921875f, 0.044444446f, 0.61328125f, 0.14305556f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_ClickToPlay] = new PhantomRect(0.24296875f, 0.3888889f, 0.51484376f, 0.15138888f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinsText] = new PhantomRect(0.16953126f, 0.059722222f, 0.66015625f, 0.15277778f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_AwardedText] = new PhantomRect(0.2765625f, 0.2125f, 0.44765624f, 0.15277778f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_NumFreeSpinsNotice] = new PhantomRect(0.22265625f, 0.55972224f, 0.5546875f, 0.094444446f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_TapPromoText] = new PhantomRect(0.24296875f, 0.50555557f, 0.51484376f, 0.15138888f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinCTA] = new PhantomRect(0.3796875f, 0.31666666f, 0.2421875f, 0.18055555f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinTapMeter] = new PhantomRect(0.3796875f, 0.083333336f, 0.303125f, 0.2f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_FreeSpinMiniMeter] = new PhantomRect(0.31875f, 0.07777778f, 0.0875f, 0.115277775f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_MidGameTopperArea] = new PhantomRect(0.125f, 0.016666668f, 0.75f, 0.8333333f);

			//MAIN SCREEN BONUS TIMER AREAS
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_BonusMessageArea] = new PhantomRect(0.33671874f, 0.7722222f, 0.32734376f, 0.06111111f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_BonusTimerDigitsArea] = new PhantomRect(0.44296876f, 0.78055555f, 0.11484375f, 0.034722224f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_BonusCreditsArea] = new PhantomRect(0.6171875f, 0.78194445f, 0.0375f, 0.030555556f);
			pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_BonusMultiplierArea] = new PhantomRect(0.34609374f, 0.78194445f, 0.0375f, 0.030555556f);
		}

		/// <summary>
		/// The base builds pListReelSets[iSetID], so it must run first; the override then points
		/// that set's dashboard message at the MessageArea rect.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			pListReelSets[iSetID].SetDashboardMessageRect(pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_MessageArea]);
		}

		/// <summary>
		/// Replaces any list the base built with a fresh one.
		/// </summary>
		protected override void InitCelebrationCoords()
		{
			base.InitCelebrationCoords();

			// Pre-filled with NumCelebrationCoords zero rects so every index exists before the
			// assignments below; any index not assigned keeps its zero rect.
			pList_HydraCelebrationCoords = new PhantomArrayList<PhantomRect>();

			for (int i = 0; i < (int)GPlusFiveByFourCelebrationCoords.NumCelebrationCoords; ++i)
			{
				pList_HydraCelebrationCoords.Add(new PhantomRect(0.0f, 0.0f, 0.0f, 0.0f));
			}

			// Big and WinCredits both reuse the same values as the CreditBetDenomArea rect in
			// InitCoords.
			pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_CelebrationBig] = new PhantomRect(0.62578124f, 0.725f, 0.15390626f, 0.09583333f);
			pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_CelebrationWinCredits] = new PhantomRect(0.62578124f, 0.725f, 0.15390626f, 0.09583333f);

			pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_CelebrationBigWin] = new PhantomRect(0.14140625f, 0.016666668f, 0.703125f, 0.3472222f);
			pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_CelebrationSuperBigWin] = new PhantomRect(0.125f, 0.016666668f, 0.7421875f, 0.4875f);
			pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_CelebrationMegaBigWin] = new PhantomRect(0.125f, 0.016666668f, 0.75f, 0.37222221f);

			pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_BigWinCountup] = new PhantomRect(0.31328124f, 0.055555556f, 0.37109375f, 0.09583333f);
			pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_SuperBigWinCountup] = new PhantomRect(0.2859375f, 0.12222222f, 0.4265625f, 0.11111111f);
			pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_MegaBigWinCountup] = new PhantomRect(0.29453126f, 0.055555556f, 0.40859374f, 0.12222222f);
		}

		/// <summary>
		/// Builds a new celebration manager, so it must run after InitCelebrationCoords and after
		/// CONFIG_BigWinsUseAnimations has been set.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			// pSlotCelebrationManager is typed as the base manager, so each call below that only
			// the 5x4 manager offers needs this cast.
			pSlotCelebrationManager = new HydraGPlusFiveByFourSlotCelebrations(ShowAsCash);
			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).SetBigWinsUseAnimations(CONFIG_BigWinsUseAnimations);

			pSlotCelebrationManager.InitCelebrationCountupFont(assetMap_GPlus.pFont_GPlus5x4BigWinPanelFont, pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_BigWinCountup]);
			// The same win-meter font and the same CelebrationBig rect are passed for both pairs
			// of arguments.
			pSlotCelebrationManager.InitWinFonts(assetMap_GPlus.pFont_GPlus5x4WinMeterFont, assetMap_GPlus.pFont_GPlus5x4WinMeterFont, pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_CelebrationBig], pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_CelebrationBig]);

			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).AddMainAreaTileMap(assetMap_GPlusFiveByFour.pTileMap_BigWin, (int)CelebrationType.kCelebrationType_BigWin, pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_CelebrationBigWin]);
			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).AddMainAreaTileMap(assetMap_GPlusFiveByFour.pTileMap_SuperBigWin, (int)CelebrationType.kCelebrationType_SuperBigWin, pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_CelebrationSuperBigWin]);
			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).AddMainAreaAnimatingTileMap(assetMap_GPlusFiveByFour.pAnimTileMap_MegaBigWin, (int)CelebrationType.kCelebrationType_MegaBigWin, pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_CelebrationMegaBigWin]);
			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).AddMainAreaCelebrationCountup((int)CelebrationType.kCelebrationType_BigWin, pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_BigWinCountup]);
			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).AddMainAreaCelebrationCountup((int)CelebrationType.kCelebrationType_SuperBigWin, pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_SuperBigWinCountup]);
			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).AddMainAreaCelebrationCountup((int)CelebrationType.kCelebrationType_MegaBigWin, pList_HydraCelebrationCoords[(int)GPlusFiveByFourCelebrationCoords.kCelebrationCoords_MegaBigWinCountup]);

			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).AddMainParticleSystem(assetMap_GPlus.pParticle_CoinSpray, (int)CelebrationType.kCelebrationType_BigWin);
			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).AddMainParticleSystem(assetMap_GPlus.pParticle_CoinSpray, (int)CelebrationType.kCelebrationType_SuperBigWin);
			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).AddMainParticleSystem(assetMap_GPlus.pParticle_CoinSpray, (int)CelebrationType.kCelebrationType_MegaBigWin);

			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).SetBigWinSounds(assetMap_GPlusSounds.pSample_GPLUSBigWin, assetMap_GPlusFiveByFourSounds.pSample_SuperBigWin, assetMap_GPlusFiveByFourSounds.pSample_MegaBigWin);
			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).SetBangups(assetMap_GPlusSounds.pSample_BangUps);
			((HydraGPlusFiveByFourSlotCelebrations)pSlotCelebrationManager).SetStingers(assetMap_GPlusSounds.pSample_Stingers);
		}

		/// <summary>
		/// The start time is taken before the base call, so the black-box fade is queued at the
		/// moment this method was entered.
		/// </summary>
		protected override void InitFSClickToContinue()
		{
			float elapsedTime = PhantomUtil.PhantomGetTimeMS();

			base.InitFSClickToContinue();

			// Resetting the sub-state to Invalid makes the next UpdateFSClickToContinue begin the
			// sequence from its first step.
			m_eHydraGPlusFiveByFourSubGameState = (int)HydraGPlusFiveByFourFSClickToContinueSubState.kSubState_Invalid;
			if (!bInstaSpinsEnabled)
			{
				// Reading QueueFade as (start, from, to, duration), as elsewhere in this class:
				// the black box goes from 0 to 0.4 with a zero duration, so it darkens at once.
				pSprite_BlackBox.QueueFade(elapsedTime, 0.0f, 0.4f, 0.0f);
			}
		}

		/// <summary>
		/// Moves one step per frame, and only when the timer sprite's queue is complete: Invalid
		/// shows the award and CTA, WaitForMouseButtonUp fades the award text on release,
		/// WaitForClick shrinks the CTA, and FadeOut returns to Invalid and calls
		/// CheckPayoutStatus.
		/// </summary>
		protected override void UpdateFSClickToContinue()
		{
			if (pSprite_ClickToContinueDummy.ActionsComplete() == true)
			{
				if (m_eHydraGPlusFiveByFourSubGameState == (int)HydraGPlusFiveByFourFSClickToContinueSubState.kSubState_Invalid)
				{
					DoClickToStartInitial();
					m_eHydraGPlusFiveByFourSubGameState = (int)HydraGPlusFiveByFourFSClickToContinueSubState.kSubState_WaitForMouseButtonUp;
				}
				else if (m_eHydraGPlusFiveByFourSubGameState == (int)HydraGPlusFiveByFourFSClickToContinueSubState.kSubState_WaitForMouseButtonUp)
				{
					// With insta-spins the mouse test is bypassed and no timer actions are queued,
					// so the sequence runs through on consecutive frames.
					if (PhantomUtil.IsMouseButtonUp() == true || bInstaSpinsEnabled == true)
					{
						DoClickToStartMouseButtonUp();
						m_eHydraGPlusFiveByFourSubGameState = (int)HydraGPlusFiveByFourFSClickToContinueSubState.kSubState_WaitForClick;
					}
				}
				else if (m_eHydraGPlusFiveByFourSubGameState == (int)HydraGPlusFiveByFourFSClickToContinueSubState.kSubState_WaitForClick)
				{
					// This state does no further input test; it runs on the first frame the timer
					// is idle after the release step.
					DoClickToStartClicked();
					m_eHydraGPlusFiveByFourSubGameState = (int)HydraGPlusFiveByFourFSClickToContinueSubState.kSubState_FadeOut;
				}
				else if (m_eHydraGPlusFiveByFourSubGameState == (int)HydraGPlusFiveByFourFSClickToContinueSubState.kSubState_FadeOut)
				{
					m_eHydraGPlusFiveByFourSubGameState = (int)HydraGPlusFiveByFourFSClickToContinueSubState.kSubState_Invalid;
					CheckPayoutStatus();
				}
			}
		}

		/// <summary>
		/// Queues a 150 ms fade-in and the animation start, then a 150 ms fade-out beginning 1700
		/// ms later, so the queue ends about 1850 ms after entry.
		/// </summary>
		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();
			float elapsedTime = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				pSprite_Retrigger.QueueFade(elapsedTime, 0.0f, 1.0f, 150.0f);
				pSprite_Retrigger.QueueStartAnimation(elapsedTime);
				elapsedTime += 1700.0f;
				pSprite_Retrigger.QueueFade(elapsedTime, 1.0f, 0.0f, 150.0f);
			}
		}
		protected override void UpdateFSRetrigger()
		{
			// With insta-spins nothing was queued, so this waits only until the sprite reports its
			// actions complete.
			if (pSprite_Retrigger.ActionsComplete() == true)
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// One strobe step is 1000 × 10 / 24 ≈ 416.67 ms. From start time T: fade in over one step,
		/// fade out at T + 833.33, fade in again with the sound restarted at T + 1250, and the
		/// timer action at T + 2500.
		/// </summary>
		protected override void InitFiveOfAKind()
		{
			base.InitFiveOfAKind();

			int numPaylines = GetNumberOfFiveOfAKindPaylines();

			float elapsedTime = PhantomUtil.PhantomGetTimeMS();
			//h5 symbol flyin
			PhantomSprite pSprite_FiveOfAKind = (numPaylines > 1) ? pSprite_FiveOfAKindPlural : pSprite_FiveOfAKindSingular;
			pSprite_FiveOfAKind.QueueFade(elapsedTime, 0f, 1f, (1000f * 10f / 24f));
			pSprite_FiveOfAKind.QueueStartAnimation(elapsedTime);
			pSprite_FiveOfAKindSoundTimer.QueuePlaySound(elapsedTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);

			// The count graphic appears only for 2 to 10 paylines; for 3 paylines, frame is 3 and
			// tile index 2 is held as both the start and end frame.
			if (numPaylines > 1 && numPaylines < 11)
			{
				int frame = Mathf.Min(numPaylines, 10);
				pSprite_FiveOfAKindNumber.QueueTileMapAnimation(elapsedTime, (frame - 1), (frame - 1), (8.0f * 2.0f));
				// The number pops in by scaling from 0 to 1 over 250 ms while its fade jumps
				// straight to 1.
				pSprite_FiveOfAKindNumber.QueueScale(elapsedTime, 0f, 1f, 250.0f);
				pSprite_FiveOfAKindNumber.QueueFade(elapsedTime, 0f, 1f, 0f);
			}

			float strobeDetla = (1000f * 10f / 24f);
			elapsedTime += strobeDetla * 2f;

			//h5 symbol flyout
			pSprite_FiveOfAKind.QueueFade(elapsedTime, 1f, 0f, strobeDetla);
			elapsedTime += strobeDetla;

			//h5 symbol flyin
			pSprite_FiveOfAKind.QueueFade(elapsedTime, 0f, 1f, strobeDetla);
			// The transition sample is stopped and then played again at the same time, so it
			// restarts in step with the second fly-in.
			pSprite_FiveOfAKindSoundTimer.QueueStopSound(elapsedTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
			pSprite_FiveOfAKindSoundTimer.QueuePlaySound(elapsedTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);

			elapsedTime += 1250.0f;

			pSprite_FiveOfAKindDummy.QueueDummyAction(elapsedTime, 1f);
		}

		/// <summary>
		/// Once the timer's action at about T + 2500 ms completes, this fades out the chosen
		/// graphic (and the number, for 2 to 10 paylines) over about 416.67 ms and calls
		/// CheckPayoutStatus.
		/// </summary>
		protected override void UpdateFiveOfAKind()
		{
			base.UpdateFiveOfAKind();
			if (pSprite_FiveOfAKindDummy.ActionsComplete() == true)
			{
				int numPaylines = GetNumberOfFiveOfAKindPaylines();
				float elapsedTime = PhantomUtil.PhantomGetTimeMS();
				PhantomSprite pSprite_FiveOfAKind = (numPaylines > 1) ? pSprite_FiveOfAKindPlural : pSprite_FiveOfAKindSingular;
				// Clearing first drops any actions still pending on this sprite, so the fade-out
				// begins at its current state.
				pSprite_FiveOfAKind.ClearActionsQueue();
				pSprite_FiveOfAKind.QueueFade(elapsedTime, 1f, 0f, (1000f * 10f / 24f));

				if (numPaylines > 1 && numPaylines < 11)
				{
					pSprite_FiveOfAKindNumber.QueueFade(elapsedTime, 1f, 0f, (1000f * 10f / 24f));
					pSprite_FiveOfAKindNumber.QueueScale(elapsedTime, 1f, 0f, (10f / 24f * 1000f));
				}

				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Cancels all pending five-of-a-kind actions, including the queued sound replay, hides the
		/// three graphics at once and fades the transition sample out over 150 ms.
		/// </summary>
		protected override void DoFiveOfKindClickThrough()
		{
			base.DoFiveOfKindClickThrough();

			pSprite_FiveOfAKindSoundTimer.ClearActionsQueue();

			pSprite_FiveOfAKindNumber.ClearActionsQueue();
			pSprite_FiveOfAKindPlural.ClearActionsQueue();
			pSprite_FiveOfAKindSingular.ClearActionsQueue();

			pSprite_FiveOfAKindNumber.SetFadeLevel(0.0f);
			pSprite_FiveOfAKindPlural.SetFadeLevel(0.0f);
			pSprite_FiveOfAKindSingular.SetFadeLevel(0.0f);

			assetMap_GPlusSounds.pSample_GPLUSSymbolTransition.SetFadeOut(150.0f);
		}

		/// <summary>
		/// Waits for the tally panel's queue, about 2750 ms when animated, before calling
		/// CheckPayoutStatus.
		/// </summary>
		protected override void UpdateFSTallyBonus()
		{
			base.UpdateFSTallyBonus();

			if (pSprite_TallyPanel.ActionsComplete() == true)
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// The panel fades in over 250 ms while the text appears at once with the celebration
		/// manager's current value, formatted by GetCreditsString. After 2500 ms the text is
		/// cleared and both fade out, the panel over 250 ms.
		/// </summary>
		protected override void InitFSTallyBonus()
		{
			base.InitFSTallyBonus();

			float elapsedTime = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled)
			{
				pSprite_TallyPanel.QueueFade(elapsedTime, 0.0f, 1.0f, 250.0f);

				pSprite_TallyText.QueueFade(elapsedTime, 0.0f, 1.0f, 0.0f);
				pSprite_TallyText.QueueChangeText(elapsedTime, PhantomSlotUtil.GetCreditsString(pSlotCelebrationManager.GetCurrentValue(), (SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, false, (m_iBetPerLine < 100), m_iBetPerLine));

				elapsedTime += 2500.0f;
				pSprite_TallyText.QueueChangeText(elapsedTime, string.Empty);
				pSprite_TallyPanel.QueueFade(elapsedTime, 1.0f, 0.0f, 250.0f);
				pSprite_TallyText.QueueFade(elapsedTime, 1.0f, 0.0f, 0.0f);
			}
		}

		/// <summary>
		/// Shows the free-spin award, then restarts the CTA: it fades up from its current level
		/// over 250 ms and grows from scale 0 to 1 over 500 ms.
		/// </summary>
		protected virtual void DoClickToStartInitial()
		{
			float elapsedTime = PhantomUtil.PhantomGetTimeMS();

			ShowFreeSpinsAwardedText(elapsedTime);

			pSprite_ClickToContinue.ClearActionsQueue();

			if (!bInstaSpinsEnabled)
			{
				pSprite_ClickToContinue.QueueFadeFromCurrent(elapsedTime, 1.0f, 250.0f);
				pSprite_ClickToContinue.QueueStartAnimation(elapsedTime);
				pSprite_ClickToContinue.QueueScale(elapsedTime, 0.0f, 1.0f, 500.0f);

				elapsedTime += 500.0f;

				// Timer action at +500 ms, so the state machine waits for the CTA to finish
				// growing before it looks for the mouse release.
				pSprite_ClickToContinueDummy.QueueDummyAction(elapsedTime, 1.0f);
			}
		}

		/// <summary>
		/// Both frame fields come from the same lookup, so the tile animation holds one tile; for
		/// example, 20 free spins gives frames 3 to 3.
		/// </summary>
		protected virtual void ShowFreeSpinsAwardedText(float fTime)
		{
			//Get the frames for the num free spins
			int iNumFreeSpins = m_iNumberOfFreeSpins;
			iFSNumStartFrame = GetStartingFrameNumberForFreeSpinsNumber(iNumFreeSpins);
			iFSNumEndFrame = GetEndingFrameNumberForFreeSpinsNumber(iNumFreeSpins);

			if (!bInstaSpinsEnabled)
			{
				// The frame fields are set even when insta-spins skips these animations.
				pSprite_FreeSpinNumber.QueueTileMapAnimation(fTime, iFSNumStartFrame, iFSNumEndFrame, 16.0f);
				pSprite_FreeSpinNumber.QueueFade(fTime, 0.0f, 1.0f, 250.0f);

				pSprite_FreeSpinsWords.QueueFade(fTime, 0.0f, 1.0f, 250.0f);
				pSprite_AwardedWord.QueueFade(fTime, 0.0f, 1.0f, 250.0f);

				pSprite_FreeSpinsWords.QueueStartAnimation(fTime);
				pSprite_AwardedWord.QueueStartAnimation(fTime);
			}
		}

		/// <summary>
		/// Fades the count, the words and the awarded text out over 250 ms; it is the counterpart
		/// of ShowFreeSpinsAwardedText.
		/// </summary>
		protected virtual void FadeFreeSpinsAwardedText(float fTime)
		{
			if (!bInstaSpinsEnabled)
			{
				pSprite_FreeSpinNumber.QueueFade(fTime, 1.0f, 0.0f, 250.0f);

				pSprite_FreeSpinsWords.QueueFade(fTime, 1.0f, 0.0f, 250.0f);
				pSprite_AwardedWord.QueueFade(fTime, 1.0f, 0.0f, 250.0f);
			}
		}

		protected virtual void DoClickToStartMouseButtonUp()
		{
			FadeFreeSpinsAwardedText(PhantomUtil.PhantomGetTimeMS());
		}

		/// <summary>
		/// Removes the black box at once, shrinks the CTA to scale 0 over 500 ms and stops its
		/// animation when the shrink ends; the timer action at the same moment holds the FadeOut
		/// step until then.
		/// </summary>
		protected virtual void DoClickToStartClicked()
		{
			float elapsedTime = PhantomUtil.PhantomGetTimeMS();

			if (!bInstaSpinsEnabled)
			{
				pSprite_BlackBox.ClearActionsQueue();
				pSprite_BlackBox.SetFadeLevel(0.0f);

				pSprite_ClickToContinue.ClearActionsQueue();
				pSprite_ClickToContinue.QueueScale(elapsedTime, 1.0f, 0.0f, 500.0f);
				elapsedTime += 500.0f;
				pSprite_ClickToContinue.QueueStopAnimation(elapsedTime);

				pSprite_ClickToContinueDummy.QueueDummyAction(elapsedTime, 1.0f);
			}
		}

		/// <summary>
		/// Each sprite is updated before it is drawn, which advances its queued actions. The draw
		/// order sets the layering: the five-of-a-kind graphics come first and the retrigger is
		/// drawn last, on top.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			// The clip limits the black box to the area covered by all reels of the current reel
			// set.
			DrawUtils.SetClipRect(GetRectForAllReels(GetAppropriateReelSet()));
			pSprite_BlackBox.Update();
			pSprite_BlackBox.Draw();
			DrawUtils.UnSetClipRect();

			// The timer sprites are updated but never drawn; without these Update calls their
			// queues would not advance and the phases waiting on them would stall.
			pSprite_FiveOfAKindDummy.Update();
			pSprite_FiveOfAKindSoundTimer.Update();

			//h5 symbol flyin
			pSprite_FiveOfAKindSingular.Update();
			pSprite_FiveOfAKindSingular.Draw();
			pSprite_FiveOfAKindPlural.Update();
			pSprite_FiveOfAKindPlural.Draw();
			pSprite_FiveOfAKindNumber.Update();
			pSprite_FiveOfAKindNumber.Draw();

			pSprite_ClickToContinueDummy.Update();
			pSprite_ClickToContinue.Update();
			pSprite_ClickToContinue.Draw();

			pSprite_FreeSpinNumber.Update();
			pSprite_FreeSpinNumber.Draw();
			pSprite_FreeSpinsWords.Update();
			pSprite_FreeSpinsWords.Draw();
			pSprite_AwardedWord.Update();
			pSprite_AwardedWord.Draw();

			pSprite_TallyPanel.Update();
			pSprite_TallyPanel.Draw();
			pSprite_TallyText.Update();
			pSprite_TallyText.Draw();

			pSprite_Retrigger.Update();
			pSprite_Retrigger.Draw();
		}

		/// <summary>
		/// Runs on every spin: it clears any five-of-a-kind leftovers, re-arms the trigger-sound
		/// toggle from bOkToPlayBaseBonusTrigSound, and marks the free-spin frames as unset with
		/// -1.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			DoFiveOfKindClickThrough();

			bBaseTrigToggle = bOkToPlayBaseBonusTrigSound;

			iFSNumStartFrame = -1;
			iFSNumEndFrame = -1;
		}

		protected override float GetAnticipationYScale()
		{
			return 1.2f;
		}

		/// <summary>
		/// Indexes the 4-sample array with iNumberOfBonusSymbolsLanded - 1, so only 1 to 4 landed
		/// symbols are valid (2 selects index 1); any other count throws IndexOutOfRangeException.
		/// </summary>
		protected override PhantomSample GetAnticipationSound()
		{
			return assetMap_GPlusFiveByFourSounds.pSample_Anticipations[iNumberOfBonusSymbolsLanded - 1];
		}

		/// <summary>
		/// Stops all four anticipation samples of this layout in addition to whatever the base
		/// stops.
		/// </summary>
		protected override void StopAllAnticipationSounds()
		{
			base.StopAllAnticipationSounds();

			int i = 0;
			for (i = 0; i < assetMap_GPlusFiveByFourSounds.pSample_Anticipations.Length; ++i)
			{
				assetMap_GPlusFiveByFourSounds.pSample_Anticipations[i].Stop();
			}
		}

		/// <summary>
		/// The four transition durations below all return the same constant, 10.
		/// </summary>
		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			return 10.0f;
		}

		public override float GetTransitionIntoFreeSpinsFadeDuration()
		{
			return 10.0f;
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 10.0f;
		}

		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 10.0f;
		}

		/// <summary>
		/// iReelSetID is not used, so every reel set shares these five rects; a reel index outside
		/// 0 to 4 gets a new rect built from (0, 0, 1, 1).
		/// </summary>
		protected override PhantomRect GetRectForReel(int iReelSetID, int iReelID)
		{
			switch (iReelID)
			{
				case 0:
					return pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_Reel0];
				case 1:
					return pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_Reel1];
				case 2:
					return pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_Reel2];
				case 3:
					return pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_Reel3];
				case 4:
					return pRects_GPlusFiveByFourCoords[(int)GPlusFiveByFourMappedRect.kRect_Reel4];
				default:
					return new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
			}
		}

		/// <summary>
		/// Maps award sizes of 5, 8, 10, 20 and 50 spins to tiles 0 to 4; any other count falls
		/// back to tile 0, the same tile as 5 spins.
		/// </summary>
		protected int GetStartingFrameNumberForFreeSpinsNumber(int iNumberOfFreeSpins)
		{
			switch (iNumberOfFreeSpins)
			{
				case 5:
					return 0;
				case 8:
					return 1;
				case 10:
					return 2;
				case 20:
					return 3;
				case 50:
					return 4;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Returns the starting frame, so the count graphic's start and end frames are always
		/// equal.
		/// </summary>
		protected int GetEndingFrameNumberForFreeSpinsNumber(int iNumberOfFreeSpins)
		{
			return GetStartingFrameNumberForFreeSpinsNumber(iNumberOfFreeSpins);
		}

		/// <summary>
		/// Resets the shared static flag so a later instance does not inherit this one's big-win
		/// setting.
		/// </summary>
		protected override void Dispose()
		{
			base.Dispose();
			CONFIG_BigWinsUseAnimations = false;
		}

		/// <summary>
		/// While the toggle holds, each landed reel that shows a bonus symbol plays that reel's
		/// trigger sample. The first landed reel without one clears the toggle, which silences the
		/// rest of the spin; for example, bonus symbols on reels 0 and 1 but not on 2 play two
		/// sounds.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);

			if (bOkToPlayBaseBonusTrigSound && bBaseTrigToggle)
			{
				if (GetNumberOfBonusSymbolsOnReel(GetAppropriateReelSet(), iReelID) > 0)
				{
					// pSample_Trigs has five entries, so iReelID must be 0 to 4 here.
					assetMap_GPlusFiveByFourSounds.pSample_Trigs[iReelID].Play();
				}
				else
				{
					bBaseTrigToggle = false;
				}
			}
		}
	}

	/// <summary>
	/// Holds the sound samples for the 5x4 layout, loaded by name from a single bundle when the
	/// asset map initialises.
	/// </summary>
	public class HydraGPlusFiveByFourSoundAssetMap : AssetMap
	{
		public PhantomSample pSample_SuperBigWin;
		public PhantomSample pSample_MegaBigWin;

		/// <summary>
		/// Five trigger samples, one for each reel index used in HandleReelLandedEvent, and four
		/// anticipation samples indexed by landed bonus count minus one.
		/// </summary>
		public PhantomSample[] pSample_Trigs = new PhantomSample[5];
		public PhantomSample[] pSample_Anticipations = new PhantomSample[4];

		public HydraGPlusFiveByFourSoundAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) { }

		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			pSample_SuperBigWin = GetPhantomSample("GPLUS5X4GPlusMechSuperBigWin", true);
			pSample_MegaBigWin = GetPhantomSample("GPLUS5X4MEGA_BIG_WIN", true);

			// Array index i loads the sample whose name ends in i + 1, so Anticipation1 to
			// Anticipation4 and Trigger1 to Trigger5 fill indexes 0 upward.
			int i = 0;
			for (i = 0; i < pSample_Anticipations.Length; ++i)
			{
				pSample_Anticipations[i] = GetPhantomSample("GPLUS5X4Anticipation" + (i + 1).ToString(), true);
			}

			for (i = 0; i < pSample_Trigs.Length; ++i)
			{
				pSample_Trigs[i] = GetPhantomSample("Trigger" + (i + 1).ToString(), true);
			}
		}
	}
}
