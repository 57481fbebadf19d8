/*
 * Runs the Lock It Link respin feature from the point where a respin result is shown until play
 * returns to normal or free spins. Two per-frame substate machines drive it.
 * UpdateLockItUpdateCreditBonus uses mini substates 2 and 3 to show credit labels and decide
 * between another respin and the tally. UpdateLockItTallyBonus uses mini substates 4 through 10 to
 * fly each clumped cell's value into a small tally, show the outro popup and reset the feature.
 * Each step queues timed sprite actions and then polls _sprite_DummyForBonuses.ActionsComplete(),
 * so a dummy action must be queued before any substate that waits on it. Shared state includes the
 * respin count, the all-reels-locked flag, the cell container lists that define clumps and
 * m_i64BonusWinAmount.
 */
#pragma warning disable 414
using UnityEngine;

using System;
using System.Linq;
using System.Collections.Generic;

using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Games;
using RENNOTIA.Foundation.Services;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Models;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{

  public partial class LockItLinkGoldGearsSlotGame : OriginalIPSlotGame2015HD, IBonusController
  {

      #region Override

        /// <summary>
        /// Handles mini substates 2 and 3. In substate 2 it waits for the dummy queue, a mouse
        /// press or insta-spins. On a press it snaps every clumped cell's label to its final look.
        /// If new cells joined a clump of three or more, it refills the respin meter. It then
        /// queues a 750 ms pause and moves to substate 3. In substate 3 it sets _iMainBonusSubstate
        /// once the pause ends.
        /// </summary>
        private void UpdateLockItUpdateCreditBonus()
        {
            // With insta-spins on, every frame counts as a press, so each wait below is skipped at
            // once.
            bool key_press = ( PhantomUtil.IsMouseButtonDown() || bInstaSpinsEnabled );

            if ( _iMiniBonusSubstate == 2 )
            {
                if ( _sprite_DummyForBonuses.ActionsComplete() || key_press || bInstaSpinsEnabled )
                {
                    if ( key_press )
                    {
                        // Dropping the pending dummy action ends the current wait, so the 750 ms
                        // wait queued below starts from an empty queue.
                        _sprite_DummyForBonuses.ClearActionsQueue();

                        // Each flash sprite is cut short and hidden, so no animation is left
                        // running when the labels are snapped.
                        foreach (PhantomSprite fs_obj in _sprite_FeatureSymbolFlashAnim)
                        {
                            fs_obj.ClearActionsQueue();
                            fs_obj.SetFadeLevel(0.0f);
                        }

                        // Reel set 2 serves as the main grid. Visible rows are 1 to 3, and the
                        // label arrays are indexed y - 1, so row 1 maps to slot 0.
                        HydraReelSet main_reels = GetReelSet(2);

                        for ( int y = 1; y <= 3; ++y )
                        {
                            for ( int x = 0; x < 5; ++x )
                            {
                                // A cell gets a label only if some container with at least three
                                // cells holds it. If two qualifying containers share the cell, the
                                // same values are simply written twice.
                                foreach ( CellContainer cc in _allCellContainers )
                                {
                                    // only display if in a future or an already existing clump
                                    if ( cc.CellCount >= 3 && cc.ContainsCell( new Cell( x, y ) ) )
                                    {
                                        // BaseCreditValue is read from this cast result, so the
                                        // cell must hold a LockItLinkDecoratedSymbol for the label
                                        // to be built.
                                        LockItLinkDecoratedSymbol dec_sym = main_reels.GetHydraSymbolImage( x, y ) as LockItLinkDecoratedSymbol;

                                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].ClearActionsQueue();
                                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].SetFadeLevel( 1.0f );
                                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].SetScale( 1.0f );
                                        // The label amount in pennies is the base value times the
                                        // total bet. For example, a base of 5 at a total bet of 50
                                        // gives 250. The third formatting flag is true when
                                        // m_iBetPerLine is 100 or more.
                                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].SetText( HydraUtil.GetFormattedNumberStringFromPennies( dec_sym.BaseCreditValue * GetTotalBetAmount( true ), true, m_iBetPerLine >= 100, false, 1, ShowAsCash ) );

                                        _sprite_CreditValuesShadow[ x ][ y - 1 ].ClearActionsQueue();
                                        _sprite_CreditValuesShadow[ x ][ y - 1 ].SetFadeLevel( 1.0f );
                                    }
                                }
                            }
                        }
                    }

                    // queue up an animation for a new respin or queue a new respin
                    if ( _bAllReelsLocked == false )
                    {
                        // The meter refill is skipped during initial clumping. It also needs at
                        // least one newly added container to overlap a clump of three or more.
                        if ( _bDoingInitialCLumping == false && WasNewCellAddedToMainClump() == true )
                        {
                            // deactivate a lit px
                            if ( _iCurrentNumOfLockItLinkRespins > 0 )
                                DeactivateButton( _iCurrentNumOfLockItLinkRespins - 1 );

                            // reset the respins
                            ResetResoinMeterToMax();
                        }
                    }

                    // wait specified time
                    _sprite_DummyForBonuses.QueueDummyAction( PhantomUtil.PhantomGetTimeMS() + 750.0f, 0.0f );
                    // Substate 3 polls the 750 ms dummy action queued just above.
                    _iMiniBonusSubstate = 3;
                }
            }
            else if ( _iMiniBonusSubstate == 3 )
            {
                if ( _sprite_DummyForBonuses.ActionsComplete() )
                {
                    // With 0 respins left, or a full board, the tally runs. For example, 1 respin
                    // left on an unlocked board sends control back to the respin.
                    if ( _iCurrentNumOfLockItLinkRespins == 0 || _bAllReelsLocked == true )
                        _iMainBonusSubstate = 7;	// tally now
                    else
                        _iMainBonusSubstate = 13;	// respin
                }
            }
        }

        /// <summary>
        /// Moves the meter highlight to match the current respin count, starting 200 ms after
        /// fTime. It records that count as the last shown index. It reads the count as it stands at
        /// call time, so any change to the count must happen before this call.
        /// </summary>
        private void StepDownRespinMeterOnce( float fTime )
        {
            ActivateSpinMeter( _iCurrentNumOfLockItLinkRespins, fTime + 200.0f );
            _iPreviousGameRemainButtonIndex = _iCurrentNumOfLockItLinkRespins;
        }

        /// <summary>
        /// Returns true only if every visible cell, rows 1 to 3 on every reel, holds a feature
        /// symbol. The break leaves only the row loop. The outer loop goes on, but the flag stays
        /// false once cleared.
        /// </summary>
        private bool AllFeatureSymbolLanded()
        {
            HydraReelSet main_reels = GetReelSet( 2 );
  
            bool is_all_featurs_symbols = true;

            for ( int x = 0; x < main_reels.GetNumberOfReels(); ++x )
            {
                for ( int y = 1; y <= 3; ++y )
                {
                    int sym = main_reels.GetSymbolImageIndex( x, y );
                    if ( IsFeatureSymbol( sym ) == false )
                    {
                        is_all_featurs_symbols = false;
                        break;
                    }
                }
            }
            
            return is_all_featurs_symbols;
        }

        /// <summary>
        /// Positions, fades, pulses and scales the respin meter highlight. An index of 0 fades the
        /// highlight out from 0.4 to 0, while any other index fades it in. Both fades start after
        /// the meter's animation duration and last 250 ms. The position comes from
        /// GetRemainingSpinsCoords, which reads the current respin count rather than
        /// iSpinMeterIndex.
        /// </summary>
        private void ActivateSpinMeter( int iSpinMeterIndex, float fTime = 0.0f )
        {
            int max = _iNumInitialLockItLinkSpins;

            // A time of 0.0f means now, so a caller cannot ask for an absolute time of zero.
            if ( fTime == 0.0f )
                fTime = PhantomUtil.PhantomGetTimeMS();

            if ( iSpinMeterIndex == 0 )
            {
                // Only the fade-out case clears the highlight's queue first. The fade-in is
                // appended after whatever is already queued.
                _sprite_SpinMeterHighlight.ClearActionsQueue();
                _sprite_SpinMeterHighlight.QueueFade( fTime + sprite_LockItLinkSpinMeter.GetAEComp().GetAnimationDuration(), 0.4f, 0.0f, 250.0f );
                    
                _sprite_SpinMeterHighlight.SetMidPosition( GetRemainingSpinsCoords() );
            }
            else
            {
                _sprite_SpinMeterHighlight.QueueFade( fTime + sprite_LockItLinkSpinMeter.GetAEComp().GetAnimationDuration(), 0.0f, 0.4f, 250.0f );

                _sprite_SpinMeterHighlight.SetMidPosition( GetRemainingSpinsCoords() );
            }

            // The highlight pulses only while the meter is full. The pulse starts
            // _fTimeForSpinMeterToWait ms after fTime, and ResetResoinMeterToMax sets that wait to
            // 200 ms.
            if ( _iCurrentNumOfLockItLinkRespins == max )
            {
                _sprite_SpinMeterHighlight.SetPulseFade(fTime + _fTimeForSpinMeterToWait, 0.0f, 0.4f,
                    300.0f, 0.0f, 0.0f);
            }
            else  // set to default scale
            {
                _sprite_SpinMeterHighlight.EndPulseFade( 0.4f );
            }

            // Only indices 3, 4 and 5 change the scale, and any other index keeps the previous
            // scale. For example, refilling a four-spin meter passes index 3, which gives a scale
            // of 1.0 by 1.0.
            switch( iSpinMeterIndex )
            {
                case 3:
                {
                    _sprite_SpinMeterHighlight.SetXScale( 1.0f );
                    _sprite_SpinMeterHighlight.SetYScale( 1.0f );
                    break;
                }

                case 4:
                {
                    _sprite_SpinMeterHighlight.SetXScale( 0.8333f );
                    _sprite_SpinMeterHighlight.SetYScale( 1.05f );
                    break;
                }

                case 5:
                {
                    _sprite_SpinMeterHighlight.SetXScale( 0.8438f );
                    _sprite_SpinMeterHighlight.SetYScale( 1.05f );
                    break;
                }
            }
        }

        /// <summary>
        /// Computes a default time from HydraTime.Time and then touches only the entry at
        /// iButtonIndex of _bSpinMeterAECompIsPlayingInTheActivateDirection. The index must lie
        /// inside that array.
        /// </summary>
        private void DeactivateButton( int iButtonIndex, float fTime = 0.0f )
        {
            if ( fTime == 0.0f )
                fTime = HydraTime.Time;

            if ( !_bSpinMeterAECompIsPlayingInTheActivateDirection[ iButtonIndex ] )
                _bSpinMeterAECompIsPlayingInTheActivateDirection[ iButtonIndex ] = false;
        }

        /// <summary>
        /// Queues the dummy wait that UpdateLockItDelayBonus polls. It waits 750 ms when the board
        /// is not fully locked and respins remain, and otherwise ends at once.
        /// </summary>
        private void InitLockItDelayBonus()
        {
            float delay_time = PhantomUtil.PhantomGetTimeMS();
            if ( _bAllReelsLocked == false && _iCurrentNumOfLockItLinkRespins > 0 )
                delay_time += 750.0f;

            _sprite_DummyForBonuses.QueueDummyAction( delay_time, 0.0f );
        }

        /// <summary>
        /// After the delay it puts the main flow back to substate 3 and broadcasts a special event
        /// with fixed arguments. It then recomputes _bAllReelsLocked from the board.
        /// </summary>
        private void UpdateLockItDelayBonus()
        {
            if ( _sprite_DummyForBonuses.ActionsComplete() )
            {
                // reset for the next respin
                _bAllReelsLocked = false;

                // Main substate 3 is set before the event is broadcast, so any listener sees the
                // updated substate.
                _iMainBonusSubstate = 3; 

                SlotEventDispatcher.Broadcast( new SlotEventSlotSpecialEvent( 8675309, 8675309 ) );

                // since we are sitting in the dead spot, we want to first still see the current added cells even if all reels are locked
                if ( !AreAllReelsLocked() && WasNewCellAddedToMainClump() && WasNewCellAddedToMainClump() && _bAllReelsLocked == true )
                    FadeOutLockItLinkRespinMeter( HydraTime.Time );

                // The flag is recomputed from the current board after being cleared above.
                // UpdateLockItUpdateCreditBonus reads it when deciding between a respin and the
                // tally.
                if ( AreAllReelsLocked() )
                    _bAllReelsLocked = true;
            }
        }

        /// <summary>
        /// Sets up the tally. If every visible cell holds a feature symbol, it plays the win-all
        /// chain for 1000 ms and creates fifteen win-all sprites. It then raises each cell's base
        /// value by one three times, with the labels following at 100, 1100 and 2100 ms. Finally it
        /// queues the tally start sound, stops the respin music, waits 1500 ms and moves to mini
        /// substate 4.
        /// </summary>
        private void InitLockItTallyBonus()
        {
            float time = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet main_reels = GetReelSet( 2 );

            LockItLinkDecoratedSymbol dec_sym;

         bool all_hearts_land = AllHeartsLanded();

            // This first sprite is replaced on every pass of the loop below and is not kept when
            // the hearts have not all landed.
            PhantomSprite win_all_sprite = new PhantomSprite();

            if( all_hearts_land == true )
            {
                int ww_count = 0;
                _sprite_WinAllChain.QueueFade( time, 0.0f, 1.0f, 0.0f );
                _sprite_WinAllChain.QueueStartAnimation( time );

                time += 1000.0f;

                _sprite_WinAllChain.QueueFade( time, 1.0f, 0.0f, 0.0f );

                // The win-all loop is fixed at 5 by 3, giving 15 sprites whatever the reel count.
                // Substate 9 stops and clears these sprites.
                for ( int x = 0; x < 5; ++x )
                {
                    for ( int y = 0; y < 3; ++y )
                    {
                        win_all_sprite = new PhantomSprite();
                        win_all_sprite.QueueFadeFromCurrent( time, 1.0f, 0.0f );
                        win_all_sprite.QueueStartAnimation( time );

                        _sprites_WinAllFeatureSymbols.Add( win_all_sprite );
                        ww_count++;
                    }
                }

                for ( int x = 0; x < main_reels.GetNumberOfReels(); ++x )
                {
                    for ( int y = 1; y <= 3; ++y )
                    {
                        dec_sym = main_reels.GetHydraSymbolImage( x, y ) as LockItLinkDecoratedSymbol;

                        // Each increment changes the value at once, while only the label change is
                        // queued. For example, a base of 4 ends at 7 right here, and the label
                        // then shows 5, 6 and 7 in turn. The tally later counts 7.
                        dec_sym.BaseCreditValue += 1;
                        _sprite_CreditValuesShadow[ x ][ y - 1 ].QueueFadeFromCurrent( time, 1.0f, 0.0f );
                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueFadeFromCurrent( time, 1.0f, 0.0f );
                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueScale( time, 1.0f, 0.0f, 100.0f );
                        // The text is formatted now, using the value just incremented, so each
                        // queued change carries its own snapshot.
                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueChangeText( time + 100.0f, HydraUtil.GetFormattedNumberStringFromPennies( dec_sym.BaseCreditValue * GetTotalBetAmount( true ), true, m_iBetPerLine >= 100, false, 1, ShowAsCash ) );
                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueScale( time + 100.0f, 0.0f, 1.0f, 100.0f );

                        dec_sym.BaseCreditValue += 1;
                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueScale( time + 1000.0f, 1.0f, 0.0f, 100.0f );
                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueChangeText( time + 1100.0f, HydraUtil.GetFormattedNumberStringFromPennies( dec_sym.BaseCreditValue * GetTotalBetAmount( true ), true, m_iBetPerLine >= 100, false, 1, ShowAsCash ) );
                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueScale( time + 1100.0f, 0.0f, 1.0f, 100.0f );

                        dec_sym.BaseCreditValue += 1;
                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueScale( time + 2000.0f, 1.0f, 0.0f, 100.0f );
                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueChangeText( time + 2100.0f, HydraUtil.GetFormattedNumberStringFromPennies( dec_sym.BaseCreditValue * GetTotalBetAmount( true ), true, m_iBetPerLine >= 100, false, 1, ShowAsCash ) );
                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueScale( time + 2100.0f, 0.0f, 1.0f, 100.0f );
                    }
                }

                // After this step time sits 3000 ms past the start: 1000 ms for the chain plus
                // 2000 ms for the label steps.
                time += 2000.0f;
            }

            // The tally sound plays at now when no win-all ran, and at now plus 3000 ms when it
            // did.
            _sprite_DummyForAudio.QueuePlaySound( time, _assetMap_GoldGears.sample_GGTallyInitiation );

            RespinFeatureMusicStop( time );

            time += 1500.0f;

            // The dummy wait ends 1500 ms after the sound. Substate 4 below waits for it before
            // counting.
            _sprite_DummyForBonuses.QueueDummyAction( time, 1.0f );

            _iMiniBonusSubstate = 4;
        }

        /// <summary>
        /// Maps the initial respin count and the current respin count to a layout point. A
        /// three-spin meter uses points 26 to 28, a four-spin meter 29 to 32 and a five-spin meter
        /// 33 to 37, at the base index plus the current count minus one. For example, a maximum of
        /// 4 with 2 left gives 30. A current count of 0, or any other maximum, returns a default
        /// PhantomPoint.
        /// </summary>
        private PhantomPoint GetRemainingSpinsCoords()
        {
            int max = _iNumInitialLockItLinkSpins;
            PhantomPoint coord;
            coord = new PhantomPoint();

            switch ( max )
            {
                // 3 Spins
                case 3:
                {
                    if ( _iCurrentNumOfLockItLinkRespins == 1 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 26 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 2 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 27 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 3 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 28 );
                    break;
                }

                // 4 Spins
                case 4:
                {
                    if ( _iCurrentNumOfLockItLinkRespins == 1 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 29 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 2 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 30 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 3 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 31 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 4 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 32 );
                    break;
                }

                // 5 Spins
                case 5:
                {
                    if ( _iCurrentNumOfLockItLinkRespins == 1 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 33 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 2 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 34 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 3 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 35 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 4 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 36 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 5 )
                        coord = _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 37 );
                    break;
                }
            }

            return coord;
        }

        /// <summary>
        /// Follows the same table as GetRemainingSpinsCoords but returns the layout rectangle. For
        /// example, a maximum of 5 with 1 left gives rect 33. Any case outside the table returns a
        /// default PhantomRect.
        /// </summary>
        private PhantomRect GetRemainingSpinsCoordsRect()
        {
            int max = _iNumInitialLockItLinkSpins;

            PhantomRect rect;
            rect = new PhantomRect();

            switch ( max )
            {
                // 3 Spins
                case 3:
                {
                    if ( _iCurrentNumOfLockItLinkRespins == 1 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 26 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 2 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 27 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 3 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 28 );
                    break;
                }

                // 4 Spins
                case 4:
                {
                    if ( _iCurrentNumOfLockItLinkRespins == 1 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 29 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 2 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 30 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 3 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 31 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 4 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 32 );
                    break;
                }

                // 5 Spins
                case 5:
                {
                    if ( _iCurrentNumOfLockItLinkRespins == 1 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 33 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 2 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 34 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 3 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 35 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 4 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 36 );
                    else if ( _iCurrentNumOfLockItLinkRespins == 5 )
                        rect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect( 37 );
                    break;
                }
            }

            return rect;
        }

        /// <summary>
        /// Handles mini substates 4 to 10. Substate 4 adds jackpot amounts and every clumped cell's
        /// credits to m_i64BonusWinAmount, queuing a staggered flight per cell. Substate 5 lets a
        /// press snap the tally, then hides it. Substates 6 and 7 pause. Substate 8 opens the outro
        /// popup showing the win. Substate 9 waits for a mouse release, reverses the outro and
        /// resets feature visuals. Substate 10 hides the outro and checks the payout.
        /// </summary>
        private void UpdateLockItTallyBonus()
        {
            // Every later step in a substate queues its actions relative to this frame's time.
            float time = PhantomUtil.PhantomGetTimeMS();

            int x = 0, y = 0;
            HydraReelSet main_reels = GetReelSet( 2 );

            // The celebration accumulator is updated on every frame, whatever the substate.
            pSlotCelebrationManager.UpdateAccumulator();

            if ( _iMiniBonusSubstate == 4 && _sprite_DummyForBonuses.ActionsComplete() )
            {
                // scan screen for features and queue up the transition sprites must be done in order
                int bonus_accum_sound_counter = 0;
                // The small tally is shown only when no jackpot flag is set.
                if ( _bDoingGrandJackpot == false && _bDoingMajorJackpot == false && _bDoingMinorJackpot == false && _bDoingMiniJackpot == false )
                {
                    _sprite_SmallTally.QueueFade( time, 0.0f, 1.0f, 0.0f );
                    _sprite_SmallTally_Font.QueueFadeFromCurrent( time, 1.0f, 0.0f );
                }

                if ( _bDoingGrandJackpot == true )
                {
                    // The Grand amount is the math model value times the total bet. With
                    // insta-spins the same amount is broadcast as a bonus-ended event. In free
                    // spins the event id gains 100, so 14 becomes 114.
                    m_i64BonusWinAmount += ( mathModel as LockItLinkGoldGearsMathModel ).GetValueForHeartSymbol( ( IsDoingFreeSpins == true ? 1 : 0 ), 3, 14 ) * GetTotalBetAmount( true );

                    if ( bInstaSpinsEnabled == true )
                        SlotEventDispatcher.Broadcast( new SlotEventBonusEnded( ( mathModel as LockItLinkGoldGearsMathModel ).GetValueForHeartSymbol( ( IsDoingFreeSpins == true ? 1 : 0 ), 3, 14 ) * GetTotalBetAmount( true ), m_eCurrentDenomination, bDreamWorld, false, ( IsDoingFreeSpins == true ? 114 : 14 ) ) );
                }

                if ( _bDoingMajorJackpot == true )
                {
                    // The Major amount works like the Grand amount but uses the cheat constant as
                    // its id. In free spins the event id is 115.
                    m_i64BonusWinAmount += ( mathModel as LockItLinkGoldGearsMathModel ).GetValueForHeartSymbol( ( IsDoingFreeSpins == true ? 1 : 0 ), 3, CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID ) * GetTotalBetAmount( true );

                    if ( bInstaSpinsEnabled == true )
                        SlotEventDispatcher.Broadcast( new SlotEventBonusEnded( ( mathModel as LockItLinkGoldGearsMathModel ).GetValueForHeartSymbol( ( IsDoingFreeSpins == true ? 1 : 0 ), 3, CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID ) * GetTotalBetAmount( true ), m_eCurrentDenomination, bDreamWorld, false, ( IsDoingFreeSpins == true ? 115 : CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID ) ) );
                }
                
                if ( _bDoingMinorJackpot == true || _bDoingMiniJackpot == true )
                {
                    // Minor and Mini add _lTotalWinAmount, which is computed elsewhere. Substate
                    // 10 resets it to 0.
                    m_i64BonusWinAmount += _lTotalWinAmount;

                    if ( bInstaSpinsEnabled == true )
                    {
                        // For example, a Mini hit in free spins broadcasts 117, and a Minor hit in
                        // base play broadcasts 16.
                        int jackpot_index = ( _bDoingMiniJackpot == true ? 17 : 16 );
                        SlotEventDispatcher.Broadcast( new SlotEventBonusEnded( _lTotalWinAmount, m_eCurrentDenomination, bDreamWorld, false, ( IsDoingFreeSpins == true ? jackpot_index + 100 : jackpot_index ) ) );
                    }
                }

                // The scan runs row by row with rows outside and reels inside. This order sets the
                // order in which cells fly to the tally and which count sound each cell plays.
                for ( y = 1; y <= 3; ++y )
                {
                    for ( x = 0; x < main_reels.GetNumberOfReels(); ++x )
                    {
                        foreach ( CellContainer cc in _allCellContainers )
                        {
                            // The break after the first matching container means a cell shared by
                            // two qualifying containers is counted once.
                            if ( cc.CellCount >= 3 && cc.ContainsCell( new Cell( x, y ) ) )
                            {
                                LockItLinkDecoratedSymbol dec_sym = main_reels.GetHydraSymbolImage( x, y ) as LockItLinkDecoratedSymbol;
                                // The credit is added now, so m_i64BonusWinAmount already holds
                                // the final total before any flight animation ends.
                                m_i64BonusWinAmount += dec_sym.BaseCreditValue * GetTotalBetAmount( true );

                                // The counter advances once per counted cell. The sound array must
                                // have at least as many entries as there are counted cells, which
                                // is up to 15 on a five-reel grid.
                                _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueuePlaySound( time + 100.0f, _assetMap_GoldGears.sample_GGBigHeartCount[ bonus_accum_sound_counter++ ] );
                                // Random.Range with integers excludes the upper bound, so one of
                                // whoosh samples 0 to 3 is picked.
                                _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueuePlaySound( time + 175.0f, _assetMap_GoldGears.sample_GGFeatureSymbolToTopBoxWhoosh[ UnityEngine.Random.Range( 0, 4 ) ] );
                                _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueScale( time + 100.0f, 1.0f, 0.0f, 300.0f );
                                _sprite_CreditValuesShadow[ x ][ y - 1 ].QueueFade( time + 100.0f, 0.0f, 300.0f );
                                // The flight duration is added to time, so the tally text changes
                                // as each cell arrives and the next cell starts after it.
                                time += MoveChestOutlineToSmallTally( time, dec_sym.GetMidPosition(), _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint( 38 ) );
                                // The running tally text includes any jackpot amount added above
                                // this loop.
                                _sprite_SmallTally_Font.QueueChangeText( time, HydraUtil.GetFormattedNumberStringFromPennies( m_i64BonusWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash ) );

                                // hide all the value words
                                _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueFade( time, 0.0f, 0.0f );
                                // The label is emptied as well as faded, so it stays blank if it
                                // is faded back in later.
                                _sprite_CreditValuesOnHearts[ x ][ y - 1 ].QueueChangeText( time, "" );
                                // The extra 500 ms spaces one cell's arrival from the next cell's
                                // start.
                                time += 500.0f;
                                break;
                            }
                        }
                    }
                }

                // This wait ends when the last flight and its 500 ms gap finish.
                _sprite_DummyForBonuses.QueueDummyAction( time, 1.0f );
                _iMiniBonusSubstate = 5;
            }
            else if ( _iMiniBonusSubstate == 5 )
            {
                // A press skips the remaining flights. The final total can be written at once
                // because substate 4 has already summed it.
                bool keypress = PhantomUtil.IsMouseButtonDown() || bInstaSpinsEnabled;
                if ( _sprite_DummyForBonuses.ActionsComplete() || keypress )
                {
                    if ( keypress )
                    {
                        // The tally's queued text changes are dropped so that a stale running
                        // value cannot overwrite the final one.
                        _sprite_SmallTally_Font.ClearActionsQueue();
                        _sprite_SmallTally_Font.SetText( HydraUtil.GetFormattedNumberStringFromPennies( m_i64BonusWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash ) );
                        _sprite_FeatureSymbolFliesToMiniTally.ClearActionsQueue();
                        _sprite_FeatureSymbolFliesToMiniTally.SetFadeLevel( 0.0f );

                        for ( y = 1; y <= 3; ++y )
                        {
                            for ( x = 0; x < main_reels.GetNumberOfReels(); ++x )
                            {
                                foreach ( CellContainer cc in _allCellContainers )
                                {
                                    if ( cc.CellCount >= 3 && cc.ContainsCell( new Cell( x, y ) ) )
                                    {
                                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].ClearActionsQueue();
                                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].SetText( "" );
                                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].SetScale( 0.0f );
                                        _sprite_CreditValuesOnHearts[ x ][ y - 1 ].SetFadeLevel( 0.0f );

                                        _sprite_CreditValuesShadow[x][y - 1].ClearActionsQueue();
                                        _sprite_CreditValuesShadow[x][y - 1].SetFadeLevel(0.0f);

                                        // Breaking after the first matching container keeps this
                                        // loop in step with the counting loop of substate 4.
                                        break;
                                    }
                                }
                            }

                            // Dropping the pending wait lets the wait queued below replace it.
                            _sprite_DummyForBonuses.ClearActionsQueue();
                        }
                    }
                    // The final sound is queued at this frame's time, and the tally hides 1500 ms
                    // later.
                    _sprite_DummyForAudio.QueuePlaySound( time, _assetMap_GoldGears.sample_GGFinalHeartToTopBox );
                    time += 1500.0f;
                    _sprite_SmallTally.QueueFade( time, 1.0f, 0.0f, 0.0f );
                    _sprite_SmallTally_Font.QueueFadeFromCurrent( time, 0.0f, 0.0f );
                    _sprite_SmallTally_Font.QueueChangeText( time, "" );

                    // Substate 6 waits for this action, so the tally is fully hidden before the
                    // flow moves on.
                    _sprite_DummyForBonuses.QueueDummyAction( time, 1.0f );
                    _iMiniBonusSubstate = 6;
                }
            }

            else if ( _iMiniBonusSubstate == 6 )
            {
                if ( _sprite_DummyForBonuses.ActionsComplete() )
                {
                    // Substate 6 only waits. It moves on once the tally has faded.
                    _iMiniBonusSubstate = 7;
                }
            }

            else if ( _iMiniBonusSubstate == 7 )
            {
                bool keypress = PhantomUtil.IsMouseButtonDown() || bInstaSpinsEnabled;
                // Substate 6 advances only once the dummy queue is empty, so this check normally
                // passes on the first frame. The step then amounts to a 750 ms pause.
                if ( keypress || _sprite_DummyForBonuses.ActionsComplete() )
                {
                    _sprite_DummyForBonuses.ClearActionsQueue();
                    _sprite_DummyForBonuses.QueueDummyAction( PhantomUtil.PhantomGetTimeMS() + 750.0f, 0.0f );
                    _iMiniBonusSubstate = 8;
                }
            }

            else if ( _iMiniBonusSubstate == 8 )
            {
                if ( _sprite_DummyForBonuses.ActionsComplete() )
                {
                    _sprite_Sounds.QueueFadeInSound( time, 100.0f, _assetMap_GoldGears.sample_GGBonusOutro, false, 100 );
                    // The win text is formatted once and written into the popup below.
                    string winamountString = HydraUtil.GetFormattedNumberStringFromPennies( m_i64BonusWinAmount, true, m_iBetPerLine >= 100, false, 1, ShowAsCash );

                    _sprite_Symbol_Feature_Trans_Out_Door_Anim.SetAnimationFlipped( false );
                    _sprite_Symbol_Feature_Trans_Out_Door_Anim.QueueFade( time, 0.0f, 1.0f, 0.0f );
                    _sprite_Symbol_Feature_Trans_Out_Door_Anim.QueueStartAnimation( time );

                    _sprite_Sounds.QueuePlaySound( time, _assetMap_GoldGears.sample_GGFeatureIntroSteam );
                    _sprite_Sounds.QueuePlaySound( time, _assetMap_GoldGears.sample_GGBonusTransIntro );

                    _sprite_Symbol_Feature_Trans_Out_PopUp_Anim.SetAnimationFlipped( false );
                    // Layer 4 of the popup composition carries the text sprite that shows the
                    // total win.
                    _sprite_Symbol_Feature_Trans_Out_PopUp_Anim.GetAEComp().GetLayer( 4 ).GetReplacementSprite().SetText( winamountString );
                    _sprite_Symbol_Feature_Trans_Out_PopUp_Anim.QueueFade( time , 0.0f, 1.0f, 0.0f );
                    _sprite_Symbol_Feature_Trans_Out_PopUp_Anim.QueueStartAnimation( time );

                    _sprite_Symbol_Feature_Trans_Out_Outro_Efx.QueueStartAnimation( time );
                    _sprite_Symbol_Feature_Trans_Out_Outro_Idle_Efx.QueueStartAnimation( time );

                    _iMiniBonusSubstate = 9;
                    // The wait lasts as long as the door animation, so input is read only after
                    // the outro has opened.
                    _sprite_DummyForBonuses.QueueDummyAction( time, _sprite_Symbol_Feature_Trans_Out_Door_Anim.GetAEComp().GetAnimationDuration() );
                }
            }
            else if ( _iMiniBonusSubstate == 9 )
            {
                if ( _sprite_DummyForBonuses.ActionsComplete() == true )
                {
                    // check for user interaction
                    if ( PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled )
                    {
                        _sprite_Symbol_Feature_Trans_Out_Outro_Idle_Efx.QueueStopAnimation( time );
                        _sprite_Symbol_Feature_Trans_Out_Outro_Efx.QueueStopAnimation( time );

                        // Playing the popup and door flipped runs their opening animations in
                        // reverse to close the outro.
                        _sprite_Symbol_Feature_Trans_Out_PopUp_Anim.SetAnimationFlipped( true );
                        _sprite_Symbol_Feature_Trans_Out_PopUp_Anim.QueueStartAnimation( time );

                        _sprite_Symbol_Feature_Trans_Out_Door_Anim.SetAnimationFlipped( true );
                        _sprite_Symbol_Feature_Trans_Out_Door_Anim.QueueStartAnimation( time );

                        _sprite_Sounds.QueuePlaySound( time, _assetMap_GoldGears.sample_GGBonusTransExit );
                        _sprite_Symbol_Feature_Trans_Out_Outro_Exit_Efx.QueueStartAnimation( time );

                        foreach ( PhantomSprite win_all_feature_sprite in _sprites_WinAllFeatureSymbols )
                        {
                            // Each win-all sprite is checked for null before its stop and fade are
                            // queued.
                            if ( win_all_feature_sprite != null )
                            {
                                win_all_feature_sprite.QueueStopAnimation( time );
                                win_all_feature_sprite.QueueFadeFromCurrent( time, 0.0f, 0.0f );
                            }
                        }
                        
                        // Feature visuals and state are cleared before calibration, so the next
                        // spin mode starts from an empty board.
                        pSprite_BlackBox.SetFadeLevel( 0.0f );

                        ( _lock_It_Link_Bonus_Visuals as LockItLinkGoldGearsFeatureVisuals ).ClearHeartAnimations();
                        _sprite_FeatureSymbolLandingPops.Clear();
                        _sprites_WinAllFeatureSymbols.Clear();
                        _rope_Animator_Handler.ResetRopeSprites();
                        // Resetting the add-to-bonus tracker here means the next feature starts
                        // without stale data.
                        _add_To_Lock_It_Link_Bonus.Reset();
                        // This also clears the highlight's queue, so a pending pulse cannot bring
                        // the meter back.
                        FadeOutLockItLinkRespinMeter( time );
                        FadeAllFeatureSymbolSprites( 0.0f, 0.0f );
                        ClearChestSprites();

                        // Free spins restart their music before calibrating, while base play only
                        // calibrates. Base play's music starts in substate 10.
                        if ( IsDoingFreeSpins == true )
                        {
                            pSlotCelebrationManager.StartFreeSpinMusic();
                            CalibrateFreeSpins();
                        }
                        else
                        {
                            CalibrateNormalSpins();
                        }

                        _iMiniBonusSubstate = 10;
                        // A second door-length wait lets the reversed animation finish before
                        // substate 10 hides it.
                        _sprite_DummyForBonuses.QueueDummyAction( time, _sprite_Symbol_Feature_Trans_Out_Door_Anim.GetAEComp().GetAnimationDuration() );
                    }
                }
            }

            else if ( _iMiniBonusSubstate == 10 )
            {
                // This branch does not change _iMiniBonusSubstate.
                if ( _sprite_DummyForBonuses.ActionsComplete() )
                {
                    _sprite_Symbol_Feature_Trans_Out_PopUp_Anim.QueueFade( time, 1.0f, 0.0f, 0.0f );
                    _sprite_Symbol_Feature_Trans_Out_PopUp_Anim.QueueStopAnimation( time );

                    _sprite_Symbol_Feature_Trans_Out_Door_Anim.QueueFade( time, 1.0f, 0.0f, 0.0f );
                    _sprite_Symbol_Feature_Trans_Out_Door_Anim.QueueStopAnimation( time );
                    _sprite_Symbol_Feature_Trans_Out_Outro_Exit_Efx.QueueStopAnimation( time );

                    if ( IsDoingFreeSpins == false )
                        StartAmbientAndStoryboardMusic( 250.0f );

                    // The payout is checked while the jackpot flags and _lTotalWinAmount still
                    // hold their values, and those values are cleared only afterwards.
                    CheckPayoutStatus();

                    _bDoingGrandJackpot = false;
                    _bDoingMajorJackpot = false;
                    _bDoingMinorJackpot = false;
                    _bDoingMiniJackpot = false;
                    _lTotalWinAmount = 0;
                }
            }
        }

        /// <summary>
        /// Returning zero makes the move out of free-spin mode take no transition time.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0.0f;
        }

        /// <summary>
        /// Returning zero gives the move into free spins no fade time.
        /// </summary>
        public override float GetTransitionIntoFreeSpinsFadeDuration()
        {
            return 0.0f;
        }

        /// <summary>
        /// Uses the same check as AllFeatureSymbolLanded: true only when every visible cell holds a
        /// feature symbol. InitLockItTallyBonus uses it to decide whether the win-all sequence
        /// runs.
        /// </summary>
        private bool AllHeartsLanded()
        {
            HydraReelSet main_reels = GetReelSet( 2 );

            bool all_heart_landed = true;
            
            for ( int x = 0; x < main_reels.GetNumberOfReels(); ++x )
            {
                for ( int y = 1; y <= 3; ++y )
                {
                    int sym = main_reels.GetSymbolImageIndex( x, y );
                    if ( IsFeatureSymbol( sym ) == false )
                    {
                        all_heart_landed = false;
                        break;
                    }
                }
            }

            return all_heart_landed;
        }

        /// <summary>
        /// Fades the meter and its highlight from their current levels. The highlight's queue is
        /// cleared first, so no queued fade-in or pulse runs afterwards.
        /// </summary>
        private void FadeOutLockItLinkRespinMeter( float fTime )
        {
            sprite_LockItLinkSpinMeter.QueueFadeFromCurrent( fTime, 0.0f, 0.0f );

            _sprite_SpinMeterHighlight.ClearActionsQueue();
            _sprite_SpinMeterHighlight.QueueFadeFromCurrent( fTime, 0.0f, 0.0f );
        }

        /// <summary>
        /// Refills the respin meter. It sets the count to the initial number and sets the last
        /// shown index to that number minus one. It sets the pulse wait to 200 ms and plays the
        /// reset sound unless insta-spins is on. For example, a maximum of 5 calls
        /// ActivateSpinMeter with 4, which scales the highlight to 0.8333 by 1.05, places it at
        /// point 37 and pulses it because the count equals the maximum.
        /// </summary>
        private void ResetResoinMeterToMax()
        {
            _iPreviousGameRemainButtonIndex = _iNumInitialLockItLinkSpins - 1;

            // Each pass of this loop passes the same index, max - 1.
            for ( int i = 0; i < _iPreviousGameRemainButtonIndex; ++i )
                DeactivateButton( _iPreviousGameRemainButtonIndex, 0.0f );

            // set respin meter

            _iCurrentNumOfLockItLinkRespins = _iNumInitialLockItLinkSpins;
            // ActivateSpinMeter reads this value as the delay before the full-meter pulse starts.
            _fTimeForSpinMeterToWait = 200.0f;

            // The reset sound plays immediately rather than being queued, so it is skipped under
            // insta-spins to avoid sounds stacking up.
            if ( bInstaSpinsEnabled == false )
                _assetMap_GoldGears.sample_GGSpinsReset.Play();
            
            ActivateSpinMeter( _iPreviousGameRemainButtonIndex );
        }

        /// <summary>
        /// Returns true as soon as any cell of any newly added container lies in a container with
        /// at least three cells. An empty added list, or no container that large, gives false.
        /// </summary>
        private bool WasNewCellAddedToMainClump()
        {
            foreach ( CellContainer cc_new in _addedCellContainers )
            {
                foreach ( CellContainer cc in _allCellContainers )
                {
                    if ( cc.CellCount >= 3 )
                    {
                        foreach ( Cell c in cc_new.Cells )
                        {
                            if ( cc.ContainsCell( c ) )
                                return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Clears the destination and then adds a clone of each source container, so later changes
        /// to the copies do not reach the source. If both arguments are the same list, it is
        /// emptied before the copy, leaving it empty.
        /// </summary>
        private void CopyCellContainerList( List< CellContainer > from, List< CellContainer > to )
        {
            // first clear the list
            to.Clear();

            foreach ( CellContainer cc in from )
                to.Add( cc.Clone() );
        }

        /// <summary>
        /// Rebuilds the destination from new Cell values with the same indexes. Passing the same
        /// list for both arguments leaves it empty, as with CopyCellContainerList.
        /// </summary>
        private void CopyCellList( List< Cell > from, List< Cell > to )
        {
            // clear to list
            to.Clear();

            foreach ( Cell c in from )
                to.Add( new Cell( c.XIndex, c.YIndex ) );
        }

        /// <summary>
        /// Turns the starting clump into symbol positions with the same reel and row indexes and
        /// passes them to the math model as the current pattern. It then resets the reel
        /// probabilities. The pattern is set first, so the reset sees it. mathModel must be a
        /// LockItLinkGoldGearsMathModel for either call to work.
        /// </summary>
        private void SetupMathForLockIt( List< Cell > initialClump )
        {
            List< SlotSymbolPosition > patt = new List<SlotSymbolPosition>();

            foreach ( Cell c in initialClump )
                patt.Add( new SlotSymbolPosition( c.XIndex, c.YIndex ) );

            ( mathModel as LockItLinkGoldGearsMathModel ).SetCurrentPatternIndex( patt );
            ( mathModel as LockItLinkGoldGearsMathModel ).ResetReelProbs( true );
        }
      #endregion
  }
}
