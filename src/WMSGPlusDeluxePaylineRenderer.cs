/*
 * Draws winning paylines for a slot: a cached mesh for the line, a pay box on each counted symbol,
 * and a tiered tile-map animation chosen by win size. DrawPayline counts symbols from the leftmost
 * reel, and DrawReversePayline counts from reel 4 leftward. Both share one rule: the animation
 * tier is only reconsidered when the payline differs from currentPayline. The mesh comes from the
 * game renderer's quad-array store under a string key, with a builder callback and an int array of
 * { payline, symbol count, offset flag } as its info.
 */
using System;

using PELSARA;

using Type = System.Type;namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Extends OBDERELPaylineRenderer with a reverse-direction draw, its mesh builder and a table
    /// of 40 five-reel line shapes.
    /// </summary>
    public class WMSGPlusDeluxePaylineRenderer : OBDERELPaylineRenderer
    {
        /// <summary>
        /// Hands every argument to the base constructor and then assigns the same values to this
        /// instance's fields.
        /// </summary>
        public WMSGPlusDeluxePaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture obderelInnerPaybox, PhantomTexture obderelOuterPaybox, PhantomTileMap paylineAnimTileMap, SlotTypes slotType, int numberOfLines)
            : base(paylineDrawable, obderelInnerPaybox, obderelOuterPaybox, paylineAnimTileMap, slotType, numberOfLines)
        {
            this.paylineDrawable = paylineDrawable;
            this.obderelInnerPaybox = obderelInnerPaybox;
            this.obderelOuterPaybox = obderelOuterPaybox;

            this.paylineAnimationTileMap = paylineAnimTileMap;
            // The animator is only built when a tile map is given, so with null both draw methods
            // skip all animation work.
            if (paylineAnimTileMap != null)
            {
                this.animatingPaylineTileMap = new AnimatingTileMap(null, paylineAnimationTileMap, -1, 0, 31, 24.0f);
            }

            this.slotType = slotType;
            this.numberOfLines = numberOfLines;
        }

        /// <summary>
        /// Draws the line mesh, then pay boxes on the first symbolCount reels, with symbol i on
        /// reel i.
        /// </summary>
        public override void DrawPayline(int payline, int symbolCount, long winAmount, bool useOffset)
        {
            // The tier is picked only on a payline change, so redrawing the same payline keeps the
            // running animation even if winAmount differs.
            if (currentPayline != payline)
            {
                currentPayline = payline;
                if (animatingPaylineTileMap != null)
                {
                    // Tiers are checked from the highest down: 120 starts the first tier, 60 the
                    // second, 30 the third, and 20 stops the animation.
                    if (winAmount >= 100)
                    {
                        // The scale divides a fixed size by the map's draw size times 1280 or 720;
                        // with a draw width of 1, x is 191/1280, about 0.149.
                        paylineAnimationTileMap.SetScale(191.0f/(paylineAnimationTileMap.GetDrawWidth()*1280.0f),177.0f/(paylineAnimationTileMap.GetDrawHeight()*720.0f));
                        animatingPaylineTileMap.SetPlaybackInfo(0, 31, 24.0f, true, 0, 0, 0);
                        animatingPaylineTileMap.StartAnimating();
                    }
                    else if (winAmount >= 50)
                    {
                        paylineAnimationTileMap.SetScale(171.0f/(paylineAnimationTileMap.GetDrawWidth()*1280.0f),157.0f/(paylineAnimationTileMap.GetDrawHeight()*720.0f));
                        // Each tier passes its own range (0–31, 32–63, 64–94) and repeats the
                        // range start as the last argument.
                        animatingPaylineTileMap.SetPlaybackInfo(32, 63, 24.0f, true, 0, 0, 32);
                        animatingPaylineTileMap.StartAnimating();
                    }
                    else if (winAmount >= 25)
                    {
                        paylineAnimationTileMap.SetScale(161.0f/(paylineAnimationTileMap.GetDrawWidth()*1280.0f),147.0f/(paylineAnimationTileMap.GetDrawHeight()*720.0f));
                        animatingPaylineTileMap.SetPlaybackInfo(64, 94, 24.0f, true, 0, 0, 64);
                        animatingPaylineTileMap.StartAnimating();
                    }
                    else
                    {
                        animatingPaylineTileMap.StopAnimating();
                    }
                }
            }

            // The key mixes mode, payline and count: payline 7 with 3 symbols gives "payline_7-3",
            // or "freespin_payline7-3" in free-spin mode. The offset flag travels only in the info
            // array.
            PhantomQuadArrayMeshRenderable array = DrawUtils.GetGameRenderer().GetOrCreateQuadArray(
                    new int[] {payline, symbolCount, (useOffset ? 1 : 0)}, (m_freeSpinMode ? "freespin_payline" : "payline_") + payline + "-" + symbolCount, CreatePaylineQuadArray);

            // A null result from the renderer means no mesh is drawn, but the pay boxes below are
            // still drawn.
            if (array != null)
            {
                array.Draw();
            }

            // Each counted reel's row comes from the payline's shape, and all boxes get the
            // payline's colour; a count of 0 draws none.
            for (int symbol = 0; symbol < symbolCount; symbol++)
            {
                int row = SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(symbol);
                DrawPaybox(symbol, row, winAmount, SlotUtilityFunctions.GetPaylineColor(payline, slotType, numberOfLines));
            }
        }

        /// <summary>
        /// Mirrors DrawPayline with the same tier logic and thresholds, but counts symbols from
        /// reel 4 toward reel 0 and uses the reverse mesh builder.
        /// </summary>
        public void DrawReversePayline(int payline, int symbolCount, long winAmount, bool useOffset)
        {
            if (currentPayline != payline)
            {
                currentPayline = payline;
                if (animatingPaylineTileMap != null)
                {
                    if (winAmount >= 100)
                    {
                        paylineAnimationTileMap.SetScale(191.0f/(paylineAnimationTileMap.GetDrawWidth()*1280.0f),177.0f/(paylineAnimationTileMap.GetDrawHeight()*720.0f));
                        animatingPaylineTileMap.SetPlaybackInfo(0, 31, 24.0f, true, 0, 0, 0);
                        animatingPaylineTileMap.StartAnimating();
                    }
                    else if (winAmount >= 50)
                    {
                        paylineAnimationTileMap.SetScale(171.0f/(paylineAnimationTileMap.GetDrawWidth()*1280.0f),157.0f/(paylineAnimationTileMap.GetDrawHeight()*720.0f));
                        animatingPaylineTileMap.SetPlaybackInfo(32, 63, 24.0f, true, 0, 0, 32);
                        animatingPaylineTileMap.StartAnimating();
                    }
                    else if (winAmount >= 25)
                    {
                        paylineAnimationTileMap.SetScale(161.0f/(paylineAnimationTileMap.GetDrawWidth()*1280.0f),147.0f/(paylineAnimationTileMap.GetDrawHeight()*720.0f));
                        animatingPaylineTileMap.SetPlaybackInfo(64, 94, 24.0f, true, 0, 0, 64);
                        animatingPaylineTileMap.StartAnimating();
                    }
                    else
                    {
                        animatingPaylineTileMap.StopAnimating();
                    }
                }
            }

            // Reverse meshes use their own key prefixes so they never share a cache entry with
            // forward lines; payline 7 with 3 symbols gives "reverse_payline_7-3".
            PhantomQuadArrayMeshRenderable array = DrawUtils.GetGameRenderer().GetOrCreateQuadArray(
                    new int[] {payline, symbolCount, (useOffset ? 1 : 0)}, (m_freeSpinMode ? "freespin_reverse_payline_" : "reverse_payline_") + payline + "-" + symbolCount, CreateReversePaylineQuadArray);

            if (array != null)
            {
                array.Draw();
            }

            for (int symbol = 0; symbol < symbolCount; symbol++)
            {
                // Symbol 0 maps to reel 4, so a count of 3 covers reels 4, 3 and 2, each at the
                // row the shape gives for that reel.
                int row = SlotUtilityFunctions.GetPaylineShape(payline, slotType).GetRowForReel(4 - symbol);
                DrawPaybox(4 - symbol, row, winAmount, SlotUtilityFunctions.GetPaylineColor(payline, slotType, numberOfLines));
            }
        }

        /// <summary>
        /// Mesh of a reverse payline (the info is { payline, symbol count, offset flag }): as the
        /// forward line, but between the centres of the symbols counted from the rightmost reel
        /// leftward, as DrawReversePayline draws its pay boxes.
        /// </summary>
        protected void CreateReversePaylineQuadArray(object info, out UnityEngine.Texture2D texture, out UnityEngine.Vector2[][] quads, out UnityEngine.Rect[] uvRects,
            out UnityEngine.Color32 color, out UnityEngine.Vector2 screenSize, ref UnityEngine.Vector2? center)
        {
            // The info object must be the int array built in DrawReversePayline; index 0 is the
            // payline and index 1 the symbol count.
            int[] iParams = (int[])info;
            // The final true passed to BuildPaylineQuads is what sets this apart from the forward
            // builder call.
            BuildPaylineQuads(iParams[0], iParams[1], out texture, out quads, out uvRects, out color, out screenSize, true);
        }

        public static PaylineShape[] obderel40LineReversePaylineShapes = new PaylineShape[]
        {
            new PaylineShape(2,2,2,2,2),//1
            new PaylineShape(1,1,1,1,1),//2
            new PaylineShape(3,3,3,3,3),//3
            new PaylineShape(1,2,3,2,1),//4
            new PaylineShape(3,2,1,2,3),//5
            new PaylineShape(2,3,2,1,2),//6
            new PaylineShape(2,1,2,3,2),//7
            new PaylineShape(3,3,2,1,1),//8
            new PaylineShape(1,1,2,3,3),//9
            new PaylineShape(1,2,1,2,1),//10
            new PaylineShape(3,2,3,2,3),//11
            new PaylineShape(2,1,1,1,2),//12
            new PaylineShape(2,3,3,3,2),//13
            new PaylineShape(1,2,2,2,1),//14
            new PaylineShape(3,2,2,2,3),//15
            new PaylineShape(2,2,1,2,2),//16
            new PaylineShape(2,2,3,2,2),//17
            new PaylineShape(1,3,1,3,1),//18
            new PaylineShape(3,1,3,1,3),//19
            new PaylineShape(3,1,2,1,3),//20
            new PaylineShape(1,3,2,3,1),//21
            new PaylineShape(1,3,3,3,1),//22
            new PaylineShape(3,1,1,1,3),//23
            new PaylineShape(2,1,3,1,2),//24
            new PaylineShape(2,3,1,3,2),//25
            new PaylineShape(1,1,3,1,1),//26
            new PaylineShape(3,3,1,3,3),//27
            new PaylineShape(2,1,2,1,2),//28
            new PaylineShape(2,3,2,3,2),//29
            new PaylineShape(1,2,3,3,3),//30
            new PaylineShape(3,2,1,1,1),//31
            new PaylineShape(1,1,1,2,3),//32
            new PaylineShape(3,3,3,2,1),//33
            new PaylineShape(2,1,2,2,2),//34
            new PaylineShape(2,3,2,2,2),//35
            new PaylineShape(2,2,2,1,2),//36
            new PaylineShape(2,2,2,3,2),//37
            new PaylineShape(1,2,2,2,3),//38
            new PaylineShape(3,2,2,2,1),//39
            new PaylineShape(1,2,3,3,2),//40
        };
    }
}
