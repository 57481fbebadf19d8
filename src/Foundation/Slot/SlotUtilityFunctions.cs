/*
 * Maps a slot layout, picked by a SlotTypes value, plus a reel and a row index to symbol geometry
 * in fractional units, often by dividing offsets by 1024 and 768 or by 1280 and 720. The reel
 * index moves a symbol along x and the row index along y. GetSymbolMidPosition gives a symbol's
 * centre and GetSymbolWidth and GetSymbolHeight its size. GetSymbolBoundingRect combines these
 * into a rectangle, using the colossal sizes for the extra reels of the two colossal layouts. One
 * static symbolOffset, written by SetSymbolOffset, is added to the centre for most layouts, so it
 * must be set before positions are read. Each lookup is an if-else chain, and types it does not
 * list get 0 or, for positions, the offset alone.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Holds miscellaneous utility functions
    /// </summary>
    public partial class SlotUtilityFunctions
    {
        /// <summary>
        /// Does nothing; every method in this part is static, so callers use the class name.
        /// </summary>
        public SlotUtilityFunctions()
        {
        }

        /// <summary>
        /// Each branch is a straight line per axis: a start plus a pitch times the index, where the
        /// pitch is the spacing between neighbouring centres. Only the MONEYBURST branch checks its
        /// range, so other out-of-range indices extrapolate past the grid. ADVENTURE,
        /// ADVENTURE5_5X3, PHANTOM_5X4, the PHANTOM_PLUS types and the colossal types ignore
        /// symbolOffset, and the other listed types add it.
        /// </summary>
        public static PhantomPoint GetSymbolMidPosition(int reel, int idx, SlotTypes slotType)
        {
            if (slotType == SlotTypes.ADVENTURE)
            {
                // Reel 0, idx 0 gives (241/1024, 8/768), about (0.2354, 0.0104). Each reel adds
                // 136/1024, about 0.1328, to x and each row adds 126/768, about 0.1641, to y, the
                // height GetSymbolHeight returns for this type.
                return new PhantomPoint(((float)241 + (float)reel * (float)136) / (float)1024,
                    ((float)8 + (float)idx * 126) / (float)768);
            }
            else if (slotType == SlotTypes.ADVENTURE5_5X3)
            {
                // Wider reel pitch than ADVENTURE (146 against 136) with the same row pitch, so
                // reel 4 lands at (220+584)/1024 = 804/1024, about 0.785.
                return new PhantomPoint(((float)220 + (float)reel * (float)146) / (float)1024,
                    ((float)3 + (float)idx * 126) / (float)768);
            }
            else if (slotType == SlotTypes.PHANTOM_5X4)
            {
                // idx 0 gives y = -0.0586, outside the 0 to 1 range; idx 1 gives 0.0846. No offset
                // is added, although UNITY_5X4 below uses the same pitches and does add it.
                return new PhantomPoint(0.24902344f + 0.12597656f * reel, -0.05859375f + 0.14322917f * idx);
            }
            else if (slotType == SlotTypes.UNITY_5X3)
            {
                // From here on most branches add symbolOffset to both axes. With a zero offset,
                // reel 0, idx 0 is (0.16, -0.0367). The 0.17 reel pitch against the 0.16 symbol
                // width leaves 0.01 between neighbouring symbols.
                return new PhantomPoint(0.16f + 0.17f * reel + symbolOffset.x, -0.036666665f + 0.21333334f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.UNITY_5X4)
            {
                // Same reel pitch and y formula as PHANTOM_5X4, with an x start 0.001 smaller and
                // the offset added.
                return new PhantomPoint(0.24804688f + 0.12597656f * reel + symbolOffset.x, -0.05859375f + 0.14322917f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_RRD || slotType == SlotTypes.OBDEREL_CLASSIC_MAS ||
                     slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE || slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK)
            {
                // Five types share this formula. Reel 0, idx 0 is (0.275, 0.04444), and reel 4,
                // idx 2 is (0.725, 0.405552), both before the offset. The 0.180556 row pitch
                // equals GetSymbolHeight for every type here except OBDEREL_CLASSIC_MAS, which
                // gets 0.18333334.
                return new PhantomPoint(0.275f + 0.1125f * reel + symbolOffset.x, 0.04444f + 0.180556f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND)
            {
                // Centred on reel 2 at x 0.5, so reel 0 is at 0.5 - 2*0.131 = 0.238 before the
                // offset. The y formula is the OBDEREL_5X3 one, lowered by a further 0.01.
                return new PhantomPoint(0.5f + (reel - 2) * 0.131f + symbolOffset.x, 0.04444f + 0.180556f * idx + symbolOffset.y - 0.01f);
            }
            else if (slotType == SlotTypes.OBDEREL_5X4)
            {
                // Keeps the 5x3 x formula with a smaller row pitch, 0.16249889, and idx 0 gives a
                // negative y of -0.0528.
                return new PhantomPoint(0.275f + 0.1125f * reel + symbolOffset.x, -0.05282889f + 0.16249889f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS)
            {
                // The row pitch 0.16111112 equals what GetSymbolHeight and GetPayboxHeight return
                // for these two types.
                return new PhantomPoint(0.2750f + 0.1125f * reel + symbolOffset.x, -0.045833334f + 0.16111112f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_5X4_LF)
            {
                // The y start is positive here, and the row pitch 0.13611111 equals this type's
                // GetPayboxHeight. idx 3 gives 0.05138889 + 0.40833333 = 0.45972222.
                return new PhantomPoint(0.27578124f + 0.1125f * reel + symbolOffset.x, 0.05138889f + 0.13611111f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3)
            {
                // Reel pitch 0.109375 is narrower than the 0.1125 of the OBDEREL grids, so reel 4
                // sits at 0.28203124 + 0.4375, about 0.7195.
                return new PhantomPoint(0.28203124f + 0.109375f * reel + symbolOffset.x, 0.062037036f + 0.16203703f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
            {
                // Reads shared fields instead of constants. Because the row term uses idx - 1,
                // ppCCTopLeftSymbolMid is the centre of reel 0, idx 1, and idx 0 lands one
                // fCCSymbolHeight before it. The same fCC fields also feed the size and paybox
                // getters for this type.
                return new PhantomPoint(ppCCTopLeftSymbolMid.x + fCCDistanceBetweenReels * reel + symbolOffset.x, ppCCTopLeftSymbolMid.y + (idx - 1) * fCCSymbolHeight + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
            {
                // Row pitch 0.1166667 equals this type's GetSymbolHeight, while both paybox
                // getters return 0 for it.
                return new PhantomPoint(0.24414062f + 0.1375f * reel + symbolOffset.x, 0.1944444f + 0.1166667f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2)
            {
                // With a zero offset, reel 0, idx 0 is about (0.2586, 0.1028).
                return new PhantomPoint(0.25859374f + 0.1328125f * reel + symbolOffset.x, 0.10277778f + 0.14027777f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_REI)
            {
                // REI, RII, 9S and GW share this x line, 0.28125 plus 0.109375 per reel, so reel 4
                // is at 0.71875. They differ only in y start and row pitch, and each row pitch
                // equals that type's GetSymbolHeight.
                return new PhantomPoint(0.28125f + 0.109375f * reel + symbolOffset.x, 0.06041667f + 0.15277778f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_RII)
            {
                return new PhantomPoint(0.28125f + 0.109375f * reel + symbolOffset.x, 0.06944444f + 0.15694444f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_9S)
            {
                return new PhantomPoint(0.28125f + 0.109375f * reel + symbolOffset.x, 0.08055556f + 0.15555556f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_GW)
            {
                return new PhantomPoint(0.28125f + 0.109375f * reel + symbolOffset.x, 0.06944445f + 0.15833333f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_ATG)
            {
                // A slightly smaller reel pitch puts reel 4 at 0.28125 + 0.43125 = 0.7125, and the
                // row pitch is the same as RII's.
                return new PhantomPoint(0.28125f + 0.1078125f * reel + symbolOffset.x, 0.06944444f + 0.15694444f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
            {
                // Reel 2 lands at 0.30273438 + 0.39531248, about 0.698. The row pitch 0.11805555
                // equals this type's GetSymbolHeight and GetPayboxHeight.
                return new PhantomPoint(0.30273438f + 0.19765624f * reel + symbolOffset.x, 0.18888889f + 0.11805555f * idx + symbolOffset.y);
            }
            //PHANTOM_HEX
            else if (slotType == SlotTypes.PHANTOM_HEX)
            {
                // The even reels 0, 2 and 4 start y at -45, while the odd reels start 54 units
                // earlier at -99, giving a staggered grid. x is the same line for both: reel 0 is
                // at 248/1024, about 0.2422, and reel 1 at 380/1024, about 0.3711.
                if (reel == 0 || reel == 2 || reel == 4)
                {
                    return new PhantomPoint(((248 + 132 * reel) / 1024f + symbolOffset.x), ((-45f + idx * 105) / 768f + symbolOffset.y));
                }
                else
                {
                    return new PhantomPoint(((248 + 132 * reel) / 1024f + symbolOffset.x), ((-99f + idx * 105) / 768f + symbolOffset.y));
                }
            }
            //OBDEREL_UNITY_5X3_CASCADE
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE)
            {
                // The numerators are integer arithmetic before the float division. Reel 0, idx 0
                // is about (0.2844, 0.1528), and the row pitch 114/720, about 0.1583, equals this
                // type's GetPayboxHeight.
                return new PhantomPoint(((364 + 138 * reel) / 1280f + symbolOffset.x), ((110 + idx * 114) / 720f + symbolOffset.y));
            }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF)
            {
                // The offset is added after the division, which gives the same value as the other
                // branches. Reel 0 starts at 377/1280, about 0.2945.
                return new PhantomPoint(((377 + 132 * reel) / 1280f) + symbolOffset.x, ((77 + idx * 112) / 720f) + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_5X4_HHSR || slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS)
            {
                // Same y formula start as OBDEREL_5X4, with x starting 0.0005 earlier and a row
                // pitch of 0.16666555.
                return new PhantomPoint(0.2745f + 0.1125f * reel + symbolOffset.x, -0.05282889f + 0.16666555f * idx + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE || slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW)
            {
                // Reels above 6 return default(PhantomPoint) without any formula, so this layout
                // takes at most seven reels, 0 to 6. Negative reels reach the last branch.
                if (reel > 6)
                {
                    return default(PhantomPoint);
                }
                else if (reel == 0 || reel == 1)
                {
                    // Reels 0 and 1 use their own line: reel 1 is at 522/1280, about 0.4078, and
                    // idx 0 is at -49/720, about -0.0681, with a row pitch of 121.
                    return new PhantomPoint((((float)379 + (float)143 * (float)reel) / (float)1280 + symbolOffset.x),
                                                (((float)-49 + (float)idx * (float)121) / (float)720 + symbolOffset.y));
                }
                else
                {
                    // Reels 2 to 6 use a second line: reel 2 is at 666/1280, about 0.5203, which
                    // is 144 units after reel 1. The rows start at -26 with a pitch of 112, so
                    // these reels have a different vertical grid from reels 0 and 1.
                    return new PhantomPoint((((float)376 + (float)145 * (float)reel) / (float)1280 + symbolOffset.x),
                                                (((float)-26 + (float)idx * (float)112) / (float)720 + symbolOffset.y));
                }
            }
            else if (slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN)
            {
                // The row pitch 112/720 equals this type's GetSymbolHeight. The symbol width
                // 134/1280 against a 136 reel pitch leaves 2 units between neighbours.
                return new PhantomPoint((((float)368 + (float)reel * (float)136) / (float)1280 + symbolOffset.x),
                                            (((float)63 + (float)idx * (float)112) / (float)720 + symbolOffset.y));
            }
            else if (slotType == SlotTypes.OBDEREL_5X3_SJP)
            {
                // The row pitch 122/720, about 0.1694, exceeds the 0.15277778 symbol height, so
                // stacked bounding rects sit about 0.0167 apart.
                return new PhantomPoint((((float)366 + (float)reel * (float)134) / (float)1280 + symbolOffset.x),
                                            (((float)52 + (float)idx * (float)122) / (float)720 + symbolOffset.y));
            }
            else if (slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL)
            {
                // The row pitch 112/720 = 0.15555556 equals both GetSymbolHeight and
                // GetPayboxHeight for this type.
                return new PhantomPoint((((float)360 + (float)reel * (float)140) / (float)1280 + symbolOffset.x),
                                            (((float)62 + (float)idx * (float)112) / (float)720 + symbolOffset.y));
            }
            else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS ||
                     slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU)
            {
                // All three variants measure from GetReelPlateMidCoord of the base
                // OBDEREL_G_PLUS_DELUXE type, so reel 2, idx 2 sits on the plate middle plus the
                // offset. Reel 0 lies 2*176/1280 = 0.275 from that middle.
                return new PhantomPoint(GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).x + (reel - 2) * 176f / 1280f + symbolOffset.x,
                                            GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).y + (idx - 2) * 161f / 720f + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4)
            {
                // Like the variants above, this uses the base type's plate middle for reel 2, idx
                // 2, but with pitches of 174/1280 and 120/720. The row pitch equals this type's
                // GetSymbolHeight, and reel 0 lies 348/1280, about 0.272, from the middle.
                return new PhantomPoint(GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).x + (reel - 2) * 174f / 1280f + symbolOffset.x,
                                            GetReelPlateMidCoord(SlotTypes.OBDEREL_G_PLUS_DELUXE).y + (idx - 2) * 120f / 720f + symbolOffset.y);
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X3)
            {
                // No offset is added. Reel 0 is at 188/1024, about 0.1836, with a reel pitch of
                // 162/1024. The row pitch 156/768 equals this type's GetSymbolHeight.
                return new PhantomPoint(((188f + reel * 162f) / 1024f),
                    (-10f + idx * 156f) / 768f);
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X4)
            {
                // The row pitch is 130, and idx 0 sits at -36.5/768, about -0.0475.
                return new PhantomPoint(((188f + reel * 162f) / 1024f),
                    (-36.5f + idx * 130f) / 768f);
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X3)
            {
                return new PhantomPoint(((188f + reel * 162f) / 1024f),
                    (-10f + idx * 156f) / 768f);
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X4)
            {
                return new PhantomPoint(((188f + reel * 162f) / 1024f),
                    (-36.5f + idx * 130f) / 768f);
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF)
            {
                // Reels 0 to 4 form the main grid and reels 5 and above form a separate row set.
                // reel % 5 maps reel 5 onto reel 0's x, reel 6 onto reel 1's, and so on.
                if (reel < 5)
                {
                    // This is the PHANTOM_PLUS_5X4 formula moved one row pitch further (+130). idx
                    // 0 gives 93.5/768, about 0.1217.
                    return new PhantomPoint(((188f + reel * 162f) / 1024f),
                            (-36.5f + (idx * 130f) + 130) / 768f);
                }
                else
                {
                    // Reel 7 maps to column 2, so x = (188+324)/1024 = 0.5. idx 0 gives -51/768,
                    // about -0.0664.
                    return new PhantomPoint(((188f + ((int)(reel % 5) * 162f)) / 1024f),
                        (-51f + idx * 130f) / 768f);
                }
            }
            else if (slotType == SlotTypes.OBDEREL_5x3_HHP)
            {
                // Reel 0, idx 0 is (364/1280, 70/720), about (0.2844, 0.0972), before the offset.
                return new PhantomPoint((364 + (reel * 138)) / 1280f + symbolOffset.x, (70 + 112 * idx) / 720f + symbolOffset.y);
            }
            else if (slotType == SlotTypes.OBDEREL_COLOSSAL_REELS)
            {
                // Reels 0 to 4 are the main grid and reels 5 and above the colossal grid.
                // GetSymbolBoundingRect switches to the colossal sizes at the same split.
                if (reel < 5)
                {
                    // The reel pitch is 109 and the symbol width 107, and the row pitch 70/720
                    // equals GetSymbolHeight. Reel 4 is at 661.5/1280, about 0.517.
                    return new PhantomPoint((225.5f + reel * 109f) / 1280f,
                                                (137f + 70f * idx) / 720f);
                }
                else
                {
                    // Reel 5 is at 775.5/1280, about 0.606, and reel 6 at 849.5/1280, about 0.664.
                    // The row pitch 47/720 equals GetColossalSymbolHeight.
                    return new PhantomPoint((775.5f + (reel % 5) * 74f) / 1280f,
                                                (7.5f + 47f * idx) / 720f);
                }
            }
            else if (slotType == SlotTypes.OBDEREL_COLOSSAL_KISS)
            {
                // Same split as OBDEREL_COLOSSAL_REELS, with its own starts. The 52.87 and 35 row
                // pitches equal this type's GetSymbolHeight and GetColossalSymbolHeight.
                if (reel < 5)
                {
                    return new PhantomPoint((225.5f + reel * 109f) / 1280f,
                                                (172f + idx * 52.87f) / 720f);
                }
                else
                {
                    return new PhantomPoint((776f + (reel % 5) * 74f) / 1280f,
                                                (39f + idx * 35f) / 720f);
                }
            }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_v2)
            {
                // idx 0 gives -102.5/720, about -0.1424, and idx 1 gives 9.5/720, about 0.0132,
                // before the offset.
                return new PhantomPoint((364 + reel * 136) / 1280f + symbolOffset.x, (-102.5f + idx * 112f) / 720f + symbolOffset.y);
            }
            // Unlisted types get the offset alone, as if the start and pitch were both 0.
            return new PhantomPoint(symbolOffset.x, symbolOffset.y);
        }

        /// <summary>
        /// Replaces the single shared offset used for every slot type; it does not add to the
        /// previous value. Later GetSymbolMidPosition and GetSymbolBoundingRect results move by it
        /// for the types that apply it.
        /// </summary>
        public static void SetSymbolOffset(PhantomPoint p)
        {
            symbolOffset = p;
        }

        /// <summary>
        /// Returns the value most recently stored by SetSymbolOffset.
        /// </summary>
        public static PhantomPoint GetSymbolOffset()
        {
            return symbolOffset;
        }

        /// <summary>
        /// Set per type apart from the symbol width; for example, PHANTOM_PLUS payboxes are
        /// 158/1024 wide against 156/1024 symbols. Both MECHANICAL_5X3 types get 0 here despite
        /// having non-zero symbol widths.
        /// </summary>
        public static float GetPayboxWidth(SlotTypes slotType)
        {
            if (slotType == SlotTypes.ADVENTURE)
            { return (132f / 1024f); }
            else if (slotType == SlotTypes.ADVENTURE5_5X3)
            { return 139f / 1024f; }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X3)
            {
                return 158f / 1024f;
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X4)
            {
                return 158f / 1024f;
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF)
            {
                return 158f / 1024f;
            }
            else if (slotType == SlotTypes.UNITY_5X3)
            {
                // Equals the UNITY_5X3 symbol width, so with the 0.17 reel pitch neighbouring
                // payboxes are 0.01 apart.
                return 0.16f;
            }
            else if (slotType == SlotTypes.OBDEREL_5X4 || slotType == SlotTypes.OBDEREL_5X4_HHSR || slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS ||
                     slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS)
            { return 0.1109375f; }
            else if (slotType == SlotTypes.OBDEREL_5X4_LF)
            {
                return 0.10625f;
            }
            else if (slotType == SlotTypes.PHANTOM_5X4)
            { return 120f / 1024f; }
            else if (slotType == SlotTypes.UNITY_5X4)
            { return 0.107421875f; }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_MAS)
            { return 0.109375f; }
            else if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_RRD || slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE ||
                     slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK || slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND)
            {
                return 0.1109375f;
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
            { return fCCPayboxWidth; }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 || slotType == SlotTypes.OBDEREL_CLASSIC_REI || slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
                         slotType == SlotTypes.OBDEREL_CLASSIC_9S || slotType == SlotTypes.OBDEREL_CLASSIC_GW || slotType == SlotTypes.OBDEREL_CLASSIC_ATG)
            { return 0.0984375f; }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3 || slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2)
            { return 0.0f; }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
            {
                return 0.134375f;
            }
            else if (slotType == SlotTypes.PHANTOM_HEX)
            { return 160f / 1024f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE)
            { return 0.0984375f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF)
            { return 0.0984375f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_v2)
            { return 0.0953125f; }
            //OBDEREL_MONEYBURST_WIDE
            else if (slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE || slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW)
            { return 0.10625f; }
            else if (slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN)
            { return 0.103125f; }
            else if (slotType == SlotTypes.OBDEREL_5X3_SJP)
            { return 0.096875f; }
            else if (slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL)
            { return 0.096875f; }
            else if (slotType == SlotTypes.OBDEREL_5x3_HHP)
            { return 0.103125f; }
            else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU)
            { return 0.1359375f; }
            else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4)
            { return 173f / 1280f; }
            // Types not listed get 0, including both colossal layouts, which do have symbol sizes.
            return 0.0f;
        }

        /// <summary>
        /// Like the width, this is set per type. PHANTOM_PLUS_5X3 gets 158/768 against a 156/768
        /// row pitch, so neighbouring payboxes overlap by 2/768.
        /// </summary>
        public static float GetPayboxHeight(SlotTypes slotType)
        {
            if (slotType == SlotTypes.ADVENTURE)
            { return (132f / 768f); }
            else if (slotType == SlotTypes.ADVENTURE5_5X3)
            { return 139f / 768f; }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X3)
            {
                return 158f / 768f;
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X4)
            {
                // 132/768 against the 130/768 row pitch of PHANTOM_PLUS_5X4 and TOP_SHELF.
                return 132f / 768f;
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF)
            {
                return 132f / 768f;
            }
            else if (slotType == SlotTypes.UNITY_5X3)
            {
                return 0.21333334f;
            }
            else if (slotType == SlotTypes.PHANTOM_5X4)
            { return 120 / 768f; }
            else if (slotType == SlotTypes.UNITY_5X4)
            { return 0.14322917f; }
            else if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_RRD || slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE ||
                     slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK || slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND)
            {
                return 0.180556f;
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_MAS)
            { return 0.18333334f; }
            else if (slotType == SlotTypes.OBDEREL_5X4 || slotType == SlotTypes.OBDEREL_5X4_HHSR || slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS ||
                     slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS)
            { return 0.16111112f; }
            else if (slotType == SlotTypes.OBDEREL_5X4_LF)
            {
                return 0.13611111f;
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
            { return fCCPayboxHeight; }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 || slotType == SlotTypes.OBDEREL_CLASSIC_REI ||
                     slotType == SlotTypes.OBDEREL_CLASSIC_GW || slotType == SlotTypes.OBDEREL_CLASSIC_9S)
            { return 0.16111112f; }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_ATG || slotType == SlotTypes.OBDEREL_CLASSIC_RII)
            { return 0.15694444f; }

            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3 || slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2)
            { return 0.0f; }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
            {
                // Equals the MECHANICAL_3X3 symbol height, and its paybox width also equals its
                // symbol width.
                return 0.11805555f;
            }
            else if (slotType == SlotTypes.PHANTOM_HEX)
            { return 104f / 768f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE)
            { return 0.15833333f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF)
            { return 0.15833333f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_v2)
            { return 0.15833333f; }
            else if (slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE || slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW)
            { return 0.16388889f; }
            else if (slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN)
            { return 110f / 720; }
            else if (slotType == SlotTypes.OBDEREL_5X3_SJP)
            { return 0.16111112f; }
            else if (slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL)
            { return 0.15555556f; }
            else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU)
            { return 0.22916667f; }
            else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4)
            { return 120f / 720f; }
            else if (slotType == SlotTypes.OBDEREL_5x3_HHP)
            { return 0.16111112f; }
            // Types not listed, including the colossal layouts, get 0.
            return 0.0f;
        }

        /// <summary>
        /// For the colossal layouts this is the main-grid width. Their reels 5 and above use
        /// GetColossalSymbolWidth, which GetSymbolBoundingRect picks instead.
        /// </summary>
        public static float GetSymbolWidth(SlotTypes slotType)
        {
            if (slotType == SlotTypes.ADVENTURE || slotType == SlotTypes.ADVENTURE5_5X3)
            { return 0.123046875f; }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X3)
            {
                return 0.15234375f;
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X4)
            {
                return 0.15234375f;
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF)
            {
                return 0.15234375f;
            }
            else if (slotType == SlotTypes.UNITY_5X3)
            {
                // 0.16 against the 0.17 reel pitch in GetSymbolMidPosition.
                return 0.16f;
            }
            else if (slotType == SlotTypes.PHANTOM_5X4)
            { return 110f / 1024f; }
            else if (slotType == SlotTypes.UNITY_5X4)
            { return 0.107421875f; }
            else if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_RRD || slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE ||
                     slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK || slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND)
            {
                return 0.1109375f;
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_MAS)
            { return 0.109375f; }
            else if (slotType == SlotTypes.OBDEREL_5X4 || slotType == SlotTypes.OBDEREL_5X4_HHSR || slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS ||
                     slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS)
            { return 0.1109375f; }
            else if (slotType == SlotTypes.OBDEREL_5X4_LF)
            {
                return 0.1078125f;
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_ATG)
            {
                return 0.0984375f;
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3 || slotType == SlotTypes.OBDEREL_CLASSIC_REI || slotType == SlotTypes.OBDEREL_CLASSIC_RII ||
                     slotType == SlotTypes.OBDEREL_CLASSIC_9S || slotType == SlotTypes.OBDEREL_CLASSIC_GW)
            { return 0.0984375f; }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
            { return fCCSymbolWidth; }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
            { return 96 / 1024f; }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2)
            { return 137 / 1280f; }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
            {
                return 0.134375f;
            }
            else if (slotType == SlotTypes.PHANTOM_HEX)
            { return 156f / 1024f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE)
            { return 0.0828125f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF)
            { return 0.1015625f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_v2)
            { return 0.096875f; }
            //OBDEREL_MONEYBURST_WIDE
            else if (slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE || slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW)
            { return 0.1015625f; }
            else if (slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN)
            { return 134f / 1280; }
            else if (slotType == SlotTypes.OBDEREL_5X3_SJP)
            { return 0.09375f; }
            else if (slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL)
            { return 0.096875f; }
            else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU)
            { return 0.1359375f; }
            else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4)
            { return 173f / 1280f; }
            else if (slotType == SlotTypes.OBDEREL_5x3_HHP)
            { return 0.103125f; }
            else if (slotType == SlotTypes.OBDEREL_COLOSSAL_REELS)
            { return 107f / 1280; }
            else if (slotType == SlotTypes.OBDEREL_COLOSSAL_KISS)
            { return 107f / 1280; }
            return 0.0f;
        }

        /// <summary>
        /// Width of the reel 5 and above symbols in the two colossal layouts: 73/1280 against a
        /// 74-unit reel pitch. Other types get 0.
        /// </summary>
        public static float GetColossalSymbolWidth(SlotTypes slotType)
        {
            if (slotType == SlotTypes.OBDEREL_COLOSSAL_REELS)
            { return 73f / 1280; }
            else if (slotType == SlotTypes.OBDEREL_COLOSSAL_KISS)
            { return 73f / 1280; }
            return 0.0f;
        }

        /// <summary>
        /// For most layouts this equals the row pitch used in GetSymbolMidPosition, for example
        /// 0.180556 for OBDEREL_5X3 and 126/768 for ADVENTURE, so rows meet without gaps or
        /// overlap. Change both together. Types not listed get 0.
        /// </summary>
        public static float GetSymbolHeight(SlotTypes slotType)
        {
            if (slotType == SlotTypes.ADVENTURE || slotType == SlotTypes.ADVENTURE5_5X3)
            {
                return ((float)126f / (float)768f);
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X3)
            {
                return 156f / 768.0f;
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_5X4)
            {
                return 130f / 768f;
            }
            else if (slotType == SlotTypes.PHANTOM_PLUS_TOP_SHELF)
            {
                return 130f / 768f;
            }
            else if (slotType == SlotTypes.UNITY_5X3)
            {
                return 0.21333334f;
            }
            else if (slotType == SlotTypes.PHANTOM_5X4)
            { return 110f / 768f; }
            else if (slotType == SlotTypes.UNITY_5X4)
            { return 0.14322917f; }
            else if (slotType == SlotTypes.OBDEREL_5X3 || slotType == SlotTypes.OBDEREL_RRD || slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE ||
                     slotType == SlotTypes.OBDEREL_5X3_WIDE_CASE_SPINSTREAK || slotType == SlotTypes.OBDEREL_5X3_WRAP_AROUND)
            {
                return 0.180556f;
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_MAS)
            { return 0.18333334f; }
            else if (slotType == SlotTypes.OBDEREL_5X4 || slotType == SlotTypes.OBDEREL_5X4_HHSR || slotType == SlotTypes.OBDEREL_5X4_HHSR_CANVAS ||
                     slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE || slotType == SlotTypes.OBDEREL_5X4_WIDE_CASE_SS)
            { return 0.16111112f; }
            else if (slotType == SlotTypes.OBDEREL_5X4_LF)
            {
                return 0.14027777f;
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_5X3)
            { return 0.16111112f; }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_GENERIC)
            { return fCCSymbolHeight; }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3)
            {
                return 0.1166667f;
            }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_5X3_TYPE2)
            { return 0.14305556f; }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_REI)
            { return 0.15277778f; }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_RII)
            { return 0.15694444f; }
            else if (slotType == SlotTypes.OBDEREL_MECHANICAL_3X3)
            {
                return 0.11805555f;
            }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_9S)
            { return 0.15555556f; }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_GW)
            { return 0.15833333f; }
            else if (slotType == SlotTypes.OBDEREL_CLASSIC_ATG)
            { return 0.15555556f; }
            else if (slotType == SlotTypes.PHANTOM_HEX)
            { return 100f / 768f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE)
            { return 0.13055556f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_CF)
            { return 0.14722222f; }
            else if (slotType == SlotTypes.OBDEREL_UNITY_5X3_CASCADE_v2)
            { return 0.16969697f; }
            //OBDEREL_MONEYBURST_WIDE
            else if (slotType == SlotTypes.OBDEREL_MONEYBURST_WIDE || slotType == SlotTypes.OBDEREL_MONEYBURST_NARROW)
            { return 0.15555556f; }
            else if (slotType == SlotTypes.OBDEREL_WIN_IT_AGAIN)
            { return 112f / 720f; }
            else if (slotType == SlotTypes.OBDEREL_5X3_SJP)
            { return 0.15277778f; }
            else if (slotType == SlotTypes.OBDEREL_5X3_SJP_RETAIL)
            { return 0.15555556f; }
            else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_BS || slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5OAKU)
            { return 0.21805556f; }
            else if (slotType == SlotTypes.OBDEREL_G_PLUS_DELUXE_5X4)
            { return 120f / 720f; }
            else if (slotType == SlotTypes.OBDEREL_COLOSSAL_REELS)
            { return 70f / 720; }
            else if (slotType == SlotTypes.OBDEREL_COLOSSAL_KISS)
            { return 52.87f / 720; }
            else if (slotType == SlotTypes.OBDEREL_5x3_HHP)
            { return 0.15972222f; }
            return 0.0f;
        }

        /// <summary>
        /// These heights equal the row pitches GetSymbolMidPosition uses for reel 5 and above:
        /// 47/720 and 35/720.
        /// </summary>
        public static float GetColossalSymbolHeight(SlotTypes slotType)
        {
            if (slotType == SlotTypes.OBDEREL_COLOSSAL_REELS)
            { return 47f / 720; }
            else if (slotType == SlotTypes.OBDEREL_COLOSSAL_KISS)
            { return 35f / 720; }
            return 0.0f;
        }

        /// <summary>
        /// Builds the box around a symbol's centre from the size getters. For OBDEREL_5X3, reel 0,
        /// row 0 and a zero offset, the centre is (0.275, 0.04444) and the size is 0.1109375 by
        /// 0.180556. That gives x = 0.21953125, y = -0.045838, w = 0.1109375 and h = 0.180556.
        /// </summary>
        public static PhantomRect GetSymbolBoundingRect(int reel, int row, SlotTypes slotType)
        {
            PhantomRect relrect;
            relrect = new PhantomRect();

            PhantomPoint midpos = GetSymbolMidPosition(reel, row, slotType);
            float width = GetSymbolWidth(slotType);
            float height = GetSymbolHeight(slotType);

            // Reels 0 to 4 keep the main-grid sizes, matching the reel < 5 split in
            // GetSymbolMidPosition.
            if (slotType == SlotTypes.OBDEREL_COLOSSAL_REELS || slotType == SlotTypes.OBDEREL_COLOSSAL_KISS)
            {
                if (reel > 4)
                {
                    width = GetColossalSymbolWidth(slotType);
                    height = GetColossalSymbolHeight(slotType);
                }
            }

            // Subtracting half the size from the centre gives the corner with the smallest x and
            // y. A type listed in no getter gives a zero-size rect at the offset.
            relrect.x = midpos.x - width / 2;
            relrect.y = midpos.y - height / 2;
            relrect.w = width;
            relrect.h = height;
            return relrect;
        }
    }
}
