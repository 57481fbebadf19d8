/*
 * Runs a pick bonus on six vault bricks: one pick is allowed per wild symbol counted when the
 * bonus starts, and each pick reveals a credit prize or one of four jackpot tiers. InitBonus
 * rebuilds sprites and buttons and draws a prize type for each brick, and the brick buttons feed
 * HandlePickClick (insta-spin picks at random from UpdateBonus). iBonusSubstate moves from intro
 * wait to picking to a final hold, gated by sprites used only as timers, which advance when Update
 * runs. Reveal sprites live in six-slot lists indexed by brick and are replaced per pick, and
 * ResetPickem hides and clears everything when bShouldEndBonus is set.
 */
using System;
using Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.JackpotVaultFineDiamonds
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute((Unity.IL2CPP.CompilerServices.Option)3, (object)false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute((Unity.IL2CPP.CompilerServices.Option)1, (object)false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute((Unity.IL2CPP.CompilerServices.Option)2, (object)false)]
	public class JackpotVaultFineDiamondsVaultFeature
	{
		protected const int TOTAL_BRICKS = 6;

		private JackpotVaultFineDiamondsAssetMap assetMap_JackpotVault;

		private JackpotVaultFineDiamondsMathModel pMathModel_JackpotVault;

		private JackpotVaultFineDiamondsSlotGame rJackpotVaultFineDiamondsSlotGame;

		private PhantomRect[] pRect_Bricks;

		/// <summary>
		/// Prize type drawn for each of the six bricks by InitializeBricks; LoadUnpickedPrize turns
		/// it into the label shown on bricks left unpicked, so index i always refers to brick i.
		/// </summary>
		private int[] iPickKey;

		private PhantomSprite[] pSprite_BricksStatic;

		private PhantomSprite[] pSprite_BricksLoops;

		private PhantomSprite[] pSprite_ChanceIndicator;

		private PhantomSprite pSprite_VaultFeatureIntroBkg;

		private PhantomSprite pSprite_SelectSymbols;

		private PhantomSprite pSprite_SelectTrigger;

		private PhantomSprite pSprite_JackpotRevealSound;

		private PhantomSprite pSprite_ParticleJackpotTrigger;

		private PhantomSprite pSprite_ParticleJackpotReveal;

		public long lPickemWinAmount;

		/// <summary>
		/// Bet set by InitBonus; every displayed amount is a prize value times this bet, e.g. 1400
		/// × 25 = 35000 passed to the pennies formatter.
		/// </summary>
		private long lTotalBet;

		protected PhantomSprite[] pSprite_Stacks;

		/// <summary>
		/// Per-pick scratch list of six prize values, rebuilt by SetupNullBabyPrizeValues with -1
		/// in every slot and filled only at the brick just picked.
		/// </summary>
		protected PhantomArrayList<int> pList_RevealPrizeTypes;

		/// <summary>
		/// Sprite with no visuals used as a timer; its queued wait gates each substate step in
		/// UpdateBonus.
		/// </summary>
		protected PhantomSprite pSprite_DummyTimer;

		/// <summary>
		/// Timer queued at the end of each reveal; UpdateBonus turns the brick buttons back on only
		/// once its actions are complete, so picking is blocked while a reveal plays.
		/// </summary>
		protected PhantomSprite pSprite_DummyTimerResetPickem;

		protected PhantomSprite pSprite_JackpotBlack_Tint;

		protected HydraPhantomButtonPalette pPallete_BricksButtons;

		/// <summary>
		/// Six buttons, one per brick, each with its brick index as event id; each is disabled once
		/// its brick is picked.
		/// </summary>
		protected PhantomArrayList<HydraPhantomButton> pList_BricksButtons;

		/// <summary>
		/// After CreatePrizeSprites, each of these reveal lists holds exactly six sprites, one per
		/// brick, so ReplaceAt with a brick index swaps in that brick's animation.
		/// </summary>
		protected PhantomArrayList<PhantomSprite> pList_BricksReveal;

		protected PhantomArrayList<PhantomSprite> pList_BricksCredit;

		protected PhantomArrayList<PhantomSprite> pList_BricksRevealTrigger;

		protected PhantomArrayList<PhantomSprite> pList_BricksRevealLoop;

		protected PhantomArrayList<PhantomSprite> pList_BricksRevealPrizeLoop;

		protected PhantomArrayList<PhantomSprite> pList_BricksRevealPrize;

		protected PhantomArrayList<PhantomSprite> pList_BricksRevealPrizeMeter;

		/// <summary>
		/// Labels for bricks not picked, one per brick in brick order, filled by LoadUnpickedPrize
		/// when substate 1 begins.
		/// </summary>
		private PhantomArrayList<PhantomSprite> pList_BricksUnSelected;

		protected PhantomSprite pSprite_TallyWonText;

		protected long iCurrentBrickPickedValue;

		/// <summary>
		/// Prize value of the current pick, either drawn from the vault prize list or forced by the
		/// cheat index.
		/// </summary>
		protected long iCurrentBrickPickedTypes;

		/// <summary>
		/// iFeatureWon holds the last pick's prize value; iFeatureWonAfterJackpot sums the values
		/// of every pick in the bonus.
		/// </summary>
		public int iFeatureWon;

		public int iFeatureWonAfterJackpot;

		public bool bShouldEndBonus;

		private bool bInstaSpinsEnabled;

		/// <summary>
		/// Picks remaining, set from the wild symbol count in InitBonus and reduced by one per
		/// pick; it also indexes the chance indicator to hide.
		/// </summary>
		private int m_WildCount;

		/// <summary>
		/// Outcome flags for the latest pick, cleared at the start of each pick;
		/// SetupRevealAnimationOnButton sets at most one, and it selects the reveal path, the
		/// jackpot sound and the closing hold in UpdateBonus.
		/// </summary>
		private bool bCreditsTrigger;

		private bool bJackpotMiniTrigger;

		private bool bJackpotMinorTrigger;

		private bool bJackpotMajorTrigger;

		private bool bJackpotGrandTrigger;

		public string pString_Jackpot;

		protected string pString_TallyFinal;

		/// <summary>
		/// -1 means prizes come from the math model; 0 to 6 force a prize through
		/// SetCheatForJackpot.
		/// </summary>
		protected long iCheatPickemPrize = -1L;

		/// <summary>
		/// Bonus state: -1 before InitBonus, 0 waiting for the intro, 1 accepting picks, 2 picks
		/// used up, 3 holding on the final reveal before the bonus ends.
		/// </summary>
		public int iBonusSubstate = -1;

		protected int iCurrentButtonPicked = -1;

		private PhantomPoint pPoint_Mid = new PhantomPoint(0.5f, 0.5f);

		private bool ShowAsCash
		{
			get;
			set;
		}

		/// <summary>
		/// Builds all sprites once; InitDeclareVariable must run first since the loops below write
		/// into the arrays it allocates. Coordinate rects 13 to 18 are the bricks, 19 to 21 the
		/// chance indicators in reverse (i = 0 uses 21, i = 2 uses 19), 22 the select prompt and 25
		/// the tally text.
		/// </summary>
		public JackpotVaultFineDiamondsVaultFeature(JackpotVaultFineDiamondsSlotGame JVFDSlotGame, JackpotVaultFineDiamondsAssetMap assetMap, JackpotVaultFineDiamondsMathModel mathModelJVFD, bool bInstaspinning, bool bShowAsCash)
		{
			rJackpotVaultFineDiamondsSlotGame = JVFDSlotGame;
			assetMap_JackpotVault = assetMap;
			pMathModel_JackpotVault = mathModelJVFD;
			bInstaSpinsEnabled = bInstaspinning;
			ShowAsCash = bShowAsCash;
			InitDeclareVariable();
			pSprite_VaultFeatureIntroBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_VaultFeatureIntro_Bkg, pPoint_Mid, 0f);
			pSprite_SelectSymbols = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_Select_Loop, assetMap_JackpotVault.pCoords_JackpotVault.GetRect(22).Center(), 0f);
			pSprite_SelectTrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_Select_Trigger, assetMap_JackpotVault.pCoords_JackpotVault.GetRect(22).Center(), 0f);
			for (int i = 0; i < 3; i++)
			{
				pSprite_ChanceIndicator[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_ChanceIndicator[i], assetMap_JackpotVault.pCoords_JackpotVault.GetRect(21 - i).Center(), 0f);
			}
			for (int j = 0; j < 6; j++)
			{
				pRect_Bricks[j] = assetMap_JackpotVault.pCoords_JackpotVault.GetRect(13 + j);
			}
			// The tally text starts empty and hidden; it is set and faded in only on a jackpot
			// reveal.
			pSprite_TallyWonText.CreateFromText(string.Empty, assetMap_JackpotVault.pFont_JackpotTally);
			pSprite_TallyWonText.SetMidPosition(assetMap_JackpotVault.pCoords_JackpotVault.GetMidPoint(25));
			pSprite_TallyWonText.SetDrawWithinWidth(assetMap_JackpotVault.pCoords_JackpotVault.GetRect(25).w);
			pSprite_TallyWonText.SetFadeLevel(0f);
			// The black tint is scaled by 3000 so it spreads over the scene drawn before it,
			// behind the prize overlay drawn after it.
			pSprite_JackpotBlack_Tint = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_BlackTint, pPoint_Mid, 0f);
			pSprite_JackpotBlack_Tint.SetScale(3000f);
			// Buttons and brick sprites are built here and rebuilt again by InitBonus for each
			// bonus.
			GenerateDummyButtons();
			GenerateBricksButtons();
		}

		/// <summary>
		/// Allocates the six-slot brick arrays, the three chance indicators and the empty sprite
		/// lists; the constructor then swaps several of these placeholder sprites for factory-made
		/// ones.
		/// </summary>
		private void InitDeclareVariable()
		{
			pRect_Bricks = new PhantomRect[6];
			pSprite_BricksLoops = new PhantomSprite[6];
			pSprite_BricksStatic = new PhantomSprite[6];
			pSprite_Stacks = new PhantomSprite[6];
			iPickKey = new int[6];
			pSprite_VaultFeatureIntroBkg = new PhantomSprite();
			pSprite_JackpotRevealSound = new PhantomSprite();
			pSprite_SelectSymbols = new PhantomSprite();
			pSprite_SelectTrigger = new PhantomSprite();
			pSprite_DummyTimer = new PhantomSprite();
			pSprite_TallyWonText = new PhantomSprite();
			pSprite_JackpotBlack_Tint = new PhantomSprite();
			pSprite_DummyTimerResetPickem = new PhantomSprite();
			pSprite_ChanceIndicator = new PhantomSprite[3];
			pList_RevealPrizeTypes = new PhantomArrayList<int>();
			pList_BricksReveal = new PhantomArrayList<PhantomSprite>();
			pList_BricksCredit = new PhantomArrayList<PhantomSprite>();
			pList_BricksRevealTrigger = new PhantomArrayList<PhantomSprite>();
			pList_BricksRevealLoop = new PhantomArrayList<PhantomSprite>();
			pList_BricksRevealPrize = new PhantomArrayList<PhantomSprite>();
			pList_BricksRevealPrizeMeter = new PhantomArrayList<PhantomSprite>();
			pList_BricksRevealPrizeLoop = new PhantomArrayList<PhantomSprite>();
			pList_BricksUnSelected = new PhantomArrayList<PhantomSprite>();
		}

		/// <summary>
		/// Returns the summed prize values of all picks, e.g. picks of 100 and 300 return 400; the
		/// sum is not multiplied by the bet here.
		/// </summary>
		public int SetValuesForJackpotVaultFeature()
		{
			return iFeatureWonAfterJackpot;
		}

		/// <summary>
		/// Creates the idle static and looping sprite for each brick at the centre of its rect;
		/// each loop takes its own comp from aeComp_IdleBrickLoop by brick index.
		/// </summary>
		private void GenerateBricksButtons()
		{
			for (int i = 0; i < 6; i++)
			{
				pSprite_BricksStatic[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_IdleBricks, pRect_Bricks[i].Center(), 0f);
				pSprite_BricksLoops[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_IdleBrickLoop[i], pRect_Bricks[i].Center(), 0f);
			}
		}

		/// <summary>
		/// Rebuilds the six pick buttons with event id equal to the brick index and leaves the
		/// palette inactive. Outside insta-spin it queues a wait on the timer lasting the wild
		/// trigger animation plus 1000 ms, which holds UpdateBonus in substate 0 until it ends.
		/// </summary>
		private void GenerateDummyButtons()
		{
			float waitDuration = assetMap_JackpotVault.aeComp_Symbol_WildTrigger.GetAnimationDuration(-1, -1) + 1000f;
			pList_BricksButtons = new PhantomArrayList<HydraPhantomButton>();
			pPallete_BricksButtons = new HydraPhantomButtonPalette();
			for (int i = 0; i < pRect_Bricks.Length; i++)
			{
				HydraPhantomButton hydraPhantomButton = new HydraPhantomButton(pRect_Bricks[i], pRect_Bricks[i].Center());
				hydraPhantomButton.buttonEventHandler = HandlePickClick;
				hydraPhantomButton.SetEventID(i);
				pList_BricksButtons.Add(hydraPhantomButton);
				pPallete_BricksButtons.AddButton(hydraPhantomButton, false);
			}
			pPallete_BricksButtons.SetActive(false);
			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), waitDuration);
			}
		}

		/// <summary>
		/// Acts only in substate 1 with picks left. It clears the outcome flags, draws or forces a
		/// prize, writes it into the scratch list at the picked brick and runs
		/// SetupRevealAnimationOnButton, which sets the flag that chooses the credit or jackpot
		/// reveal. With 3 picks, the first hides chance indicator 2, the next 1, the last 0.
		/// </summary>
		private void HandlePickClick(ButtonEvent be)
		{
			if (iBonusSubstate == 1 && m_WildCount > 0)
			{
				float timeMS = PhantomUtil.PhantomGetTimeMS();
				int eventID = be.eventID;
				bCreditsTrigger = false;
				bJackpotMiniTrigger = false;
				bJackpotMinorTrigger = false;
				bJackpotMajorTrigger = false;
				bJackpotGrandTrigger = false;
				iCurrentButtonPicked = eventID;
				if (!bInstaSpinsEnabled)
				{
					pSprite_SelectTrigger.QueueFade(timeMS, 0f, 1f, 0f);
					pSprite_SelectTrigger.QueueStartAnimation(timeMS);
					pSprite_SelectSymbols.QueueFade(timeMS, 1f, 0f, 0f);
				}
				// Must come before ReplacePrizeValuesAtButton: the scratch list is recreated with
				// six -1 slots so ReplaceAt has a slot at the picked index.
				SetupNullBabyPrizeValues();
				if (iCheatPickemPrize == -1)
				{
					iCurrentBrickPickedTypes = GetPickedBrickPrizeTypes();
				}
				else
				{
					iCurrentBrickPickedTypes = SetCheatForJackpot(iCheatPickemPrize);
				}
				// The long prize value is cast to int to fit the scratch list.
				ReplacePrizeValuesAtButton(eventID, (int)iCurrentBrickPickedTypes);
				SetupRevealAnimationOnButton(eventID);
				pSprite_ChanceIndicator[m_WildCount - 1].SetFadeLevel(0f);
				m_WildCount--;
				// Disabling the button keeps the brick from being picked twice and marks it as
				// picked for SetToFadeUnSelectedPick and for the insta-spin random pick.
				pList_BricksButtons[iCurrentButtonPicked].SetEnabled(false);
				if (bCreditsTrigger)
				{
					CreditsReavealAnimation(timeMS, eventID);
				}
				else
				{
					JackpotRevealAnimation(timeMS, eventID);
				}
			}
			// Checked on every click, also when the pick above was ignored; once no picks remain
			// the state moves to 2.
			if (m_WildCount == 0)
			{
				iBonusSubstate = 2;
			}
		}

		/// <summary>
		/// Runs after the last pick: bricks whose buttons are still enabled are the unpicked ones,
		/// so their idle sprites fade out over 100 ms and their unpicked label fades in over 1000
		/// ms. Relies on pList_BricksUnSelected having one entry per brick in brick order. Nothing
		/// is shown in insta-spin.
		/// </summary>
		private void SetToFadeUnSelectedPick(float fTime)
		{
			for (int i = 0; i < pList_BricksButtons.Size(); i++)
			{
				if (pList_BricksButtons[i].GetEnabled() && !bInstaSpinsEnabled)
				{
					pList_BricksUnSelected.At(i).SetMidPosition(pRect_Bricks[i].Center());
					pList_BricksUnSelected.At(i).SetDrawWithinWidth(pRect_Bricks[i].w);
					pList_BricksUnSelected.At(i).QueueFade(fTime, 0f, 1f, 1000f);
					pSprite_BricksLoops[i].QueueFade(fTime, 1f, 0f, 100f);
					pSprite_BricksStatic[i].QueueFade(fTime, 1f, 0f, 100f);
				}
			}
		}

		/// <summary>
		/// Maps a cheat index to a prize value: 0 to 3 give 300, 1400, 16000 and 50000, and 4 to 6
		/// give 100, 160 and 200. The test reads iCheatPickemPrize, and for any other index the
		/// argument comes back as passed.
		/// </summary>
		private long SetCheatForJackpot(long iJackpot)
		{
			if (iCheatPickemPrize == 0)
			{
				iJackpot = 300L;
			}
			else if (iCheatPickemPrize == 1)
			{
				iJackpot = 1400L;
			}
			else if (iCheatPickemPrize == 2)
			{
				iJackpot = 16000L;
			}
			else if (iCheatPickemPrize == 3)
			{
				iJackpot = 50000L;
			}
			else if (iCheatPickemPrize == 4)
			{
				iJackpot = 100L;
			}
			else if (iCheatPickemPrize == 5)
			{
				iJackpot = 160L;
			}
			else if (iCheatPickemPrize == 6)
			{
				iJackpot = 200L;
			}
			return iJackpot;
		}

		/// <summary>
		/// Queues the credit reveal from fAnim: the trigger fades in over 500 ms, and the credit
		/// amount starts 500 ms before the trigger ends, e.g. a 2000 ms trigger queued at time t
		/// shows the amount at t + 1500. The buttons go off now and come back through the reset
		/// timer queued at that same moment.
		/// </summary>
		private void CreditsReavealAnimation(float fAnim, int iSelectedBrick)
		{
			pPallete_BricksButtons.SetActive(false);
			pList_BricksRevealTrigger.At(iSelectedBrick).QueueFade(fAnim, 0f, 1f, 500f);
			pList_BricksRevealTrigger.At(iSelectedBrick).QueueStartAnimation(fAnim);
			fAnim += pList_BricksRevealTrigger.At(iSelectedBrick).GetAEComp().GetAnimationDuration(-1, -1) - 500f;
			pList_BricksCredit.At(iSelectedBrick).QueueFade(fAnim, 0f, 1f, 1000f);
			pList_BricksCredit.At(iSelectedBrick).QueueStartAnimation(fAnim);
			// With picks left the select prompt returns; after the last pick the unpicked bricks
			// are revealed instead.
			if (m_WildCount != 0)
			{
				pSprite_SelectSymbols.QueueFade(fAnim, 0f, 1f, 0f);
				pSprite_SelectSymbols.QueueStartAnimation(fAnim);
			}
			if (m_WildCount == 0)
			{
				SetToFadeUnSelectedPick(fAnim);
			}
			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyTimerResetPickem.QueueDummyAction(fAnim, 0f);
			}
		}

		/// <summary>
		/// Chains the jackpot reveal on the picked brick: trigger, then reveal, then reveal loop
		/// with the black tint, each starting when the previous animation's duration has passed.
		/// The prize overlay starts with the loop, while its meter and the tally text come in 500
		/// ms later. In insta-spin only the sound path runs, with fAnim left at the pick time.
		/// </summary>
		private void JackpotRevealAnimation(float fAnim, int iSelectedBrick)
		{
			if (!bInstaSpinsEnabled)
			{
				pSprite_TallyWonText.SetText(pString_TallyFinal);
				pPallete_BricksButtons.SetActive(false);
				pList_BricksRevealTrigger.At(iSelectedBrick).QueueFade(fAnim, 0f, 1f, 0f);
				pList_BricksRevealTrigger.At(iSelectedBrick).QueueStartAnimation(fAnim);
				pSprite_ParticleJackpotTrigger.QueueStartAnimation(fAnim);
				// fAnim advances by each animation's length, so each stage starts as the previous
				// one ends.
				fAnim += pList_BricksRevealTrigger.At(iSelectedBrick).GetAEComp().GetAnimationDuration(-1, -1);
				pList_BricksReveal.At(iSelectedBrick).QueueFade(fAnim, 0f, 1f, 0f);
				pList_BricksReveal.At(iSelectedBrick).QueueStartAnimation(fAnim);
				pSprite_ParticleJackpotReveal.QueueStartAnimation(fAnim);
				fAnim += pList_BricksReveal.At(iSelectedBrick).GetAEComp().GetAnimationDuration(-1, -1);
				pList_BricksRevealLoop.At(iSelectedBrick).QueueFade(fAnim, 0f, 1f, 0f);
				pList_BricksRevealLoop.At(iSelectedBrick).QueueStartAnimation(fAnim);
				pSprite_JackpotBlack_Tint.QueueFade(fAnim, 0f, 1f, 0f);
			}
			// Called between the two visual blocks so the sound timing and the later fade-out both
			// count from the time the reveal loop starts.
			PlayJackpotSound(fAnim, iSelectedBrick);
			if (!bInstaSpinsEnabled)
			{
				pList_BricksRevealPrize.At(iSelectedBrick).QueueFade(fAnim, 0f, 1f, 0f);
				pList_BricksRevealPrize.At(iSelectedBrick).QueueStartAnimation(fAnim);
				pList_BricksRevealPrizeMeter.At(iSelectedBrick).QueueFade(fAnim + 500f, 0f, 1f, 0f);
				pList_BricksRevealPrizeMeter.At(iSelectedBrick).QueueStartAnimation(fAnim + 500f);
				pSprite_TallyWonText.QueueFade(fAnim + 500f, 0f, 1f, 0f);
				fAnim += pList_BricksRevealPrize.At(iSelectedBrick).GetAEComp().GetAnimationDuration(-1, -1);
				pList_BricksRevealPrizeLoop.At(iSelectedBrick).QueueFade(fAnim, 0f, 1f, 0f);
				pList_BricksRevealPrizeLoop.At(iSelectedBrick).QueueStartAnimation(fAnim);
			}
		}

		/// <summary>
		/// Lowers the feature loop to volume 80 at the given time, plays the tier's sample and,
		/// after a fixed hold per tier (3200, 4000, 7000 or 8000 ms for mini to grand), fades the
		/// prize overlay out. Sample indices 4 to 1 go with mini to grand, the same indices the
		/// reveal comps use. With no jackpot flag set, only the volume change is queued.
		/// </summary>
		private void PlayJackpotSound(float fJackpotSound, int iSelected)
		{
			pSprite_VaultFeatureIntroBkg.QueueFadeInSound(fJackpotSound, 80f, assetMap_JackpotVault.pSample_JackpotVaultFeatureLoop, true, 80);
			if (bJackpotMiniTrigger)
			{
				pSprite_JackpotRevealSound.QueuePlaySound(fJackpotSound, assetMap_JackpotVault.pSample_Jackpot[4]);
				fJackpotSound += 3200f;
				PlayJackpotUnpickedReveal(fJackpotSound, iSelected);
			}
			else if (bJackpotMinorTrigger)
			{
				pSprite_JackpotRevealSound.QueuePlaySound(fJackpotSound, assetMap_JackpotVault.pSample_Jackpot[3]);
				fJackpotSound += 4000f;
				PlayJackpotUnpickedReveal(fJackpotSound, iSelected);
			}
			else if (bJackpotMajorTrigger)
			{
				pSprite_JackpotRevealSound.QueuePlaySound(fJackpotSound, assetMap_JackpotVault.pSample_Jackpot[2]);
				fJackpotSound += 7000f;
				PlayJackpotUnpickedReveal(fJackpotSound, iSelected);
			}
			else if (bJackpotGrandTrigger)
			{
				pSprite_JackpotRevealSound.QueuePlaySound(fJackpotSound, assetMap_JackpotVault.pSample_Jackpot[1]);
				fJackpotSound += 8000f;
				PlayJackpotUnpickedReveal(fJackpotSound, iSelected);
			}
		}

		/// <summary>
		/// Ends a jackpot reveal: starting 1000 ms before fFadeTime the feature loop rises back to
		/// volume 100 over 1000 ms, then the prize overlay, meter, tally text and tint fade out. It
		/// then does the same follow-up as the credit reveal: show the prompt again or reveal the
		/// unpicked bricks, and queue the reset timer.
		/// </summary>
		private void PlayJackpotUnpickedReveal(float fFadeTime, int iSelectedStack)
		{
			float fadeInOffset = -1000f;
			if (!bInstaSpinsEnabled)
			{
				pSprite_VaultFeatureIntroBkg.QueueFadeInSound(fFadeTime + fadeInOffset, 1000f, assetMap_JackpotVault.pSample_JackpotVaultFeatureLoop, true, 100);
				pList_BricksRevealPrize.At(iSelectedStack).QueueFade(fFadeTime, 1f, 0f, 500f);
				pList_BricksRevealPrizeLoop.At(iSelectedStack).QueueFade(fFadeTime, 1f, 0f, 500f);
				pList_BricksRevealPrizeMeter.At(iSelectedStack).QueueFade(fFadeTime, 1f, 0f, 500f);
				pSprite_TallyWonText.QueueFade(fFadeTime, 1f, 0f, 0f);
				pSprite_JackpotBlack_Tint.QueueFade(fFadeTime, 1f, 0f, 0f);
			}
			if (m_WildCount != 0 && !bInstaSpinsEnabled)
			{
				pSprite_SelectSymbols.QueueFade(fFadeTime, 0f, 1f, 0f);
				pSprite_SelectSymbols.QueueStartAnimation(fFadeTime);
			}
			if (m_WildCount == 0)
			{
				SetToFadeUnSelectedPick(fFadeTime);
			}
			if (!bInstaSpinsEnabled)
			{
				pSprite_DummyTimerResetPickem.QueueDummyAction(fFadeTime, 0f);
			}
		}

		private void ReplacePrizeValuesAtButton(int iButtonToBeReplaced, int iPrizeValueOfButtonReplaced)
		{
			pList_RevealPrizeTypes.ReplaceAt(iButtonToBeReplaced, iPrizeValueOfButtonReplaced);
		}

		/// <summary>
		/// Builds the six unpicked labels in brick order from iPickKey: type 0 shows 100 times the
		/// bet, type 4 shows 160 times the bet, and any other type shows the texture at that index
		/// of pTextures_Unselected. With a bet of 50, type 0 passes 5000 to the formatter with
		/// whole dollars off, since 50 is below 100.
		/// </summary>
		private void LoadUnpickedPrize()
		{
			for (int i = 0; i < 6; i++)
			{
				if (iPickKey[i] != 0 && iPickKey[i] != 4)
				{
					pList_BricksUnSelected.Add(PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_Unselected[iPickKey[i]], pPoint_Mid, 0f));
				}
				else if (iPickKey[i] == 0)
				{
					PhantomSprite phantomSprite = PhantomSpriteFactory.CreateFontSprite(assetMap_JackpotVault.pFont_JackpotTallyUnPicked, pPoint_Mid, 0f);
					phantomSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(100 * lTotalBet, bWholeDollars: lTotalBet >= 100, iAbbreviationDecimals: 1, bShowAsCash: ShowAsCash));
					pList_BricksUnSelected.Add(phantomSprite);
				}
				else
				{
					PhantomSprite phantomSprite2 = PhantomSpriteFactory.CreateFontSprite(assetMap_JackpotVault.pFont_JackpotTallyUnPicked, pPoint_Mid, 0f);
					phantomSprite2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(160 * lTotalBet, bWholeDollars: lTotalBet >= 100, iAbbreviationDecimals: 1, bShowAsCash: ShowAsCash));
					pList_BricksUnSelected.Add(phantomSprite2);
				}
			}
		}

		/// <summary>
		/// Turns the prize in the scratch list into a reveal. The value adds to the running total
		/// and becomes iFeatureWon; 100, 160 and 200 are credit prizes shown as value times bet,
		/// while 300, 1400, 16000 and 50000 are the mini, minor, major and grand jackpots with
		/// asset index 4, 3, 2 and 1. Any other value sets no flag and builds no sprites.
		/// </summary>
		private void SetupRevealAnimationOnButton(int iButtonOfInterest)
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			int prizeType = pList_RevealPrizeTypes.At(iButtonOfInterest);
			iFeatureWonAfterJackpot += prizeType;
			iFeatureWon = prizeType;
			if (!bInstaSpinsEnabled)
			{
				// The picked brick's idle sprites fade out over 100 ms to make room for the
				// reveal.
				pSprite_BricksLoops[iButtonOfInterest].QueueFade(time, 1f, 0f, 100f);
				pSprite_BricksStatic[iButtonOfInterest].QueueFade(time, 1f, 0f, 100f);
			}
			if (prizeType == 100)
			{
				bCreditsTrigger = true;
				assetMap_JackpotVault.pSample_RevealCredit.Play();
				CreditTriggerAnim(iButtonOfInterest);
				PhantomSprite phantomSprite = PhantomSpriteFactory.CreateFontSprite(assetMap_JackpotVault.pFont_JackpotTallyPicked, pRect_Bricks[iButtonOfInterest].Center(), 0f);
				// E.g. a 160 prize at a bet of 200 passes 32000 to the formatter, with whole
				// dollars on since 200 is at least 100.
				phantomSprite.SetText(HydraUtil.GetFormattedNumberStringFromPennies(iFeatureWon * lTotalBet, bWholeDollars: lTotalBet >= 100, iAbbreviationDecimals: 1, bShowAsCash: ShowAsCash));
				pList_BricksCredit.ReplaceAt(iButtonOfInterest, phantomSprite);
			}
			else if (prizeType == 160)
			{
				bCreditsTrigger = true;
				assetMap_JackpotVault.pSample_RevealCredit.Play();
				CreditTriggerAnim(iButtonOfInterest);
				PhantomSprite phantomSprite2 = PhantomSpriteFactory.CreateFontSprite(assetMap_JackpotVault.pFont_JackpotTallyPicked, pRect_Bricks[iButtonOfInterest].Center(), 0f);
				phantomSprite2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(iFeatureWon * lTotalBet, bWholeDollars: lTotalBet >= 100, iAbbreviationDecimals: 1, bShowAsCash: ShowAsCash));
				pList_BricksCredit.ReplaceAt(iButtonOfInterest, phantomSprite2);
			}
			else if (prizeType == 200)
			{
				bCreditsTrigger = true;
				assetMap_JackpotVault.pSample_RevealCredit.Play();
				CreditTriggerAnim(iButtonOfInterest);
				PhantomSprite phantomSprite3 = PhantomSpriteFactory.CreateFontSprite(assetMap_JackpotVault.pFont_JackpotTallyPicked, pRect_Bricks[iButtonOfInterest].Center(), 0f);
				phantomSprite3.SetText(HydraUtil.GetFormattedNumberStringFromPennies(iFeatureWon * lTotalBet, bWholeDollars: lTotalBet >= 100, iAbbreviationDecimals: 1, bShowAsCash: ShowAsCash));
				pList_BricksCredit.ReplaceAt(iButtonOfInterest, phantomSprite3);
			}
			else if (prizeType == 300)
			{
				bJackpotMiniTrigger = true;
				assetMap_JackpotVault.pSample_JackpotReveal.Play();
				// Order matters: JackpotRevealLoopAnim hides the trigger and reveal sprites, so
				// the two calls here must replace them first.
				JackpotTriggerAnim(iButtonOfInterest);
				JackpotRevealAnim(iButtonOfInterest, 4);
				JackpotRevealLoopAnim(iButtonOfInterest, 4);
				JackpotRevealPrizeAnim(iButtonOfInterest, 4);
				JackpotRevealPrizeMeterAnim(iButtonOfInterest, 4);
				JackpotRevealPrizeLoopAnim(iButtonOfInterest, 4);
				// Stores the formatted jackpot amount that JackpotRevealAnimation puts on the
				// tally text.
				JackpotTallyAmountCalculation(prizeType);
			}
			else if (prizeType == 1400)
			{
				bJackpotMinorTrigger = true;
				assetMap_JackpotVault.pSample_JackpotReveal.Play();
				JackpotTriggerAnim(iButtonOfInterest);
				JackpotRevealAnim(iButtonOfInterest, 3);
				JackpotRevealLoopAnim(iButtonOfInterest, 3);
				JackpotRevealPrizeAnim(iButtonOfInterest, 3);
				JackpotRevealPrizeMeterAnim(iButtonOfInterest, 3);
				JackpotRevealPrizeLoopAnim(iButtonOfInterest, 3);
				JackpotTallyAmountCalculation(prizeType);
			}
			else if (prizeType == 16000)
			{
				bJackpotMajorTrigger = true;
				assetMap_JackpotVault.pSample_JackpotReveal.Play();
				JackpotTriggerAnim(iButtonOfInterest);
				JackpotRevealAnim(iButtonOfInterest, 2);
				JackpotRevealLoopAnim(iButtonOfInterest, 2);
				JackpotRevealPrizeAnim(iButtonOfInterest, 2);
				JackpotRevealPrizeMeterAnim(iButtonOfInterest, 2);
				JackpotRevealPrizeLoopAnim(iButtonOfInterest, 2);
				JackpotTallyAmountCalculation(prizeType);
			}
			else if (prizeType == 50000)
			{
				bJackpotGrandTrigger = true;
				assetMap_JackpotVault.pSample_JackpotReveal.Play();
				JackpotTriggerAnim(iButtonOfInterest);
				JackpotRevealAnim(iButtonOfInterest, 1);
				JackpotRevealLoopAnim(iButtonOfInterest, 1);
				JackpotRevealPrizeAnim(iButtonOfInterest, 1);
				JackpotRevealPrizeMeterAnim(iButtonOfInterest, 1);
				JackpotRevealPrizeLoopAnim(iButtonOfInterest, 1);
				JackpotTallyAmountCalculation(prizeType);
			}
		}

		/// <summary>
		/// Builds a fresh trigger comp for the brick from a clone and places a new particle sprite
		/// into its layer 3; the particle sprite is kept in a field so JackpotRevealAnimation can
		/// start it together with the comp.
		/// </summary>
		private void JackpotTriggerAnim(int iSelectedBricks)
		{
			pSprite_ParticleJackpotTrigger = new PhantomSprite();
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_JackpotTrigger.Clone(), pRect_Bricks[iSelectedBricks].Center(), 0f);
			pSprite_ParticleJackpotTrigger.CreateFromParticleSystem(assetMap_JackpotVault.pParticle_JackpotTrigger.Clone());
			phantomSprite.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, pSprite_ParticleJackpotTrigger);
			pList_BricksRevealTrigger.ReplaceAt(iSelectedBricks, phantomSprite);
		}

		/// <summary>
		/// Credit picks use the credit trigger comp, with no particle layer.
		/// </summary>
		private void CreditTriggerAnim(int iSelectedBricks)
		{
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.aeComp_CreditTrigger.Clone(), pRect_Bricks[iSelectedBricks].Center(), 0f);
			pList_BricksRevealTrigger.ReplaceAt(iSelectedBricks, phantomSprite);
		}

		/// <summary>
		/// Same pattern as the trigger, for the tier's reveal comp; the particle goes into the
		/// layer given by particleLayers at the tier index, layer 8 for index 4 and layer 9 for 1
		/// to 3.
		/// </summary>
		private void JackpotRevealAnim(int iSelectedBricks, int iSelectedJackpot)
		{
			int[] particleLayers = new int[5] { 0, 9, 9, 9, 8 };
			pSprite_ParticleJackpotReveal = new PhantomSprite();
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.ae_JackpotReveals[iSelectedJackpot].Clone(), pRect_Bricks[iSelectedBricks].Center(), 0f);
			pSprite_ParticleJackpotReveal.CreateFromParticleSystem(assetMap_JackpotVault.pParticle_JackpotReveals[iSelectedJackpot].Clone());
			phantomSprite.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(particleLayers[iSelectedJackpot], pSprite_ParticleJackpotReveal);
			pList_BricksReveal.ReplaceAt(iSelectedBricks, phantomSprite);
		}

		/// <summary>
		/// Hides the trigger and reveal just built so they stay invisible until their queued fades,
		/// then places the tier's loop comp on the brick.
		/// </summary>
		private void JackpotRevealLoopAnim(int iSelectedBricks, int iSelectedJackpot)
		{
			pList_BricksRevealTrigger.At(iSelectedBricks).SetFadeLevel(0f);
			pList_BricksReveal.At(iSelectedBricks).SetFadeLevel(0f);
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.ae_JackpotRevealLoop[iSelectedJackpot], pRect_Bricks[iSelectedBricks].Center(), 0f);
			pList_BricksRevealLoop.ReplaceAt(iSelectedBricks, phantomSprite);
		}

		/// <summary>
		/// The prize comp and its loop sit at rect 23 and the meter texture at rect 24, not on the
		/// brick, but they are still stored in the picked brick's slot.
		/// </summary>
		private void JackpotRevealPrizeAnim(int iSelectedBricks, int iSelectedJackpot)
		{
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.ae_JackpotRevealsPrize[iSelectedJackpot], assetMap_JackpotVault.pCoords_JackpotVault.GetRect(23).Center(), 0f);
			pList_BricksRevealPrize.ReplaceAt(iSelectedBricks, phantomSprite);
		}

		private void JackpotRevealPrizeMeterAnim(int iSelectedBricks, int iSelectedJackpot)
		{
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateTextureSprite(assetMap_JackpotVault.pTextures_PrizeMeter[iSelectedJackpot], assetMap_JackpotVault.pCoords_JackpotVault.GetRect(24).Center(), 0f);
			pList_BricksRevealPrizeMeter.ReplaceAt(iSelectedBricks, phantomSprite);
		}

		private void JackpotRevealPrizeLoopAnim(int iSelectedBricks, int iSelectedJackpot)
		{
			PhantomSprite phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_JackpotVault.ae_JackpotRevealsPrizeLoop[iSelectedJackpot], assetMap_JackpotVault.pCoords_JackpotVault.GetRect(23).Center(), 0f);
			pList_BricksRevealPrizeLoop.ReplaceAt(iSelectedBricks, phantomSprite);
		}

		/// <summary>
		/// Formats prize value times bet, e.g. 300 × 100 = 30000 with whole dollars on, into both
		/// the jackpot string and the final tally text.
		/// </summary>
		private void JackpotTallyAmountCalculation(int iJakcpotValue)
		{
			pString_Jackpot = HydraUtil.GetFormattedNumberStringFromPennies(iJakcpotValue * lTotalBet, bWholeDollars: lTotalBet >= 100, iAbbreviationDecimals: 1, bShowAsCash: ShowAsCash);
			pString_TallyFinal = pString_Jackpot;
		}

		/// <summary>
		/// Resets every reveal list to six hidden placeholder sprites centred on the bricks,
		/// keeping each list at six entries so ReplaceAt, At and the Update and Draw loops work for
		/// every brick index.
		/// </summary>
		private void CreatePrizeSprites()
		{
			pList_BricksReveal.Clear();
			pList_BricksCredit.Clear();
			pList_BricksRevealTrigger.Clear();
			pList_BricksRevealLoop.Clear();
			pList_BricksRevealPrizeLoop.Clear();
			pList_BricksRevealPrize.Clear();
			pList_BricksRevealPrizeMeter.Clear();
			pList_BricksUnSelected.Clear();
			for (int i = 0; i < pRect_Bricks.Length; i++)
			{
				PhantomSprite phantomSprite = new PhantomSprite();
				phantomSprite.SetMidPosition(pRect_Bricks[i].Center());
				phantomSprite.SetFadeLevel(0f);
				pList_BricksReveal.Add(phantomSprite);
				PhantomSprite phantomSprite2 = new PhantomSprite();
				phantomSprite2.SetMidPosition(pRect_Bricks[i].Center());
				phantomSprite2.SetFadeLevel(0f);
				pList_BricksCredit.Add(phantomSprite2);
				PhantomSprite phantomSprite3 = new PhantomSprite();
				phantomSprite3.SetMidPosition(pRect_Bricks[i].Center());
				phantomSprite3.SetFadeLevel(0f);
				pList_BricksRevealTrigger.Add(phantomSprite3);
				PhantomSprite phantomSprite4 = new PhantomSprite();
				phantomSprite4.SetMidPosition(pRect_Bricks[i].Center());
				phantomSprite4.SetFadeLevel(0f);
				pList_BricksRevealLoop.Add(phantomSprite4);
				PhantomSprite phantomSprite5 = new PhantomSprite();
				phantomSprite5.SetMidPosition(pRect_Bricks[i].Center());
				phantomSprite5.SetFadeLevel(0f);
				pList_BricksRevealPrize.Add(phantomSprite5);
				PhantomSprite phantomSprite6 = new PhantomSprite();
				phantomSprite6.SetMidPosition(pRect_Bricks[i].Center());
				phantomSprite6.SetFadeLevel(0f);
				pList_BricksRevealPrizeMeter.Add(phantomSprite6);
				PhantomSprite phantomSprite7 = new PhantomSprite();
				phantomSprite7.SetMidPosition(pRect_Bricks[i].Center());
				phantomSprite7.SetFadeLevel(0f);
				pList_BricksRevealPrizeLoop.Add(phantomSprite7);
			}
		}

		/// <summary>
		/// Gives the scratch list six -1 slots; it is recreated on each pick, so only the current
		/// pick's slot holds a real value.
		/// </summary>
		private void SetupNullBabyPrizeValues()
		{
			pList_RevealPrizeTypes = new PhantomArrayList<int>();
			int[] emptyPrizeTypes = new int[6] { -1, -1, -1, -1, -1, -1 };
			for (int i = 0; i < emptyPrizeTypes.Length; i++)
			{
				pList_RevealPrizeTypes.Add(emptyPrizeTypes[i]);
			}
		}

		/// <summary>
		/// Takes the next prize from the vault prize list and returns its value; a cheat index of 0
		/// or more is returned in its place, though the draw still happens.
		/// </summary>
		private long GetPickedBrickPrizeTypes()
		{
			PhantomPickemPrizeList vaultPrizeList = pMathModel_JackpotVault.GetVaultPrizeList();
			PhantomPickemPrize next = vaultPrizeList.GetNext();
			if (iCheatPickemPrize >= 0)
			{
				return iCheatPickemPrize;
			}
			return next.iPrizeValue;
		}

		/// <summary>
		/// Starts a bonus: picks equal the wild symbols counted on the slot game, the cheat index
		/// and bet are stored, win totals are zeroed and the state is set to 0. The sprite lists
		/// and buttons are rebuilt before InitializeBricks draws each brick's type. TriggerDuration
		/// is the time at which the intro fades are queued. The palette goes active now, but picks
		/// are ignored until UpdateBonus reaches substate 1.
		/// </summary>
		public void InitBonus(int iCheatIdx, float TriggerDuration, long totalBet)
		{
			float startTime = TriggerDuration;
			m_WildCount = rJackpotVaultFineDiamondsSlotGame.CountWildSymbols();
			iCheatPickemPrize = iCheatIdx;
			iFeatureWon = 0;
			iFeatureWonAfterJackpot = 0;
			lTotalBet = totalBet;
			assetMap_JackpotVault.pSample_FreeGameFeature.Stop();
			iBonusSubstate = 0;
			CreatePrizeSprites();
			GenerateDummyButtons();
			GenerateBricksButtons();
			InitializeBricks();
			if (!bInstaSpinsEnabled)
			{
				rJackpotVaultFineDiamondsSlotGame.pSprite_JackpotTransitionWhite_Tint.QueueFade(startTime, 0f, 1f, 500f);
				for (int i = 0; i < 6; i++)
				{
					pSprite_BricksLoops[i].QueueFade(startTime, 0f, 1f, 0f);
					pSprite_BricksLoops[i].QueueStartAnimation(startTime);
					pSprite_BricksStatic[i].QueueFade(startTime, 0f, 1f, 0f);
					pSprite_BricksStatic[i].QueueStartAnimation(startTime);
				}
				// Shows one chance indicator per pick, indexing the three-element indicator array
				// by pick number.
				for (int j = 0; j < m_WildCount; j++)
				{
					pSprite_ChanceIndicator[j].QueueFade(startTime, 0f, 1f, 0f);
					pSprite_ChanceIndicator[j].QueueStartAnimation(startTime);
				}
				pSprite_VaultFeatureIntroBkg.QueueFadeInSound(startTime, 0f, assetMap_JackpotVault.pSample_JackpotVaultFeatureLoop, true, 100);
				pSprite_VaultFeatureIntroBkg.QueueFade(startTime, 0f, 1f, 0f);
				pSprite_VaultFeatureIntroBkg.QueueStartAnimation(startTime);
				pSprite_SelectSymbols.QueueFade(startTime, 0f, 1f, 0f);
				pSprite_SelectSymbols.QueueStartAnimation(startTime);
			}
			pPallete_BricksButtons.SetActive(true);
		}

		/// <summary>
		/// Draws six prizes from the vault prize list, one per brick, and keeps only their types in
		/// iPickKey for the unpicked labels; the prize actually won on a pick is drawn separately
		/// in GetPickedBrickPrizeTypes.
		/// </summary>
		private void InitializeBricks()
		{
			PhantomPickemPrizeList vaultPrizeList = pMathModel_JackpotVault.GetVaultPrizeList();
			for (int i = 0; i < 6; i++)
			{
				SetValueForBricks(i, GetPickedPrizeValue(vaultPrizeList));
			}
		}

		private PhantomPickemPrize GetPickedPrizeValue(PhantomPickemPrizeList pickemPrizeList)
		{
			PhantomPickemPrize next = pickemPrizeList.GetNext();
			return next;
		}

		private void SetValueForBricks(int iSelected, PhantomPickemPrize pppCurrentKey)
		{
			int iPrizeType = pppCurrentKey.iPrizeType;
			iPickKey[iSelected] = iPrizeType;
		}

		/// <summary>
		/// Advances the bonus state; each step waits on the timer. 0 goes to 1 when the intro wait
		/// ends and builds the unpicked labels. In 1 the buttons return once the reset timer ends,
		/// and insta-spin picks for the player. 2 goes to 3 and queues a hold sized by the last
		/// outcome: 5000 ms for credits, 10000, 10800, 13800 or 14800 ms for mini to grand. In 3
		/// with no picks left it flags the end and resets.
		/// </summary>
		public void UpdateBonus()
		{
			if (iBonusSubstate == 0 && pSprite_DummyTimer.ActionsComplete())
			{
				iBonusSubstate = 1;
				LoadUnpickedPrize();
			}
			else if (iBonusSubstate == 1 && pSprite_DummyTimer.ActionsComplete())
			{
				rJackpotVaultFineDiamondsSlotGame.CleanWinningLines();
				if (pSprite_DummyTimerResetPickem.ActionsComplete())
				{
					pPallete_BricksButtons.SetActive(true);
				}
				if (bInstaSpinsEnabled)
				{
					ButtonEvent buttonEvent = new ButtonEvent();
					// Range with int bounds excludes the upper bound, so ids are 0 to 5; the loop
					// retries until it lands on a brick not yet picked, which needs at least one
					// enabled button.
					buttonEvent.eventID = UnityEngine.Random.Range(0, 6);
					while (!pList_BricksButtons[buttonEvent.eventID].GetEnabled())
					{
						buttonEvent.eventID = UnityEngine.Random.Range(0, 6);
					}
					HandlePickClick(buttonEvent);
				}
			}
			else if (iBonusSubstate == 2 && pSprite_DummyTimer.ActionsComplete())
			{
				iBonusSubstate = 3;
				if (!bInstaSpinsEnabled)
				{
					if (bCreditsTrigger)
					{
						pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 5000f);
					}
					else if (bJackpotMiniTrigger)
					{
						pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 10000f);
					}
					else if (bJackpotMinorTrigger)
					{
						pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 10800f);
					}
					else if (bJackpotMajorTrigger)
					{
						pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 13800f);
					}
					else if (bJackpotGrandTrigger)
					{
						pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 14800f);
					}
				}
			}
			else if (iBonusSubstate == 3 && m_WildCount == 0 && pSprite_DummyTimer.ActionsComplete())
			{
				bShouldEndBonus = true;
				ResetPickem();
			}
		}

		/// <summary>
		/// Clears the per-bonus lists; hides the tints, bricks, indicators, prompt, tally and
		/// background; stops the feature loop and the slot game's wild trigger animation. The
		/// button list is emptied here and rebuilt by GenerateDummyButtons in the next InitBonus.
		/// </summary>
		public void ResetPickem()
		{
			pList_BricksCredit.Clear();
			pList_BricksReveal.Clear();
			pList_BricksRevealTrigger.Clear();
			pList_BricksRevealLoop.Clear();
			pList_BricksRevealPrize.Clear();
			pList_BricksRevealPrizeMeter.Clear();
			pList_BricksRevealPrizeLoop.Clear();
			pList_BricksUnSelected.Clear();
			float timeMS = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < pList_BricksButtons.Size(); i++)
			{
				pList_BricksButtons.At(i).SetEnabled(true);
			}
			for (int j = 0; j < pList_BricksUnSelected.Size(); j++)
			{
				pList_BricksUnSelected.At(j).SetFadeLevel(0f);
			}
			rJackpotVaultFineDiamondsSlotGame.pSprite_JackpotTransitionWhite_Tint.SetFadeLevel(0f);
			pSprite_JackpotBlack_Tint.SetFadeLevel(0f);
			rJackpotVaultFineDiamondsSlotGame.StopWildTriggerAnimation();
			pList_RevealPrizeTypes.Clear();
			pList_BricksButtons.Clear();
			pPallete_BricksButtons.SetActive(false);
			bCreditsTrigger = false;
			for (int k = 0; k < 6; k++)
			{
				pSprite_BricksLoops[k].SetFadeLevel(0f);
				pSprite_BricksLoops[k].SetFadeLevel(0f);
				pSprite_BricksStatic[k].SetFadeLevel(0f);
			}
			for (int l = 0; l < m_WildCount; l++)
			{
				pSprite_ChanceIndicator[l].SetFadeLevel(0f);
			}
			pSprite_SelectSymbols.SetFadeLevel(0f);
			pSprite_SelectSymbols.QueueStopAnimation(timeMS);
			for (int m = 0; m < pList_BricksReveal.Size(); m++)
			{
				pList_BricksReveal.At(m).SetFadeLevel(0f);
			}
			for (int n = 0; n < pList_BricksCredit.Size(); n++)
			{
				pList_BricksCredit.At(n).SetFadeLevel(0f);
			}
			for (int i = 0; i < pList_BricksRevealTrigger.Size(); i++)
			{
				pList_BricksRevealTrigger.At(i).SetFadeLevel(0f);
			}
			for (int i = 0; i < pList_BricksRevealLoop.Size(); i++)
			{
				pList_BricksRevealLoop.At(i).SetFadeLevel(0f);
			}
			for (int i = 0; i < pList_BricksRevealPrize.Size(); i++)
			{
				pList_BricksRevealPrize.At(i).SetFadeLevel(0f);
			}
			for (int i = 0; i < pList_BricksRevealPrizeMeter.Size(); i++)
			{
				pList_BricksRevealPrizeMeter.At(i).SetFadeLevel(0f);
			}
			for (int i = 0; i < pList_BricksRevealPrizeLoop.Size(); i++)
			{
				pList_BricksRevealPrizeLoop.At(i).SetFadeLevel(0f);
			}
			pSprite_TallyWonText.SetFadeLevel(0f);
			pSprite_VaultFeatureIntroBkg.SetFadeLevel(0f);
			assetMap_JackpotVault.pSample_JackpotVaultFeatureLoop.Stop();
		}

		/// <summary>
		/// Advances every sprite's queued actions. The two timer sprites must be updated here, or
		/// ActionsComplete would never change and UpdateBonus would stay in its current substate.
		/// </summary>
		public void Update()
		{
			pSprite_DummyTimer.Update();
			pSprite_DummyTimerResetPickem.Update();
			pPallete_BricksButtons.Update();
			for (int i = 0; i < 6; i++)
			{
				pSprite_BricksLoops[i].Update();
				pSprite_BricksStatic[i].Update();
			}
			pSprite_VaultFeatureIntroBkg.Update();
			pSprite_JackpotRevealSound.Update();
			pSprite_JackpotBlack_Tint.Update();
			for (int j = 0; j < 3; j++)
			{
				pSprite_ChanceIndicator[j].Update();
			}
			for (int k = 0; k < pList_BricksUnSelected.Size(); k++)
			{
				pList_BricksUnSelected.At(k).Update();
			}
			pSprite_SelectSymbols.Update();
			pSprite_SelectTrigger.Update();
			pSprite_TallyWonText.Update();
			if (pList_BricksCredit != null)
			{
				for (int l = 0; l < pList_BricksCredit.Size(); l++)
				{
					pList_BricksCredit.At(l).Update();
				}
			}
			if (pList_BricksRevealTrigger != null)
			{
				for (int m = 0; m < pList_BricksRevealTrigger.Size(); m++)
				{
					pList_BricksRevealTrigger.At(m).Update();
				}
			}
			if (pList_BricksReveal != null)
			{
				for (int n = 0; n < pList_BricksReveal.Size(); n++)
				{
					pList_BricksReveal.At(n).Update();
				}
			}
			if (pList_BricksRevealLoop != null)
			{
				for (int i = 0; i < pList_BricksRevealLoop.Size(); i++)
				{
					pList_BricksRevealLoop.At(i).Update();
				}
			}
			if (pList_BricksRevealPrize != null)
			{
				for (int i = 0; i < pList_BricksRevealPrize.Size(); i++)
				{
					pList_BricksRevealPrize.At(i).Update();
				}
			}
			if (pList_BricksRevealPrizeMeter != null)
			{
				for (int i = 0; i < pList_BricksRevealPrizeMeter.Size(); i++)
				{
					pList_BricksRevealPrizeMeter.At(i).Update();
				}
			}
			if (pList_BricksRevealPrizeLoop != null)
			{
				for (int i = 0; i < pList_BricksRevealPrizeLoop.Size(); i++)
				{
					pList_BricksRevealPrizeLoop.At(i).Update();
				}
			}
		}

		/// <summary>
		/// Draw order sets the layering: background and prompt, idle bricks, then each brick's
		/// trigger, reveal, credit and loop sprites and the unpicked labels, then the black tint,
		/// so the meter, tally text, prize and prize loop drawn after it sit above the dimmed
		/// scene.
		/// </summary>
		public void Draw()
		{
			pSprite_VaultFeatureIntroBkg.Draw();
			pSprite_JackpotRevealSound.Draw();
			for (int i = 0; i < 3; i++)
			{
				pSprite_ChanceIndicator[i].Draw();
			}
			pSprite_SelectSymbols.Draw();
			pSprite_SelectTrigger.Draw();
			for (int j = 0; j < 6; j++)
			{
				pSprite_BricksStatic[j].Draw();
				pSprite_BricksLoops[j].Draw();
			}
			if (pList_BricksRevealTrigger != null)
			{
				for (int k = 0; k < pList_BricksRevealTrigger.Size(); k++)
				{
					pList_BricksRevealTrigger.At(k).Draw();
				}
			}
			if (pList_BricksReveal != null)
			{
				for (int l = 0; l < pList_BricksReveal.Size(); l++)
				{
					pList_BricksReveal.At(l).Draw();
				}
			}
			if (pList_BricksCredit != null)
			{
				for (int m = 0; m < pList_BricksCredit.Size(); m++)
				{
					pList_BricksCredit.At(m).Draw();
				}
			}
			if (pList_BricksRevealLoop != null)
			{
				for (int n = 0; n < pList_BricksRevealLoop.Size(); n++)
				{
					pList_BricksRevealLoop.At(n).Draw();
				}
			}
			for (int i = 0; i < pList_BricksUnSelected.Size(); i++)
			{
				pList_BricksUnSelected.At(i).Draw();
			}
			pSprite_JackpotBlack_Tint.Draw();
			if (pList_BricksRevealPrizeMeter != null)
			{
				for (int i = 0; i < pList_BricksRevealPrizeMeter.Size(); i++)
				{
					pList_BricksRevealPrizeMeter.At(i).Draw();
				}
			}
			pSprite_TallyWonText.Draw();
			if (pList_BricksRevealPrize != null)
			{
				for (int i = 0; i < pList_BricksRevealPrize.Size(); i++)
				{
					pList_BricksRevealPrize.At(i).Draw();
				}
			}
			if (pList_BricksRevealPrizeLoop != null)
			{
				for (int i = 0; i < pList_BricksRevealPrizeLoop.Size(); i++)
				{
					pList_BricksRevealPrizeLoop.At(i).Draw();
				}
			}
		}
	}
}
