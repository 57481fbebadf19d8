namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class DragonSpinPicturePay : IDragonSpinBonusRound
    {
        #region Ivars
        /// <summary>
        /// Moves INITIAL to PERFORM in BeginBonus, then PERFORM_OUTRO, then END.
        /// </summary>
        int _iState;

        // States
        const int _STATE_INITIAL = 0;
        const int _STATE_PERFORM = 1;
        const int _STATE_PERFORM_OUTRO = 2;
        const int _STATE_END = 3;

        bool _bIsFinished;
        bool _bHasStarted;
        /// <summary>
        /// Determines if the symbols form a 4x3 group instead of a 3x3 group when triggering PicturePay.
        /// </summary>
        bool _bIsFourByThree;


        PhantomSprite _sprite_PicturePay, _sprite_Timer;
        int _iSymbolID;
        DragonSpinAssetMap _assetMap_Game;
        HydraReelSet _reelSet;
        #endregion ivars
        public DragonSpinPicturePay(DragonSpinAssetMap assetMap, bool bInstaSpinsEnabled)
        {
            _assetMap_Game = assetMap;
            _bIsFinished = true;
            _bHasStarted = false;
            _bIsFourByThree = false;




            // Invisible timer whose queued dummy action measures the animation length.
            _sprite_Timer = _assetMap_Game.CreatePhantomSpriteFromAsset(string.Empty, (int)DragonSpinRenderingLayers.TRANSPARENT, 5, 1f);

        }

        public void InitPhantomSprites()
        {
            // Placeholder composition; ShouldTriggerPicturePay replaces it with the one for the
            // landed symbol.
            _sprite_PicturePay = _assetMap_Game.CreatePhantomSpriteFromAsset("PicPay_Earth_3x3_AECompData", (int)DragonSpinRenderingLayers.TOP, 6, 0f);
        }

        public bool HasStarted
        {
            get
            {
                return _bHasStarted;
            }
        }

        public bool IsFinished
        {
            get
            {
                return _bIsFinished;
            }
        }

        public void BeginBonus(float fTime)
        {
            _bIsFinished = false;
            _bHasStarted = true;
            _sprite_PicturePay.QueueFade(fTime, 0f, 1f, 0f);
            _sprite_PicturePay.QueueStartAnimation(fTime);
            // Sound index follows the symbol found by ShouldTriggerPicturePay, which must run
            // first.
            _sprite_PicturePay.QueuePlaySound(fTime, _assetMap_Game.samples_PicturePaySounds[_iSymbolID]);
            _sprite_Timer.QueueDummyAction(fTime, _sprite_PicturePay.GetAEComp().GetAnimationDuration());
            _iState = _STATE_PERFORM;
        }

        public void Interrupt()
        {
            if (!_sprite_Timer.ActionsComplete()
                && PhantomUtil.IsMouseButtonDown())
            {
                // Reset first so the round reads as finished even though the sound only fades out
                // over 250 ms.
                ResetBonusLogic();// logic needed for stoping the bonus when all picture pays sound continued to play
                _assetMap_Game.samples_PicturePaySounds[_iSymbolID].SetFadeOut(250f);
                _sprite_PicturePay.ClearActionsQueue();
                _sprite_Timer.ClearActionsQueue();
                _sprite_PicturePay.StopAnimation();
                _sprite_PicturePay.SetFadeLevel(0f);
            }
        }

        public void ResetBonusLogic()
        {
            // DO NOT RESET ASSETS. AECOMPS ARE STORED IN A SINGLETON PATTERN
            _bIsFinished = true;
            _bHasStarted = false;
            _iState = _STATE_INITIAL;
        }
        public void UpdateBonusLogic()
        {
            // This timer is updated here directly, unlike the pearl controller's timers.
            _sprite_Timer.Update();
            if (_sprite_Timer.ActionsComplete())
            {
                // Nested else-if: PERFORM starts the fade-out, PERFORM_OUTRO ends it on the next
                // completion.
                if (_iState == _STATE_PERFORM)
                    StartEndState();
                else
                    if (_iState == _STATE_PERFORM_OUTRO)
                {
                    _iState = _STATE_END;
                    _bIsFinished = true;
                }
            }
            Interrupt();
        }

        #region Effects Procedures
        private void StartEndState()
        {
            float fTime = HydraTime.Time;
            _iState = _STATE_PERFORM_OUTRO;
            // Instant fade to hidden; the outro wait lasts until the timer next reports done.
            _sprite_PicturePay.QueueFade(fTime, 1f, 0f, 0f);
        }
        #endregion


        /// <summary>
        /// Sets up for the picture pay.
        /// </summary>
        /// <param name="reelSet"></param>
        public bool ShouldTriggerPicturePay(HydraReelSet reelSet)
        {
            // Rows are read 1 to the visible count, so row 0 is skipped.
            int reelCount, symbolCount = 0;
            bool bCheckFourthReel = true;
            bool bCanHavePicturePay = true;
            // Assumes 4x3 until the fourth reel disproves it.
            _bIsFourByThree = true;

            //Determining if we should trigger the picture pay via first symbol.
            _iSymbolID = reelSet.GetHydraSymbolImage(0, 1).GetIndex();
            if (_iSymbolID > 4)
            {
                return false;
            }

            // The last reel is never checked, so 4x3 is the largest block.
            for (reelCount = 0; reelCount < reelSet.GetNumberOfReels() - 1; reelCount++) // don't check last reel because library only live symbols in center reels.
            {
                HydraSlotReel currentReel = reelSet.GetReel(reelCount);

                for (symbolCount = 1; symbolCount < currentReel.GetNumberOfVisibleRows() + 1; symbolCount++)
                {
                    HydraSymbol currentSymbol = currentReel.GetHydraSymbolOnRow(symbolCount);

                    if(reelCount == 2 /*Third reel of the array.*/)//Are we checking a 3x3 or a valid trigger from the first three reels.
                    {
                        if (currentSymbol.GetIndex() != _iSymbolID)
                        {
                            // A mismatch on the third reel fails the trigger but keeps scanning
                            // its rows.
                            bCanHavePicturePay = bCheckFourthReel = false; //Symbols are not the same as the first symbol.
                        }
                    }
                    else if(reelCount == 3 /*Fourth reel of the array.*/)//Are we checking a 4x3.
                    {
                        if (currentSymbol.GetIndex() != _iSymbolID)
                        {
                            // Only reached on the third reel with every row matching, so a 4x3
                            // mismatch falls back to 3x3.
                            if(bCheckFourthReel)
                            {
                                _bIsFourByThree = false;
                                // Break leaves only the row loop; the outer loop still moves on to
                                // later reels.
                                break;
                            }
                            else
                            {
                                bCanHavePicturePay = _bIsFourByThree = false;//symbols in the fourth reel are not the same as before.
                                break;
                            }                           
                        }
                    }
                    else if (currentSymbol.GetIndex() != _iSymbolID)//We are checking the first two reels for a valid trigger.
                    {
                        bCanHavePicturePay = false;
                        break;
                    }
                }
            }

            if(bCanHavePicturePay)
            {
                // Composition, position and clip rectangle 8 or 9 follow the block size, 3x3 or
                // 4x3.
                _sprite_PicturePay.SetAnimatingAEComp(_assetMap_Game.GetAecompForPicturePay(_iSymbolID, _bIsFourByThree));
                _sprite_PicturePay.SetMidPosition(_bIsFourByThree ? _assetMap_Game.Coords.GetMidPoint(9) : _assetMap_Game.Coords.GetMidPoint(8));
                _sprite_PicturePay.GetAEComp().CreateRelativeClipRect(_bIsFourByThree ? _assetMap_Game.Coords.GetRect(9) : _assetMap_Game.Coords.GetRect(8));
                _sprite_PicturePay.GetAEComp().SetRelativeClipRect(true);
            }

            return bCanHavePicturePay;
        }

        /// <summary>
        /// Stop all picture pay samples.
        /// </summary>
        public void StopSound()
        {
            for (int nSamples = 0; nSamples < _assetMap_Game.samples_PicturePaySounds.Length; nSamples++)
            {
                if (_assetMap_Game.samples_PicturePaySounds[nSamples].IsPlaying())
                    _assetMap_Game.samples_PicturePaySounds[nSamples].Stop();
            }
        }

    }
}
