/*
 * Drives a tree display with an idle animation, a charging animation and a charged animation that
 * share one anchor point, plus three charging particle bursts. Callers feed coins through
 * AddChargeToTree, which reveals one more coin layer in both the charging and charged compositions
 * every numCoins coins and marks the tree charged after the last level. StartTreeAnimation and
 * StartTreeChargedAnimation queue timed actions on the sprites, which are advanced by Update and
 * drawn by Draw. ResetSpinBasedTreeVariables rearms the particles, while ResetTree returns the
 * coin count, layers and fades to their starting state.
 */
using UnityEngine;
using SimpleJSON;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.TreeOfWealthJadeEternity
{
    /// <summary>
    /// Gameplay class for Tree animation
    /// </summary>

    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class TreeOfWealthJadeEternityTree
    {
        /// <summary>
        /// Equals the length of iTreeCoinLayers, so a coin level is always a valid index into that
        /// array.
        /// </summary>
        private const int MAX_COIN_LEVELS = 10;
        protected TreeOfWealthJadeEternityAssetMap assetMap_TOWJE;
        private int iCoinsInTree;
        private bool isTreeCharged;

        private PhantomPoint pPoint_Mid = new PhantomPoint(0.5f, 0.5f);
        protected PhantomSprite pSprite_Tree_Idle = new PhantomSprite();
        protected PhantomSprite pSprite_Tree_Charging = new PhantomSprite();
        protected PhantomSprite pSprite_Tree_Charged = new PhantomSprite();

        private PhantomSprite[] pSprite_TreeParticle_Charging;
        private PhantomSprite pSprite_TreeParticle_Charged;
        protected PhantomSprite pSprite_ParticleIntroPotBrust;
        /// <summary>
        /// Maps coin level 0 to 9 onto composition layers 3 to 12; level 0 (layer 3) is the one
        /// visible after a reset.
        /// </summary>
        private int[] iTreeCoinLayers = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
        private int iCurrentCoinLevel = 0;

        /// <summary>
        /// Index of the next charging particle that getChargingParticle hands out; only
        /// ResetSpinBasedTreeVariables sets it back to zero.
        /// </summary>
        private int chargingParticleCounter;
        
        //----------------------------------------------------------------
        public TreeOfWealthJadeEternityTree(TreeOfWealthJadeEternityAssetMap assetMap, int coinsPerCharge, int maxCapacity)
        {
            assetMap_TOWJE = assetMap;
            iCoinsInTree = 0;

            // Every sprite below is placed at this one point.
            pPoint_Mid = assetMap_TOWJE.pCoords_Loader.GetMidPoint(3);
            pSprite_Tree_Idle = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                                        assetMap_TOWJE.aeComp_BGFS_TreeIdeal,
                                                        pPoint_Mid, 1f);
            pSprite_Tree_Idle.StartAnimation();
            
            // Each of the three particles gets its own clone of the particle system, so each can
            // be started on its own.
            pSprite_TreeParticle_Charging = new PhantomSprite[3];
            for(int i = 0; i < 3; i++)
            {
                pSprite_TreeParticle_Charging[i] = 
                    PhantomSpriteFactory.CreateParticleSprite(assetMap_TOWJE.pParticle_TreeCharging.Clone(), 
                                                              pPoint_Mid, 1f, true, true);
            }
            
            // Tree_Charging
            pSprite_Tree_Charging = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                                        assetMap_TOWJE.aeComp_TreeCharging,
                                                        pPoint_Mid, 1f);

            pSprite_Tree_Charged = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                                        assetMap_TOWJE.aeComp_TreeCharged, 
                                                        pPoint_Mid, 0f);
            pSprite_TreeParticle_Charged = new PhantomSprite();
            pSprite_TreeParticle_Charged.CreateFromParticleSystem(assetMap_TOWJE.pParticle_TreeCharged.Clone());
            // The charged composition shows its particle effect through layer 13, which is
            // replaced with a copy of the charged particle sprite.
            pSprite_Tree_Charged.GetAEComp().ReplaceLayerWithPhantomSprite(13, pSprite_TreeParticle_Charged.Clone(), false);

            // The level is still 0 here, so only layer 3 stays enabled.
            ResetTreeCoinLevels();
        }

        //----------------------------------------------------------------
        public void Draw()
        {
                // Draws every sprite each call; which tree sprite shows depends on its fade level.
                pSprite_Tree_Charging.Draw();
                pSprite_Tree_Charged.Draw();
                pSprite_Tree_Idle.Draw();
                for (int i = 0; i < 3; i++)
                {
                    pSprite_TreeParticle_Charging[i].Draw();
                }
        }

        //----------------------------------------------------------------
        public void Update()
        {
            // Advances all sprites, including their queued actions.
            for (int i = 0; i < 3; i++)
            {
                pSprite_TreeParticle_Charging[i].Update();
            }
            pSprite_Tree_Idle.Update();
            pSprite_Tree_Charging.Update();
            pSprite_Tree_Charged.Update();
        }

        //----------------------------------------------------------------
        public void StartTreeAnimation(float fTime)
        {

            // Both starts are delayed by 300 past the given time; for fTime 1000 they begin at
            // 1300.
            fTime += 300;
            pSprite_Tree_Charging.SetFadeLevel(1f);
            // Each call uses the next of the three particles until ResetSpinBasedTreeVariables
            // runs.
            getChargingParticle().QueueStartAnimation(fTime);
            pSprite_Tree_Charging.QueueStartAnimation(fTime);
        }

        //----------------------------------------------------------------
        private PhantomSprite getChargingParticle()
        {
            PhantomSprite result = new PhantomSprite();
            // After all three are used, the result is a new sprite outside the array, which Draw
            // and Update never touch.
            if (chargingParticleCounter < pSprite_TreeParticle_Charging.Length)
            {
                result = pSprite_TreeParticle_Charging[chargingParticleCounter];
                chargingParticleCounter++;
            }
            return result;

        }

        //----------------------------------------------------------------
        public void ResetSpinBasedTreeVariables()
        {
            // Also stops the particles and drops any starts still queued, so a new spin begins
            // with none pending.
            chargingParticleCounter = 0;
            for (int i = 0; i < 3; i++)
            {
                pSprite_TreeParticle_Charging[i].StopAnimation();
                pSprite_TreeParticle_Charging[i].ClearActionsQueue();
            }
        }

        //----------------------------------------------------------------
        public void StartTreeChargedAnimation(float fTime)
        {
            float offset = 0f;
            float duration = 100f;
            // Crossfades from charging to charged over 100 starting at fTime; at fTime 2000 the
            // fade runs 2000 to 2100 and the charged animation and glow sound start at 2750.
            pSprite_Tree_Charging.QueueFadeFromCurrent((fTime + offset), 0, duration);
            pSprite_Tree_Charged.QueueFadeFromCurrent((fTime + offset), 1, duration);
            offset += 750f;
            pSprite_Tree_Charged.QueueStartAnimation((fTime + offset));
            pSprite_Tree_Charged.QueuePlaySound((fTime + offset), assetMap_TOWJE.sample_fx_tree_glow);


        }
        //----------------------------------------------------------------
        public void AddChargeToTree(int numCoins, float fTime)
        {
            float offset = 300f;

            // Once charged, further coins are not counted.
            if (GetIsTreeCharged()) return;

            iCoinsInTree++;

            // Every numCoins-th coin advances one level, so numCoins must be positive. With
            // numCoins 5, coins 5 to 45 reveal layers 4 to 12 and coin 50 charges the tree.
            if (iCoinsInTree % numCoins == 0)
            {
                if (iCurrentCoinLevel + 1 < MAX_COIN_LEVELS)
                {
                    // Passing false enables the next layer at fTime + 300; earlier layers are not
                    // disabled here, so revealed layers stay on until ResetTreeCoinLevels.
                    pSprite_Tree_Charging.QueueDisableAECompLayer((fTime + offset), iTreeCoinLayers[iCurrentCoinLevel + 1], false);
                    pSprite_Tree_Charged.QueueDisableAECompLayer((fTime + offset), iTreeCoinLayers[iCurrentCoinLevel + 1], false);
                    iCurrentCoinLevel++;
                }
                else
                {
                    // Reached on the coin that would move past the last level.
                    SetTreeCharged(true);
                }
            }
        }

        private void SetTreeCharged(bool value)
        {
            isTreeCharged = value;
        }
        //----------------------------------------------------------------
        public bool GetIsTreeCharged()
        {
            return isTreeCharged;
        }
        //----------------------------------------------------------------
        public void ResetTree()
        {
            iCoinsInTree = 0;
            iCurrentCoinLevel = 0;
            // Clears the flag so AddChargeToTree counts coins again.
            SetTreeCharged(false);
            pSprite_Tree_Charged.StopAnimation();
            pSprite_Tree_Charged.ClearActionsQueue();
            // Hides the charged sprite and shows the charging one again, undoing the crossfade
            // from StartTreeChargedAnimation.
            pSprite_Tree_Charged.SetFadeLevel(0f);
            pSprite_Tree_Charging.SetFadeLevel(1f);

            // Must follow the level reset above so the layer reenabled is layer 3.
            ResetTreeCoinLevels();
        }

        //----------------------------------------------------------------
        private void ResetTreeCoinLevels()
        {
            // Disables all ten coin layers in both compositions, then reenables only the one for
            // the current level.
            for (int i = 0; i < MAX_COIN_LEVELS; i++)
            {
                pSprite_Tree_Charging.GetAEComp().SetLayerDisabled(iTreeCoinLayers[i], true);
                pSprite_Tree_Charged.GetAEComp().SetLayerDisabled(iTreeCoinLayers[i], true);
            }
            pSprite_Tree_Charging.GetAEComp().SetLayerDisabled(iTreeCoinLayers[iCurrentCoinLevel], false);
            pSprite_Tree_Charged.GetAEComp().SetLayerDisabled(iTreeCoinLayers[iCurrentCoinLevel], false);
        }
    }
}
