/*
 * Runs a twelve-coin pick bonus in which each pick reveals one of four jackpot categories, and the
 * first category picked three times is won. InitBonus starts a round. The owner then calls
 * UpdateBonus, Update and Draw each frame, and UpdateBonus steps iBonusSubstate through 0 (intro),
 * 1 (waiting for a pick), 2 (scoring the pick), 4 (prize reveal) and 5 (end). Each step waits
 * until the actions queued on pSprite_DummyTimer are complete. HandlePickClick takes each pick
 * from a button or from HandleAutomatedPick, gets its category from the math model or the cheat
 * index, and records it in per-category counts and per-coin flags. At the end UpdateBonus raises
 * bShouldEndBonus and calls ResetPickem, and iBabyWon keeps the winning category.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
    public class EightyEightFortunesHDBabyPickem
    {
        #region "Variables"
        // variables

        protected const int TOTAL_COINS = 12;

        // references
        protected EightyEightFortunesHDAssetMap assetMap_EEF;

        protected HydraBaseAssetMap assetMap_Base;
        /// <summary>
        /// When true, the queued fades, animations and timer delays are skipped, and UpdateBonus
        /// makes each pick itself through HandleAutomatedPick.
        /// </summary>
        bool bInstaSpinsEnabled = false;

        /// <summary>
        /// Held as the base math model type and cast to EightyEightFortunesHDMathClass wherever the
        /// pick prize or the prize-list reset is needed.
        /// </summary>
        protected PhantomMathModel mathModel;
        protected HydraPhantomButtonPalette pPallete_CoinButtons;
        /// <summary>
        /// One button per coin, in the same order as pRect_Coins; each button's event ID is its
        /// index, and HandlePickClick uses that as the coin number.
        /// </summary>
        protected PhantomArrayList<HydraPhantomButton> pList_CoinButtons;
       
        /// <summary>
        /// Per-coin reveal and pulse sprites. They start as invisible placeholders, and a coin's
        /// entry is replaced by its prize animation when that coin is picked, so earlier reveals
        /// stay on screen for the rest of the round.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_CoinFlips;
        protected PhantomArrayList<PhantomSprite> pList_CoinGlows;

        /// <summary>
        /// Idle selectable-coin animations, one per coin, centred on the coin rectangle and faded
        /// out when that coin is picked.
        /// </summary>
        protected PhantomSprite[] pSprite_CoinLoops = new PhantomSprite[TOTAL_COINS];
        protected PhantomRect[] pRect_Coins = new PhantomRect[TOTAL_COINS];

        /// <summary>
        /// Never drawn and used only as a clock: queuing a dummy action on it sets a delay, and
        /// UpdateBonus leaves a substate only once its actions are complete.
        /// </summary>
        protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();
        

        // obj
        protected bool  bMatchThree_Mini;
        protected bool  bMatchThree_Minor = false;
        protected bool  bMatchThree_Major = false;
        protected bool  bMatchThree_Grand = false;

        /// <summary>
        /// Per-coin flags recording which category each picked coin showed, so UpdateBonus can
        /// light the glow of every coin in a category once that category has two picks.
        /// </summary>
        protected bool[] bHasBeenPicked_Mini = new bool[TOTAL_COINS];
        protected bool[] bHasBeenPicked_Minor = new bool[TOTAL_COINS];
        protected bool[] bHasBeenPicked_Major = new bool[TOTAL_COINS];
        protected bool[] bHasBeenPicked_Grand = new bool[TOTAL_COINS];

        protected string pString_MiniJackpot;
        protected string pString_MinorJackpot;
        protected string pString_MajorJackpot;
        protected string pString_GrandJackpot;

        /// <summary>
        /// Set to the won category's jackpot string in substate 2 and shown as the tally text in
        /// substate 4.
        /// </summary>
        protected string pString_TallyFinal;

        
        protected PhantomSprite pSprite_TallyBG = new PhantomSprite();
        protected PhantomSprite pSprite_TallyWonText = new PhantomSprite();

        public  bool bShouldEndBonus = false;
        /// <summary>
        /// -1 until InitBonus sets it to 0; UpdateBonus uses 0, 1, 2, 4 and 5, and no code sets 3.
        /// </summary>
        public  int iBonusSubstate = -1;
        
        /// <summary>
        /// Each pick adds one to exactly one count. With four counts each kept below three, at most
        /// eight picks can pass without a win, and the ninth pick always produces one.
        /// </summary>
        protected int iBabyCount_Mini = 0; 
        protected int iBabyCount_Minor = 0;
        protected int iBabyCount_Major = 0;
        protected int iBabyCount_Grand = 0;
        /// <summary>
        /// 0 mini, 1 minor, 2 major, 3 grand once a category reaches three picks; ResetPickem does
        /// not clear it, so the owner can still read it after bShouldEndBonus is raised.
        /// </summary>
        public int iBabyWon = -1;

        protected int iCurrentButtonPicked = -1;

        /// <summary>
        /// A non-negative value forces every pick to that category; -1 leaves the choice to the
        /// math model.
        /// </summary>
        protected int iCheatPickemPrize = -1;
        protected int iCurrentBabyPickedValue;
        /// <summary>
        /// Rebuilt at each pick as twelve -1 entries with only the current coin set, so it holds
        /// just the latest pick; earlier picks survive only in the counts and the bHasBeenPicked
        /// arrays.
        /// </summary>
        protected PhantomArrayList<int> pList_BabyPrizeValues;
        #endregion


        #region "System Methods"

        /// <summary>
        /// Wires up the assets and the math model, builds the hidden tally text, maps coins to
        /// rectangles, and creates the buttons and idle loops; the stored insta-spin flag is taken
        /// from bInstaspinning.
        /// </summary>
        public EightyEightFortunesHDBabyPickem(EightyEightFortunesHDAssetMap assetMap, HydraBaseAssetMap assetMapBase, bool bInstaSpins,  EightyEightFortunesHDMathClass mathModel88F, bool bInstaspinning)
        {
            this.assetMap_EEF = assetMap;
            this.assetMap_Base = assetMapBase;
            this.bInstaSpinsEnabled = bInstaspinning;
            this.mathModel = mathModel88F;


            pList_CoinFlips = new PhantomArrayList<PhantomSprite>();
            pList_CoinGlows = new PhantomArrayList<PhantomSprite>();
           
            pSprite_TallyBG.SetFadeLevel(0.0f);

            // The tally text stays empty until substate 4. It is centred on coordinate 19, kept
            // within that rectangle's width, and hidden at fade 0.
            pSprite_TallyWonText.CreateFromText(string.Empty, assetMap_EEF.pFont_PrizeFont);
            pSprite_TallyWonText.SetMidPosition(assetMap_EEF.pCoords.GetMidPoint(19));
            pSprite_TallyWonText.SetDrawWithinWidth(assetMap_EEF.pCoords.GetRect(19).w);
            pSprite_TallyWonText.SetFadeLevel(0.0f);

            for (int i = 0; i < TOTAL_COINS; i++)
            {
                bHasBeenPicked_Mini[i] = false;
                bHasBeenPicked_Minor[i] = false;
                bHasBeenPicked_Major[i] = false;
                bHasBeenPicked_Grand[i] = false;
            }


            // Coins take the coordinate rectangles in reverse order: coin i uses rect 18 - i, so
            // coin 0 is rect 18 and coin 11 is rect 7.
            pRect_Coins[0] = assetMap_EEF.pCoords.GetRect(18);
            pRect_Coins[1] = assetMap_EEF.pCoords.GetRect(17);
            pRect_Coins[2] = assetMap_EEF.pCoords.GetRect(16);
            pRect_Coins[3] = assetMap_EEF.pCoords.GetRect(15);
            pRect_Coins[4] = assetMap_EEF.pCoords.GetRect(14);
            pRect_Coins[5] = assetMap_EEF.pCoords.GetRect(13);
            pRect_Coins[6] = assetMap_EEF.pCoords.GetRect(12);
            pRect_Coins[7] = assetMap_EEF.pCoords.GetRect(11);
            pRect_Coins[8] = assetMap_EEF.pCoords.GetRect(10);
            pRect_Coins[9] = assetMap_EEF.pCoords.GetRect(9);
            pRect_Coins[10] = assetMap_EEF.pCoords.GetRect(8);
            pRect_Coins[11] = assetMap_EEF.pCoords.GetRect(7);

            CreateButtons();
            CreateCoinLoops();

           
        }

        /// <summary>
        /// Builds a new button list and palette on each call, so InitBonus can rebuild them after
        /// ResetPickem has cleared the list. The palette stays inactive until UpdateBonus reaches
        /// substate 1.
        /// </summary>
        protected void CreateButtons()
        {
            pList_CoinButtons = new PhantomArrayList<HydraPhantomButton>();
            pPallete_CoinButtons = new HydraPhantomButtonPalette();

            for (int i = 0; i < pRect_Coins.Length; i++)
            {
                HydraPhantomButton button = new HydraPhantomButton(
                    pRect_Coins[i],
                    pRect_Coins[i].Center(),
                    null, null, null, null);

                // Every button shares one handler; the event ID set next is how HandlePickClick
                // tells the coins apart.
                button.buttonEventHandler = HandlePickClick;
                button.SetEventID(i);

                pList_CoinButtons.Add(button);
                pPallete_CoinButtons.AddButton(button,false);
            }

            pPallete_CoinButtons.SetActive(false);
        }

        protected void  CreateCoinLoops()
        {
	        for (int i = 0; i<TOTAL_COINS; i++)
	        {
		         // Each coin gets its own Clone() of the coin-select composition, placed at the
		         // centre of its rectangle.
		         pSprite_CoinLoops[i] = CreateAnimatingAECompSprite(assetMap_EEF.ae_CoinSelect.Clone());
		         pSprite_CoinLoops[i].SetMidPosition(pRect_Coins[i].Center());
	        }
        }


        #endregion

        #region "Interface Methods"

        public void SetJackpotStrings(string stringMini, string stringMinor, string stringMajor, string stringGrand)
        {
            this.pString_MiniJackpot = stringMini;
            this.pString_MinorJackpot = stringMinor;
            this.pString_MajorJackpot = stringMajor;
            this.pString_GrandJackpot = stringGrand;
         
        }

        #endregion

        /// <summary>
        /// Starts a round: stores the cheat index, rebuilds the placeholders, buttons and loops,
        /// and enters substate 0. Without insta-spins it fades the coin loops in, starts the coin
        /// feature sound 1000 ms later, and queues a dummy action that substate 0 waits on.
        /// </summary>
        public void InitBonus(int iCheatIdx)
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();
            
            iCheatPickemPrize = iCheatIdx;

            iBonusSubstate = 0;

            CreatePrizeSprites();
            CreateButtons();
            CreateCoinLoops();

            if (!bInstaSpinsEnabled)
            {
                for (int i = 0; i < TOTAL_COINS; i++)
                {
                    pSprite_CoinLoops[i].QueueFade(fCurTime, 0.0f, 1.0f, 0);
                    pSprite_CoinLoops[i].QueueStartAnimation(fCurTime);
                }

                pSprite_CoinLoops[0].QueuePlaySound(fCurTime + 1000, assetMap_EEF.pSample_coins_feature_sound, true);
                pSprite_DummyTimer.QueueDummyAction(fCurTime, 10.0f);
            }
        }

        /// <summary>
        /// Fills the flip and glow lists with one invisible placeholder per coin, so ReplaceAt
        /// always finds an entry at the coin index and Update and Draw can walk all twelve.
        /// </summary>
        protected void CreatePrizeSprites()
        {
	        pList_CoinFlips.Clear();
	        pList_CoinGlows.Clear();

	        for (int i = 0; i<pRect_Coins.Length; i++)
	        {
    	        PhantomSprite coinFlipSprite = new PhantomSprite();
		        coinFlipSprite.SetMidPosition(pRect_Coins[i].Center());
		        coinFlipSprite.SetFadeLevel(0.0f);
                pList_CoinFlips.Add(coinFlipSprite);

    	        PhantomSprite coinGlowSprite = new PhantomSprite();
		        coinGlowSprite.SetMidPosition(pRect_Coins[i].Center());
		        coinGlowSprite.SetFadeLevel(0.0f);
                pList_CoinGlows.Add(coinGlowSprite);
	        }
        }

        protected void SetupCoinFlipAnimationOnButton(int iButtonOfInterest)
        {
	        // The category 0-3 indexes ae_CoinPrizes directly, so the prize value must be a valid
	        // index into that array; the glow setup below relies on ae_CoinPulses the same way.
	        int prizeVal = pList_BabyPrizeValues.At(iButtonOfInterest);
	        PhantomSprite coinFlipSprite = CreateAnimatingAECompSprite(assetMap_EEF.ae_CoinPrizes[prizeVal].Clone());
	        coinFlipSprite.SetMidPosition(pRect_Coins[iButtonOfInterest].Center());
	        pList_CoinFlips.ReplaceAt(iButtonOfInterest, coinFlipSprite);
        }

        protected void SetupCoinGlowAnimationOnButton(int iButtonOfInterest)
        {
	        int prizeVal = pList_BabyPrizeValues.At(iButtonOfInterest);
	        PhantomSprite glowSprite = CreateAnimatingAECompSprite(assetMap_EEF.ae_CoinPulses[prizeVal].Clone());
	        glowSprite.SetMidPosition( pRect_Coins[iButtonOfInterest].Center() );
	        pList_CoinGlows.ReplaceAt(iButtonOfInterest, glowSprite);
        }

        protected void SetupNullBabyPrizeValues()
        {
	        pList_BabyPrizeValues = new PhantomArrayList<int>();
	        int[] babyPrizeInit = { -1, -1, -1,
									-1, -1, -1,
									-1, -1, -1,
									-1, -1, -1};


	        for (int i = 0; i<babyPrizeInit.Length; i++)
	        {
		         pList_BabyPrizeValues.Add(babyPrizeInit[i]);
	        }
        }

        protected  void ReplaceBabyPrizeListAtButton(int iButtonToBeReplaced, int iPrizeValueOfButtonReplaced)
        {
	        pList_BabyPrizeValues.ReplaceAt(iButtonToBeReplaced, iPrizeValueOfButtonReplaced);
        }

        /// <summary>
        /// Gets the Integer Value of BabyPickem Prize.
        /// </summary>
        protected int GetPickedBabyPrizeValue()
        {
            // A cheat index bypasses the math model completely for every pick in the round.
            if (iCheatPickemPrize >= 0)
            {
                return iCheatPickemPrize;
            }

            return ( this.mathModel as EightyEightFortunesHDMathClass).GetBabyPickemPrize();
        }

        /// <summary>
        /// Acts only in substate 1, so clicks made while an animation plays or after a win are
        /// ignored. It stores the prize, counts it, builds the reveal sprites, and then hands over
        /// to substate 2 for scoring.
        /// </summary>
        protected void HandlePickClick(ButtonEvent be)
        {
	        if (iBonusSubstate == 1)
	        {
		        int iButtonSelected = be.eventID;
		        iCurrentButtonPicked = iButtonSelected;

		        float fCurTime = PhantomUtil.PhantomGetTimeMS();

		        // The list is reset before storing, so it holds only this pick at its coin index,
		        // and CountCurrentPick reads it from there.
		        SetupNullBabyPrizeValues();
		        iCurrentBabyPickedValue = GetPickedBabyPrizeValue();

		        ReplaceBabyPrizeListAtButton(iButtonSelected, iCurrentBabyPickedValue);
                CountCurrentPick(iButtonSelected);

		        SetupCoinFlipAnimationOnButton(iButtonSelected);
		        SetupCoinGlowAnimationOnButton(iButtonSelected);

		        // Disabling the button stops the same coin from being picked again and lets
		        // HandleAutomatedPick skip it.
		        pList_CoinButtons.At(iButtonSelected).SetEnabled(false);

                if (!bInstaSpinsEnabled)
                {
                    pList_CoinFlips.At(iButtonSelected).QueueFade(fCurTime, 0.0f, 1.0f, 10);
                    pList_CoinFlips.At(iButtonSelected).QueueStartAnimation(fCurTime);
                    pSprite_CoinLoops[iButtonSelected].QueueFade(fCurTime, 1.0f, 0.0f, 10);

                    assetMap_EEF.pSample_Coin_select.Play();
                    // Scoring in substate 2 waits 1200 ms after the click so the flip animation
                    // can play first.
                    fCurTime += 1200 /*animation delay */;
                    pSprite_DummyTimer.QueueDummyAction(fCurTime, 10.0f);
                }
                
		        iBonusSubstate = 2;
	        }
        }

        /// <summary>
        /// Retries random coins until it finds one whose button is still enabled. At most eight
        /// coins can be picked before some category reaches three, so at least four remain enabled
        /// and the loop ends.
        /// </summary>
        protected void HandleAutomatedPick()
        {
            int iButtonSelected = 0;

            // Unity's integer Range excludes the upper bound, so this gives a coin index from 0 to
            // 11.
            iButtonSelected = UnityEngine.Random.Range(0, TOTAL_COINS);

            while (pList_CoinButtons.At(iButtonSelected).GetEnabled() == false)
            {
                iButtonSelected = UnityEngine.Random.Range(0, TOTAL_COINS);
            }

            ButtonEvent be = new ButtonEvent();
            be.eventID = iButtonSelected;
            HandlePickClick(be);
        }

        /// <summary>
        /// Value 0 counts as mini, 1 as minor, 2 as major, and any other value as grand.
        /// </summary>
        protected void CountCurrentPick(int iButtonSelected)
        {
            if (pList_BabyPrizeValues.At(iButtonSelected) == 0)
            {
                iBabyCount_Mini++;
                bHasBeenPicked_Mini[iButtonSelected] = true;
            }
            else if (pList_BabyPrizeValues.At(iButtonSelected) == 1)
            {
                iBabyCount_Minor++;
                bHasBeenPicked_Minor[iButtonSelected] = true;
            }
            else if (pList_BabyPrizeValues.At(iButtonSelected) == 2)
            {
                iBabyCount_Major++;
                bHasBeenPicked_Major[iButtonSelected] = true;
            }
            else
            {
                iBabyCount_Grand++;
                bHasBeenPicked_Grand[iButtonSelected] = true;
            }
        }

        public void UpdateBonus()
        {
	        // Substate 0 ends once the intro delay queued by InitBonus has finished.
	        if (iBonusSubstate == 0 && pSprite_DummyTimer.ActionsComplete())
	        {
		        iBonusSubstate = 1;
	        }
	        else if (iBonusSubstate == 1 && pSprite_DummyTimer.ActionsComplete())
	        {
		        // In substate 1 the palette is activated on every call while a pick is awaited;
		        // with insta-spins a random pick is made immediately, which moves the state to 2.
		        pPallete_CoinButtons.SetActive(true);

                if (bInstaSpinsEnabled)
                {
                    HandleAutomatedPick();
                }
	        }
	        else if (iBonusSubstate == 2 && pSprite_DummyTimer.ActionsComplete())
	        {
		        float fCurTime = PhantomUtil.PhantomGetTimeMS();

                // A category with two picks lights the glow on each of its coins. This runs after
                // every pick, so the glows of an existing pair are queued again on later picks.
                if (iBabyCount_Mini >= 2)
                {
                    for (int i = 0; i < TOTAL_COINS; i++)
                    {
                        if (bHasBeenPicked_Mini[i] == true && !bInstaSpinsEnabled)
                        {
                            pList_CoinGlows.At(i).QueueFade(fCurTime, 0.0f, 1.0f, 10);
                            pList_CoinGlows.At(i).QueueStartAnimation(fCurTime);
                        }                        
                    }
                }

                if (iBabyCount_Minor >= 2)
                {
                    for (int i = 0; i < TOTAL_COINS; i++)
                    {
                        if (bHasBeenPicked_Minor[i] == true && !bInstaSpinsEnabled)
                        {
                            pList_CoinGlows.At(i).QueueFade(fCurTime, 0.0f, 1.0f, 10);
                            pList_CoinGlows.At(i).QueueStartAnimation(fCurTime);
                        }
                    }
                }

                if(iBabyCount_Major >= 2)
                {
                    for (int i = 0; i < TOTAL_COINS; i++)
                    {
                        if (bHasBeenPicked_Major[i] == true && !bInstaSpinsEnabled)
                        {
                            pList_CoinGlows.At(i).QueueFade(fCurTime, 0.0f, 1.0f, 10);
                            pList_CoinGlows.At(i).QueueStartAnimation(fCurTime);
                        }
                    }
                }

                if(iBabyCount_Grand >= 2)
                {
                    for (int i = 0; i < TOTAL_COINS; i++)
                    {
                        if (bHasBeenPicked_Grand[i] == true && !bInstaSpinsEnabled)
                        {
                            pList_CoinGlows.At(i).QueueFade(fCurTime, 0.0f, 1.0f, 10);
                            pList_CoinGlows.At(i).QueueStartAnimation(fCurTime);
                        }
                    }
                }
                

                // Each pick adds to only one count and this check follows every pick, so only one
                // count can reach three. Example: the picks mini, grand, mini, mini give
                // iBabyCount_Mini 3, so iBabyWon becomes 0 and the tally shows the mini jackpot
                // string.
                if (iBabyCount_Mini >= 3 || iBabyCount_Minor >= 3 || iBabyCount_Major >= 3 || iBabyCount_Grand >= 3)
                {
                    iBonusSubstate = 4;

                    assetMap_EEF.pSample_jackpot_hit.Play();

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

                    // The reveal starts 2000 ms after the winning pick, though the delay is queued
                    // only without insta-spins.
                    fCurTime += 2000.0f;
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_DummyTimer.QueueDummyAction(fCurTime, 10.0f);
                    }
                }
                else
                {
                    // No category has three picks yet, so the bonus returns to waiting for the
                    // next pick.
                    iBonusSubstate = 1;
                }
	        }
	        else if (iBonusSubstate == 4 && pSprite_DummyTimer.ActionsComplete())
	        {
		        // Chooses the reveal animation and jackpot sample for the flagged category.
		        // Without insta-spins it fades them in over 1000 ms, starts the reveal at +1000
		        // and holds until +6000 before substate 5 can end. With insta-spins pSample stays
		        // a new sample and is never played.
		        float fCurTime = PhantomUtil.PhantomGetTimeMS();
		        PhantomSample pSample = new PhantomSample();

		        if (bMatchThree_Mini)
		        {
                    pSprite_TallyBG = CreateAnimatingAECompSprite(assetMap_EEF.ae_PrizeReveals[0]);
                    pSample = assetMap_EEF.pSample_mini_jackpot;
		        }

		        if (bMatchThree_Minor)
		        {
                    pSprite_TallyBG = CreateAnimatingAECompSprite(assetMap_EEF.ae_PrizeReveals[1]);
                    pSample = assetMap_EEF.pSample_minor_jackpot;
		        }

		        if (bMatchThree_Major)
		        {
                    pSprite_TallyBG = CreateAnimatingAECompSprite(assetMap_EEF.ae_PrizeReveals[2]);
                    pSample = assetMap_EEF.pSample_major_jackpot;
		        }

		        if (bMatchThree_Grand)
		        {
                    pSprite_TallyBG = CreateAnimatingAECompSprite(assetMap_EEF.ae_PrizeReveals[3]);
                    pSample = assetMap_EEF.pSample_grand_jackpot;
		        }

		        pSprite_TallyWonText.SetText(pString_TallyFinal);

                if (!bInstaSpinsEnabled)
                {
                    assetMap_EEF.pSample_coins_feature_sound.SetFadeOut(500);
                    pSample.Play();
                    pSprite_TallyBG.QueueFade(fCurTime, 0.0f, 1.0f, 1000);
                    pSprite_TallyWonText.QueueFade(fCurTime, 0.0f, 1.0f, 1000);
                    fCurTime += 1000;
                    pSprite_TallyBG.QueueStartAnimation(fCurTime);
                    fCurTime += 5000;
                    pSprite_DummyTimer.QueueDummyAction(fCurTime, 10.0f);
                }

                iBonusSubstate = 5;
	        }
	        else if (iBonusSubstate == 5 && pSprite_DummyTimer.ActionsComplete())
	        {
		        // bShouldEndBonus is raised before ResetPickem runs, and iBonusSubstate stays 5
		        // until InitBonus sets it back to 0.
		        bShouldEndBonus = true;
                ResetPickem();
	        }
        }

        /// <summary>
        /// Re-enables and then discards the buttons, clears the pick record, counts and match
        /// flags, fades every coin, glow and tally sprite out over 1500 ms, and tells the math
        /// model to reset its prize list. iBabyWon and pString_TallyFinal are left unchanged.
        /// </summary>
        public void ResetPickem()
        {
	        float fCurTime = PhantomUtil.PhantomGetTimeMS();

	        for (int i = 0; i < pList_CoinButtons.Size();i++)
	        {
            	pList_CoinButtons.At(i).SetEnabled(true);
            }
	        pList_BabyPrizeValues.Clear();

            // The cleared list is refilled only when InitBonus calls CreateButtons for the next
            // round.
            pList_CoinButtons.Clear();
            pPallete_CoinButtons.SetActive(false);

            for (int i = 0; i < TOTAL_COINS; i++)
            {
                bHasBeenPicked_Mini[i] = false;
                bHasBeenPicked_Minor[i] = false;
                bHasBeenPicked_Major[i] = false;
                bHasBeenPicked_Grand[i] = false;
            }

            bMatchThree_Mini = false;
            bMatchThree_Minor = false;
            bMatchThree_Major = false;
            bMatchThree_Grand = false;

            iBabyCount_Mini = 0;
            iBabyCount_Minor = 0;
            iBabyCount_Major = 0;
            iBabyCount_Grand = 0;

	        float fadeTime = 1500;

            if (!bInstaSpinsEnabled)
            {
                for (int i = 0; i < TOTAL_COINS; i++)
                {
                    pSprite_CoinLoops[i].QueueFade(fCurTime, 1.0f, 0.0f, fadeTime);
                    pSprite_CoinLoops[i].QueueStopAnimation(fCurTime + fadeTime);
                }

                for (int i = 0; i < pList_CoinFlips.Size(); i++)
                {
                    pList_CoinFlips.At(i).QueueFade(fCurTime, 1.0f, 0.0f, fadeTime);
                }

                for (int i = 0; i < pList_CoinGlows.Size(); i++)
                {
                    pList_CoinGlows.At(i).QueueFade(fCurTime, 1.0f, 0.0f, fadeTime);
                    pList_CoinGlows.At(i).QueueStopAnimation(fCurTime + fadeTime);
                }
                
                pSprite_TallyBG.QueueFade(fCurTime, 1.0f, 0.0f, fadeTime);
                pSprite_TallyBG.QueueStopAnimation(fCurTime + fadeTime);

                pSprite_TallyWonText.QueueFade(fCurTime, 1.0f, 0.0f, fadeTime);
            }
            (this.mathModel as EightyEightFortunesHDMathClass).ResetBabyPickemPrizeList();
        }

        /// <summary>
        /// Must run every frame so that queued fades and animations advance; UpdateBonus depends on
        /// the dummy timer being updated here to see its actions finish.
        /// </summary>
        public void Update()
        {
           
            pSprite_DummyTimer.Update();
            pPallete_CoinButtons.Update();

            for (int i = 0; i < TOTAL_COINS; i++)
            {
                pSprite_CoinLoops[i].Update();
            }


            if (pList_CoinFlips != null)
            {
                for (int i = 0; i < pList_CoinFlips.Size(); i++)
                {
                    pList_CoinFlips.At(i).Update();
                }
            }

            if (pList_CoinGlows != null)
            {
                for (int i = 0; i < pList_CoinGlows.Size(); i++)
                {
                    pList_CoinGlows.At(i).Update();
                }
            }

            pSprite_TallyBG.Update();
            pSprite_TallyWonText.Update();
        }

        /// <summary>
        /// Draws in a fixed order: coin loops, flips, glows, then the tally background and its
        /// text.
        /// </summary>
        public void Draw()
        {
       
	        for (int i = 0; i<TOTAL_COINS; i++)
	        {
                pSprite_CoinLoops[i].Draw();
	        }

            if (pList_CoinFlips != null)
            {
                for (int i = 0; i < pList_CoinFlips.Size(); i++)
                {
                    pList_CoinFlips.At(i).Draw();
                }
            }

            if (pList_CoinGlows != null)
            {
                for (int i = 0; i < pList_CoinGlows.Size(); i++)
                {
                    pList_CoinGlows.At(i).Draw();
                }
            }

            pSprite_TallyBG.Draw();
            pSprite_TallyWonText.Draw();
        }

        #region "Helper Methods"

        /// <summary>
        /// The sprite starts at fade level 0 by default, so callers must queue a fade to 1 before
        /// it becomes visible.
        /// </summary>
        PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition anim, float fade = 0)
        {
            PhantomSprite sprite = new PhantomSprite();
            PhantomPoint midPoint = new PhantomPoint(0.5f, 0.5f);
            sprite.CreateFromAnimatingAEComposition(anim);
            sprite.SetMidPosition(midPoint);
            sprite.SetScale(1.0f);
            sprite.SetFadeLevel(fade);

            return sprite;
        }
        #endregion
    }
}
