using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public partial class OBDERELPaylineRenderer
    {
        /// <summary>
        /// Mesh of a payline (the info is { payline, symbol count, win }): one quad of the payline
        /// texture between the centres of consecutive symbols on the payline's shape, in the
        /// payline's colour and the slot type's payline thickness.
        /// </summary>
        protected void CreatePaylineQuadArray(object info, out Texture2D texture, out Vector2[][] quads, out Rect[] uvRects,
            out Color32 color, out Vector2 screenSize, ref Vector2? center)
        {
            long[] lParams = (long[])info;
            BuildPaylineQuads((int)lParams[0], (int)lParams[1], out texture, out quads, out uvRects, out color, out screenSize);
        }

        /// <summary>
        /// Mesh of the current money burst payline over its first symbols (the info is how many).
        /// </summary>
        protected void CreateMoneyBurstPaylineQuadArray(object info, out Texture2D texture, out Vector2[][] quads, out Rect[] uvRects,
            out Color32 color, out Vector2 screenSize, ref Vector2? center)
        {
            BuildPaylineQuads(currentPayline, (int)info, out texture, out quads, out uvRects, out color, out screenSize);
        }

        /// <summary>
        /// Mesh of an Alice payline (the info is { payline, symbol count }).
        /// </summary>
        protected void CreateAlicePaylineQuadArray(object info, out Texture2D texture, out Vector2[][] quads, out Rect[] uvRects,
            out Color32 color, out Vector2 screenSize, ref Vector2? center)
        {
            int[] iParams = (int[])info;
            BuildPaylineQuads(iParams[0], iParams[1], out texture, out quads, out uvRects, out color, out screenSize);
        }

        /// <summary>
        /// The line between the centres of the payline's first symbols, counted from the leftmost reel, or with
        /// bFromRight from the rightmost (fifth) reel leftward.
        /// </summary>
        protected void BuildPaylineQuads(int payline, int symbolCount, out Texture2D texture, out Vector2[][] quads, out Rect[] uvRects,
            out Color32 color, out Vector2 screenSize, bool bFromRight = false)
        {
            PaylineShape shape = SlotUtilityFunctions.GetPaylineShape(payline, slotType);
            List<PhantomPoint> points = new List<PhantomPoint>();
            for (int iSymbol = 0; iSymbol < symbolCount; iSymbol++)
            {
                int iReel = bFromRight ? 4 - iSymbol : iSymbol;
                points.Add(SlotUtilityFunctions.GetSymbolMidPosition(iReel, shape.GetRowForReel(iReel), slotType));
            }
            PhantomColor c = SlotUtilityFunctions.GetPaylineColor(payline, slotType, numberOfLines);
            texture = paylineDrawable != null ? paylineDrawable.texture : null;
            color = new Color32((byte)(c.r * 255f), (byte)(c.g * 255f), (byte)(c.b * 255f), (byte)(c.a * 255f));
            screenSize = Vector2.one;
            HydraPaylineRenderer.BuildLineQuads(points, SlotUtilityFunctions.GetPaylineThickness(slotType),
                paylineDrawable != null ? paylineDrawable.uvRect : new PhantomRect(0f, 0f, 1f, 1f), out quads, out uvRects);
        }
    }
}
