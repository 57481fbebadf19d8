/*
 * Draws a Unity mesh taken from MeshCache with a 2D transform, a tint and a pivot, and puts off
 * costly mesh work behind four bit flags kept in m_flags. Setters such as Shader, Color and Pivot
 * raise a flag only when the value really changes. Draw first copies a RenderTransform into those
 * setters, then runs DoUpdate if any flag is set; DoUpdate calls the DoRebuild, DoRebatch,
 * DoUpdateMeshColor and DoUpdatePivot hooks in that order, and the base hooks each clear their own
 * flag. Draw then builds a matrix from position, rotation, scale and pivot offset and hands the
 * mesh to the GameRenderer. Subclasses supply Texture and override the hooks, and Initialize must
 * run once before drawing.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public abstract class PhantomMeshRenderable : PhantomRenderable
    {
        /// <summary>
        /// Pivot offset written by DoUpdatePivot; Draw applies it after RenderLocalScale and before
        /// the RenderTransform's rotation and scale, so it turns with the mesh.
        /// </summary>
        private Vector3 m_renderLocalPosition = Vector3.zero;
        private Vector3 m_renderLocalScale = Vector3.one;
        /// <summary>
        /// Opaque white is the neutral tint: while all four channels are 255, Draw leaves out the
        /// property block.
        /// </summary>
        private Color32 m_color = new Color32(255, 255, 255, 255);
        /// <summary>
        /// Holds the _Color value set by the Color setter; Draw passes it to the renderer only for
        /// a tint other than opaque white.
        /// </summary>
        private MaterialPropertyBlock m_propBlock = new MaterialPropertyBlock();
        private Vector2 m_pivot = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// Working copies of the mesh arrays, filled from the mesh by InitilizeMesh; subclasses
        /// rewrite or regrow them and then assign them back to the mesh.
        /// </summary>
        protected Vector3[] vertexData;
        protected Vector2[] uvData;
        protected Color32[] colorData;
        protected int[] triangleData;

        protected Vector3 RenderLocalPosition { get { return m_renderLocalPosition; } set { m_renderLocalPosition = value; } }
        protected Vector3 RenderLocalScale { get { return m_renderLocalScale; } set { m_renderLocalScale = value; } }
        public Material Material { get { return m_material; } set { m_material = value; } }
        public Mesh Mesh
        {
            get { return m_mesh; }
            private set { m_mesh = value; }
        }
        public Shader Shader
        {
            get { return m_shader; }
            set
            {
                if (Shader != value)
                {
                    m_shader = value;
                    Rebatch = true;
                }
            }
        }
        public virtual Color32 Color
        {
            get { return m_color; }
            set
            {
                // Each channel is compared, so assigning the current colour raises nothing. Only
                // an alpha change raises Rebatch, which makes DoRebatch look up a material again
                // with the new Color; an RGB-only change just updates the property block.
                if (value.r != Color.r || value.g != Color.g || value.b != Color.b || value.a != Color.a)
                {
                    Rebatch |= (m_color.a != value.a);
                    m_color = value;
                    m_propBlock.SetColor("_Color", Color);
                }
            }
        }
        public Vector2 Pivot
        {
            get { return m_pivot; }
            set
            {
                // Each component is clamped to 0..1 before the comparison, e.g. (1.5, -0.2)
                // becomes (1, 0); an unchanged result raises no flag.
                var newPivot = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y));
                if (newPivot != Pivot)
                {
                    m_pivot = newPivot;
                    UpdatePivot = true;
                }
            }
        }
        /// <summary>
        /// Width and height of the mesh's bounding box, with z dropped; zero once Destroy has set
        /// the mesh to null.
        /// </summary>
        public virtual Vector2 Bounds { get { return Mesh != null ? Mesh.bounds.size : Vector2.zero; } }

        /// <summary>
        /// One bit per pending job; Draw skips DoUpdate entirely while m_flags is 0.
        /// </summary>
        private static readonly uint FLAG_REBUILD = 1 << 0;
        private static readonly uint FLAG_REBATCH = 1 << 1;
        private static readonly uint FLAG_UPDATE_MESH_COLOR = 1 << 2;
        private static readonly uint FLAG_UPDATE_PIVOT = 1 << 3;

        private Material m_material;
        private Mesh m_mesh;
        private Shader m_shader;
        private uint m_flags;    // Rebuild, Rebatch, etc.

        protected PhantomMeshRenderable(string meshName, Vector2 ScreenSize) : base(ScreenSize)
        {
            // The mesh comes from the shared MeshCache; meshName only labels it.
            Mesh = MeshCache.AllocMesh();
            Mesh.name = meshName;
        }
        ~PhantomMeshRenderable()
        {
            // Releases the mesh only if Destroy has not already freed it and set the field to
            // null.
            if (Mesh != null)
            {
                MeshCache.ReleaseMesh(Mesh);
            }
        }

        /// <summary>
        /// Setting Rebuild also sets UpdatePivot, so the pivot offset is worked out again from the
        /// rebuilt bounds; clearing Rebuild leaves UpdatePivot as it is.
        /// </summary>
        public bool Rebuild { get { return (m_flags & FLAG_REBUILD) != 0; } set { if (value) { m_flags |= (FLAG_REBUILD | FLAG_UPDATE_PIVOT); } else { m_flags &= ~FLAG_REBUILD; } } }
        protected bool Rebatch { get { return (m_flags & FLAG_REBATCH) != 0; } set { if (value) { m_flags |= FLAG_REBATCH; } else { m_flags &= ~FLAG_REBATCH; } } }
        protected bool UpdateMeshColor { get { return (m_flags & FLAG_UPDATE_MESH_COLOR) != 0; } set { if (value) { m_flags |= FLAG_UPDATE_MESH_COLOR; } else { m_flags &= ~FLAG_UPDATE_MESH_COLOR; } } }
        protected bool UpdatePivot { get { return (m_flags & FLAG_UPDATE_PIVOT) != 0; } set { if (value) { m_flags |= FLAG_UPDATE_PIVOT; } else { m_flags &= ~FLAG_UPDATE_PIVOT; } } }

        public override void Draw(Vector2? pos, RenderTransform rt)
        {
            // Runs first because the RenderTransform may change Color, Pivot and Shader, and the
            // flags their setters raise are handled by DoUpdate just below.
            DoUpdateRenderTransform(rt);

            if (m_flags != 0)
            {
                DoUpdate();
            }
            GameRenderer renderer = DrawUtils.GetGameRenderer();
            // z always comes from the renderer's next depth value; pos, when given, replaces the x
            // and y of LocalPosition.
            Vector3 position = LocalPosition;
            position.z = renderer.GetNextZPos();
            if (pos != null)
            {
                position.x = pos.Value.x;
                position.y = pos.Value.y;
            }

            Vector3 scale = LocalScale;
            float angle = 0;
            // With a RenderTransform, LocalScale is ignored. Each axis scale is xScale or yScale
            // times globalScale, negated by its flip flag, e.g. xScale 2, globalScale 0.5 and
            // horizFlip give -1.
            if (rt != null)
            {
                angle = -rt.rotate * Mathf.Deg2Rad;
                scale = new Vector3(rt.xScale * rt.globalScale * (rt.horizFlip ? -1 : 1), rt.yScale * rt.globalScale * (rt.vertFlip ? -1 : 1), 1);
            }

            // The upper-left 2x2 block is rotation times scale, and a vertex v maps to
            // R*S*(RenderLocalScale*v + RenderLocalPosition) + position, with z touched only by
            // RenderLocalScale.z. Example: rotate 90 gives angle -pi/2, so with unit scale xx=0,
            // xy=1, yx=-1, yy=0, and a vertex at (1,0) lands at (0,-1) from position.
            float sin = Mathf.Sin(angle);
            float cos = Mathf.Cos(angle);
            float xx = cos * scale.x;
            float xy = -sin * scale.y;
            float yx = sin * scale.x;
            float yy = cos * scale.y;
            var matrix = new Matrix4x4();
            matrix.m00 = xx * m_renderLocalScale.x;
            matrix.m01 = xy * m_renderLocalScale.y;
            matrix.m02 = 0;
            matrix.m03 = xx * m_renderLocalPosition.x + xy * m_renderLocalPosition.y + position.x;
            matrix.m10 = yx * m_renderLocalScale.x;
            matrix.m11 = yy * m_renderLocalScale.y;
            matrix.m12 = 0;
            matrix.m13 = yx * m_renderLocalPosition.x + yy * m_renderLocalPosition.y + position.y;
            matrix.m20 = 0;
            matrix.m21 = 0;
            matrix.m22 = m_renderLocalScale.z;
            matrix.m23 = m_renderLocalPosition.z + position.z;
            matrix.m30 = 0;
            matrix.m31 = 0;
            matrix.m32 = 0;
            matrix.m33 = 1;

            if ((int)m_color.r == 255 && (int)m_color.g == 255 && (int)m_color.b == 255 && (int)m_color.a == 255)
            {
                renderer.RenderMesh(this, m_mesh, m_material, matrix);
            }
            else
            {
                renderer.RenderMesh(this, m_mesh, m_material, matrix, m_propBlock);
            }
        }

        /// <summary>
        /// Rebuild runs before UpdatePivot, so the pivot offset uses the new bounds.
        /// </summary>
        protected virtual void DoUpdate()
        {
            if (Rebuild)
            {
                DoRebuild();
            }
            if (Rebatch)
            {
                DoRebatch();
            }
            if (UpdateMeshColor)
            {
                DoUpdateMeshColor();
            }
            if (UpdatePivot)
            {
                DoUpdatePivot();
            }
        }

        protected override void Reset()
        {
            base.Reset();
            // Goes through the setters, so a change from the current tint or pivot raises Rebatch
            // or UpdatePivot.
            Color = new Color(1, 1, 1, 1);
            Pivot = new Vector2(0.5f, 0.5f);
        }

        protected override void Initialize()
        {
            // Runs every hook whatever the flags say; InitilizeMesh comes first so the buffers
            // exist before any subclass DoRebuild uses them.
            InitilizeMesh();
            DoRebuild();
            DoUpdateMeshColor();
            DoRebatch();
            DoUpdatePivot();
        }

        protected abstract Texture2D Texture
        {
            get;
        }

        public override void Destroy()
        {
            // After freeing, the field is null, so the finalizer does not release the mesh again
            // and Bounds reports zero.
            if (m_mesh != null)
            {
                MeshCache.FreeMesh(m_mesh);
                m_mesh = null;
            }
        }

        protected virtual void InitilizeMesh()
        {
            // Mesh.vertices and the other array getters return copies of the current mesh data.
            // colorData stays unset when per-vertex colour is off.
            Mesh.MarkDynamic();
            vertexData = Mesh.vertices;
            uvData = Mesh.uv;
            if (UsesPerVertexColor())
            {
                colorData = Mesh.colors32;
            }
            triangleData = Mesh.triangles;
        }
        protected virtual bool NeedToRebuild()
        {
            return false;
        }

        protected virtual void DoRebuild()
        {
            Mesh.RecalculateBounds();
            Rebuild = false;
        }

        protected virtual void DoRebatch()
        {
            // The lookup depends on texture, tint, shader and the per-vertex colour choice, so any
            // change to these needs this step to run again.
            Material = PhantomMaterialManager.Instance.GetMaterial(Texture, Color, Shader, UsesPerVertexColor());
            Rebatch = false;
        }

        protected virtual void DoUpdateMeshColor()
        {
            if (!UsesPerVertexColor())
            {
                UpdateMeshColor = false;
                return;
            }
            // Writes the current tint into every vertex colour and assigns the array back.
            Color32[] colors = Mesh.colors32;
            for (int ii = 0; ii < colors.Length; ++ii)
            {
                colors[ii] = Color;
            }

            Mesh.colors32 = colors;
            UpdateMeshColor = false;
        }

        protected virtual void DoUpdatePivot()
        {
            Vector2 bounds = Bounds;
            // Shifts the mesh by its size times the pivot's distance from the centre: bounds
            // 100x50 with pivot (0, 1) give an offset of (50, 25), and the default (0.5, 0.5)
            // gives zero.
            RenderLocalPosition = new Vector3(bounds.x * (0.5f - Pivot.x), bounds.y * (Pivot.y - 0.5f));
            UpdatePivot = false;
        }

        protected void DoUpdateRenderTransform(RenderTransform rt)
        {
            // With no RenderTransform, colour, pivot and shader keep their current values.
            if (rt == null)
                return;
            
            // Each float channel is scaled to 0..255 and truncated, e.g. 0.5 becomes 127.
            Color = new Color32((byte)(rt.color.r * 255), (byte)(rt.color.g * 255), (byte)(rt.color.b * 255), (byte)(rt.color.a * 255));
            if (rt.usePivot)
            {
                Pivot = new Vector2(rt.pivot.x, rt.pivot.y);
            }
            // Additive mode picks one of two shaders by per-vertex colour; otherwise Shader goes
            // back to null. Either way the Shader setter raises Rebatch only when the value
            // differs.
            if (rt.bAdditive)
            {
                if (UsesPerVertexColor())
                {
                    Shader = PhantomMaterialManager.Instance.TextureAdditiveVertexColorTransparent;
                }
                else
                {
                    Shader = PhantomMaterialManager.Instance.TextureAdditiveColorTransparent;
                }
            }
            else
            {
                Shader = null;
            }
        }

        protected virtual bool UsesPerVertexColor()
        {
            return true;
        }

        public static void DestroyUnusedMeshes()
        {
            // Both static methods act on the shared MeshCache, not on one instance.
            MeshCache.FreeReleasedMeshes();
        }

        public static void DestroyAllMeshes()
        {
            MeshCache.FreeAllMeshes();
        }
    }
}
