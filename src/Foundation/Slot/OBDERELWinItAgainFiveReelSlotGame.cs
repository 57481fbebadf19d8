/*
 * Adds a six-slot win-it-again meter and a cash-out popup to a five-reel slot game.
 * InitAssetBundles loads textures and samples from two named bundles, and the later Init overrides
 * wrap them in textures, tile maps, fonts, texts and sprites, so the tile maps must exist before
 * the sprites, and the fonts and mystery texture must exist before InitPostAssetVariables creates
 * the six WinItAgainValue entries. Each InitWinItAgainBonus call writes the spin result into the
 * entry whose index is 0 and slides all six along; entries with an index above 0 make up the meter
 * total. Cash-out requests are vetoed while that total is positive, and the popup shown instead
 * awards AwardCashoutPopup's prize and clears the meter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using RENNOTIA.Foundation.ResourceManagement;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Abstract base: subclasses supply the prize through AwardCashoutPopup and may override the
	/// virtual bonus steps. The Update methods for the slide and award phases poll sprite action
	/// queues each frame and call CheckPayoutStatus only after the queued animations have finished.
	/// </summary>
	public abstract class OBDERELWinItAgainFiveReelSlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Source of the mystery boost decision and its per-line value, read through
		/// AwardMysteryBoost and GetMysteryBoostValue. It is public and is not assigned in this
		/// class, so it must be set before InitWinItAgainBonus runs with a zero spin win.
		/// </summary>
		public WMSWIAMathClass mathModel;

		/// <summary>
		/// Shared sheet that InitPhantomTextures cuts into the mystery, plus, equals, word and
		/// cash-out button textures.
		/// </summary>
		protected Texture2D WIA_AssetsTexture2D;
		protected Texture2D WinMeterToWIATexture2D;
		protected Texture2D MysteryBoostExplosionTexture2D;
		protected Texture2D RetnaBurnTexture2D;
		protected Texture2D WIAtoWinMeterTexture2D;
		protected Texture2D SparkleLoopTexture2D;
		protected Texture2D StreakyBurstTexture2D;
		protected Texture2D WIA_RecentWin_FontTexture2D;
		protected Texture2D WIA_Total_FontTexture2D;

		protected PhantomTexture winItAgainMysteryTexture;
		protected PhantomTexture winItAgainPlusOverlayTexture;
		protected PhantomTexture winItAgainEqualsOverlayTexture;
		protected PhantomTexture winItAgainWinTexture;
		protected PhantomTexture winItAgainItTexture;
		protected PhantomTexture winItAgainAgainTexture;

		/// <summary>
		/// Frame sheets built in InitPhantomTileMaps; each effect sprite below plays one of them
		/// through queued tile-map animations.
		/// </summary>
		protected PhantomTileMap winItAgainSwipeFromWinMeterTileMap;
		protected PhantomTileMap winItAgainMysteryBoostExplosionTileMap;
		protected PhantomTileMap winItAgainRetnaBurnTileMap;
		protected PhantomTileMap winItAgainSwipeFromWIATileMap;
		protected PhantomTileMap winItAgainSparkleLoopTileMap;
		protected PhantomTileMap winItAgainStreakyBurstTileMap;

		/// <summary>
		/// One looping animation per meter slot. Sprite i in winItAgainSparkleLoopSprites wraps
		/// loop i, so the six loops are separate objects that share one tile map.
		/// </summary>
		protected AnimatingTileMap[] winItAgainSparkleLoops = new AnimatingTileMap[6];

		protected PhantomSprite winItAgainSwipeFromWinMeterSprite;
		protected PhantomSprite winItAgainMysteryBoostExplosionSprite;
		protected PhantomSprite winItAgainRetnaBurnSprite;
		protected PhantomSprite winItAgainSwipeFromWIASprite;
		protected PhantomSprite[] winItAgainSparkleLoopSprites = new PhantomSprite[6];
		protected PhantomSprite winItAgainWinSprite;
		protected PhantomSprite winItAgainItSprite;
		protected PhantomSprite winItAgainAgainSprite;
		/// <summary>
		/// Burst sprites placed over the six meter positions, fired one after another by
		/// InitAwardWinItAgainBonus.
		/// </summary>
		protected PhantomSprite[] winItAgainStreakyBurstMeterSprites = new PhantomSprite[6];

		protected PhantomFont winItAgainWinFont;
		protected PhantomFont winItAgainTotalFont;

		/// <summary>
		/// The six meter entries. Their GetIndex values form a rotation: each InitWinItAgainBonus
		/// slides every entry one step, so exactly one entry sits at index 0, off the meter and
		/// ready for the next value, and the others hold indexes 1 to 5.
		/// </summary>
		protected WinItAgainValue[] winItAgainValues = new WinItAgainValue[6];
		protected PhantomText winItAgainTotalText;

		/// <summary>
		/// Set by StartSparkleLoopSprites and cleared by StopSparkleLoopSprites.
		/// </summary>
		protected bool winItAgainShowingStreakyBurst;

		/// <summary>
		/// One particle system per reel (5) and row (3). RenderPaylineLayer starts the systems
		/// under the scatter symbols of the shown line and stops the rest.
		/// </summary>
		protected PhantomParticleSystem[,] scatterParticleSystems = new PhantomParticleSystem[5, 3];
		protected PhantomSprite[,] scatterParticleSystemSprites = new PhantomSprite[5, 3];

		protected PhantomSample winItAgainSlideSample;
		protected PhantomSample winItAgainSlideSample2;
		protected PhantomSample winItAgainCreditRiseSample;
		/// <summary>
		/// Five burst sounds loaded as MeterBurst1 to MeterBurst5, played one per meter slot while
		/// the meter is awarded.
		/// </summary>
		protected PhantomSample[] winItAgainMeterBurstSamples = new PhantomSample[5];
		protected PhantomSample winItAgainThunderSFXSample;
		protected PhantomSample winItAgainAmbienceSample;
		protected PhantomSample[] winItAgainWinLevelsSamples = new PhantomSample[3];
		protected PhantomSample winItAgainSpeechSample;
		protected PhantomSample winItAgainMysteryBoostSFXSample;
		protected PhantomSample winItAgainMysteryBoostSpeechSample;

		protected PhantomSample pSampleWIABangup;
		protected PhantomSample pSampleWIABangend;
		protected PhantomSample pSampleWIASfX;

		protected Texture2D CashoutChanceTexture2D;
		protected Texture2D CashOutFontTexture2D;

		protected PhantomTexture winItAgainCashoutButtonPhantomTexture;
		protected PhantomTexture winItAgainCashoutPopupPhantomTexture;
		protected PhantomTexture winItAgainCashoutSorryHeaderPhantomTexture;
		protected PhantomTexture winItAgainCashoutSorryFooterPhantomTexture;
		protected PhantomTexture winItAgainCashoutWinHeaderPhantomTexture;
		protected PhantomTexture winItAgainCashoutWinFooterPhantomTexture;

		protected PhantomFont winItAgainCashoutFont;
		protected PhantomSprite winItAgainCashoutPopupSprite;
		protected PhantomSprite winItAgainCashoutSorryHeaderSprite;
		protected PhantomSprite winItAgainCashoutSorryFooterSprite;
		protected PhantomSprite winItAgainCashoutWinHeaderSprite;
		protected PhantomSprite winItAgainCashoutWinFooterSprite;
		protected PhantomSprite winItAgainCashoutTextSprite;
		protected RenderTransform pRenterTransWIACashoutButton = new RenderTransform();
		/// <summary>
		/// Hit area for the cash-out button. A click inside it during PLACING_BETS opens the popup,
		/// and hovering over it draws the button texture.
		/// </summary>
		protected PhantomRect winItAgainCashoutButtonRect;
		
		protected PhantomSample winItAgainCashoutSound;

		/// <summary>
		/// Set by WinItAgainVetoCashout. When the popup is dismissed while this is true,
		/// HandleInput clears it and broadcasts SlotEventDoCashout to finish the cash-out that was
		/// vetoed.
		/// </summary>
		protected bool winItAgainPopupDoCashout;
		
		protected PhantomText winItAgainServerText;
		/// <summary>
		/// True while the popup waits for SPECIAL_AWARD_ACKNOWLEDGED. While it is set, the popup
		/// cannot be dismissed and RenderGameOverlay draws the waiting message.
		/// </summary>
		protected bool waitingForServerOnWinItAgainCashout;
		/// <summary>
		/// Static switch read by ShowCashoutPopup: only while it is true does a positive prize put
		/// the popup into the waiting-for-server state.
		/// </summary>
		public static bool waitForServerOnWinItAgainCashout = false;

		private PhantomAssetBundle baseBundle;
		private PhantomAssetBundle bundle;

		private const int SCREEN_WIDTH = 1280;
		private const int SCREEN_HEIGHT = 720;

		/// <summary>
		/// Mid positions of the four plus signs and the equals sign that RenderReelPlateLayer draws
		/// between meter slots every frame.
		/// </summary>
		protected PhantomPoint pPoint_WIAFirstPlus = new PhantomPoint(0.27773437f, 0.094444446f);
		protected PhantomPoint pPoint_WIASecondPlus = new PhantomPoint(0.37695312f, 0.094444446f);
		protected PhantomPoint pPoint_WIAThirdPlus = new PhantomPoint(0.47617188f, 0.094444446f);
		protected PhantomPoint pPoint_WIAFourthPlus = new PhantomPoint(0.5746094f, 0.094444446f);
		protected PhantomPoint pPoint_WIAEquals = new PhantomPoint(0.67460936f, 0.094444446f);

		/// <summary>
		/// One meter entry: a value text sprite and a mystery-boost sprite that move, fade and draw
		/// together. Its index gives its place: 0 is off the meter, and an index k from 1 to 5 is
		/// drawn at winItAgainWinValuePositions[k - 1] after a slide.
		/// </summary>
		public class WinItAgainValue
		{
			/// <summary>
			/// When true, the mystery sprite fades to fully visible along with the value instead of
			/// staying at fade level 0.
			/// </summary>
			private bool mysteryBoost;
			/// <summary>
			/// Copied in on each Update call and read by Slide and SlideAlt to drop the 500 ms
			/// fade-in delay.
			/// </summary>
			private bool bInstaSpinsEnabled;
			private int index;
			private long value;
			
			private PhantomSprite valueSprite;
			private PhantomSprite mysterySprite;

			/// <summary>
			/// One anchor point per index; SetWinValuePositions can replace all six.
			/// </summary>
			protected PhantomPoint[] winItAgainWinValuePositions = new PhantomPoint[6];
			/// <summary>
			/// Per-index offsets added to the anchors only by SetIndexPosition and SlideAlt; Slide
			/// and SetIndex ignore them.
			/// </summary>
			protected PhantomPoint[] winItAgainMysteryOffsets = new PhantomPoint[6];
			protected PhantomPoint[] winItAgainValueOffsets = new PhantomPoint[6];

			/// <summary>
			/// Both sprites start at fade level 0, so a new entry draws nothing until a slide fades
			/// it in.
			/// </summary>
			public WinItAgainValue(PhantomFont font, PhantomTexture mysteryTexture)
			{
				value = 0;
				index = 0;
				
				mysteryBoost = false;
				valueSprite = new PhantomSprite("0", font);
				valueSprite.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_CENTER | PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE);
				valueSprite.SetFadeLevel(0.0f);
				valueSprite.SetDrawWithinWidth(0.0703125f);

				mysterySprite = new PhantomSprite(mysteryTexture);
				mysterySprite.SetFadeLevel(0.0f);

				winItAgainWinValuePositions[0] = new PhantomPoint(0.2296875f, 0.10138889f);
				winItAgainWinValuePositions[1] = new PhantomPoint(0.32968750f, 0.10138889f);
				winItAgainWinValuePositions[2] = new PhantomPoint(0.4289062600f, 0.10138889f);
				winItAgainWinValuePositions[3] = new PhantomPoint(0.5257813f, 0.10138889f);
				winItAgainWinValuePositions[4] = new PhantomPoint(0.6234375f, 0.10138889f);
				winItAgainWinValuePositions[5] = new PhantomPoint(0.6234375f, 0.10138889f);

				for (int i = 0; i < 6; i++)
				{
					winItAgainValueOffsets[i] = new PhantomPoint(0.0f, 0.0f);
				}

				for (int i = 0; i < 6; i++)
				{
					winItAgainMysteryOffsets[i] = new PhantomPoint(0.0f, 0.0f);
				}
			}

			/// <summary>
			/// Places both sprites on the same point, without the per-index offsets.
			/// </summary>
			public void SetPosition(float x, float y)
			{
				valueSprite.SetMidPosition(x, y);
				mysterySprite.SetMidPosition(x, y);
			}

			/// <summary>
			/// Works like SetPosition but adds the value and mystery offsets stored for the given
			/// index, so the two sprites can sit apart.
			/// </summary>
			public void SetIndexPosition(float x, float y, int index)
			{
				valueSprite.SetMidPosition(x + winItAgainValueOffsets[index].x, y + winItAgainValueOffsets[index].y);
				mysterySprite.SetMidPosition(x + winItAgainMysteryOffsets[index].x, y + winItAgainMysteryOffsets[index].y);
			}

			/// <summary>
			/// Both arrays need at least six elements; a shorter one throws
			/// IndexOutOfRangeException partway through, leaving the earlier anchors already
			/// replaced.
			/// </summary>
			public void SetWinValuePositions(float[] x, float[] y)
			{
				for (int i = 0; i < 6; i++)
				{
					winItAgainWinValuePositions[i] = new PhantomPoint(x[i], y[i]);
				}
			}

			/// <summary>
			/// Moves both sprites to the anchor of the new index at once, with no queued action.
			/// SetIndexAlt does the same with the offsets added.
			/// </summary>
			public void SetIndex(int newIndex)
			{
				index = newIndex;
				SetPosition(winItAgainWinValuePositions[index].x, winItAgainWinValuePositions[index].y);
			}
			
			public void SetIndexAlt(int newIndex)
			{
				index = newIndex;
				SetIndexPosition(winItAgainWinValuePositions[index].x, winItAgainWinValuePositions[index].y, index);
			}

			public int GetIndex()
			{
				return index;
			}
			
			/// <summary>
			/// Stores the value and the mystery flag and rebuilds the text. A zero value shows an
			/// empty string, not a formatted zero. With creditDenom the text comes from
			/// GetCreditsString; otherwise it comes from GetFormattedFromCents, whose last flag is
			/// false once betPerLine is 100 or more. For example, betPerLine 50 passes true and
			/// betPerLine 100 passes false.
			/// </summary>
			public void SetValue(long newValue, bool isMysteryBoost, bool creditDenom, SlotMachineDenominations denom, long betPerLine)
			{
				value = newValue;
				mysteryBoost = isMysteryBoost;
				// The mystery fade is set directly rather than queued, so clearing an entry with
				// isMysteryBoost false hides the mystery sprite at once.
				mysterySprite.SetFadeLevel(mysteryBoost ? 1.0f : 0.0f);

				if (value == 0)
				{
					valueSprite.SetText(string.Empty);
				}
                else
                {
					if (creditDenom)
					{
						valueSprite.SetText(PhantomSlotUtil.GetCreditsString(value, denom, false, false, SlotGame.CONFIG_usingCredits, betPerLine));
					}
					else
					{
						if (betPerLine >= 100)
						{
							valueSprite.SetText(PhantomUtil.GetFormattedFromCents(value, false, true, false));
						}
						else
						{
							valueSprite.SetText(PhantomUtil.GetFormattedFromCents(value, false, true, true));
						}
					}
                }
			}
			
			/// <summary>
			/// Replaces the mystery sprite with a new one at fade 0. This code copies none of the
			/// old sprite's position, scale or queued actions, so callers reposition it afterwards.
			/// </summary>
			public void SetMysteryTexture(PhantomTexture mysteryTexture)
			{
				mysterySprite = new PhantomSprite(mysteryTexture);
				mysterySprite.SetFadeLevel(0.0f);
			}
			
			/// <summary>
			/// Rebuilds the value sprite with the new font and keeps only its text. As in
			/// SetMysteryTexture, the old position, scale, fit width and queued actions are not
			/// copied, and the fade returns to 0.
			/// </summary>
			public void SetValueFont(PhantomFont valueFont)
			{
				valueSprite = new PhantomSprite(valueSprite.GetText(), valueFont);
				valueSprite.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_CENTER | PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE);
				valueSprite.SetFadeLevel(0.0f);
			}

			public long GetValue()
			{
				return value;
			}

			public bool GetMystery()
			{
				return mysteryBoost;
			}

			/// <summary>
			/// Must run before Slide or SlideAlt so that the insta-spin flag they read is current.
			/// RenderReelPlateLayer calls it every frame.
			/// </summary>
			public void Update(bool bInstaSpinsEnabledIn)
			{
				bInstaSpinsEnabled = bInstaSpinsEnabledIn;
				valueSprite.Update();
				mysterySprite.Update();
			}

			/// <summary>
			/// True only when neither sprite has pending queued actions. UpdateWinItAgainBonus
			/// polls this to learn that a slide has ended.
			/// </summary>
			public bool ActionsComplete()
			{
				if (!valueSprite.ActionsComplete())
				{
					return false;
				}

				if (!mysterySprite.ActionsComplete())
				{
					return false;
				}

				return true;
			}

			public void Draw()
			{
				valueSprite.Draw();
				mysterySprite.Draw();
			}

			/// <summary>
			/// Same as Draw, but first sets the value sprite's fit width, which the constructor had
			/// set to 0.0703125.
			/// </summary>
			public void DrawAlt(float textDrawWidth)
			{
				valueSprite.SetDrawWithinWidth(textDrawWidth);
				valueSprite.Draw();
				mysterySprite.Draw();
			}

			public void SetMysteryScale(float xScaleToUse, float yScaleToUse)
			{
				mysterySprite.SetXScale(xScaleToUse);
				mysterySprite.SetYScale(yScaleToUse);
			}
			
			public void SetValueScale(float xScaleToUse, float yScaleToUse)
			{
				valueSprite.SetXScale(xScaleToUse);
				valueSprite.SetYScale(yScaleToUse);
			}
			
			/// <summary>
			/// Applies one offset to all six indexes; SetMysteryPosOffsetAtIndex changes a single
			/// index instead.
			/// </summary>
			public void SetValuePosOffset(float xOffset, float yOffset)
			{
				for (int ctr = 0; ctr < 6; ctr++)
				{
					winItAgainValueOffsets[ctr] = new PhantomPoint(xOffset, yOffset);
				}
			}

			public void SetMysteryPosOffset(float xOffset, float yOffset)
			{
				for (int ctr = 0; ctr < 6; ctr++)
				{
					winItAgainMysteryOffsets[ctr] = new PhantomPoint(xOffset, yOffset);
				}
			}

			public void SetMysteryPosOffsetAtIndex(float xOffset, float yOffset, int iIndex)
			{
				winItAgainMysteryOffsets[iIndex] = new PhantomPoint(xOffset, yOffset);
			}

			/// <summary>
			/// Advances the entry one step, with queued actions starting delay ms from now. At
			/// index 6 both sprites fade out over duration and the index wraps to 0. At index 1 the
			/// entry jumps to anchor 0 and fades in. Any other index moves to anchor index - 1. For
			/// example, an entry at index 2 becomes 3 and moves to anchor 2.
			/// </summary>
			public void Slide(float delay, float duration)
			{
				float fSpinOffset = 500.0f;

				index++;

				// Wrap point: the entry leaving the last slot becomes the index-0 entry that
				// FindIndexZero returns for the next value.
				if (index == 6)
				{
					valueSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + delay, 0.0f, duration);
					mysterySprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + delay, 0.0f, duration);
					index = 0;
				}
				else
				{
					if (index == 1)
					{
						valueSprite.SetMidPosition(winItAgainWinValuePositions[0]);
						mysterySprite.SetMidPosition(winItAgainWinValuePositions[0]);

                        // The extra 500 ms holds the fade-in back while the other entries move.
                        // InitWinItAgainBonus passes a 500 ms duration, so the new value appears
                        // just as those moves end.
                        if(bInstaSpinsEnabled)
						{
							fSpinOffset = 0.0f;
						}

						valueSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + delay + fSpinOffset, 1.0f, duration);
						// Without a boost the mystery sprite fades toward 0 instead of 1, so a
						// plain win shows only its number.
						mysterySprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + delay + fSpinOffset, mysteryBoost ? 1.0f : 0.0f, duration);
					}
					else
					{
						if (index > 0)
						{
							valueSprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + delay, winItAgainWinValuePositions[index-1], duration);
							mysterySprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + delay, winItAgainWinValuePositions[index-1], duration);
						}
					}
				}
			}
			
			/// <summary>
			/// Offset-aware form of Slide, used by InitWinItAgainBonus: every target is an anchor
			/// plus that sprite's per-index offset. Unlike Slide, the index-6 case also moves the
			/// sprites to anchor 5 plus offset while they fade, instead of fading in place.
			/// </summary>
			public void SlideAlt(float delay, float duration)
			{
				float fSpinOffset = 500.0f;
				index++;

				if (index == 6)
				{
					valueSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + delay, 0.0f, duration);
					mysterySprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + delay, 0.0f, duration);
					valueSprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + delay, new PhantomPoint(winItAgainWinValuePositions[index-1].x + winItAgainValueOffsets[index-1].x, winItAgainWinValuePositions[index-1].y + winItAgainValueOffsets[index-1].y), duration);
					mysterySprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + delay, new PhantomPoint(winItAgainWinValuePositions[index-1].x + winItAgainMysteryOffsets[index-1].x, winItAgainWinValuePositions[index-1].y + winItAgainMysteryOffsets[index-1].y), duration);
					index = 0;
				}
				else if (index == 1)
				{
					valueSprite.SetMidPosition(winItAgainWinValuePositions[0].x + winItAgainValueOffsets[0].x, winItAgainWinValuePositions[0].y + winItAgainValueOffsets[0].y);
					mysterySprite.SetMidPosition(winItAgainWinValuePositions[0].x + winItAgainMysteryOffsets[0].x, winItAgainWinValuePositions[0].y + winItAgainMysteryOffsets[0].y);

					if (bInstaSpinsEnabled)
					{
						fSpinOffset = 0.0f;
					}

					valueSprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + delay + fSpinOffset, 1.0f, duration);
					mysterySprite.QueueFade(PhantomUtil.PhantomGetTimeMS() + delay + fSpinOffset, mysteryBoost ? 1.0f : 0.0f, duration);
				}
				else if (index > 0)
				{
					valueSprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + delay, new PhantomPoint(winItAgainWinValuePositions[index-1].x + winItAgainValueOffsets[index-1].x, winItAgainWinValuePositions[index-1].y + winItAgainValueOffsets[index-1].y), duration);
					mysterySprite.QueueMove(PhantomUtil.PhantomGetTimeMS() + delay, new PhantomPoint(winItAgainWinValuePositions[index-1].x + winItAgainMysteryOffsets[index-1].x, winItAgainWinValuePositions[index-1].y + winItAgainMysteryOffsets[index-1].y), duration);
				}
			}

			/// <summary>
			/// Queues a visibility change on both sprites at the given time;
			/// InitAwardWinItAgainBonus passes PhantomGetTimeMS() plus a delay.
			/// </summary>
			public void QueueVisible(float delay, bool value)
			{
				valueSprite.QueueVisible(delay, value);
				mysterySprite.QueueVisible(delay, value);
			}
		}

		protected OBDERELWinItAgainFiveReelSlotGame()
			{}


		/// <summary>
		/// Loads every texture and sound that the meter and popup use. Both bundle keys must be
		/// present in pLoadedBundles, or the dictionary lookup throws KeyNotFoundException.
		/// InitPhantomTextures, InitPhantomTileMaps and InitPhantomFonts wrap the textures loaded
		/// here, so this must run before them.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			baseBundle = pLoadedBundles["OBDERELWinItAgainFiveReelSlotGameBase.unity3d"];
			bundle = pLoadedBundles[ "OBDERELWinItAgainFiveReelSlotGame.unity3d" ];

			WIA_RecentWin_FontTexture2D =	bundle.Load("WIA_RecentWin_Font", typeof(Texture2D))			as Texture2D;
			WIA_Total_FontTexture2D =		bundle.Load("WIA_Total_Font", typeof(Texture2D))				as Texture2D;
			WIA_AssetsTexture2D =			baseBundle.Load("WIA_Assets", typeof(Texture2D))				as Texture2D;
			WinMeterToWIATexture2D =		baseBundle.Load("WinMeterToWIA", typeof(Texture2D))				as Texture2D;
			MysteryBoostExplosionTexture2D =baseBundle.Load("MysteryBoostExplosion", typeof(Texture2D))		as Texture2D;
			RetnaBurnTexture2D =			baseBundle.Load("RetnaBurn", typeof(Texture2D))					as Texture2D;
			WIAtoWinMeterTexture2D =		baseBundle.Load("WIAtoWinMeter", typeof(Texture2D))				as Texture2D;
			SparkleLoopTexture2D =			baseBundle.Load("SparkleLoop", typeof(Texture2D))				as Texture2D;
			StreakyBurstTexture2D =			baseBundle.Load("StreakyBurst", typeof(Texture2D))				as Texture2D;
			CashoutChanceTexture2D =		bundle.Load("CashoutChance", typeof(Texture2D))					as Texture2D;
			CashOutFontTexture2D =			bundle.Load("CashOutFont", typeof(Texture2D)) 					as Texture2D;

			//ScatterParticleSystems
			PhantomParticleSystem pPS = new PhantomParticleSystem(bundle.GetParticleSystemDef("SymbolFrameParticle"));
			// Fills all 15 reel and row cells from one definition: cell [0,0] keeps the instance
			// built above, and the other 14 cells get the results of Clone().
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					PhantomParticleSystem pPSClone;
					if (i == 0 && j == 0)
					{
						pPSClone = pPS;
					}
					else
					{
						pPSClone = pPS.Clone();
					}
					scatterParticleSystems[i,j] = pPSClone;
				}
			}

			//Samples
			winItAgainSlideSample = new PhantomSample();
			winItAgainSlideSample.LoadSound(bundle, "genericclick");

			winItAgainSlideSample2 = new PhantomSample();
			winItAgainSlideSample2.LoadSound(baseBundle, "WIA_SLIDE");
			
			winItAgainCreditRiseSample = new PhantomSample();
			winItAgainCreditRiseSample.LoadSound(baseBundle, "CREDIT_RISE");

			// Sample i is loaded under the name MeterBurst(i + 1), so slot 0 uses MeterBurst1 and
			// slot 4 uses MeterBurst5.
			for (int i = 0; i < 5; i++)
			{
				winItAgainMeterBurstSamples[i] = new PhantomSample();
				winItAgainMeterBurstSamples[i].LoadSound(baseBundle, "MeterBurst" + (i + 1).ToString());
			}

			winItAgainThunderSFXSample = new PhantomSample();
			winItAgainThunderSFXSample.LoadSound(baseBundle, "ThunderSFX");

			winItAgainAmbienceSample = new PhantomSample();
			winItAgainAmbienceSample.LoadSound(bundle, "WIA_Ambience");

			winItAgainSpeechSample = new PhantomSample();
			winItAgainSpeechSample.LoadSound(baseBundle, "SPEECH_WIA");

			winItAgainMysteryBoostSFXSample = new PhantomSample();
			winItAgainMysteryBoostSFXSample.LoadSound(baseBundle, "MysteryBoost_SFX");

			winItAgainMysteryBoostSpeechSample = new PhantomSample();
			winItAgainMysteryBoostSpeechSample.LoadSound(baseBundle, "SPEECH_MB");

			winItAgainCashoutSound = new PhantomSample();
			winItAgainCashoutSound.LoadSound(baseBundle, "MysteryAward_SFX");

			winItAgainWinLevelsSamples[0] = new PhantomSample();
			winItAgainWinLevelsSamples[1] = new PhantomSample();
			winItAgainWinLevelsSamples[2] = new PhantomSample();

			winItAgainWinLevelsSamples[0].LoadSound(bundle, "WIA_WinLevel01");
			winItAgainWinLevelsSamples[1].LoadSound(bundle, "WIA_WinLevel03");
			winItAgainWinLevelsSamples[2].LoadSound(bundle, "WIA_WinLevel04");

			pSampleWIABangup = new PhantomSample();
			pSampleWIABangup.LoadSound(bundle, "WIA_BANGUP");

			pSampleWIABangend = new PhantomSample();
			pSampleWIABangend.LoadSound(bundle, "WIA_BANGUP_STINGER");

			pSampleWIASfX = new PhantomSample();
			pSampleWIASfX.LoadSound(baseBundle, "WIA_SFX");
		}

		/// <summary>
		/// Each PhantomTexture cuts a rectangle out of a sheet loaded in InitAssetBundles, so this
		/// must run after it. The paybox textures from the base class are rebuilt with sizes from
		/// SlotUtilityFunctions for m_eSlotType.
		/// </summary>
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();

			obderelInnerPaybox = new PhantomTexture(obderelInnerPayboxTexture, SlotUtilityFunctions.GetPayboxWidth(m_eSlotType), SlotUtilityFunctions.GetPayboxHeight(m_eSlotType));
			obderelOuterPaybox = new PhantomTexture(obderelOuterPayboxTexture, SlotUtilityFunctions.GetPayboxWidth(m_eSlotType), SlotUtilityFunctions.GetPayboxHeight(m_eSlotType));

			winItAgainMysteryTexture = new PhantomTexture(WIA_AssetsTexture2D, 0.09375f, 0.06666667f, new PhantomRect(0.01171875f, 0.75390625f, 0.46875f, 0.1875f));
			winItAgainPlusOverlayTexture = new PhantomTexture(WIA_AssetsTexture2D, 0.01171875f, 0.025f, new PhantomRect(0.91015625f, 0.01171875f, 0.05859375f, 0.0703125f));
			winItAgainEqualsOverlayTexture = new PhantomTexture(WIA_AssetsTexture2D, 0.01171875f, 0.019444445f, new PhantomRect(0.91015625f, 0.09765625f, 0.05859375f, 0.0546875f));
			winItAgainWinTexture = new PhantomTexture(WIA_AssetsTexture2D, 0.06796875f, 0.03888889f, new PhantomRect(0.56640625f, 0.62890625f, 0.33984375f, 0.109375f));
			winItAgainItTexture = new PhantomTexture(WIA_AssetsTexture2D, 0.03203125f, 0.033333335f, new PhantomRect(0.67578125f, 0.75390625f, 0.16015625f, 0.09375f));
			winItAgainAgainTexture = new PhantomTexture(WIA_AssetsTexture2D, 0.1078125f, 0.03888889f, new PhantomRect(0.01171875f, 0.55078125f, 0.5390625f, 0.109375f));

			winItAgainCashoutButtonPhantomTexture = new PhantomTexture(WIA_AssetsTexture2D, 0.1375f, 0.11666667f, new PhantomRect(0.01171875f, 0.01171875f, 0.671875f, 0.328125f));
			winItAgainCashoutPopupPhantomTexture = new PhantomTexture(CashoutChanceTexture2D, 0.546875f, 0.5125f, new PhantomRect(0.0029296875f, 0.0029296875f, 0.68359375f, 0.36035156f));
			winItAgainCashoutSorryHeaderPhantomTexture = new PhantomTexture(CashoutChanceTexture2D, 0.471875f, 0.23194444f, new PhantomRect(0.0029296875f, 0.36816406f, 0.58984375f, 0.16308594f));
			winItAgainCashoutSorryFooterPhantomTexture = new PhantomTexture(CashoutChanceTexture2D, 0.38671875f, 0.029166667f, new PhantomRect(0.0029296875f, 0.63378906f, 0.48339844f, 0.020507812f));
			winItAgainCashoutWinHeaderPhantomTexture = new PhantomTexture(CashoutChanceTexture2D, 0.45234376f, 0.0625f, new PhantomRect(0.0029296875f, 0.5361328f, 0.5654297f, 0.043945312f));
			winItAgainCashoutWinFooterPhantomTexture = new PhantomTexture(CashoutChanceTexture2D, 0.43828124f, 0.0625f, new PhantomRect(0.0029296875f, 0.58496094f, 0.54785156f, 0.043945312f));
		}

		/// <summary>
		/// Builds the six frame-sheet tile maps the effect sprites play. InitAnimatingTileMaps and
		/// InitPhantomSprites read them, so this must run before both.
		/// </summary>
		public override void InitPhantomTileMaps()
		{
			base.InitPhantomTileMaps();

			winItAgainSwipeFromWinMeterTileMap = PhantomTileMap.CreateUniformMap(WinMeterToWIATexture2D, 0.5492188f, 0.75f, 510, 254, 2, 2, 1, 1024f, 512f);
			winItAgainMysteryBoostExplosionTileMap = PhantomTileMap.CreateUniformMap(MysteryBoostExplosionTexture2D, 0.234375f, 0.33194444f, 126, 126, 8, 2, 1, 1024f, 256f);
			winItAgainRetnaBurnTileMap = PhantomTileMap.CreateUniformMap(RetnaBurnTexture2D, 0.1046875f, 0.14027777f, 62, 62, 16, 2, 1, 1024f, 128f);
			winItAgainSwipeFromWIATileMap = PhantomTileMap.CreateUniformMap(WIAtoWinMeterTexture2D, 0.30546874f, 0.8513889f, 126, 254, 8, 2, 1, 1024f, 1024f);
			winItAgainSparkleLoopTileMap = PhantomTileMap.CreateUniformMap(SparkleLoopTexture2D, 0.134375f, 0.06388889f, 126, 30, 8, 2, 1, 1024f, 64f);
			winItAgainStreakyBurstTileMap = PhantomTileMap.CreateUniformMap(StreakyBurstTexture2D, 0.1203125f, 0.22083333f, 62, 62, 16, 2, 1, 1024f, 128f);
		}

		/// <summary>
		/// Each of the six loops gets its own AnimatingTileMap over the same sparkle tile map,
		/// looping because the last argument is true.
		/// </summary>
		public override void InitAnimatingTileMaps()
		{
			base.InitAnimatingTileMaps();

			for (int i = 0; i < 6; i++)
			{
				winItAgainSparkleLoops[i] = new AnimatingTileMap(winItAgainSparkleLoopTileMap, 0, 12, 24, true);
			}
		}

		/// <summary>
		/// Builds three bitmap fonts. Each registers 13 characters, matching the count passed to
		/// its constructor: the ten digits, period, comma and dollar sign, each with its own width.
		/// </summary>
		public override void InitPhantomFonts()
		{
			base.InitPhantomFonts();

			winItAgainCashoutFont = new PhantomFont(CashOutFontTexture2D, 66, 128, 13, 1024f, 128f);
			winItAgainCashoutFont.AddCharacter('0', 61);
			winItAgainCashoutFont.AddCharacter('1', 45);
			winItAgainCashoutFont.AddCharacter('2', 61);
			winItAgainCashoutFont.AddCharacter('3', 61);
			winItAgainCashoutFont.AddCharacter('4', 64);
			winItAgainCashoutFont.AddCharacter('5', 61);
			winItAgainCashoutFont.AddCharacter('6', 61);
			winItAgainCashoutFont.AddCharacter('7', 50);
			winItAgainCashoutFont.AddCharacter('8', 61);
			winItAgainCashoutFont.AddCharacter('9', 61);
			winItAgainCashoutFont.AddCharacter('.', 22);
			winItAgainCashoutFont.AddCharacter(',', 22);
			winItAgainCashoutFont.AddCharacter('$', 63);

			winItAgainWinFont = new PhantomFont(WIA_RecentWin_FontTexture2D, 17, 32, 13, 256f, 32f);
			winItAgainWinFont.AddCharacter('0', 12);
			winItAgainWinFont.AddCharacter('1', 9);
			winItAgainWinFont.AddCharacter('2', 12);
			winItAgainWinFont.AddCharacter('3', 12);
			winItAgainWinFont.AddCharacter('4', 12);
			winItAgainWinFont.AddCharacter('5', 11);
			winItAgainWinFont.AddCharacter('6', 12);
			winItAgainWinFont.AddCharacter('7', 10);
			winItAgainWinFont.AddCharacter('8', 11);
			winItAgainWinFont.AddCharacter('9', 12);
			winItAgainWinFont.AddCharacter('.', 5);
			winItAgainWinFont.AddCharacter(',', 5);
			winItAgainWinFont.AddCharacter('$', 12);

			winItAgainTotalFont = new PhantomFont(WIA_Total_FontTexture2D, 17, 32, 13, 256f, 31.0f);
			winItAgainTotalFont.AddCharacter('0', 16);
			winItAgainTotalFont.AddCharacter('1', 12);
			winItAgainTotalFont.AddCharacter('2', 16);
			winItAgainTotalFont.AddCharacter('3', 16);
			winItAgainTotalFont.AddCharacter('4', 17);
			winItAgainTotalFont.AddCharacter('5', 16);
			winItAgainTotalFont.AddCharacter('6', 16);
			winItAgainTotalFont.AddCharacter('7', 14);
			winItAgainTotalFont.AddCharacter('8', 16);
			winItAgainTotalFont.AddCharacter('9', 16);
			winItAgainTotalFont.AddCharacter('.', 8);
			winItAgainTotalFont.AddCharacter(',', 8);
			winItAgainTotalFont.AddCharacter('$', 17);
		}

		/// <summary>
		/// The total text starts as the zero amount from GetCreditsString; UpdateWinItAgainBonus
		/// and ShowCashoutPopup rewrite it later. The server text uses the base message font and is
		/// drawn only while waitingForServerOnWinItAgainCashout is true.
		/// </summary>
		public override void InitPhantomTexts()
		{
			base.InitPhantomTexts();

			winItAgainTotalText = new PhantomText(winItAgainTotalFont);
			winItAgainTotalText.SetAnchorPosition(0.75f, 0.093055554f);
			winItAgainTotalText.SetText(PhantomSlotUtil.GetCreditsString(0, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));
			winItAgainTotalText.Update();

			winItAgainServerText = new PhantomText(obderelMessageCenterFont, true);
            winItAgainServerText.SetCenterAligned();
			winItAgainServerText.SetMiddleAligned();
			winItAgainServerText.SetText("Waiting for server...");
			winItAgainServerText.SetAnchorPosition(0.5f, 0.4965278f);
			winItAgainServerText.Update();
		}

		/// <summary>
		/// Creates every effect and popup sprite hidden; they appear only through queued actions or
		/// SetVisible calls. InitPhantomTileMaps, InitAnimatingTileMaps and InitPhantomTextures
		/// must have run first.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			winItAgainSwipeFromWinMeterSprite = new PhantomSprite(winItAgainSwipeFromWinMeterTileMap);	
			winItAgainSwipeFromWinMeterSprite.SetMidPosition(0.49570313f, 0.4763889f);
			winItAgainSwipeFromWinMeterSprite.SetVisible(false);
			
			winItAgainMysteryBoostExplosionSprite = new PhantomSprite(winItAgainMysteryBoostExplosionTileMap);
			winItAgainMysteryBoostExplosionSprite.SetMidPosition(0.234375f, 0.088194445f);
			winItAgainMysteryBoostExplosionSprite.SetVisible(false);

			winItAgainRetnaBurnSprite = new PhantomSprite(winItAgainRetnaBurnTileMap);
			winItAgainRetnaBurnSprite.SetMidPosition(0.23359375f, 0.09375f);
			winItAgainRetnaBurnSprite.SetVisible(false);

			winItAgainSwipeFromWIASprite = new PhantomSprite(winItAgainSwipeFromWIATileMap);
			winItAgainSwipeFromWIASprite.SetMidPosition(0.6597656f, 0.42569444f);
			winItAgainSwipeFromWIASprite.SetVisible(false);

			for (int i = 0; i < 6; i++)
			{
				winItAgainSparkleLoopSprites[i] = new PhantomSprite(winItAgainSparkleLoops[i]);
			}
			for (int i = 0; i < 6; i++)
			{
				// Sparkles over the five value slots are scaled to 0.66; slot 5, placed beside the
				// total text, keeps its full scale.
				if (i < 5)
				{
					winItAgainSparkleLoopSprites[i].SetScale(0.66f);
				}
				winItAgainSparkleLoopSprites[i].SetVisible(false);
			}
			winItAgainSparkleLoopSprites[0].SetMidPosition(0.22734375f, 0.093055554f);
			winItAgainSparkleLoopSprites[1].SetMidPosition(0.328125f, 0.093055554f);
			winItAgainSparkleLoopSprites[2].SetMidPosition(0.42734376f, 0.093055554f);
			winItAgainSparkleLoopSprites[3].SetMidPosition(0.5257813f, 0.093055554f);
			winItAgainSparkleLoopSprites[4].SetMidPosition(0.625f, 0.093055554f);
			winItAgainSparkleLoopSprites[5].SetMidPosition(0.7484375f, 0.09166667f);

			winItAgainWinSprite = new PhantomSprite(winItAgainWinTexture);
			winItAgainWinSprite.SetMidPosition(0.36367187f, 0.048611112f);
			winItAgainWinSprite.SetVisible(false);

			winItAgainItSprite = new PhantomSprite(winItAgainItTexture);
			winItAgainItSprite.SetMidPosition(0.41757813f, 0.05138889f);
			winItAgainItSprite.SetVisible(false);

			winItAgainAgainSprite = new PhantomSprite(winItAgainAgainTexture);
			winItAgainAgainSprite.SetMidPosition(0.4890625f, 0.048611112f);
			winItAgainAgainSprite.SetVisible(false);

			for (int i = 0; i < 6; i++)
			{
				winItAgainStreakyBurstMeterSprites[i] = new PhantomSprite(winItAgainStreakyBurstTileMap);
				winItAgainStreakyBurstMeterSprites[i].SetVisible(false);
			}

			winItAgainStreakyBurstMeterSprites[0].SetMidPosition(0.22734375f, 0.093055554f);
			winItAgainStreakyBurstMeterSprites[1].SetMidPosition(0.328125f, 0.093055554f);
			winItAgainStreakyBurstMeterSprites[2].SetMidPosition(0.42734376f, 0.093055554f);
			winItAgainStreakyBurstMeterSprites[3].SetMidPosition(0.5257813f, 0.093055554f);
			winItAgainStreakyBurstMeterSprites[4].SetMidPosition(0.625f, 0.093055554f);
			winItAgainStreakyBurstMeterSprites[5].SetMidPosition(0.7484375f, 0.09166667f);

			//ScatterParticles
			for (int j = 0; j < 5; j++)
			{
				// The row passed to GetSymbolMidPosition is k + 1, so grid row k pairs with symbol
				// row k + 1. RenderPaylineLayer subtracts 1 from symbPos.row to map back the same
				// way.
				for (int k = 0; k < 3; k++)
				{
					scatterParticleSystemSprites[j,k] = new PhantomSprite(scatterParticleSystems[j,k]);
					scatterParticleSystemSprites[j, k].SetMidPosition(SlotUtilityFunctions.GetSymbolMidPosition(j, k + 1, m_eSlotType));
				}
			}

			//Cash out

			winItAgainCashoutPopupSprite = new PhantomSprite(winItAgainCashoutPopupPhantomTexture);
			winItAgainCashoutPopupSprite.SetMidPosition(0.5f, 0.39930555f);
			winItAgainCashoutPopupSprite.SetVisible(false);
			
			winItAgainCashoutSorryHeaderSprite = new PhantomSprite(winItAgainCashoutSorryHeaderPhantomTexture);
			winItAgainCashoutSorryHeaderSprite.SetMidPosition(0.5023438f, 0.33819443f);
			winItAgainCashoutSorryHeaderSprite.SetVisible(false);
			
			winItAgainCashoutSorryFooterSprite = new PhantomSprite(winItAgainCashoutSorryFooterPhantomTexture);
			winItAgainCashoutSorryFooterSprite.SetMidPosition(0.5019531f, 0.6215278f);
			winItAgainCashoutSorryFooterSprite.SetVisible(false);
			
			winItAgainCashoutWinHeaderSprite = new PhantomSprite(winItAgainCashoutWinHeaderPhantomTexture);
			winItAgainCashoutWinHeaderSprite.SetMidPosition(0.50820315f, 0.22430556f);
			winItAgainCashoutWinHeaderSprite.SetVisible(false);
			
			winItAgainCashoutWinFooterSprite = new PhantomSprite(winItAgainCashoutWinFooterPhantomTexture);
			winItAgainCashoutWinFooterSprite.SetMidPosition(0.50039065f, 0.5659722f);
			winItAgainCashoutWinFooterSprite.SetVisible(false);
			
			// Starts with empty text; ShowCashoutPopup fills it with the prize amount.
			winItAgainCashoutTextSprite = new PhantomSprite(string.Empty, winItAgainCashoutFont);
			winItAgainCashoutTextSprite.SetMidPosition(0.5f, 0.4f);
			winItAgainCashoutTextSprite.SetTextOrientation(PhantomText.PHANTOM_TEXT_ALIGN_CENTER | PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE);
			winItAgainCashoutTextSprite.SetVisible(false);
		}

		/// <summary>
		/// Moves the base dashboard widgets, disables the bet buttons, hides the menu and pm
		/// controls, and then builds the six meter entries. It needs winItAgainWinFont and
		/// winItAgainMysteryTexture from the earlier Init steps.
		/// </summary>
		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();

			winText.SetAnchorPosition(new PhantomPoint(0.66445315f, 0.7638889f));
			winAnimDrawRect = new PhantomRect(0.5953125f, 0.6805556f, 0.140625f, 0.16666667f);
			creditsText.SetAnchorPosition(new PhantomPoint(0.35546875f, 0.7888889f));
			betText.SetAnchorPosition(new PhantomPoint(0.5367187f, 0.7888889f));

			decreaseBetButton.SetMidPosition(new PhantomPoint(0.50390625f, 0.7708333f));
			decreaseBetButton.SetEnabled(false);
			increaseBetButton.SetMidPosition(new PhantomPoint(0.5703125f, 0.7708333f));
			increaseBetButton.SetEnabled(false);

			menuButton.SetMidPosition(new PhantomPoint( 0.234375f, 0.7638889f));
			menuButton.SetVisible(false);
			menuButton.SetEnabled(false);

			pm.SetMidPosition(new PhantomPoint(0.3125f, 0.7638889f));
			pm.SetVisible(false);
			pm.SetEnabled(false);

			for (int i = 0; i < 6; i++)
			{
				winItAgainValues[i] = new WinItAgainValue(winItAgainWinFont, winItAgainMysteryTexture);
				// SetIndex(i) gives the entries indexes 0 to 5, so exactly one starts at index 0
				// for FindIndexZero. All values start at 0, so the meter total starts at 0.
				winItAgainValues[i].SetIndex(i);
			}

			winItAgainCashoutButtonRect = new PhantomRect(0.6808594f, 0.022222223f, 0.134375f, 0.11666667f);

			// The veto callback lets this class block a cash-out before it happens. Dispose
			// removes both listeners with the same handler arguments.
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CASH_OUT, WinItAgainHandleCashout, WinItAgainVetoCashout);

			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPECIAL_AWARD_ACKNOWLEDGED, WinItAgainHandleSpecialAwardAcknowledged);
		}

		/// <summary>
		/// Removes the two listeners added in InitPostAssetVariables, passing the same handlers,
		/// before the base cleanup runs.
		/// </summary>
		protected override void Dispose()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CASH_OUT, WinItAgainHandleCashout, WinItAgainVetoCashout);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPECIAL_AWARD_ACKNOWLEDGED, WinItAgainHandleSpecialAwardAcknowledged);
			base.Dispose();
		}

		/// <summary>
		/// Adds up the values of entries whose index is above 0, the same sum CountTotalValue
		/// returns. The index-0 entry is off the meter and is not counted.
		/// </summary>
		public long GetWinItAgainTotal()
		{
			long winItAgainTotal = 0;

			for (int i = 0; i < 6; i++)
			{
				if (winItAgainValues[i].GetIndex() > 0)
				{
					winItAgainTotal += winItAgainValues[i].GetValue();
				}
			}
			return winItAgainTotal;
		}

		/// <summary>
		/// True only during a forced DoCashOut; WinItAgainVetoCashout allows any cash-out while it
		/// is set.
		/// </summary>
		private bool _bForcedCashOut = false;

		protected bool bForcedCashOut
		{
			get
			{
				return _bForcedCashOut;
			}
			set
			{
				_bForcedCashOut = value;
			}
		}

		/// <summary>
		/// A forced cash-out skips the popup. It takes AwardCashoutPopup's prize, broadcasts it as
		/// a special award when positive, and sets bForcedCashOut so the veto lets base.DoCashOut
		/// through. The flag is cleared once the base call returns.
		/// </summary>
		public override void DoCashOut(bool bForceCashOut)
		{
			if (bForceCashOut)
			{
				long lWinItAgainForcedCashOutValue = AwardCashoutPopup();

				bForcedCashOut = true;
				if (lWinItAgainForcedCashOutValue  > 0)
				{
					SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(lWinItAgainForcedCashOutValue));
				}
			}

			base.DoCashOut(bForceCashOut);
			bForcedCashOut = false;
		}

		
		public void WinItAgainHandleCashout(SlotEvent e)
		{
		}

		/// <summary>
		/// Denies an unforced cash-out while the meter holds value, and shows the popup instead.
		/// Dismissing the popup then rebroadcasts a cash-out request, because
		/// winItAgainPopupDoCashout is set true here.
		/// </summary>
		public VetoVote WinItAgainVetoCashout(SlotEvent e)
		{
			// For example, meter values of 40 and 0 with no forced cash-out give a total of 40, so
			// the request is denied and the popup opens. A total of 0 allows the request.
			if (!bForcedCashOut && CountTotalValue() > 0)
			{
				winItAgainPopupDoCashout = true;
				ShowCashoutPopup();

				return VetoVote.DENY;
			}
			return VetoVote.ALLOW;
		}

		/// <summary>
		/// Ends the server wait started in ShowCashoutPopup, which lets HandleInput dismiss the
		/// popup on the next mouse-up.
		/// </summary>
		public void WinItAgainHandleSpecialAwardAcknowledged(SlotEvent e)
		{
			waitingForServerOnWinItAgainCashout = false;
		}

		/// <summary>
		/// Queues the celebration at the given time. All six sparkles start, then the three word
		/// sprites pop in 300 ms apart (at 0, 300 and 600), each scaling to 1.25 over 200 ms and
		/// snapping back to 1. The ambience sample is queued with its loop flag true, and
		/// StopSparkleLoopSprites fades it out.
		/// </summary>
		public virtual void StartSparkleLoopSprites(float time)
		{
			for (int i = 0; i < 6; i++)
			{
				winItAgainSparkleLoopSprites[i].QueueVisible(time, true);
				winItAgainSparkleLoopSprites[i].QueueStartAnimation(time);
			}

			winItAgainWinSprite.QueueVisible(time, true);
			winItAgainWinSprite.QueueScale(time, 1.0f, 1.25f, 200);
			winItAgainWinSprite.QueueScale(time + 200, 1.0f, 1.0f, 0);

			winItAgainItSprite.QueueVisible(time + 300, true);
			winItAgainItSprite.QueueScale(time + 300, 1.0f, 1.25f, 200);
			winItAgainItSprite.QueueScale(time + 300 + 200, 1.0f, 1.0f, 0);

			winItAgainAgainSprite.QueueVisible(time + 600, true);
			winItAgainAgainSprite.QueueScale(time + 600, 1.0f, 1.25f, 200);
			winItAgainAgainSprite.QueueScale(time + 600 + 200, 1.0f, 1.0f, 0);

			winItAgainWinSprite.QueuePlaySound(time, winItAgainAmbienceSample, true);

			winItAgainShowingStreakyBurst = true;
		}

		/// <summary>
		/// Hides everything StartSparkleLoopSprites showed, at the same queued time, then plays the
		/// speech sample and fades the ambience out over 3000 ms.
		/// </summary>
		public virtual void StopSparkleLoopSprites(float time)
		{
			for (int i = 0; i < 6; i++)
			{
				winItAgainSparkleLoopSprites[i].QueueVisible(time, false);
				winItAgainSparkleLoopSprites[i].QueueStopAnimation(time);
			}

			winItAgainWinSprite.QueueVisible(time, false);
			winItAgainItSprite.QueueVisible(time, false);
			winItAgainAgainSprite.QueueVisible(time, false);

			winItAgainWinSprite.QueuePlaySound(time, winItAgainSpeechSample);
			winItAgainWinSprite.QueueFadeOutSound(time, 3000, winItAgainAmbienceSample, false);

			winItAgainShowingStreakyBurst = false;
		}

		/// <summary>
		/// The checks run in priority order: a payout line beats the bonus states, and the
		/// free-spin message shows in any later state while free spins run. SHOWING_PAYOUTS with no
		/// winning lines falls through to the later checks.
		/// </summary>
		public override void RenderDashboardInformationText()
		{
			if (m_eGameState == GameStates.SHOWING_PAYOUTS && currentWinningLines.Size() >= 1)
			{
				SetMessageText(currentWinningLines[m_iCurrentWinningLineIndex].text, currentWinningLines[m_iCurrentWinningLineIndex].payboxColor);
			}
			else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED)
			{
				SetMessageText("BONUS!", new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}
			else if (m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
			{
				SetMessageText("BONUS!", new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}
			else if (m_eGameState == GameStates.SPINNING_REELS && !IsDoingFreeSpins)
			{
				SetMessageText("Good Luck!", new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}
			else if (IsDoingFreeSpins)
			{
				SetMessageText("Bonus Reels In Play", new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}
			else
			{
				SetMessageText(string.Empty, new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f));
			}

			SetMessagePosition(0.3828125f, 0.7125f);

			obderelMessageStrokeText.Draw(null);
			obderelMessageCenterText.Draw(null);
		}

		/// <summary>
		/// The draw order sets the layering: sparkles, values, bursts, then the plus and equals
		/// overlays and the total, with the word sprites on top. Values get
		/// Update(bInstaSpinsEnabled) here every frame, which is how they receive the insta-spin
		/// flag.
		/// </summary>
		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			// The button texture is drawn only while the mouse is inside
			// winItAgainCashoutButtonRect, which gives a hover highlight.
			if (winItAgainCashoutButtonRect.Contains(PhantomUtil.GetCurrentMouseCoord()))
			{
				winItAgainCashoutButtonPhantomTexture.DrawMid(winItAgainCashoutButtonRect.Center(), pRenterTransWIACashoutButton);
			}

			for (int i = 0; i < 6; i++)
			{
				winItAgainSparkleLoopSprites[i].Update();
				winItAgainSparkleLoopSprites[i].Draw();
			}

			for (int i = 0; i < 6; i++)
			{
				winItAgainValues[i].Update(bInstaSpinsEnabled);
				winItAgainValues[i].Draw();
			}

			for (int i = 0; i < 6; i++)
			{
				winItAgainStreakyBurstMeterSprites[i].Update();
				winItAgainStreakyBurstMeterSprites[i].Draw();
			}

			winItAgainPlusOverlayTexture.DrawMid(pPoint_WIAFirstPlus, null);
			winItAgainPlusOverlayTexture.DrawMid(pPoint_WIASecondPlus, null);
			winItAgainPlusOverlayTexture.DrawMid(pPoint_WIAThirdPlus, null);
			winItAgainPlusOverlayTexture.DrawMid(pPoint_WIAFourthPlus, null);
			winItAgainEqualsOverlayTexture.DrawMid(pPoint_WIAEquals, null);

			winItAgainTotalText.Update();
			// The total is drawn within a width of 0.12, however long the formatted amount is.
			winItAgainTotalText.DrawWithinWidth(0.12f);

			winItAgainWinSprite.Update();
			winItAgainWinSprite.Draw();

			winItAgainItSprite.Update();
			winItAgainItSprite.Draw();

			winItAgainAgainSprite.Update();
			winItAgainAgainSprite.Draw();
		}

		/// <summary>
		/// Effect and popup sprites draw after the base overlay, so the popup covers the rest of
		/// the game. Hidden sprites still get Update, so their queued actions run on schedule.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			winItAgainMysteryBoostExplosionSprite.Update();
			winItAgainMysteryBoostExplosionSprite.Draw();
			winItAgainRetnaBurnSprite.Update();
			winItAgainRetnaBurnSprite.Draw();
			winItAgainSwipeFromWinMeterSprite.Update();
			winItAgainSwipeFromWinMeterSprite.Draw();
			winItAgainSwipeFromWIASprite.Update();
			winItAgainSwipeFromWIASprite.Draw();

			winItAgainCashoutPopupSprite.Update();
			winItAgainCashoutPopupSprite.Draw();
			winItAgainCashoutSorryHeaderSprite.Update();
			winItAgainCashoutSorryHeaderSprite.Draw();
			winItAgainCashoutSorryFooterSprite.Update();
			winItAgainCashoutSorryFooterSprite.Draw();
			winItAgainCashoutWinHeaderSprite.Update();
			winItAgainCashoutWinHeaderSprite.Draw();
			winItAgainCashoutWinFooterSprite.Update();
			winItAgainCashoutWinFooterSprite.Draw();
			winItAgainCashoutTextSprite.Update();
			winItAgainCashoutTextSprite.Draw();

			if (waitingForServerOnWinItAgainCashout)
			{
				winItAgainServerText.Update();
				winItAgainServerText.Draw(null);
			}
		}

		/// <summary>
		/// Opens the popup and settles the meter. A positive prize from AwardCashoutPopup shows the
		/// win header, footer and amount, adds the prize to m_iCredits and broadcasts it. A prize
		/// of zero or less shows the sorry pair. In both cases all six values are set to 0 and the
		/// total text is reset.
		/// </summary>
		public virtual void ShowCashoutPopup()
		{
			winItAgainCashoutSound.Play();
			winItAgainCashoutPopupSprite.SetVisible(true);

			long winItAgainCashoutSpecialPrize = AwardCashoutPopup();
			if (winItAgainCashoutSpecialPrize > 0)
			{
				winItAgainCashoutWinHeaderSprite.SetVisible(true);
				winItAgainCashoutWinFooterSprite.SetVisible(true);

				winItAgainCashoutTextSprite.SetText(PhantomSlotUtil.GetCreditsString(winItAgainCashoutSpecialPrize, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));
				winItAgainCashoutTextSprite.SetVisible(true);
				m_iCredits += winItAgainCashoutSpecialPrize;

				SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(winItAgainCashoutSpecialPrize));

				// With the static switch on, the popup cannot be dismissed until
				// SPECIAL_AWARD_ACKNOWLEDGED arrives.
				if (OBDERELWinItAgainFiveReelSlotGame.waitForServerOnWinItAgainCashout)
				{
					waitingForServerOnWinItAgainCashout = true;
				}
			}
			else
			{
				winItAgainCashoutSorryHeaderSprite.SetVisible(true);
				winItAgainCashoutSorryFooterSprite.SetVisible(true);
			}

			// Only values and texts are cleared; the indexes stay as they were, so the rotation
			// FindIndexZero relies on is kept.
			for (int i = 0; i < 6; i++)
			{
				winItAgainValues[i].SetValue(0, false, SlotGame.CONFIG_usingCredits, m_eCurrentDenomination, m_iBetPerLine);
			}

			winItAgainTotalText.SetText(PhantomSlotUtil.GetCreditsString(0, m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));
		}

		/// <summary>
		/// Returns 0 in this class, which makes ShowCashoutPopup show the sorry pair and DoCashOut
		/// broadcast nothing. Subclasses override it to supply a prize.
		/// </summary>
		public virtual long AwardCashoutPopup()
		{
			return 0;
		}

		/// <summary>
		/// Starts paying out the meter. With insta-spins the bonus win is set and CheckPayoutStatus
		/// runs at once. Otherwise bursts fire 500 ms apart, the values hide, and the swipe plays
		/// at 3500 ms. m_i64BonusWinAmount is set right away, and UpdateAwardWinItAgainBonus waits
		/// for the swipe before it calls CheckPayoutStatus.
		/// </summary>
		public virtual void InitAwardWinItAgainBonus()
		{
			if (bInstaSpinsEnabled)
			{
				m_i64BonusWinAmount = CountTotalValue();
				CheckPayoutStatus();
				return;
			}


			for (int i = 0; i < 6; i++)
			{
				// Burst i starts at i × 500 ms (0, 500 … 2500) and hides 916.67 ms later. That
				// delay is 22 × 1000 / 24, the same span as frames 0 to 21 at the rate of 24
				// passed to the animation.
				winItAgainStreakyBurstMeterSprites[i].QueueVisible(PhantomUtil.PhantomGetTimeMS() + i * 500, true);
				winItAgainStreakyBurstMeterSprites[i].QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + i * 500, 0, 21, 24);
				winItAgainStreakyBurstMeterSprites[i].QueueVisible(PhantomUtil.PhantomGetTimeMS() + i * 500 + 916.66667f, false);
			}

			for (int i = 0; i < 6; i++)
			{
				// Each value hides at (index % 5) × 500 ms, so index 1 hides at 500 ms and index 4
				// at 2000 ms, while index 0 and index 5 both give 0 and hide at once. All six
				// reappear at 3500 + 916.67 ms, after the swipe.
				winItAgainValues[i].QueueVisible(PhantomUtil.PhantomGetTimeMS() + winItAgainValues[i].GetIndex() % 5 * 500, false);
				winItAgainValues[i].QueueVisible(PhantomUtil.PhantomGetTimeMS() + 3500f + 916.66667f, true);

				// Slots 0 to 4 each queue their own burst sound at i × 500 ms. The last pass
				// instead queues burst sample 3 at 2500 ms and the thunder at 3500 ms, when the
				// swipe starts.
				if (i < 5)
				{
					winItAgainSwipeFromWIASprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + i * 500, winItAgainMeterBurstSamples[i]);
				}
				else
				{
					winItAgainSwipeFromWIASprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 2500f, winItAgainMeterBurstSamples[3]);
					winItAgainSwipeFromWIASprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + 3500f, winItAgainThunderSFXSample);
				}
			}

			winItAgainSwipeFromWIASprite.QueueVisible(PhantomUtil.PhantomGetTimeMS() + 3500, true);
			winItAgainSwipeFromWIASprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + 3500, 0, 21, 24);
			winItAgainSwipeFromWIASprite.QueueVisible(PhantomUtil.PhantomGetTimeMS() + 3500 + 916.66667f, false);
			// The celebration ends as the swipe finishes, 4416.67 ms from now.
			StopSparkleLoopSprites(PhantomUtil.PhantomGetTimeMS() + 3500 + 916.66667f);
			m_i64BonusWinAmount = CountTotalValue();
		}

		/// <summary>
		/// Adds this spin's result to the meter and slides it along. A positive spin win goes into
		/// the index-0 entry. With no win, AwardMysteryBoost may put GetMysteryBoostValue() ×
		/// m_iBetPerLine there with the mystery flag set; for example, a value of 5 at 2 per line
		/// stores 10. Otherwise a zero is stored. All six entries then slide, and the effects are
		/// queued from the running offset fPlusOffset.
		/// </summary>
		public virtual void InitWinItAgainBonus()
		{
			float fPlusOffset = 0.0f;
			float fPlusOffset2 = 500.0f;
			bool bMysteryBoost = false;

			if (GetSpinWinAmount() > 0)
			{
				winItAgainValues[FindIndexZero()].SetValue(GetSpinWinAmount(), false, SlotGame.CONFIG_usingCredits, m_eCurrentDenomination, m_iBetPerLine);
			}
			else if (AwardMysteryBoost())
			{
				bMysteryBoost = true;
				winItAgainValues[FindIndexZero()].SetValue(GetMysteryBoostValue() * m_iBetPerLine, true, SlotGame.CONFIG_usingCredits, m_eCurrentDenomination, m_iBetPerLine);
			}
			else
			{
				winItAgainValues[FindIndexZero()].SetValue(GetSpinWinAmount(), false, SlotGame.CONFIG_usingCredits, m_eCurrentDenomination, m_iBetPerLine);
			}
			// The new entry still has index 0 at this point, so this total covers only the values
			// already on the meter. When it is 0, the entries slide with a duration of 0 and no
			// slide sound is queued.
			if (CountTotalValue() > 0)
			{
				for (int i = 0; i < 6; i++)
				{
					// Insta-spins set both the delay and the 500 ms slide duration to zero.
					if (bInstaSpinsEnabled)
					{
						fPlusOffset = 0.0f;
						fPlusOffset2 = 0.0f;
					}
					winItAgainValues[i].SlideAlt(fPlusOffset, fPlusOffset2);
				}
				winItAgainRetnaBurnSprite.QueuePlaySound(fPlusOffset, winItAgainSlideSample);
				// In the normal case fPlusOffset is now 500, so the effects below start just as
				// the 500 ms slide ends.
				fPlusOffset += 500.0f;
			}
			else
			{
				for (int i = 0; i < 6; i++)
				{
					if (bInstaSpinsEnabled)
					{
						fPlusOffset = 0.0f;
					}
					winItAgainValues[i].SlideAlt(fPlusOffset, 0.0f);
				}
			}

			// The effects follow the same three-way choice as above. A real win plays the retna
			// burst and the swipe from the win meter. A mystery boost plays the explosion with its
			// two sounds, then the swipe 333.33 ms in. A zero result queues nothing.
			if (!bInstaSpinsEnabled)
			{
				if (GetSpinWinAmount() > 0)
				{
					winItAgainRetnaBurnSprite.QueueVisible(PhantomUtil.PhantomGetTimeMS() + fPlusOffset, true);
					winItAgainRetnaBurnSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + fPlusOffset, 0, 21, 24);
					winItAgainRetnaBurnSprite.QueueVisible(PhantomUtil.PhantomGetTimeMS() + fPlusOffset + 916.66667f, false);
					winItAgainSwipeFromWinMeterSprite.QueueVisible(PhantomUtil.PhantomGetTimeMS() + fPlusOffset, true);
					winItAgainSwipeFromWinMeterSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + fPlusOffset, winItAgainCreditRiseSample);
					winItAgainSwipeFromWinMeterSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + fPlusOffset, 0, 3, 24);
					winItAgainSwipeFromWinMeterSprite.QueueVisible(PhantomUtil.PhantomGetTimeMS() + fPlusOffset + 166.66667f, false);
					fPlusOffset += 916.66667f;
				}
				else if (bMysteryBoost)
				{
					winItAgainMysteryBoostExplosionSprite.QueueVisible(PhantomUtil.PhantomGetTimeMS() + fPlusOffset, true);
					winItAgainMysteryBoostExplosionSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + fPlusOffset, winItAgainMysteryBoostSFXSample);
					winItAgainMysteryBoostExplosionSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + fPlusOffset, winItAgainMysteryBoostSpeechSample);
					winItAgainMysteryBoostExplosionSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + fPlusOffset, 0, 11, 24);
					winItAgainMysteryBoostExplosionSprite.QueueVisible(PhantomUtil.PhantomGetTimeMS() + fPlusOffset + 500.0f, false);
					winItAgainSwipeFromWinMeterSprite.QueueVisible(PhantomUtil.PhantomGetTimeMS() + fPlusOffset + 333.33334f, true);
					winItAgainSwipeFromWinMeterSprite.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + fPlusOffset + 333.33334f, winItAgainCreditRiseSample);
					winItAgainSwipeFromWinMeterSprite.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS() + fPlusOffset + 333.33334f, 0, 3, 24);
					winItAgainSwipeFromWinMeterSprite.QueueVisible(PhantomUtil.PhantomGetTimeMS() + fPlusOffset + 500, false);
					fPlusOffset += 500;
				}
			}
		}

		/// <summary>
		/// During free spins this returns the free-spin total in place of the last spin's win.
		/// InitWinItAgainBonus and the win meter text both read it.
		/// </summary>
		public virtual long GetSpinWinAmount()
		{
			if (IsDoingFreeSpins)
			{
				return m_i64FreeSpinWinAmount;
			}

			return m_iWinAmount;
		}

		/// <summary>
		/// Delegates to mathModel; if no model has been assigned, the call throws
		/// NullReferenceException.
		/// </summary>
		public virtual bool AwardMysteryBoost()
		{
			return mathModel.AwardMysteryBoost();
		}

		public virtual int GetMysteryBoostValue()
		{
			return mathModel.GetMysteryBoostValue();
		}

		/// <summary>
		/// Returns the entry that is off the meter, which receives the next value. If no entry has
		/// index 0, it falls back to entry 0.
		/// </summary>
		public int FindIndexZero()
		{
			for (int i = 0; i < 6; i++)
			{
				if (winItAgainValues[i].GetIndex() == 0)
				{
					return i;
				}
			}

			return 0;
		}

		/// <summary>
		/// Polled while the meter slides. Once the value entries and the three effect sprites have
		/// no pending actions, it writes the meter total into the total text and calls
		/// CheckPayoutStatus. Until then it does nothing, so it is safe to call every frame.
		/// </summary>
		public virtual void UpdateWinItAgainBonus()
		{
			bool bDoneActions = true;
			for (int i = 0; i < 5; i++)
			{
				if (!winItAgainValues[i].ActionsComplete())
				{
					bDoneActions = false;
					break;
				}
			}

			if (!winItAgainSwipeFromWinMeterSprite.ActionsComplete())
			{
				bDoneActions = false;
			}

			if (!winItAgainMysteryBoostExplosionSprite.ActionsComplete())
			{
				bDoneActions = false;
			}

			if (!winItAgainRetnaBurnSprite.ActionsComplete())
			{
				bDoneActions = false;
			}

			if (bDoneActions)
			{
				winItAgainTotalText.SetText(PhantomSlotUtil.GetCreditsString(CountTotalValue(), m_eCurrentDenomination, !SlotGame.CONFIG_usingCredits, false, SlotGame.CONFIG_usingCredits, m_iBetPerLine));
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Polled after InitAwardWinItAgainBonus. When the swipe sprite has finished, it sets
		/// m_i64BonusWinAmount again from the meter and calls CheckPayoutStatus.
		/// </summary>
		public void UpdateAwardWinItAgainBonus()
		{
			bool bDoneActions = true;
			if (!winItAgainSwipeFromWIASprite.ActionsComplete())
			{
				bDoneActions = false;
			}

			if (bDoneActions)
			{
				m_i64BonusWinAmount = CountTotalValue();
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// For example, entries with indexes 0 to 5 holding 30, 10, 0, 20, 0 and 5 give 10 + 0 + 20
		/// + 0 + 5 = 35; the 30 at index 0 is not counted.
		/// </summary>
		public long CountTotalValue()
		{
			long totalCount = 0;
			for (int i = 0; i < 6; i++)
			{
				if (winItAgainValues[i].GetIndex() > 0)
				{
					totalCount += winItAgainValues[i].GetValue();
				}
			}
			return totalCount;
		}


		/// <summary>
		/// Renders a full frame for the slide phase, using the base layer order from reel plate to
		/// overlay. RenderReelPlateLayer draws the meter and RenderGameOverlay draws the effects.
		/// </summary>
		public virtual void RenderWinItAgainBonus()
		{
			RenderReelPlateLayer();
			RenderCaseDenomination();
			RenderGameLogoAndInfoBanners();
			RenderSlotCaseButtons();

			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSavedSymbolsLayer();
			RenderSymbolOverlayLayer();

			RenderPaylineLayer();
			RenderPaylineOverlayLayer();

			RenderSymbolsSecondLayer();

			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
		}

		/// <summary>
		/// Uses the same layer order as RenderWinItAgainBonus; subclasses can override the two
		/// phases separately.
		/// </summary>
		public virtual void RenderAwardWinItAgainBonus()
		{
			RenderReelPlateLayer();
			RenderCaseDenomination();
			RenderGameLogoAndInfoBanners();
			RenderSlotCaseButtons();

			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSavedSymbolsLayer();
			RenderSymbolOverlayLayer();

			RenderPaylineLayer();
			RenderPaylineOverlayLayer();

			RenderSymbolsSecondLayer();

			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
		}

		/// <summary>
		/// The menu button is enabled only while the reels show, input is allowed and
		/// OkToFireCashOut holds. It is not drawn at all during free spins.
		/// </summary>
		public override void RenderReelPlateButtons()
		{
			if (m_eRenderState == RenderStates.SHOWING_REELS)
			{
				menuButton.SetEnabled(!bInputDisabled && OkToFireCashOut());
			}

			if (!IsDoingFreeSpins)
			{
				menuButton.Draw();
			}
		}

		/// <summary>
		/// While the popup is visible it takes all input: the base input and key handling are
		/// skipped, and a left mouse-up closes the popup unless a server wait is active. Otherwise
		/// base input runs, M fires max bet, comma and period page through the paytables, and a
		/// click on the button rect during PLACING_BETS opens the popup.
		/// </summary>
		public override void HandleInput()
		{
			if( winItAgainCashoutPopupSprite.GetVisible( ) )
			{
				// Popup will contain info, after that they cash out
				if (!waitingForServerOnWinItAgainCashout && Input.GetMouseButtonUp(0))
				{
					winItAgainCashoutPopupSprite.SetVisible(false);
					winItAgainCashoutSorryFooterSprite.SetVisible(false);
					winItAgainCashoutSorryHeaderSprite.SetVisible(false);
					winItAgainCashoutTextSprite.SetVisible(false);
					winItAgainCashoutWinFooterSprite.SetVisible(false);
					winItAgainCashoutWinHeaderSprite.SetVisible(false);
					if (winItAgainPopupDoCashout)
					{
						winItAgainPopupDoCashout = false;
						// Finishes the cash-out vetoed in WinItAgainVetoCashout. ShowCashoutPopup
						// has already cleared the meter, so the veto now sees a total of 0 and
						// allows the request.
						SlotEventDispatcher.Broadcast(new SlotEventDoCashout());
					}
				}
			}
			else
			{
				base.HandleInput();

				if (Input.GetKeyUp(KeyCode.M))
				{
					FireAction(SlotActions.MAX_BET);
				}

				if (m_eRenderState == RenderStates.SHOWING_PAYCHARTS)
				{
					if (Input.GetKeyUp(KeyCode.Comma))
					{
						// On the first paytable, comma closes the paytables instead of going back
						// one page.
						if (m_iCurrentPaychartIndex != 0)
						{
							FireAction(SlotActions.SHOW_PREVIOUS_PAYCHART);
						}
						else
						{
							FireAction(SlotActions.CLOSE_PAYCHARTS);
						}
					}

					if (Input.GetKeyUp(KeyCode.Period))
					{
						FireAction(SlotActions.SHOW_NEXT_PAYCHART);
					}
				}

				if (m_eGameState == GameStates.PLACING_BETS)
				{

					if (Input.GetMouseButtonUp(0))
					{
						if (winItAgainCashoutButtonRect.Contains(PhantomUtil.GetCurrentMouseCoord()))
						{
							// A popup opened from the meter button does not set
							// winItAgainPopupDoCashout, so dismissing it does not cash out.
							ShowCashoutPopup();
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes raw numbers from the game fields every frame. The bet shows bet per line ×
		/// (paylines + feature bet), for example 2 × (20 + 0) = 40, drawn at 0.8 width. The win
		/// font depends on the digit count: 250 uses the large font, 1250 the medium one and 12500
		/// the small one.
		/// </summary>
		public override void RenderCreditAndBetInformation()
		{
			// CREDITS
			creditsText.SetText(m_iCredits+"");
			creditsText.Draw(null);

			// BET
			RenderTransform renderBetTrans = new RenderTransform();
			renderBetTrans.xScale = 0.8f;
			betText.SetText(( m_iBetPerLine * (m_iPaylinesBetCount + m_iFeatureBet)) +"");
			betText.Draw(renderBetTrans);

			// WIN
			string winString = GetSpinWinAmount().ToString();
			if (winString.Length <= 3)
			{
				winText.SetFont(winMeterLargeFont);
			}
			else if (winString.Length <= 4)
			{
				winText.SetFont(winMeterMediumFont);
			}
			else
			{
				winText.SetFont(winMeterSmallFont);
			}
			winText.SetText(winString);
			winText.Draw(null);
		}

		/// <summary>
		/// Broadcasts the dashboard state every frame. With bHasFreeSpinWinOffset set, the
		/// free-spin win shown includes iFreeSpinWinOffset; otherwise the two broadcasts are the
		/// same.
		/// </summary>
		public override void UpdateGame()
		{
			UpdateSlot();

			// Dash info changed
			if (bHasFreeSpinWinOffset)
			{
				SlotEventDispatcher.Broadcast(new SlotEventDashInfo(m_iPaylinesBetCount, m_iBetPerLine, m_iBetPerLine * (m_iPaylinesBetCount + m_iFeatureBet), m_iCredits,
																	(IsDoingFreeSpins ? m_i64FreeSpinWinAmount + iFreeSpinWinOffset : m_iWinAmount), m_iNumberOfFreeSpins, !bInputDisabled && m_eRenderState == RenderStates.SHOWING_REELS,
																	m_eRenderState == RenderStates.SHOWING_REELS, false, m_strEncouragementText, !m_bDoingSkillStop, !bInputDisabled && OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS,
																	m_eGameState == GameStates.SPINNING_REELS));
			}
			else
			{
				SlotEventDispatcher.Broadcast(new SlotEventDashInfo(m_iPaylinesBetCount, m_iBetPerLine, m_iBetPerLine * (m_iPaylinesBetCount + m_iFeatureBet), m_iCredits,
																	(IsDoingFreeSpins ? m_i64FreeSpinWinAmount : m_iWinAmount), m_iNumberOfFreeSpins, !bInputDisabled && m_eRenderState == RenderStates.SHOWING_REELS,
																	m_eRenderState == RenderStates.SHOWING_REELS, false, m_strEncouragementText, !m_bDoingSkillStop, !bInputDisabled && OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS,
																	m_eGameState == GameStates.SPINNING_REELS));
			}
		}

		/// <summary>
		/// Ignored while the popup is open. A free spin uses up a spin without any charge.
		/// Otherwise tournament mode forces the maximum bet, the random source is seeded from the
		/// bet per line, and credits drop by (paylines + feature bet) × bet per line, except in
		/// tournament mode.
		/// </summary>
		public override void DoPlayRepeatBet()
		{
			if (winItAgainCashoutPopupSprite.GetVisible())
			{
				return;
			}

			// SPINNING set game state
			m_eGameState = GameStates.SPINNING_REELS;

			if (IsDoingFreeSpins)
			{
				--m_iNumberOfFreeSpins;
				++m_iStatsFreeSpinCount;
			}
			else
			{
				if (m_bTournamentMode)
				{
					// force max lines and max bet per line for tournament mode play
					m_iPaylinesBetCount = m_iNumberOfPaylines;
					m_iBetPerLine = m_iMaxBetPerLine;
				}

				// Seeding comes after the tournament override, so it uses the bet that is actually
				// played.
				SDRandomSingleton.Instance.Seed(SlotMathSeedProvider.GetSeedFromPlayerBet(m_iBetPerLine));

				UpdatePlacingBetsState();

				if (!m_bTournamentMode)
				{
					// Update credit counter
					m_iCredits -= (m_iPaylinesBetCount + m_iFeatureBet) * m_iBetPerLine;
				}
			}

			PreSpinCleanUp();

			SetAllReelsToSpin();
			m_iMaxRepeatPlayState = 2;

			playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

			// Play max bet sound
			if ((m_iPaylinesBetCount * m_iBetPerLine == (m_iNumberOfPaylines + m_iFeatureBet) * m_iMaxBetPerLine) && !IsDoingFreeSpins)
			{
				maxBetSample.Play();
			}
		}

		/// <summary>
		/// Works like DoPlayRepeatBet without the free-spin branch. Paylines and bet per line are
		/// always forced to their maximum, the random source is seeded from that bet, and credits
		/// are charged outside tournament mode.
		/// </summary>
		public override void DoMaxBet()
		{
			if (winItAgainCashoutPopupSprite.GetVisible())
			{
				return;
			}

			// SPINNING set game state
			m_eGameState = GameStates.SPINNING_REELS;

			// force max lines and max bet per line
			m_iPaylinesBetCount = m_iNumberOfPaylines;
			m_iBetPerLine = m_iMaxBetPerLine;

			SDRandomSingleton.Instance.Seed(SlotMathSeedProvider.GetSeedFromPlayerBet(m_iBetPerLine));

			if (!m_bTournamentMode)
			{
				// Update credit counter
				m_iCredits -= (m_iPaylinesBetCount + m_iFeatureBet) * m_iBetPerLine;
			}

			PreSpinCleanUp();

			SetAllReelsToSpin();
			m_iMaxRepeatPlayState = 2;

			playButtonParticleSprite.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

			// Play max bet sound
			if ((m_iPaylinesBetCount * m_iBetPerLine == (m_iNumberOfPaylines + m_iFeatureBet) * m_iMaxBetPerLine) && !IsDoingFreeSpins)
			{
				maxBetSample.Play();
			}
		}

		/// <summary>
		/// After the bet changes, a meter that holds value is settled through ShowCashoutPopup, so
		/// changing the bet awards the prize and clears the meter. As with the meter button, this
		/// path leaves winItAgainPopupDoCashout unset.
		/// </summary>
		public override void DoBetOneCredit()
		{
			if (winItAgainCashoutPopupSprite.GetVisible())
			{
				return;
			}
			base.DoBetOneCredit();
			if (CountTotalValue( ) > 0)
			{
				ShowCashoutPopup();
			}
		}

		/// <summary>
		/// Same settling rule as DoBetOneCredit when the bet goes down.
		/// </summary>
		public override void DoBetOneLessCredit()
		{
			if( winItAgainCashoutPopupSprite.GetVisible( ) )
			{
				return;
			}
			base.DoBetOneLessCredit();
			if( CountTotalValue( ) > 0 )
			{
				ShowCashoutPopup();
			}
		}

		/// <summary>
		/// Payline changes only check for the open popup; they do not settle the meter.
		/// </summary>
		public override void DoBetOneLessPayline()
		{
			if( winItAgainCashoutPopupSprite.GetVisible( ) )
			{
				return;
			}
			base.DoBetOneLessPayline();
		}

		public override void DoBetOnePayline()
		{
			if( winItAgainCashoutPopupSprite.GetVisible( ) )
			{
				return;
			}
			base.DoBetOnePayline();
		}

		/// <summary>
		/// Particle cells under the current scatter line are started and marked in
		/// scatterPlayedArray. Every unmarked cell that is still running gets stopped, so only the
		/// shown line's cells animate. Highlights are drawn for payline wins only.
		/// </summary>
		public override void RenderPaylineLayer()
		{
			SlotSymbolPosition symbPos = null;
			bool[,] scatterPlayedArray = new bool[5, 3];
			for (int j = 0; j < 5; j++)
			{
				for (int k = 0; k < 3; k++)
				{
					scatterPlayedArray[j,k] = false;
				}
			}

			// Draw solid paylines on main screen, when you're vertically scrolling through the paylines on PLACING_BETS
			if (m_bShowingSolidPaylines && m_eGameState == GameStates.PLACING_BETS && m_iPaylinesBetCount > 0)
			{
				for (int paylineIndex = 0; paylineIndex < m_iPaylinesBetCount; ++paylineIndex)
				{
					paylineRenderer.DrawPayline( paylineIndex, 0, 0, true);
				}
			}
			// if it is showing payouts draw winning paylines
			else if (m_eGameState == GameStates.SHOWING_PAYOUTS ||
					 m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0)
				{
					WinningLineInfo line = currentWinningLines[m_iCurrentWinningLineIndex];

					if (line.winningLineType == WinningLineTypes.WIN_PAYLINE)
					{
						paylineRenderer.DrawPayline(line.paylineIndex, line.winningSymbolCount, line.creditsWon, false);
					}
					else if (line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						for (int i = 0; i < line.symbolsOfInterest.Size(); i++)
						{
							symbPos = line.symbolsOfInterest[i];
							// The animation starts only when the cell's earlier queue has
							// finished, so calling this every frame does not restart it.
							if (scatterParticleSystemSprites[symbPos.reel, symbPos.row-1].ActionsComplete())
							{
								scatterParticleSystemSprites[symbPos.reel, symbPos.row-1].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
							}
							// symbPos.row is 1-based here, matching the k + 1 used when the
							// sprites were placed.
							scatterPlayedArray[symbPos.reel, symbPos.row-1] = true;
						}
					}
				   
				}
			}
			else if (m_eGameState == GameStates.SHOWING_FREE_SPINS_TRIGGERED ||
					 m_eGameState == GameStates.SHOWING_BONUS_TRIGGERED)
			{
				if (currentWinningLines.Size() > 0)
				{
					// The trigger states use only the first winning line.
					WinningLineInfo line = currentWinningLines[0];

					if (line.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
					{
						for (int i = 0; i < line.symbolsOfInterest.Size(); i++)
						{
							symbPos = line.symbolsOfInterest[i];
							if (scatterParticleSystemSprites[symbPos.reel, symbPos.row-1].ActionsComplete())
							{
								scatterParticleSystemSprites[symbPos.reel, symbPos.row-1].QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
							}
							scatterPlayedArray[symbPos.reel, symbPos.row-1] = true;
						}
					}
				}
			}

			// Every cell gets Update and Draw each frame, so stop actions queued above take effect
			// even for cells that are not in the line.
			for (int reelInd = 0; reelInd < 5; reelInd++)
			{
				for (int rowInd = 0; rowInd < 3; rowInd++)
				{
					if (!scatterPlayedArray[reelInd,rowInd])
					{
						if (!scatterParticleSystemSprites[reelInd,rowInd].ActionsComplete())
						{
							scatterParticleSystemSprites[reelInd, rowInd].QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
						}
					}

					scatterParticleSystemSprites[reelInd,rowInd].Update();
					scatterParticleSystemSprites[reelInd,rowInd].Draw();
				}
			}

			highlighter.Update();

			// Render Highlight lights
			if (m_eGameState == GameStates.SHOWING_PAYOUTS ||
				m_eGameState == GameStates.SHOWING_FIVE_OF_A_KIND)
			{
				if (m_iCurrentWinningLineIndex >= 0 && currentWinningLines.Size() > 0)
				{
					WinningLineInfo line = currentWinningLines[m_iCurrentWinningLineIndex];

					if (line.winningLineType == WinningLineTypes.WIN_PAYLINE)
					{
						highlighter.CreateHighlight(line.paylineIndex, line.winningSymbolCount);
						highlighter.Draw();
					}
				}
			}
		}

		/// <summary>
		/// Pays out this spin, then decides on the big-win show: the total win must exceed 25 × bet
		/// per line × (paylines + feature bet), and DoesGameUseBigWins must return true. For
		/// example, a bet of 2 on 20 lines gives a threshold of 1000, so a win of 1000 does not
		/// trigger it and 1001 does. StartCountup always runs last.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayouts)
		{
			m_bPaidOutThisSpin = true;

			// Pay out logic
			if (bDoPaylinePayouts)
			{
				DoPaylinePayouts();
			}

			if (bDoScatterPayouts)
			{
				// Do Scatter pay logic
				SetScatterPayout();
			}

			// if there are big wins play big wins and setup for them
			if (GetTotalWinAmount() > (25L * m_iBetPerLine * (m_iPaylinesBetCount + m_iFeatureBet)) &&
				DoesGameUseBigWins())
			{
				bShowingBigWin = true;

				bigWinSound.Play();
				bigWinTimer = PhantomUtil.PhantomGetTimeMS();
				bigWinSoundDone = false;

				pCoinSpray.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
			}

			StartCountup();
		}
	}
}
