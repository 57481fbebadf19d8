/*
 * Builds the frame that outlines one winning symbol as textured quads in screen pixels, and gives
 * the base highlighter the payline's row shape, row count and pulsing color. The constructor fixes
 * the slot type and payline count, and every SlotUtilityFunctions lookup below passes them along.
 * CreateQuadsForSymbol first places four corner points around the symbol midpoint, using sizes and
 * gaps chosen by slot type. It then reads the leftType and rightType bit flags and the
 * scatter-above and scatter-below flags to decide which corner pieces and edge strips to emit.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot 
{
    /// <summary>
    /// Highlighter whose geometry and colors all come from SlotUtilityFunctions lookups keyed by
    /// the slot type given at construction.
    /// </summary>
    public class OBDERELPaylineHighlighter: PhantomPaylineHighlighter
    {
        /// <summary>
        /// Passed with the payline index to GetPaylineColor; set once in the constructor.
        /// </summary>
        private int m_numberOfPaylines;
        private SlotTypes m_slotType;

        protected int NumberOfPaylines
        {
            get { return m_numberOfPaylines; }
            private set { m_numberOfPaylines = value; }
        }

        protected SlotTypes SlotType
        {
            get { return m_slotType; }
            private set { m_slotType = value; }
        }

        /// <summary>
        /// Recomputed from the slot type on every read rather than stored.
        /// </summary>
        protected override int RowCount { get { return SlotUtilityFunctions.GetSlotRowCount ( SlotType ); } }

        public OBDERELPaylineHighlighter ( PhantomTexture highlighterDrawable, SlotTypes slotType, int numberOfPaylines ):
            base ( highlighterDrawable )
        {
            SlotType = slotType;
            NumberOfPaylines = numberOfPaylines;
        }

        /// <summary>
        /// The payline's row index for each reel, taken from the shape's paylineIndexes array.
        /// </summary>
        protected override int[] GetShape ( int payline )
        {
            return SlotUtilityFunctions.GetPaylineShape ( payline, SlotType ).paylineIndexes;
        }

        protected override Color32 GetColor ()
        {
            PhantomColor color;

            // A CurrentPayline of -1 means no payline is selected; payline 0's color is used then,
            // so the frame still gets a color.
            if ( CurrentPayline != -1 )
                color = SlotUtilityFunctions.GetPaylineColor ( CurrentPayline, SlotType, NumberOfPaylines );
            else
                color = SlotUtilityFunctions.GetPaylineColor ( 0, SlotType, NumberOfPaylines );

            // Each RGB channel rises by half the pulse factor and alpha stays the same: with
            // ColorPulseFactor 0.6, a red of 0.5 becomes 0.8.
            color.r += 0.5f * ColorPulseFactor;
            color.g += 0.5f * ColorPulseFactor;
            color.b += 0.5f * ColorPulseFactor;

            return new Color ( color.r, color.g, color.b, color.a );
        }

        /// <summary>
        /// Appends up to eight quads in this order: top-left corner, left edge, bottom-left corner,
        /// top edge, bottom edge, top-right corner, right edge, bottom-right corner. In leftType
        /// and rightType, bit 0x02 removes that side's corners and vertical edge, bit 0x01 removes
        /// its top corner and bit 0x04 its bottom corner. A scatter above removes both top corners
        /// and the top edge, and a scatter below does the same for the bottom.
        /// </summary>
        protected override void CreateQuadsForSymbol ( int reel, int row, int leftType, int rightType, bool bHasScatterSymbolAbove, bool bHasScatterSymbolBelow, System.Collections.Generic.List < Vector2 [] > quads, System.Collections.Generic.List < Rect > uvs )
        {
            // The midpoint is scaled by ScreenSize into pixels, the unit of every offset below.
            PhantomPoint spot = SlotUtilityFunctions.GetSymbolMidPosition ( reel, row, SlotType );
            spot.x *= ScreenSize.x;
            spot.y *= ScreenSize.y;

            PhantomPoint topleft = spot;
            PhantomPoint topright = spot;
            PhantomPoint bottomleft = spot;
            PhantomPoint bottomright = spot;

            // Default gap of 3 px between the symbol edge and the frame corner; the edge-end
            // offsets stay 0 unless a slot type sets them.
            float fSpace = 3;
            float fTopLeftOffset = 0;
            float fTopRightOffset = 0;
            float fScatterOffset = 0;

            // Example: a symbol 100 px high at mid y 300 gives a top y of 300 - 50 - 3 - 50 = 197
            // and a bottom y of 300 + 50 + 3 - 50 = 303. The frame is 106 px tall and shifted 50
            // px toward smaller y, and its width is trimmed by 5 px before halving.
            if ( SlotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4 )
            {
                Vector2 cornerSize = new Vector2 ( SlotUtilityFunctions.GetSymbolWidth ( SlotType ) * ScreenSize.x, SlotUtilityFunctions.GetSymbolHeight ( SlotType ) * ScreenSize.y );

                topleft.x -= ( cornerSize.x - 5 ) / 2 + fSpace;
                topleft.y -= cornerSize.y / 2 + fSpace + 50;

                topright.x += ( cornerSize.x - 5 ) / 2 + fSpace;
                topright.y -= cornerSize.y / 2 + fSpace + 50;

                bottomleft.x -= ( cornerSize.x - 5 ) / 2 + fSpace;
                bottomleft.y += cornerSize.y / 2 + fSpace - 50;

                bottomright.x += ( cornerSize.x - 5 ) / 2 + fSpace;
                bottomright.y += cornerSize.y / 2 + fSpace - 50;
            }
            else if ( SlotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL )
            {
                // Uses the paybox size, trimmed by 2 px in width, with a 12 px gap, and sets the
                // edge-end offsets used later: -2 for flagged neighbours and 15 for the vertical
                // strip ends.
                Vector2 payboxSize = new Vector2 ( SlotUtilityFunctions.GetPayboxWidth ( SlotType ) * ScreenSize.x, SlotUtilityFunctions.GetPayboxHeight ( SlotType ) * ScreenSize.y );

                fSpace = 12;
                fTopLeftOffset = -2;
                fTopRightOffset = -2;
                fScatterOffset = 15;

                topleft.x -= ( payboxSize.x - 2 ) / 2 + fSpace;
                topleft.y -= payboxSize.y / 2 + fSpace;

                topright.x += ( payboxSize.x - 2 ) / 2 + fSpace;
                topright.y -= payboxSize.y / 2 + fSpace;

                bottomleft.x -= ( payboxSize.x - 2 ) / 2 + fSpace;
                bottomleft.y += payboxSize.y / 2 + fSpace;

                bottomright.x += ( payboxSize.x - 2 ) / 2 + fSpace;
                bottomright.y += payboxSize.y / 2 + fSpace;
            }
            else if ( SlotType == SlotTypes.OBDEREL_CLASSIC_GENERIC )
            {
                // A side counts as special when its flag has bit 0x04 or 0x01. That gives an
                // edge-end offset of 7 instead of -6; for example, bit 0x01 on the left makes the
                // top edge start 5 + 7 = 12 px further left.
                bool bIsSpecialSymbolLeft = (((leftType & 0x04) != 0) || ((leftType & 0x01) != 0));
                bool bIsSpecialSymbolRight = (((rightType & 0x04) != 0) || ((rightType & 0x01) != 0));

                fSpace = 1.4f;
                fTopLeftOffset = bIsSpecialSymbolLeft ? 7 : -6;
                fTopRightOffset = bIsSpecialSymbolRight ? 7 : -6;
                fScatterOffset = -3;

                Vector2 payboxSize = new Vector2 ( SlotUtilityFunctions.GetPayboxWidth ( SlotType ) * ScreenSize.x, SlotUtilityFunctions.GetPayboxHeight ( SlotType ) * ScreenSize.y );

                topleft.x -= payboxSize.x / 2 + fSpace;
                topleft.y -= payboxSize.y / 2 + fSpace;

                topright.x += payboxSize.x / 2 + fSpace;
                topright.y -= payboxSize.y / 2 + fSpace;

                bottomleft.x -= payboxSize.x / 2 + fSpace;
                bottomleft.y += payboxSize.y / 2 + fSpace;

                bottomright.x += payboxSize.x / 2 + fSpace;
                bottomright.y += payboxSize.y / 2 + fSpace;
            }
            else
            {
                // Any other slot type builds the frame from the symbol size, with the 3 px gap and
                // no edge-end offsets.
                Vector2 cornerSize = new Vector2 ( SlotUtilityFunctions.GetSymbolWidth ( SlotType ) * ScreenSize.x, SlotUtilityFunctions.GetSymbolHeight ( SlotType ) * ScreenSize.y );

                topleft.x -= cornerSize.x / 2 + fSpace;
                topleft.y -= cornerSize.y / 2 + fSpace;

                topright.x += cornerSize.x / 2 + fSpace;
                topright.y -= cornerSize.y / 2 + fSpace;

                bottomleft.x -= cornerSize.x / 2 + fSpace;
                bottomleft.y += cornerSize.y / 2 + fSpace;

                bottomright.x += cornerSize.x / 2 + fSpace;
                bottomright.y += cornerSize.y / 2 + fSpace;
            }


            // Corner pieces and strips are 18 px thick; each strip is centred on a corner's x or y
            // and starts half a corner inside it.
            float cornerWidth = 18;
            float cornerHeight = 18;
            float leftAdd = 0;
            float rightAdd = 0;
            float topAdd = 0;
            float bottomAdd = 0;
            float lineTop = 0;
            float lineBottom = 0;
            float lineStartY = 0;
            float lineLength = 0;

            // Clockwise from top-left: 0 top-left, 1 top-right, 2 bottom-right, 3 bottom-left.
            bool [] bIsCornerValid = { false, false, false, false };

            // Is there a left top corner?
            if (leftType == 0 || (((leftType & 0x01) == 0) && ((leftType & 0x02) == 0)))
                if ( !bHasScatterSymbolAbove )
                    bIsCornerValid [ 0 ] = true;

            // Is there a left bottom corner?
            if (leftType == 0 || (((leftType & 0x04) == 0) && ((leftType & 0x02) == 0)))
                if ( !bHasScatterSymbolBelow )
                    bIsCornerValid [ 3 ] = true;

            // Is there a right top corner?
            if (rightType == 0 || (((rightType & 0x01) == 0) && ((rightType & 0x02) == 0)))
                if ( !bHasScatterSymbolAbove )
                    bIsCornerValid [ 1 ] = true;

            // Is there a right bottom corner?
            if (rightType == 0 || (((rightType & 0x04) == 0) && ((rightType & 0x02) == 0)))
                if ( !bHasScatterSymbolBelow )
                    bIsCornerValid [ 2 ] = true;

            // Each quad is added together with its Rect, so quads and uvs stay index-aligned.
            if ( bIsCornerValid [ 0 ] )
            {
                quads.Add ( CreateCornerQuad ( topleft, cornerWidth, cornerHeight ) );
                uvs.Add ( new Rect ( 1, 1, -1, -1 ) );
            }

            // Left vertical strip, skipped when leftType has bit 0x02. With a scatter above and no
            // 0x01 bit, the strip extends 12 px into the missing corner; the 0x01 bit instead
            // moves its top end by fScatterOffset. The bottom end mirrors this with 0x04 and the
            // scatter below.
            if ( ( leftType & 0x02 ) == 0 )
            {
                topAdd = bottomAdd = 0;

                if ( bHasScatterSymbolAbove && ( leftType & 0x01 ) == 0 )
                    topAdd = -12;
                if ( bHasScatterSymbolBelow && ( leftType & 0x04 ) == 0 )
                    bottomAdd = 12;

                if ( ( leftType & 0x01 ) != 0 )
                    topAdd += fScatterOffset;
                if ( ( leftType & 0x04 ) != 0 )
                    bottomAdd -= fScatterOffset;

                // lineLength holds the strip's end y, not a length: topleft.y 197 and bottomleft.y
                // 303 with no adjustments give a strip from y 206 to 294.
                lineStartY = topleft.y + cornerHeight / 2 + topAdd;
                lineLength = bottomleft.y - cornerHeight / 2 + bottomAdd;

                Vector2 [] line = new Vector2 [ 4 ];

                line [ 0 ] = new Vector2 ( topleft.x + cornerWidth / 2, lineStartY );
                line [ 1 ] = new Vector2 ( topleft.x + cornerWidth / 2, lineLength );
                line [ 2 ] = new Vector2 ( topleft.x - cornerWidth / 2, lineLength );
                line [ 3 ] = new Vector2 ( topleft.x - cornerWidth / 2, lineStartY );

                quads.Add ( line );
                uvs.Add ( new Rect ( 1, 1, -1, 0 ) );
            }

            if ( bIsCornerValid [ 3 ] )
            {
                quads.Add ( CreateCornerQuad ( bottomleft, cornerWidth, cornerHeight ) );
                uvs.Add ( new Rect ( 1, 0, -1, 1 ) );
            }

            // Top strip, drawn only when no scatter is above. A negative leftAdd stretches its
            // left end into the corner area and a positive rightAdd stretches its right end. With
            // an offset of 0, bit 0x02 adds 18 px (a full corner width) and bit 0x01 adds 5 px.
            if ( !bHasScatterSymbolAbove )
            {
                // Handle the left corners being pushed towards the center!
                if ( ( leftType & 0x01 ) != 0 )
                    leftAdd = -(5 + fTopLeftOffset);	// This is to fix the issue when a scatter symbol is on line 1
                else if ( ( leftType & 0x02 ) != 0 )
                    leftAdd = -(18 - fTopLeftOffset);	// This is to fix the issue when a wild symbol is in the payline
                else
                    leftAdd = 0;
                // We also need to handle the fact that the corner can be off by up to 3 pixels :(
                if ( ( rightType & 0x01 ) != 0 )
                    rightAdd = 5 + fTopRightOffset;
                else if ( ( rightType & 0x02 ) != 0 )
                    rightAdd = 18 - fTopRightOffset;
                else
                    rightAdd = 0;

                // lineTop is the strip's left x and lineBottom its right x; the quad spans
                // topleft.y plus or minus half a corner height.
                lineTop = topleft.x + cornerWidth / 2 + leftAdd;
                lineBottom = topright.x - cornerWidth / 2 + rightAdd;

                Vector2 [] line = new Vector2 [ 4 ];

                line [ 0 ] = new Vector2 ( lineBottom, topleft.y - cornerHeight / 2 );
                line [ 1 ] = new Vector2 ( lineBottom, topleft.y + cornerHeight / 2 );
                line [ 2 ] = new Vector2 ( lineTop, topleft.y + cornerHeight / 2 );
                line [ 3 ] = new Vector2 ( lineTop, topleft.y - cornerHeight / 2 );

                quads.Add ( line );
                uvs.Add ( new Rect ( 1, 1, 0, -1 ) );
            }

            // Same as the top strip, but keyed on bit 0x04 and the scatter below; it still uses
            // fTopLeftOffset and fTopRightOffset.
            if ( !bHasScatterSymbolBelow )
            {
                // Handle the left corners being pushed towards the center!
                if ( ( leftType & 0x04 ) != 0 )
                    leftAdd = -(5 + fTopLeftOffset);	// This is to fix the issue when a scatter symbol is on line 1
                else if ( ( leftType & 0x02 ) != 0 )
                    leftAdd = -(18 - fTopLeftOffset);	// This is to fix the issue when a wild symbol is in the payline
                else
                    leftAdd = 0;
                // We also need to handle the fact that the corner can be off by up to 3 pixels :(
                if ( ( rightType & 0x04 ) != 0 )
                    rightAdd = 5 + fTopRightOffset;
                else if ( ( rightType & 0x02 ) != 0 )
                    rightAdd = 18 - fTopRightOffset;
                else
                    rightAdd = 0;

                lineTop = bottomleft.x + cornerWidth / 2 + leftAdd;
                lineBottom = bottomright.x - cornerWidth / 2 + rightAdd;

                Vector2 [] line = new Vector2 [ 4 ];

                line [ 0 ] = new Vector2 ( lineBottom, bottomleft.y - cornerHeight / 2 );
                line [ 1 ] = new Vector2 ( lineBottom, bottomleft.y + cornerHeight / 2 );
                line [ 2 ] = new Vector2 ( lineTop, bottomleft.y + cornerHeight / 2 );
                line [ 3 ] = new Vector2 ( lineTop, bottomleft.y - cornerHeight / 2 );

                quads.Add ( line );
                uvs.Add ( new Rect ( 1, 0, 0, 1 ) );
            }

            if ( bIsCornerValid [ 1 ] )
            {
                quads.Add ( CreateCornerQuad ( topright, cornerWidth, cornerHeight ) );
                uvs.Add ( new Rect ( 0, 1, 1, -1 ) );
            }

            // Mirror of the left strip, for rightType and centred on topright.x.
            if ( ( rightType & 0x02 ) == 0 )
            {
                topAdd = bottomAdd = 0;

                if ( bHasScatterSymbolAbove && ( rightType & 0x01 ) == 0 )
                    topAdd = -12;
                if ( bHasScatterSymbolBelow && ( rightType & 0x04 ) == 0 )
                    bottomAdd = 12;

                if ( ( rightType & 0x01 ) != 0 )
                    topAdd += fScatterOffset;
                if ( ( rightType & 0x04 ) != 0 )
                    bottomAdd -= fScatterOffset;

                lineStartY = topright.y + cornerHeight / 2 + topAdd;
                lineLength = bottomright.y - cornerHeight / 2 + bottomAdd;

                Vector2 [] line = new Vector2 [ 4 ];

                line [ 0 ] = new Vector2 ( topright.x + cornerWidth / 2, lineStartY );
                line [ 1 ] = new Vector2 ( topright.x + cornerWidth / 2, lineLength );
                line [ 2 ] = new Vector2 ( topright.x - cornerWidth / 2, lineLength );
                line [ 3 ] = new Vector2 ( topright.x - cornerWidth / 2, lineStartY );

                quads.Add ( line );
                uvs.Add ( new Rect ( 0, 1, 1, 0 ) );
            }

            if ( bIsCornerValid [ 2 ] )
            {
                quads.Add ( CreateCornerQuad ( bottomright, cornerWidth, cornerHeight ) );
                uvs.Add ( new Rect ( 0, 0, 1, 1 ) );
            }
        }
    }
}
