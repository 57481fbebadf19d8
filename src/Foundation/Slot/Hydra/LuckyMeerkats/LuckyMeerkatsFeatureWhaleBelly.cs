/*
 * Drives the visuals, sounds and credit counting of a pick bonus, one pick per call, on top of a
 * shared LuckyMeerkatsBonus that supplies the asset map, bet per line, credits and bounce counter.
 * Init takes the prize list and transition callback, and ResetGFX builds every sprite. Update and
 * Draw do nothing until PlayIntro sets FeatureEnabled. Each PlayShowPicked pulls the next prize
 * from the list, reveals it at the chosen slot and adds its bet-scaled value to the bonus-won
 * meter, and a prize of type 0 ends picking through ShouldPickAgain. PlayShowUnpicked fills the
 * remaining slots from the same list, PlayOutro shows the tally, and DeInit drops every reference.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using System;
using IL2CPP = Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats {
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.NullChecks, false )]
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.ArrayBoundsChecks, false )]
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.DivideByZeroChecks, false )]	
    public class LuckyMeerkatsFeatureWhaleBelly : IPickemBonusMediaController
    {
		/// <summary>
		/// Delay in milliseconds after the outro starts before the revealed credits begin fading
		/// out and the poof sound plays.
		/// </summary>
		private const float MATCH_POOF_SAMPLE_DELAY = 400.0f;
		/// <summary>
		/// Delay in milliseconds after the outro starts before the tally sound plays.
		/// </summary>
		private const float TALLY_APPEAR_SAMPLE_DELAY = 900.0f;

        /// <summary>
        /// Coordinate ids indexed by pick id. The button ids come from the caller and position the
        /// pick animation; the credit and collect ids are fixed ten-entry tables that place each
        /// slot's credit text and collect marker.
        /// </summary>
        private int[] _iButtonCoordEnums;
        private int[] _iCreditCoordEnums;
        private int[] _iCollectCoordEnums;

        /// <summary>
        /// Midpoint shared as the anchor of the full-screen compositions, the collect texture and
        /// the tally.
        /// </summary>
        private PhantomPoint      _CENTER;
        private PhantomPickemPrizeList _pickem_PrizeList;
        private PhantomSprite     _sprite_Background;
        private PhantomSprite     _sprite_ItemsColor;
        private PhantomSprite     _sprite_ItemsGlow;
        private PhantomSprite     _sprite_ItemsGrey;
        private PhantomSprite     _sprite_Meerkat;
        private PhantomSprite     _sprite_PickAnimation;
        private PhantomSprite     _sprite_Collect;        
        private PhantomSprite     _sprite_InfoText;	
        private PhantomSprite     _sprite_MeterLineBet;
        private PhantomSprite     _sprite_MeterBonusWon;
        private PhantomSprite     _sprite_MeterCredits;
        private PhantomSprite     _sprite_Tally;
        private PhantomSprite     _sprite_Outro;
        private PhantomSprite     _sprite_Wild2x;
        /// <summary>
        /// Updated but never drawn; it holds the queued sound plays and stops so they fire at their
        /// scheduled times.
        /// </summary>
        private PhantomSprite     _sprite_SoundTimer;
        /// <summary>
        /// One grey font sprite per credit slot, in slot order. An entry becomes null when its slot
        /// is picked, so the list keeps its length and indices keep matching pick ids.
        /// </summary>
        private List<PhantomSprite> _list_CreditsGrey;
        /// <summary>
        /// Coloured credit sprites for picked slots, appended in pick order, so indices here don't
        /// match pick ids.
        /// </summary>
        private List<PhantomSprite> _list_CreditsColor;
        private CreditAccumulator _pAccumulator;
        
        /// <summary>
        /// Callback given to Init; PlayIntro invokes it with the start time and true.
        /// </summary>
        private Action<float, bool> _delegate_Transition;

        /// <summary>
        /// Set once a type-0 prize is revealed. ShouldPickAgain reads it and ResetGFX clears it.
        /// </summary>
        private bool bIsBonusComplete = false;
        private bool bIsWild2xEnabled = false;

        /// <summary>
        /// Id of the repeating glow timer, -1 until GlowButtons first starts it. It is passed back
        /// into StartTimer and used to stop the timer on a pick.
        /// </summary>
        private int _iButtonGlowTimerID = -1;

        /// <summary>
        /// Keeps the bonus and button coordinates. The sound timer is created only here, not in
        /// ResetGFX.
        /// </summary>
        public LuckyMeerkatsFeatureWhaleBelly( LuckyMeerkatsBonus bonus, int[] buttonCoords )
        {
            BonusGame        = bonus;
            _iButtonCoordEnums = buttonCoords;
            _CENTER            = AssetMap.Coords.GetMidPoint( 3 );

            _sprite_SoundTimer = new PhantomSprite();
            _iCreditCoordEnums = new int[] { 114, 117, 120, 123, 126, 129, 132, 135, 138, 141 };
            _iCollectCoordEnums = new int[] { 115, 118, 121, 124, 127, 130, 133, 136, 139, 142 };

        }

        /// <summary>
        /// Sum of revealed prize values in credits, before they are multiplied by bet per line;
        /// Init resets it to zero.
        /// </summary>
        public long TotalCreditsWon
        {
            get;
            private set;
        }

        /// <summary>
        /// False until PlayIntro runs and false again after DeInit; Update and Draw skip all work
        /// while it is false.
        /// </summary>
        public bool FeatureEnabled
        {
            get;
            private set;
        }

        private LuckyMeerkatsBonus BonusGame
        {
            get;
            set;
        }

        private LuckyMeerkatsAssetMap AssetMap
        {
            get { return BonusGame.AssetMap; }
        }

        /// <summary>
        /// Takes the whale pick list from the prize, which must be a LuckyMeerkatsWhalePrize, and
        /// resets the running total. No sprites are built here, so ResetGFX must also run before
        /// the feature is shown.
        /// </summary>
        public void Init( LuckyMeerkatsPrize prize, bool bWild2x, Action<float, bool> transition )
        {
            _pickem_PrizeList = (prize as LuckyMeerkatsWhalePrize).prizes_WhalePickList;
            _delegate_Transition = transition;
            bIsWild2xEnabled = bWild2x;
            TotalCreditsWon = 0;
        }

        /// <summary>
        /// Advances every sprite's queued actions and animations, plus the meter accumulator, once
        /// per frame. The tally sprite isn't updated directly, because ResetGFX installs it as
        /// layer 13 of the outro composition.
        /// </summary>
        public void Update()
        {
            if ( FeatureEnabled == false) return;
            _sprite_SoundTimer.Update(); 
            _sprite_Background.Update();
            _sprite_ItemsColor.Update();
            _sprite_ItemsGlow.Update();
            _sprite_ItemsGrey.Update();
            _sprite_Meerkat.Update();
            _sprite_InfoText.Update();
            _sprite_MeterLineBet.Update();
            _sprite_MeterBonusWon.Update();
            _sprite_MeterCredits.Update();
            _sprite_Wild2x.Update();
            
            // Refreshes the bonus-won meter text from the accumulator in penny denomination, using
            // the current cash display setting and bet per line.
            _pAccumulator.Update( SlotMachineDenominations.PENNY, BonusGame.ShowingAsCash, BonusGame.BetPerLine );

            for ( int i = 0; i < _list_CreditsColor.Count; ++i )
            {
                _list_CreditsColor[ i ].Update();
            }

            for ( int i = 0; i < _list_CreditsGrey.Count; ++i )
            {
                // Picked slots hold null and are skipped.
                if ( _list_CreditsGrey[ i ] != null )
                {                    
                    _list_CreditsGrey[ i ].Update();
                }
            }

            _sprite_Collect.Update();
            _sprite_PickAnimation.Update();
            _sprite_Outro.Update();
        }

        /// <summary>
        /// Call order sets stacking: the credit texts, collect marker and pick animation come after
        /// the background, item compositions, meters, meerkat and outro.
        /// </summary>
        public void Draw()
        {
            if ( FeatureEnabled == false) return;
            _sprite_Background.Draw();
            _sprite_ItemsGlow.Draw();
            _sprite_ItemsColor.Draw();
            _sprite_ItemsGrey.Draw();
            _sprite_MeterLineBet.Draw();
            _sprite_MeterBonusWon.Draw();
            _sprite_MeterCredits.Draw();
            _sprite_Wild2x.Draw();
            _sprite_InfoText.Draw();
            _sprite_Meerkat.Draw();
            _sprite_Outro.Draw();

            for ( int i = 0; i < _list_CreditsColor.Count; ++i )
            {
                _list_CreditsColor[ i ].Draw();
            }

            for ( int i = 0; i < _list_CreditsGrey.Count; ++i )
            {
                if ( _list_CreditsGrey[ i ] != null )
                {
                    _list_CreditsGrey[ i ].Draw();
                }
            }

            _sprite_Collect.Draw();
            _sprite_PickAnimation.Draw();
        }

        /// <summary>
        /// Rebuilds every sprite from clones of the asset map compositions, so each run starts from
        /// fresh animation state, and clears the completion flag. Most sprites start at fade 0 and
        /// are revealed later by PlayIntro or the pick calls; the glow composition and the tally
        /// start at 1.
        /// </summary>
        public void ResetGFX()
        {
            bIsBonusComplete = false;
            _sprite_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
                AssetMap.pAEComp_Whale_Background.Clone(),
                _CENTER,
                0.0f );
            
            _sprite_ItemsColor = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
                AssetMap.pAEComp_WhaleBelly[ 8 ].Clone(),
                _CENTER,
                0.0f );

            _sprite_ItemsGlow = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
                AssetMap.pAEComp_WhaleBelly[ 10 ].Clone(),
                _CENTER,
                1.0f );

            _sprite_ItemsGrey = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
                AssetMap.pAEComp_WhaleBelly[ 9 ].Clone(),
                _CENTER,
                0.0f );

            _sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
                AssetMap.pAEComp_WhaleBelly[ 3 ].Clone(),
                _CENTER,
                0.0f );

            _sprite_PickAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
                AssetMap.pAEComp_WhaleBelly[ 11 ].Clone(),
                _CENTER,
                0.0f );

            _sprite_Collect = PhantomSpriteFactory.CreateTextureSprite(
                AssetMap.pTexture_WhaleCollect,
                _CENTER,
                0.0f );

            _sprite_InfoText = PhantomSpriteFactory.CreateTextureSprite(
                AssetMap.pTexture_WhaleInfo_Pick,
                AssetMap.Coords.GetMidPoint( 108 ),
                0.0f );											   
            
            _sprite_Wild2x = PhantomSpriteFactory.CreateTextureSprite(
                AssetMap.pTexture_Bonus_Wild2x,
                AssetMap.Coords.GetMidPoint( 30 ),
                0.0f );											   

            // The line-bet meter is centred in its rect. The bonus-won and credits meters are
            // anchored at the rect's right edge and set right-aligned.
            PhantomRect coordRect = AssetMap.Coords.GetRect( 112 );

            _sprite_MeterLineBet = PhantomSpriteFactory.CreateFontSprite(
                AssetMap.pFont_Meters_Yellow,
                coordRect.Center(),
                0.0f,
                HydraUtil.GetFormattedNumberStringFromPennies(
				    BonusGame.BetPerLine,
				    true,
				    ( BonusGame.BetPerLine >= 100L),
				    false,
				    1,
				    BonusGame.ShowingAsCash ),
                coordRect.w );                                     

            coordRect = AssetMap.Coords.GetRect( 111 );

            _sprite_MeterBonusWon = PhantomSpriteFactory.CreateFontSprite(
                AssetMap.pFont_Meters_Yellow,
                new PhantomPoint( coordRect.LowerRight.x, coordRect.Center().y ),
                0.0f,
                string.Empty,
                coordRect.w );                                     

            _sprite_MeterBonusWon.SetRightAligned();

            coordRect = AssetMap.Coords.GetRect( 110 );

            _sprite_MeterCredits = PhantomSpriteFactory.CreateFontSprite(
                AssetMap.pFont_Meters_Yellow,
                new PhantomPoint( coordRect.LowerRight.x, coordRect.Center().y ),
                0.0f,
                HydraUtil.GetFormattedNumberStringFromPennies(
				    BonusGame.Credits,
				    true,
				    ( BonusGame.TotalBetAmount >= 100L),
				    false,
				    1,
				    BonusGame.ShowingAsCash ),
                coordRect.w );                                     

            _sprite_MeterCredits.SetRightAligned();

            _sprite_Tally = PhantomSpriteFactory.CreateFontSprite(
                AssetMap.pFont_Winstack_Large,
                _CENTER,
                1.0f,
                string.Empty, 
                AssetMap.Coords.GetRect( 145 ).w                        
            );

            // The accumulator writes into the bonus-won sprite. It is seeded with the bonus
            // already won, using zero duration at the current time.
            _pAccumulator = new CreditAccumulator( _sprite_MeterBonusWon );
            _pAccumulator.ShowAsCash = BonusGame.ShowingAsCash;
            _pAccumulator.SetUsesAbbreviatedMoneyString( true );
            _pAccumulator.Add( BonusGame.BonusWon, 0.0f, PhantomUtil.PhantomGetTimeMS() );

            _sprite_Outro = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
                AssetMap.pAEComp_WhaleBelly[ 7 ].Clone(),
                _CENTER,
                0.0f );

            // The tally text becomes layer 13 of the outro composition, so it shows and moves with
            // the outro instead of being drawn on its own.
            _sprite_Outro.GetAEComp().ReplaceLayerWithPhantomSprite( 13, _sprite_Tally, false );

            // Both credit lists are rebuilt here. The grey list gets one empty-text sprite per
            // credit coordinate, ten in all, and PlayShowUnpicked fills in their text later.
            _list_CreditsColor = new List<PhantomSprite>();
            
            _list_CreditsGrey = new List<PhantomSprite>();

            for ( int i = 0; i < _iCreditCoordEnums.Length; ++i )
            {                
                _list_CreditsGrey.Add(
                    PhantomSpriteFactory.CreateFontSprite(
                        AssetMap.pFont_Winstack_Medium_Grey,
                        AssetMap.Coords.GetMidPoint( _iCreditCoordEnums[ i ] ),
                        0.0f,
                        string.Empty,
                        AssetMap.Coords.GetRect( _iCreditCoordEnums[ i ] ).w )
                );                
            }
        }

        /// <summary>
        /// Enables the feature, fires the transition callback and shows the static parts at once;
        /// the wild 2x badge shows only when Init received true. The looping tune starts at fTime,
        /// the strike sound at fTime+300, and the info text fade is queued at fTime+1000. Returns
        /// the meerkat intro animation's length, measured from fTime.
        /// </summary>
        public float PlayIntro( float fTime )
        {   
            FeatureEnabled = true;
            _delegate_Transition( fTime, true );

            _sprite_Background.SetFadeLevel( 1.0f );
            _sprite_ItemsColor.SetFadeLevel( 1.0f );
            _sprite_MeterLineBet.SetFadeLevel( 1.0f );
            _sprite_MeterBonusWon.SetFadeLevel( 1.0f );
            _sprite_MeterCredits.SetFadeLevel( 1.0f );
            _sprite_Wild2x.SetFadeLevel( bIsWild2xEnabled ? 1.0f : 0.0f );
            _sprite_Meerkat.SetFadeLevel( 1.0f );
            _sprite_Meerkat.QueueStartAnimation( fTime );
            _sprite_SoundTimer.QueuePlaySound( fTime, AssetMap.sample_WHALETUNEFINAL, true );
            fTime += 300.0f;           	
            _sprite_SoundTimer.QueuePlaySound( fTime, AssetMap.sample_WhaleMatchStrike );
            fTime += 700.0f;            
            _sprite_InfoText.QueueFade( fTime, 0.0f, 1.0f, 0.0f );

            return _sprite_Meerkat.GetAEComp().GetAnimationDuration();
        }

        /// <summary>
        /// Queues the glow animation twice back to back from now, then re-arms a 4000 timer with
        /// this method as its callback. The glow keeps repeating until PlayShowPicked stops the
        /// timer.
        /// </summary>
        private void GlowButtons()
        {    
            float fTime = PhantomUtil.PhantomGetTimeMS();        
            _sprite_ItemsGlow.QueueStartAnimation( fTime );
            fTime += _sprite_ItemsGlow.GetAEComp().GetAnimationDuration();
            _sprite_ItemsGlow.QueueStartAnimation( fTime );

            _iButtonGlowTimerID = HydraTime.StartTimer( 4000, false, _iButtonGlowTimerID, GlowButtons );	
        }

        /// <summary>
        /// Starts the glow loop and swaps the meerkat to composition 2, the same one
        /// PlayShowUnpicked uses. Returns a fixed 500.
        /// </summary>
        public float PlayActivateButtons( float fTime )
        {      
            GlowButtons();
            _sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
                AssetMap.pAEComp_WhaleBelly[ 2 ].Clone(),
                _CENTER,
                1.0f );

            _sprite_Meerkat.QueueStartAnimation( fTime );  

            return 500.0f;
        }

        /// <summary>
        /// Reveals a prize at slot iWinningID. The prize is the list's next entry, not one tied to
        /// the slot, so the order of picks decides what each slot shows. With iPrizeValue 5,
        /// BounceCounter 2 and BetPerLine 10, the slot shows 15, TotalCreditsWon grows by 15 and
        /// the meter counts up by 150 pennies. Returns the meerkat animation length, which also
        /// times the count-up and its sounds.
        /// </summary>
        public float PlayShowPicked( float fTime, int iWinningID )
        {            
            int iAEAnimationIndex = GetMeerkatAnimationIndex( iWinningID );

            // Ids outside 2 to 7 keep the current meerkat sprite, and fLength below is read from
            // that sprite.
            if ( iAEAnimationIndex != -1 )
            {
                _sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
                    AssetMap.pAEComp_WhaleBelly[ iAEAnimationIndex ].Clone(),
                    _CENTER,
                    1.0f );

                _sprite_Meerkat.QueueStartAnimation( fTime );
            }

            float fLength = _sprite_Meerkat.GetAEComp().GetAnimationDuration();
            PhantomPickemPrize prize = _pickem_PrizeList.GetNext();
            long lCreditsWon =  GetPrizeCreditValue( prize );
            
            TotalCreditsWon += lCreditsWon;

            // The meter amount is in pennies (credits times bet per line), passed with the
            // animation length and fTime.
            _pAccumulator.Add( lCreditsWon * BonusGame.BetPerLine, fLength, fTime );

            _sprite_SoundTimer.QueuePlaySound( fTime, AssetMap.sample_lmngs_bangup_loop, true );
            _sprite_SoundTimer.QueueStopSound( fTime + fLength, AssetMap.sample_lmngs_bangup_loop );
            _sprite_SoundTimer.QueuePlaySound( fTime + fLength, AssetMap.sample_lmngs_bangup_stinger );

            _sprite_InfoText.SetPhantomTexture( AssetMap.pTexture_WhaleInfo_Again );         

            // A pick stops the glow loop: queued glow plays are cleared, the running one stops,
            // and the repeat timer is cancelled so GlowButtons can't requeue.
            _sprite_ItemsGlow.ClearActionsQueue();
		    _sprite_ItemsGlow.StopAnimation();

            HydraTime.StopTimer( _iButtonGlowTimerID, false );

            // The layer index equals the pick id in all three item compositions, so the picked
            // item disappears from the colour, glow and grey views.
            _sprite_ItemsColor.GetAEComp().SetLayerDisabled( iWinningID, true );
            _sprite_ItemsGlow.GetAEComp().SetLayerDisabled( iWinningID, true );
            _sprite_ItemsGrey.GetAEComp().SetLayerDisabled( iWinningID, true );

            _sprite_PickAnimation.SetFadeLevel( 1.0f );
            _sprite_PickAnimation.SetMidPosition(AssetMap.Coords.GetMidPoint(_iButtonCoordEnums[iWinningID]));
            _sprite_PickAnimation.QueueStartAnimation( fTime );           
            
            PhantomSprite credit_win = PhantomSpriteFactory.CreateFontSprite(
                AssetMap.pFont_Winstack_Medium,
                AssetMap.Coords.GetMidPoint( _iCreditCoordEnums[ iWinningID ] ),
                0.0f,
                GetPrizeCreditValue( prize ).ToString(),
                AssetMap.Coords.GetRect( _iCreditCoordEnums[ iWinningID ] ).w );

            // Nulling the entry instead of removing it keeps later indices aligned with pick ids.
            // PlayShowUnpicked and the loops in Update, Draw and PlayOutro skip nulls.
            _list_CreditsGrey[ iWinningID ] = null;

            // The credit text, and the collect marker when shown, fade in 200 after the pick
            // starts.
            float fAFoveTremolo = 200.0f;            
            credit_win.QueueFade( fTime + fAFoveTremolo, 0.0f, 1.0f );            
            
            _list_CreditsColor.Add( credit_win );            

            // A type-0 prize ends the bonus: ShouldPickAgain now returns false, the info prompt is
            // hidden, and the collect marker moves to this slot's collect coordinate.
            if ( prize.iPrizeType == 0 )
            {
                bIsBonusComplete = true;

                _sprite_InfoText.SetFadeLevel( 0.0f );
                _sprite_Collect.SetMidPosition( AssetMap.Coords.GetMidPoint( _iCollectCoordEnums[ iWinningID ] ) );
                _sprite_Collect.QueueFade( fTime + fAFoveTremolo, 0.0f, 1.0f );
                _sprite_SoundTimer.QueuePlaySound( fTime, AssetMap.sample_WhalePickCollect );
            }
            else
            {
                _sprite_SoundTimer.QueuePlaySound( fTime, AssetMap.sample_WhalePick1 );
            }

            return fLength;
        }

        /// <summary>
        /// Maps pick ids in pairs to meerkat compositions: 2 or 3 give 5, 4 or 5 give 6, and 6 or 7
        /// give 4. Any other id gives -1.
        /// </summary>
        private int GetMeerkatAnimationIndex( int iWinningID )
        {
            if ( iWinningID == 2 || iWinningID == 3 )
			{
				return 5;
			}
			if ( iWinningID == 4 || iWinningID == 5 )
			{
				return 6;
			}
			if ( iWinningID == 6 || iWinningID == 7 )
			{
				return 4;
			}
			return -1;
        }

        /// <summary>
        /// Prize value times one more than the bounce counter, in credits rather than pennies. With
        /// iPrizeValue 5 the result is 5 when BounceCounter is 0 and 15 when it is 2.
        /// </summary>
        private long GetPrizeCreditValue( PhantomPickemPrize prize )
        {
            return prize.iPrizeValue * ( BonusGame.BounceCounter + 1 );
        }

        /// <summary>
        /// Swaps the coloured items for grey ones and reveals what the unpicked slots held. One
        /// prize is drawn per remaining slot from the same list, in slot order. Returns a fixed
        /// 1500.
        /// </summary>
        public float PlayShowUnpicked( float fTime )
        {
            _sprite_Meerkat = PhantomSpriteFactory.CreateAnimatingAECompSprite( 
                AssetMap.pAEComp_WhaleBelly[ 2 ].Clone(),
                _CENTER,
                1.0f );

            _sprite_Meerkat.QueueStartAnimation( fTime );            
            _sprite_ItemsColor.SetFadeLevel( 0.0f );
            _sprite_ItemsGrey.SetFadeLevel( 1.0f );

            for ( int i = 0; i < _list_CreditsGrey.Count; ++i )
            {
                if ( _list_CreditsGrey[ i ] != null )
                {
                    PhantomPickemPrize prize = _pickem_PrizeList.GetNext();
                    _list_CreditsGrey[ i ].SetText( GetPrizeCreditValue( prize ).ToString() );                    
                    _list_CreditsGrey[ i ].SetFadeLevel( 1.0f );
                }
            }

            return 1500.0f;
        }

        /// <summary>
        /// Fades out all credit texts and the collect marker starting 400 after fTime, over 500.
        /// Hides the meerkat at fTime, then fades in and plays the outro that carries the tally.
        /// The tally is TotalCreditsWon times BetPerLine, so 15 credits at 10 pennies per line
        /// gives 150 pennies. Returns the outro length plus 1500.
        /// </summary>
        public float PlayOutro( float fTime )
        {
            float fFade = 500.0f;
            
            _sprite_Tally.SetText(
                HydraUtil.GetFormattedNumberStringFromPennies(
				TotalCreditsWon * BonusGame.BetPerLine,
				true,
				BonusGame.TotalBetAmount >= 100L,
				false,
				1,
				BonusGame.ShowingAsCash
			) );

            for ( int i = 0; i < _list_CreditsColor.Count; ++i )
            {           
                _list_CreditsColor[ i ].QueueFadeFromCurrent( fTime + MATCH_POOF_SAMPLE_DELAY, 0.0f, fFade );
            }

            for ( int i = 0; i < _list_CreditsGrey.Count; ++i )
            {
                if ( _list_CreditsGrey[ i ] != null )
                {
                    _list_CreditsGrey[ i ].QueueFadeFromCurrent( fTime + MATCH_POOF_SAMPLE_DELAY, 0.0f, fFade );
                }
            }      
            
            _sprite_Collect.QueueFadeFromCurrent( fTime + MATCH_POOF_SAMPLE_DELAY, 0.0f, fFade );
            
            // A zero duration hides the meerkat right at fTime.
            _sprite_Meerkat.QueueFadeFromCurrent( fTime, 0.0f, 0.0f );
            _sprite_Outro.QueueFade( fTime, 0.0f, 1.0f );
            _sprite_Outro.QueueStartAnimation( fTime );

            _sprite_SoundTimer.QueuePlaySound( fTime + MATCH_POOF_SAMPLE_DELAY, AssetMap.sample_WhaleMatchPoof );           
            _sprite_SoundTimer.QueuePlaySound( fTime + TALLY_APPEAR_SAMPLE_DELAY, AssetMap.sample_WhaleTally );
            // The tune that started looping in PlayIntro stops as the outro begins.
            _sprite_SoundTimer.QueueStopSound( fTime, AssetMap.sample_WHALETUNEFINAL );

            return _sprite_Outro.GetAEComp().GetAnimationDuration() + 1500.0f;
        }

        /// <summary>
        /// Does no work and returns a fixed 500.
        /// </summary>
        public float PlayPayAndLeave( float fTime )
        {
            return 500;
        }

        /// <summary>
        /// Disables the feature and drops every reference. BonusGame and the sound timer are set
        /// only in the constructor, so this instance can't run ResetGFX or PlayIntro again; a new
        /// one is needed.
        /// </summary>
        public void DeInit()
        {
            FeatureEnabled = false;
            _sprite_Background = null;
            _sprite_ItemsColor = null;
            _sprite_ItemsGrey = null;
            _sprite_ItemsGlow = null;
            _sprite_Meerkat = null;
            _sprite_PickAnimation = null;
            _sprite_Collect = null;
            _sprite_InfoText = null;
            _sprite_Wild2x = null;
            _sprite_MeterLineBet = null;
            _sprite_MeterBonusWon = null;
            _sprite_MeterCredits = null;
            _sprite_Tally = null;
            _sprite_Outro = null;
            _sprite_SoundTimer = null;

            _list_CreditsGrey.Clear();
            _list_CreditsGrey = null;

            _list_CreditsColor.Clear();
            _list_CreditsColor = null;

            _pAccumulator = null;
            _delegate_Transition = null;
            _pickem_PrizeList = null;

            BonusGame = null;
        }

        /// <summary>
        /// True until a type-0 prize is revealed. The id argument is ignored.
        /// </summary>
        public bool ShouldPickAgain( int iWinningID )
        {
            return ( bIsBonusComplete == false );
        }   
    }	
}
