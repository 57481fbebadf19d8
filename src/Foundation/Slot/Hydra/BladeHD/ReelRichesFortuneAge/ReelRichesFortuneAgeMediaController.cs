using System;
using System.Linq;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.ReelRichesFortuneAge {
	// A sample class for the implementation of a game's Media Controller.
	// Media Controllers handle most graphical aspects of a standard game.
	// They have access to the assetMap, MathModel (read-only), and Coordinate Loader.
	// Media Contollers are expected to draw assets, and pass sounds to the sound manager that the player may of may not hear, depending
	// on the system's settings. It also implements its own animation system.
    [Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class ReelRichesFortuneAgeMediaController : IPickemBonusMediaController {

        /// <summary>
        /// Five tally boxes, one per gem color; gem prize values 0 to 4 index straight into
        /// pTallyBoxes.
        /// </summary>
        private const int iTotalTallyBoxes = 5;
        /// <summary>
        /// Each tally box has three gem slots, so a color can be collected at most three times
        /// before GetNextAvailableGemSlot returns -1.
        /// </summary>
        private const int iTotalGemSlots = 3;
        /// <summary>
        /// Milliseconds for a text update or prize move; UpdateMultiplierText and
        /// UpdateFreeSpinsText split it into two 150 ms halves.
        /// </summary>
        private const float fUpdateTextDuration = 300f;
        /// <summary>
        /// Added to the running time in PlayShowPicked and subtracted again on return, so it shifts
        /// when tally updates start without lengthening the reported duration.
        /// </summary>
        private const float fSpeedUpSelectionTime = 1000;
        
        private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);
        private PhantomColor _COLOR_YELLOW = new PhantomColor(1f, 1f, 0f, 1f);
        private PhantomColor _COLOR_GREEN = new PhantomColor(0f, 1f, 0f, 1f);
        private PhantomColor _COLOR_RED = new PhantomColor(1f, 0f, 0f, 1f);
        private PhantomColor _COLOR_BLUE = new PhantomColor(0f, 1f, 1f, 1f);
        private PhantomColor _COLOR_PURPLE = new PhantomColor(1f, 0f, 1f, 1f);

        // The Asset Map holds all the Assets for a particular game (png's, animation files, game resources, etc.)
        private ReelRichesFortuneAgeAssetMap pAssetMap;

        // The Math Model for the game. MediaControllers SHOULD NOT Alter it in any way.
        private ReelRichesFortuneAgeMathModel pMathModel;

        /// <summary>
        /// Indexed by gem prize value, so box order must match the PrizeValues gem order.
        /// </summary>
        private ReelRichesFortuneAgePickemTallyBox [] pTallyBoxes;

        // Delegate function for button rect coordinates.
        public DelegateGetPickemButtonRect dGetPickemButtomRectFunc;

        /// <summary>
        /// One flag per bag, sized 18 to match the button arrays; PlayShowUnpicked uses it to find
        /// the bags still closed.
        /// </summary>
        private bool[] bHasButtonBeenClicked;

        /// <summary>
        /// Starts at -1 in ResetGFX so the first pick reads prize 0; it is also the count of picks
        /// made minus one.
        /// </summary>
        private int iCurrentPrizeIdx;
        /// <summary>
        /// Prizes are consumed in order, picked bags first and then unpicked bags in button order,
        /// so the list needs one entry per bag.
        /// </summary>
        private int[] pArray_PrizeList;
        private int iTotalPicksRequired;

        /// <summary>
        /// Sprites created during picks are kept here so Update and Draw reach them; the list is
        /// cleared only in PlayOutro.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pList_Actions = new PhantomArrayList<PhantomSprite>();
        // All sprites necessary for the bonus

        private PhantomSprite pSprite_Background;
        private PhantomSprite [] pSprite_Buttons;
        private PhantomSprite [] pSprite_GreyButtons;
        private PhantomSprite pSprite_TallyBoxGlow;
        private PhantomSprite pSprite_TransitionCoinsB;
        private PhantomSprite pSprite_Overlay_FreeSpinOverlay;

        public ReelRichesFortuneAgeMediaController(ReelRichesFortuneAgeAssetMap assetMap_Game, ReelRichesFortuneAgeMathModel math, DelegateGetPickemButtonRect delegateFunc) {
            pAssetMap = assetMap_Game;
            pMathModel = math;
            dGetPickemButtomRectFunc = delegateFunc;

            // 18 bags; this count is repeated in every loop over the buttons and must be changed
            // in all of them together.
            bHasButtonBeenClicked = new bool[18];
            // Create all sprites necessary for the bonus
            pSprite_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_Bkg_LuckyPick, _CENTER, 0);
            // Coord 74 is also where PlayShowUnpicked puts the overlay back before scaling it in.
            pSprite_Overlay_FreeSpinOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_Overlay_FreeSpinOverlay, pAssetMap.coordLoader.GetRect(74).Center(), 0.0f);
            pSprite_TransitionCoinsB = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticle_TransitionCoinsB, _CENTER, 0, true, true);

            pSprite_Buttons = new PhantomSprite[18];
            pSprite_GreyButtons = new PhantomSprite[18];
            for (int i = 0; i < 18; i++) {
                PhantomPoint pos = dGetPickemButtomRectFunc(i).Center();
                pSprite_Buttons[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_Sym_LuckyBag.Clone(), pos, 0.0f);
                pSprite_GreyButtons[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_Sym_LuckyBagFaded.Clone(), pos, 0.0f);
            }

            // A single shared glow sprite; it is moved onto one tally box only after the last
            // pick.
            pSprite_TallyBoxGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_Overlay_LuckyPickJewelSlotShine, _CENTER, 0.0f);

            // Initialize all the tally boxes
            InitTallyBoxes();
        }
        
        // Called every frame. Needed by math models that don't actually draw, but advance the AE and Particle animations,
        // and fades.
        public void Update() {
            pSprite_Background.Update();

            for (int i = 0; i < iTotalTallyBoxes; i++) {
                pTallyBoxes[i].Update();
            }

            for (int i = 0; i < 18; i++) {
                pSprite_Buttons[i].Update();
                pSprite_GreyButtons[i].Update();
            }

            for (int i = 0; i < pList_Actions.Size(); i++) {
                pList_Actions.At(i).Update();
            }

            pSprite_TallyBoxGlow.Update();

            pSprite_TransitionCoinsB.Update();
            pSprite_Overlay_FreeSpinOverlay.Update();

        }
        
        // Called 24 times per second. The actual rendering loop
        public void Draw() {
            pSprite_Background.Draw();
            for (int i = 0; i < iTotalTallyBoxes; i++) {
                pTallyBoxes[i].Draw();
            }

            for (int i = 0; i < 18; i++) {
                pSprite_Buttons[i].Draw();
                pSprite_GreyButtons[i].Draw();
            }

            for (int i = 0; i < pList_Actions.Size(); i++) {
                pList_Actions.At(i).Draw();
            }

            pSprite_TallyBoxGlow.Draw();

            pSprite_TransitionCoinsB.Draw();
            pSprite_Overlay_FreeSpinOverlay.Draw();
        }

        // Called when the game first starts up. Needed to pass in initial error code from the back,
        // and to start the startup screen/animation
        public void ResetGFX() {
            for (int i = 0; i < bHasButtonBeenClicked.Length; i++) {
                bHasButtonBeenClicked[i] = false;
            }
            // -1 so the first PlayShowPicked increments to index 0.
            iCurrentPrizeIdx = -1;
            // Reloaded every round so each bonus uses the math model's fresh prize order.
            pArray_PrizeList = pMathModel.GetPickemPrizeList();
            iTotalPicksRequired = pMathModel.GetPickemTotalPicks();

            ResetTallyBoxes();
        }

        // Called every time intro is issued. 
        // Can act differently depending on frame of the bonus, but since no Frames, it just draws everything
        public float PlayIntro(float fTime) {
        	pSprite_Background.QueueFade(fTime, 0f, 1f, 0);

            FadeTallyBoxes(fTime, 0f, 1f, 0f);

            for (int i = 0; i < 18; i++) {
                pSprite_Buttons[i].QueueFade(fTime, 0f, 1f, 0);
            }

        	// returns total time of intro.
        	return 0f;
        }

        // This is called to make it so the player can click on the buttons
        public float PlayActivateButtons(float fTime) {
        	return 0;
        }

        // Plays out when a player has selected a button and has shown a prize.
        public float PlayShowPicked(float fTime, int iWinningID) {

            // Marks the bag as opened so PlayShowUnpicked leaves it alone; iWinningID must be 0 to
            // 17.
            bHasButtonBeenClicked[iWinningID] = true;
            iCurrentPrizeIdx++;
            // Values 0 to 4 are gems, 5 adds one to every multiplier and 6 adds three free spins
            // to every box.
            int prizeValue = pArray_PrizeList[iCurrentPrizeIdx];

            PhantomSprite ae_Sym_BagOpen = new PhantomSprite();
            // Bag selection overlay
            float totalTime = pAssetMap.ae_Overlay_Pick_Burst.GetAnimationDuration(-1, -1, -1f);
            float cumuTime = totalTime;
            ae_Sym_BagOpen = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_Overlay_Pick_Burst.Clone(), pSprite_Buttons[iWinningID].GetMidPosition(), 1.0f);
            ae_Sym_BagOpen.QueueStartAnimation(fTime);
            // fade out button
            pSprite_Buttons[iWinningID].QueueFade(fTime + (totalTime / 2f), 1f, 0f, 0);
            // play click sound
            ae_Sym_BagOpen.QueuePlaySound(fTime, pAssetMap.pSample_RORBagPick);

            // create prize sprite
            PhantomSprite sPhantomSprite_Prize = new PhantomSprite();
            // Gem sprites start hidden and are tinted by color; other prizes keep their own art
            // and fade level.
            sPhantomSprite_Prize = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_PickemPrizes[prizeValue].Clone(), pSprite_Buttons[iWinningID].GetMidPosition(), 0.0f);
            // Initialize prize color and fade if gem prize
            if (prizeValue >= 0 && prizeValue <= 4) {
                sPhantomSprite_Prize.SetColor(GetGemPrizeColor(prizeValue));
                sPhantomSprite_Prize.SetFadeLevel(0.0f);
            }
            // Fade in prize overlay
            sPhantomSprite_Prize.QueueFade(fTime + (totalTime / 2f), 0f, 1f, 0);
            // Start animation for bag prize after fading in prize overlay
            sPhantomSprite_Prize.QueueStartAnimation(fTime + totalTime);


            // Move tally box out delay
            PhantomPoint pos = sPhantomSprite_Prize.GetMidPosition().Clone();
            // Lifts the prize one button height above the bag before it flies to its landing
            // point.
            pos.y = pos.y - dGetPickemButtomRectFunc(iWinningID).h;
            sPhantomSprite_Prize.QueueMove(fTime + totalTime, pos, fUpdateTextDuration);

            if (prizeValue >= 0 && prizeValue <= 4) {
                // Play sound for prize appearing
                sPhantomSprite_Prize.QueuePlaySound(fTime + totalTime, pAssetMap.pSample_GemMoves[prizeValue]);
            }
            else {
                // Play sound for prize appearing
                sPhantomSprite_Prize.QueuePlaySound(fTime + totalTime, pAssetMap.pSample_PlusFiveSpinsMove);
            }

            // Move prize sprite to appropriate location and delay next prize
            PhantomPoint newPos = GetPrizeLandingPoint(prizeValue);
            // Each SetMidPosition puts the start point back so the next queued move starts from
            // where the previous one ends.
            sPhantomSprite_Prize.SetMidPosition(pos);
            // The 700 ms pause lets the prize hover above the bag before it travels.
            sPhantomSprite_Prize.QueueMove(fTime + totalTime + 700f, newPos, fUpdateTextDuration);

            // Return prize sprite to starting point; animate and move as tally box is updated/appended
            sPhantomSprite_Prize.SetMidPosition(pSprite_Buttons[iWinningID].GetMidPosition());


            // Starts the tally-update schedule 1000 ms after the burst; this is taken off again on
            // return.
            cumuTime += fSpeedUpSelectionTime;
            // Non-gem prizes update all five boxes, staggered 150 ms apart, for example five boxes
            // add 750 ms.
            if (prizeValue == 5 || prizeValue == 6) {
                // Fade out tally box prize
                sPhantomSprite_Prize.QueueFade(fTime + cumuTime + 200f, 1f, 0, 0);
                // Update tally box and add spins or update multiplier
                for (int i = 0; i < iTotalTallyBoxes; i++) {
                    if (prizeValue == 5) {
                        pTallyBoxes[i].UpdateMultiplierText(fTime + cumuTime, 1, fUpdateTextDuration);
                        
                    }
                    else if (prizeValue == 6) {
                        pTallyBoxes[i].UpdateFreeSpinsText(fTime + cumuTime, 3, fUpdateTextDuration);
                    }
                    cumuTime += 150f;
                }
            }
            else {
                // Gem prizes play a hit burst at the gem slot the prize landed in.
                PhantomSprite ae_Overlay_Pick_Hit = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_Overlay_Pick_Hit.Clone(), newPos, 0.0f);
                ae_Overlay_Pick_Hit.QueueFade(fTime + cumuTime, 0f, 1f, 0);
                ae_Overlay_Pick_Hit.QueueStartAnimation(fTime + cumuTime);
                pList_Actions.Add(ae_Overlay_Pick_Hit);

                cumuTime += pAssetMap.ae_Overlay_Pick_Hit.GetAnimationDuration(-1, -1, -1f);

                // Glow on the tally box slot only after the last pick
                if (!ShouldPickAgain(iWinningID)) {
                    // prizeValue here is a gem index, 0 to 4, as GetTallyBoxRect requires.
                    pSprite_TallyBoxGlow.SetMidPosition(GetTallyBoxRect(prizeValue).Center());
                    pSprite_TallyBoxGlow.QueueFade(fTime + cumuTime, 0f, 1f, 0);
                    pSprite_TallyBoxGlow.QueueStartAnimation(fTime + cumuTime);
                    pSprite_TallyBoxGlow.QueuePlaySound(fTime + cumuTime, pAssetMap.pSample_ThirdCollectedSparkle);

                    cumuTime += fUpdateTextDuration;
                }
            }

            // Added after the hit overlay so the prize and bag burst draw on top of it.
            pList_Actions.Add(sPhantomSprite_Prize);
            pList_Actions.Add(ae_Sym_BagOpen);

            // return time shown in ms
            return cumuTime - fSpeedUpSelectionTime;
        }

        // Displays the remaining prizes after all dollar amounts have been revealed.
        public float PlayShowUnpicked(float fTime) {
            // get current time a put all sprite animations on queue
            float itime = PhantomUtil.PhantomGetTimeMS();

            // remember where prize index is at after the last pick
            int prevPrizeIdx = iCurrentPrizeIdx;

            // Show remaining prize grey boxes and prizes
            int prizeValue;
            // Reveals the unpicked bags in button order, taking the next unused prizes from the
            // list.
            for (int i = 0; i < 18; i++) {
                if (!bHasButtonBeenClicked[i]) {
                    pSprite_Buttons[i].QueueFade(itime, 1f, 0, 0);
                    pSprite_GreyButtons[i].QueueFade(itime, 0f, 1f, 0);

                    iCurrentPrizeIdx++;
                    // Needs 18 prizes in the list in total, otherwise the index runs past the end.
                    prizeValue = pArray_PrizeList[iCurrentPrizeIdx];
                    PhantomSprite sPhantomSprite_Prize = new PhantomSprite();
                    sPhantomSprite_Prize = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.ae_PickemStaticPrizes[prizeValue].Clone(), 
                                                                                            pSprite_GreyButtons[i].GetMidPosition(), 1.0f);
                    if (prizeValue >= 0 && prizeValue <= 4) {
                        sPhantomSprite_Prize.SetColor(GetGemPrizeColor(prizeValue));
                    }
                    pList_Actions.Add(sPhantomSprite_Prize);
                }
            }

            // Gives the reveal 3 s before the award overlay appears.
            itime += 3000f;

            // create static sprites for free spin counter
            PhantomSprite pFreeSpinTally = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFreeGameTallyFont, _CENTER, 1f, string.Empty, 1f);
            // The last picked prize chooses the awarded box, so it must be a gem value 0 to 4 to
            // index pTallyBoxes.
            prizeValue = pArray_PrizeList[prevPrizeIdx];
            pFreeSpinTally.SetText(pTallyBoxes[prizeValue].iFreeSpins.ToString());
            PhantomSprite pMultipierTally = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pFreeGameTallyFont, _CENTER, 1f, string.Empty, 1f);
            pMultipierTally.SetText(pTallyBoxes[prizeValue].iMultiplier.ToString());
            // replace text sprite in AE comp file
            pSprite_Overlay_FreeSpinOverlay.GetAEComp().ReplaceLayerWithPhantomSprite(4, pMultipierTally, false);
            pSprite_Overlay_FreeSpinOverlay.GetAEComp().ReplaceLayerWithPhantomSprite(5, pFreeSpinTally, false);
            pSprite_Overlay_FreeSpinOverlay.SetMidPosition(pAssetMap.coordLoader.GetRect(74).Center());
            pSprite_Overlay_FreeSpinOverlay.QueueFade(itime, 0f, 1f, 0f);
            pSprite_Overlay_FreeSpinOverlay.QueueScale(itime, 0f, 1f, fUpdateTextDuration);

            // delay prize transition
            itime += 2000;

            // add transition coins
            pSprite_TransitionCoinsB.QueueFade(itime, 0f, 1f, 0f);
            pSprite_TransitionCoinsB.QueueStartAnimation(itime);
            
            pSprite_TransitionCoinsB.QueuePlaySound(itime, pAssetMap.pSample_TransCoins);

            // move and scale the spin/multiplier overlay
            pSprite_Overlay_FreeSpinOverlay.QueueMoveFromCurrentPosition(itime, _CENTER, fUpdateTextDuration);
            pSprite_Overlay_FreeSpinOverlay.QueueScale(itime, 1f, 1.3f, fUpdateTextDuration);

            // itime is not used after this, and the returned 6000 ms is fixed rather than derived
            // from itime.
            itime += fSpeedUpSelectionTime;

        	return 6000f;
        }

        // Called once all other "Draw" functions have finished. Used to transition back to the Base Game.
        public float PlayOutro(float fTime) {
            // fade transition coins and spin overlay
            pSprite_TransitionCoinsB.QueueFade(fTime + 500, 1f, 0f, 0);
            pSprite_TransitionCoinsB.QueueStopAnimation(fTime + 500);
            // Scale-out ends at fTime + 850, and the fade is timed to that point.
            pSprite_Overlay_FreeSpinOverlay.QueueScale(fTime + 350, 1.3f, 0f, 500);
            pSprite_Overlay_FreeSpinOverlay.QueueFade(fTime + 350 + 500, 1f, 0f, 0f);
           
            // Fade intro stuff
            pSprite_Background.QueueFadeFromCurrent(fTime, 0f, 0);
            FadeTallyBoxes(fTime, 1f, 0f, 0f);

            // Fade sprite animation
            pSprite_TallyBoxGlow.QueueStopAnimation(fTime);
            pSprite_TallyBoxGlow.QueueFadeFromCurrent(fTime, 0f, 0);

            for (int i = 0; i < 18; i++) {
                pSprite_Buttons[i].QueueFadeFromCurrent(fTime, 0f, 0f);
                pSprite_GreyButtons[i].QueueFadeFromCurrent(fTime, 0f, 0);
            }

            // Stop all applicable sprite animations and fade out
            pList_Actions.Clear();

            return 0f;

        }

        // Let's us tell the game what to do when it's done with the bonus.
        public float PlayPayAndLeave(float fTime) {
        	return 0;
        }

        // Called when the game ends. Cleanup any allocated data here.
        public void DeInit() {

        }

        public bool ShouldPickAgain(int iWinningID) {
            // True while fewer prizes have been revealed than the required pick count, for example
            // 3 picks needed and index 1 means 2 revealed, so pick again.
            return iTotalPicksRequired > ((iCurrentPrizeIdx + 1)) ? true : false;
        }

        private void InitTallyBoxes() {
            int i;
            int j;

            // Coordinate ids for tally box i's text, in the same order as the gem colors.
            int[] multiplierCoordMap = { 58, 59, 60, 61, 62 };

            int[] freeSpinsCoordMap = { 53, 54, 55, 56, 57 };


            pTallyBoxes = new ReelRichesFortuneAgePickemTallyBox[iTotalTallyBoxes];
            // Create tally box; prepare text, slots, sprite for scoring
            for (i = 0; i < iTotalTallyBoxes; i++) {
                PhantomSprite txtFreeSpins = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pLuckyPick_FreeSpinCounterFont, pAssetMap.coordLoader.GetRect(freeSpinsCoordMap[i]).Center(), 0.0f, string.Empty, 1.0f);
                PhantomSprite txtMultiplier = PhantomSpriteFactory.CreateFontSprite(pAssetMap.pLuckyPick_MultiplierFont, pAssetMap.coordLoader.GetRect(multiplierCoordMap[i]).Center(), 0.0f, string.Empty, 1.0f);
                
                PhantomRect[] slotRects = new PhantomRect[iTotalGemSlots];
                int[] slotCoords = GetSlotGemCoords(i);
                for (j = 0; j < iTotalGemSlots; j++) {
                    slotRects[j] = pAssetMap.coordLoader.GetRect(slotCoords[j]);
                }

                pTallyBoxes[i] = new ReelRichesFortuneAgePickemTallyBox(txtFreeSpins, txtMultiplier, slotRects);
            }
        }

        private void ResetTallyBoxes() {
            for (int i = 0; i < iTotalTallyBoxes; i++) {
                // Store the free spin text value
                int numFreeSpins = pMathModel.GetPickemFreeSpinsReward(i);
                pTallyBoxes[i].SetFreeSpinsText(numFreeSpins);

                // Store the multiplier text value
                int multiplierInc = pMathModel.GetPickemMutliplierReward(i);
                pTallyBoxes[i].SetMultiplierText(multiplierInc);

                // Reset all the gem slots
                pTallyBoxes[i].Reset();
            }
        }

        /// <summary>
        /// Each box uses three consecutive coordinate ids starting at 38 + 3 × box; an out-of-range
        /// box gets all zeros.
        /// </summary>
        private int[] GetSlotGemCoords(int tallyBox) {
            int[] gemCoords = new int[iTotalGemSlots];
            switch (tallyBox) {
                case 0:
                gemCoords[0] = 38;
                gemCoords[1] = 39;
                gemCoords[2] = 40;
                break;
                case 1:
                gemCoords[0] = 41;
                gemCoords[1] = 42;
                gemCoords[2] = 43;
                break;
                case 2:
                gemCoords[0] = 44;
                gemCoords[1] = 45;
                gemCoords[2] = 46;
                break;
                case 3:
                gemCoords[0] = 47;
                gemCoords[1] = 48;
                gemCoords[2] = 49;
                break;
                case 4:
                gemCoords[0] = 50;
                gemCoords[1] = 51;
                gemCoords[2] = 52;
                break;
                default:
                break;
            }
            return gemCoords;
        }

        private void FadeTallyBoxes(float time, float fadeIn, float fadeOut, float duration) {
            for (int i = 0; i < iTotalTallyBoxes; i++) {
                pTallyBoxes[i].Fade(time, fadeIn, fadeOut, duration);
            }
        }

        private PhantomColor GetGemPrizeColor(int prizeValue) {
            PhantomColor prizeColor;
            switch (prizeValue) {
                // The tint order must match the tally box order used in GetPrizeLandingPoint.
                case (int) PrizeValues.Yellow:
                prizeColor = _COLOR_YELLOW;
                break;
                case (int) PrizeValues.Green:
                prizeColor = _COLOR_GREEN;
                break;
                case (int) PrizeValues.Red:
                prizeColor = _COLOR_RED;
                break;
                case (int) PrizeValues.Blue:
                prizeColor = _COLOR_BLUE;
                break;
                case (int) PrizeValues.Purple:
                prizeColor = _COLOR_PURPLE;
                break;
                default:
                prizeColor = _COLOR_YELLOW;
                break;
            }

            return prizeColor;
        }

        private PhantomPoint GetPrizeLandingPoint(int prizeValue) {
            PhantomPoint landingPoint;
            switch (prizeValue) {
                case (int) PrizeValues.Yellow:
                case (int) PrizeValues.Green:
                case (int) PrizeValues.Red:
                case (int) PrizeValues.Blue:
                case (int) PrizeValues.Purple:
                
                    // Takes the first free slot and marks it used; a fourth gem of the same color
                    // gets -1 and indexes out of range.
                    int availableGemSlot = pTallyBoxes[prizeValue].GetNextAvailableGemSlot();
                    pTallyBoxes[prizeValue].SetGemSlotOccupied(availableGemSlot);
                    landingPoint = pTallyBoxes[prizeValue].pGemSlotRects[availableGemSlot].Center();

                break;
                case (int) PrizeValues.MultiplierIncrease:
                    PhantomRect multiplierCoord = pAssetMap.coordLoader.GetRect(63);
                    landingPoint = multiplierCoord.Center();
                    break;
                case (int) PrizeValues.FreeSpins:
                // Anything that is not a gem or multiplier lands on the free spin counter.
                default:
                    // Free spins
                    landingPoint = pAssetMap.coordLoader.GetRect(64).Center();
                break;
            }

            return landingPoint;
        }

        private PhantomRect GetTallyBoxRect(int prizeValue) {
            int[] glowCoords = {65, 66, 67, 68, 69};
            // Only valid for 0 to 4; the glow coords follow the tally box order.
            return pAssetMap.coordLoader.GetRect(glowCoords[prizeValue]);
        }

        public delegate PhantomRect DelegateGetPickemButtonRect(int buttonIndex);

	}

}
