using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public partial class OBDERELColossalPaylineRenderer
    {
        /// <summary>
        /// The thickness of a payline, in screen fractions.
        /// </summary>
        private const float PAYLINE_THICKNESS = 3.60f / 256.0f;

        /// <summary>
        /// Builds the mesh of the current payline over its first symbols (the info is how many):
        /// one quad of the payline texture between the centres of consecutive symbols on its shape.
        /// </summary>
        protected void CreatePaylineQuadArray(object info, out Texture2D texture, out Vector2[][] quads, out Rect[] uvRects,
            out Color32 color, out Vector2 screenSize, ref Vector2? center)
        {
            int iSymbolCount = (int)info;
            PaylineShape shape = SlotUtilityFunctions.GetPaylineShape(currentPayline, slotType);
            List<PhantomPoint> points = new List<PhantomPoint>();
            for (int iReel = 0; iReel < iSymbolCount; iReel++)
            {
                points.Add(SlotUtilityFunctions.GetSymbolMidPosition(iReel, shape.GetRowForReel(iReel), slotType));
            }
            texture = paylineDrawable.texture;
            color = new Color32(255, 255, 255, 255);
            screenSize = Vector2.one;
            HydraPaylineRenderer.BuildLineQuads(points, PAYLINE_THICKNESS, paylineDrawable.uvRect, out quads, out uvRects);
        }

        /// <summary>
        /// The money burst payline is drawn along the same symbols as the plain one.
        /// </summary>
        protected void CreateMoneyBurstPaylineQuadArray(object info, out Texture2D texture, out Vector2[][] quads, out Rect[] uvRects,
            out Color32 color, out Vector2 screenSize, ref Vector2? center)
        {
            CreatePaylineQuadArray(info, out texture, out quads, out uvRects, out color, out screenSize, ref center);
        }
    }
}
