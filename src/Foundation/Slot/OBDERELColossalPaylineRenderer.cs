/*
 * Renders slot paylines and paybox highlights. Single paylines come from quad arrays that the game
 * renderer caches under a key built from mode, payline and symbol count. Several paylines can be
 * merged into one composite. DrawPaylineComposite rebuilds the shared segment list only when the
 * set of line numbers changes, and RefreshPaylineComposite turns each payline into six segments.
 * Where paylines overlap, it keeps a single quad from GetQuad per segment. GetQuad and
 * GetLineIntersection provide the geometry. ClipQuadToPayBox uses them to cut a segment quad at
 * the paybox around the last winning symbol.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public partial class OBDERELColossalPaylineRenderer : PaylineRenderer
	{
		/// <summary>
		/// Inner paybox drawn tinted, and outer paybox drawn additively, by DrawPaybox.
		/// </summary>
		protected PhantomTexture paylineDrawable;
		protected PhantomTexture obderelInnerPaybox;
		protected PhantomTexture obderelOuterPaybox;
		protected PhantomTileMap paylineAnimationTileMap;
		/// <summary>
		/// Payline last passed to DrawPayline or DrawMoneyBurstPayline.
		/// </summary>
		protected int currentPayline;
        public SlotTypes slotType;
        public int numberOfLines;
        /// <summary>
        /// Line numbers behind the current composite, compared on each DrawPaylineComposite call to
        /// decide whether to rebuild.
        /// </summary>
        protected PhantomArrayList<int> currentCompositeLines = new PhantomArrayList<int>();
        /// <summary>
        /// Deduplicated segments of the current composite, each with its quad and UV rect, filled
        /// by RefreshPaylineComposite.
        /// </summary>
        protected PhantomArrayList<CompLineSeg> pCurrentTotalSegs = new PhantomArrayList<CompLineSeg>();

		protected float fLastPaylineChangedTime;
		
        public OBDERELColossalPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture obderelInnerPaybox, PhantomTexture obderelOuterPaybox, PhantomTileMap paylineAnimTileMap, SlotTypes slotType, int numberOfLines)
        {
            this.paylineDrawable = paylineDrawable;
            this.obderelInnerPaybox = obderelInnerPaybox;
            this.obderelOuterPaybox = obderelOuterPaybox;
            paylineAnimationTileMap = paylineAnimTileMap;
            this.slotType = slotType;
            this.numberOfLines = numberOfLines;
        }
        /// <summary>
        /// Builds a rectangle of the given thickness centred on the segment. Corners go in the
        /// order bottomLeft, bottomRight, topRight, topLeft, so edges 0→1 and 3→2 run along the
        /// line. Example: start (0,0), end (1,1), thickness 0.2 gives an angle of π/4 + π/2. That
        /// yields cos −0.7071 and sin 0.7071, so bottomLeft is (0.0707, −0.0707).
        /// </summary>
        public Quad GetQuad(PhantomPoint startPos, PhantomPoint endPos, float thickness)
        {
            Quad finalQuad;
            float shift = (float)Math.PI;

            float angle;
            float m = shift / 2.0f;
            float dy = endPos.y - startPos.y;
            float dx = endPos.x - startPos.x;
            float cos = 0;
            float sin = 0;
            float hThickness = thickness / 2.0f;

            // Any segment with vertical change uses the perpendicular from atan2 plus π/2,
            // including purely vertical ones where dx is 0. Only exactly horizontal segments take
            // the simpler offset along y.
            if (dy != 0)
            {
                angle = (float)Math.Atan2(dy, dx);
                angle += m;
                cos = (float)Math.Cos(angle);
                sin = (float)Math.Sin(angle);

                PhantomPoint bottomLeft = new PhantomPoint(startPos.x - hThickness * cos, startPos.y - hThickness * sin);
                PhantomPoint bottomRight = new PhantomPoint(endPos.x - hThickness * cos, endPos.y - hThickness * sin);
                PhantomPoint topRight = new PhantomPoint(endPos.x + hThickness * cos, endPos.y + hThickness * sin);
                PhantomPoint topLeft = new PhantomPoint(startPos.x + hThickness * cos, startPos.y + hThickness * sin);
                finalQuad = new Quad(bottomLeft, bottomRight, topRight, topLeft);
            }
            else
            {
                PhantomPoint bottomLeft = new PhantomPoint(startPos.x, startPos.y - hThickness);
                PhantomPoint bottomRight = new PhantomPoint(endPos.x, endPos.y - hThickness);
                PhantomPoint topRight = new PhantomPoint(endPos.x, endPos.y + hThickness);
                PhantomPoint topLeft = new PhantomPoint(startPos.x, startPos.y + hThickness);

                finalQuad = new Quad(bottomLeft, bottomRight, topRight, topLeft);
            }
            return finalQuad;
        }

        public PhantomPoint GetLineIntersection(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
        {
            return GetLineIntersection(x1, y1, x2, y2, x3, y3, x4, y4, false);
        }

        /// <summary>
        /// Parametric intersection: ua is the fraction along the first line where it meets the
        /// second. Example: (0,0)-(2,0) against (1,-1)-(1,1) gives denom 4 and ua 0.5, so the
        /// result is (1,0). (-1,-1) means no result, and callers test both coordinates against -1.
        /// </summary>
        public PhantomPoint GetLineIntersection(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4, bool constrainToSegment)
        {
            float denom = (y4 - y3) * (x2 - x1) - (x4 - x3) * (y2 - y1);
            // A zero denominator means the lines are parallel or coincident, so there is no single
            // intersection.
            if (denom == 0)
                return new PhantomPoint(-1, -1);
            float ua = ((x4 - x3) * (y1 - y3) - (y4 - y3) * (x1 - x3)) / denom;
            if (constrainToSegment)
            {
                // In constrained mode both fractions must lie in [0,1], so the hit is inside both
                // segments and not on their extensions.
                if (ua < 0.0f || ua > 1.0f)
                {
                    return new PhantomPoint(-1, -1);
                }
                float ub = ((x2 - x1) * (y1 - y3) - (y2 - y1) * (x1 - x3)) / denom;
                if (ub < 0.0f || ub > 1.0f)
                {
                    return new PhantomPoint(-1, -1);
                }
            }

            return new PhantomPoint(x1 + ua * (x2 - x1), y1 + ua * (y2 - y1));
        }

        /// <summary>
        /// Moves two corners of the quad, in place, onto the edge of the paybox around the last
        /// counted symbol. A symbolCount of 0 leaves the quad unchanged.
        /// </summary>
        public void ClipQuadToPayBox(Quad quad, int payline, int symbolCount)
        {
            if (symbolCount == 0)
                return;
            PaylineShape shape = SlotUtilityFunctions.GetPaylineShape(payline, slotType);
            // The paybox is centred on the symbol of reel symbolCount-1 at that payline's row, and
            // sized by the slot type's paybox width and height.
            PhantomPoint position = SlotUtilityFunctions.GetSymbolMidPosition(symbolCount - 1, shape.GetRowForReel(symbolCount - 1), slotType);
            PhantomRect payboxRect = new PhantomRect(position.x - SlotUtilityFunctions.GetPayboxWidth(slotType) / 2, position.y - SlotUtilityFunctions.GetPayboxHeight(slotType) / 2,
                SlotUtilityFunctions.GetPayboxWidth(slotType), SlotUtilityFunctions.GetPayboxHeight(slotType));

            PhantomPoint leftClip, rightClip;
            int leftIndex, rightIndex;

            // If the quad starts left of the box, its end corners (1 and 2) are moved. Otherwise
            // its start corners (0 and 3) are moved. The long edges 0→1 and 3→2 are tested against
            // each box side.
            if (quad.points[0].x < payboxRect.x)
            {
                leftIndex = 1;
                rightIndex = 2;
            }
            else
            {
                leftIndex = 0;
                rightIndex = 3;
            }

            //left side
            leftClip = GetLineIntersection(quad.points[0].x, quad.points[0].y, quad.points[1].x, quad.points[1].y, payboxRect.x, payboxRect.y, payboxRect.x, payboxRect.y + payboxRect.h, true);
            rightClip = GetLineIntersection(quad.points[3].x, quad.points[3].y, quad.points[2].x, quad.points[2].y, payboxRect.x, payboxRect.y, payboxRect.x, payboxRect.y + payboxRect.h, true);

            // Each side's test reads the corners already moved by earlier sides. A hit on a later
            // side (right, top, bottom) overwrites an earlier one.
            if (leftClip.x != -1 && leftClip.y != -1)
            {
                quad.points[leftIndex].x = leftClip.x;
                quad.points[leftIndex].y = leftClip.y;
            }
            if (rightClip.x != -1 && rightClip.y != -1)
            {
                quad.points[rightIndex].x = rightClip.x;
                quad.points[rightIndex].y = rightClip.y;
            }

            //right side
            leftClip = GetLineIntersection(quad.points[0].x, quad.points[0].y, quad.points[1].x, quad.points[1].y, payboxRect.x + payboxRect.w, payboxRect.y, payboxRect.x + payboxRect.w, payboxRect.y + payboxRect.h, true);
            rightClip = GetLineIntersection(quad.points[3].x, quad.points[3].y, quad.points[2].x, quad.points[2].y, payboxRect.x + payboxRect.w, payboxRect.y, payboxRect.x + payboxRect.w, payboxRect.y + payboxRect.h, true);

            // The right side of the box is tested with the same two long edges and the same corner
            // targets.
            if (leftClip.x != -1 && leftClip.y != -1)
            {
                quad.points[leftIndex].x = leftClip.x;
                quad.points[leftIndex].y = leftClip.y;
            }
            if (rightClip.x != -1 && rightClip.y != -1)
            {
                quad.points[rightIndex].x = rightClip.x;
                quad.points[rightIndex].y = rightClip.y;
            }

            //top
            leftClip = GetLineIntersection(quad.points[0].x, quad.points[0].y, quad.points[1].x, quad.points[1].y, payboxRect.x, payboxRect.y, payboxRect.x + payboxRect.w, payboxRect.y, true);
            rightClip = GetLineIntersection(quad.points[3].x, quad.points[3].y, quad.points[2].x, quad.points[2].y, payboxRect.x, payboxRect.y, payboxRect.x + payboxRect.w, payboxRect.y, true);
            
            // Top-edge hits replace the corner positions from the left and right tests.
            if (leftClip.x != -1 && leftClip.y != -1)
            {
                quad.points[leftIndex].x = leftClip.x;
                quad.points[leftIndex].y = leftClip.y;
            }
            if (rightClip.x != -1 && rightClip.y != -1)
            {
                quad.points[rightIndex].x = rightClip.x;
                quad.points[rightIndex].y = rightClip.y;
            }

            //bottom
            leftClip = GetLineIntersection(quad.points[0].x, quad.points[0].y, quad.points[1].x, quad.points[1].y, payboxRect.x, payboxRect.y + payboxRect.h, payboxRect.x + payboxRect.w, payboxRect.y + payboxRect.h, true);
            rightClip = GetLineIntersection(quad.points[3].x, quad.points[3].y, quad.points[2].x, quad.points[2].y, payboxRect.x, payboxRect.y + payboxRect.h, payboxRect.x + payboxRect.w, payboxRect.y + payboxRect.h, true);

            // The bottom edge is tested last, so a bottom hit decides the final corner.
            if (leftClip.x != -1 && leftClip.y != -1)
            {
                quad.points[leftIndex].x = leftClip.x;
                quad.points[leftIndex].y = leftClip.y;
            }
            if (rightClip.x != -1 && rightClip.y != -1)
            {
                quad.points[rightIndex].x = rightClip.x;
                quad.points[rightIndex].y = rightClip.y;
            }
        }

        /// <summary>
        /// For 4-row slots, any payline below 20 counts as left-side, negatives included. For other
        /// row counts, only paylines 0–8 and 19–22 do.
        /// </summary>
        public bool IsLeftSidePayline(int payline)
        {
            if (SlotUtilityFunctions.GetSlotRowCount(slotType) == 4)
            {
                if (payline < 20)
                    return true;
                return false;
            }
            else
            {
                if (payline >= 0 && payline <= 8)
                    return true;
                if (payline >= 19 && payline <= 22)
                    return true;
                return false;
            }
        }
		
        /// <summary>
        /// Both paybox layers are centred on the symbol's midpoint. The inner layer takes the
        /// colour, and the outer one is only drawn additively.
        /// </summary>
        public override void DrawPaybox(int reel, int row, long winAmount, PhantomColor color)
        {
            RenderTransform colorTrans = new RenderTransform();
            colorTrans.color = color;
            RenderTransform additiveTrans = new RenderTransform();
            additiveTrans.bAdditive = true;

			obderelInnerPaybox.DrawMid(SlotUtilityFunctions.GetSymbolMidPosition(reel, row, slotType), colorTrans);
			obderelOuterPaybox.DrawMid(SlotUtilityFunctions.GetSymbolMidPosition(reel, row, slotType), additiveTrans);
		}

        public override void DrawPayline(int payline, int symbolCount, long winAmount, bool useOffset)
        {
			if(currentPayline != payline)
			{
				currentPayline = payline;
			}
            
            // The cache key separates modes and win lengths. Example: payline 3 with 4 symbols
            // uses "payline_3-4" normally and "freespin_payline3-4" in free-spin mode.
            // CreatePaylineQuadArray builds the array only when the key is not yet cached.
            PhantomQuadArrayMeshRenderable qa = DrawUtils.GetGameRenderer().GetOrCreateQuadArray(symbolCount, (m_freeSpinMode ? "freespin_payline" : "payline_") + payline + "-" + symbolCount, CreatePaylineQuadArray);
            if (qa != null)
            {
                qa.Draw(null);
            }
		}

        public override void SetLastPaylineChangedTime()
        {
            fLastPaylineChangedTime = PhantomUtil.PhantomGetTimeMS();
        }

        /// <summary>
        /// Rebuilds the segment list only when the line set changes, then calls
        /// DrawCurrentComposite on every call.
        /// </summary>
        public void DrawPaylineComposite(PhantomArrayList<int> lines, bool useOffset)
        {
            bool bRefreshComposite = false;
            bool bFound = false;
            // A different count always counts as a change and copies the new list.
            if (currentCompositeLines.Size() != lines.Size())
            {
                currentCompositeLines.Clear();
                for (int i = 0; i < lines.Size(); ++i)
                {
                    currentCompositeLines.PushBack(lines[i]);
                }
                bRefreshComposite = true;
            }
            else
            {
                // With equal counts, a refresh happens only if some cached line is missing from
                // the new list. Order is ignored, so [2,1] after [1,2] keeps the cache. Duplicates
                // can mask a change: [1,1] after [1,2] does not refresh.
                bool bReset = false;
                for (int i = 0; i < currentCompositeLines.Size(); ++i)
                {
                    bFound = false;
                    for (int j = 0; j < lines.Size(); ++j)
                    {
                        if (lines[j] == currentCompositeLines[i])
                            bFound = true;
                    }
                    if (!bFound)
                    {
                        bReset = true;
                        break;
                    }
                }
                if (bReset)
                {
                    currentCompositeLines.Clear();
                    for (int i = 0; i < lines.Size(); ++i)
                    {
                        currentCompositeLines.PushBack(lines[i]);
                    }
                    bRefreshComposite = true;
                }
            }
            if (bRefreshComposite)
                RefreshPaylineComposite(currentCompositeLines, useOffset);
            DrawCurrentComposite();
        }

        /// <summary>
        /// Turns each payline into six segments over seven points and merges segments that earlier
        /// paylines already produced. Example: paylines 0 and 1 sharing the first two reels' rows
        /// share those segments, so they get one quad each.
        /// </summary>
        public void RefreshPaylineComposite(PhantomArrayList<int> paylines, bool useOffset)
        {
            int i, j, k;
            PaylineShape currentShape;
            PhantomPoint[] pointPositions = new PhantomPoint[7];
            CompLineSeg currentSeg = new CompLineSeg();

            pCurrentTotalSegs.Clear();

            for (i = 0; i < paylines.Size(); ++i)
            {
                currentShape = SlotUtilityFunctions.GetPaylineShape(paylines[i], slotType);

                // The points run from 0.0625 left of reel 0's symbol, through the symbol midpoints
                // of reels 0–4, to 0.0625 right of reel 4. This path expects five reels.
                pointPositions[0] = new PhantomPoint(SlotUtilityFunctions.GetSymbolMidPosition(0, currentShape.GetRowForReel(0), slotType).x - 0.0625f,
                    SlotUtilityFunctions.GetSymbolMidPosition(0, currentShape.GetRowForReel(0), slotType).y);
                pointPositions[1] = new PhantomPoint(SlotUtilityFunctions.GetSymbolMidPosition(0, currentShape.GetRowForReel(0), slotType).x,
                    SlotUtilityFunctions.GetSymbolMidPosition(0, currentShape.GetRowForReel(0), slotType).y);
                pointPositions[2] = new PhantomPoint(SlotUtilityFunctions.GetSymbolMidPosition(1, currentShape.GetRowForReel(1), slotType).x,
                    SlotUtilityFunctions.GetSymbolMidPosition(1, currentShape.GetRowForReel(1), slotType).y);
                pointPositions[3] = new PhantomPoint(SlotUtilityFunctions.GetSymbolMidPosition(2, currentShape.GetRowForReel(2), slotType).x,
                    SlotUtilityFunctions.GetSymbolMidPosition(2, currentShape.GetRowForReel(2), slotType).y);
                pointPositions[4] = new PhantomPoint(SlotUtilityFunctions.GetSymbolMidPosition(3, currentShape.GetRowForReel(3), slotType).x,
                    SlotUtilityFunctions.GetSymbolMidPosition(3, currentShape.GetRowForReel(3), slotType).y);
                pointPositions[5] = new PhantomPoint(SlotUtilityFunctions.GetSymbolMidPosition(4, currentShape.GetRowForReel(4), slotType).x,
                    SlotUtilityFunctions.GetSymbolMidPosition(4, currentShape.GetRowForReel(4), slotType).y);
                pointPositions[6] = new PhantomPoint(SlotUtilityFunctions.GetSymbolMidPosition(4, currentShape.GetRowForReel(4), slotType).x + 0.0625f,
                    SlotUtilityFunctions.GetSymbolMidPosition(4, currentShape.GetRowForReel(4), slotType).y);

                for (k = 0; k < 6; ++k)
                {
                    currentSeg.pStart = pointPositions[k];
                    currentSeg.pEnd = pointPositions[k + 1];

                    bool bNew = true;
                    // Segments match only on exact equality of both start and end points. Since
                    // every segment runs left to right, the same span always matches.
                    for (j = 0; bNew && j < pCurrentTotalSegs.Size(); ++j)
                    {
                        if (pCurrentTotalSegs[j].pStart.Equals(currentSeg.pStart) && pCurrentTotalSegs[j].pEnd.Equals(currentSeg.pEnd))
                        {
                            currentSeg = pCurrentTotalSegs[j];
                            bNew = false;
                            // A shared segment keeps its quad, but its UV rect is overwritten by
                            // the band of the later payline. The last payline in the list decides
                            // the UV for overlaps.
                            if (paylines[i] < 15)
                            {
                                currentSeg.uvRect = new PhantomRect(848.0f / 1024.0f, 272.0f / 512.0f, 0.0f / 1024.0f, 64.0f / 512.0f);
                            }
                            else if (paylines[i] < 30)
                            {
                                currentSeg.uvRect = new PhantomRect(872.0f / 1024.0f, 272.0f / 512.0f, 0.0f / 1024.0f, 64.0f / 512.0f);
                            }
                            else if (paylines[i] < 45)
                            {
                                currentSeg.uvRect = new PhantomRect(896.0f / 1024.0f, 272.0f / 512.0f, 0.0f / 1024.0f, 64.0f / 512.0f);
                            }
                            else
                            {
                                currentSeg.uvRect = new PhantomRect(920.0f / 1024.0f, 272.0f / 512.0f, 8.0f / 1024.0f, 64.0f / 512.0f);
                            }
                            pCurrentTotalSegs[j] = currentSeg;
                        }
                    }
                    if (bNew)
                    {
                        // New segments get a quad 18/1280 (0.0140625) thick.
                        currentSeg.pPaylineQuad = GetQuad(currentSeg.pStart, currentSeg.pEnd, (float)(18.0f / 1280.0f));
                        // UV bands are set by payline index: below 15, 15–29, 30–44, and 45 or
                        // more. Example: payline 20 takes the second band.
                        if (paylines[i] < 15)
                        {
                            currentSeg.uvRect = new PhantomRect(848.0f / 1024.0f, 272.0f / 512.0f, 0.0f / 1024.0f, 64.0f / 512.0f);
                        }
                        else if (paylines[i] < 30)
                        {
                            currentSeg.uvRect = new PhantomRect(872.0f / 1024.0f, 272.0f / 512.0f, 0.0f / 1024.0f, 64.0f / 512.0f);
                        }
                        else if (paylines[i] < 45)
                        {
                            currentSeg.uvRect = new PhantomRect(896.0f / 1024.0f, 272.0f / 512.0f, 0.0f / 1024.0f, 64.0f / 512.0f);
                        }
                        else
                        {
                            currentSeg.uvRect = new PhantomRect(920.0f / 1024.0f, 272.0f / 512.0f, 8.0f / 1024.0f, 64.0f / 512.0f);
                        }
                        pCurrentTotalSegs.Add(currentSeg);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each cached segment's four quad corners, in GetQuad's corner order, into a
        /// scratch array reused per segment.
        /// </summary>
        protected void DrawCurrentComposite()
        {
            int i;
            PhantomPoint[] vertices = new PhantomPoint[4];
            for (i = 0; i < pCurrentTotalSegs.Size(); ++i)
            {
                vertices[0] = pCurrentTotalSegs[i].pPaylineQuad.points[0];
                vertices[1] = pCurrentTotalSegs[i].pPaylineQuad.points[1];
                vertices[2] = pCurrentTotalSegs[i].pPaylineQuad.points[2];
                vertices[3] = pCurrentTotalSegs[i].pPaylineQuad.points[3];
            }
        }

        /// <summary>
        /// Same cached quad-array path as DrawPayline but under "moneyburst" keys and
        /// CreateMoneyBurstPaylineQuadArray. It then adds paybox highlights.
        /// </summary>
        public virtual void DrawMoneyBurstPayline(int payline, int symbolCount, long winAmount, bool useOffset)
        {
            if (currentPayline != payline)
            {
                currentPayline = payline;
            }

            PhantomQuadArrayMeshRenderable qa = DrawUtils.GetGameRenderer().GetOrCreateQuadArray(symbolCount, (m_freeSpinMode ? "freespin_moneyburst_payline_" : "moneyburst_payline_") + payline + "-" + symbolCount, CreateMoneyBurstPaylineQuadArray);
            if (qa != null)
            {
                qa.Draw(null);
            }

            // Highlights a paybox on each of the first symbolCount reels, at the payline's row for
            // that reel, tinted with the payline's colour. Example: symbolCount 3 draws boxes on
            // reels 0, 1 and 2.
            for (int i = 0; i < symbolCount; ++i)
            {
                int row = SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(i);
                DrawPaybox(i, row, winAmount, SlotUtilityFunctions.GetPaylineColor(payline, slotType, numberOfLines));
            }
        }
	}
}
