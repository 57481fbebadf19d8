/*
 * Drives a three-choice pick bonus. It builds sprites from an EpicMonopolyAssetMap, and each Play
 * method queues fades, animations, sounds and text changes from a given start time, then returns
 * how long that stage takes. Prizes come from a list consumed from the front. PlayShowPicked takes
 * one entry for the chosen item, then PlayShowUnpicked takes one per button the palette reports
 * active, so the list must be ordered that way and hold enough entries. Update advances every
 * sprite each frame and Draw layers them. DeInit calls nullPointers on the sprites.
 */
using RENNOTIA.Foundation.Cloud.Amazon;
using RENNOTIA.Foundation.Data;
using RENNOTIA.Foundation.Services;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
    public class EpicMonopolyWWPickemMediaController : IPickemBonusMediaController
    {
        //an asset map for the bass game stuff...
        private EpicMonopolyAssetMap assetMap_Base;
        /// <summary>
        /// Used only to ask which of buttons 0–2 are still active when revealing the other prizes.
        /// </summary>
        private HydraPhantomButtonPalette pPalette_Buttons;
		/// <summary>
		/// Each entry is read as [0] = base prize value and [1] = prize type. The constructor
		/// replaces this initial empty list with the caller's list.
		/// </summary>
		private PhantomArrayList<int[]> pList_Prizes = new PhantomArrayList<int[]>();
		/// <summary>
		/// Never drawn. It is only updated, so the sounds queued on it by PlayShowPicked are
		/// processed.
		/// </summary>
		private PhantomSprite pSprite_WWSoundPlayer = new PhantomSprite();
		private PhantomSprite pSprite_WWBackground = new PhantomSprite();
		private PhantomSprite pSprite_WWMrMBlink = new PhantomSprite();
		private PhantomSprite pSprite_WWMrMTurn = new PhantomSprite();
		private PhantomSprite pSprite_WWMrMTurnBack = new PhantomSprite();
		private PhantomSprite pSprite_WWWaterParticle = new PhantomSprite();
		private PhantomSprite pSprite_WWMoneyFalling = new PhantomSprite();
		private PhantomSprite pSprite_WWPickMe = new PhantomSprite();
		/// <summary>
		/// Two number sprites that become layers 0 and 1 of the falling-money composition and
		/// alternate showing each increment.
		/// </summary>
		private PhantomSprite[] pSprites_WWMoneyFallingFont = new PhantomSprite[2];
        private PhantomSprite[] pSprites_WWPrizesGold = new PhantomSprite[3];
        private PhantomSprite[] pSprites_WWPrizesGrey = new PhantomSprite[3];
        private PhantomSprite[] pSprites_WWGrey = new PhantomSprite[3];
        private PhantomSprite[] pSprites_WWGold = new PhantomSprite[3];
        /// <summary>
        /// One font sprite per choice is placed in both the grey and the gold composition of that
        /// index. Setting its text or font changes what both show.
        /// </summary>
        private PhantomSprite[] pSprites_WWFont = new PhantomSprite[3];
        private PhantomSprite[] pSprites_WWLensFlare = new PhantomSprite[3];
        private PhantomPoint pPoint_Mid = new PhantomPoint(0.5f, 0.5f);
		/// <summary>
		/// Set by PlayShowPicked from the front of pList_Prizes.
		/// </summary>
		private int[] iWinningPrizeArray;
        /// <summary>
        /// Every displayed amount is multiplied by this before formatting. The formatter also gets
        /// a flag that is true when it is 100 or more.
        /// </summary>
        private long m_iBetPerLine = 1;
        /// <summary>
        /// Multiplies each prize's base value before display.
        /// </summary>
        private int iWheelMultiplier = 1;
        private bool _bShowAsCash = false;
        /// <summary>
        /// InitPhantomSprites runs at the end and reads the asset map's textures, compositions,
        /// fonts and coordinates, so assetMap_Base must already be loaded.
        /// </summary>
        public EpicMonopolyWWPickemMediaController( EpicMonopolyAssetMap assetMap_Base, HydraPhantomButtonPalette pPalette, PhantomArrayList<int[]> pList, int iWheelMultiplier, long m_iBetPerLine, bool bShowAsCash )
        {
            this.assetMap_Base = assetMap_Base;
            this.pPalette_Buttons = pPalette;
			this.pList_Prizes = pList;
            this.iWheelMultiplier = iWheelMultiplier;
            this.m_iBetPerLine = m_iBetPerLine;
            this._bShowAsCash = bShowAsCash;
            InitPhantomSprites();
        }

        /// <summary>
        /// Builds every sprite once. Composition sprites start at fade level 0, so nothing shows
        /// until a Play method queues a fade in.
        /// </summary>
        private void InitPhantomSprites()
        {
            int i = 0;

            pSprite_WWBackground = new PhantomSprite();
            pSprite_WWBackground.CreateFromPhantomTexture(assetMap_Base.pTexture_WaterWorksBG);
            pSprite_WWBackground.SetFadeLevel(0.0f);
            pSprite_WWBackground.SetMidPosition(assetMap_Base.coords_EpicMonopoly.GetMidPoint(125));

            pSprite_WWMoneyFalling = new PhantomSprite();
            // Each sprite gets a Clone() of the asset map's composition rather than the asset
            // map's own instance.
            pSprite_WWMoneyFalling.CreateFromAnimatingAEComposition(assetMap_Base.aeComp_WWNumbersFall.Clone());
            pSprite_WWMoneyFalling.SetFadeLevel(0.0f);
            pSprite_WWMoneyFalling.SetMidPosition(pPoint_Mid);

            pSprite_WWPickMe = new PhantomSprite();
            pSprite_WWPickMe.CreateFromAnimatingAEComposition(assetMap_Base.aeComp_WWIntro.Clone());
            pSprite_WWPickMe.SetFadeLevel(0.0f);
            pSprite_WWPickMe.SetMidPosition(pPoint_Mid);

            pSprite_WWMrMBlink = new PhantomSprite();
            pSprite_WWMrMBlink.CreateFromAnimatingAEComposition(assetMap_Base.aeComp_WWMrMBlink.Clone());
            pSprite_WWMrMBlink.SetFadeLevel(0.0f);
            pSprite_WWMrMBlink.SetMidPosition(pPoint_Mid);

            pSprite_WWMrMTurn = new PhantomSprite();
            pSprite_WWMrMTurn.CreateFromAnimatingAEComposition(assetMap_Base.aeComp_WWMrMTurnToLook.Clone());
            pSprite_WWMrMTurn.SetFadeLevel(0.0f);
            pSprite_WWMrMTurn.SetMidPosition(pPoint_Mid);

            pSprite_WWMrMTurnBack = new PhantomSprite();
            // Uses the same composition as MrMTurn with its playback flipped. PlayShowUnpicked
            // shows this sprite in place of MrMTurn.
            pSprite_WWMrMTurnBack.CreateFromAnimatingAEComposition(assetMap_Base.aeComp_WWMrMTurnToLook.Clone());
            pSprite_WWMrMTurnBack.SetFadeLevel(0.0f);
            pSprite_WWMrMTurnBack.SetMidPosition(pPoint_Mid);
			pSprite_WWMrMTurnBack.FlipAnimationPlayback();

            pSprite_WWWaterParticle = new PhantomSprite();
            pSprite_WWWaterParticle.CreateFromParticleSystem(assetMap_Base.pPart_WWWaterFaucet);
            pSprite_WWWaterParticle.SetMidPosition(pPoint_Mid);

            // The falling-money font sprites start with empty text and become layers 0 and 1 of
            // the falling-money composition. PlayShowPicked later queues their text.
            for (i = 0; i < pSprites_WWMoneyFallingFont.Length; i++)
            {
                pSprites_WWMoneyFallingFont[i] = new PhantomSprite();
                pSprites_WWMoneyFallingFont[i].CreateFromText(string.Empty, assetMap_Base.pFont_RRGold);
                pSprites_WWMoneyFallingFont[i].SetDrawWithinWidth(assetMap_Base.coords_EpicMonopoly.GetRect(151).w);
                pSprites_WWMoneyFallingFont[i].SetScale(0.9f);
                pSprite_WWMoneyFalling.GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(i, pSprites_WWMoneyFallingFont[i], false);
            }

            // For each choice, it assembles a grey (unpicked) and a gold (picked) composition.
            // Gold uses tile 0 of the prize tile map, and grey uses tile 2.
            for (i = 0; i < 3; i++)
            {
                pSprites_WWPrizesGold[i] = new PhantomSprite();
                pSprites_WWPrizesGold[i].CreateFromTileMap(assetMap_Base.pTileMap_WWPrize);
                pSprites_WWPrizesGold[i].SetCurrentTile(0);

                pSprites_WWPrizesGrey[i] = new PhantomSprite();
                pSprites_WWPrizesGrey[i].CreateFromTileMap(assetMap_Base.pTileMap_WWPrize);
                pSprites_WWPrizesGrey[i].SetCurrentTile(2);

                pSprites_WWFont[i] = new PhantomSprite();
                pSprites_WWFont[i].CreateFromText(string.Empty, assetMap_Base.pFont_WWGold);
                pSprites_WWFont[i].SetDrawWithinWidth(assetMap_Base.coords_EpicMonopoly.GetRect(151).w);
                pSprites_WWFont[i].SetScale(0.9f);

                pSprites_WWLensFlare[i] = new PhantomSprite();
                pSprites_WWLensFlare[i].CreateFromPhantomTexture(assetMap_Base.pTexture_LensFlare);
                pSprites_WWLensFlare[i].SetAdditive(true);

                pSprites_WWGrey[i] = new PhantomSprite();
                pSprites_WWGrey[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_WWGrey[i].Clone());
                pSprites_WWGrey[i].SetFadeLevel(0.0f);
                pSprites_WWGrey[i].SetMidPosition(pPoint_Mid);
                // Grey composition: layer 1 shows the grey prize tile and layer 2 shows the shared
                // font sprite.
                pSprites_WWGrey[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_WWPrizesGrey[i], false);
                pSprites_WWGrey[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(2, pSprites_WWFont[i], false);

                pSprites_WWGold[i] = new PhantomSprite();
                pSprites_WWGold[i].CreateFromAnimatingAEComposition(assetMap_Base.aeComp_WWSelect[i].Clone());
                pSprites_WWGold[i].SetFadeLevel(0.0f );
                pSprites_WWGold[i].SetMidPosition(pPoint_Mid);
                // Gold composition: layer 4 shows the gold prize tile, layer 5 the shared font
                // sprite and layer 3 the additive lens flare.
                pSprites_WWGold[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(4, pSprites_WWPrizesGold[i], false);
                pSprites_WWGold[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(5, pSprites_WWFont[i], false);
                pSprites_WWGold[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite(3, pSprites_WWLensFlare[i], false);

            }
        }


        /// <summary>
        /// Must run every frame for queued fades, animations and text changes to advance. The grey
        /// and gold compositions are updated here, while their layered font, tile and flare sprites
        /// are not updated directly.
        /// </summary>
        public void Update()
        {
            int i = 0;
            pSprite_WWSoundPlayer.Update();
            pSprite_WWBackground.Update();
            pSprite_WWWaterParticle.Update();
            pSprite_WWMoneyFalling.Update();
            pSprite_WWPickMe.Update();
            pSprite_WWMrMBlink.Update();
            pSprite_WWMrMTurn.Update();
            pSprite_WWMrMTurnBack.Update();

            for (i = 0; i < 3; i++)
            {
                pSprites_WWGrey[i].Update();
                pSprites_WWGold[i].Update();
            }

        }

        /// <summary>
        /// Later draws are layered over earlier ones. The background comes first and the MrM
        /// sprites come last, so they sit on top of the prize compositions.
        /// </summary>
        public void Draw()
        {
            int i = 0;
            pSprite_WWBackground.Draw();
            pSprite_WWWaterParticle.Draw();
            pSprite_WWMoneyFalling.Draw();
            pSprite_WWPickMe.Draw();

            for (i = 0; i < 3; i++)
            {
                pSprites_WWGrey[i].Draw();
            }

            for (i = 0; i < 3; i++)
            {
                pSprites_WWGold[i].Draw();
            }

            pSprite_WWMrMBlink.Draw();
            pSprite_WWMrMTurn.Draw();
            pSprite_WWMrMTurnBack.Draw();
        }

        public void ResetGFX()
        {
        }

        /// <summary>
        /// Only the sample's length is used here; it is not played. With a sample length L, both
        /// fades start at fTime + L + 500 and last 250, so the method returns L + 750.
        /// </summary>
        public float PlayIntro(float fTime)
        {
            float fTimeStart = fTime;
            float fFadeTime = 250.0f;

            fTime += assetMap_Base.pSample_en_US_ATB_WaterWorks.GetSampleLength() + 500.0f;

            pSprite_WWBackground.QueueFade(fTime, 0.0f, 1.0f, fFadeTime);
            pSprite_WWMrMBlink.QueueFade(fTime, 0.0f, 1.0f, fFadeTime);
            pSprite_WWMrMBlink.QueueStartAnimation(fTime);
            fTime += fFadeTime;

            return fTime - fTimeStart;
        }

        /// <summary>
        /// Everything happens at fTime and the sample plays immediately rather than through a
        /// queue, so the returned duration is 0.
        /// </summary>
        public float PlayActivateButtons(float fTime)
        {
            float fTimeStart = fTime;

            pSprite_WWPickMe.QueueFade(fTime, 1.0f, 1.0f, 0.0f);
            pSprite_WWPickMe.QueueStartAnimation(fTime);
            assetMap_Base.pSample_en_US_ATB_WaterWorksPickAWheel1.Play();

            return fTime - fTimeStart;
        }

		/// <summary>
		/// Pops the front prize no matter which iWinningID was picked, shows it on the gold
		/// composition of that index, then counts the amount up with falling numbers. It returns
		/// the total queued time.
		/// </summary>
		public float PlayShowPicked( float fTime, int iWinningID )
        {
            float fTimeStart = fTime;

			iWinningPrizeArray = pList_Prizes.PopFront();

			int iPrizeType = iWinningPrizeArray[1];
			// Scaled by the wheel multiplier here and by bet per line only when formatted. For
			// example, a base value of 20 with multiplier 2 gives 40.
			long iPrizeValue = iWinningPrizeArray[0] * iWheelMultiplier;

            float MinScorePlus = 1.0f;
            // The upper bound for each increment is one fifth of the prize, but never below 1. For
            // 40 it is 8; for a prize of 3 it is 1.
            float MaxScorePlus = Mathf.Max( MinScorePlus, (float)iPrizeValue/5 );

			long randomScorePlus = 0;
			long currentVisibleScore = 0;

            bool bWhileDone = false;
            bool bFirstTime = true;
            int i = 0;

            assetMap_Base.pSample_ATBWaterWheelTurn.Play();

            // Hides the blinking MrM and shows the turning one instantly, at the same moment.
            pSprite_WWMrMBlink.QueueFade( fTime, 0.0f, 0.0f, 0.0f );
            pSprite_WWMrMTurn.QueueFade( fTime, 1.0f, 1.0f, 0.0f );
            pSprite_WWMrMTurn.QueueStartAnimation( fTime );

            // Clears the pick-me sprite's pending actions before hiding it.
            pSprite_WWPickMe.ClearActionsQueue();
            pSprite_WWPickMe.QueueFade( fTime, 0.0f, 0.0f, 0.0f );

			// For any type other than -3, layer 4 of the winning gold composition, which held the
			// gold prize tile, is replaced with null.
			if( iPrizeType != -3 )
				pSprites_WWGold[iWinningID].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite( 4, null, false );

            pSprites_WWGold[iWinningID].QueueFade( fTime, 1.0f, 1.0f, 0.0f );
            pSprites_WWGold[iWinningID].QueueStartAnimation( fTime );

            pSprites_WWFont[iWinningID].SetFont( assetMap_Base.pFont_WWGold );
			// The winning font starts at a formatted zero and later receives the running total.
			pSprites_WWFont[iWinningID].SetText(HydraUtil.GetFormattedNumberStringFromPennies(0, true, (m_iBetPerLine >= 100), true, 1, _bShowAsCash));

            // Water and falling money wait until the gold reveal animation has finished.
            fTime += pSprites_WWGold[iWinningID].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1);

            // The pour sound is queued on the undrawn sound player, which Update still advances.
            pSprite_WWSoundPlayer.QueuePlaySound( fTime, assetMap_Base.pSample_ATBWaterPour, true );
            pSprite_WWWaterParticle.QueueStartAnimation( fTime );

            pSprite_WWMoneyFalling.QueueFade( fTime, 1.0f, 1.0f, 0.0f );

            // Each pass restarts the falling-money animation and fills both font sprites in turn.
            // The loop ends once the running total reaches the prize value.
            while( !bWhileDone )
            {
                pSprite_WWMoneyFalling.QueueStartAnimation( fTime );

                if( bFirstTime )
                {
                    // Only the first pass waits half an animation before the first number appears.
                    fTime += pSprite_WWMoneyFalling.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1 ) / 2;
                    bFirstTime = false;
                }

                for( i = 0; i < pSprites_WWMoneyFallingFont.Length; i ++ )
                {
                    // Random.Range on floats can return the upper bound, and the cast truncates.
                    // With bounds 1 and 8, the result is 1–7, or 8 only when exactly 8.0 is drawn.
                    randomScorePlus = ( long )UnityEngine.Random.Range( MinScorePlus, MaxScorePlus );

                    // The last increment is clamped so the total lands exactly on the prize. For
                    // example, total 36 plus a draw of 6 for a prize of 40 gives an increment of
                    // 4. The other sprite in the same pass then gets 0.
                    if( randomScorePlus + currentVisibleScore >= iPrizeValue )
                    {
                        randomScorePlus = iPrizeValue - currentVisibleScore;
                        bWhileDone = true;
                    }
                    currentVisibleScore += randomScorePlus;
                    // A zero increment blanks the sprite. This happens for a sprite left over
                    // after the total is reached, and on the first sprite when the prize value is
                    // 0.
                    if (randomScorePlus > 0)
                    {
						pSprites_WWMoneyFallingFont[i].QueueChangeText( fTime, HydraUtil.GetFormattedNumberStringFromPennies(randomScorePlus * m_iBetPerLine, true, (m_iBetPerLine >= 100), true, 1, _bShowAsCash));
                        // Each shown number plays a randomly chosen ding from the asset map's
                        // array.
                        pSprites_WWMoneyFallingFont[i].QueuePlaySound( fTime, assetMap_Base.pSamples_DingArray[UnityEngine.Random.Range( 0, assetMap_Base.pSamples_DingArray.Length )] );
                    }
                    else
                    {
                        pSprites_WWMoneyFallingFont[i].QueueChangeText( fTime, string.Empty);
                    }
                    // Each number advances time by half the falling-money animation. A prize of 10
                    // has bounds 1 and 2, so increments are nearly always 1: about ten numbers
                    // over five passes, plus the first half-duration.
                    fTime += pSprite_WWMoneyFalling.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1 ) / 2;
					// The winning font shows the total so far in pennies, scaled by bet per line.
					// For example, 12 × 100 formats 1200.
					pSprites_WWFont[iWinningID].QueueChangeText( fTime, HydraUtil.GetFormattedNumberStringFromPennies(currentVisibleScore * m_iBetPerLine, true, (m_iBetPerLine >= 100), true, 1, _bShowAsCash));
                }
            }

            // Water and the pour loop stop at the time the last number appeared.
            pSprite_WWWaterParticle.QueueStopAnimation( fTime );
			pSprite_WWSoundPlayer.QueueStopSound( fTime, assetMap_Base.pSample_ATBWaterPour, false );

            return fTime - fTimeStart;
        }

        /// <summary>
        /// Turns MrM back, then reveals every prize still offered by an active button using the
        /// grey composition. Each reveal consumes one list entry.
        /// </summary>
        public float PlayShowUnpicked( float fTime )
        {
            float fTimeStart = fTime;
            float fTimeOffset = 1000.0f;
            int i = 0;

            pSprite_WWMrMTurn.QueueFade( fTime, 0.0f, 0.0f, 0.0f );
            pSprite_WWMrMTurnBack.QueueFade( fTime, 1.0f, 1.0f, 0.0f );
            pSprite_WWMrMTurnBack.QueueStartAnimation( fTime );
            // Once the turn-back animation ends, that sprite is hidden and the blinking MrM is
            // shown again.
            pSprite_WWMrMTurnBack.QueueFade( fTime + pSprite_WWMrMTurnBack.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1 ), 0.0f, 0.0f, 0.0f );
            pSprite_WWMrMBlink.QueueFade( fTime + pSprite_WWMrMTurnBack.GetAnimatingComposition().GetAnimationDuration( -1, -1, -1 ), 1.0f, 1.0f, 0.0f );

            for( i = 0; i < 3; i ++ )
            {
                if(pPalette_Buttons.GetChildActive(i))
                {
                    // Each reveal restarts from the same point, 1000 after the start, so all grey
                    // reveals play together instead of one after another.
                    fTime = fTimeStart + fTimeOffset;

                    int[] prize = pList_Prizes.PopFront();

                    int iPrizeType = prize[1];
                    // Displayed as value × wheel multiplier × bet per line. For example, 50 × 2 ×
                    // 100 formats 10000 pennies.
                    int iPrizeValue = prize[0];

					if( iPrizeType != -3 )
						pSprites_WWGrey[i].GetAnimatingAEComp().ReplaceLayerWithPhantomSprite( 1, null, false );

                    pSprites_WWGrey[i].QueueFade( fTime, 1.0f, 1.0f, 0.0f );
                    pSprites_WWGrey[i].QueueStartAnimation( fTime );

                    // Switching the shared font sprite to the grey font also changes its look
                    // inside the gold composition of the same index.
                    pSprites_WWFont[i].SetFont( assetMap_Base.pFont_WWGrey );
					pSprites_WWFont[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(iPrizeValue * iWheelMultiplier * m_iBetPerLine, true, (m_iBetPerLine >= 100), true, 1, _bShowAsCash));

                    fTime += pSprites_WWGrey[i].GetAnimatingComposition().GetAnimationDuration( -1, -1, -1 );
                }
            }

            // With no active buttons the method returns 4000. Otherwise it returns 1000 plus the
            // grey animation length of the last active button plus 4000.
            fTime += fTimeOffset * 4;

            return fTime - fTimeStart;
        }

        /// <summary>
        /// All fades start at fTime from each sprite's current level, and fTime is not advanced, so
        /// the returned duration is 0 even though the fades take 250.
        /// </summary>
        public float PlayOutro(float fTime)
        {
            float fTimeStart = fTime;
            float fFadeTime = 250.0f;
            int i = 0;

            pSprite_WWBackground.QueueFade(fTime, pSprite_WWBackground.GetFadeLevel(), 0.0f, fFadeTime);
            pSprite_WWMrMBlink.QueueFade(fTime, pSprite_WWMrMBlink.GetFadeLevel(), 0.0f, fFadeTime);

            for (i = 0; i < 3; i++)
            {
                pSprites_WWGold[i].QueueFade(fTime, pSprites_WWGold[i].GetFadeLevel(), 0.0f, fFadeTime);
                pSprites_WWGrey[i].QueueFade(fTime, pSprites_WWGrey[i].GetFadeLevel(), 0.0f, fFadeTime);
                pSprites_WWFont[i].QueueFade(fTime, pSprites_WWFont[i].GetFadeLevel(), 0.0f, fFadeTime);
            }

            return fTime - fTimeStart;
        }

        /// <summary>
        /// Nothing is queued here, so the duration is 0.
        /// </summary>
        public float PlayPayAndLeave(float fTime)
        {
            return 0.0f;
        }

        /// <summary>
        /// Calls nullPointers on each drawn sprite and on the grey and gold compositions. The font,
        /// tile and flare sprites layered inside them are not called directly.
        /// </summary>
        public void DeInit()
        {
            int i = 0;
            pSprite_WWBackground.nullPointers();
            pSprite_WWWaterParticle.nullPointers();
            pSprite_WWMoneyFalling.nullPointers();
            pSprite_WWPickMe.nullPointers();
            pSprite_WWMrMBlink.nullPointers();
            pSprite_WWMrMTurn.nullPointers();
            pSprite_WWMrMTurnBack.nullPointers();

            for (i = 0; i < 3; i++)
            {
                pSprites_WWGrey[i].nullPointers();
                pSprites_WWGold[i].nullPointers();
            }
        }

        /// <summary>
        /// Always false, so the bonus ends after a single pick.
        /// </summary>
        public bool ShouldPickAgain(int iWinningID)
        {
            return false;
        }
    }
}
