/*
 * Blends a vertical gradient from bottomColor to topColor into a UI graphic's mesh each time
 * Unity's UI rebuilds it. Awake checks once for a Text or an Image on the same object, and
 * ModifyMesh uses that result to choose a path, with Text taking precedence. The text path
 * rebuilds the mesh and shades each glyph quad separately. The image path recolors the existing
 * vertices in place, measured against the height of the whole mesh.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Serialization;

namespace RENNOTIA.Client.F88
{
    [AddComponentMenu("UI/Effects/Gradient")]
    public class Gradient : BaseMeshEffect
    {
        /// <summary>
        /// Set only in Awake, so a Text or Image added or removed later does not change which path
        /// runs.
        /// </summary>
        bool m_ApplyTextGradient = false;
        bool m_ApplyImageGradient = false;

        /// <summary>
        /// Restores values saved under the older names vertex1 and vertex2 when serialized data is
        /// loaded.
        /// </summary>
        [FormerlySerializedAsAttribute("vertex1")]
        public Color topColor = Color.white;

        [FormerlySerializedAsAttribute("vertex2")]
        public Color bottomColor = Color.black;

        protected override void Awake()
        {
            m_ApplyTextGradient = GetComponent<Text>() != null;
            m_ApplyImageGradient = GetComponent<Image>() != null;
        }

        public override void ModifyMesh(VertexHelper helper)
        {
            if (!IsActive() || helper.currentVertCount == 0)
                return;

            List<UIVertex> vertices = new List<UIVertex>();
            helper.GetUIVertexStream(vertices);

            if (m_ApplyTextGradient)
            {
                applyTextGradient(helper, vertices);
            }
            else if (m_ApplyImageGradient)
            {
                applyImageGradient(helper, vertices);
            }
        }

        void applyTextGradient(VertexHelper helper, List<UIVertex> vertices)
        {
            // The stream copy is added back below, so the mesh is emptied first to keep the old
            // vertices from remaining alongside the recolored ones.
            helper.Clear();

            // Compute the base Y position of each character quad
            float[] initialCharYPos = new float[vertices.Count / 6];
            for (int lineIdx = 0; lineIdx < vertices.Count; lineIdx += 6)
            {
                // GetUIVertexStream lists six vertices per quad (two triangles), so the fourth
                // vertex of each group gives that glyph's reference height.
                initialCharYPos[lineIdx / 6] = vertices[lineIdx + 3].position.y;
            }
            
            // Calculate the gradient at each character
            for (int charIdx = 0; charIdx < vertices.Count; charIdx += 1)
            {
                UIVertex v = vertices[charIdx];
                // The blend factor is the vertex's height above its glyph's reference in mesh
                // units, and Color.Lerp clamps it to 0..1. A vertex 0.5 units above gets the
                // midpoint color, one at or below the reference gets bottomColor, and one a unit
                // or more above gets topColor.
                v.color = Color.Lerp(bottomColor, topColor, v.position.y - initialCharYPos[(charIdx / 6)]);
                vertices[charIdx] = v;
            }

            // Add a list of contiguous indices for each vertex
            List<int> indices = new List<int>();
            for (int i = 0; i < vertices.Count; i++)
            {
                indices.Add(i);
            }

            // Indices 0,1,2,... make each consecutive triple of the stream a triangle again, in
            // the order the stream was read.
            helper.AddUIVertexStream(vertices, indices);
        }

        void applyImageGradient(VertexHelper helper, List<UIVertex> vertices)
        {
            float bottomY = vertices[0].position.y;
            float topY = vertices[0].position.y;

            for (int i = 1; i < vertices.Count; i++)
            {
                float y = vertices[i].position.y;
                if (y > topY)
                {
                    topY = y;
                }
                else if (y < bottomY)
                {
                    bottomY = y;
                }
            }

            float height = topY - bottomY;

            UIVertex v = new UIVertex();
            for (int i = 0; i < helper.currentVertCount; i++)
            {
                helper.PopulateUIVertex(ref v, i);
                // Example: with bottomY -50 and topY 50, a vertex at y 0 gets t = 0.5, the
                // midpoint of the two colors.
                v.color = Color.Lerp(bottomColor, topColor, (v.position.y - bottomY) / height);
                helper.SetUIVertex(v, i);
            }
        }
    }

}
