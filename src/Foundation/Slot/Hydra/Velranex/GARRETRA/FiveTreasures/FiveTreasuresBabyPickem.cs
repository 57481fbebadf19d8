/*
 * Runs a twelve-coin pick bonus: each pick takes the next prize type from a math-model pick list,
 * reveals it on the clicked coin with flip, glow and particle sprites, and counts picks per tier
 * (mini, minor, major, grand) until one tier reaches three. The caller starts a round with
 * InitBonus and then, each frame, calls UpdateBonus, Update and Draw. UpdateBonus moves
 * iBonusSubstate through 0 (intro wait), 1 (awaiting a pick), 2 (reveal), 4 (jackpot highlight)
 * and 5 (tally), and waits between steps on actions queued on pSprite_DummyTimer. Clicks arrive
 * through HandlePickClick, which acts only in substate 1. In insta mode no waits are queued and
 * the bonus clicks a random active coin itself. When the round ends, bShouldEndBonus is set and
 * ResetPickem clears the per-round counters and flags.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.FiveTreasures
{
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class FiveTreasuresBabyPickem
    {
        /// <summary>
        /// Asset map that supplies coordinates, compositions, particle systems, fonts and sound
        /// samples for every sprite built here.
        /// </summary>
        protected FiveTreasuresAssetMap assetMap_FiveTreasures;

        /// <summary>
        /// Math model that InitBonus asks for the coin prize pick list.
        /// </summary>
        private FiveTreasuresMathModel pMathModelFiveTreasures;

        /// <summary>
        /// Number of coins. It sizes every per-coin array and bounds every per-coin loop, so it
        /// must agree with the twelve coordinate entries read from index 11 onward and with the
        /// twelve entries written by SetupNullBabyPrizeValues.
        /// </summary>
        protected const int TOTAL_COINS = 12;

        /// <summary>
        /// Last reveal sprite built by SetupCoinFlipAnimationOnButton; the same object is also
        /// stored at the picked index of pList_CoinFlips.
        /// </summary>
        private PhantomSprite pSprite_CFlip;

        private PhantomSprite pSprite_CoinGlow;

        private PhantomSprite pSprite_CoinRingGlow;

        /// <summary>
        /// Palette holding the coin buttons. It stays inactive until UpdateBonus finds substate 1
        /// with the timer finished, so clicks during the intro are not delivered.
        /// </summary>
        protected HydraPhantomButtonPalette pPallete_CoinButtons;

        /// <summary>
        /// Coin buttons in coin order; each button's event ID equals its index, which
        /// HandlePickClick uses as the coin index.
        /// </summary>
        protected PhantomArrayList<HydraPhantomButton> pList_CoinButtons;

        /// <summary>
        /// Per-coin reveal sprites. CreatePrizeSprites fills them with invisible placeholders, and
        /// a pick replaces the entry at the picked index.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_CoinFlips;

        protected PhantomArrayList<PhantomSprite> pList_CoinGlows;

        protected PhantomArrayList<PhantomSprite> pList_CoinRingGlows;

        /// <summary>
        /// Prize type per coin for the current pick; -1 marks coins with no revealed prize.
        /// </summary>
        protected PhantomArrayList<int> pList_BabyPrizeValues;

        /// <summary>
        /// Particle sprites rebuilt on every pick and embedded as layers inside the new reveal
        /// composition, so HandlePickClick must start them only after
        /// SetupCoinFlipAnimationOnButton has replaced them.
        /// </summary>
        private PhantomSprite pSprite_ParticleRevealTrail;

        private PhantomSprite pSprite_ParticleReveal;

        /// <summary>
        /// Pick script fetched in InitBonus; each pick consumes one entry through GetNext.
        /// </summary>
        private PhantomPickemPrizeList pPickPrizeList_PickScriptForBonus;

        /// <summary>
        /// Point used as the position of the infotext, the tint overlay and the jackpot award
        /// sprite.
        /// </summary>
        private PhantomPoint pPoint_Mid = new PhantomPoint(0.5f, 0.5f);

        /// <summary>
        /// Sprite that is never drawn and serves only as a timer: dummy actions are queued on it,
        /// and ActionsComplete gates each substate change in UpdateBonus.
        /// </summary>
        protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();

        private PhantomSprite pSprite_TallyBG = new PhantomSprite();

        protected PhantomSprite pSprite_TallyWonText = new PhantomSprite();

        private PhantomSprite pSprite_FUBabyInfotext = new PhantomSprite();

        private PhantomSprite pSprite_JackpotAwardBlack_Tint = new PhantomSprite();

        /// <summary>
        /// Set in substate 5 once the tally wait has finished; it is not cleared here.
        /// </summary>
        public bool bShouldEndBonus;

        /// <summary>
        /// Bonus phase: -1 before InitBonus, then 0 intro, 1 awaiting pick, 2 reveal, 4 jackpot
        /// highlight and 5 tally.
        /// </summary>
        public int iBonusSubstate = -1;

        /// <summary>
        /// Winning tier, 0 mini to 3 grand, set when a tier reaches three picks; it stays -1 until
        /// then.
        /// </summary>
        public int iBabyWon = -1;

        protected int iCurrentButtonPicked = -1;

        /// <summary>
        /// When zero or more, it replaces the drawn prize type on every pick; InitBonus sets it
        /// from its first argument.
        /// </summary>
        protected int iCheatPickemPrize = -1;

        protected int iCurrentBabyPickedValue;

        /// <summary>
        /// Set in substate 2 for the tier that reached three; substate 4 uses these flags to pick
        /// the award composition and sound.
        /// </summary>
        protected bool bMatchThree_Mini;

        protected bool bMatchThree_Minor;

        protected bool bMatchThree_Major;

        protected bool bMatchThree_Grand;

        /// <summary>
        /// Display strings from SetJackpotStrings; the winning one is copied into
        /// pString_TallyFinal and shown as the tally text.
        /// </summary>
        protected string pString_MiniJackpot;

        protected string pString_MinorJackpot;

        protected string pString_MajorJackpot;

        protected string pString_GrandJackpot;

        protected string pString_TallyFinal;

        /// <summary>
        /// Picks revealed per tier this round. A count of two lights that tier's glows, and a count
        /// of three ends picking.
        /// </summary>
        protected int iBabyCount_Mini;

        protected int iBabyCount_Minor;

        protected int iBabyCount_Major;

        protected int iBabyCount_Grand;

        /// <summary>
        /// Per-tier flags marking which coins revealed that tier, so the highlight loops can find
        /// the matching coins.
        /// </summary>
        protected bool[] bHasBeenPicked_Mini = new bool[FiveTreasuresBabyPickem.TOTAL_COINS];

        protected bool[] bHasBeenPicked_Minor = new bool[FiveTreasuresBabyPickem.TOTAL_COINS];

        protected bool[] bHasBeenPicked_Major = new bool[FiveTreasuresBabyPickem.TOTAL_COINS];

        protected bool[] bHasBeenPicked_Grand = new bool[FiveTreasuresBabyPickem.TOTAL_COINS];

        /// <summary>
        /// Coin hit areas and sprite centres, taken from coordinate entries 11 to 22.
        /// </summary>
        protected PhantomRect[] pRect_Coins = new PhantomRect[FiveTreasuresBabyPickem.TOTAL_COINS];

        /// <summary>
        /// Idle loop sprite for each coin, visible until that coin is picked.
        /// </summary>
        protected PhantomSprite[] pSprite_CoinLoops = new PhantomSprite[FiveTreasuresBabyPickem.TOTAL_COINS];

        /// <summary>
        /// Insta mode: no timer waits are queued, no select sound plays, and UpdateBonus picks a
        /// coin automatically.
        /// </summary>
        private bool bInstaSpinsEnabled;

        /// <summary>
        /// Builds the fixed sprites and the per-coin rects and buttons. InitBonus later rebuilds
        /// the buttons and idle loops for each round.
        /// </summary>
        public FiveTreasuresBabyPickem(FiveTreasuresAssetMap assetMap, FiveTreasuresMathModel mathModelFT, bool bInstaSpinning)
        {
            this.assetMap_FiveTreasures = assetMap;
            this.pMathModelFiveTreasures = mathModelFT;
            this.bInstaSpinsEnabled = bInstaSpinning;
            this.pList_CoinFlips = new PhantomArrayList<PhantomSprite>();
            this.pList_CoinGlows = new PhantomArrayList<PhantomSprite>();
            this.pList_CoinRingGlows = new PhantomArrayList<PhantomSprite>();
            // The tally background starts invisible; substate 4 replaces it with the award
            // composition for the winning tier.
            this.pSprite_TallyBG.SetFadeLevel(0f);
            this.pSprite_TallyWonText.CreateFromText(string.Empty, this.assetMap_FiveTreasures.pFont_TallyAward);
            // Tally text is centred on coordinate entry 23 and limited to that rect's width.
            this.pSprite_TallyWonText.SetMidPosition(this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetMidPoint(23));
            this.pSprite_TallyWonText.SetDrawWithinWidth(this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(23).w);
            this.pSprite_TallyWonText.SetFadeLevel(0f);
            this.pSprite_FUBabyInfotext = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_FUBat_Infotext, this.pPoint_Mid, 0f);
            // Dark overlay, scaled up 200 times from the mid point and hidden at first. Substate 2
            // fades it to half strength when a tier reaches three.
            this.pSprite_JackpotAwardBlack_Tint = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_FiveTreasures.pTextures_JackpotAwardBlack_Tint, this.pPoint_Mid, 1f);
            this.pSprite_JackpotAwardBlack_Tint.SetScale(200f);
            this.pSprite_JackpotAwardBlack_Tint.SetFadeLevel(0f);
            for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
            {
                this.bHasBeenPicked_Mini[i] = false;
                this.bHasBeenPicked_Minor[i] = false;
                this.bHasBeenPicked_Major[i] = false;
                this.bHasBeenPicked_Grand[i] = false;
            }
            for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
            {
                // Coin i uses coordinate entry 11 + i, so coin 0 reads entry 11 and coin 11 reads
                // entry 22.
                this.pRect_Coins[i] = this.assetMap_FiveTreasures.pCoordLoader_FiveTreasures.GetRect(11 + i);
            }
            // Buttons are built before the idle loops, and both read pRect_Coins, which the loop
            // above must fill first.
            this.GenerateDummyButtons();
            this.GenerateCoinButtons();
        }

        /// <summary>
        /// Replaces the button list and palette with one button per coin rect, all routed to
        /// HandlePickClick. In normal mode it also queues the intro wait that holds substate 0.
        /// </summary>
        protected void GenerateDummyButtons()
        {
            this.pList_CoinButtons = new PhantomArrayList<HydraPhantomButton>();
            this.pPallete_CoinButtons = new HydraPhantomButtonPalette();
            for (int i = 0; i < this.pRect_Coins.Length; i++)
            {
                // The button gets only a rect and a centre point with no artwork, so the visible
                // coin comes from the idle loop sprites.
                HydraPhantomButton hydraPhantomButton = new HydraPhantomButton(this.pRect_Coins[i], this.pRect_Coins[i].Center(), null, null, null, null);
                hydraPhantomButton.buttonEventHandler = new HydraPhantomButton.HandleButtonEvent(this.HandlePickClick);
                // The event ID is the coin index, and HandlePickClick uses it to index every
                // per-coin list and array.
                hydraPhantomButton.SetEventID(i);
                this.pList_CoinButtons.Add(hydraPhantomButton);
                this.pPallete_CoinButtons.AddButton(hydraPhantomButton, false);
            }
            // Inactive until UpdateBonus reaches substate 1 with the timer finished.
            this.pPallete_CoinButtons.SetActive(false);
            if (!this.bInstaSpinsEnabled)
            {
                // The wait lasts the intro length plus 100 ms. For example, a 3000 ms intro holds
                // substate 0 for 3100 ms, 50 ms after InitBonus fades the coins in at 3050 ms.
                this.pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), this.assetMap_FiveTreasures.aeComp_FuBatIntro.GetAnimationDuration(-1, -1, -1f) + 100f);
            }
        }

        /// <summary>
        /// Creates one idle-loop sprite per coin at the rect centre, each from its own Clone() of
        /// the idle composition; InitBonus fades them in and starts them after the intro.
        /// </summary>
        protected void GenerateCoinButtons()
        {
            for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
            {
                this.pSprite_CoinLoops[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_FuBatCoinIdle.Clone(), this.pRect_Coins[i].Center(), 0f);
                this.pSprite_CoinLoops[i].SetScale(1f);
            }
        }

        /// <summary>
        /// Stores the four jackpot display strings. This must run before a tier reaches three,
        /// because substate 2 copies the stored string into pString_TallyFinal at that moment.
        /// </summary>
        public void SetJackpotStrings(string stringMini, string stringMinor, string stringMajor, string stringGrand)
        {
            this.pString_MiniJackpot = stringMini;
            this.pString_MinorJackpot = stringMinor;
            this.pString_MajorJackpot = stringMajor;
            this.pString_GrandJackpot = stringGrand;
        }

        /// <summary>
        /// Handles one coin pick, only in substate 1; clicks in any other phase are ignored. It
        /// records the prize type for the coin, updates the tier counts, builds the reveal, glow
        /// and ring-glow sprites for it, disables the button and moves to substate 2.
        /// </summary>
        protected void HandlePickClick(ButtonEvent be)
        {
            if (this.iBonusSubstate == 1)
            {
                int eventID = be.eventID;
                this.iCurrentButtonPicked = eventID;
                float fTimeNow = PhantomUtil.PhantomGetTimeMS();
                // Resets every coin's prize value to -1, so after the next two lines the list
                // holds only the current pick's value at its index.
                this.SetupNullBabyPrizeValues();
                // Consumes one pick-script entry, or the override value when set.
                this.iCurrentBabyPickedValue = this.GetPickedBabyPrizeValue();
                this.ReplaceBabyPrizeListAtButton(eventID, this.iCurrentBabyPickedValue);
                // Counting must follow ReplaceBabyPrizeListAtButton, since it reads the prize type
                // back from the list at this index.
                this.CountCurrentPick(eventID);
                this.SetupCoinGlowAnimationOnButton(eventID);
                // The flip setup replaces pSprite_ParticleRevealTrail and pSprite_ParticleReveal,
                // so the QueueStartAnimation calls below act on the particles of this pick.
                this.SetupCoinFlipAnimationOnButton(eventID);
                this.SetupCoinRingGlowAnimationOnButton(eventID);
                // Disabling the picked button keeps the same coin from being counted twice.
                this.pList_CoinButtons.At(eventID).SetEnabled(false);
                this.pSprite_ParticleRevealTrail.QueueStartAnimation(fTimeNow);
                this.pSprite_ParticleReveal.QueueStartAnimation(fTimeNow);
                // The idle loop of the picked coin is hidden and stopped, and the reveal sprite
                // fades in on the same coin.
                this.pSprite_CoinLoops[eventID].QueueFade(fTimeNow, 1f, 0f, 0f);
                this.pSprite_CoinLoops[eventID].StopAnimation();
                this.pList_CoinFlips.At(eventID).QueueFade(fTimeNow, 0f, 1f, 0f);
                this.pList_CoinFlips.At(eventID).QueueStartAnimation(fTimeNow);
                if (!this.bInstaSpinsEnabled)
                {
                    this.assetMap_FiveTreasures.pSample_CoinSelect.Play();
                    float animationDuration = this.pList_CoinFlips.At(eventID).GetAEComp().GetAnimationDuration(-1, -1, -1f);
                    // In normal mode, substate 2 waits for the full flip animation before
                    // evaluating matches; insta mode queues nothing, so the next UpdateBonus
                    // evaluates at once.
                    this.pSprite_DummyTimer.QueueDummyAction(fTimeNow, animationDuration);
                }
                this.iBonusSubstate = 2;
            }
        }

        /// <summary>
        /// Rebuilds pList_BabyPrizeValues as TOTAL_COINS entries of -1. It runs on every pick, so
        /// earlier picks are tracked only through the tier counts and bHasBeenPicked arrays.
        /// </summary>
        protected void SetupNullBabyPrizeValues()
        {
            this.pList_BabyPrizeValues = new PhantomArrayList<int>();
            int[] iNullPrizes = new int[]
            {
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1,
                -1
            };
            for (int i = 0; i < iNullPrizes.Length; i++)
            {
                this.pList_BabyPrizeValues.Add(iNullPrizes[i]);
            }
        }

        protected void ReplaceBabyPrizeListAtButton(int iButtonToBeReplaced, int iPrizeValueOfButtonReplaced)
        {
            this.pList_BabyPrizeValues.ReplaceAt(iButtonToBeReplaced, iPrizeValueOfButtonReplaced);
        }

        /// <summary>
        /// Always calls GetNext, even when the override is set, so the pick script advances one
        /// entry per pick either way. The override wins when it is zero or more; otherwise the
        /// entry's prize type is returned.
        /// </summary>
        protected int GetPickedBabyPrizeValue()
        {
            PhantomPickemPrize next = this.pPickPrizeList_PickScriptForBonus.GetNext();
            if (this.iCheatPickemPrize >= 0)
            {
                return this.iCheatPickemPrize;
            }
            return next.iPrizeType;
        }

        /// <summary>
        /// Maps the coin's prize type to a tier: 0 mini, 1 minor, 2 major, and any other value
        /// grand. For example, prize 2 on button 5 increments iBabyCount_Major and sets
        /// bHasBeenPicked_Major[5].
        /// </summary>
        protected void CountCurrentPick(int iButtonSelected)
        {
            if (this.pList_BabyPrizeValues.At(iButtonSelected) == 0)
            {
                this.iBabyCount_Mini++;
                this.bHasBeenPicked_Mini[iButtonSelected] = true;
                return;
            }
            if (this.pList_BabyPrizeValues.At(iButtonSelected) == 1)
            {
                this.iBabyCount_Minor++;
                this.bHasBeenPicked_Minor[iButtonSelected] = true;
                return;
            }
            if (this.pList_BabyPrizeValues.At(iButtonSelected) == 2)
            {
                this.iBabyCount_Major++;
                this.bHasBeenPicked_Major[iButtonSelected] = true;
                return;
            }
            this.iBabyCount_Grand++;
            this.bHasBeenPicked_Grand[iButtonSelected] = true;
        }

        /// <summary>
        /// Builds the reveal composition for the picked coin's prize type, with fresh reveal and
        /// trail particle systems embedded as layers, and stores it at that coin's index in
        /// pList_CoinFlips. The prize type must be 0 to 3, because it indexes the four-entry layer
        /// tables and the asset arrays.
        /// </summary>
        protected void SetupCoinFlipAnimationOnButton(int iButtonOfInterest)
        {
            int iPrizeType = this.pList_BabyPrizeValues.At(iButtonOfInterest);
            this.pSprite_ParticleRevealTrail = new PhantomSprite();
            this.pSprite_ParticleReveal = new PhantomSprite();
            // The layer to replace with the particle sprite, looked up by prize type.
            int[] iRevealLayers = new int[]
            {
                7,
                7,
                7,
                7
            };
            int[] iRevealTrailLayers = new int[]
            {
                8,
                8,
                8,
                8
            };
            this.pSprite_CFlip = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_FuBatFuBabyReveal[iPrizeType].Clone(), this.pRect_Coins[iButtonOfInterest].Center(), 0f);
            this.pSprite_ParticleRevealTrail.CreateFromParticleSystem(this.assetMap_FiveTreasures.pParticle_FuBabyRevealTrail[iPrizeType].Clone(), false);
            this.pSprite_ParticleReveal.CreateFromParticleSystem(this.assetMap_FiveTreasures.pParticle_FuBabyReveal[iPrizeType].Clone(), false);
            // The particle sprites are inserted into the composition, so they animate and draw as
            // part of the reveal sprite.
            this.pSprite_CFlip.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(iRevealTrailLayers[iPrizeType], this.pSprite_ParticleRevealTrail, false);
            this.pSprite_CFlip.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(iRevealLayers[iPrizeType], this.pSprite_ParticleReveal, false);
            this.pList_CoinFlips.ReplaceAt(iButtonOfInterest, this.pSprite_CFlip);
        }

        /// <summary>
        /// Builds the tier glow for the picked coin from ae_CoinGlows, indexed by prize type, and
        /// stores it at the coin's index. It starts hidden; substate 2 shows it when the tier count
        /// reaches two.
        /// </summary>
        protected void SetupCoinGlowAnimationOnButton(int iButtonOfInterest)
        {
            int index = this.pList_BabyPrizeValues.At(iButtonOfInterest);
            this.pSprite_CoinGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.ae_CoinGlows[index].Clone(), this.pRect_Coins[iButtonOfInterest].Center(), 0f);
            this.pList_CoinGlows.ReplaceAt(iButtonOfInterest, this.pSprite_CoinGlow);
        }

        /// <summary>
        /// Builds the tier ring glow for the picked coin, indexed by prize type. It starts hidden
        /// and is shown in substate 2 only when the tier reaches three.
        /// </summary>
        protected void SetupCoinRingGlowAnimationOnButton(int iButtonOfInterest)
        {
            int index = this.pList_BabyPrizeValues.At(iButtonOfInterest);
            this.pSprite_CoinRingGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.ae_CoinRingGlows[index].Clone(), this.pRect_Coins[iButtonOfInterest].Center(), 0f);
            this.pList_CoinRingGlows.ReplaceAt(iButtonOfInterest, this.pSprite_CoinRingGlow);
        }

        /// <summary>
        /// Starts a round: fetches a new pick script, stores the prize override, enters substate 0,
        /// adds placeholder prize sprites, and rebuilds the buttons and idle loops. It then
        /// schedules the coins and infotext to appear once the intro has played.
        /// </summary>
        public void InitBonus(int iCheatIdx, float fPotBurstOffset)
        {
            float fTimeNow = PhantomUtil.PhantomGetTimeMS();
            // Coins appear 50 ms after the intro ends, while the button wait queued in
            // GenerateDummyButtons is 100 ms past the intro, so coins are visible before picks are
            // accepted.
            float fIntroDuration = this.assetMap_FiveTreasures.aeComp_FuBatIntro.GetAnimationDuration(-1, -1, -1f) + 50f;
            this.pPickPrizeList_PickScriptForBonus = this.pMathModelFiveTreasures.GetCoinPrizeList(null);
            this.iCheatPickemPrize = iCheatIdx;
            this.iBonusSubstate = 0;
            // Placeholders must exist before any pick, because the setup methods call ReplaceAt on
            // these lists at the picked index.
            this.CreatePrizeSprites();
            this.GenerateDummyButtons();
            this.GenerateCoinButtons();
            for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
            {
                this.pSprite_CoinLoops[i].QueueFade(fTimeNow + fIntroDuration, 0f, 1f, 0f);
                this.pSprite_CoinLoops[i].QueueStartAnimation(fTimeNow + fIntroDuration);
            }
            // The coins-feature sample is queued once, on coin 0's loop, at the same moment the
            // coins fade in; substate 4 fades it out.
            this.pSprite_CoinLoops[0].QueuePlaySound(fTimeNow + fIntroDuration, this.assetMap_FiveTreasures.pSample_CoinsFeature, true);
            this.pSprite_FUBabyInfotext.QueueFade(fTimeNow + fIntroDuration, 0f, 1f, 20f);
            this.pSprite_FUBabyInfotext.StartAnimation();
        }

        /// <summary>
        /// Appends one invisible, centred placeholder per coin to each of the flip, glow and
        /// ring-glow lists, so every coin index has an entry that ReplaceAt can overwrite.
        /// </summary>
        protected void CreatePrizeSprites()
        {
            for (int i = 0; i < this.pRect_Coins.Length; i++)
            {
                PhantomSprite pSprite_Flip = new PhantomSprite();
                pSprite_Flip.SetMidPosition(this.pRect_Coins[i].Center());
                pSprite_Flip.SetFadeLevel(0f);
                this.pList_CoinFlips.Add(pSprite_Flip);
                PhantomSprite pSprite_Glow = new PhantomSprite();
                pSprite_Glow.SetMidPosition(this.pRect_Coins[i].Center());
                pSprite_Glow.SetFadeLevel(0f);
                this.pList_CoinGlows.Add(pSprite_Glow);
                PhantomSprite pSprite_RingGlow = new PhantomSprite();
                pSprite_RingGlow.SetMidPosition(this.pRect_Coins[i].Center());
                pSprite_RingGlow.SetFadeLevel(0f);
                this.pList_CoinRingGlows.Add(pSprite_RingGlow);
            }
        }

        /// <summary>
        /// Insta-mode auto pick: collects the indices of palette children that report active, then
        /// sends a synthetic click for one chosen by SDRandomSingleton. With no active child the
        /// list is empty and the indexing throws.
        /// </summary>
        private void InstaClickARandomActiveButton()
        {
            int iChild = 0;
            List<int> activeButtons = new List<int>();
            for (iChild = 0; iChild < this.pPallete_CoinButtons.GetNumberOfChildren(); iChild++)
            {
                if (this.pPallete_CoinButtons.GetChildActive(iChild))
                {
                    activeButtons.Add(iChild);
                }
            }
            ButtonEvent buttonEvent = new ButtonEvent();
            buttonEvent.eventID = activeButtons[SDRandomSingleton.Instance.IntRange(0, activeButtons.Count)];
            this.HandlePickClick(buttonEvent);
        }

        /// <summary>
        /// Advances the bonus one step per call; each branch waits for pSprite_DummyTimer to report
        /// its queued actions complete. Substate 2 decides whether a tier has reached two (glow) or
        /// three (jackpot) and either returns to picking or moves to the jackpot and tally phases.
        /// </summary>
        public void UpdateBonus()
        {
            if (this.iBonusSubstate == 0 && this.pSprite_DummyTimer.ActionsComplete())
            {
                // The intro wait is over; the next call enables the palette.
                this.iBonusSubstate = 1;
                return;
            }
            if (this.iBonusSubstate == 1 && this.pSprite_DummyTimer.ActionsComplete())
            {
                // Reactivated on every call in substate 1, which is harmless once it is already
                // active.
                this.pPallete_CoinButtons.SetActive(true);
                if (this.bInstaSpinsEnabled)
                {
                    this.InstaClickARandomActiveButton();
                    return;
                }
            }
            else if (this.iBonusSubstate == 2 && this.pSprite_DummyTimer.ActionsComplete())
            {
                float fTimeNow = PhantomUtil.PhantomGetTimeMS();
                // A tier at two picks swaps its picked coins' reveal sprites for the tier glow;
                // this is repeated after each later pick of another tier while that count stays at
                // two.
                if (this.iBabyCount_Mini == 2)
                {
                    for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
                    {
                        if (this.bHasBeenPicked_Mini[i])
                        {
                            this.pList_CoinFlips.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pList_CoinGlows.At(i).QueueFade(fTimeNow, 0f, 1f, 0f);
                            this.pList_CoinGlows.At(i).QueueStartAnimation(fTimeNow);
                        }
                    }
                }
                if (this.iBabyCount_Minor == 2)
                {
                    for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
                    {
                        if (this.bHasBeenPicked_Minor[i])
                        {
                            this.pList_CoinFlips.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pList_CoinGlows.At(i).QueueFade(fTimeNow, 0f, 1f, 0f);
                            this.pList_CoinGlows.At(i).QueueStartAnimation(fTimeNow);
                        }
                    }
                }
                if (this.iBabyCount_Major == 2)
                {
                    for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
                    {
                        if (this.bHasBeenPicked_Major[i])
                        {
                            this.pList_CoinFlips.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pList_CoinGlows.At(i).QueueFade(fTimeNow, 0f, 1f, 0f);
                            this.pList_CoinGlows.At(i).QueueStartAnimation(fTimeNow);
                        }
                    }
                }
                if (this.iBabyCount_Grand == 2)
                {
                    for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
                    {
                        if (this.bHasBeenPicked_Grand[i])
                        {
                            this.pList_CoinFlips.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pList_CoinGlows.At(i).QueueFade(fTimeNow, 0f, 1f, 0f);
                            this.pList_CoinGlows.At(i).QueueStartAnimation(fTimeNow);
                        }
                    }
                }
                // A tier at three hides both the reveal and glow on its coins, starts the ring
                // glows, and fades the dark overlay to half strength over 1000 ms; the overlay
                // fade is queued once per matching coin.
                if (this.iBabyCount_Mini == 3)
                {
                    for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
                    {
                        if (this.bHasBeenPicked_Mini[i])
                        {
                            this.pList_CoinFlips.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pList_CoinGlows.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pSprite_JackpotAwardBlack_Tint.QueueFade(fTimeNow, 0f, 0.5f, 1000f);
                            this.pList_CoinRingGlows.At(i).QueueFade(fTimeNow, 0f, 1f, 0f);
                            this.pList_CoinRingGlows.At(i).QueueStartAnimation(fTimeNow);
                        }
                    }
                }
                if (this.iBabyCount_Minor == 3)
                {
                    for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
                    {
                        if (this.bHasBeenPicked_Minor[i])
                        {
                            this.pList_CoinFlips.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pList_CoinGlows.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pSprite_JackpotAwardBlack_Tint.QueueFade(fTimeNow, 0f, 0.5f, 1000f);
                            this.pList_CoinRingGlows.At(i).QueueFade(fTimeNow, 0f, 1f, 0f);
                            this.pList_CoinRingGlows.At(i).QueueStartAnimation(fTimeNow);
                        }
                    }
                }
                if (this.iBabyCount_Major == 3)
                {
                    for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
                    {
                        if (this.bHasBeenPicked_Major[i])
                        {
                            this.pList_CoinFlips.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pList_CoinGlows.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pSprite_JackpotAwardBlack_Tint.QueueFade(fTimeNow, 0f, 0.5f, 1000f);
                            this.pList_CoinRingGlows.At(i).QueueFade(fTimeNow, 0f, 1f, 0f);
                            this.pList_CoinRingGlows.At(i).QueueStartAnimation(fTimeNow);
                        }
                    }
                }
                if (this.iBabyCount_Grand == 3)
                {
                    for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
                    {
                        if (this.bHasBeenPicked_Grand[i])
                        {
                            this.pList_CoinFlips.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pList_CoinGlows.At(i).QueueFade(fTimeNow, 1f, 0f, 0f);
                            this.pSprite_JackpotAwardBlack_Tint.QueueFade(fTimeNow, 0f, 0.5f, 1000f);
                            this.pList_CoinRingGlows.At(i).QueueFade(fTimeNow, 0f, 1f, 0f);
                            this.pList_CoinRingGlows.At(i).QueueStartAnimation(fTimeNow);
                        }
                    }
                }
                // On a three-match, glow animations stop on every picked coin of every tier, not
                // just the winning one.
                if (this.iBabyCount_Mini == 3 || this.iBabyCount_Minor == 3 || this.iBabyCount_Major == 3 || this.iBabyCount_Grand == 3)
                {
                    for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
                    {
                        if (this.bHasBeenPicked_Mini[i])
                        {
                            this.pList_CoinGlows.At(i).QueueStopAnimation(fTimeNow);
                        }
                        if (this.bHasBeenPicked_Minor[i])
                        {
                            this.pList_CoinGlows.At(i).QueueStopAnimation(fTimeNow);
                        }
                        if (this.bHasBeenPicked_Major[i])
                        {
                            this.pList_CoinGlows.At(i).QueueStopAnimation(fTimeNow);
                        }
                        if (this.bHasBeenPicked_Grand[i])
                        {
                            this.pList_CoinGlows.At(i).QueueStopAnimation(fTimeNow);
                        }
                    }
                }
                // Three or more in any tier ends picking. Tiers are checked mini to grand, so if
                // several qualify, the later one sets iBabyWon and the tally string.
                if (this.iBabyCount_Mini >= 3 || this.iBabyCount_Minor >= 3 || this.iBabyCount_Major >= 3 || this.iBabyCount_Grand >= 3)
                {
                    this.iBonusSubstate = 4;
                    this.assetMap_FiveTreasures.pSample_JackpotHit.Play();
                    if (this.iBabyCount_Mini >= 3)
                    {
                        this.bMatchThree_Mini = true;
                        this.iBabyWon = 0;
                        this.pString_TallyFinal = this.pString_MiniJackpot;
                    }
                    if (this.iBabyCount_Minor >= 3)
                    {
                        this.bMatchThree_Minor = true;
                        this.iBabyWon = 1;
                        this.pString_TallyFinal = this.pString_MinorJackpot;
                    }
                    if (this.iBabyCount_Major >= 3)
                    {
                        this.bMatchThree_Major = true;
                        this.iBabyWon = 2;
                        this.pString_TallyFinal = this.pString_MajorJackpot;
                    }
                    if (this.iBabyCount_Grand >= 3)
                    {
                        this.bMatchThree_Grand = true;
                        this.iBabyWon = 3;
                        this.pString_TallyFinal = this.pString_GrandJackpot;
                    }
                    // Normal mode waits about 2010 ms (a 10 ms action starting 2000 ms from now)
                    // before substate 4; insta mode moves on at the next call.
                    fTimeNow += 2000f;
                    if (!this.bInstaSpinsEnabled)
                    {
                        this.pSprite_DummyTimer.QueueDummyAction(fTimeNow, 10f);
                        return;
                    }
                }
                else
                {
                    // No tier has reached three, so picking resumes; the palette is already
                    // active.
                    this.iBonusSubstate = 1;
                    return;
                }
            }
            else if (this.iBonusSubstate == 4 && this.pSprite_DummyTimer.ActionsComplete())
            {
                // Tally visuals are scheduled 800 ms from now.
                float fTallyTime = PhantomUtil.PhantomGetTimeMS() + 800f;
                // Placeholder sample, replaced by the winning tier's sample below.
                PhantomSample pSample_Jackpot = new PhantomSample();
                if (this.bMatchThree_Mini)
                {
                    // Award composition and sound are chosen by the match flag; a later tier's
                    // flag would override an earlier one.
                    this.pSprite_TallyBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_FuBatJackpotAward[0].Clone(), this.pPoint_Mid, 0f);
                    pSample_Jackpot = this.assetMap_FiveTreasures.pSample_mini_jackpot;
                }
                if (this.bMatchThree_Minor)
                {
                    this.pSprite_TallyBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_FuBatJackpotAward[1].Clone(), this.pPoint_Mid, 0f);
                    pSample_Jackpot = this.assetMap_FiveTreasures.pSample_minor_jackpot;
                }
                if (this.bMatchThree_Major)
                {
                    this.pSprite_TallyBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_FuBatJackpotAward[2].Clone(), this.pPoint_Mid, 0f);
                    pSample_Jackpot = this.assetMap_FiveTreasures.pSample_major_jackpot;
                }
                if (this.bMatchThree_Grand)
                {
                    this.pSprite_TallyBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_FiveTreasures.aeComp_FuBatJackpotAward[3].Clone(), this.pPoint_Mid, 0f);
                    pSample_Jackpot = this.assetMap_FiveTreasures.pSample_grand_jackpot;
                }
                // Shows the jackpot string stored when the tier reached three.
                this.pSprite_TallyWonText.SetText(this.pString_TallyFinal);
                // Fades out the looping coins-feature sample started in InitBonus.
                this.assetMap_FiveTreasures.pSample_CoinsFeature.SetFadeOut(500f);
                if (pSample_Jackpot != null)
                {
                    pSample_Jackpot.Play();
                }
                // Ring glows on every picked coin stop when the tally appears.
                if (this.iBabyCount_Mini == 3 || this.iBabyCount_Minor == 3 || this.iBabyCount_Major == 3 || this.iBabyCount_Grand == 3)
                {
                    for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
                    {
                        if (this.bHasBeenPicked_Mini[i])
                        {
                            this.pList_CoinRingGlows.At(i).QueueStopAnimation(fTallyTime);
                        }
                        if (this.bHasBeenPicked_Minor[i])
                        {
                            this.pList_CoinRingGlows.At(i).QueueStopAnimation(fTallyTime);
                        }
                        if (this.bHasBeenPicked_Major[i])
                        {
                            this.pList_CoinRingGlows.At(i).QueueStopAnimation(fTallyTime);
                        }
                        if (this.bHasBeenPicked_Grand[i])
                        {
                            this.pList_CoinRingGlows.At(i).QueueStopAnimation(fTallyTime);
                        }
                    }
                }
                this.pSprite_TallyBG.QueueFade(fTallyTime, 0f, 1f, 1000f);
                this.pSprite_TallyWonText.QueueFade(fTallyTime, 0f, 1f, 1000f);
                if (!this.bInstaSpinsEnabled)
                {
                    this.pSprite_TallyBG.QueueStartAnimation(1000f);
                    // Normal mode holds the tally about 6810 ms after this call (800 + 6000 + 10)
                    // before substate 5.
                    fTallyTime += 6000f;
                    this.pSprite_DummyTimer.QueueDummyAction(fTallyTime, 10f);
                }
                this.iBonusSubstate = 5;
                return;
            }
            else if (this.iBonusSubstate == 5 && this.pSprite_DummyTimer.ActionsComplete())
            {
                // The round is over. The caller reads the flag, and the reset below starts fading
                // out the board.
                this.bShouldEndBonus = true;
                this.ResetPickem();
            }
        }

        /// <summary>
        /// Clears per-round state (prize sprites, prize values, buttons, tier counts, pick flags
        /// and match flags) and fades the idle coins, tally and overlay out over 1500 ms. InitBonus
        /// rebuilds what is cleared here for the next round.
        /// </summary>
        public void ResetPickem()
        {
            this.pList_CoinFlips.Clear();
            this.pList_CoinGlows.Clear();
            this.pList_CoinRingGlows.Clear();
            float fTimeNow = PhantomUtil.PhantomGetTimeMS();
            for (int i = 0; i < this.pList_CoinButtons.Size(); i++)
            {
                // Buttons are re-enabled before the list is cleared.
                this.pList_CoinButtons.At(i).SetEnabled(true);
            }
            this.pList_BabyPrizeValues.Clear();
            this.pList_CoinButtons.Clear();
            // Keeps clicks from reaching the old palette until InitBonus builds a new one.
            this.pPallete_CoinButtons.SetActive(false);
            for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
            {
                this.bHasBeenPicked_Mini[i] = false;
                this.bHasBeenPicked_Minor[i] = false;
                this.bHasBeenPicked_Major[i] = false;
                this.bHasBeenPicked_Grand[i] = false;
            }
            this.bMatchThree_Mini = false;
            this.bMatchThree_Minor = false;
            this.bMatchThree_Major = false;
            this.bMatchThree_Grand = false;
            this.iBabyCount_Mini = 0;
            this.iBabyCount_Minor = 0;
            this.iBabyCount_Major = 0;
            this.iBabyCount_Grand = 0;
            // Every fade here takes 1500 ms, and each sprite's animation stops when its fade ends.
            float fFadeDuration = 1500f;
            for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
            {
                this.pSprite_CoinLoops[i].QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
                this.pSprite_CoinLoops[i].QueueStopAnimation(fTimeNow + fFadeDuration);
            }
            for (int i = 0; i < this.pList_CoinFlips.Size(); i++)
            {
                this.pList_CoinFlips.At(i).QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
                this.pList_CoinFlips.At(i).QueueStopAnimation(fTimeNow + fFadeDuration);
            }
            for (int i = 0; i < this.pList_CoinGlows.Size(); i++)
            {
                this.pList_CoinGlows.At(i).QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
                this.pList_CoinGlows.At(i).QueueStopAnimation(fTimeNow + fFadeDuration);
            }
            for (int i = 0; i < this.pList_CoinRingGlows.Size(); i++)
            {
                this.pList_CoinRingGlows.At(i).QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
                this.pList_CoinRingGlows.At(i).QueueStopAnimation(fTimeNow + fFadeDuration);
            }
            // The tally background stops at the end of its fade, while the text, infotext and
            // overlay only fade.
            this.pSprite_TallyBG.QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
            this.pSprite_TallyBG.QueueStopAnimation(fTimeNow + fFadeDuration);
            this.pSprite_TallyWonText.QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
            this.pSprite_FUBabyInfotext.QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
            this.pSprite_JackpotAwardBlack_Tint.QueueFade(fTimeNow, 1f, 0f, fFadeDuration);
        }

        /// <summary>
        /// Advances the timer, palette and every sprite one frame; this must run each frame so
        /// queued fades, animations and dummy actions progress and ActionsComplete can become true.
        /// </summary>
        public void Update()
        {
            this.pSprite_DummyTimer.Update();
            this.pPallete_CoinButtons.Update();
            for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
            {
                this.pSprite_CoinLoops[i].Update();
            }
            if (this.pList_CoinFlips != null)
            {
                for (int i = 0; i < this.pList_CoinFlips.Size(); i++)
                {
                    this.pList_CoinFlips.At(i).Update();
                }
            }
            if (this.pList_CoinGlows != null)
            {
                for (int i = 0; i < this.pList_CoinGlows.Size(); i++)
                {
                    this.pList_CoinGlows.At(i).Update();
                }
            }
            if (this.pList_CoinRingGlows != null)
            {
                for (int i = 0; i < this.pList_CoinRingGlows.Size(); i++)
                {
                    this.pList_CoinRingGlows.At(i).Update();
                }
            }
            this.pSprite_TallyBG.Update();
            this.pSprite_JackpotAwardBlack_Tint.Update();
            this.pSprite_TallyWonText.Update();
            this.pSprite_FUBabyInfotext.Update();
        }

        /// <summary>
        /// Draws back to front: idle coins, glows, reveals, infotext, the dark overlay, then ring
        /// glows above the overlay so winning coins stay bright, with the tally on top.
        /// </summary>
        public void Draw()
        {
            for (int i = 0; i < FiveTreasuresBabyPickem.TOTAL_COINS; i++)
            {
                this.pSprite_CoinLoops[i].Draw();
            }
            if (this.pList_CoinGlows != null)
            {
                for (int i = 0; i < this.pList_CoinGlows.Size(); i++)
                {
                    this.pList_CoinGlows.At(i).Draw();
                }
            }
            if (this.pList_CoinFlips != null)
            {
                for (int i = 0; i < this.pList_CoinFlips.Size(); i++)
                {
                    this.pList_CoinFlips.At(i).Draw();
                }
            }
            this.pSprite_FUBabyInfotext.Draw();
            this.pSprite_JackpotAwardBlack_Tint.Draw();
            if (this.pList_CoinRingGlows != null)
            {
                for (int i = 0; i < this.pList_CoinRingGlows.Size(); i++)
                {
                    this.pList_CoinRingGlows.At(i).Draw();
                }
            }
            this.pSprite_TallyBG.Draw();
            this.pSprite_TallyWonText.Draw();
        }
    }
}
