/*
 * Runs a three-reel game-in-game on top of NewGameInGame. It switches the extra reel set on and
 * off and puts its reels at fixed start positions. As each reel lands, it counts whether the high
 * paying symbol has shown on every reel so far. Callers enable it with EnableGIG and clear the
 * count with ResetGIGStats before a spin. They pass each landed reel to IsBonusPaylinePossible,
 * then read IsHighPayingPayline. CreditsWon is a running total that is zeroed on enable and
 * otherwise set by the caller.
 */
using System;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]	
	
	public class FireBallIIAfterBurnGIG : NewGameInGame
	{
        /// <summary>
        /// One start position per reel. SetStartSymbolsFrame reads exactly three.
        /// </summary>
        private int[]   StartReelFrames;
        /// <summary>
        /// Matches counted in the current spin. Only ResetGIGStats clears it, not EnableGIG.
        /// </summary>
        private int     _iHighPaylingSymbolsLanded;
        private int     _iHighSymbolIndex;
        private long    _lTotalCreditsWon;
		
        public FireBallIIAfterBurnGIG(HydraReelSet pSet, PhantomMathModel pMath, Action spinCompleteCallback, bool bInstaSpinsEnabledIn, int HighSymbolIndex, float fStopDelay = 250.0f, Func<HydraSlotReel, float> reelLandedCallBack = null) : base(pSet, pMath, spinCompleteCallback, bInstaSpinsEnabledIn, fStopDelay, reelLandedCallBack)
		{
            StartReelFrames = new int[]{20, 20, 20};
            _iHighSymbolIndex = HighSymbolIndex;
		}

        public void EnableGIG()
        {
            SetStartSymbolsFrame();
            ReelSetForGameInGame.SetIsActive(true);
            ReelSetForGameInGame.SetIsVisible(true);
            bBroadcastWinningLines = true;
            _lTotalCreditsWon = 0;
        }

        public void DisableGIG()
        {
            ReelSetForGameInGame.SetIsActive(false);
            ReelSetForGameInGame.SetIsVisible(false);
            bBroadcastWinningLines = false;
        }
        
        public void ResetGIGStats()
        {
            _iHighPaylingSymbolsLanded = 0;
        }

        void SetStartSymbolsFrame()
        {
            for( int i = 0; i < 3; i++ )
            {
                ReelSetForGameInGame.GetReel(i).SetReelPosition(StartReelFrames[i]);
            }
        }

        /// <summary>
        /// Counts a match on the landed reel, using row 2 or, for reel 1 on a diamond payline, both
        /// rows 1 and 3. It then reports whether every reel so far has matched. This holds only if
        /// each reel is reported once per spin, in the order 0, 1, 2.
        /// </summary>
        public bool IsBonusPaylinePossible( int LandedReelID, bool IsDiamondPayline )
        {
            if( IsDiamondPayline == false)
            {
                if( ReelSetForGameInGame.GetHydraSymbolImage( LandedReelID, 2).GetIndex() == _iHighSymbolIndex)
                {
                    _iHighPaylingSymbolsLanded++;
                }
            }
            else
            {
                if( LandedReelID == 1 )
                {
                    if( DidHighPaySymbolLandedOnDiamondReel())
                    {
                        _iHighPaylingSymbolsLanded++;
                    }
                }
                else
                {
                    if( ReelSetForGameInGame.GetHydraSymbolImage( LandedReelID, 2).GetIndex() == _iHighSymbolIndex)
                    {
                        _iHighPaylingSymbolsLanded++;
                    }
                }
            }

            // Example: reels 0 and 1 match, giving 2 > 1, which is true. If reel 2 then misses, 2
            // > 2 is false.
            if( _iHighPaylingSymbolsLanded > LandedReelID )
            {
                return true;
            }
            return false;
        }
        
        bool DidHighPaySymbolLandedOnDiamondReel()
        {
            //Diamond paylines cross reel 1 on rows 1 and 3; both must show the high paying symbol.

            if ( ReelSetForGameInGame.GetHydraSymbolImage( 1, 1).GetIndex() == _iHighSymbolIndex && 
                 ReelSetForGameInGame.GetHydraSymbolImage( 1, 3).GetIndex() == _iHighSymbolIndex )
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// True only when all three reels matched in this spin.
        /// </summary>
        public bool IsHighPayingPayline
        {
            get
            {
                if( _iHighPaylingSymbolsLanded == 3)
                {
                    return true;
                }
                return false;
            }
        }
        
        /// <summary>
        /// Zeroed by EnableGIG and otherwise only set from outside.
        /// </summary>
        public long CreditsWon
        {
            get {
                return _lTotalCreditsWon;
            }
            set{
                _lTotalCreditsWon = value;
            }
        }
    }
}
