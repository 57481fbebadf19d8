/*
 * Draws an array of textured quads as one mesh that shares a single texture. The factory methods
 * flip the caller's quads in y and make them relative to a centre, store that centre as the local
 * position, then set points, UVs and texture and run Initialize. Assigning a new VertexPoints or
 * uvList array raises Rebuild. DoRebuild copies each quad's four points and UVs into the buffers,
 * regrowing them only when they are too small, before the base rebuild recalculates the bounds.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class PhantomQuadArrayMeshRenderable : PhantomMeshRenderable
    {
        private Vector2[][] m_vertexPoints;      // points of each of the quads in local space
        private Vector2[][] m_uvList;                    // the list of UV points
        private Texture2D m_commonTexture;

        /// <summary>
        /// LocalPosition x and y are kept equal to Center plus Offset by both setters; z is left as
        /// it is.
        /// </summary>
        private Vector2 m_center;
        private Vector2 m_offset;

        protected PhantomQuadArrayMeshRenderable(string meshName, Vector2 screenSize) : base(meshName, screenSize) { }

        public Vector2[][] VertexPoints
        {
            get { return m_vertexPoints; }
            set
            {
                // Compares array references, so editing the contents of the current array raises
                // no Rebuild.
                if (value != VertexPoints)
                {
                    m_vertexPoints = value;
                    Rebuild = true;
                }
            }
        }

        public Vector2[][] uvList
        {
            get { return m_uvList; }
            set
            {
                if (value != uvList)
                {
                    m_uvList = value;
                    Rebuild = true;
                }
            }
        }

        public Texture2D CommonTexture
        {
            get { return m_commonTexture; }
            set
            {
                if (value != CommonTexture)
                {
                    m_commonTexture = value;
                    Rebatch = true;
                }
            }
        }

        public Vector2 Center
        {
            get { return m_center; }
            set
            {
                m_center = value;
                LocalPosition = new Vector3(Center.x + Offset.x, Center.y + Offset.y, LocalPosition.z);
            }
        }

        public Vector2 Offset
        {
            get { return m_offset; }
            set
            {
                m_offset = value;
                LocalPosition = new Vector3(Center.x + Offset.x, Center.y + Offset.y, LocalPosition.z);
            }
        }

        public Vector2 Scale
        {
            get { return new Vector2(LocalScale.x, LocalScale.y); }
            set { LocalScale = new Vector3(value.x, value.y, 1); }
        }

        void DoRebuildMesh()
        {
            // With either array missing the mesh is emptied and nothing is drawn.
            if (VertexPoints == null || uvList == null)
            {
                Mesh.Clear();
                return;
            }
            // Buffers are reallocated only when they are too small; with fewer quads the tail
            // keeps old data, and its triangle indices are zeroed below so it draws nothing.
            if (NeedToRebuild())
            {
                // Allocates four vertices and six indices for each entry of VertexPoints.
                Mesh.Clear();
                int triangleCount = VertexPoints.Length;
                vertexData = new Vector3[triangleCount * 4];
                uvData = new Vector2[triangleCount * 4];
                triangleData = new int[triangleCount * 6];
            }
            //build a mesh
            for (int t = 0; t < VertexPoints.Length; t++)
            {
                // Each quad must have at least four points, and uvList at least as many entries as
                // VertexPoints.
                Vector2[] vertices = VertexPoints[t];

                int i = t * 4;
                vertexData[i] = new Vector3(vertices[0].x, vertices[0].y, 0.0f);
                vertexData[i + 1] = new Vector3(vertices[1].x, vertices[1].y, 0.0f);
                vertexData[i + 2] = new Vector3(vertices[2].x, vertices[2].y, 0.0f);
                vertexData[i + 3] = new Vector3(vertices[3].x, vertices[3].y, 0.0f);

                //add the uv values to the mesh
                Vector2[] uvValues = uvList[t];

                uvData[i] = uvValues[0];
                uvData[i + 1] = uvValues[1];
                uvData[i + 2] = uvValues[2];
                uvData[i + 3] = uvValues[3];

                //add to our list using our offset indicies
                int triangleOffset = t * 6;
                // Two triangles per quad, (0,1,2) and (0,2,3) relative to the quad's first vertex.
                triangleData[triangleOffset] = i;
                triangleData[triangleOffset + 1] = i + 1;
                triangleData[triangleOffset + 2] = i + 2;
                triangleData[triangleOffset + 3] = i;
                triangleData[triangleOffset + 4] = i + 2;
                triangleData[triangleOffset + 5] = i + 3;
            }
            System.Array.Clear(triangleData, VertexPoints.Length * 6, triangleData.Length - VertexPoints.Length * 6);
            Mesh.vertices = vertexData;
            Mesh.uv = uvData;
            Mesh.triangles = triangleData;
        }

        protected override Texture2D Texture { get { return CommonTexture; } }

        protected override bool NeedToRebuild()
        {
            // True only when the buffer is too small, e.g. 3 quads need 12 vertices, so a buffer
            // of 8 forces a reallocation.
            if (vertexData.Length < VertexPoints.Length * 4)
            {
                return true;
            }
            return false;
        }

        protected override void DoRebuild()
        {
            // The mesh is rewritten before the base recalculates bounds and clears Rebuild, and
            // the UpdatePivot flag raised with Rebuild then uses those bounds.
            DoRebuildMesh();
            base.DoRebuild();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override bool UsesPerVertexColor()
        {
            // No vertex colours, so the tint reaches the mesh only through the property block in
            // Draw.
            return false;
        }

        public static PhantomQuadArrayMeshRenderable CreateQuadArrayMeshRenderable(string name, Texture2D texture, Vector2[][] quads, Rect[] uvRects, Color32 color, Vector2 screenSize, Vector2? center = null)
        {
            Vector2[][] uvList = new Vector2[uvRects.Length][];
            for (int i = 0; i < uvList.Length; ++i)
            {
                Rect uvrect = uvRects[i];
                uvList[i] = new Vector2[4];

                // Turns each Rect into four UV corners, flipping y as 1 - y: (0.25, 0, 0.5, 0.25)
                // gives (0.25,0.75), (0.25,1), (0.75,1), (0.75,0.75).
                uvList[i][0] = new Vector2(uvrect.x, 1 - uvrect.y - uvrect.height);
                uvList[i][1] = new Vector2(uvrect.x, 1 - uvrect.y);
                uvList[i][2] = new Vector2(uvrect.x + uvrect.width, 1 - uvrect.y);
                uvList[i][3] = new Vector2(uvrect.x + uvrect.width, 1 - uvrect.y - uvrect.height);
            }
            var mesh = CreateQuadArrayMeshRenderable(name, texture, quads, uvList, color, screenSize, center);
            return mesh;
        }

        public static PhantomQuadArrayMeshRenderable CreateQuadArrayMeshRenderable(string name, Texture2D texture, Vector2[][] quads, Vector2[][] uvList, Color32 color, Vector2 screenSize, Vector2? center = null)
        {
            // A given center is taken in the flipped space that a computed one lies in, so the
            // quads are flipped below as well.
            bool bFlipBelow = center.HasValue;
            if (!center.HasValue)
            {
                Rect r;
                // As named, max.x tracks the smallest x and max.y the largest y, while min holds
                // the opposite extremes.
                var max = new Vector2(float.MaxValue, float.MinValue);
                var min = new Vector2(float.MinValue, float.MaxValue);
                for (int ii = 0; ii < quads.Length; ++ii)
                {
                    for (int jj = 0; jj < quads[ii].Length; ++jj)
                    {
                        // Flips y in place, so the caller's quad arrays are changed.
                        quads[ii][jj].Scale(new Vector2(1, -1));
                        Vector2 point = quads[ii][jj];
                        max.x = Mathf.Min(max.x, point.x);
                        max.y = Mathf.Max(max.y, point.y);
                        min.x = Mathf.Max(min.x, point.x);
                        min.y = Mathf.Min(min.y, point.y);
                    }
                }
                // The height comes out negative, but the centre is still the midpoint: x in 0..10
                // and flipped y in -4..0 give Rect(0, 0, 10, -4) with centre (5, -2).
                r = new Rect(max.x, max.y, min.x - max.x, min.y - max.y);
                center = r.center;
            }
            for (int ii = 0; ii < quads.Length; ++ii)
            {
                for (int jj = 0; jj < quads[ii].Length; ++jj)
                {
                    // Here the flip covers the case where the caller gave a centre, so each point
                    // is flipped exactly once on either path.
                    if (bFlipBelow)
                    {
                        quads[ii][jj].Scale(new Vector2(1, -1));
                    }
                    // Points become relative to the centre, which is stored below as the local
                    // position instead.
                    quads[ii][jj] -= center.Value;
                }
            }

            var mesh = new PhantomQuadArrayMeshRenderable(name, DrawUtils.GetGameRenderer().DefaultScreenSize);
            mesh.Scale = Vector2.one;
            mesh.Center = center.Value;
            mesh.Pivot = new Vector2(0.5f, 0.5f);
            mesh.Color = color;
            mesh.VertexPoints = quads;
            mesh.uvList = uvList;
            mesh.CommonTexture = texture;
            // Runs after all the setters, so the first rebuild, colour, material and pivot steps
            // use the final points, UVs, tint and texture.
            mesh.Initialize();
            return mesh;
        }

    }
}
