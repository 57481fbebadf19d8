/*
 * Draws payline strips by fetching a quad-array mesh from the game renderer under a key built from
 * keyPrefix, the free-spin mode, the payline and the symbol count, then draws a paybox on each
 * paying reel counted from reel 0. The money-burst path also picks an animation tier from the win
 * amount, but only when the payline differs from currentPayline; the SPIN_STARTED listener
 * registered in the constructor resets that field to -1. The composite path keeps the last
 * requested payline set and rebuilds its merged segment list only when that set changes. GetQuad,
 * GetLineIntersection and ClipQuadToPayBox are the geometry helpers that widen segments and cut
 * them at a paybox.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot 
{
    /// <summary>
    /// Draws payline strips, payboxes and payout-sized win animations for OBDEREL slots. It also
    /// merges several paylines into one shared list of segments.
    /// </summary>
    public partial class OBDERELPaylineRenderer : PaylineRenderer
    {
        // Specific drawable textures and maps
        // Added full paybox images for OBDEREL slots
        protected PhantomTexture paylineDrawable;
        /// <summary>
        /// The inner paybox is drawn tinted with the payline color and the outer one additively,
        /// both centred on the symbol.
        /// </summary>
        protected PhantomTexture obderelInnerPaybox;
        protected PhantomTexture obderelOuterPaybox;
        protected PhantomTileMap paylineAnimationTileMap;
        /// <summary>
        /// Built in the constructor only when a tile map is given, and null-checked at each use, so
        /// without one only the static payboxes are drawn.
        /// </summary>
        protected AnimatingTileMap animatingPaylineTileMap;
        /// <summary>
        /// The payline whose money-burst tier was last chosen; set to -1 on spin start, so the next
        /// call re-selects.
        /// </summary>
        protected int currentPayline;
        
        public SlotTypes slotType;
        public int numberOfLines;
        /// <summary>
        /// Prepended to every mesh cache key built here; empty by default.
        /// </summary>
        public string keyPrefix= string.Empty;

        /// <summary>
        /// Set from PhantomUtil.PhantomGetTimeMS by SetLastPaylineChangedTime.
        /// </summary>
        protected float fLastPaylineChangedTime= 0.0f;

        /// <summary>
        /// The paylines currently merged into pCurrentTotalSegs; DrawPaylineComposite compares each
        /// request against it to decide whether to rebuild.
        /// </summary>
        protected PhantomArrayList < int > currentCompositeLines = new PhantomArrayList < int > ();
        /// <summary>
        /// Merged segments of all composite paylines, one entry per distinct start and end pair.
        /// </summary>
        protected PhantomArrayList < CompLineSeg > pCurrentTotalSegs = new PhantomArrayList<CompLineSeg> ();

        public OBDERELPaylineRenderer ( PhantomTexture paylineDrawable, PhantomTexture obderelInnerPaybox, PhantomTexture obderelOuterPaybox, PhantomTileMap paylineAnimTileMap, SlotTypes slotType, int numberOfLines )
        {
            this.paylineDrawable = paylineDrawable;
            this.obderelInnerPaybox = obderelInnerPaybox;
            this.obderelOuterPaybox = obderelOuterPaybox;
            paylineAnimationTileMap = paylineAnimTileMap;

            if(null != paylineAnimTileMap)
            {
                // Starts with the same 0 to 31 range and 24.0f rate as the top win tier in
                // DrawMoneyBurstPayline.
                animatingPaylineTileMap = new AnimatingTileMap ( null, paylineAnimationTileMap, -1, 0, 31, 24.0f );
            }

            this.slotType = slotType;
            this.numberOfLines = numberOfLines;

            // HandleSpinStarted clears currentPayline when SPIN_STARTED is dispatched.
            SlotEventDispatcher.AddSlotEventListener ( SlotEventTypes.SPIN_STARTED, HandleSpinStarted );
        }

        public void HandleSpinStarted ( SlotEvent e )
        {
            currentPayline = -1;
        }

        /// <summary>
        /// Widens a segment into a quad by offsetting both ends by half the thickness along the
        /// segment's normal. Points come back as start-minus, end-minus, end-plus, start-plus.
        /// xDiff holds the y difference and yDiff the x difference, so Atan2 receives (dy, dx).
        /// </summary>
        public Quad GetQuad ( PhantomPoint startPos, PhantomPoint endPos, float thickness )
        {
            Quad line;

            float PI = 3.1415926535897932384626433832795f;
            float PI_2 = PI / 2;
            float xDiff = endPos.y - startPos.y;
            float yDiff = endPos.x - startPos.x;
            float angle = 0.0f;
            float lensin = 0.0f;
            float lencos = 0.0f;
            float fHalfThickness = thickness / 2.0f;

            // Horizontal segments skip the trig and offset straight along y. Otherwise the
            // direction angle plus pi/2 is the normal: for (0,0) to (0,1), atan2(1,0) = pi/2, plus
            // pi/2 gives pi, with cos -1 and sin 0, so the edges sit at x = +half and -half.
            if ( 0.0f != xDiff )
            {
                angle = (float)( Math.Atan2 ( xDiff, yDiff ) );
                angle += PI_2;
                lencos = (float)( Math.Cos ( angle ) );
                lensin = (float)( Math.Sin ( angle ) );

                line=new Quad(new PhantomPoint( startPos.x - fHalfThickness * lencos, startPos.y - fHalfThickness * lensin ),
                                new PhantomPoint( endPos.x - fHalfThickness * lencos, endPos.y - fHalfThickness * lensin ),
                                new PhantomPoint( endPos.x + fHalfThickness * lencos, endPos.y + fHalfThickness * lensin ),
                                new PhantomPoint( startPos.x + fHalfThickness * lencos, startPos.y + fHalfThickness * lensin ) );
            }
            else
            {
                line = new Quad(new PhantomPoint( startPos.x, startPos.y - fHalfThickness ),
                                new PhantomPoint( endPos.x, endPos.y - fHalfThickness ),
                                new PhantomPoint( endPos.x, endPos.y + fHalfThickness ),
                                new PhantomPoint( startPos.x, startPos.y + fHalfThickness ) );
            }

            return line;
        }

        /// <summary>
        /// Intersection of the infinite lines; the overload with constrainToSegment true limits
        /// hits to both segments.
        /// </summary>
        public PhantomPoint GetLineIntersection ( float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4 )
        {
            return GetLineIntersection ( x1, y1,
                                           x2, y2,
                                           x3, y3,
                                           x4, y4,
                                           false );
        }
                
        /// <summary>
        /// Solves P1 + a(P2 - P1) = P3 + b(P4 - P3). It returns (-1,-1) for parallel or collinear
        /// lines, or, when constrained, when a or b falls outside 0 to 1; callers test for that
        /// pair. Example: (0,0)-(2,0) against (1,-1)-(1,1) gives a denominator of 4, a = 2/4 = 0.5
        /// and b = 0.5, so the point is (1,0).
        /// </summary>
        public PhantomPoint GetLineIntersection ( float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4, bool constrainToSegment )
        {
            float offSetAdjust = (y4-y3)*(x2-x1)-(x4-x3)*(y2-y1);

            // A zero denominator means the directions are parallel; returning here also avoids
            // dividing by zero.
            if(0.0f == offSetAdjust)
            {
                return new PhantomPoint(-1.0f,-1.0f);
            }

            // A = Distance along first line
            float a = ((x4-x3)*(y1-y3)-(y4-y3)*(x1-x3))/offSetAdjust;

            if(true == constrainToSegment)
            {
                if( a < 0.0f || a > 1.0f)
                {
                    return new PhantomPoint(-1.0f,-1.0f);
                }

                float b = ((x2-x1)*(y1-y3)-(y2-y1)*(x1-x3))/offSetAdjust;
                if(b < 0.0f || b > 1.0f)
                {
                    return new PhantomPoint(-1.0f,-1.0f);
                }
            }

            return new PhantomPoint(x1 + a*(x2-x1),y1 + a*(y2-y1));
        }

        /// <summary>
        /// Cuts a line quad where it meets the paybox around the last paying symbol, reel
        /// symbolCount - 1, and edits the quad's points in place. Both long edges, 0 to 1 and 3 to
        /// 2, are tested against the box's left, right, top and bottom sides in that order. Each
        /// hit overwrites the same pair of points, so the last side hit wins. A symbolCount of 0
        /// returns with the quad unchanged.
        /// </summary>
        public virtual void ClipQuadToPayBox ( Quad quad, int payline, int symbolCount )
        {
            if ( 0 == symbolCount )
            {
                return;
            }

            PaylineShape shape = SlotUtilityFunctions.GetPaylineShape ( payline, slotType );
            PhantomPoint symbolPos = SlotUtilityFunctions.GetSymbolMidPosition ( symbolCount - 1, shape.GetRowForReel ( symbolCount - 1 ), slotType );

            // The box is in the same units as GetSymbolMidPosition, centred on that symbol and
            // sized by the slot type's paybox width and height.
            PhantomRect payBoxRect = new PhantomRect ( symbolPos.x - SlotUtilityFunctions.GetPayboxWidth ( slotType ) / 2,
                                                  symbolPos.y - SlotUtilityFunctions.GetPayboxHeight ( slotType ) / 2,
                                                  SlotUtilityFunctions.GetPayboxWidth ( slotType ), SlotUtilityFunctions.GetPayboxHeight ( slotType ) );


            // I know this is pretty ugly but it needs to happen fast and its pretty clear what is going on
            // There are 8 possible intersections so we just need to figure out which ones we need
            int leftIndex1, leftIndex2;

            // If the quad starts left of the box, its end points (1 and 2) are moved onto the box;
            // otherwise its start points (0 and 3) are.
            if ( quad.points [ 0 ].x < payBoxRect.x )
            {
                leftIndex1 = 1;
                leftIndex2 = 2;
            }
            else
            {
                leftIndex1 = 0;
                leftIndex2 = 3;
            }

            PhantomPoint intPoint;

            intPoint = GetLineIntersection ( quad.points [ 0 ].x, quad.points [ 0 ].y,
                                               quad.points [ 1 ].x, quad.points [ 1 ].y,
                                               payBoxRect.x, payBoxRect.y,
                                               payBoxRect.x, ( payBoxRect.y + payBoxRect.h ), true );
            if ( intPoint.x != -1.0f && intPoint.y != -1.0f )
            {
                quad.points [ leftIndex1 ].x = intPoint.x;
                quad.points [ leftIndex1 ].y = intPoint.y;
            }

            intPoint = GetLineIntersection ( quad.points [ 3 ].x, quad.points [ 3 ].y,
                                               quad.points [ 2 ].x, quad.points [ 2 ].y,
                                               payBoxRect.x, payBoxRect.y,
                                               payBoxRect.x, ( payBoxRect.y + payBoxRect.h ), true );
            if ( intPoint.x != -1.0f && intPoint.y != -1.0f )
            {
                quad.points [ leftIndex2 ].x = intPoint.x;
                quad.points [ leftIndex2 ].y = intPoint.y;
            }


            intPoint = GetLineIntersection ( quad.points [ 0 ].x, quad.points [ 0 ].y,
                                               quad.points [ 1 ].x, quad.points [ 1 ].y,
                                               payBoxRect.x + payBoxRect.w, payBoxRect.y,
                                               payBoxRect.x + payBoxRect.w, ( payBoxRect.y + payBoxRect.h ), true );
            if ( intPoint.x != -1.0f && intPoint.y != -1.0f )
            {
                quad.points [ leftIndex1 ].x = intPoint.x;
                quad.points [ leftIndex1 ].y = intPoint.y;
            }

            intPoint = GetLineIntersection ( quad.points [ 3 ].x, quad.points [ 3 ].y,
                                               quad.points [ 2 ].x, quad.points [ 2 ].y,
                                               payBoxRect.x + payBoxRect.w, payBoxRect.y,
                                               payBoxRect.x + payBoxRect.w, ( payBoxRect.y + payBoxRect.h ), true );
            if ( intPoint.x != -1.0f && intPoint.y != -1.0f )
            {
                quad.points [ leftIndex2 ].x = intPoint.x;
                quad.points [ leftIndex2 ].y = intPoint.y;
            }


            intPoint = GetLineIntersection ( quad.points [ 0 ].x, quad.points [ 0 ].y,
                                               quad.points [ 1 ].x, quad.points [ 1 ].y,
                                               payBoxRect.x, payBoxRect.y,
                                               ( payBoxRect.x + payBoxRect.w ), payBoxRect.y, true );
            if ( intPoint.x != -1.0f && intPoint.y != -1.0f )
            {
                quad.points [ leftIndex1 ].x = intPoint.x;
                quad.points [ leftIndex1 ].y = intPoint.y;
            }

            intPoint = GetLineIntersection ( quad.points [ 3 ].x, quad.points [ 3 ].y,
                                               quad.points [ 2 ].x, quad.points [ 2 ].y,
                                               payBoxRect.x, payBoxRect.y,
                                               ( payBoxRect.x + payBoxRect.w ), payBoxRect.y, true );
            if ( intPoint.x != -1.0f && intPoint.y != -1.0f )
            {
                quad.points [ leftIndex2 ].x = intPoint.x;
                quad.points [ leftIndex2 ].y = intPoint.y;
            }

            intPoint = GetLineIntersection ( quad.points [ 0 ].x, quad.points [ 0 ].y,
                                               quad.points [ 1 ].x, quad.points [ 1 ].y,
                                               payBoxRect.x, ( payBoxRect.y + payBoxRect.h ),
                                               ( payBoxRect.x + payBoxRect.w ), ( payBoxRect.y + payBoxRect.h ), true );
            if ( intPoint.x != -1.0f && intPoint.y != -1.0f )
            {
                quad.points [ leftIndex1 ].x = intPoint.x;
                quad.points [ leftIndex1 ].y = intPoint.y;
            }

            intPoint = GetLineIntersection ( quad.points [ 3 ].x, quad.points [ 3 ].y,
                                               quad.points [ 2 ].x, quad.points [ 2 ].y,
                                               payBoxRect.x, ( payBoxRect.y + payBoxRect.h ),
                                               ( payBoxRect.x + payBoxRect.w ), ( payBoxRect.y + payBoxRect.h ), true );
            if ( intPoint.x != -1.0f && intPoint.y != -1.0f )
            {
                quad.points [ leftIndex2 ].x = intPoint.x;
                quad.points [ leftIndex2 ].y = intPoint.y;
            }
        }

        /// <summary>
        /// Four-row slots treat indices 0 to 19 as left. Other slots treat 0 to 8 and 19 to 22 as
        /// left, so payline 20 is left while 9 and 23 are not.
        /// </summary>
        public virtual bool IsLeftSidePayline ( int payline )
        {
            if ( 4 == SlotUtilityFunctions.GetSlotRowCount ( slotType ) )
            {
                if ( payline < 20 )
                {
                    return true;
                }

                return false;
            }
            else
            {
                // Hard coded values for the 5 reel 3 row slot
                // it actually depends on how you define left and right in the sense that there are 4 paylines that are ambiguous in for obderel5x3x25
                // that do not touch first symbol or touch it in the middle, so we use the last symbol to determine instead
                if ( payline >= 0 && payline <= 8 )
                {
                    return true;
                }
                else if ( payline >= 19 && payline <= 22 )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Draws both paybox layers at the symbol midpoint and, while the animation reports it is
        /// running, updates it and draws it at the same spot. The classic generic type scales all
        /// three layers to 0.85.
        /// </summary>
        public override void DrawPaybox ( int reel, int row, long winAmount, PhantomColor color )
        {
            RenderTransform payBoxTransform = new RenderTransform ();
            payBoxTransform.color = color;
            RenderTransform payBoxTransformAdditive = new RenderTransform ();
            payBoxTransformAdditive.bAdditive = true;
            if( SlotTypes.OBDEREL_CLASSIC_GENERIC == slotType )
            {
                payBoxTransform.globalScale = 0.85f;
                payBoxTransformAdditive.globalScale = 0.85f;
            }
            

            obderelInnerPaybox.DrawMid ( SlotUtilityFunctions.GetSymbolMidPosition ( reel, row, slotType ), payBoxTransform );
            obderelOuterPaybox.DrawMid ( SlotUtilityFunctions.GetSymbolMidPosition ( reel, row, slotType ), payBoxTransformAdditive );
            if ( null != animatingPaylineTileMap )
            {
                if ( animatingPaylineTileMap.IsAnimating () )
                {
                    animatingPaylineTileMap.Update ();
                    if ( SlotTypes.OBDEREL_CLASSIC_GENERIC == slotType )
                    {
                        RenderTransform animatingPaylineTransform = new RenderTransform ();
                        animatingPaylineTransform.globalScale = 0.85f;
                        animatingPaylineTileMap.DrawMid ( SlotUtilityFunctions.GetSymbolMidPosition ( reel, row, slotType ), animatingPaylineTransform );
                    }
                    else
                    {
                        animatingPaylineTileMap.DrawMid ( SlotUtilityFunctions.GetSymbolMidPosition ( reel, row, slotType ), null );
                    }
                    
                }
            }
        }
        
        /// <summary>
        /// Key example: payline 3 paying 5 symbols gives keyPrefix + "payline_3-5", or
        /// "freespin_payline3-5" in free-spin mode. lParams carries payline, symbolCount and
        /// winAmount to CreatePaylineQuadArray, but the key does not include winAmount.
        /// </summary>
        public override void DrawPayline ( int payline, int symbolCount, long winAmount, bool useOffset = false )
        {
            long[] lParams = {
					     payline,
					     symbolCount,
					     winAmount
					 };
            PhantomQuadArrayMeshRenderable qaaMesh = ( PhantomQuadArrayMeshRenderable ) DrawUtils.GetGameRenderer ().GetOrCreateQuadArray ( lParams, keyPrefix + ( m_freeSpinMode ? "freespin_payline" : "payline_" ) + payline + "-" + symbolCount, CreatePaylineQuadArray );
			// A null mesh is skipped, and the payboxes below are still drawn.
			if (qaaMesh != null)
			{
				qaaMesh.Draw();
			}

            // Paying symbols are counted from reel 0, so a symbolCount of 3 draws payboxes on
            // reels 0, 1 and 2, each at the payline's row for that reel.
            for(int symbolIndex = 0; symbolIndex < symbolCount; symbolIndex++)
            {
                int row = SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(symbolIndex);
                DrawPaybox ( symbolIndex, row, winAmount, SlotUtilityFunctions.GetPaylineColor(payline, slotType, numberOfLines));
            }
        }

        public override void SetLastPaylineChangedTime ()
        {
            fLastPaylineChangedTime = PhantomUtil.PhantomGetTimeMS ();
        }

        /// <summary>
        /// Rebuilds the merged segments only when the requested set differs from
        /// currentCompositeLines, then draws the current segments. The comparison ignores order, so
        /// requesting [2, 5] after [5, 2] keeps the old segments.
        /// </summary>
        public void DrawPaylineComposite ( PhantomArrayList < int > lines, bool useOffset )
        {

            bool bNeedsTOBeRefreshed = false;
            // See if the current lines isn't the same as the lines we currently have
            if ( currentCompositeLines.Size () != lines.Size () )
            {
                currentCompositeLines.Clear ();
                // we have no lines that are currently drawn this means we need to refresh them
                for ( int i = 0; i < lines.Size (); i++ )
                {
                    currentCompositeLines.PushBack ( lines [ i ] );
                }
                bNeedsTOBeRefreshed = true;
            }
            else
            {
                // Check each of them to see if any are different
                bool bSomeAreinvalid = false;
                bool bIsTheSame = false;
                // With equal sizes, each cached line must appear somewhere in the new list; the
                // first missing one stops the scan.
                for ( int i = 0; i < currentCompositeLines.Size (); i++ )
                {
                    bIsTheSame = false;
                    for ( int j = 0; j < lines.Size (); j++ )
                    {
                        if ( lines [ j ] == currentCompositeLines [ i ] )
                        {
                            bIsTheSame = true;
                        }
                    }
                    if ( bIsTheSame == false )
                    {
                        bSomeAreinvalid = true;
                        break;
                    }
                }

                if ( bSomeAreinvalid )
                {
                    currentCompositeLines.Clear ();
                    // we have no lines that are currently drawn this means we need to refresh them
                    for ( int i = 0; i < lines.Size (); i++ )
                    {
                        currentCompositeLines.PushBack ( lines [ i ] );
                    }
                    bNeedsTOBeRefreshed = true;
                }
            }

            // Refresh the paylines
            if ( bNeedsTOBeRefreshed )
            {
                // Passes the stored copy rather than the caller's list.
                RefreshPaylineComposite ( currentCompositeLines, useOffset );
            }

            DrawCurrentComposite ();
        }

        /// <summary>
        /// For each payline, builds a polyline through the symbol midpoints of reels 0 to 4, plus
        /// lead-in and lead-out points 0.0625 left of reel 0 and right of reel 4, giving six
        /// segments. A segment already stored with the same start and end is reused and only its
        /// texture rect is updated. New segments get a quad 3.6/256 thick.
        /// </summary>
        public void RefreshPaylineComposite ( PhantomArrayList < int > paylines, bool useOffset )
        {

            int i;
            int j;
            int k;

            PaylineShape shape;

            PhantomPoint[] vertices = new PhantomPoint[ 7 ];
            
            CompLineSeg pTempSegment;

            pTempSegment=new CompLineSeg();
            // Starting from an empty list drops the segments of paylines no longer requested.
            pCurrentTotalSegs.Clear ();

            for ( i = 0; i < paylines.Size (); i++ )
            {

                shape = SlotUtilityFunctions.GetPaylineShape ( paylines [ i ], slotType );

                vertices [ 0 ] = new PhantomPoint ( SlotUtilityFunctions.GetSymbolMidPosition ( 0, shape.GetRowForReel ( 0 ), slotType ).x - 0.0625f, SlotUtilityFunctions.GetSymbolMidPosition ( 0, shape.GetRowForReel ( 0 ), slotType ).y );
                vertices [ 1 ] = new PhantomPoint ( SlotUtilityFunctions.GetSymbolMidPosition ( 0, shape.GetRowForReel ( 0 ), slotType ).x, SlotUtilityFunctions.GetSymbolMidPosition ( 0, shape.GetRowForReel ( 0 ), slotType ).y );
                vertices [ 2 ] = new PhantomPoint ( SlotUtilityFunctions.GetSymbolMidPosition ( 1, shape.GetRowForReel ( 1 ), slotType ).x, SlotUtilityFunctions.GetSymbolMidPosition ( 1, shape.GetRowForReel ( 1 ), slotType ).y );
                vertices [ 3 ] = new PhantomPoint ( SlotUtilityFunctions.GetSymbolMidPosition ( 2, shape.GetRowForReel ( 2 ), slotType ).x, SlotUtilityFunctions.GetSymbolMidPosition ( 2, shape.GetRowForReel ( 2 ), slotType ).y );
                vertices [ 4 ] = new PhantomPoint ( SlotUtilityFunctions.GetSymbolMidPosition ( 3, shape.GetRowForReel ( 3 ), slotType ).x, SlotUtilityFunctions.GetSymbolMidPosition ( 3, shape.GetRowForReel ( 3 ), slotType ).y );
                vertices [ 5 ] = new PhantomPoint ( SlotUtilityFunctions.GetSymbolMidPosition ( 4, shape.GetRowForReel ( 4 ), slotType ).x, SlotUtilityFunctions.GetSymbolMidPosition ( 4, shape.GetRowForReel ( 4 ), slotType ).y );
                vertices [ 6 ] = new PhantomPoint ( SlotUtilityFunctions.GetSymbolMidPosition ( 4, shape.GetRowForReel ( 4 ), slotType ).x + 0.0625f, SlotUtilityFunctions.GetSymbolMidPosition ( 4, shape.GetRowForReel ( 4 ), slotType ).y );


                for ( j = 0; j < 6; j++ )
                {
                    // Check if the current line is in our set
                    pTempSegment.pStart = vertices [ j ];
                    pTempSegment.pEnd = vertices [ j + 1 ];


                    bool bNotOurs = true;

                    for ( k = 0; bNotOurs && k < pCurrentTotalSegs.Size (); k++ )
                    {

                        // Matching is exact and direction-sensitive: a segment from A to B does
                        // not match one from B to A.
                        if ( pTempSegment.pStart.Equals(pCurrentTotalSegs[k].pStart) )
                        {

							if ( pTempSegment.pEnd.Equals(pCurrentTotalSegs[k].pEnd) )
                            {
                                bNotOurs = false;
                                pTempSegment = pCurrentTotalSegs [ k ];

                                // Rect by payline band: 0-14, 15-29, 30-44 and 45 up differ in x
                                // (212, 218, 224 and 230 over 256), and only the last band has a
                                // width of 2/256. If payline 20 follows payline 10 in the list and
                                // they share a segment, the segment ends with the 218 rect.
                                if ( paylines [ i ] < 15 )
                                {
                                    pTempSegment.uvRect = new PhantomRect(212.0f / 256.0f, 136.0f / 256.0f, 0.0f, 32.0f / 256.0f);
                                }
                                else if ( paylines [ i ] < 30 )
                                {
                                    pTempSegment.uvRect = new PhantomRect(218.0f / 256.0f, 136.0f / 256.0f, 0.0f, 32.0f / 256.0f);
                                }
                                else if ( paylines [ i ] < 45 )
                                {
                                    pTempSegment.uvRect = new PhantomRect(224.0f / 256.0f, 136.0f / 256.0f, 0.0f, 32.0f / 256.0f);
                                }
                                else
                                {
                                    pTempSegment.uvRect = new PhantomRect(230.0f / 256.0f, 136.0f / 256.0f, 2.0f / 256.0f, 32.0f / 256.0f);
                                }

                                pCurrentTotalSegs [ k ] = pTempSegment;
                            }
                        }
                    }

                    if ( bNotOurs )
                    {
                        // Thickness is in the same units as the midpoints.
                        pTempSegment.pPaylineQuad = GetQuad ( pTempSegment.pStart, pTempSegment.pEnd, 3.60f / 256.0f );

                        if ( paylines [ i ] < 15 )
                        {
                            pTempSegment.uvRect = new PhantomRect(212.0f / 256.0f, 136.0f / 256.0f, 0.0f, 32.0f / 256.0f);
                        }
                        else if ( paylines [ i ] < 30 )
                        {
                            pTempSegment.uvRect = new PhantomRect(218.0f / 256.0f, 136.0f / 256.0f, 0.0f, 32.0f / 256.0f);
                        }
                        else if ( paylines [ i ] < 45 )
                        {
                            pTempSegment.uvRect = new PhantomRect(224.0f / 256.0f, 136.0f / 256.0f, 0.0f, 32.0f / 256.0f);
                        }
                        else
                        {
                            pTempSegment.uvRect = new PhantomRect(230.0f / 256.0f, 136.0f / 256.0f, 2.0f / 256.0f, 32.0f / 256.0f);
                        }

                        pCurrentTotalSegs.Add ( pTempSegment );
                    }
                }
            }
        }

        /// <summary>
        /// Reads each stored segment quad's four points, in GetQuad order, into vertices.
        /// </summary>
        protected void DrawCurrentComposite ()
        {
            int i;

            PhantomPoint[] vertices = new PhantomPoint[ 4 ];

            for ( i = 0; i < pCurrentTotalSegs.Size (); i++ )
            {
                vertices [ 0 ] = pCurrentTotalSegs [ i ].pPaylineQuad.points [ 0 ];
                vertices [ 1 ] = pCurrentTotalSegs [ i ].pPaylineQuad.points [ 1 ];
                vertices [ 2 ] = pCurrentTotalSegs [ i ].pPaylineQuad.points [ 2 ];
                vertices [ 3 ] = pCurrentTotalSegs [ i ].pPaylineQuad.points [ 3 ];
            }
        }

        /*** Draws the specified Money Burst payline.
           * @param payline The desired payline number, starts at index 0
           * @param symbolCount The number of symbols to pay, starts at 1
           */
        public virtual void DrawMoneyBurstPayline ( int payline, int symbolCount, long winAmount, bool useOffset )
        {
            // The animation tier is chosen only when the payline changes or after a spin reset, so
            // later calls for the same payline keep the first tier even with a different
            // winAmount.
            if ( currentPayline != payline )
            {
                currentPayline = payline;

                if ( null != animatingPaylineTileMap )
                {
                    // Tiers: 100 or more plays frames 0-31 at a target of 191 by 177, 50 or more
                    // plays frames 32-63 at 171 by 157, and 25 or more plays frames 64-94 at 161
                    // by 147; below 25 the animation stops. The scale is the target divided by the
                    // draw size times 1280 or 720: with GetDrawWidth 0.125, 191 / (0.125 * 1280) =
                    // 1.19375.
                    if ( winAmount >= 100 )
                    {
                        paylineAnimationTileMap.SetScale ( 191.0f / (paylineAnimationTileMap.GetDrawWidth()*1280.0f), 177.0f / (paylineAnimationTileMap.GetDrawHeight()*720.0f) );
                        animatingPaylineTileMap.SetPlaybackInfo ( 0, 31, 24.0f, true, 0.0f, 0, 0 );
                        animatingPaylineTileMap.StartAnimating ();
                    }
                    else if ( winAmount >= 50 )
                    {
                        paylineAnimationTileMap.SetScale ( 171.0f / (paylineAnimationTileMap.GetDrawWidth()*1280.0f), 157.0f / (paylineAnimationTileMap.GetDrawHeight()*720.0f) );
                        animatingPaylineTileMap.SetPlaybackInfo ( 32, 63, 24.0f, true, 0.0f, 0, 32 );
                        animatingPaylineTileMap.StartAnimating ();
                    }
                    else if ( winAmount >= 25 )
                    {
                        paylineAnimationTileMap.SetScale ( 161.0f / (paylineAnimationTileMap.GetDrawWidth()*1280.0f), 147.0f / (paylineAnimationTileMap.GetDrawHeight()*720.0f) );
                        animatingPaylineTileMap.SetPlaybackInfo ( 64, 94, 24.0f, true, 0.0f, 0, 64 );
                        animatingPaylineTileMap.StartAnimating ();
                    }
                    else
                    {
                        animatingPaylineTileMap.StopAnimating ();
                    }
                }
            }

            // Same key pattern as DrawPayline but with "moneyburst_payline_" or
            // "freespin_moneyburst_payline_", and only symbolCount is passed to the creator.
            PhantomQuadArrayMeshRenderable qaaMesh = ( PhantomQuadArrayMeshRenderable ) DrawUtils.GetGameRenderer ().GetOrCreateQuadArray ( symbolCount, keyPrefix + ( m_freeSpinMode ? "freespin_moneyburst_payline_" : "moneyburst_payline_" ) + payline + "-" + symbolCount, CreateMoneyBurstPaylineQuadArray );
			if (qaaMesh != null) 
			{
				qaaMesh.Draw ();
			}

            for ( int symbolIndex = 0; symbolIndex < symbolCount; symbolIndex++ )
            {
                int row = SlotUtilityFunctions.GetPaylineShape ( payline, slotType ).GetRowForReel ( symbolIndex );
                DrawPaybox ( symbolIndex, row, winAmount, SlotUtilityFunctions.GetPaylineColor ( payline, slotType, numberOfLines ) );
            }
        }

        /*** Draws the specified Alice payline.
           * @param payline The desired payline number, starts at index 0
           * @param symbolCount The number of symbols to pay, starts at 1
           */
        public virtual void DrawAlicePayline ( int payline, int symbolCount, long winAmount, bool useOffset )
        {
            // Only payline and symbolCount go to CreateAlicePaylineQuadArray; the key uses
            // "alice_payline_" or "freespin_alice_payline_".
            int[] lParams = {
					     payline,
					     symbolCount
					 };
            PhantomQuadArrayMeshRenderable qaaMesh = ( PhantomQuadArrayMeshRenderable ) DrawUtils.GetGameRenderer ().GetOrCreateQuadArray ( lParams, keyPrefix + ( m_freeSpinMode ? "freespin_alice_payline_" : "alice_payline_" ) + payline + "-" + symbolCount, CreateAlicePaylineQuadArray );
			if (qaaMesh != null)
			{
				qaaMesh.Draw();
			}

            for ( int symbolIndex = 0; symbolIndex < symbolCount; symbolIndex++ )
            {
                int row = SlotUtilityFunctions.GetPaylineShape ( payline, slotType ).GetRowForReel ( symbolIndex );
                DrawPaybox ( symbolIndex, row, winAmount, SlotUtilityFunctions.GetPaylineColor ( payline, slotType, numberOfLines ) );
            }
        }
    }
}
