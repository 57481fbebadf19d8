/*
 * Drives a pot that fills with coins as bat animations fly into it, plus a burst animation of the
 * pot. StartBatAnim spawns a bat for each reel and row position that maps to one of nine bat
 * compositions. Update ticks the sprites, removes and counts each bat whose queued actions are
 * complete, and raises the pot one coin level after every iBatsFlyPerFill bats, up to nine levels.
 * StartPotBurstAnimation swaps the idle pot for the burst showing the same coin level, and
 * ResetBowl fades the pot back in at level 0.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
    public class EightyEightFortunesHDBatBowl
    {

        #region "Variables"
        protected EightyEightFortunesHDAssetMap assetMap_EEF;

        protected PhantomSprite pSprite_Pot = new PhantomSprite();
        protected PhantomSprite pSprite_PotBurst = new PhantomSprite();

        /// <summary>
        /// Bats arrived since the last reset. iBatsFlyPerFill is the divisor of the modulus in
        /// Update, so it must be non-zero, or a DivideByZeroException is thrown.
        /// </summary>
        private int iBatsFlyInBowlCount;
        private int iBatsFlyPerFill;

        private const int MAX_COIN_LEVELS = 9;
        private int iCurrentCoinLevel;

        private PhantomArrayList<PhantomSprite> pList_FuBatsSprites = new PhantomArrayList<PhantomSprite>();

        /// <summary>
        /// Layer numbers for coin levels 0-8: level n uses layer n + 2 in both the idle pot and the
        /// burst compositions.
        /// </summary>
        private int[] iIdlePotCoinLayers = new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        private int[] iPotBurstCoinLayers = new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 10};
        /// <summary>
        /// Indexed as [reel][row]. Reels 1-3 with rows 1-3 map to bat compositions 0-8, while reels
        /// 0 and 4 are null and rows 0 and 4 hold -1, so those positions get no bat.
        /// </summary>
        private int[][] iFuBatAEIndexes = new int[5][];

        #endregion


        #region "System Methods"
        public EightyEightFortunesHDBatBowl(EightyEightFortunesHDAssetMap assetMap, int batsFlyPerFill)
        {
            this.assetMap_EEF = assetMap;
            this.iBatsFlyPerFill = batsFlyPerFill;

            this.iBatsFlyInBowlCount = 0;
            float fCurTime = PhantomUtil.PhantomGetTimeMS();

            // The idle pot is visible (fade 1) and animating from construction, while the burst is
            // created at fade 0 and stays hidden until StartPotBurstAnimation.
            pSprite_Pot = CreateAnimatingAECompSprite(assetMap.ae_PotIdle, 1.0f);
            pSprite_Pot.QueueStartAnimation(fCurTime);
            ResetPotCoinLevels();

            pSprite_PotBurst = CreateAnimatingAECompSprite(assetMap_EEF.ae_PotExplosion);

            this.iFuBatAEIndexes[0] = null;
            this.iFuBatAEIndexes[1] = new int[] { -1, 0, 1, 2, -1};
            this.iFuBatAEIndexes[2] = new int[] { -1, 3, 4, 5, -1 };
            this.iFuBatAEIndexes[3] = new int[] { -1, 6, 7, 8, -1 };
            this.iFuBatAEIndexes[4] = null;


        }
        #endregion


        #region "Methods"
        public void ResetBowl()
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();

            this.pList_FuBatsSprites.Clear();

            // The pot fades back in and the burst fades out over 1500 ms; bats still in flight are
            // dropped without being counted.
            pSprite_Pot.QueueFade(fCurTime, 0.0f, 1.0f);
            pSprite_PotBurst.QueueFade(fCurTime, 1.0f, 0.0f, 1500);

            ResetPotCoinLevels();
        }

        public void StartPotBurstAnimation(float fTime)
        {
            // The burst layers are set before the burst fades in, so it shows the same coin level
            // as the pot it replaces. The lid sound plays at fTime and the coin burst sound 3500
            // ms later.
            pSprite_Pot.QueueFade(fTime, 1.0f, 0.0f);

            SetPotBurstToCurrentCoinLevel();
            pSprite_PotBurst.QueueFade(fTime, 0.0f, 1.0f);
            pSprite_PotBurst.QueueStartAnimation(fTime);
            pSprite_PotBurst.QueuePlaySound(fTime, assetMap_EEF.pSample_lid_closing_long);
            pSprite_PotBurst.QueuePlaySound(fTime + 3500, assetMap_EEF.pSample_coin_burst);
            
        }

        /// <summary>
        /// reelID must be 0-4, and for reels 1-3 rowID must be 0-4, because the arrays are indexed
        /// without range checks. Example: reel 2, row 3 selects composition 5, which fades in and
        /// starts 350 ms after startTime.
        /// </summary>
        public void StartBatAnim(float startTime, int reelID, int rowID)
        {
	        if (iFuBatAEIndexes[reelID] != null)
	        {
		        if (iFuBatAEIndexes[reelID][rowID] != -1)
		        {
			        int batAEIndex = iFuBatAEIndexes[reelID][rowID];
            
			        PhantomSprite batAnim = CreateAnimatingAECompSprite(assetMap_EEF.ae_FuBatAnims[batAEIndex].Clone());

			        float fCurTime = startTime + 350;
			        batAnim.QueueFade(fCurTime, 0.0f, 1.0f);
			        batAnim.QueueStartAnimation(fCurTime);

			        this.pList_FuBatsSprites.Add(batAnim);
			    }
	        }
        }

        public void SetBatsFlyPerFill(int batsFlyePerFill)
        {
            this.iBatsFlyPerFill = batsFlyePerFill;
        }

        public void Update()
        {
            this.pSprite_Pot.Update();
            this.pSprite_PotBurst.Update();

            for (int i = 0; i < this.pList_FuBatsSprites.Size(); i++)
            {
                this.pList_FuBatsSprites.At(i).Update();

                if (this.pList_FuBatsSprites.At(i).ActionsComplete())
                {
                    this.iBatsFlyInBowlCount++;

                    // Example with iBatsFlyPerFill 3: the 3rd, 6th and 9th bats each add one coin
                    // level.
                    if (this.iBatsFlyInBowlCount % this.iBatsFlyPerFill == 0)
                        AddCoinsToBowl();

                    this.pList_FuBatsSprites.RemoveAt(i);
                    // RemoveAt shifts the later sprites down, so the index is stepped back to
                    // avoid skipping the next bat.
                    i--;
                }
            }
        }

        public void Draw()
        {
            this.pSprite_Pot.Draw();
            this.pSprite_PotBurst.Draw();

            for (int i = 0; i < this.pList_FuBatsSprites.Size(); i++)
            {
                this.pList_FuBatsSprites.At(i).Draw();
            }
        }
        #endregion

        #region "Helper Methods"

        /// <summary>
        /// Hides all nine coin layers, then shows only layer 2 (level 0), and zeroes the bat count
        /// so filling starts over.
        /// </summary>
        private void ResetPotCoinLevels()
        {
	        for (int i = 0; i < MAX_COIN_LEVELS; i++)
	        {
		        pSprite_Pot.GetAEComp().SetLayerDisabled(iIdlePotCoinLayers[i], true);
	        }

	        iCurrentCoinLevel = 0;
	        pSprite_Pot.GetAEComp().SetLayerDisabled(iIdlePotCoinLayers[iCurrentCoinLevel], false);

	        iBatsFlyInBowlCount = 0;
        }

        private  void SetPotBurstToCurrentCoinLevel()
        {
	        // Example: at level 2, burst layers 2, 3 and 4 are enabled and layers 5-10 are
	        // disabled.
	        for (int i = 0; i < MAX_COIN_LEVELS; i++)
	        {
		        if (i <= iCurrentCoinLevel)
		        {
			        pSprite_PotBurst.GetAEComp().SetLayerDisabled(iPotBurstCoinLayers[i], false);
		        }
		        else
		        {
			        pSprite_PotBurst.GetAEComp().SetLayerDisabled(iPotBurstCoinLayers[i], true);
		        }
	        }
        }

        private void AddCoinsToBowl()
        {
	        // Level 8 (layer 10) is the cap; fills after that leave the pot unchanged.
	        if (iCurrentCoinLevel < MAX_COIN_LEVELS - 1)
	        {
		        iCurrentCoinLevel++;
		        pSprite_Pot.GetAEComp().SetLayerDisabled(iIdlePotCoinLayers[iCurrentCoinLevel], false);
	        }
        }

        private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition anim, float fade = 0)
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
