/*
 * Plays the visuals and sounds of the pick bonus on a grid of 5 columns by 4 rows, fed by a prize
 * sequence built in advance. The constructor builds every sprite once, and Update and Draw advance
 * and render them each frame. ppp_mcCurrentWinningPrize is the prize the next pick reveals.
 * PlayShowPicked shows it on the picked cell, adds any spins to the overlay counter and then takes
 * the next prize from the list, and ShouldPickAgain answers from whether a prize is left. The Play
 * methods queue timed actions on sprites starting at fTime and return a duration in the same time
 * units.
 */
using UnityEngine;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ClueConfidential
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class ClueConfidentialPickemMediaController : IPickemBonusMediaController
    {
        
		/// <summary>
		/// Supplies the prizes revealed after the first; PlayShowPicked takes the next one after
		/// each pick.
		/// </summary>
		PhantomPickemPrizeList ppp_mcPrizeList;
		/// <summary>
		/// Holds the prize the next pick will reveal; ShouldPickAgain depends only on whether it is
		/// null.
		/// </summary>
		PhantomPickemPrize ppp_mcCurrentWinningPrize;
		ClueConfidentialAssetMap assetMap_mcClueConfidential;
		PhantomSprite pSprite_ReelOverlay;
		PhantomSprite pSprite_Pick;
        PhantomSprite pSprite_PickAgain;
        PhantomSprite pSprite_SpinsText;
        PhantomSprite pSprite_PickTrigger;
        PhantomSprite pSprite_PickTriggerL;
        HydraReelSet pSetmc;
        /// <summary>
        /// Selects the first-pick branch in PlayShowPicked, which swaps the initial prompt for the
        /// repeat prompt.
        /// </summary>
        bool bHasPickedOnce;
        /// <summary>
        /// Extra spins won so far, shown in the overlay; it starts at 0, so the counter first reads
        /// "0".
        /// </summary>
        int iNumberOfFreeSpinsRounds;

        PhantomSprite pSprite_Sounds = new PhantomSprite();
        /// <summary>
        /// Holds one card texture per prize type 0–23, so a prize type indexes its own image
        /// directly.
        /// </summary>
        PhantomSprite[] pSprites_Cards = new PhantomSprite[24];
        /// <summary>
        /// Indexed [column][row] with rows 1–4, matching the math model's cell IDs; row index 0 is
        /// never filled.
        /// </summary>
        PhantomSprite[][] pSprites_SymToCard = new PhantomSprite[5][];
        PhantomSprite[][] pSprites_CardPick = new PhantomSprite[5][];
        PhantomPoint pPoint_WorldMid = new PhantomPoint(0.5f, 0.5f);

        public ClueConfidentialPickemMediaController(ClueConfidentialAssetMap assetMap_Clue,
                                    PhantomPickemPrizeList ppp_PrizeList,
                                    List<PhantomRect> pListRects_PickemRects,
                                    long lBetPerLine,
                                    PhantomPickemPrize ppp_CurrentWinningPrize,
                                    bool bDoingFreeSpins,
                                    HydraReelSet pSet)
		{
            assetMap_mcClueConfidential = assetMap_Clue;
			ppp_mcPrizeList = ppp_PrizeList;
			ppp_mcCurrentWinningPrize = ppp_CurrentWinningPrize;
            pSetmc = pSet;
            InitPhantomSprites();
		}

        void InitPhantomSprites()
        {
            int i = 0, j = 0;
            
            int iLayerIndex = 3;
            // The text takes the width of overlay layer 3, the layer it replaces next, so the
            // counter fills that slot.
            float fCenterFreespinCountLayerWidth = assetMap_mcClueConfidential.pAEComp_Clue_FG1ReelOverlay_AECompData.GetLayer(iLayerIndex).GetDrawWidth();
            pSprite_SpinsText = PhantomSpriteFactory.CreateFontSprite(      assetMap_mcClueConfidential.pFont_SpinsFont,
                                                                            new PhantomPoint(), 1f, iNumberOfFreeSpinsRounds.ToString(),
                                                                            fCenterFreespinCountLayerWidth);
            pSprite_ReelOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_mcClueConfidential.pAEComp_Clue_FG1ReelOverlay_AECompData,
                                                                                    pPoint_WorldMid, 0f);
            // The counter text must exist before this swap; later SetText calls on it show up
            // inside the overlay.
            pSprite_ReelOverlay.GetAEComp().ReplaceLayerWithPhantomSprite(iLayerIndex, pSprite_SpinsText, false);
            
            pSprite_Pick = PhantomSpriteFactory.CreateParticleSprite(       assetMap_mcClueConfidential.pParticle_PickSymbol,
                                                                            pPoint_WorldMid, 1f, true, true);
            pSprite_PickAgain = PhantomSpriteFactory.CreateParticleSprite(  assetMap_mcClueConfidential.pParticle_PickAgain,
                                                                            pPoint_WorldMid, 1f, true, true);
            pSprite_PickTrigger = PhantomSpriteFactory.CreateParticleSprite(assetMap_mcClueConfidential.pParticle_PickTrigger,
                                                                            pPoint_WorldMid, 1f, true, true);
            pSprite_PickTriggerL = PhantomSpriteFactory.CreateParticleSprite(assetMap_mcClueConfidential.pParticle_PickTriggerL,
                                                                            pPoint_WorldMid, 1f, true, true);

            for(i = 0; i < 24; ++i)
            {
                pSprites_Cards[i] = PhantomSpriteFactory.CreateTextureSprite(   assetMap_mcClueConfidential.pTextures_Cards[i],
                                                                            new PhantomPoint(), 1f);
            }
            for(i = 0; i < 5; ++i)
            {
                pSprites_SymToCard[i] = new PhantomSprite[5];
                pSprites_CardPick[i] = new PhantomSprite[5];
                
                for(j = 1; j <= 4; ++j)
                {
                    // Each cell gets a clone of the comp, placed at that cell's symbol midpoint.
                    pSprites_SymToCard[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_mcClueConfidential.pAEComp_FG1_SymToCard_AECompData.Clone(),
                                                pSetmc.GetSymbolMidPosition(i, j), 0f);
                    pSprites_CardPick[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_mcClueConfidential.pAEComp_FG1_CardPick_AECompData.Clone(),
                                                pSetmc.GetSymbolMidPosition(i, j), 0f);
                    pSprites_CardPick[i][j].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                }
            }
        }

		public float PlayIntro( float fTime )
		{
            int i = 0, j = 0;
            
            pSprite_Sounds.QueueFadeInSound(fTime, 500f, assetMap_mcClueConfidential.pSample_CLPickemMusic, true);
            pSprite_ReelOverlay.QueueFade(fTime, 0f, 1f, 150f);
            pSprite_Pick.QueueStartAnimation(fTime);

            for(i = 0; i < 5; ++i)
            {
                for(j = 1; j <= 4; ++j)
                {
                    // Each card starts after a random delay of up to 500, so the returned 500
                    // covers the latest start.
                    float fDelayCard = Random.Range(0f, 500f);
                    // A zero-length fade makes each card visible at once while it waits for its
                    // delayed animation.
                    pSprites_SymToCard[i][j].QueueFade(fTime, 0f, 1f, 0f);
                    pSprites_SymToCard[i][j].QueueStartAnimation(fTime + fDelayCard);
                }
            }
            
            return 500f;
        }
		
		/// <summary>
		/// Has nothing to animate and returns a zero duration, as do PlayShowUnpicked and
		/// PlayPayAndLeave.
		/// </summary>
		public float PlayActivateButtons( float fTime )
        {
            float fStart = fTime;
            
            return fTime - fStart;
		}
		
		public float PlayShowPicked( float fTime, int iWinningID )
        {
            // Uses the same mapping as the model's IDToSymbolPosition: ID 10 gives column 2, row
            // 3.
            int iCol = (iWinningID - (iWinningID % 4)) / 4;
            int iRow = (iWinningID % 4) + 1;
            // Layer 1 of the pick animation becomes the card image for the current prize type.
            pSprites_CardPick[iCol][iRow].GetAEComp().ReplaceLayerWithPhantomSprite(1, pSprites_Cards[ppp_mcCurrentWinningPrize.iPrizeType], false);
            pSprites_CardPick[iCol][iRow].QueueFade(fTime, 0f, 1f, 150f);
            pSprites_CardPick[iCol][iRow].QueueStartAnimation(fTime);
            // The first pick kills the initial prompt; later picks restart the repeat prompt.
            // Either way the repeat prompt starts 500 after the pick.
            if(!bHasPickedOnce)
            {
                pSprite_Pick.ClearActionsQueue();
                pSprite_Pick.QueueKillParticles(fTime);
                pSprite_PickAgain.QueueStartAnimation(fTime + 500f);
                bHasPickedOnce = true;
            }
            else
            {
                pSprite_PickAgain.ClearActionsQueue();
                pSprite_PickAgain.QueueKillParticles(fTime);
                pSprite_PickAgain.QueueStartAnimation(fTime + 500f);
            }

            // Types 0–2 are spin prizes worth type+1 spins. Types 3–8, 9–14 and 15–23 are card
            // groups, each with its own sound and the large trigger effect.
            if(ppp_mcCurrentWinningPrize.iPrizeType <= 2)
            {
                iNumberOfFreeSpinsRounds += ppp_mcCurrentWinningPrize.iPrizeType + 1;
                pSprite_SpinsText.SetText(iNumberOfFreeSpinsRounds.ToString());
                pSprite_Sounds.QueuePlaySound(fTime, assetMap_mcClueConfidential.pSample_CLAddFreeSpin);
                
                pSprite_PickTrigger.SetMidPosition(pSetmc.GetSymbolMidPosition(iCol, iRow));
                pSprite_PickTrigger.QueueStartAnimation(fTime);
            }
            else if(ppp_mcCurrentWinningPrize.iPrizeType >= 3 && ppp_mcCurrentWinningPrize.iPrizeType <= 8)
            {
                pSprite_Sounds.QueuePlaySound(fTime, assetMap_mcClueConfidential.pSample_CLPeoplePooper);
                
                pSprite_PickTriggerL.SetMidPosition(pSetmc.GetSymbolMidPosition(iCol, iRow));
                pSprite_PickTriggerL.QueueStartAnimation(fTime);
            }
            else if(ppp_mcCurrentWinningPrize.iPrizeType >= 9 && ppp_mcCurrentWinningPrize.iPrizeType <= 14)
            {
                pSprite_Sounds.QueuePlaySound(fTime, assetMap_mcClueConfidential.pSample_CLWeaponPooper);
                
                pSprite_PickTriggerL.SetMidPosition(pSetmc.GetSymbolMidPosition(iCol, iRow));
                pSprite_PickTriggerL.QueueStartAnimation(fTime);
            }
            else if(ppp_mcCurrentWinningPrize.iPrizeType >= 15 && ppp_mcCurrentWinningPrize.iPrizeType <= 23)
            {
                pSprite_Sounds.QueuePlaySound(fTime, assetMap_mcClueConfidential.pSample_CLRoomPooper);
                
                pSprite_PickTriggerL.SetMidPosition(pSetmc.GetSymbolMidPosition(iCol, iRow));
                pSprite_PickTriggerL.QueueStartAnimation(fTime);
            }

            // The advance must come last because every branch above reads the prize being
            // revealed.
            ppp_mcCurrentWinningPrize = ppp_mcPrizeList.GetNext();
            
            // The returned duration is the length of this cell's card pick animation.
            return pSprites_CardPick[iCol][iRow].GetAEComp().GetAnimationDuration();
        }
        
		public float PlayShowUnpicked( float fTime )
        {
            float fStart = fTime;
            
            return fTime - fStart;
        }
		
		public float PlayOutro( float fTime )
        {
            // The outro has a fixed duration, so fAdd − fTime is always 1500.
            float fAdd = fTime + 1500f;
            
            //Need to remove the pick again sprite as we could be skipping here.
            pSprite_PickAgain.ClearActionsQueue();
            pSprite_PickAgain.QueueKillParticles(fTime);

            return fAdd - fTime;
        }
		
		public void StopSounds( float fTime )
		{
			// Fades out over 150 the music that PlayIntro started.
			pSprite_Sounds.QueueFadeOutSound( fTime, 150f, assetMap_mcClueConfidential.pSample_CLPickemMusic, false );
		}

        /// <summary>
        /// Stops all particles and sends every cell sprite and the overlay to zero alpha at fTime.
        /// Each queue is cleared first so that earlier fades and starts still waiting in it do not
        /// run afterwards.
        /// </summary>
        public void ResetSprites(float fTime)
        {
            int i = 0, j = 0;
            
            pSprite_Pick.ClearActionsQueue();
            pSprite_Pick.QueueStopAnimation(fTime);
            pSprite_PickAgain.ClearActionsQueue();
            pSprite_PickAgain.QueueStopAnimation(fTime);
            pSprite_PickTrigger.ClearActionsQueue();
            pSprite_PickTrigger.QueueStopAnimation(fTime);
            pSprite_PickTriggerL.ClearActionsQueue();
            pSprite_PickTriggerL.QueueStopAnimation(fTime);
            
            pSprite_ReelOverlay.ClearActionsQueue();
            pSprite_ReelOverlay.QueueFadeFromCurrent(fTime, 0f, 0f);
            for(i = 0; i < 5; ++i)
            {
                for(j = 1; j <= 4; ++j)
                {
                    pSprites_SymToCard[i][j].ClearActionsQueue();
                    pSprites_SymToCard[i][j].QueueFadeFromCurrent(fTime, 0f, 0f);
                    pSprites_CardPick[i][j].ClearActionsQueue();
                    pSprites_CardPick[i][j].QueueFadeFromCurrent(fTime, 0f, 0f);
                }
            }
        }

		public float PlayPayAndLeave(float fTime)
        {
            float fStart = fTime;
            
            return fTime - fStart;
        }
		
		public void DeInit()
		{
		}
		
		/// <summary>
		/// iWinningID is not used; the answer depends only on whether a prize is still current.
		/// </summary>
		public bool ShouldPickAgain( int iWinningID )
		{
            if(ppp_mcCurrentWinningPrize != null)
            {
                return true;
            }
            
            return false;
		}

        public void ResetGFX() { }
        
        /// <summary>
        /// Advances the queued actions of every sprite, including the card textures that
        /// PlayShowPicked places inside the pick animations.
        /// </summary>
        public void Update()
        {
            int i = 0, j = 0;
            pSprite_Pick.Update();
            pSprite_PickAgain.Update();
            pSprite_PickTrigger.Update();
            pSprite_PickTriggerL.Update();
            pSprite_Sounds.Update();
            for(i = 0; i < 24; ++i)
            {
                pSprites_Cards[i].Update();
            }
            
            for(i = 0; i < 5; ++i)
            {
                for(j = 1; j <= 4; ++j)
                {
                    pSprites_SymToCard[i][j].Update();
                    pSprites_CardPick[i][j].Update();
                }
            }
            
            pSprite_ReelOverlay.Update();
            pSprite_SpinsText.Update();
        }
        
        /// <summary>
        /// Later draws land on top: cell cards, then the picked cards, then the overlay, then the
        /// particle effects.
        /// </summary>
        public void Draw()
        {
            int i = 0, j = 0;
            
            for(i = 0; i < 5; ++i)
            {
                for(j = 1; j <= 4; ++j)
                {
                    pSprites_SymToCard[i][j].Draw();
                }
            }
            for(i = 0; i < 5; ++i)
            {
                for(j = 1; j <= 4; ++j)
                {
                    pSprites_CardPick[i][j].Draw();
                }
            }
            pSprite_ReelOverlay.Draw();
            pSprite_Pick.Draw();
            pSprite_PickAgain.Draw();
            pSprite_PickTrigger.Draw();
            pSprite_PickTriggerL.Draw();
        }
	}
}
