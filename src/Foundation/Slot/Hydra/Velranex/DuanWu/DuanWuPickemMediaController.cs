/*
 * Drives the visuals and sound for a three-case pick bonus. The constructor builds, for each case,
 * one font sprite for the multiplier digits, one font sprite for the "x", and six animated
 * composite sprites for the stages intro, idle, reveal intro, reveal, close and outro. Each Play*
 * method queues fades, animation starts and sounds from the given start time and returns how long
 * the caller should wait. They are meant to run in this order: intro, activate buttons, show
 * picked, show unpicked, outro, pay and leave. PlayShowUnpicked relies on the prize list and on
 * the losing index set by PlayShowPicked. Update and Draw must run every frame for any queued
 * action to play.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DuanWu
{
    /// <summary>
    /// IL2CPP builds this class without null, array-bounds or divide-by-zero checks, so every case
    /// index passed in must already be in the range 0 to 2.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DuanWuPickemMediaController : IPickemBonusMediaController
    {
        //Prizes on Pickem
        private PhantomPickemPrizeList _pickemPrizeList_mcPrizeList;

        /// <summary>
        /// PlayShowPicked reads the winning prize, so it must be set through PickemPrize first;
        /// PlayShowUnpicked replaces the losing prize with entries drawn from the prize list.
        /// </summary>
        private PhantomPickemPrize _pickemPrize_mcCurrentWinningPrize;
        private PhantomPickemPrize _pickemPrize_mcCurrentLosingPrize;

        private DuanWuAssetMap _assetMap_DuanWu;

        //Instance of Prefabs
        private PhantomSprite _sprite_PickemSelected;

        private PhantomSprite _sprite_PickBurstParticle;
        /// <summary>
        /// This sprite is never drawn; it exists only so sounds can be queued on a timeline and
        /// advanced in Update.
        /// </summary>
        private PhantomSprite _sprite_Sounds = new PhantomSprite();
        private PhantomSprite _sprite_BlackBackground;
        private PhantomSprite _sprite_JadeCaseTitle = new PhantomSprite();

        /// <summary>
        /// Holds reel and row pairs; PlayIntro reads indices 0 to 2, so the list passed in needs at
        /// least three entries.
        /// </summary>
        private List<SlotSymbolPosition> _slotSymbolPositions_mcSymbolPickem = new List<SlotSymbolPosition>();
        /// <summary>
        /// Every per-case array below has three slots, and slot i of each belongs to the same case.
        /// </summary>
        private PhantomSprite[] _sprites_PickemIntro = new PhantomSprite[3];
        private PhantomSprite[] _sprites_PickemIdle = new PhantomSprite[3];
        private PhantomSprite[] _sprites_PickemReveal = new PhantomSprite[3];
        private PhantomSprite[] _sprites_PickemRevealIntro = new PhantomSprite[3];
        private PhantomSprite[] _sprites_PickemClose = new PhantomSprite[3];
        private PhantomSprite[] _sprites_PickemOutro = new PhantomSprite[3];
        private PhantomSprite[] _sprite_FontWinMultiplier = new PhantomSprite[3];
        private PhantomSprite[] _sprite_FontX = new PhantomSprite[3];

        //Variables
        private HydraReelSet _reelSet_pSetmc;

        /// <summary>
        /// Used to tint the multiplier of each unpicked case; ResetSprites puts color_Original back
        /// on all four layers.
        /// </summary>
        private PhantomColor color_Grey = new PhantomColor(0.5019608f, 0.5019608f, 0.5019608f, 0.2f);
        private PhantomColor color_Original = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
        /// <summary>
        /// Index of the next unpicked case to reveal. PlayShowPicked sets it and PlayShowUnpicked
        /// advances it.
        /// </summary>
        private int _iLosingID;
        /// <summary>
        /// Layer indices inside the reveal composite that get swapped for font sprites. The
        /// single-digit pair and the double-digit pair are enabled one pair at a time, depending on
        /// the prize value.
        /// </summary>
        private int iSingleDigitMutiplierLayerID;
        private int iSingleMutiplierXLayerID;
        private int iDoubleDigitMutiplierLayerID;
        private int iDoubleMutiplierXLayerID;
        /// <summary>
        /// ID of the repeating title pulse timer.
        /// </summary>
        private int iTimerID = 100;

        public DuanWuPickemMediaController( DuanWuAssetMap assetMap_DuanWu,
                                            List<PhantomRect> rects_PickemRects,
                                            HydraReelSet reelSet_pSet,
                                            List<SlotSymbolPosition> slotSymbolPositions_PickemPositions,
                                            PhantomSprite sprite_blackBackground)
        {
            // Only stores references here; sprites are placed at reel positions in PlayIntro, not
            // at construction.
            _assetMap_DuanWu = assetMap_DuanWu;
            _reelSet_pSetmc = reelSet_pSet;
            _slotSymbolPositions_mcSymbolPickem = slotSymbolPositions_PickemPositions;
            _sprite_BlackBackground = sprite_blackBackground;
            // The asset map must be stored before this call, since InitPhantomSprites reads
            // textures, fonts and compositions from it.
            InitPhantomSprites();
        }

        public PhantomPickemPrizeList PickemPrizeList
        {
            get { return _pickemPrizeList_mcPrizeList; }
            set { _pickemPrizeList_mcPrizeList = value; }
        }

        public PhantomPickemPrize PickemPrize
        {
            get { return _pickemPrize_mcCurrentWinningPrize; }
            // Setting the winning prize also overwrites the losing prize, which PlayShowUnpicked
            // later replaces with prizes drawn from the list.
            set
            {
                _pickemPrize_mcCurrentWinningPrize = value;
                _pickemPrize_mcCurrentLosingPrize = value;
            }
        }

        private void InitPhantomSprites()
        {
            int i = 0;

            // These assignments must come before the loop below, which uses the IDs to replace
            // layers.
            iSingleDigitMutiplierLayerID = 16;
            iSingleMutiplierXLayerID = 17;
            iDoubleDigitMutiplierLayerID = 14;
            iDoubleMutiplierXLayerID = 15;

            // The title is centred on the rect that coordLoader_DuanWu returns for index 15.
            _sprite_JadeCaseTitle = PhantomSpriteFactory.CreateTextureSprite(_assetMap_DuanWu.texture_JadeCaseTitle,
                                                                                _assetMap_DuanWu.coordLoader_DuanWu.GetRect(15).Center(),
                                                                                0.0f);

            for (i = 0; i < 3; i++)
            {
                // The font sprites start with empty text; PlayShowPicked and PlayShowUnpicked fill
                // in the prize value just before each reveal.
                _sprite_FontWinMultiplier[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap_DuanWu.font_Pickem, new PhantomPoint(), 1.0f, string.Empty, 1.0f);
                _sprite_FontX[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap_DuanWu.font_Pickem, new PhantomPoint(), 1.0f, string.Empty, 1.0f);
                _sprite_FontX[i].SetText("x");
                // Each case gets its own Clone of each composition, so the three cases can animate
                // and change layers independently.
                _sprites_PickemIntro[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_JadeCaseThreeMatch.Clone(), new PhantomPoint(), 0.0f);
                _sprites_PickemIdle[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_JadeCaseThreeMathcLoop.Clone(), new PhantomPoint(), 0.0f);
                _sprites_PickemRevealIntro[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_JadeCaseBoxRevealIntro.Clone(), new PhantomPoint(), 0.0f);
                _sprites_PickemReveal[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_JadeCaseBoxReveal.Clone(), new PhantomPoint(), 0.0f);
                // The same font sprite fills both the single-digit and the double-digit layer of
                // case i. Which one shows is chosen later by disabling the other pair.
                _sprites_PickemReveal[i].GetAEComp().ReplaceLayerWithPhantomSprite(iSingleDigitMutiplierLayerID, _sprite_FontWinMultiplier[i], false);
                _sprites_PickemReveal[i].GetAEComp().ReplaceLayerWithPhantomSprite(iDoubleDigitMutiplierLayerID, _sprite_FontWinMultiplier[i], false);
                _sprites_PickemReveal[i].GetAEComp().ReplaceLayerWithPhantomSprite(iSingleMutiplierXLayerID, _sprite_FontX[i], false);
                _sprites_PickemReveal[i].GetAEComp().ReplaceLayerWithPhantomSprite(iDoubleMutiplierXLayerID, _sprite_FontX[i], false);
                // Makes the attached font sprites animate along with the layers they replaced.
                _sprites_PickemReveal[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

                _sprites_PickemClose[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_JadeCaseBoxClose.Clone(), new PhantomPoint(), 0.0f);
                _sprites_PickemOutro[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_DuanWu.aeComp_JadeCaseOutro.Clone(), new PhantomPoint(), 0.0f);
            }

            // One timer pulses the title once right away, and another repeats every 5000 ms under
            // iTimerID. Each pulse takes 0.8 to 0.9 and back over about 3.5 s. PlayShowPicked
            // destroys these timers.
            HydraTime.StartTimer(0, false, -1, ScaleInScaleOutText);
            HydraTime.StartTimer(5000, true, iTimerID, ScaleInScaleOutText);
        }

        /// <summary>
        /// Darkens the background, shows the title and fades in the three intro animations at the
        /// pick positions. Returns the intro composition's length plus 100 ms.
        /// </summary>
        public float PlayIntro(float fTime)
        {
            int i = 0;
            int reel = 0;
            int row = 0;
            float fAlphaTime = 150;
            // The duration is read from the shared asset composition, not a clone, so the returned
            // wait matches the intro animation for every case.
            float fFadeTime = _assetMap_DuanWu.aeComp_JadeCaseThreeMatch.GetAnimationDuration();

            // Fades the backdrop to 0.8 over 300 ms, then sets its scale to 100.
            _sprite_BlackBackground.QueueFade(fTime, 0.8f, 300);
            _sprite_BlackBackground.QueueScale(fTime, 0.0f, 100, 100);

            _sprite_JadeCaseTitle.SetFadeLevel(1.0f);
            _sprite_JadeCaseTitle.QueueScale(fTime, 0.2f, 0.8f, 100);
            for (i = 0; i < 3; i++)
            {
                reel = _slotSymbolPositions_mcSymbolPickem[i].reel;
                row = _slotSymbolPositions_mcSymbolPickem[i].row;
                // All six stage sprites of a case share one midpoint, so a stage can replace the
                // one before it in place.
                _sprites_PickemIntro[i].SetMidPosition(_reelSet_pSetmc.GetSymbolMidPosition(reel, row));
                _sprites_PickemIdle[i].SetMidPosition(_reelSet_pSetmc.GetSymbolMidPosition(reel, row));
                _sprites_PickemReveal[i].SetMidPosition(_reelSet_pSetmc.GetSymbolMidPosition(reel, row));
                _sprites_PickemRevealIntro[i].SetMidPosition(_reelSet_pSetmc.GetSymbolMidPosition(reel, row));
                _sprites_PickemClose[i].SetMidPosition(_reelSet_pSetmc.GetSymbolMidPosition(reel, row));
                _sprites_PickemOutro[i].SetMidPosition(_reelSet_pSetmc.GetSymbolMidPosition(reel, row));

                _sprites_PickemIntro[i].QueueFadeFromCurrent(fTime, 1.0f, fAlphaTime);
                _sprites_PickemIntro[i].QueueStartAnimation(fTime);
            }
            _sprite_Sounds.QueuePlaySound(fTime, _assetMap_DuanWu.sample_QSDW_PF_TransIn);
            // The looping bed starts 1000 ms after the transition sound; PlayShowPicked stops it
            // when the pick is revealed.
            _sprite_Sounds.QueuePlaySound(fTime+1000, _assetMap_DuanWu.sample_QSDW_PF_Loop, true);

            return fFadeTime + 100;
        }

        /// <summary>
        /// Swaps each intro sprite for its idle loop right away, with no fade time. The fixed 100
        /// ms return does not depend on any animation length.
        /// </summary>
        public float PlayActivateButtons(float fTime)
        {
            int i = 0;
            for (i = 0; i < 3; i++)
            {
                _sprites_PickemIntro[i].QueueFadeFromCurrent(fTime, 0, 0);
                _sprites_PickemIdle[i].QueueFadeFromCurrent(fTime, 1.0f, 0);
                _sprites_PickemIdle[i].QueueStartAnimation(fTime);
            }

            return 100;
        }

        /// <summary>
        /// iWinningID selects which case shows the winning prize. Returns the reveal intro length
        /// plus the reveal length, the time until the reveal animation ends.
        /// </summary>
        public float PlayShowPicked(float fTime, int iWinningID)
        {
            int i;
            // The text comes from the winning prize; a value of 7 gives "7".
            string prizeText = _pickemPrize_mcCurrentWinningPrize.iPrizeValue.ToString();

            // Stops the title pulse timers; the title then shrinks from 0.9 to 0 and fades out
            // over 750 ms.
            HydraTime.DestroyTimers();
            _sprite_JadeCaseTitle.QueueScale(fTime, 0.9f, 0.0f, 750);
            _sprite_JadeCaseTitle.QueueFadeFromCurrent(fTime, 0.0f, 750);

            // Values below 10 use the single-digit pair of layers and the rest use the
            // double-digit pair. For example, 7 enables layers 16 and 17 and disables 14 and 15,
            // while 12 does the opposite.
            if (_pickemPrize_mcCurrentWinningPrize.iPrizeValue < 10)
            {
                _sprites_PickemReveal[iWinningID].GetAEComp().SetLayerDisabled(iSingleDigitMutiplierLayerID, false);
                _sprites_PickemReveal[iWinningID].GetAEComp().SetLayerDisabled(iSingleMutiplierXLayerID, false);
                _sprites_PickemReveal[iWinningID].GetAEComp().SetLayerDisabled(iDoubleDigitMutiplierLayerID, true);
                _sprites_PickemReveal[iWinningID].GetAEComp().SetLayerDisabled(iDoubleMutiplierXLayerID, true);
            }
            else
            {
                _sprites_PickemReveal[iWinningID].GetAEComp().SetLayerDisabled(iDoubleDigitMutiplierLayerID, false);
                _sprites_PickemReveal[iWinningID].GetAEComp().SetLayerDisabled(iDoubleMutiplierXLayerID, false);
                _sprites_PickemReveal[iWinningID].GetAEComp().SetLayerDisabled(iSingleDigitMutiplierLayerID, true);
                _sprites_PickemReveal[iWinningID].GetAEComp().SetLayerDisabled(iSingleMutiplierXLayerID, true);
            }

            // All three cases play the reveal intro together, not only the picked one.
            for (i = 0; i < 3; i++)
            {
                _sprites_PickemIdle[i].QueueFadeFromCurrent(fTime, 0, 0);
                _sprites_PickemIdle[i].QueueStopAnimation(fTime);
                _sprites_PickemRevealIntro[i].QueueFadeFromCurrent(fTime, 1.0f, 0);
                _sprites_PickemRevealIntro[i].QueueStartAnimation(fTime);
            }

            // fTime moves to the end of the reveal intro. From there only the picked case swaps to
            // its reveal; the other two keep their reveal intro until PlayShowUnpicked.
            fTime += _sprites_PickemRevealIntro[0].GetAEComp().GetAnimationDuration();
            _sprites_PickemRevealIntro[iWinningID].QueueStopAnimation(fTime);
            _sprites_PickemRevealIntro[iWinningID].QueueFadeFromCurrent(fTime, 0, 0);

            // The text is set right away, not queued, so it must not change before the reveal
            // plays.
            _sprite_FontWinMultiplier[iWinningID].SetText(prizeText);
            _sprites_PickemReveal[iWinningID].QueueFadeFromCurrent(fTime, 1.0f, 0);
            _sprites_PickemReveal[iWinningID].QueueStartAnimation(fTime);

            _sprite_Sounds.QueueStopSound(fTime, _assetMap_DuanWu.sample_QSDW_PF_Loop);
            _sprite_Sounds.QueuePlaySound(fTime, _assetMap_DuanWu.sample_QSDW_PF_Pick);

            // The unpicked cases are the next two indices, wrapping around. For example, winner 2
            // gives losing 0 and then 1, and winner 0 gives 1 and then 2.
            _iLosingID = (iWinningID + 1) % 3;

            return _sprites_PickemRevealIntro[0].GetAEComp().GetAnimationDuration() + _assetMap_DuanWu.aeComp_JadeCaseBoxReveal.GetAnimationDuration();
        }

        /// <summary>
        /// Reveals the two unpicked cases with prizes drawn in turn from the prize list, greyed
        /// out. After one reveal length, all three cases switch to the close animation.
        /// </summary>
        public float PlayShowUnpicked(float fTime)
        {
            int i;

            // Exactly two passes, one for each case other than the winner, starting at _iLosingID.
            for (i = 0; i < 2; i++)
            {
                // Each call to GetNext supplies the next losing prize, so the list must hold at
                // least two more entries.
                _pickemPrize_mcCurrentLosingPrize = _pickemPrizeList_mcPrizeList.GetNext();
                string prizeText = _pickemPrize_mcCurrentLosingPrize.iPrizeValue.ToString();

                if (_pickemPrize_mcCurrentLosingPrize.iPrizeValue < 10)
                {
                    _sprites_PickemReveal[_iLosingID].GetAEComp().SetLayerDisabled(iDoubleDigitMutiplierLayerID, true);
                    _sprites_PickemReveal[_iLosingID].GetAEComp().SetLayerDisabled(iDoubleMutiplierXLayerID, true);
                    // Only the visible pair is greyed here. ResetSprites restores the colour of
                    // all four layers.
                    _sprites_PickemReveal[_iLosingID].GetAEComp().GetLayer(iSingleDigitMutiplierLayerID).SetColorForLayer(color_Grey);
                    _sprites_PickemReveal[_iLosingID].GetAEComp().GetLayer(iSingleMutiplierXLayerID).SetColorForLayer(color_Grey);
                    _sprites_PickemReveal[_iLosingID].GetAEComp().SetLayerDisabled(iSingleDigitMutiplierLayerID, false);
                    _sprites_PickemReveal[_iLosingID].GetAEComp().SetLayerDisabled(iSingleMutiplierXLayerID, false);
                }
                else
                {
                    _sprites_PickemReveal[_iLosingID].GetAEComp().SetLayerDisabled(iDoubleDigitMutiplierLayerID, false);
                    _sprites_PickemReveal[_iLosingID].GetAEComp().SetLayerDisabled(iDoubleMutiplierXLayerID, false);
                    _sprites_PickemReveal[_iLosingID].GetAEComp().SetLayerDisabled(iSingleDigitMutiplierLayerID, true);
                    _sprites_PickemReveal[_iLosingID].GetAEComp().SetLayerDisabled(iSingleMutiplierXLayerID, true);
                    _sprites_PickemReveal[_iLosingID].GetAEComp().GetLayer(iDoubleDigitMutiplierLayerID).SetColorForLayer(color_Grey);
                    _sprites_PickemReveal[_iLosingID].GetAEComp().GetLayer(iDoubleMutiplierXLayerID).SetColorForLayer(color_Grey);
                }

                // Both losing reveals start at the same fTime, so the two cases open together.
                _sprites_PickemRevealIntro[_iLosingID].QueueFadeFromCurrent(fTime, 0, 0);
                _sprite_FontWinMultiplier[_iLosingID].SetText(prizeText);
                _sprites_PickemReveal[_iLosingID].QueueFadeFromCurrent(fTime, 1.0f, 0);
                _sprites_PickemReveal[_iLosingID].QueueStartAnimation(fTime);

                // Moves to the other unpicked case; after both passes the index is back at the
                // winner's.
                _iLosingID = (_iLosingID + 1) % 3;
            }

            // Close animations start one reveal length after the losing reveals began. The
            // winner's reveal was queued earlier and has already run.
            fTime += _assetMap_DuanWu.aeComp_JadeCaseBoxReveal.GetAnimationDuration();

            _sprite_Sounds.QueuePlaySound(fTime, _assetMap_DuanWu.sample_QSDW_PF_Reveal);

            // Hides every reveal, including the winner's, and starts the close animation on all
            // three cases.
            for (i = 0; i < 3; i++)
            {
                _sprites_PickemReveal[i].QueueFadeFromCurrent(fTime, 0, 0);
                _sprites_PickemClose[i].QueueFadeFromCurrent(fTime, 1.0f, 0);
                _sprites_PickemClose[i].QueueStartAnimation(fTime);
            }

            // The sum covers the wait from fTime to the end of the close animation.
            return _assetMap_DuanWu.aeComp_JadeCaseBoxClose.GetAnimationDuration() + _assetMap_DuanWu.aeComp_JadeCaseBoxReveal.GetAnimationDuration();
        }

        /// <summary>
        /// Swaps the close animation for the outro on all cases and fades out the backdrop over 500
        /// ms. Returns the outro length.
        /// </summary>
        public float PlayOutro(float fTime)
        {
            int i = 0;

            for (i = 0; i < 3; i++)
            {
                _sprites_PickemClose[i].QueueFadeFromCurrent(fTime, 0, 0);
                _sprites_PickemClose[i].QueueStopAnimation(fTime);
                _sprites_PickemOutro[i].QueueFadeFromCurrent(fTime, 1.0f, 0);
                _sprites_PickemOutro[i].QueueStartAnimation(fTime);
            }

            _sprite_BlackBackground.QueueFadeFromCurrent(fTime, 0, 500);

            return _assetMap_DuanWu.aeComp_JadeCaseOutro.GetAnimationDuration();
        }

        /// <summary>
        /// Returns 0 because ResetSprites only queues instant fades.
        /// </summary>
        public float PlayPayAndLeave(float fTime)
        {
            ResetSprites(fTime);

            return 0;
        }
        /// <summary>
        /// Intentionally a no-op for this bonus.
        /// </summary>
        public void StopSounds(float fTime)
        {
        }

        /// <summary>
        /// Clears every queued action on each stage sprite, then queues a zero-length fade to
        /// hidden, so no earlier timeline keeps running.
        /// </summary>
        public void ResetSprites(float fTime)
        {
            int i = 0;

            for (i = 0; i < 3; i++)
            {
                _sprites_PickemIntro[i].ClearActionsQueue();
                _sprites_PickemIntro[i].QueueFadeFromCurrent(fTime, 0, 0);
                _sprites_PickemIdle[i].ClearActionsQueue();
                _sprites_PickemIdle[i].QueueFadeFromCurrent(fTime, 0, 0);
                _sprites_PickemReveal[i].ClearActionsQueue();
                _sprites_PickemReveal[i].QueueFadeFromCurrent(fTime, 0, 0);
                _sprites_PickemRevealIntro[i].ClearActionsQueue();
                _sprites_PickemRevealIntro[i].QueueFadeFromCurrent(fTime, 0, 0);
                _sprites_PickemClose[i].ClearActionsQueue();
                _sprites_PickemClose[i].QueueFadeFromCurrent(fTime, 0, 0);
                _sprites_PickemOutro[i].ClearActionsQueue();
                _sprites_PickemOutro[i].QueueFadeFromCurrent(fTime, 0, 0);

                // Removes the grey tint from PlayShowUnpicked, so the next bonus starts with
                // full-colour multipliers on every case.
                _sprites_PickemReveal[i].GetAEComp().GetLayer(iSingleDigitMutiplierLayerID).SetColorForLayer(color_Original);
                _sprites_PickemReveal[i].GetAEComp().GetLayer(iSingleMutiplierXLayerID).SetColorForLayer(color_Original);
                _sprites_PickemReveal[i].GetAEComp().GetLayer(iDoubleDigitMutiplierLayerID).SetColorForLayer(color_Original);
                _sprites_PickemReveal[i].GetAEComp().GetLayer(iDoubleMutiplierXLayerID).SetColorForLayer(color_Original);
            }
        }

        /// <summary>
        /// Releases nothing; the sprites stay owned by this instance.
        /// </summary>
        public void DeInit()
        {
        }

        /// <summary>
        /// Always false, so each bonus allows only one pick.
        /// </summary>
        public bool ShouldPickAgain(int iWinningID)
        {
            return false;
        }

        /// <summary>
        /// Intentionally a no-op for this bonus.
        /// </summary>
        public void ResetGFX()
        {
        }

        /// <summary>
        /// Advances the backdrop, title, all 18 stage sprites and the sound sprite. The font
        /// sprites are not updated here because they sit inside the reveal layers.
        /// </summary>
        public void Update()
        {
            int i = 0;
            _sprite_BlackBackground.Update();
            _sprite_JadeCaseTitle.Update();

            for (i = 0; i < 3; i++)
            {
                _sprites_PickemIntro[i].Update();
                _sprites_PickemIdle[i].Update();
                _sprites_PickemReveal[i].Update();
                _sprites_PickemRevealIntro[i].Update();
                _sprites_PickemClose[i].Update();
                _sprites_PickemOutro[i].Update();
            }
            _sprite_Sounds.Update();
        }

        /// <summary>
        /// Draw order sets stacking. Backdrop and title come first, then the stages in lifecycle
        /// order, so a later stage draws over an earlier one at the same position.
        /// </summary>
        public void Draw()
        {
            int i = 0;
            _sprite_BlackBackground.Draw();
            _sprite_JadeCaseTitle.Draw();

            for (i = 0; i < 3; i++)
            {
                _sprites_PickemIntro[i].Draw();
            }

            for (i = 0; i < 3; i++)
            {
                _sprites_PickemIdle[i].Draw();
            }

            for (i = 0; i < 3; i++)
            {
                _sprites_PickemRevealIntro[i].Draw();
            }

            for (i = 0; i < 3; i++)
            {
                _sprites_PickemReveal[i].Draw();
            }

            for (i = 0; i < 3; i++)
            {
                _sprites_PickemClose[i].Draw();
            }

            for (i = 0; i < 3; i++)
            {
                _sprites_PickemOutro[i].Draw();
            }
        }

        /// <summary>
        /// The timer callback queues a grow from 0.8 to 0.9 over 1500 ms, then a shrink back that
        /// starts 2000 ms later. Each pulse fits inside the 5000 ms repeat.
        /// </summary>
        void ScaleInScaleOutText()
        {
            _sprite_JadeCaseTitle.QueueScale(PhantomUtil.PhantomGetTimeMS(), 0.8f, 0.9f, 1500);
            _sprite_JadeCaseTitle.QueueScale(PhantomUtil.PhantomGetTimeMS() + 2000, 0.9f, 0.8f, 1500);
        }
    }
}
