/*
 * Runs a twelve-coin pick bonus in which each pick reveals one of four jackpot tiers (indices 0 to
 * 3, in the order Mini, Minor, Major, Grand), and the first tier picked three times wins. The
 * constructor builds the sprites, buttons and coin loops. InitBonus loads a prize script from the
 * math model and starts the bonus. The caller then drives UpdateBonus, Update and Draw each frame.
 * UpdateBonus is a substate machine that only advances once the dummy timer sprite's queued
 * actions finish. HandlePickClick, reached from a button or from HandleAutomatedPick, records each
 * pick in the per-tier counters and picked flags that UpdateBonus reads. When the bonus finishes,
 * bShouldEndBonus is set for the caller to poll.
 */
using UnityEngine;
using SimpleJSON;
using RENNOTIA.Framework.Slot;
using System.Collections.Generic;
using IL2CPP = Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DancingDrums
{
	[IL2CPP.Il2CppSetOption(IL2CPP.Option.NullChecks, false)]
	[IL2CPP.Il2CppSetOption(IL2CPP.Option.ArrayBoundsChecks, false)]
	[IL2CPP.Il2CppSetOption(IL2CPP.Option.DivideByZeroChecks, false)]
	public class DancingDrumsBabyPickem
	{
		/// <summary>
		/// Number of pickable coins. It sets the length of the coin rect, coin loop and picked-flag
		/// arrays, and the number of buttons, prize-sprite slots and prize-value slots.
		/// </summary>
		private const int TOTAL_COINS = 12;
		/// <summary>
		/// Three matching picks win a tier. The coin flip arrays hold one extra entry because they
		/// are indexed by a tier count that has already been incremented, which runs from 1 to 3.
		/// </summary>
		private const int NUM_OF_WINNER_TEXT = 3;
		private const float _FLOAT_ZERO = 0f; 
		private const float _FLOAT_ONE = 1f;
		// Phantom Entities
		private PhantomPoint pPoint_Mid;
		// Asset Maps
		private HydraBaseAssetMap pAssetMapHydraBase;
		private DancingDrumsAssetMap pAssetMap;
		// Math Model
		private DancingDrumsMathModel pMathModel;
		// Slot Game
		private DancingDrumsSlotGame pSlotGame = null;
		// Entity Declarations
		private PhantomArrayList<PhantomSprite> pList_CoinFlips;
		/// <summary>
		/// Each of these three lists holds one sprite per coin, in coin order. CreatePrizeSprites
		/// fills them with blank placeholders, and a pick swaps in the real sprite at that coin's
		/// index with ReplaceAt.
		/// </summary>
		private PhantomArrayList<PhantomSprite> pList_CoinGlows;
		private PhantomArrayList<PhantomSprite> pList_CoinRingGlows;
		/// <summary>
		/// Coin hit areas, loaded from coordinates 19 to 30. They position the buttons, loops,
		/// flips and glows.
		/// </summary>
		private PhantomRect[] pRect_Coins;
		private PhantomSprite[] pSprite_CoinLoops;
		/// <summary>
		/// Pre-built reveal sprites for each tier, indexed by that tier's pick count. The sprite is
		/// shared rather than cloned per pick, so it is repositioned onto the picked coin before
		/// use.
		/// </summary>
		private PhantomSprite[] pSprite_CFlip_Mini;
		private PhantomSprite[] pSprite_CFlip_Minor;
		private PhantomSprite[] pSprite_CFlip_Majar;
		private PhantomSprite[] pSprite_CFlip_Grand;
		/// <summary>
		/// One award background per tier. Each copy has a different layer of the same composition
		/// left enabled.
		/// </summary>
		private PhantomSprite[] pSprite_AwardBG;
		private PhantomSprite[] pSprite_WinnerText;
		private PhantomSprite pSprite_FuBabyInfoText;
		/// <summary>
		/// Never drawn. Its queued dummy actions act as the delay that UpdateBonus waits on before
		/// handling the next substate.
		/// </summary>
		private PhantomSprite pSprite_DummyTimer;
		private PhantomSprite pSprite_TallyWonText;
		/// <summary>
		/// Starts as a blank sprite. On a win it is reassigned to one of the pSprite_AwardBG
		/// entries, so fades queued on it act on that award sprite.
		/// </summary>
		private PhantomSprite pSprite_TallyBG;
		private PhantomSprite pSprite_BlackTint;
		private PhantomSprite pSprite_RedRebbin;
		// Entity Checkers
		private bool[] bHasBeenPicked_Mini;
		private bool[] bHasBeenPicked_Minor;
		private bool[] bHasBeenPicked_Major;
		private bool[] bHasBeenPicked_Grand;
		// Palettes
		private HydraPhantomButtonPalette pPallete_CoinButtons;
		// ListsS
		private PhantomArrayList<HydraPhantomButton> pList_CoinButtons;
		// String
		private string pString_MiniJackpot = string.Empty;
		private string pString_MinorJackpot = string.Empty;
		private string pString_MajorJackpot = string.Empty;
		private string pString_GrandJackpot = string.Empty;
		private string pString_TallyFinal = string.Empty;

		/// <summary>
		/// Prize tier per coin. A value of -1 means no prize has been assigned to that coin.
		/// </summary>
		private PhantomArrayList<int> pList_BabyPrizeValues;
		private int iCurrentBabyPickedValue;
		/// <summary>
		/// Scripted prize sequence from the math model. GetPickedBabyPrizeValue takes one entry per
		/// pick.
		/// </summary>
		private PhantomPickemPrizeList pPickPrizeList_PickScriptForBonus = null;
		/// <summary>
		/// Picks per tier in the current round. UpdateBonus reacts when a count reaches 2 (glow)
		/// and 3 (win).
		/// </summary>
		private int iBabyCount_Mini;
		private int iBabyCount_Minor;
		private int iBabyCount_Major;
		private int iBabyCount_Grand;
		/// <summary>
		/// Set only in substate 6. The owner polls it to end the bonus.
		/// </summary>
		public bool bShouldEndBonus = false;
		/// <summary>
		/// Records which tier reached three matches, so substate 4 can pick the award background
		/// and sound.
		/// </summary>
		private bool bMatchThree_Mini = false;
		private bool bMatchThree_Minor = false;
		private bool bMatchThree_Major = false;
		private bool bMatchThree_Grand = false;
		/// <summary>
		/// When true, pick and win animations are skipped and fewer timer delays are queued, so the
		/// substates advance almost immediately.
		/// </summary>
		protected bool bInstaSpinsEnabled;
		// Integers
		public int iBonusSubstate = -1;
		/// <summary>
		/// Index of the winning tier, or -1 while no tier has won.
		/// </summary>
		public int iBabyWon = -1;

		/// <summary>
		/// Stores the shared dependencies, then builds every sprite and button the bonus needs
		/// before InitBonus runs.
		/// </summary>
		public DancingDrumsBabyPickem(DancingDrumsSlotGame _pSlotGame, DancingDrumsAssetMap _pAssetMap, HydraBaseAssetMap pAssetMapHydraBase, DancingDrumsMathModel _pMathModel, bool bInstaspinning)
		{
			// Initialize Arguments
			pSlotGame = _pSlotGame;
			pAssetMap = _pAssetMap;
			this.pAssetMapHydraBase = pAssetMapHydraBase;
			pMathModel = _pMathModel;
			// InitDeclareVariable runs after this line and sets the field again from
			// PhantomUtil.bInstaSpinsEnabled, so that value is the one that takes effect.
			bInstaSpinsEnabled = bInstaspinning;
			// ==============================
			InitDeclareVariable();
			InitAeCompsAndParticle();
			CreateButtons();
			CreateCoinLoops();
		}

		/// <summary>
		/// Allocates every collection, sizes the arrays from the two constants, and puts all flags
		/// and counters into their idle state.
		/// </summary>
		private void InitDeclareVariable()
		{
			// Point Declaration
			pPoint_Mid = new PhantomPoint (0.5f, 0.5f);
			// Lists
			pList_CoinFlips = new PhantomArrayList<PhantomSprite>();
			pList_CoinGlows = new PhantomArrayList<PhantomSprite>();
			pList_CoinRingGlows = new PhantomArrayList<PhantomSprite>();
			// List Button
			pPallete_CoinButtons = new HydraPhantomButtonPalette();
			pList_CoinButtons = new PhantomArrayList<HydraPhantomButton>();
			// List Pickem Sprite Values
			pList_BabyPrizeValues = new PhantomArrayList<int>();
			// List Pick Script
			pPickPrizeList_PickScriptForBonus = new PhantomPickemPrizeList();
			// List Coordinate
			pRect_Coins = new PhantomRect[TOTAL_COINS];
			// Array Sprite Declaration
			pSprite_CoinLoops = new PhantomSprite[TOTAL_COINS];
			// Sized NUM_OF_WINNER_TEXT + 1 (four entries) so index 3 is valid on the third
			// matching pick. Index 0 is never selected, because counts are incremented before the
			// lookup.
			pSprite_CFlip_Mini = new PhantomSprite[NUM_OF_WINNER_TEXT + 1];
			pSprite_CFlip_Minor = new PhantomSprite[NUM_OF_WINNER_TEXT + 1];
			pSprite_CFlip_Majar = new PhantomSprite[NUM_OF_WINNER_TEXT + 1];
			pSprite_CFlip_Grand = new PhantomSprite[NUM_OF_WINNER_TEXT + 1];
			pSprite_AwardBG = new PhantomSprite[NUM_OF_WINNER_TEXT + 1];
			pSprite_WinnerText = new PhantomSprite[NUM_OF_WINNER_TEXT];
			// List Checker Boolean
			bHasBeenPicked_Mini = new bool[TOTAL_COINS];
			bHasBeenPicked_Minor = new bool[TOTAL_COINS];
			bHasBeenPicked_Major = new bool[TOTAL_COINS];
			bHasBeenPicked_Grand = new bool[TOTAL_COINS];
			// Sprite Declaration
			pSprite_TallyBG = new PhantomSprite();
			pSprite_BlackTint = new PhantomSprite();
			pSprite_RedRebbin = new PhantomSprite();
			pSprite_TallyWonText = new PhantomSprite();
			// Tally/Dummy
			pSprite_DummyTimer = new PhantomSprite ();

			for (int i = 0; i < TOTAL_COINS; i++) {
				bHasBeenPicked_Mini [i] = false;
				bHasBeenPicked_Minor [i] = false;
				bHasBeenPicked_Major [i] = false;
				bHasBeenPicked_Grand [i] = false;
			}

			// Boolean
			bMatchThree_Mini = false;
			bMatchThree_Minor = false;
			bMatchThree_Major = false;
			bMatchThree_Grand = false;
			bShouldEndBonus = false;
			// Instaspin Declaration
			bInstaSpinsEnabled = PhantomUtil.bInstaSpinsEnabled;

			// Integer Declaration
			iCurrentBabyPickedValue = 0;
			iBabyCount_Mini = 0;
			iBabyCount_Minor = 0;
			iBabyCount_Major = 0;
			iBabyCount_Grand = 0;
			// UpdateBonus has no case for -1, so the state machine stays idle until InitBonus sets
			// it to 0.
			iBonusSubstate = -1;
			iBabyWon = -1;
		}

		/// <summary>
		/// Loads coin rects and builds the tally text, info text, winner texts, reveal sprites,
		/// award backgrounds, ribbon particle and tint, all starting fully transparent.
		/// </summary>
		private void InitAeCompsAndParticle()
		{
			// =================Integer====================
			int i;
			// =================Sprites====================
			PhantomSprite particleSprItemp = new PhantomSprite();
			// =================Arrays=====================
			//Coordinates 19 to 30 are the Coin Rects - because we want the coins to do a foreach
			for (i = 0; i < TOTAL_COINS; i++)
			{
				pRect_Coins [i] = pAssetMap.pCoordLoader.GetRect (19 + i);
			}
			// End of the Phantom Rects

			// Tally BG
			pSprite_TallyBG.SetFadeLevel (_FLOAT_ZERO);

			// Empty until a win. Substate 4 sets the text, and the text is drawn within the width
			// of rect 32.
			pSprite_TallyWonText.CreateFromText (string.Empty, pAssetMap.pFont_JM_Grand);
			pSprite_TallyWonText.SetMidPosition (pAssetMap.pCoordLoader.GetMidPoint (32));
			pSprite_TallyWonText.SetDrawWithinWidth (pAssetMap.pCoordLoader.GetRect (32).w);
			pSprite_TallyWonText.SetFadeLevel (_FLOAT_ZERO);

			pSprite_FuBabyInfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite (pAssetMap.pAeComp_FuBatInfoText, pPoint_Mid, _FLOAT_ZERO);
			// Winning Situation
			for (i = 0; i < pSprite_WinnerText.Length; i++) {
				// Each of the three winner texts gets its own clone, placed at midpoints 34, 35
				// and 36, so they can animate at staggered times. Layer 1 of each is replaced with
				// its own fireworks particle clone.
				pSprite_WinnerText [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (pAssetMap.pAeComp_FuBatWinnerText.Clone (), pAssetMap.pCoordLoader.GetMidPoint (34 + i), _FLOAT_ZERO);

				// Winner text Fireworks
				particleSprItemp = new PhantomSprite ();
				particleSprItemp.CreateFromParticleSystem (pAssetMap.pParticle_WinnerText.Clone ());
				pSprite_WinnerText [i].GetAEComp ().ReplaceLayerWithPhantomSprite (1, particleSprItemp, false);
			}
			// Create AE Comps that is doing FuBaby Coin Flip, etc
			for (i = 0; i < (NUM_OF_WINNER_TEXT + 1); i++) {
				pSprite_CFlip_Mini [i] = CreateSpriteFromAEComposition (0);
				pSprite_CFlip_Minor [i] = CreateSpriteFromAEComposition (1);
				pSprite_CFlip_Majar [i] = CreateSpriteFromAEComposition (2);
				pSprite_CFlip_Grand [i] = CreateSpriteFromAEComposition (3);
			}
			// Create BackGround BABY Sprites
			pSprite_AwardBG [0] = CreateSpriteFromAECompositionDisablelayer (new int[] { 13, 14, 16 });
			pSprite_AwardBG [1] = CreateSpriteFromAECompositionDisablelayer (new int[] { 13, 14, 15 });
			pSprite_AwardBG [2] = CreateSpriteFromAECompositionDisablelayer (new int[] { 13, 15, 16 });
			pSprite_AwardBG [3] = CreateSpriteFromAECompositionDisablelayer (new int[] { 14, 15, 16 });

			// Red Rebbin Particle
			pSprite_RedRebbin = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_RedRebbin, pPoint_Mid, _FLOAT_ZERO, true, true);
			// The tint is stretched to the size of rect 0. SetWinnerFuBaby later fades it to 0.75
			// to dim the board.
			pSprite_BlackTint = PhantomSpriteFactory.CreateTextureSprite(pAssetMapHydraBase.pTexture_coloredBox, pPoint_Mid, _FLOAT_ZERO);
			PhantomRect rectItemp = pAssetMap.pCoordLoader.GetRect(0);
			pSprite_BlackTint.SetDesiredDimensions(rectItemp.w, rectItemp.h);
		}
		// DECOMPOSING AE COMP AND GETTING PARTICLES
		private PhantomSprite CreateSpriteFromAEComposition(int index)
		{
			// index picks the tier's reveal composition and particles (0 Mini to 3 Grand). Clones
			// keep the instances independent. Layers 7 and 8 are replaced by the burst particle
			// and the trail particle.
			PhantomSprite spriteItemp = new PhantomSprite();
			PhantomSprite particleSprItemp = new PhantomSprite();
			PhantomSprite particleTrailSprItemp = new PhantomSprite();
			// AE Comp
			spriteItemp = PhantomSpriteFactory.CreateAnimatingAECompSprite (pAssetMap.pAeComp_FuBabyReveal[index].Clone (), pPoint_Mid, _FLOAT_ZERO);

			// Particle
			particleSprItemp.CreateFromParticleSystem (pAssetMap.pParticle_FuBabyReveal [index].Clone ());
			particleTrailSprItemp.CreateFromParticleSystem (pAssetMap.pParticle_FuBabyRevealTrail [index].Clone ());
			// Backround Trail Particle
			spriteItemp.GetAEComp ().ReplaceLayerWithPhantomSprite (7, particleSprItemp, false);
			spriteItemp.GetAEComp ().ReplaceLayerWithPhantomSprite (8, particleTrailSprItemp, false);

			return spriteItemp;
		}

		/// <summary>
		/// Clones the award background at midpoint 31 and disables each listed layer index.
		/// </summary>
		private PhantomSprite CreateSpriteFromAECompositionDisablelayer(int[] diableLayer)
		{
			PhantomSprite spriteItemp = new PhantomSprite();
			spriteItemp = PhantomSpriteFactory.CreateAnimatingAECompSprite (pAssetMap.pAeComp_AwardBG.Clone (), pAssetMap.pCoordLoader.GetMidPoint (31), _FLOAT_ZERO);

			for (int i = 0; i < diableLayer.Length; i++) 
			{
				spriteItemp.GetAEComp ().SetLayerDisabled (diableLayer [i], true);
			}

			return spriteItemp;
		}

		/// <summary>
		/// Creates an animating sprite centred on pPoint_Mid. Callers reposition it with
		/// SetMidPosition afterwards.
		/// </summary>
		private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition pAE, float pFadeLevel = _FLOAT_ZERO)
		{
			PhantomSprite tempSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAE, pPoint_Mid, pFadeLevel);
			return tempSprite;
		}

		/// <summary>
		/// Starts a round: loads the prize script, rebuilds the per-round sprites and buttons, and
		/// schedules the coins to appear once the bowl burst animation ends.
		/// </summary>
		public void InitBonus(float fPotBurstOffset)
		{
			int i;
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			// Coin reveal delay. For example, a 3000 ms burst animation with a 500 ms offset gives
			// 3500 ms.
			float fFlaskBurstDuration = pAssetMap.pAeComp_Bowl_Burst.GetAnimationDuration (-1, -1, -1f) + fPotBurstOffset;
			// The script is consumed one entry per pick through GetNext.
			pPickPrizeList_PickScriptForBonus = pMathModel.GetCoinPrizeList (null);
			iBonusSubstate = 0;

			// Rebuilding here discards the previous round's sprites and buttons, so every round
			// starts from twelve fresh coins and inactive buttons.
			CreatePrizeSprites ();
			CreateButtons ();
			CreateCoinLoops ();
			// Substate 0 only moves to 1 after this dummy action completes.
			pSprite_DummyTimer.QueueDummyAction (fTime, 10.0f);

			for (i = 0; i < TOTAL_COINS; i++) 
			{
				pSprite_CoinLoops [i].QueueFade (fTime + fFlaskBurstDuration, 0f, 1f, 0f);
				pSprite_CoinLoops [i].QueueStartAnimation (fTime + fFlaskBurstDuration);
			}
			pSprite_FuBabyInfoText.QueueFade (fTime + fFlaskBurstDuration, 0f, 1f, 500f);
			// Plays at fTime plus the burst animation duration minus 1000 ms. With the example
			// values, that is 2000 ms, while the coins appear at 3500 ms.
			pSprite_CoinLoops [0].QueuePlaySound (fTime + fFlaskBurstDuration - (fPotBurstOffset + 1000f), pAssetMap.pSample_CoinsFeature, true);

		}

		/// <summary>
		/// Substates are 0 (intro wait), 1 (awaiting a pick), 2 (evaluating a pick), 4 (win
		/// presentation), 5 (reset) and 6 (done). No substate runs until the dummy timer's queued
		/// actions are complete, which is how the animation delays are enforced.
		/// </summary>
		public void UpdateBonus()
		{
			if (pSprite_DummyTimer.ActionsComplete()) 
			{
				switch (iBonusSubstate) 
				{
					// Runs once the intro delay queued in InitBonus has finished.
					case 0:
						iBonusSubstate = 1;
						break;
	
					// The palette stays active while waiting. HandlePickClick moves the state to
					// 2.
					case 1:
						// WAITING FOR PLAYER INPUT HERE
						// Activate Buttons
						pPallete_CoinButtons.SetActive (true);
						// Under instaspin or auto-click, a random enabled coin is picked without
						// input. This runs on every UpdateBonus call while the substate is 1.
						if (bInstaSpinsEnabled || pSlotGame.IsAutoClick ()) 
						{
							HandleAutomatedPick ();
						}
						break;
	
					// Reached after a pick, once its flip delay has passed. Each coin appears in
					// at most one tier's flags, because a coin's button is disabled after its
					// pick.
					case 2: 
						// PICKED ALREADY HERE
						int i;
						float fTime = PhantomUtil.PhantomGetTimeMS ();
						// Two of a tier: the reveals for those coins are hidden and the tier glow
						// starts on them. This runs again on every later pick while the count
						// stays at 2.
						if (iBabyCount_Mini == 2) 
						{
							for (i = 0; i < TOTAL_COINS; i++) 
							{
								if (bHasBeenPicked_Mini [i]) {
									if (bInstaSpinsEnabled) 
									{
										// Under instaspin, the pick visuals are skipped, but the
										// counts and win logic below still run.
										continue;
									}
									pList_CoinFlips.At (i).QueueFade (fTime, 1f, 0f, 0f);
									pList_CoinGlows.At (i).QueueFade (fTime, 0f, 1f, 0f);
									pList_CoinGlows.At (i).QueueStartAnimation (fTime);
								}
							}
						}
	
						if (iBabyCount_Minor == 2) 
						{
							for (i = 0; i < TOTAL_COINS; i++) 
							{
								if (bHasBeenPicked_Minor [i])
								{
									if (bInstaSpinsEnabled) 
									{
										continue;
									}
									pList_CoinFlips.At (i).QueueFade (fTime, 1f, 0f, 0f);
									pList_CoinGlows.At (i).QueueFade (fTime, 0f, 1f, 0f);
									pList_CoinGlows.At (i).QueueStartAnimation (fTime);
								}
							}
						}
	
						if (iBabyCount_Major == 2) 
						{
							for (i = 0; i < TOTAL_COINS; i++) 
							{
								if (bHasBeenPicked_Major [i]) 
								{
									if (bInstaSpinsEnabled) 
									{
										continue;
									}
									pList_CoinFlips.At (i).QueueFade (fTime, 1f, 0f, 0f);
									pList_CoinGlows.At (i).QueueFade (fTime, 0f, 1f, 0f);
									pList_CoinGlows.At (i).QueueStartAnimation (fTime);
								}
							}
						}
	
						if (iBabyCount_Grand == 2)
						{
							for (i = 0; i < TOTAL_COINS; i++) 
							{
								if (bHasBeenPicked_Grand [i]) 
								{
									if (bInstaSpinsEnabled) 
									{
										continue;
									}
									pList_CoinFlips.At (i).QueueFade (fTime, 1f, 0f, 0f);
									pList_CoinGlows.At (i).QueueFade (fTime, 0f, 1f, 0f);
									pList_CoinGlows.At (i).QueueStartAnimation (fTime);
								}
							}
						}
						// SETTING UP BABY, FU.
						if (iBabyCount_Mini == 3) 
						{
							// Three of a tier: SetWinnerFuBaby dims the board and shows the ring
							// glow on each of that tier's coins.
							for (i = 0; i < TOTAL_COINS; i++) 
							{
								if (bHasBeenPicked_Mini [i]) 
								{
									if (bInstaSpinsEnabled) 
									{
										continue;
									}
									SetWinnerFuBaby (i, fTime);
								}
							}
						}
						if (iBabyCount_Minor == 3) 
						{
							for (i = 0; i < TOTAL_COINS; i++) 
							{
								if (bHasBeenPicked_Minor [i]) 
								{
									if (bInstaSpinsEnabled) 
									{
										continue;
									}
									SetWinnerFuBaby (i, fTime);
								}
							}
						}
						if (iBabyCount_Major == 3) 
						{
							for (i = 0; i < TOTAL_COINS; i++) 
							{
								if (bHasBeenPicked_Major [i]) 
								{
									if (bInstaSpinsEnabled) 
									{
										continue;
									}
									SetWinnerFuBaby (i, fTime);
								}
							}
						}
						if (iBabyCount_Grand == 3) 
						{
							for (i = 0; i < TOTAL_COINS; i++) 
							{
								if (bHasBeenPicked_Grand [i]) 
								{
									if (bInstaSpinsEnabled) 
									{
										continue;
									}
									SetWinnerFuBaby (i, fTime);
								}
							}
						}
	
						// On a win, the looping glows on all picked coins, of every tier, are
						// stopped at this time.
						if (iBabyCount_Mini == 3 || iBabyCount_Minor == 3 || iBabyCount_Major == 3 || iBabyCount_Grand == 3) 
						{
							for (i = 0; i < TOTAL_COINS; i++) 
							{
								if (bHasBeenPicked_Mini [i]) 
								{
									pList_CoinGlows.At (i).QueueStopAnimation (fTime);
								}
								if (bHasBeenPicked_Minor [i]) 
								{
									pList_CoinGlows.At (i).QueueStopAnimation (fTime);
								}
								if (bHasBeenPicked_Major [i]) 
								{
									pList_CoinGlows.At (i).QueueStopAnimation (fTime);
								}
								if (bHasBeenPicked_Grand [i]) 
								{
									pList_CoinGlows.At (i).QueueStopAnimation (fTime);
								}
							}
						}
	
						// Any tier at three ends picking and goes to the win presentation.
						// Otherwise the state returns to 1 for another pick.
						if (iBabyCount_Mini >= 3 || iBabyCount_Minor >= 3 || iBabyCount_Major >= 3 || iBabyCount_Grand >= 3) 
						{
							// IT MIGHT WIN SOMETHING, LITTLE BIT OF SOUND HERE
							iBonusSubstate = 4;
							pAssetMap.pSample_JackpotHit.Play();

							// Checks run from Mini to Grand, so if more than one tier were at
							// three, the last true check sets iBabyWon and the tally string.
							if (iBabyCount_Mini >= 3) 
							{
								bMatchThree_Mini = true;
								iBabyWon = 0;
								pString_TallyFinal = pString_MiniJackpot;
							}
							if (iBabyCount_Minor >= 3) 
							{
								bMatchThree_Minor = true;
								iBabyWon = 1;
								pString_TallyFinal = pString_MinorJackpot;
							}
							if (iBabyCount_Major >= 3) 
							{
								bMatchThree_Major = true;
								iBabyWon = 2;
								pString_TallyFinal = pString_MajorJackpot;
							}
							if (iBabyCount_Grand >= 3) 
							{
								bMatchThree_Grand = true;
								iBabyWon = 3;
								pString_TallyFinal = pString_GrandJackpot;
							}
	
							// Adds a one-second pause before substate 4, except under instaspin,
							// where substate 4 follows at once.
							fTime += 1000f;
							if (!bInstaSpinsEnabled) 
							{
								pSprite_DummyTimer.QueueDummyAction (fTime, 10.0f);
							}
						}
						else
						{
							// PASSING NOTHING
							iBonusSubstate = 1;
						}
						break;
	
					// Picks the award background and sound for the winning tier, fades in the
					// tally, and queues the winner texts and transition through
					// GetTotalAnimationDuration.
					case 4: // Winning animations
						float _dTime = PhantomUtil.PhantomGetTimeMS ();
						float fFadeDuration = 500f;
						// Under instaspin, no tier matches the checks below, so this blank sample
						// is the one queued, and pSprite_TallyBG keeps whatever it last referred
						// to.
						PhantomSample pSample_JackpotSample = new PhantomSample();

						if (bMatchThree_Mini && !bInstaSpinsEnabled)
						{
							pSprite_TallyBG = pSprite_AwardBG [0];
							pSample_JackpotSample = pAssetMap.pSample_mini_jackpot;
						}
	
						if (bMatchThree_Minor && !bInstaSpinsEnabled)
						{
							pSprite_TallyBG = pSprite_AwardBG [1];
							pSample_JackpotSample = pAssetMap.pSample_minor_jackpot;
						}
						
						if (bMatchThree_Major && !bInstaSpinsEnabled)
						{
							pSprite_TallyBG = pSprite_AwardBG [2];
							pSample_JackpotSample = pAssetMap.pSample_major_jackpot;
						}
						
						if (bMatchThree_Grand && !bInstaSpinsEnabled)
						{
							pSprite_TallyBG = pSprite_AwardBG [3];
							pSample_JackpotSample = pAssetMap.pSample_grand_jackpot;
						}
						
						pSprite_TallyWonText.SetText (pString_TallyFinal);
						// Everything starts 1500 ms after now: the coin music fades out over 500
						// ms, the award sound plays, the background and text fade in over 500 ms,
						// and the background animation starts at 2000 ms.
						_dTime += 1500f;
						pSprite_CoinLoops [0].QueueFadeOutSound (_dTime, fFadeDuration, pAssetMap.pSample_CoinsFeature, false);
						pSprite_TallyBG.QueuePlaySound (_dTime, pSample_JackpotSample);
						pSprite_TallyBG.QueueFade (_dTime, 0f, 1f, fFadeDuration);
						pSprite_TallyWonText.QueueFade (_dTime, 0f, 1f, fFadeDuration);
						pSprite_TallyBG.QueueStartAnimation (_dTime + fFadeDuration);
						// The returned duration also schedules the winner texts and ribbon, and
						// pushes the dummy timer past the transition screen.
						_dTime += GetTotalAnimationDuration (_dTime);
						pSprite_DummyTimer.QueueDummyAction (_dTime, 10.0f);
						iBonusSubstate = 5;
						break;
	
					// Resets the board, then waits 1500 ms before reporting the end.
					case 5:
						float _dTimeReset = PhantomUtil.PhantomGetTimeMS ();
						ResetPickem ();
						_dTimeReset += 1500f;
						pSprite_DummyTimer.QueueDummyAction (_dTimeReset, 10.0f);
						iBonusSubstate = 6;
						break;
	
					// The state remains at 6, so this flag stays set until InitBonus starts
					// another round.
					case 6:
						bShouldEndBonus = true;
						break;
				}
			}
		}

		//UPDATE
		public void Update()
		{
			// Advances every sprite, including the dummy timer, so queued fades and delays
			// progress. Call it every frame alongside UpdateBonus.
			int i = 0;
			pSprite_DummyTimer.Update ();
			pSprite_BlackTint.Update ();
			pSprite_RedRebbin.Update ();
			pPallete_CoinButtons.Update ();

			for (i = 0; i < TOTAL_COINS; i++) {
				pSprite_CoinLoops [i].Update ();
			}

			if (pList_CoinFlips != null)
			{
				for (i = 0; i < pList_CoinFlips.Size(); i++)
					pList_CoinFlips.At(i).Update();
			}

			if (pList_CoinGlows != null)
			{
				for (i = 0; i < pList_CoinGlows.Size(); i++)
					pList_CoinGlows.At(i).Update();				
			}

			if (pList_CoinRingGlows != null)
			{
				for (i = 0; i < pList_CoinRingGlows.Size(); i++)
					pList_CoinRingGlows.At(i).Update();				
			}

			for (i = 0; i < pSprite_WinnerText.Length; i++) {
				pSprite_WinnerText [i].Update ();
			}
			foreach (PhantomSprite _Winner in pSprite_WinnerText) 
			{
				_Winner.Update();
			}

			pSprite_TallyBG.Update();
			pSprite_TallyWonText.Update();
			pSprite_FuBabyInfoText.Update();
		}
		//DRAW
		public void Draw()
		{
			// Draw order sets the layering: coins, reveals and glows, then the info text, then the
			// dark tint, with ring glows, ribbon, winner texts and tally drawn above it so the
			// winning coins stand out.
			int i = 0;
			for (i = 0; i < TOTAL_COINS; i++) 
			{
				pSprite_CoinLoops [i].Draw ();
			}

			if (pList_CoinFlips != null)
			{
				for( i = 0; i < pList_CoinFlips.Size(); i++)
					pList_CoinFlips.At(i).Draw();
			}

			if (pList_CoinGlows != null)
			{
				for( i = 0; i < pList_CoinGlows.Size(); i++)
					pList_CoinGlows.At(i).Draw();
			}

			pSprite_FuBabyInfoText.Draw ();
			pSprite_BlackTint.Draw();

			if (pList_CoinRingGlows != null)
			{
				for( i = 0; i < pList_CoinRingGlows.Size(); i++)
					pList_CoinRingGlows.At(i).Draw();
			}

			pSprite_RedRebbin.Draw ();

			for (i = 0; i < pSprite_WinnerText.Length; i++) 
			{
				pSprite_WinnerText [i].Draw ();
			}
			pSprite_TallyBG.Draw ();
			pSprite_TallyWonText.Draw ();
		}

		/// <summary>
		/// Sets the text shown in the tally for each tier. It must be called before a win is
		/// evaluated, or the tally shows an empty string.
		/// </summary>
		public void SetJackpotStrings (string stringMini, string stringMinor, string stringMajor, string stringGrand)
		{
			pString_MiniJackpot = stringMini;
			pString_MinorJackpot = stringMinor;
			pString_MajorJackpot = stringMajor;
			pString_GrandJackpot = stringGrand;
		}

		/// <summary>
		/// Schedules the winner texts 1500 ms apart (at fTime, +1500 and +3000) and the ribbon at
		/// fTime. It returns 1000 + 1500 ms plus the value from HandleToShowTransitionScreen, which
		/// is called with a start 4500 ms after fTime. For example, a returned 2000 gives 4500.
		/// </summary>
		private float GetTotalAnimationDuration(float fTime)
		{
			int i;
			float fDuration = 1000f;
			float fFlashbackAnimDuration = 4500f;
			float fWinnerSoundDelay = 1500f;
			for (i = 0; i < pSprite_WinnerText.Length; i++) 
			{
				pSprite_WinnerText [i].QueueFadeFromCurrent (fTime + fWinnerSoundDelay * i, 1, 1f);
				pSprite_WinnerText [i].QueueStartAnimation (fTime + fWinnerSoundDelay * i);
			}
			pSprite_RedRebbin.QueueFadeFromCurrent (fTime, 1, 10.0f);
			pSprite_RedRebbin.QueueStartAnimation (fTime);
			fDuration += fWinnerSoundDelay;
			// The transition call both schedules the screen and supplies its length.
			fDuration += pSlotGame.HandleToShowTransitionScreen (fTime + fFlashbackAnimDuration, false, true);

			return fDuration;
		}

		/// <summary>
		/// Swaps coin i from its reveal and glow to the ring glow, hides the info text, and fades
		/// the board tint up to 0.75.
		/// </summary>
		private void SetWinnerFuBaby(int i, float fTime)
		{
			pSprite_FuBabyInfoText.QueueFade (fTime, 1f, 0f, 1f);
			pList_CoinFlips.At (i).QueueFade (fTime, 1f, 0f, 0f);
			pList_CoinGlows.At (i).QueueFade (fTime, 1f, 0f, 0f);
			pSprite_BlackTint.QueueFade (fTime,  0f, 0.75f, 1f);
			pList_CoinRingGlows.At (i).QueueFade (fTime, 0f, 1f, 0f);
			pList_CoinRingGlows.At (i).QueueStartAnimation (fTime);
		}

		/// <summary>
		/// Returns the board to its pre-pick state: buttons are enabled but the palette is
		/// inactive, lists are emptied, flags and counts are cleared, the bowl is reset, and
		/// visible elements fade out over 500 ms.
		/// </summary>
		private void ResetPickem()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS ();
			int i = 0; 
			float fResetFadeDuration = 500f;
			for (i = 0; i < pList_CoinButtons.Size (); i++) 
			{
				pList_CoinButtons.At (i).SetEnabled (true);
			}

			pList_CoinFlips.Clear ();
			pList_CoinGlows.Clear ();
			pList_CoinRingGlows.Clear ();
			// Buttons stay unclickable until substate 1 activates the palette again.
			pPallete_CoinButtons.SetActive (false);

			for (i = 0; i < TOTAL_COINS; i++) 
			{
				bHasBeenPicked_Mini [i] = false;
				bHasBeenPicked_Minor [i] = false;
				bHasBeenPicked_Major [i] = false;
				bHasBeenPicked_Grand [i] = false;
			}

			// Bool
			bMatchThree_Mini = false;
			bMatchThree_Minor = false;
			bMatchThree_Major = false;
			bMatchThree_Grand = false;

			// INT
			iBabyCount_Mini = 0;
			iBabyCount_Minor = 0;
			iBabyCount_Major = 0;
			iBabyCount_Grand = 0;

			pSlotGame.ResetBatBowl ();
			pSprite_RedRebbin.QueueFade (fTime, 1f, 0f, fResetFadeDuration);
			pSprite_RedRebbin.QueueStopAnimation (fTime);
			for (i = 0; i < TOTAL_COINS; i++) 
			{
				pSprite_CoinLoops [i].QueueFade (fTime, 1f, 0f, fResetFadeDuration);
				pSprite_CoinLoops [i].QueueStopAnimation (fTime + fResetFadeDuration);
			}

			for (i = 0; i < pSprite_WinnerText.Length; i++) 
			{
				pSprite_WinnerText [i].QueueFade (fTime, 1f, 0f, fResetFadeDuration);
				pSprite_WinnerText [i].QueueStopAnimation (fTime + fResetFadeDuration);
			}

			for (i = 0; i < pList_CoinFlips.Size(); i++)
			{
				pList_CoinFlips.At(i).QueueFade(fTime, 1f, 0f, fResetFadeDuration);
			}
				
			for (i = 0; i < pList_CoinGlows.Size(); i++)
			{
				pList_CoinGlows.At(i).QueueFade(fTime, 1f, 0f, fResetFadeDuration);
				pList_CoinGlows.At (i).QueueStopAnimation (fTime + fResetFadeDuration);
			}

			for (i = 0; i < pList_CoinRingGlows.Size(); i++)
			{
				pList_CoinRingGlows.At(i).QueueFade(fTime, 1f, 0f, fResetFadeDuration);
				pList_CoinRingGlows.At (i).QueueStopAnimation (fTime + fResetFadeDuration);
			}

			// Clears any pending actions on the award sprite so its win animation cannot replay,
			// then fades it out.
			pSprite_TallyBG.ClearActionsQueue ();
			pSprite_TallyBG.QueueFade (fTime, 1, 0f, fResetFadeDuration);
			pSprite_TallyBG.StopAnimation ();
			pSprite_TallyWonText.QueueFade (fTime, 1, 0f, fResetFadeDuration);
			pSprite_BlackTint.QueueFade (fTime, 0.75f, 0f, fResetFadeDuration);
		}
		// Prize Sprites
		private void CreatePrizeSprites()
		{
			int i = 0;
			pList_CoinFlips.Clear ();
			pList_CoinGlows.Clear ();
			pList_CoinRingGlows.Clear ();
			for (i = 0; i < TOTAL_COINS; i++) 
			{
				PhantomSprite _spriteCoinFlip = new PhantomSprite ();
				_spriteCoinFlip.SetMidPosition (pRect_Coins [i].Center ());
				_spriteCoinFlip.SetFadeLevel (0.0f);
				pList_CoinFlips.Add (_spriteCoinFlip);
				PhantomSprite _spriteCoinGlows = new PhantomSprite ();
				_spriteCoinGlows.SetMidPosition (pRect_Coins [i].Center ());
				_spriteCoinGlows.SetFadeLevel (0.0f);
				pList_CoinGlows.Add (_spriteCoinGlows);
				PhantomSprite _spriteCoinRingGlows = new PhantomSprite ();
				_spriteCoinRingGlows.SetMidPosition (pRect_Coins [i].Center ());
				_spriteCoinRingGlows.SetFadeLevel (0.0f);
				pList_CoinRingGlows.Add (_spriteCoinRingGlows);
			}
		}
		// Buttons
		private void CreateButtons()
		{
			int i = 0;
			pList_CoinButtons = new PhantomArrayList<HydraPhantomButton>();
			pPallete_CoinButtons = new HydraPhantomButtonPalette ();
			for (i = 0; i < pRect_Coins.Length; i++) 
			{
				HydraPhantomButton _pButton = new HydraPhantomButton(pRect_Coins [i], pRect_Coins [i].Center(), null, null, null, null);
				_pButton.buttonEventHandler = new HydraPhantomButton.HandleButtonEvent(HandlePickClick);
				_pButton.SetEventID (i);
				pList_CoinButtons.Add (_pButton);
				pPallete_CoinButtons.AddButton(_pButton, false);
			}
			pPallete_CoinButtons.SetActive (false);
		}
		// Button Handling
		private void HandlePickClick(ButtonEvent be)
		{
			if (iBonusSubstate == 1)
			{
				int iButtonToBeChecked = be.eventID;
				float fTime = PhantomUtil.PhantomGetTimeMS ();
				// Rebuilds the prize-value list as twelve -1 entries before each pick, so only the
				// current coin's entry holds a tier.
				SetupNullBabyPrizeValues ();
				iCurrentBabyPickedValue = GetPickedBabyPrizeValue ();
				ReplaceBabyPrizeListAtButton (iButtonToBeChecked, iCurrentBabyPickedValue);
				// The count is incremented before the flip sprite is chosen, because
				// GetCoinFlipSprite indexes the flip arrays by the updated count.
				CountCurrentPick (iButtonToBeChecked);
				SetupCoinFlipAnimationButton (iButtonToBeChecked);
				SetupCoinGlowAnimationOnButton (iButtonToBeChecked);
				SetupCoinRingGlowAnimationOnButton (iButtonToBeChecked);
				pList_CoinButtons.At (iButtonToBeChecked).SetEnabled (false);
				// A one-second timer holds substate 2 back until the flip plays. Under instaspin,
				// no timer is queued and substate 2 runs on the next UpdateBonus.
				if (!bInstaSpinsEnabled) 
				{
					pList_CoinFlips.At (iButtonToBeChecked).QueueFade (fTime, 0f, 1f, 10f);
					pList_CoinFlips.At (iButtonToBeChecked).QueueStartAnimation(fTime);
					pSprite_CoinLoops [iButtonToBeChecked].QueueFade (fTime, 1f, 0f, 10f);
					pAssetMap.pSample_CoinSelect.Play ();
					fTime += 1000f;
					pSprite_DummyTimer.QueueDummyAction (fTime, 10.0f);
				}
				iBonusSubstate = 2;
			}
		}

		private void SetupCoinFlipAnimationButton(int iButtonOfInterest)
		{
			// Reads the tier just stored for this coin and puts that tier's reveal sprite into the
			// flip slot.
			int iButtonPrizeValueOfInterest = pList_BabyPrizeValues.At (iButtonOfInterest);
			pList_CoinFlips.ReplaceAt (iButtonOfInterest, GetCoinFlipSprite (iButtonOfInterest, iButtonPrizeValueOfInterest));
		}

		private PhantomSprite GetCoinFlipSprite(int iButtonInt, int iPrizeValue)
		{
			PhantomSprite spriteItemp = new PhantomSprite();
			switch (iPrizeValue)
			{
				case 0:
					spriteItemp = pSprite_CFlip_Mini [iBabyCount_Mini];
					spriteItemp.SetMidPosition (pRect_Coins [iButtonInt].Center());
					break;
				
				case 1:
					spriteItemp = pSprite_CFlip_Minor[iBabyCount_Minor];
					spriteItemp.SetMidPosition (pRect_Coins [iButtonInt].Center());
					break;

				case 2:
					spriteItemp = pSprite_CFlip_Majar[iBabyCount_Major];
					spriteItemp.SetMidPosition (pRect_Coins [iButtonInt].Center());
					break;

				case 3:
					spriteItemp = pSprite_CFlip_Grand[iBabyCount_Grand];
					spriteItemp.SetMidPosition (pRect_Coins [iButtonInt].Center());
					break;
			}
			return spriteItemp;
		}

		private void SetupCoinGlowAnimationOnButton(int iButtonOfInterest)
		{
			// The tier value (0 to 3) indexes the glow compositions directly.
			int iButtonPrizeValueOfInterest = pList_BabyPrizeValues.At (iButtonOfInterest);
			PhantomSprite coinGlowSprite = CreateAnimatingAECompSprite (pAssetMap.pAeComp_CoinGlows[iButtonPrizeValueOfInterest].Clone (), _FLOAT_ZERO);
			coinGlowSprite.SetMidPosition (pRect_Coins [iButtonOfInterest].Center ());
			pList_CoinGlows.ReplaceAt (iButtonOfInterest, coinGlowSprite);
		}

		private void SetupCoinRingGlowAnimationOnButton(int iButtonOfInterest)
		{
			int iButtonPrizeValueOfInterest = pList_BabyPrizeValues.At (iButtonOfInterest);
			PhantomSprite coinGlowSprite = CreateAnimatingAECompSprite (pAssetMap.pAeComp_CoinRingGlows[iButtonPrizeValueOfInterest].Clone (), _FLOAT_ZERO);
			coinGlowSprite.SetMidPosition (pRect_Coins [iButtonOfInterest].Center ());
			pList_CoinRingGlows.ReplaceAt(iButtonOfInterest, coinGlowSprite);
		}

		/// <summary>
		/// GetNext is called first, so the script advances on every pick even when the slot game's
		/// GetCheatPickemPrize returns zero or more and its value is used instead.
		/// </summary>
		private int GetPickedBabyPrizeValue()
		{
			PhantomPickemPrize pCurr_CoinPrize = pPickPrizeList_PickScriptForBonus.GetNext ();
			// NOTE cheat code
			if (pSlotGame.GetCheatPickemPrize() >= 0) 
			{
				return pSlotGame.GetCheatPickemPrize();
			}
			return pCurr_CoinPrize.iPrizeType;
		}

		/// <summary>
		/// Adds the pick to its tier's count and marks the coin in that tier's flags. A value
		/// outside 0 to 3 changes neither.
		/// </summary>
		private void CountCurrentPick(int iButtonSelected)
		{
			switch (pList_BabyPrizeValues.At (iButtonSelected)) 
			{
				case 0:
					iBabyCount_Mini++;
					bHasBeenPicked_Mini [iButtonSelected] = true;
					break;
				case 1:
					iBabyCount_Minor++;
					bHasBeenPicked_Minor [iButtonSelected] = true;
					break;
				case 2:
					iBabyCount_Major++;
					bHasBeenPicked_Major [iButtonSelected] = true;
					break;
				case 3:
					iBabyCount_Grand++;
					bHasBeenPicked_Grand [iButtonSelected] = true;
					break;
			}
		}

		private void ReplaceBabyPrizeListAtButton(int iButtonToBeReplaced, int iPrizeValueOfButtonReplaced)
		{
			pList_BabyPrizeValues.ReplaceAt (iButtonToBeReplaced, iPrizeValueOfButtonReplaced);
		}

		/// <summary>
		/// Creates a cloned idle coin loop at each coin centre. The loops stay transparent until
		/// InitBonus fades them in.
		/// </summary>
		private void CreateCoinLoops()
		{
			int i = 0;
			// Start them out by showing initial coins
			for (i = 0; i < TOTAL_COINS; i++) 
			{
				pSprite_CoinLoops [i] = CreateAnimatingAECompSprite (pAssetMap.pAeComp_FuBatCoinIdle.Clone (), _FLOAT_ZERO);
				pSprite_CoinLoops [i].SetMidPosition (pRect_Coins [i].Center ());
			}
		}
			
		private void SetupNullBabyPrizeValues()
		{
			int i = 0;
			pList_BabyPrizeValues = new PhantomArrayList<int>();
			int[] aNullBabyPrizes = { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 };
			for (i = 0; i < aNullBabyPrizes.Length; i++) 
			{
				pList_BabyPrizeValues.Add(aNullBabyPrizes[i]);
			}
		}

		/// <summary>
		/// Draws random indices from 0 to TOTAL_COINS until it finds an enabled button, then sends
		/// a synthetic event through the same path as a click. It relies on at least one button
		/// still being enabled.
		/// </summary>
		private void HandleAutomatedPick()
		{
			int iButtonToCheck = SDRandomSingleton.Instance.IntRange(0, TOTAL_COINS);
			ButtonEvent fakeButtonEvent = new ButtonEvent();
			while (pList_CoinButtons.At (iButtonToCheck).GetEnabled() == false) 
			{
				iButtonToCheck = SDRandomSingleton.Instance.IntRange(0, TOTAL_COINS);
			}

			fakeButtonEvent.eventID = iButtonToCheck;
			HandlePickClick(fakeButtonEvent);
		}
	}
}
