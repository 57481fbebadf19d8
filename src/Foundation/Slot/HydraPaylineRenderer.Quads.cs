using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public partial class HydraPaylineRenderer
    {
        /// <summary>
        /// Builds the mesh of a standard payline (the info is its WinningLineInfo): one quad of the
        /// payline texture from each symbol's centre to the next one's, as thick as the payline
        /// thickness relative to the payline graphic, in the payline's colour.
        /// </summary>
        protected void CreatePaylineQuadArray(object info, out Texture2D texture, out Vector2[][] quads, out Rect[] uvRects,
            out Color32 color, out Vector2 screenSize, ref Vector2? center)
        {
            WinningLineInfo payline = (WinningLineInfo)info;
            PhantomArrayList<HydraSymbol> symbols = payline.GetSymbolsInPayline();
            List<PhantomPoint> points = new List<PhantomPoint>();
            for (int i = 0; symbols != null && i < symbols.Size(); i++)
            {
                points.Add(symbols[i].GetMidPosition());
            }
            float fThickness = pTexture_Payline.GetHeight() * (fPaylineGraphicHeightPixels > 0f ? fPaylineThicknessPixels / fPaylineGraphicHeightPixels : 1f);
            PhantomColor c = payline.payboxColor;
            texture = pTexture_Payline.texture;
            color = new Color32((byte)(c.r * 255f), (byte)(c.g * 255f), (byte)(c.b * 255f), (byte)(c.a * 255f));
            screenSize = Vector2.one;
            BuildLineQuads(points, fThickness, pTexture_Payline.uvRect, out quads, out uvRects);
        }

        /// <summary>
        /// One quad per segment between consecutive points (corners: start-left, end-left,
        /// end-right, start-right), each with the whole uv rectangle.
        /// </summary>
        public static void BuildLineQuads(List<PhantomPoint> points, float fThickness, PhantomRect uv, out Vector2[][] quads, out Rect[] uvRects)
        {
            int iSegments = points.Count > 1 ? points.Count - 1 : 0;
            quads = new Vector2[iSegments][];
            uvRects = new Rect[iSegments];
            for (int i = 0; i < iSegments; i++)
            {
                PhantomPoint a = points[i];
                PhantomPoint b = points[i + 1];
                float dx = b.x - a.x;
                float dy = b.y - a.y;
                float fLength = Mathf.Sqrt(dx * dx + dy * dy);
                float nx = fLength > 0f ? -dy / fLength * fThickness * 0.5f : 0f;
                float ny = fLength > 0f ? dx / fLength * fThickness * 0.5f : fThickness * 0.5f;
                quads[i] = new Vector2[]
                {
                    new Vector2(a.x + nx, a.y + ny),
                    new Vector2(b.x + nx, b.y + ny),
                    new Vector2(b.x - nx, b.y - ny),
                    new Vector2(a.x - nx, a.y - ny),
                };
                uvRects[i] = new Rect(uv.x, uv.y, uv.w, uv.h);
            }
        }
    }
}
