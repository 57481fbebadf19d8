namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst
{
    /// <summary>
    /// The DoubleMoneyBurst transition with this game's assets (no ball background) and its own
    /// bonus messages; the timed sequences are the same.
    /// </summary>
    public class HydraMoneyBurstTransition : RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.HydraDoubleMoneyBurstTransition
    {
        public HydraMoneyBurstTransition()
        {
            //Empty Constructor
        }

        /// <summary>
        /// Must run before any other method. sourceCoords needs at least 9 entries (0 and 2 to 8)
        /// and destinationCoords at least 16 (0 and 2 to 15).
        /// </summary>
        public void InitAssets(HydraMoneyBurstAssetMap assetMap, PhantomRect[] sourceCoords, PhantomRect[] destinationCoords)
        {
            InitAssets(sourceCoords, destinationCoords, assetMap.pFont_BigWinAndTally, assetMap.pFont_MessageBar,
                null, assetMap.pTexture_GoldRing, assetMap.pTexture_RedBall, assetMap.pTileMap_RedBallOpens,
                assetMap.pTexture_TransitionCreditsWon, assetMap.pTexture_TransitionNE, assetMap.pTexture_TransitionNW,
                assetMap.pTexture_TransitionSE, assetMap.pTexture_TransitionSW,
                assetMap.pSample_MoneyBurstTransitionOpen, assetMap.pSample_MoneyBurstTransCloseV4);
        }

        /// <summary>
        /// Replaces the message with one built for the trigger style, a bit set: 1 = subreels
        /// held, 2 = bonus symbols, 3 = both. Any other value only logs a warning and leaves the
        /// list empty, so no message is shown.
        /// </summary>
        protected override void SetTransitionInText(int iFreeSpinCount, int iBonusType)
        {
            pList_MessageTextSprites.Clear();
            switch (iBonusType)
            {
                case 1:
                    pList_MessageTextSprites.Add(new PhantomSprite(iFreeSpinCount.ToString() + " FREE SPINS", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("AWARDED WITH", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("REELS", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("HELD", pFont_Message));

                    // Four-line messages use line slots 2 to 5 of the seven-slot grid.
                    for (int i = 0; i < 4; i++)
                    {
                        pList_MessageTextSprites[i].SetMidPosition(pList_MessageLineCoordRects[i + 2].Center());
                        pList_MessageTextSprites[i].SetXScale(0.7f);
                        pList_MessageTextSprites[i].SetYScale(1.0f);
                    }
                    break;

                case 2:
                    pList_MessageTextSprites.Add(new PhantomSprite(iFreeSpinCount.ToString(), pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("FREE SPINS", pFont_Message));

                    // Slots 2 and 4 leave slot 3 empty so there is room for the enlarged count.
                    pList_MessageTextSprites[0].SetMidPosition(pList_MessageLineCoordRects[2].Center());
                    pList_MessageTextSprites[1].SetMidPosition(pList_MessageLineCoordRects[4].Center());

                    pList_MessageTextSprites[0].SetXScale(2f);
                    pList_MessageTextSprites[0].SetYScale(2.5f);
                    pList_MessageTextSprites[1].SetXScale(1.0f);
                    pList_MessageTextSprites[1].SetYScale(1.5f);
                    break;

                case 3:
                    pList_MessageTextSprites.Add(new PhantomSprite(iFreeSpinCount.ToString(), pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("FREE SPINS", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("AWARDED WITH", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("BONUS SYMBOLS", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("AND", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("REELS", pFont_Message));
                    pList_MessageTextSprites.Add(new PhantomSprite("HELD", pFont_Message));

                    for (int i = 0; i < 7; i++)
                    {
                        pList_MessageTextSprites[i].SetMidPosition(pList_MessageLineCoordRects[i].Center());
                        pList_MessageTextSprites[i].SetXScale(0.7f);
                        pList_MessageTextSprites[i].SetYScale(1.0f);
                    }
                    break;

                default:
                    PhantomLog.DebugWarning("invalid bonus given to transition.");
                    break;
            }
            // Every new line starts invisible and stays hidden until a closing sequence queues its
            // fade-in.
            for (int i = 0; i < pList_MessageTextSprites.Size(); i++)
            {
                pList_MessageTextSprites[i].SetFadeLevel(0f);
            }
        }
    }
}
