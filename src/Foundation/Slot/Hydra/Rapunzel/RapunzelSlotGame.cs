/*
 * Sets up a five-reel slot game with two reel sets that share one payline layout. Each set gets
 * its own list of 15 symbols: symbol 13 is an adjacent-only scatter, symbol 4 is a wild, and
 * symbols 0 to 3 are joined as tall pieces. InitSymbolLists has to run before InitReelSets,
 * because InitReelSets reads the symbol lists it fills. Set 0 is built twice so that one copy can
 * be kept aside as an inactive dummy, while set 1 is built hidden and inactive.
 */
using Zenmetor.ShortVersions;
using Zenmetor.Slots_Classic;
using Zenmetor.Slots_Tiered;
using RestLib;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Rapunzel
{
    public partial class RapunzelSlotGame : HydraReelSlotGame
    {
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();

            PhantomRect pRect;
            // Every symbol takes its width and height from this one coordinate rect.
            pRect = pAssetMap_Rapunzel.pCoords.GetRect(9);

            HydraSymbol pSymbol;

            int iReel = 0;
            int iSymbol = 0;
            // The outer index picks a reel set, not a reel, so sets 0 and 1 each get their own
            // fifteen HydraSymbol objects.
            for (iReel = 0; iReel < 2; iReel++)
            {
                _symbols_Game [iReel] = new HydraSymbol[15];
                for (iSymbol = 0; iSymbol < 15; iSymbol++)
                {
                    pSymbol = new HydraSymbol(iSymbol, pAssetMap_Rapunzel.pList_Symbols[iSymbol], pRect.w, pRect.h);
                    // The pay table is looked up by symbol index, and the cast assumes the math
                    // model is a RapunzelMathModel.
                    pSymbol.SetSymbolPay(((RapunzelMathModel)mathModel).GetHydraSymbolPays(iSymbol));
                    switch (iSymbol)
                    {
                        case 13: // SCATTER
                            pSymbol.SetIsBonusSymbol(true);
                            pSymbol.SetIsScatterSymbol(true);
                            pSymbol.SetScattersMustBeAdjacentBehavior(true);
                            // The scatter is kept from standing in for other symbols.
                            pSymbol.SetWildBehavior(false, false);
                            break;
                        case 4: // WILD
                            pSymbol.SetWildBehavior(true, true);
                            break;
                    }
                    _symbols_Game[iReel] [iSymbol] = pSymbol;
                }

                // Symbols 0 to 3 of each set are joined into tall pieces.
                SetTallPiecesForSymbols(0, 3, _symbols_Game[iReel]);
            }
        }


        private void SetTallPiecesForSymbols( int iStart, int iEnd, HydraSymbol[] pSymbols )
        {
            int j = iStart;
            int k = iStart;
            int k2 = iEnd;
            // Both bounds are inclusive: with 0 and 3, each of symbols 0, 1, 2 and 3 gets pieces
            // 0, 1, 2 and 3, which makes 16 AddTallSymbolPiece calls. If iStart is greater than
            // iEnd, nothing is added.
            for ( j = iStart; j <= iEnd; j++ )
            {
                for ( k = iStart; k <= k2; k++ )
                {
                    pSymbols[ j ].AddTallSymbolPiece( k );
                    pSymbols[ j ].SetIsAdjustable( false );
                }
            }
        }
        

        public override bool DoesScatterIncludeFeatureBet()
        {
            return true;
        }
        
        protected override void InitReelSet( int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs )
        {
            base.InitReelSet( iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs );

            HydraReelSet reelSet = new HydraReelSet( true );
            int i = 0;
            bool bIsVisible;
            // Only set 0 is active, visible and broadcasts line info; any other set runs hidden.
            bIsVisible = (iSetID == 0);
            reelSet.SetNumberOfReels( 5 );
            reelSet.AttachHandleReelLandedEventDelegate( HandleReelLandedEvent );
            reelSet.AttachGetMultiplierForPayoutDelegate( GetMultiplierForPayout );
            reelSet.SetReelSetID( iSetID );
            reelSet.AttachPaylineShapes( paylines );
            reelSet.AttachPaylineColors( paylineColors );
            reelSet.SetBetPerLine( betPerLine );
            reelSet.SetPaylinesBetCount( m_iPaylinesBetCount );
            reelSet.AttachPaylineRenderer( GetPaylineRenderer() );
            reelSet.SetMathModel((HydraPhantomMathModel)mathModel);

            for ( i = 0; i < 5; i++ )
            {
                // Each reel uses its own entry reelProbs[i], so reelProbs needs at least five
                // entries.
                HydraSlotReel reel = new HydraSlotReel( i, symbols, reelProbs[ i ], 4, GetRectForReel(iSetID, i), true);

                if(iSetID == 0)
                {
                    // Only set 0 plays a stop sound, so the hidden set stays silent.
                    reel.SetReelStopSound(pAssetMap_Rapunzel.pSample_REEL_STOP_01);
                }

                reelSet.Add( reel );
            }

            reelSet.SetIsActive( bIsVisible );
            reelSet.SetIsVisible( bIsVisible );
            reelSet.SetDoBroadcastLineInfo(bIsVisible);
            reelSet.Init();
            // The set is added at the end of the list, and InitNormalAndDummyReelset relies on
            // that when it takes Last().
            pListReelSets.Add( reelSet );

        }

        private HydraPaylineRenderer GetPaylineRenderer()
        {
            PhantomDrawableSetHD payboxDrawable = assetMap_HydraBase.payboxDrawable;
            PhantomDrawableSetHD paylineDrawable = assetMap_HydraBase.paylineDrawable;

            HydraPaylineRenderer pRenderer = new HydraPaylineRendererHD( paylineDrawable, payboxDrawable );
            pRenderer.SetPaylineThickness(8.0f);
            pRenderer.SetDisplayPayboxes(false);
            return pRenderer;
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();

            int iSet = 0;
            for ( iSet = 0; iSet < 2; iSet++ )
            {
                if ( iSet == 0 )
                {
                    // Set 0 goes through the dummy path, and continue skips the plain build for
                    // it.
                    InitNormalAndDummyReelset( iSet, m_iBetPerLine, _symbols_Game[iSet], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((RapunzelMathModel)mathModel).GetReelProbsForSet( iSet ) );
                    continue;
                }

                InitReelSet( iSet, m_iBetPerLine, _symbols_Game[ iSet ], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), ((RapunzelMathModel)mathModel).GetReelProbsForSet( iSet ) );
            }
        }

        private void InitNormalAndDummyReelset( int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs )
        {
            InitReelSet( iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs );

            // The first set becomes the inactive dummy and is taken out of the list
            pDummyReelset = (HydraReelSet)pListReelSets.Last();
            pDummyReelset.SetIsActive( false );
            pListReelSets.RemoveAt( pListReelSets.Size() - 1 );
            // This second build is the live set 0. Because the first copy was removed above, the
            // list ends up holding only one set 0.
            InitReelSet( iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs );
        }
    }

}
