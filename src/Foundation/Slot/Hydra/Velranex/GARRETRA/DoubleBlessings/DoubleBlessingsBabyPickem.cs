/*
 * Runs a twelve-coin match-three jackpot pick bonus. Each pick reveals one of four prize tiers
 * taken from the math model's pick list, and the first tier revealed three times is awarded. The
 * owner calls InitBonus once, then UpdateBonus, Update and Draw every frame until bShouldEndBonus
 * turns true. UpdateBonus is a state machine on iBonusSubstate (201 to 207) that only advances
 * once sprite_DummyTimer has finished its queued actions, so queueing a dummy action is how each
 * step waits. Clicks reach HandlePickClick, which acts only in substate 202 and hands evaluation
 * to 203; with insta-spins on, picks are automatic and most reveal visuals are skipped.
 */
using UnityEngine;
using System.Collections.Generic;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
	/// <summary>
	/// These attributes turn off IL2CPP's null, array-bounds and divide-by-zero checks for this
	/// class, so every array index below has to stay in range by construction.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class DoubleBlessingsBabyPickem
	{
		/// <summary>
		/// Sizes every per-coin array; coin i takes its rect from coordinate entry 21 + i, so the
		/// coins use entries 21 through 32.
		/// </summary>
		private const int TOTAL_COINS = 12;
		/// <summary>
		/// Winner text sprites sit at coordinate mid points 35, 36 and 37 and start 1500 ms apart
		/// in GetTotalAnimationDuration.
		/// </summary>
		private const int NUM_OF_WINNER_TEXT = 3;
		private HydraBaseAssetMap _assetMap_HydraBase;
		private DoubleBlessingsAssetMap _assetMap_Game;
		private DoubleBlessingsMathModel _mathmodel_Game;
		private DoubleBlessingsSlotGame _slotGame;
		private List<PhantomSprite> list_CoinFlips;
		private List<PhantomSprite> list_CoinGlows;
		private List<PhantomSprite> list_CoinRingGlows;
		private PhantomPoint point_CenterScreen;
		private PhantomRect[] rects_Coins;
		private PhantomSprite sprite_DummyTimer;
		private PhantomSprite[] sprites_CoinLoops;
		/// <summary>
		/// Four reveal sprites per tier, indexed by that tier's count after the pick is counted (1
		/// to 3), so each reveal of a tier animates its own instance; GetCoinFlipSprite never reads
		/// index 0.
		/// </summary>
		private PhantomSprite[] sprites_CFlip_Mini;
		private PhantomSprite[] sprites_CFlip_Minor;
		private PhantomSprite[] sprites_CFlip_Majar;
		private PhantomSprite[] sprites_CFlip_Grand;
		/// <summary>
		/// Indexed by tier number as used in substate 205: 3 Mini, 2 Minor, 1 Major, 0 Grand.
		/// </summary>
		private PhantomSprite[] sprites_AwardBG;
		private PhantomSprite[] sprites_WinnerText;
		/// <summary>
		/// Preallocated [coin][tier] glow sprites, so a pick only has to slot one into
		/// list_CoinGlows or list_CoinRingGlows.
		/// </summary>
		private PhantomSprite[][] pSprites_CoinGlow;
		private PhantomSprite[][] pSprites_CoinRingGlow;
		private PhantomSprite sprite_FuBabyInfoText;
		private PhantomSprite sprite_TallyWonText;
		private PhantomSprite sprite_TallyBG;
		private PhantomSprite sprite_BlackTint;
		private PhantomSprite sprite_RedRebbin;
		/// <summary>
		/// Per-coin flags of which coins revealed which tier; substate 203 uses them to light the
		/// coins belonging to a tier that has two or three reveals.
		/// </summary>
		private bool[] bHasBeenPicked_Mini;
		private bool[] bHasBeenPicked_Minor;
		private bool[] bHasBeenPicked_Major;
		private bool[] bHasBeenPicked_Grand;
		private HydraPhantomButtonPalette pallete_CoinButtons;
		private PhantomArrayList<HydraPhantomButton> list_CoinButtons;
		private string string_MiniJackpot;
		private string string_MinorJackpot;
		private string string_MajorJackpot;
		private string string_GrandJackpot;
		private string string_TallyFinal;
		/// <summary>
		/// Rebuilt on every pick with NONE in all twelve slots and then only the picked coin's slot
		/// set, so it holds just the current pick's tier.
		/// </summary>
		private List<int> list_BabyPrizeValues;
		/// <summary>
		/// Replaced in InitBonus and consumed one entry per pick through GetNext.
		/// </summary>
		private PhantomPickemPrizeList pickPrizeList_PickScriptForBonus;
		private int iCurrentBabyPickedValue;
		private int iBabyCount_Mini;
		private int iBabyCount_Minor;
		private int iBabyCount_Major;
		private int iBabyCount_Grand;
		private bool bMatchThree_Mini;
		private bool bMatchThree_Minor;
		private bool bMatchThree_Major;
		private bool bMatchThree_Grand;
		protected bool bInstaSpinsEnabled;

		public bool bShouldEndBonus;
		/// <summary>
		/// -1 until InitBonus sets 201; UpdateBonus has no case for -1, so it does nothing before
		/// then.
		/// </summary>
		public int iBonusSubstate;
		/// <summary>
		/// Stays -1 until a tier reaches three, then holds that tier's FS_BONUS_JACKPOT_TYPE value
		/// as an int.
		/// </summary>
		public int iBabyWon;
		/// <summary>
		/// Call order matters: InitDeclareVariable allocates the arrays, the asset maps must be
		/// assigned before InitAeCompsAndParticle reads them, and that method fills rects_Coins,
		/// which CreateButtons and CreateCoinLoops position on.
		/// </summary>
		public DoubleBlessingsBabyPickem(DoubleBlessingsSlotGame slotGame, DoubleBlessingsAssetMap _AssetMap, HydraBaseAssetMap _AssetMapHydraBase, DoubleBlessingsMathModel _MathModel, bool bInstaspinning)
		{
			InitDeclareVariable();

			_slotGame = slotGame;
			_assetMap_Game = _AssetMap;
			_assetMap_HydraBase = _AssetMapHydraBase;
			_mathmodel_Game = _MathModel;
			// Overwrites the PhantomUtil value that InitDeclareVariable just stored, so the
			// constructor argument is what takes effect.
			bInstaSpinsEnabled = bInstaspinning;

			InitAeCompsAndParticle();

			CreateButtons();
			CreateCoinLoops();
			InitCoinGlowSprite();
		}

		private void InitDeclareVariable()
		{
			point_CenterScreen = new PhantomPoint (0.5f, 0.5f);
			list_CoinFlips = new List<PhantomSprite> ();
			list_CoinGlows = new List<PhantomSprite> ();
			list_CoinRingGlows = new List<PhantomSprite> ();
			list_CoinButtons = new PhantomArrayList<HydraPhantomButton> ();
			list_BabyPrizeValues = new List<int> ();
			pallete_CoinButtons = new HydraPhantomButtonPalette ();
			pickPrizeList_PickScriptForBonus = new PhantomPickemPrizeList();

			// Per-tier arrays hold four entries, matching the four tier numbers 0 to 3 used
			// throughout.
			rects_Coins = new PhantomRect[TOTAL_COINS];
			sprites_CoinLoops = new PhantomSprite[TOTAL_COINS];
			sprites_CFlip_Mini = new PhantomSprite[4];
			sprites_CFlip_Minor = new PhantomSprite[4];
			sprites_CFlip_Majar = new PhantomSprite[4];
			sprites_CFlip_Grand = new PhantomSprite[4];
			sprites_AwardBG = new PhantomSprite[4];
			sprites_WinnerText = new PhantomSprite[NUM_OF_WINNER_TEXT];
			bHasBeenPicked_Mini = new bool[TOTAL_COINS];
			bHasBeenPicked_Minor = new bool[TOTAL_COINS];
			bHasBeenPicked_Major = new bool[TOTAL_COINS];
			bHasBeenPicked_Grand = new bool[TOTAL_COINS];
			sprite_TallyBG = new PhantomSprite();
			sprite_TallyWonText = new PhantomSprite();
			sprite_DummyTimer = new PhantomSprite();

			string_MiniJackpot = string.Empty;
			string_MinorJackpot = string.Empty;
			string_MajorJackpot = string.Empty;
			string_GrandJackpot = string.Empty;
			string_TallyFinal = string.Empty;

			for (int iLoop = 0; iLoop < TOTAL_COINS; iLoop++) {
				bHasBeenPicked_Mini [iLoop] = false;
				bHasBeenPicked_Minor [iLoop] = false;
				bHasBeenPicked_Major [iLoop] = false;
				bHasBeenPicked_Grand [iLoop] = false;
			}
			bMatchThree_Mini = false;
			bMatchThree_Minor = false;
			bMatchThree_Major = false;
			bMatchThree_Grand = false;

			bShouldEndBonus = false;
			// Replaced by the constructor argument right after this method returns.
			bInstaSpinsEnabled = PhantomUtil.bInstaSpinsEnabled;
			iCurrentBabyPickedValue = 0;
			iBabyCount_Mini = 0;
			iBabyCount_Minor = 0;
			iBabyCount_Major = 0;
			iBabyCount_Grand = 0;
			iBonusSubstate = -1;
			iBabyWon = -1;
		}

		private void InitAeCompsAndParticle()
		{
			// Coin rects come from coordinate entries 21 to 32; the buttons, idle loops and prize
			// sprites are all centred on them.
			for (int iCount = 0; iCount < TOTAL_COINS; iCount++)
				rects_Coins[iCount] = _assetMap_Game.coordLoader_Game.GetRect(21 + iCount);

			sprite_TallyBG.SetFadeLevel(0f);
			sprite_TallyWonText.CreateFromText(string.Empty, _assetMap_Game.font_JackpotMeter_Grand);
			// The tally text is centred on coordinate entry 34 and limited to that rect's width.
			sprite_TallyWonText.SetMidPosition(_assetMap_Game.coordLoader_Game.GetMidPoint(34));
			sprite_TallyWonText.SetDrawWithinWidth(_assetMap_Game.coordLoader_Game.GetRect(34).w);
			sprite_TallyWonText.SetFadeLevel(0f);
			sprite_FuBabyInfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FuBatInfoText, point_CenterScreen, 0f);

			for (int iCount = 0; iCount < sprites_WinnerText.Length; iCount++)
				sprites_WinnerText[iCount] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_FuBatWinnerText.Clone(), _assetMap_Game.coordLoader_Game.GetMidPoint(35 + iCount), 0f);

			// Reveal composition index 3 goes to Mini, 2 to Minor, 1 to Major and 0 to Grand, the
			// same numbering as the prize values counted in CountCurrentPick.
			for(int iCount = 0; iCount < 4; iCount++){
				sprites_CFlip_Mini[iCount] = CreateSpriteFromAEComposition(3);
				sprites_CFlip_Minor[iCount] = CreateSpriteFromAEComposition(2);
				sprites_CFlip_Majar[iCount] = CreateSpriteFromAEComposition(1);
				sprites_CFlip_Grand[iCount] = CreateSpriteFromAEComposition(0);
			}

			// Each award background disables three of layers 13 to 16 and keeps one: index 3 keeps
			// 15, 2 keeps 16, 1 keeps 14 and 0 keeps 13.
			sprites_AwardBG[3] = CreateSpriteFromAECompositionDisablelayer (new int[]{ 13, 14, 16 });
			sprites_AwardBG[2] = CreateSpriteFromAECompositionDisablelayer (new int[]{ 13, 14, 15 });
			sprites_AwardBG[1] = CreateSpriteFromAECompositionDisablelayer (new int[]{ 13, 15, 16 });
			sprites_AwardBG[0] = CreateSpriteFromAECompositionDisablelayer (new int[]{ 14, 15, 16 });
			sprite_RedRebbin = PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game.particle_RedRebbin, point_CenterScreen, 0f, true, true);
			// A colored-box texture stretched to coordinate rect 0; SetWinnerFuBaby fades it to
			// 0.75 to dim everything drawn beneath it.
			sprite_BlackTint = PhantomSpriteFactory.CreateTextureSprite (_assetMap_HydraBase.pTexture_coloredBox, point_CenterScreen, 0f);
			PhantomRect rect_coordinateInfo = _assetMap_Game.coordLoader_Game.GetRect(0);
			sprite_BlackTint.SetDesiredDimensions (rect_coordinateInfo.w, rect_coordinateInfo.h);
		}

		private void InitCoinGlowSprite()
		{
			// Builds a glow and a ring-glow sprite for every coin and tier, 12 × 4 of each, from
			// clones so each plays independently.
			pSprites_CoinGlow = new PhantomSprite[TOTAL_COINS][];
			pSprites_CoinRingGlow = new PhantomSprite[TOTAL_COINS][];

			for(int i = 0; i < TOTAL_COINS; i++){
				pSprites_CoinGlow[i] = new PhantomSprite[4];
				pSprites_CoinRingGlow[i] = new PhantomSprite[4];

				for (int j = 0; j < 4; j++){
					pSprites_CoinGlow[i][j] = CreateAnimatingAECompSprite(_assetMap_Game.aeComps_CoinGlows[j].Clone(), 0f);
					pSprites_CoinRingGlow[i][j] = CreateAnimatingAECompSprite(_assetMap_Game.aeComps_CoinRingGlows[j].Clone(), 0f);
				}
			}
		}

		/// <summary>
		/// Builds one tier's reveal sprite from a cloned composition and swaps layers 7 and 8 for
		/// cloned particle body and trail sprites, so the particles play inside the composition's
		/// animation.
		/// </summary>
		private PhantomSprite CreateSpriteFromAEComposition(int index)
		{
			PhantomSprite aeCompSprite;
			PhantomSprite particleBody = new PhantomSprite();
			PhantomSprite particleTrail = new PhantomSprite();

			aeCompSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComps_FuBabyReveal[index].Clone(), point_CenterScreen, 0f);
			particleBody.CreateFromParticleSystem(_assetMap_Game.particles_FuBabyReveal[index].Clone());
			particleTrail.CreateFromParticleSystem(_assetMap_Game.particles_FuBabyRevealTrail[index].Clone());
			aeCompSprite.GetAEComp().ReplaceLayerWithPhantomSprite(7, particleBody, false);
			aeCompSprite.GetAEComp().ReplaceLayerWithPhantomSprite(8, particleTrail, false);
			
			return aeCompSprite;
		}

		/// <summary>
		/// Clones the award background at coordinate mid point 33 and disables the listed layers;
		/// each call gives an independent instance.
		/// </summary>
		private PhantomSprite CreateSpriteFromAECompositionDisablelayer(int[] diableLayer)
		{
			PhantomSprite newSprite;
			newSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game.aeComp_AwardBG.Clone(), _assetMap_Game.coordLoader_Game.GetMidPoint(33), 0f);
			for (int i = 0; i < diableLayer.Length; i++) {
				newSprite.GetAEComp ().SetLayerDisabled(diableLayer[i], true);
			}
			return newSprite;
		}

		private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition aeComp, float pFadeLevel = 0.0f)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, point_CenterScreen, pFadeLevel);
		}

		/// <summary>
		/// Starts the bonus: loads the pick list, builds placeholder prize sprites, then fades in
		/// the twelve idle coins and the info text once the bowl burst animation's length has
		/// passed.
		/// </summary>
		public void InitBonus(float fDuration)
		{
			float timeCount = PhantomUtil.PhantomGetTimeMS();
			float fHoldDuration = _assetMap_Game.aeComps_Bowl_BurstCoin[0].GetAnimationDuration(-1, -1, -1f);

			pickPrizeList_PickScriptForBonus = _mathmodel_Game.GetJackpotPickList();

			iBonusSubstate = 201;
			// Fills the flip, glow and ring-glow lists with twelve invisible placeholders; Update
			// and Draw index them by coin whenever they are non-empty, so they must hold all
			// twelve.
			CreatePrizeSprites();
			// This 1 ms dummy action starting now is all UpdateBonus waits on, so substate 201
			// runs right after it rather than after the burst hold.
			sprite_DummyTimer.QueueDummyAction(timeCount, 1f);
			timeCount += fHoldDuration;

			for (int i = 0; i < TOTAL_COINS; i++) {
				sprites_CoinLoops[i].QueueFade(timeCount, 0f, 1f, fDuration);
				sprites_CoinLoops[i].QueueStartAnimation(timeCount);
			}

			sprite_FuBabyInfoText.QueueFade (timeCount, 0f, 1f, 500f);

			// Queued before the fade-in: if the burst lasts 2000 ms and fDuration is 500, the
			// looping coin sound starts at now + 2000 − 1500 = now + 500 ms.
			sprites_CoinLoops[0].QueuePlaySound(timeCount - (1000f + fDuration), _assetMap_Game.sample_CoinsFeature, true);
		}

		/// <summary>
		/// Steps the bonus state machine, doing nothing while sprite_DummyTimer still has queued
		/// actions.
		/// </summary>
		public void UpdateBonus()
		{
			if (sprite_DummyTimer.ActionsComplete ()) {

				int iCount;
				float timeCount = PhantomUtil.PhantomGetTimeMS();

				switch (iBonusSubstate) {
				case 201:

					// Turns reel-set operation off for the pick phase; GetTotalAnimationDuration
					// turns it back on.
					_slotGame.SetReelSetsOperation (false);
					timeCount += 250f;

					if (!bInstaSpinsEnabled) sprite_DummyTimer.QueueDummyAction (timeCount, 10f);
					
					iBonusSubstate = 202;
					break;
				case 202:
					// Runs every frame while waiting for a pick; a click, real or automated, moves
					// the machine to 203.
					pallete_CoinButtons.SetActive (true);
					if (bInstaSpinsEnabled)
						HandleAutomatedPick ();
					break;
				case 203:
					// A tier with two reveals swaps those coins' flip sprites for their glow
					// sprites, lighting the pair.
					if (iBabyCount_Mini == 2) {
						for (iCount = 0; iCount < TOTAL_COINS; iCount++){
							if (bHasBeenPicked_Mini [iCount] && !bInstaSpinsEnabled) {
								list_CoinFlips[iCount].QueueFade (timeCount, 1f, 0f, 0f);
								list_CoinGlows[iCount].QueueFade (timeCount, 0f, 1f, 0f);
								list_CoinGlows[iCount].QueueStartAnimation (timeCount);
							}
						}
					}

					if (iBabyCount_Minor == 2) {
						for (iCount = 0; iCount <  TOTAL_COINS ; iCount++) {
							if (bHasBeenPicked_Minor [iCount] && !bInstaSpinsEnabled) {
								list_CoinFlips[iCount].QueueFade (timeCount, 1f, 0f, 0f);
								list_CoinGlows [iCount].QueueFade (timeCount, 0f, 1f, 0f);
								list_CoinGlows [iCount].QueueStartAnimation (timeCount);
							}
						}
					}

					if (iBabyCount_Major == 2) {
						for (iCount = 0; iCount <  TOTAL_COINS ; iCount++) {
							if (bHasBeenPicked_Major [iCount] && !bInstaSpinsEnabled) {
								list_CoinFlips[iCount].QueueFade (timeCount, 1f, 0f, 0f);
								list_CoinGlows [iCount].QueueFade (timeCount, 0f, 1f, 0f);
								list_CoinGlows [iCount].QueueStartAnimation (timeCount);
							}
						}
					}

					if (iBabyCount_Grand == 2) {
						for (iCount = 0; iCount < TOTAL_COINS ; iCount++) {
							if (bHasBeenPicked_Grand [iCount] && !bInstaSpinsEnabled) {
								list_CoinFlips[iCount].QueueFade (timeCount, 1f, 0f, 0f);
								list_CoinGlows [iCount].QueueFade (timeCount, 0f, 1f, 0f);
								list_CoinGlows [iCount].QueueStartAnimation (timeCount);
							}
						}
					}

					// A tier with three reveals calls SetWinnerFuBaby on each of its three coins.
					if (iBabyCount_Mini == 3) {
						for (iCount = 0; iCount < TOTAL_COINS ; iCount++) {
							if (bHasBeenPicked_Mini [iCount] && !bInstaSpinsEnabled)  SetWinnerFuBaby(iCount, timeCount);
						}
					}

					if (iBabyCount_Minor == 3) {
						for (iCount = 0; iCount < TOTAL_COINS ; iCount++) {
							if (bHasBeenPicked_Minor [iCount] && !bInstaSpinsEnabled) SetWinnerFuBaby(iCount, timeCount);
						}
					}

					if (iBabyCount_Major == 3) {
						for (iCount = 0; iCount < TOTAL_COINS; iCount++) {
							if (bHasBeenPicked_Major [iCount] && !bInstaSpinsEnabled) SetWinnerFuBaby(iCount, timeCount);
						}
					}

					if (iBabyCount_Grand == 3) {
						for (iCount = 0; iCount < TOTAL_COINS; iCount++) {
							if (bHasBeenPicked_Grand [iCount] && !bInstaSpinsEnabled) SetWinnerFuBaby(iCount, timeCount);
						}
					}

					// Once a tier is complete, glow animations stop on every picked coin of every
					// tier.
					if (iBabyCount_Mini == 3 || iBabyCount_Minor == 3 || iBabyCount_Major == 3 || iBabyCount_Grand == 3) {
						for (iCount = 0; iCount < TOTAL_COINS; iCount++) {
							if (bHasBeenPicked_Mini [iCount]) list_CoinGlows [iCount].QueueStopAnimation (timeCount);
							if (bHasBeenPicked_Minor [iCount]) list_CoinGlows [iCount].QueueStopAnimation (timeCount);
							if (bHasBeenPicked_Major [iCount]) list_CoinGlows [iCount].QueueStopAnimation (timeCount);
							if (bHasBeenPicked_Grand [iCount]) list_CoinGlows [iCount].QueueStopAnimation (timeCount);
						}
					}

					// Only one tier can reach three: each pick raises a single count, and picking
					// stops as soon as any count hits three. Four tiers allow at most eight picks
					// (two each) without a match, so the ninth pick always ends picking, within
					// the twelve coins.
					if (iBabyCount_Mini >= 3 || iBabyCount_Minor >= 3 || iBabyCount_Major >= 3 || iBabyCount_Grand >= 3) {
						iBonusSubstate = 205;
						_assetMap_Game.sample_JackpotHit.Play ();
						if (iBabyCount_Mini >= 3) {
							bMatchThree_Mini = true;
							iBabyWon = (int)FS_BONUS_JACKPOT_TYPE.MINI;
							string_TallyFinal = string_MiniJackpot;
						}
						if (iBabyCount_Minor >= 3) {
							bMatchThree_Minor = true;
							iBabyWon = (int)FS_BONUS_JACKPOT_TYPE.MINOR;
							string_TallyFinal = string_MinorJackpot;
						}
						if (iBabyCount_Major >= 3) {
							bMatchThree_Major = true;
							iBabyWon = (int)FS_BONUS_JACKPOT_TYPE.MAJOR;
							string_TallyFinal = string_MajorJackpot;
						}
						if (iBabyCount_Grand >= 3) {
							bMatchThree_Grand = true;
							iBabyWon = (int)FS_BONUS_JACKPOT_TYPE.GRAND;
							string_TallyFinal = string_GrandJackpot;
						}
						// Holds 1000 ms after the winning reveal before the award shows; in insta
						// mode no wait is queued, so 205 runs next frame.
						timeCount += 1000f;

						if (!bInstaSpinsEnabled) sprite_DummyTimer.QueueDummyAction (timeCount, 10f);
					} else {
						iBonusSubstate = 202;
					}
					break;
				case 205:
					// Shows the award. In insta mode no flag matches here, so sprite_TallyBG keeps
					// its earlier sprite and tempSample stays a blank sample.
					float TransTime = 500f;
					iBonusSubstate = 206;

					PhantomSample tempSample = new PhantomSample ();

					if (bMatchThree_Mini && !bInstaSpinsEnabled) {
						sprite_TallyBG = sprites_AwardBG [3];
						tempSample = _assetMap_Game.sample_mini_jackpot;
					}
					if (bMatchThree_Minor && !bInstaSpinsEnabled) {
						sprite_TallyBG = sprites_AwardBG [2];
						tempSample = _assetMap_Game.sample_minor_jackpot;
					}
					if (bMatchThree_Major && !bInstaSpinsEnabled) {
						sprite_TallyBG = sprites_AwardBG [1];
						tempSample = _assetMap_Game.sample_major_jackpot;
					}
					if (bMatchThree_Grand && !bInstaSpinsEnabled) {
						sprite_TallyBG = sprites_AwardBG [0];
						tempSample = _assetMap_Game.sample_grand_jackpot;
					}
					// Uses string_TallyFinal, chosen in 203 from the strings passed to
					// SetJackpotStrings.
					sprite_TallyWonText.SetText (string_TallyFinal);

					// Example: the award fades in from now + 1500 over 500 ms, and its animation
					// starts at now + 2000.
					timeCount += 1500f;
					sprites_CoinLoops[0].QueueFadeOutSound(timeCount, TransTime, _assetMap_Game.sample_CoinsFeature, false);
					sprite_TallyBG.QueuePlaySound (timeCount, tempSample);
					sprite_TallyBG.QueueFade(timeCount, 0f, 1f, TransTime);
					sprite_TallyWonText.QueueFade(timeCount, 0f, 1f, TransTime);
					sprite_TallyBG.QueueStartAnimation (timeCount + TransTime);
					// GetTotalAnimationDuration queues the winner text, ribbon and transition from
					// this absolute time and returns their length, so the wait below covers them.
					timeCount += GetTotalAnimationDuration (timeCount);
					sprite_DummyTimer.QueueDummyAction(timeCount, 10f);
					break;
				case 206:
					// Tears down the pick visuals and waits 1500 ms before signalling the end.
					iBonusSubstate = 207;
					ResetPickem();
					timeCount += 1500f;
					sprite_DummyTimer.QueueDummyAction(timeCount, 10f);
					break;
				case 207:
					// The owner polls this flag; UpdateBonus stays in 207 from here on.
					bShouldEndBonus = true;
					break;
				}
			}
		}

		/// <summary>
		/// Advances every sprite's queued actions each frame; the three lists are either empty or
		/// hold twelve entries, which the Count checks rely on.
		/// </summary>
		public void Update ()
		{
			int iCountLength = 0;
			sprite_DummyTimer.Update();
			sprite_BlackTint.Update ();
			sprite_RedRebbin.Update ();
			pallete_CoinButtons.Update ();

			for (iCountLength = 0; iCountLength < TOTAL_COINS; iCountLength ++) {
				sprites_CoinLoops [iCountLength].Update ();
				if(list_CoinFlips != null && list_CoinFlips.Count > 0) list_CoinFlips [iCountLength].Update ();
				if(list_CoinGlows != null && list_CoinGlows.Count > 0) list_CoinGlows [iCountLength].Update ();
				if(list_CoinRingGlows != null && list_CoinRingGlows.Count > 0) list_CoinRingGlows [iCountLength].Update ();
			}
			for (iCountLength = 0; iCountLength < sprites_WinnerText.Length; iCountLength++)
				sprites_WinnerText [iCountLength].Update ();

			sprite_TallyBG.Update ();
			sprite_TallyWonText.Update ();
			sprite_FuBabyInfoText.Update ();
		}

		/// <summary>
		/// Draw order sets layering: ring glows come after the black tint so winning coins show
		/// above the dim, and the award background and tally text are drawn last, on top.
		/// </summary>
		public void Draw ()
		{
			for (int iCountLength = 0; iCountLength < TOTAL_COINS; iCountLength ++) {
				sprites_CoinLoops [iCountLength].Draw ();
				if(list_CoinGlows != null && list_CoinGlows.Count > 0) list_CoinGlows [iCountLength].Draw ();
				if(list_CoinFlips != null && list_CoinFlips.Count > 0) list_CoinFlips [iCountLength].Draw ();
			}

			sprite_FuBabyInfoText.Draw ();
			sprite_BlackTint.Draw ();

			if(list_CoinRingGlows != null && list_CoinRingGlows.Count > 0) {
				for (int iCountLength = 0; iCountLength < list_CoinRingGlows.Count; iCountLength ++) {
					list_CoinRingGlows[iCountLength].Draw();
				}
			}

			sprite_RedRebbin.Draw ();

			for (int iCountLength = 0; iCountLength < sprites_WinnerText.Length; iCountLength++)
				sprites_WinnerText [iCountLength].Draw ();

			sprite_TallyBG.Draw ();
			sprite_TallyWonText.Draw ();
		}

		/// <summary>
		/// Must be called before a match is evaluated in 203, or the tally text stays empty.
		/// </summary>
		public void SetJackpotStrings (string stringMini, string stringMinor, string stringMajor, string stringGrand)
		{
			string_MiniJackpot = stringMini;
			string_MinorJackpot = stringMinor;
			string_MajorJackpot = stringMajor;
			string_GrandJackpot = stringGrand;
		}

		/// <summary>
		/// Queues the winner texts at fTime, +1500 and +3000 and the red ribbon at fTime, then the
		/// transition screen 4500 ms later. Returns 1000 + 1500 = 2500 ms plus whatever
		/// HandleToShowTransitionScreen returns.
		/// </summary>
		private float GetTotalAnimationDuration(float fTime)
		{
			float fDuration = 1000f;
			float fHoldDuration = 4500f;
			float fStagger = 1500f;

			for (int iCount = 0; iCount < sprites_WinnerText.Length; iCount++) {
				sprites_WinnerText [iCount].QueueFadeFromCurrent (fTime + (fStagger * iCount), 1f, 1f);
				sprites_WinnerText [iCount].QueueStartAnimation (fTime + (fStagger * iCount));
			}
			fDuration += fStagger;

			sprite_RedRebbin.QueueFadeFromCurrent (fTime, 1f, 10f);
			sprite_RedRebbin.QueueStartAnimation (fTime);

			fTime += fHoldDuration;
			// Reel-set operation is turned back on when this is queued, not when the transition
			// time arrives.
			_slotGame.SetReelSetsOperation (true);
			fDuration += _slotGame.HandleToShowTransitionScreen (fTime, false, true);
			return fDuration;
		}

		/// <summary>
		/// Called once per winning coin, so the info text and tint fades are queued three times at
		/// the same time; the tint dims to 0.75 and the coin's ring glow fades in and starts.
		/// </summary>
		private void SetWinnerFuBaby(int index, float fTime)
		{
			sprite_FuBabyInfoText.QueueFade (fTime, 1f, 0f, 1f);
			list_CoinFlips[index].QueueFade (fTime, 1f, 0f, 0f);
			list_CoinGlows [index].QueueFade (fTime, 1f, 0f, 0f);
			sprite_BlackTint.QueueFade (fTime, 0f, 0.75f, 1f);
			list_CoinRingGlows [index].QueueFade (fTime, 0f, 1f, 0f);
			list_CoinRingGlows [index].QueueStartAnimation (fTime);
		}

		/// <summary>
		/// Returns the pick phase to its starting state: resets the pooled glow sprites, re-enables
		/// buttons, clears picks and counts, and fades the visible sprites out over 500 ms.
		/// </summary>
		private void ResetPickem()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			for (int i = 0; i < TOTAL_COINS; i++) {
				for (int j = 0; j < 4; j++) {
					// Clearing queues first stops any pending fade from bringing a glow back after
					// it is set to zero.
					pSprites_CoinGlow[i][j].ClearActionsQueue();
					pSprites_CoinRingGlow[i][j].ClearActionsQueue();
					pSprites_CoinGlow[i][j].SetFadeLevel(0f);
					pSprites_CoinRingGlow[i][j].SetFadeLevel(0f);
				}
			}

			int iCount = 0;
			for (iCount = 0; iCount < list_CoinButtons.Size(); iCount ++) {
				list_CoinButtons.At (iCount).SetEnabled (true);
			}
			// Once cleared, Update and Draw skip these lists; the glow sprites they pointed to
			// were already reset above.
			list_CoinFlips.Clear ();
			list_CoinGlows.Clear ();
			list_CoinRingGlows.Clear ();
			pallete_CoinButtons.SetActive (false);

			for (iCount = 0; iCount < TOTAL_COINS; iCount++) {
				bHasBeenPicked_Mini [iCount] = false;
				bHasBeenPicked_Minor [iCount] = false;
				bHasBeenPicked_Major [iCount] = false;
				bHasBeenPicked_Grand [iCount] = false;
			}
			bMatchThree_Mini = false;
			bMatchThree_Minor = false;
			bMatchThree_Major = false;
			bMatchThree_Grand = false;

			iBabyCount_Mini = 0;
			iBabyCount_Minor = 0;
			iBabyCount_Major = 0;
			iBabyCount_Grand = 0;

			float fDuration = 500;
			_slotGame.ResetBatBowl ();
			sprite_RedRebbin.QueueFade (fTime, 1f, 0f, fDuration);
			sprite_RedRebbin.QueueStopAnimation (fTime);

			for (iCount = 0; iCount < TOTAL_COINS; iCount++) {
				sprites_CoinLoops[iCount].QueueFade (fTime, 1f, 0f, fDuration);
				sprites_CoinLoops[iCount].QueueStopAnimation (fTime + fDuration);
			}
			for (iCount = 0; iCount < sprites_WinnerText.Length; iCount++) {
				sprites_WinnerText[iCount].QueueFade (fTime, 1f, 0f, fDuration);
				sprites_WinnerText[iCount].QueueStopAnimation (fTime + fDuration);
			}

			for (iCount = 0; iCount < list_CoinFlips.Count; iCount++) {
				list_CoinFlips [iCount].QueueFade (fTime, 1f, 0f, fDuration);
			}

			for (iCount = 0; iCount < list_CoinGlows.Count; iCount++) {
				list_CoinGlows [iCount].QueueFade (fTime, 1f, 0f, fDuration);
				list_CoinGlows [iCount].QueueStopAnimation (fTime + fDuration);
			}

			for (iCount = 0; iCount < list_CoinRingGlows.Count; iCount++) {
				list_CoinRingGlows [iCount].QueueFade (fTime, 1f, 0f, fDuration);
				list_CoinRingGlows [iCount].QueueStopAnimation (fTime + fDuration);
			}

			// Clearing the award sprite's queue first lets this fade-out replace anything still
			// pending, and its animation stops at once.
			sprite_TallyBG.ClearActionsQueue ();
			sprite_TallyBG.QueueFade (fTime, 1f, 0f, fDuration);
			sprite_TallyBG.StopAnimation ();
			sprite_TallyWonText.QueueFade (fTime, 1f, 0f, fDuration);
			sprite_BlackTint.QueueFade (fTime, 0.75f, 0f, fDuration);
		}

		/// <summary>
		/// Creates three invisible sprites per coin at the coin's centre; picks later replace
		/// single entries with the matching reveal or glow sprite.
		/// </summary>
		private void CreatePrizeSprites ()
		{
			int iCount = 0;
			list_CoinFlips.Clear ();
			list_CoinGlows.Clear ();
			list_CoinRingGlows.Clear ();

			for (iCount = 0; iCount < TOTAL_COINS; iCount ++) {
				PhantomSprite tempSprite_CoinFlip = new PhantomSprite ();
				tempSprite_CoinFlip.SetMidPosition (rects_Coins[iCount].Center ());
				tempSprite_CoinFlip.SetFadeLevel (0f);
				list_CoinFlips.Add (tempSprite_CoinFlip);

				PhantomSprite tempSprite_CoinFlip_Glow = new PhantomSprite ();
				tempSprite_CoinFlip_Glow.SetMidPosition (rects_Coins[iCount].Center ());
				tempSprite_CoinFlip_Glow.SetFadeLevel (0f);
				list_CoinGlows.Add (tempSprite_CoinFlip_Glow);

				PhantomSprite tempSprite_CoinFlip_RingGlow = new PhantomSprite ();
				tempSprite_CoinFlip_RingGlow.SetMidPosition (rects_Coins[iCount].Center ());
				tempSprite_CoinFlip_RingGlow.SetFadeLevel (0f);
				list_CoinRingGlows.Add (tempSprite_CoinFlip_RingGlow);
			}
		}

		/// <summary>
		/// Makes one button per coin rect with the coin index as its event ID, which
		/// HandlePickClick uses as an array index; the palette stays inactive until substate 202.
		/// </summary>
		private void CreateButtons ()
		{
			int iCount = 0;

			list_CoinButtons = new PhantomArrayList<HydraPhantomButton> ();
			pallete_CoinButtons = new HydraPhantomButtonPalette();
			for (iCount = 0; iCount < rects_Coins.Length; iCount ++) {
				HydraPhantomButton tempButton;
				tempButton = new HydraPhantomButton (rects_Coins [iCount], rects_Coins [iCount].Center (), null,null,null,null);
				tempButton.buttonEventHandler = new HydraPhantomButton.HandleButtonEvent (this.HandlePickClick);
				tempButton.SetEventID (iCount);
				list_CoinButtons.Add (tempButton);
				pallete_CoinButtons.AddButton (tempButton, false);
			}
			pallete_CoinButtons.SetActive (false);
		}

		/// <summary>
		/// Handles one pick, only in substate 202. The steps run in order: the prize slot must be
		/// set before counting and sprite setup read it, and the count must rise before
		/// GetCoinFlipSprite indexes by it.
		/// </summary>
		private void HandlePickClick (ButtonEvent be)
		{
			if (iBonusSubstate == 202) {
				int iButtonPressed = be.eventID;
				float fTime = PhantomUtil.PhantomGetTimeMS();

				SetupNullBabyPrizeValues();
				iCurrentBabyPickedValue = GetPickedBabyPrizeValue ();
				ReplaceBabyPrizeListAtButton (iButtonPressed, iCurrentBabyPickedValue);

				CountCurrentPick (iButtonPressed);

				SetupCoinFlipAnimationButton(iButtonPressed);
				SetupCoinGlowAnimationOnButton(iButtonPressed);
				SetupCoinRingGlowAnimationOnButton(iButtonPressed);

				// Disabling the button blocks a repeat pick of this coin and marks it as taken for
				// HandleAutomatedPick.
				list_CoinButtons.At (iButtonPressed).SetEnabled (false);

				// With insta-spins on, no reveal or wait is queued, so 203 evaluates on the next
				// frame.
				if (!bInstaSpinsEnabled) {
					list_CoinFlips [iButtonPressed].QueueFade (fTime, 0f, 1f, 10f);
					list_CoinFlips [iButtonPressed].QueueStartAnimation (fTime);
					sprites_CoinLoops [iButtonPressed].ClearActionsQueue ();
					sprites_CoinLoops [iButtonPressed].QueueFade (fTime, 1f, 0f, 1f);

					_assetMap_Game.sample_CoinSelect.Play ();
					fTime += 1000f;

					sprite_DummyTimer.QueueDummyAction (fTime, 10f);
				}

				iBonusSubstate = 203;
			}
		}

		private void SetupCoinFlipAnimationButton(int iButtonOfInterest)
		{
			// Reads this pick's tier from the slot just set by ReplaceBabyPrizeListAtButton.
			int iCurrBabyPrize = (int)(list_BabyPrizeValues[iButtonOfInterest]);

			list_CoinFlips[iButtonOfInterest] = GetCoinFlipSprite(iButtonOfInterest, iCurrBabyPrize);
		}

		/// <summary>
		/// Example: on a second Mini pick iBabyCount_Mini is already 2, so sprites_CFlip_Mini[2]
		/// moves to the coin's centre. A value outside 0 to 3 returns a fresh blank sprite.
		/// </summary>
		private PhantomSprite GetCoinFlipSprite(int iButtonInt, int iPrizeValue)
		{
			PhantomSprite pSprite = new PhantomSprite ();
			switch (iPrizeValue) {
			case 3: 
				pSprite = sprites_CFlip_Mini[iBabyCount_Mini];
				pSprite.SetMidPosition (rects_Coins [ iButtonInt ].Center ());
				break;
			case 2: 
				pSprite = sprites_CFlip_Minor[iBabyCount_Minor];
				pSprite.SetMidPosition (rects_Coins [ iButtonInt ].Center ());
				break;
			case 1: 
				pSprite = sprites_CFlip_Majar[iBabyCount_Major];
				pSprite.SetMidPosition (rects_Coins [ iButtonInt ].Center ());
				break;
			case 0: 
				pSprite = sprites_CFlip_Grand[iBabyCount_Grand];
				pSprite.SetMidPosition (rects_Coins [ iButtonInt ].Center ());
				break;
			default:
				break;
			}

			return pSprite;
		}

		private void SetupCoinGlowAnimationOnButton(int iButtonOfInterest)
		{
			int iCoinValue = (int)(list_BabyPrizeValues[iButtonOfInterest]);

			// Looks up the preallocated glow for this coin and tier and places it in the coin's
			// list slot.
			PhantomSprite pSprite = pSprites_CoinGlow[iButtonOfInterest][iCoinValue];
			pSprite.SetMidPosition (rects_Coins [iButtonOfInterest].Center ());
			list_CoinGlows[iButtonOfInterest] = pSprite;
		}

		private void SetupCoinRingGlowAnimationOnButton(int iButtonOfInterest)
		{
			int iCoinValue = (int)(list_BabyPrizeValues[iButtonOfInterest]);

			PhantomSprite pSprite = pSprites_CoinRingGlow[iButtonOfInterest][iCoinValue];
			pSprite.SetMidPosition (rects_Coins [iButtonOfInterest].Center ());
			list_CoinRingGlows[iButtonOfInterest] = pSprite;	
		}

		/// <summary>
		/// GetNext runs before the cheat check, so the pick list advances one entry even when a
		/// cheat value of 0 or more overrides the scripted tier.
		/// </summary>
		private int GetPickedBabyPrizeValue ()
		{
			PhantomPickemPrize pickemPrize = pickPrizeList_PickScriptForBonus.GetNext();
			if (_slotGame.GetCheatPickemPrize () >= 0)
				return _slotGame.GetCheatPickemPrize ();
			else
				return pickemPrize.iPrizeType;
		}

		/// <summary>
		/// Raises the picked tier's count and flags this coin for that tier; other values change
		/// nothing.
		/// </summary>
		private void CountCurrentPick (int iButtonSelected)
		{
			switch((int)(list_BabyPrizeValues[iButtonSelected]))
			{
			case 3: 
				iBabyCount_Mini++;
				bHasBeenPicked_Mini[iButtonSelected] = true;
				break;
			case 2: 
				iBabyCount_Minor++;
				bHasBeenPicked_Minor[iButtonSelected] = true;
				break;
			case 1: 
				iBabyCount_Major++;
				bHasBeenPicked_Major[iButtonSelected] = true;
				break;
			case 0: 
				iBabyCount_Grand++;
				bHasBeenPicked_Grand[iButtonSelected] = true;
				break;
			default:
				break;
			}
		}

		private void ReplaceBabyPrizeListAtButton(int iButtonToBeReplaced, int iPrizeValueOfButtonReplaced)
		{
			list_BabyPrizeValues[iButtonToBeReplaced] = iPrizeValueOfButtonReplaced;
		}

		/// <summary>
		/// Builds an idle coin animation at each coin's centre, invisible until InitBonus fades it
		/// in.
		/// </summary>
		private void CreateCoinLoops()
		{
			for (int iCount = 0; iCount < TOTAL_COINS; iCount++)
			{
				sprites_CoinLoops [iCount] = CreateAnimatingAECompSprite (_assetMap_Game.aeComp_FuBatCoinIdle.Clone (), 0f);
				sprites_CoinLoops [iCount].SetMidPosition (rects_Coins [iCount].Center ());
			}
		}

		/// <summary>
		/// Called at the start of each pick, so the list never carries tiers from earlier picks.
		/// </summary>
		private void SetupNullBabyPrizeValues()
		{
			list_BabyPrizeValues = new List<int>();

			for (int iCount = 0; iCount < TOTAL_COINS; iCount++)
				list_BabyPrizeValues.Add((int)FS_BONUS_JACKPOT_TYPE.NONE);
		}

		/// <summary>
		/// Picks a random coin and retries until its button is enabled; at most nine of the twelve
		/// buttons are disabled before a match ends picking, so an enabled one always remains.
		/// </summary>
		private void HandleAutomatedPick()
		{
			int randNum = SDRandomSingleton.Instance.IntRange (0, TOTAL_COINS);

			while (!list_CoinButtons.At(randNum).GetEnabled ()) {
				randNum = SDRandomSingleton.Instance.IntRange (0, TOTAL_COINS);
			}
				
			ButtonEvent be = new ButtonEvent ();
			be.eventID = randNum;
			HandlePickClick (be);
		}
	}
}
