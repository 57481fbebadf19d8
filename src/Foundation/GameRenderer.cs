/*
 * Renders sprites and meshes through one orthographic camera by recording draw calls into a Unity
 * command buffer that runs after opaque geometry. Each frame Update resets the Z counter, the clip
 * rect, the post-draw queue and the command buffer; callers then set a clip rect and call
 * RenderMesh, which turns that clip rect and the current draw region into a viewport plus an
 * offset projection matrix and places the mesh through a cached sub-region matrix. LateUpdate then
 * draws whatever was queued with PostDraw. A static draw-region scale and offset, combined with an
 * aspect correction for screens whose width/height falls below 9/16, are shared by every instance.
 * Static helpers clip a quad against a rectangle and interpolate matching UVs.
 */
using UnityEngine;
using System.Collections.Generic;


//GameRenderer defines level system to use for rendering sprites. 
//You can use this to handle screen resynching and such

namespace RENNOTIA.Foundation
{
    public class GameRenderer : MonoBehaviour
    {
        /// <summary>
        /// How a clip rect is turned into a viewport by CalculateClip: Raw passes the rect through
        /// untouched, FitFullScreen bounds it by the full scaled screen, and Default bounds it by
        /// the target aspect area inside the camera aspect.
        /// </summary>
        public enum ClipRectMode
        {
            Default = 0,
            FitFullScreen = 1,
            Raw = 2
        }

        //==========
        // [SET-IN-INSPECTOR]
        //==========
        //! Aspect ratio we want to draw at. We'll shrink inward if needed to match the aspect.
        [SerializeField]
        private Vector2 m_targetScreenSize = new Vector2(1024, 768);

        //==========
        // [SET-IN-INSPECTOR]
        //==========
        //! Default game resolution
        [SerializeField]
        private Vector2 m_defaultScreenSize = new Vector2(1280, 720);

        //==========
        // [DERIVED]
        //==========
        //! The 0 to 1 clip rect we're drawing in. Actual clipping may not use precisely this clipping rect.
        Rect rect_UnscaledDrawRegion = new Rect(0.0f, 0.0f, 1.0f, 1.0f);

        /// <summary>
        /// The unscaled region after the static draw-region scale and offset are applied; it is
        /// computed only when CurrentDrawRegion is assigned, so later scale or offset changes reach
        /// it only on the next assignment.
        /// </summary>
        Rect rect_ScaledDrawRegion = new Rect(0.0f, 0.0f, 1.0f, 1.0f);

        //==========
        // [DERIVED]
        //==========
        static private int _CameraStartingDrawDepth = -99;

        /// <summary>
        /// Read by CalculateClip for the target aspect; because Update resets the command buffer's
        /// cached rects every frame, a change takes effect at the next frame's first RenderMesh.
        /// </summary>
        public Vector2 TargetScreenSize
		{
			get
			{
				return m_targetScreenSize;
			}
			set
			{
				m_targetScreenSize = value;
			}
		}

		/// <summary>
		/// Used as the reference resolution: CreateDefaultScreen builds the world matrix from it,
		/// and RenderMesh divides it by each renderable's ScreenSize to get the region scale.
		/// </summary>
		public Vector2 DefaultScreenSize
		{
			get
			{
				return m_defaultScreenSize;
			}
			set
			{
				m_defaultScreenSize = value;
			}
		}

        /// <summary>
        /// Static, so it is shared by all renderers; CreateCamera copies it into the camera depth,
        /// so it must be set before Awake runs for the change to apply.
        /// </summary>
        protected static int CameraStartingDrawDepth
        {
            get
            {
                return _CameraStartingDrawDepth;
            }
            set
            {
                _CameraStartingDrawDepth = value;
            }
        }

        //==========
        // [DERIVED]
        //==========
        const float MIN_PORTRAIT_AR_HEIGHT = 16;
        /// <summary>
        /// Together with the line above these describe the narrowest allowed portrait shape, width
        /// 9 to height 16.
        /// </summary>
        const float MIN_PORTRAIT_AR_WIDTH = 9;
        /// <summary>
        /// Evaluates to 0.5625; UpdateAspectRatio shrinks the draw region on screens narrower than
        /// this, and CalculateClip never lets the target aspect drop below it.
        /// </summary>
        const float MIN_ASPECT_RATIO = MIN_PORTRAIT_AR_WIDTH / MIN_PORTRAIT_AR_HEIGHT;

        /// <summary>
        /// Screen width/height seen by the last UpdateAspectRatio; starting at 0 makes the first
        /// call always treat the aspect as changed.
        /// </summary>
        static private float _fCurrentAspect = 0;
        /// <summary>
        /// Portion of _fDrawRegionScale that comes from the aspect correction; it is 1 unless the
        /// screen is narrower than MIN_ASPECT_RATIO, and UpdateAspectRatio divides it out before
        /// applying a new one.
        /// </summary>
        static private float _fAspectScale = 1.0f;
        /// <summary>
        /// Portion of both draw-region offset components that comes from the aspect correction; it
        /// is subtracted and re-added by UpdateAspectRatio so caller-set offsets survive aspect
        /// changes.
        /// </summary>
        static private float _fAspectOffset = 0.0f;

        //==========
        // [DERIVED]
        //==========
        static private float _fDrawRegionScale = 1.0f;
        /// <summary>
        /// Static offset shared by all instances; it holds the caller offset plus _fAspectOffset,
        /// applied equally to x and y.
        /// </summary>
        static private PhantomPoint _point_DrawRegionOffset = default(PhantomPoint);

        /// <summary>
        /// Built in Start from DefaultScreenSize; RenderMesh and GetDrawRegionMatrix dereference
        /// it, so neither may be called before Start has run.
        /// </summary>
        ScreenSettings m_defaultScreenSettings;

        public ScreenSettings DefaultScreenSettings { get { return m_defaultScreenSettings; } private set { m_defaultScreenSettings = value; } }
        
        //----------
        private const float START_Z = 100f;
        /// <summary>
        /// Z handed out by GetNextZPos; reset to START_Z in every Update, so each frame's first
        /// caller gets 100.
        /// </summary>
        private float m_currentZ;
        
        /// <summary>
        /// Step between consecutive Z values; with START_Z at 100 the sequence runs 100, 99.99,
        /// 99.98 and so on.
        /// </summary>
        private float _fCurrentZOffset = 0.01f;

        protected float CurrentZ
        {
            get
            {
                return m_currentZ;
            }
            set
            {
                m_currentZ = value;
            }
        }
        
        //==========
        // [DERIVED]
        //==========
        private Camera m_camera;

        private Camera Camera
        {
            get
            {
                return m_camera;
            }
            set
            {
                m_camera = value;
            }
        }

        /// <summary>
        /// Owns the Unity command buffer plus the last clip, region and viewport rects, which
        /// RenderMesh compares against to skip recomputing the viewport for consecutive meshes.
        /// </summary>
        private CameraCommandBuffer m_commandBuf;

        //==========
        // [DERIVED]
        //==========
        public bool bUseClipRect { get; private set; }

        //==========
        // [DERIVED]
        //==========
        Rect m_clipRect;

        /// <summary>
        /// Stored as 0 to 1 fractions of the current draw region, not of the screen; CalculateClip
        /// performs that conversion.
        /// </summary>
        public Rect ClipRect
        {
            get
            {
                return m_clipRect;
            }
            private set
            {
                m_clipRect = value;
            }
        }

        //==========
        // [HELPER]
        //==========

        public PhantomRect CurrentPhantomClipRect { get { return new PhantomRect(m_clipRect.x, m_clipRect.y, m_clipRect.width, m_clipRect.height); } }


        //==========
        // [HELPER]
        //==========
        //! The unscaled draw region.
        public Rect UnscaledDrawRegion { get { return rect_UnscaledDrawRegion; } set { CurrentDrawRegion = value; } }

        //==========
        // [HELPER]
        //==========
        //! The DRAW rect that our alignment & clipping engine should use.
        //! Essentially the draw region with padding removed.
        public Rect ScaledDrawRegion { get { return CurrentDrawRegion; } set { CurrentDrawRegion = value; } }

        //==========
        // [DERIVED]
        //==========
        protected Rect CurrentDrawRegion
        {
            // Returns the scaled rect; the unscaled input is only available through
            // UnscaledDrawRegion.
            get
            {
                return rect_ScaledDrawRegion;
            }
            // Stores the raw value, then scales and offsets it. For example with scale 0.8 and
            // offset (0.1, 0.1), assigning (0, 0, 1, 1) yields a scaled region of (0.1, 0.1, 0.8,
            // 0.8).
            set
            {
                rect_UnscaledDrawRegion = value;
                rect_ScaledDrawRegion.x = value.x * _fDrawRegionScale + _point_DrawRegionOffset.x;
                rect_ScaledDrawRegion.y = value.y * _fDrawRegionScale + _point_DrawRegionOffset.y;
                rect_ScaledDrawRegion.width = value.width * _fDrawRegionScale;
                rect_ScaledDrawRegion.height = value.height * _fDrawRegionScale;
            }
        }

        /// <summary>
        /// Read only by CalculateClip; changing it goes through SetClipRectMode so the cached
        /// viewport is invalidated.
        /// </summary>
        ClipRectMode _clipRectMode = ClipRectMode.Default;

        public void SetClipRectMode(ClipRectMode mode)
        {
            if (mode != _clipRectMode)
            {
                _clipRectMode = mode;
                // Zeroing the last clip rect makes RenderMesh's change test fire on the next draw,
                // unless the clip rect itself is Rect.zero, in which case the region test must
                // differ.
                m_commandBuf.LastClipRect = Rect.zero;//resetup cmdbuffer on next render
            }
        }

        public ClipRectMode GetClipRectMode()
        {
            return _clipRectMode;
        }

        /// <summary>
        /// Returns the clip rect as a fraction of the screen with origin at the bottom, or null
        /// when it lies entirely outside the visible area.
        /// </summary>
        public Rect? GetCurrentCameraRect()
        {
            return CalculateClip(ClipRect, CurrentDrawRegion);
        }

        //==========
        // [DERIVED]
        // Responsible for caching quad arrays so that they only need be calculated once
        //==========
        private Dictionary<string, PhantomQuadArrayMeshRenderable> m_quadRenderableCache;

        // Quad Array Renderable Cache to improve performance..
        protected Dictionary<string, PhantomQuadArrayMeshRenderable> QuadRenderableCache
        {
            get
            {
                return m_quadRenderableCache;
            }
            set
            {
                m_quadRenderableCache = value;
            }
        }

        //==========
        // [DERIVED]
        // Whether or not to display the debug window
        //==========
        private bool m_showDebug;
        protected bool ShowDebug
        {
            get
            {
                return m_showDebug;
            }
            set
            {
                m_showDebug = value;
            }
        }

        //==========
        // [DERIVED]
        // The debug window rectangle
        //==========
        private Rect m_debugWindow = new Rect(10, 10, 160, 90);
        protected Rect DebugWindow
        {
            get
            {
                return m_debugWindow;
            }
            set
            {
                m_debugWindow = value;
            }
        }

        /// <summary>
        /// Created in Awake and only handed out here; this class does not use it itself.
        /// </summary>
        private EqualityComparerRect m_equalityComparerRect;
        public EqualityComparerRect GetEqualityComparerRect()
        {
            return m_equalityComparerRect;
        }

        /// <summary>
        /// Order matters: the camera must exist before Start attaches the command buffer, and the
        /// draw region is set here with whatever static scale and offset exist at this point.
        /// </summary>
        protected virtual void Awake()
        {
            //Ensure we've released any stale textures in preperation for spawning new ones.
            PhantomMaterialManager.Release();

            CreateCamera();

            m_commandBuf = new CameraCommandBuffer();

            ClipRect = new Rect(0, 0, 1, 1);

            CurrentDrawRegion = new Rect(0, 0, 1, 1);

            // Moves the renderer and its child camera far along x, away from the world origin.
            transform.position = new Vector3(1000f, 0f, 0f);

            QuadRenderableCache = new Dictionary<string, PhantomQuadArrayMeshRenderable>();

            m_equalityComparerRect = new EqualityComparerRect();
        }

        /// <summary>
        /// DefaultScreenSettings must exist before any RenderMesh; removing every command buffer
        /// first makes sure the camera carries only this renderer's buffer, run after opaque
        /// forward geometry.
        /// </summary>
        protected virtual void Start()
        {
            DefaultScreenSettings = CreateDefaultScreen();
            UpdateAspectRatio();
            Camera.RemoveAllCommandBuffers();
            Camera.AddCommandBuffer(UnityEngine.Rendering.CameraEvent.AfterForwardOpaque, m_commandBuf.CmdBuf);
        }



        /// <summary>
        /// Per-frame reset: re-check the screen aspect, restart Z at START_Z, restore a full clip,
        /// drop last frame's post-draw queue and clear recorded commands so they are rebuilt from
        /// scratch.
        /// </summary>
        protected virtual void Update()
        {
            UpdateAspectRatio(); //check if aspect ratio has changed
            CurrentZ = START_Z;
            ClipRect = new Rect(0, 0, 1, 1);
            postDrawList.Clear();
            m_commandBuf.Reset();

            PhantomMeshRenderable.DestroyUnusedMeshes();

        }
        /// <summary>
        /// Unity runs LateUpdate after every Update, so entries queued by PostDraw after this
        /// renderer's Update are drawn here in the same frame.
        /// </summary>
        protected void LateUpdate()
        {
            // Remembers the clip in effect before the queue is drawn so each entry with its own
            // clip can restore it afterwards; entries without a clip draw under whatever clip is
            // current.
            PhantomRect clipRect = DrawUtils.GetGameRenderer().CurrentPhantomClipRect;
            for(int i = 0; i < postDrawList.Count; i++)
            {
                GameRenderer.PostDrawInfo info = postDrawList[i];
                if(info.clipRect != null)
                {
                    DrawUtils.SetClipRect((PhantomRect)info.clipRect);
                }

                info.renderable.Draw(info.pos, info.rt);
                if (info.clipRect != null)
                {
                    DrawUtils.SetClipRect(clipRect);
                }
            }
        }

        /// <summary>
        /// Releases shared materials, every cached quad-array renderable and all meshes tracked by
        /// PhantomMeshRenderable.
        /// </summary>
        public virtual void OnDestroy()
        {
            PhantomMaterialManager.Release();

            foreach (var kvp in QuadRenderableCache)
            {
                kvp.Value.Destroy();
            }

            PhantomMeshRenderable.DestroyAllMeshes();
        }

        /// <summary>
        /// Stores the rect as fractions of the draw region; RenderMesh notices the change because
        /// it differs from the command buffer's last clip rect.
        /// </summary>
        public virtual void SetClipRect(PhantomRect r)
        {
            bUseClipRect = true;
            ClipRect = new Rect(r.x, r.y, r.w, r.h);
        }

        public virtual bool GetUsingClipRect()
        {
            return bUseClipRect;
        }

        public virtual PhantomRect GetClipRect()
        {
            return CurrentPhantomClipRect;
        }

        /// <summary>
        /// Going back to (0, 0, 1, 1) means the full draw region, which CalculateClip still bounds
        /// by the aspect area.
        /// </summary>
        public virtual void UnSetClipRect()
        {
            bUseClipRect = false;
            ClipRect = new Rect(0, 0, 1, 1);
        }

        /// <summary>
        /// Returns the current Z, then steps it toward the camera by _fCurrentZOffset, so later
        /// draws get smaller values: 100, 99.99, 99.98.
        /// </summary>
        public virtual float GetNextZPos()
        {
            float zPos = CurrentZ;
            CurrentZ -= _fCurrentZOffset;

            return zPos;
        }

        /// <summary>
        /// Peeks at the value GetNextZPos would return without consuming it.
        /// </summary>
        public virtual float QueryNextZPos()
        {
            return CurrentZ;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return Camera.WorldToScreenPoint(position);
        }

        /// <summary>
        /// Same region matrix RenderMesh builds, for a given screen size. With a full-width region,
        /// DefaultScreenSize.x of 1280 and screenSize.x of 640, the x scale is 2.
        /// </summary>
        public Matrix4x4 GetDrawRegionMatrix(Vector2 screenSize)
        {
            //Get scale ratio
            var scale = new Vector2(CurrentDrawRegion.width * DefaultScreenSize.x / screenSize.x, CurrentDrawRegion.height * DefaultScreenSize.y / screenSize.y);

            return DefaultScreenSettings.CreateOrGetSubregion(CurrentDrawRegion, scale).LocalToWorldMatrix;
        }

        /// <summary>
        /// One queued LateUpdate draw: the renderable with its optional position, transform and
        /// clip rect.
        /// </summary>
        private class PostDrawInfo
        {
            public PostDrawInfo(IPhantomRenderable newRenderable, Vector2? newPos, RenderTransform newRt, PhantomRect? newClipRect = null)
            {
                renderable = newRenderable;
                pos = newPos;
                rt = newRt;
                clipRect = newClipRect;
            }

            public IPhantomRenderable renderable = null;
            public Vector2? pos = null;
            public RenderTransform rt = null;
            public PhantomRect? clipRect;
        }

        private List<PostDrawInfo> postDrawList = new List<PostDrawInfo>();

        /// <summary>
        /// Entries are kept only until the next Update clears the list.
        /// </summary>
        public virtual void PostDraw(IPhantomRenderable renderable, Vector2? pos, RenderTransform rt, PhantomRect? clipRect)
        {
            postDrawList.Add(new PostDrawInfo(renderable, pos, rt, clipRect));
        }

        /// <summary>
        /// Records one mesh draw into the command buffer, first switching viewport and projection
        /// when the effective clip changed, then placing the mesh through the draw-region
        /// sub-region matrix.
        /// </summary>
        public virtual void RenderMesh(IPhantomRenderable renderable, Mesh mesh, Material material, Matrix4x4 localToWorld, MaterialPropertyBlock propertyBlock = null)
        {
            // Starts from the viewport already recorded, so when neither clip nor region changed
            // no viewport commands are emitted.
            Rect rect_CameraClipRect = m_commandBuf.ViewportRect;

            //See if our clip region has changed
            if (ClipRect != m_commandBuf.LastClipRect || CurrentDrawRegion != m_commandBuf.LastRegionRect)
            {
                // A null result means the clip lies fully outside the visible area; the method
                // returns without recording the last rects, so the next call recomputes.
                Rect? nullable_CalculatedClip = GetCurrentCameraRect();
                if(nullable_CalculatedClip.HasValue == false)
                {
                    return;//no nothing to draw, everything is clipped.
                }
                else
                {
                    rect_CameraClipRect = nullable_CalculatedClip.Value;
                }

                m_commandBuf.LastClipRect = ClipRect;
                m_commandBuf.LastRegionRect = CurrentDrawRegion;
            }

            //Check if we need to reset viewport
            var cmdBuf = m_commandBuf.CmdBuf;
            // Viewport commands are emitted only when the rect actually differs, so consecutive
            // meshes with the same clip share one viewport setup.
            if(rect_CameraClipRect != m_commandBuf.ViewportRect)
            {
                // The matrix built below maps the clip rect's part of normalized device space onto
                // the whole of it. For clip (0.5, 0, 0.5, 1): x scale is 2 and x offset is 2 - 1 -
                // 2 = -1, so the screen centre (NDC 0) becomes -1, the left edge of the right-half
                // viewport, keeping geometry where it was.
                var clipScaleX = 1f / rect_CameraClipRect.width;
                var clipScaleY = 1f / rect_CameraClipRect.height;

                var offsetMatrix = new Matrix4x4
                {
                    m00 = clipScaleX,
                    m01 = 0,
                    m02 = 0,
                    m03 = clipScaleX - 1f - rect_CameraClipRect.x * 2f / rect_CameraClipRect.width,

                    m10 = 0,
                    m11 = clipScaleY,
                    m12 = 0,
                    m13 = clipScaleY - 1f - rect_CameraClipRect.y * 2f / rect_CameraClipRect.height,

                    m20 = 0,
                    m21 = 0,
                    m22 = 1,
                    m23 = 0,

                    m30 = 0,
                    m31 = 0,
                    m32 = 0,
                    m33 = 1
                };

                // Premultiplying the camera projection keeps every mesh at its unclipped screen
                // position while the viewport limits drawing to the clip area.
                var clippedProjMatrix = offsetMatrix * Camera.projectionMatrix;
                // Converts the 0 to 1 clip rect into pixels of the current screen for SetViewport.
                var actualViewPort = new Rect(rect_CameraClipRect.x * Screen.width, rect_CameraClipRect.y * Screen.height, rect_CameraClipRect.width * Screen.width, rect_CameraClipRect.height * Screen.height);

                cmdBuf.SetViewport(actualViewPort);
                cmdBuf.SetViewProjectionMatrices(Camera.worldToCameraMatrix, clippedProjMatrix);                

                // Recorded so later meshes with the same clip skip this block; Reset restores it
                // to the full screen each frame.
                m_commandBuf.ViewportRect = rect_CameraClipRect;
            }

            //Build region matrix
            var regionScale = new Vector2(CurrentDrawRegion.width * DefaultScreenSize.x / renderable.ScreenSize.x, CurrentDrawRegion.height * DefaultScreenSize.y / renderable.ScreenSize.y);
            // Matching region and scale are answered from the sub-region cache without rebuilding
            // the matrix.
            var subRegion = DefaultScreenSettings.CreateOrGetSubregion(CurrentDrawRegion, regionScale);
            var regionMatrix = subRegion.LocalToWorldMatrix * localToWorld;

            //Draw mesh
            cmdBuf.DrawMesh(mesh, regionMatrix, material, 0, -1, propertyBlock);
        }
        
        /// <summary>
        /// Returns the renderable cached under id, calling create only on a miss; on a hit info is
        /// ignored, so an id must always describe the same content.
        /// </summary>
        public virtual PhantomQuadArrayMeshRenderable GetOrCreateQuadArray(object info, string id, CreateQuadArrayDelegate create)
        {
            PhantomQuadArrayMeshRenderable renderable = null;
            // if it is not stored in the cache, make the renderable
            if(!QuadRenderableCache.TryGetValue(id, out renderable))
            {

                Texture2D tex;
                Vector2[][] qs;
                Rect[] uvs;
                Color32 col;
                Vector2 ss;
                // Starts null and is passed by ref, so the delegate may leave it unset or supply a
                // value.
                Vector2? ct = null;
                create(info, out tex, out qs, out uvs, out col, out ss, ref ct);
                renderable = PhantomQuadArrayMeshRenderable.CreateQuadArrayMeshRenderable(id, tex, qs, uvs, col, ss, ct);
                
                //add to cache
                QuadRenderableCache.Add(id, renderable);
            }

            return renderable;
        }
        
        /// <summary>
        /// Variant whose delegate gives per-quad UV corners instead of UV rects; a result is built
        /// and cached only when texture, quads and UVs are all non-null.
        /// </summary>
        public virtual PhantomQuadArrayMeshRenderable GetOrCreateQuadArray(object info, string id, CreateQuadArrayAltDelegate create)
        {
            PhantomQuadArrayMeshRenderable renderable = null;
            // if it is not stored in the cache, make the renderable
            if(!QuadRenderableCache.TryGetValue(id, out renderable))
            {

                Texture2D tex;
                Vector2[][] qs;
                Vector2[][] uvs;
                Color32 col;
                Vector2 ss;
                Vector2? ct = null;
                create(info, out tex, out qs, out uvs, out col, out ss, ref ct);

				//make renderable if it is available
				if(tex != null && qs != null && uvs != null)
				{
					renderable = PhantomQuadArrayMeshRenderable.CreateQuadArrayMeshRenderable(id, tex, qs, uvs, col, ss, ct);
					//add to cache
					QuadRenderableCache.Add(id, renderable);
				}
            }

            // Null when the delegate gave incomplete data; nothing is cached then, so the next
            // call runs create again.
            return renderable;
        }

        
        /// <summary>
        /// Shared material for the texture, obtained from PhantomMaterialManager with a white tint.
        /// </summary>
        public Material GetModifiedSharedMaterial(Texture2D texture)
        {
            return PhantomMaterialManager.Instance.GetMaterial(texture, Color.white, null, true);
        }

        public Material GetAdditiveSharedMaterial(Texture2D texture)
        {
            return PhantomMaterialManager.Instance.GetMaterial(texture, Color.white, null, true);
        }

        public void RemoveSharedMaterial(Texture2D obj)
        {

        }
        
        /// <summary>
        /// Fills everything a quad-array renderable needs: texture, quad corners, per-quad UV
        /// rects, tint, authoring screen size and an optional centre.
        /// </summary>
        public delegate void CreateQuadArrayDelegate(object info, out Texture2D texture, out Vector2[][] quads, out Rect[] uvRects, out Color32 color, out Vector2 screenSize, ref Vector2? center);
        public delegate void CreateQuadArrayAltDelegate(object info, out Texture2D texture, out Vector2[][] quads, out Vector2[][] uvs, out Color32 color, out Vector2 screenSize, ref Vector2? center);

        public void SetGameRenderOffset(float offsetX, float offsetY)
        {
        }

        public void StartRender()
        {
        }

        public void BeginScreenShake(float fShakeDuration, float fShakePct, float fWaitTime)
        {
        }
        
        public void DrawQuad(PhantomColor color, PhantomRect r)
        {
        }

        public void DrawQuad(PhantomColor color, PhantomPoint topLeft, PhantomPoint topRight, PhantomPoint bottomRight, PhantomPoint bottomLeft)
        {

        }


        /// <summary>
        /// Clips one quad against clipRect one edge at a time (left, top, right, bottom), each pass
        /// walking the polygon's edges from the previous point to the current one, and appends the
        /// resulting vertices and UVs to newVerts and newUVs without clearing them first.
        /// </summary>
        public static void ClipQuad(
            PhantomPoint topLeft, PhantomPoint topRight, PhantomPoint bottomRight, PhantomPoint bottomLeft,
            PhantomPoint topLeftUV, PhantomPoint topRightUV, PhantomPoint bottomRightUV, PhantomPoint bottomLeftUV,
            PhantomRect clipRect,
            ref PhantomArrayList<PhantomPoint> newVerts,
            ref PhantomArrayList<PhantomPoint> newUVs
        )
        {
            // Each pass sets target: 1 both points inside, keep the current point; 2 leaving, keep
            // only the crossing; 3 both outside, keep nothing; 4 entering, keep the crossing then
            // the current point.
            int i;
            int target = 0;
            PhantomPoint Point1;
            PhantomPoint Point2;

            PhantomPoint Point1UV;
            PhantomPoint Point2UV;

            PhantomPoint NewPoint;
            PhantomPoint NewPointUV;

            PhantomArrayList<PhantomPoint> Points = new PhantomArrayList<PhantomPoint>();
            PhantomArrayList<PhantomPoint> TempPoints = new PhantomArrayList<PhantomPoint>();
            PhantomArrayList<PhantomPoint> UVs = new PhantomArrayList<PhantomPoint>();
            PhantomArrayList<PhantomPoint> TempUVs = new PhantomArrayList<PhantomPoint>();

            Points.PushBack(topLeft);
            Points.PushBack(topRight);
            Points.PushBack(bottomRight);
            Points.PushBack(bottomLeft);

            UVs.PushBack(topLeftUV);
            UVs.PushBack(topRightUV);
            UVs.PushBack(bottomRightUV);
            UVs.PushBack(bottomLeftUV);

            // Left edge pass; a point with x equal to clipRect.x counts as outside.
            for (i = 0; i < Points.Size(); i++)
            {
                if (i == 0)
                {
                    // At index 0 the previous point wraps to the last one so the polygon stays
                    // closed.
                    Point1 = (Points.Last());
                    Point1UV = (UVs.Last());
                }
                else
                {
                    Point1 = (Points[i - 1]);
                    Point1UV = (UVs[i - 1]);
                }

                Point2 = (Points[i]);
                Point2UV = (UVs[i]);

                if (Point1.x <= clipRect.x)
                {
                    if (Point2.x <= clipRect.x)
                        target = 3;
                    else
                        target = 4;
                }
                else
                {
                    if (Point2.x <= clipRect.x)
                        target = 2;
                    else
                        target = 1;
                }

                switch (target)
                {
                    case 1:
                        TempPoints.PushBack(Point2);
                        TempUVs.PushBack(Point2UV);
                        break;
                    case 2:
                        // Crossing point on the infinite vertical line x = clipRect.x, with its UV
                        // interpolated along the edge.
                        NewPoint = GetLineIntersection(Point1.x, Point1.y, Point2.x, Point2.y, clipRect.x, clipRect.y, clipRect.x, clipRect.y + clipRect.h, false);
                        TempPoints.PushBack(NewPoint);
                        NewPointUV = ComputeNewClippedUV(Point1, Point2, Point1UV, Point2UV, NewPoint);
                        TempUVs.PushBack(NewPointUV);
                        break;
                    case 3:
                        break;
                    case 4:
                        NewPoint = GetLineIntersection(Point1.x, Point1.y, Point2.x, Point2.y, clipRect.x, clipRect.y, clipRect.x, clipRect.y + clipRect.h, false);
                        TempPoints.PushBack(NewPoint);
                        NewPointUV = ComputeNewClippedUV(Point1, Point2, Point1UV, Point2UV, NewPoint);
                        TempUVs.PushBack(NewPointUV);

                        TempPoints.PushBack(Point2);
                        TempUVs.PushBack(Point2UV);
                        break;
                    default:
                        break;
                }

            }

            // The survivors of this pass become the input polygon of the next one.
            Points.Clear();
            UVs.Clear();
            for (i = 0; i < TempPoints.Size(); i++)
            {
                Points.PushBack(TempPoints[i]);
                UVs.PushBack(TempUVs[i]);
            }
            TempPoints.Clear();
            TempUVs.Clear();
            // Top edge pass; points with y at or above clipRect.y going downward are treated the
            // same way, y equal to clipRect.y counts as outside.
            for (i = 0; i < Points.Size(); i++)
            {
                if (i == 0)
                {
                    Point1 = (Points.Last());
                    Point1UV = (UVs.Last());
                }
                else
                {
                    Point1 = (Points[i - 1]);
                    Point1UV = (UVs[i - 1]);
                }

                Point2 = (Points[i]);
                Point2UV = (UVs[i]);

                if (Point1.y <= clipRect.y)
                {
                    if (Point2.y <= clipRect.y)
                        target = 3;
                    else
                        target = 4;
                }
                else
                {
                    if (Point2.y <= clipRect.y)
                        target = 2;
                    else
                        target = 1;
                }

                switch (target)
                {
                    case 1:
                        TempPoints.PushBack(Point2);
                        TempUVs.PushBack(Point2UV);
                        break;
                    case 2:
                        NewPoint = GetLineIntersection(Point1.x, Point1.y, Point2.x, Point2.y, clipRect.x, clipRect.y, clipRect.x + clipRect.w, clipRect.y, false);
                        TempPoints.PushBack(NewPoint);
                        NewPointUV = ComputeNewClippedUV(Point1, Point2, Point1UV, Point2UV, NewPoint);
                        TempUVs.PushBack(NewPointUV);
                        break;
                    case 3:
                        break;
                    case 4:
                        NewPoint = GetLineIntersection(Point1.x, Point1.y, Point2.x, Point2.y, clipRect.x, clipRect.y, clipRect.x + clipRect.w, clipRect.y, false);
                        TempPoints.PushBack(NewPoint);
                        NewPointUV = ComputeNewClippedUV(Point1, Point2, Point1UV, Point2UV, NewPoint);
                        TempUVs.PushBack(NewPointUV);

                        TempPoints.PushBack(Point2);
                        TempUVs.PushBack(Point2UV);
                        break;
                    default:
                        break;
                }

            }

            Points.Clear();
            UVs.Clear();
            for (i = 0; i < TempPoints.Size(); i++)
            {
                Points.PushBack(TempPoints[i]);
                UVs.PushBack(TempUVs[i]);
            }
            TempPoints.Clear();
            TempUVs.Clear();
            // Right edge pass; x at or beyond clipRect.x + clipRect.w counts as outside.
            for (i = 0; i < Points.Size(); i++)
            {
                if (i == 0)
                {
                    Point1 = (Points.Last());
                    Point1UV = (UVs.Last());
                }
                else
                {
                    Point1 = (Points[i - 1]);
                    Point1UV = (UVs[i - 1]);
                }

                Point2 = (Points[i]);
                Point2UV = (UVs[i]);

                if (Point1.x >= clipRect.x + clipRect.w)
                {
                    if (Point2.x >= clipRect.x + clipRect.w)
                        target = 3;
                    else
                        target = 4;
                }
                else
                {
                    if (Point2.x >= clipRect.x + clipRect.w)
                        target = 2;
                    else
                        target = 1;
                }

                switch (target)
                {
                    case 1:
                        TempPoints.PushBack(Point2);
                        TempUVs.PushBack(Point2UV);
                        break;
                    case 2:
                        NewPoint = GetLineIntersection(Point1.x, Point1.y, Point2.x, Point2.y, clipRect.x + clipRect.w, clipRect.y, clipRect.x + clipRect.w, clipRect.y + clipRect.h, false);
                        TempPoints.PushBack(NewPoint);
                        NewPointUV = ComputeNewClippedUV(Point1, Point2, Point1UV, Point2UV, NewPoint);
                        TempUVs.PushBack(NewPointUV);
                        break;
                    case 3:
                        break;
                    case 4:
                        NewPoint = GetLineIntersection(Point1.x, Point1.y, Point2.x, Point2.y, clipRect.x + clipRect.w, clipRect.y, clipRect.x + clipRect.w, clipRect.y + clipRect.h, false);
                        TempPoints.PushBack(NewPoint);
                        NewPointUV = ComputeNewClippedUV(Point1, Point2, Point1UV, Point2UV, NewPoint);
                        TempUVs.PushBack(NewPointUV);

                        TempPoints.PushBack(Point2);
                        TempUVs.PushBack(Point2UV);
                        break;
                    default:
                        break;
                }

            }

            Points.Clear();
            UVs.Clear();
            for (i = 0; i < TempPoints.Size(); i++)
            {
                Points.PushBack(TempPoints[i]);
                UVs.PushBack(TempUVs[i]);
            }
            TempPoints.Clear();
            TempUVs.Clear();
            // Bottom edge pass; y at or beyond clipRect.y + clipRect.h counts as outside.
            for (i = 0; i < Points.Size(); i++)
            {
                if (i == 0)
                {
                    Point1 = (Points.Last());
                    Point1UV = (UVs.Last());
                }
                else
                {
                    Point1 = (Points[i - 1]);
                    Point1UV = (UVs[i - 1]);
                }

                Point2 = (Points[i]);
                Point2UV = (UVs[i]);

                if (Point1.y >= clipRect.y + clipRect.h)
                {
                    if (Point2.y >= clipRect.y + clipRect.h)
                        target = 3;
                    else
                        target = 4;
                }
                else
                {
                    if (Point2.y >= clipRect.y + clipRect.h)
                        target = 2;
                    else
                        target = 1;
                }

                switch (target)
                {
                    case 1:
                        TempPoints.PushBack(Point2);
                        TempUVs.PushBack(Point2UV);
                        break;
                    case 2:
                        NewPoint = GetLineIntersection(Point1.x, Point1.y, Point2.x, Point2.y, clipRect.x, clipRect.y + clipRect.h, clipRect.x + clipRect.w, clipRect.y + clipRect.h, false);
                        TempPoints.PushBack(NewPoint);
                        NewPointUV = ComputeNewClippedUV(Point1, Point2, Point1UV, Point2UV, NewPoint);
                        TempUVs.PushBack(NewPointUV);
                        break;
                    case 3:
                        break;
                    case 4:
                        NewPoint = GetLineIntersection(Point1.x, Point1.y, Point2.x, Point2.y, clipRect.x, clipRect.y + clipRect.h, clipRect.x + clipRect.w, clipRect.y + clipRect.h, false);
                        TempPoints.PushBack(NewPoint);
                        NewPointUV = ComputeNewClippedUV(Point1, Point2, Point1UV, Point2UV, NewPoint);
                        TempUVs.PushBack(NewPointUV);

                        TempPoints.PushBack(Point2);
                        TempUVs.PushBack(Point2UV);
                        break;
                    default:
                        break;
                }
            }

            // A quad fully outside the rect leaves TempPoints empty, so nothing is appended; a
            // partly clipped quad can yield from three to eight points.
            for (i = 0; i < TempPoints.Size(); i++)
            {
                newVerts.Add(TempPoints[i]);
                newUVs.Add(TempUVs[i]);
            }
        }

        /// <summary>
        /// Stores the caller scale times the current aspect scale; the forced UpdateAspectRatio
        /// then divides that aspect part out and reapplies it, so fScale stays the base value.
        /// Without a renderer the stored value keeps the current aspect factor.
        /// </summary>
        public static void SetDrawRegionScale(float fScale)
        {
            _fDrawRegionScale = fScale * _fAspectScale;
            GameRenderer renderer = DrawUtils.GetGameRenderer();
            if (renderer != null)
            {
                renderer.UpdateAspectRatio(true);
            }
        }

        /// <summary>
        /// Stores the offset plus the current aspect offset so the forced UpdateAspectRatio, which
        /// subtracts the old aspect offset first, ends with fXOffset and fYOffset plus the new
        /// aspect offset.
        /// </summary>
        public static void SetDrawRegionOffset(float fXOffset, float fYOffset)
        {
            _point_DrawRegionOffset.Init(fXOffset + _fAspectOffset, fYOffset + _fAspectOffset);
            GameRenderer renderer = DrawUtils.GetGameRenderer();
            if (renderer != null)
            {
                renderer.UpdateAspectRatio(true);
            }
        }

        //------------------------------
        //Projects one line onto another, returning the new clipped position
        //----------
        public static PhantomPoint GetLineIntersection(PhantomPoint p1, PhantomPoint p2, PhantomPoint p3, PhantomPoint p4)
        {
            return GetLineIntersection(p1.x, p1.y, p2.x, p2.y, p3.x, p3.y, p4.x, p4.y, false);
        }
        public static PhantomPoint GetLineIntersection(PhantomPoint p1, PhantomPoint p2, PhantomPoint p3, PhantomPoint p4, bool constrainToSegment)
        {
            return GetLineIntersection(p1.x, p1.y, p2.x, p2.y, p3.x, p3.y, p4.x, p4.y, constrainToSegment);
        }

        public static PhantomPoint GetLineIntersection(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
        {
            return GetLineIntersection(x1, y1, x2, y2, x3, y3, x4, y4, false);
        }

        public static PhantomPoint GetLineIntersection(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4, bool constrainToSegment)
        {
            // Cross product of the two direction vectors; zero means the lines are parallel or
            // coincident.
            float den = (y4 - y3) * (x2 - x1) - (x4 - x3) * (y2 - y1);
            if (den == 0) // this case is where the lines are parallel; we shouldn't clip in this case
            {
                // (-1, -1) is the marker for no usable intersection; callers must check for it
                // themselves.
                return new PhantomPoint(-1.0f, -1.0f); //impossible point
            }

            // Fraction along the first line, p1 to p2. For p1 (0, 0), p2 (4, 2) and the line x = 1
            // from (1, 0) to (1, 5): den = 20, mu0 = 5 / 20 = 0.25, giving (1, 0.5).
            float mu0 = ((x4 - x3) * (y1 - y3) - (y4 - y3) * (x1 - x3)) / den;

            // this means the intersection is OUTSIDE the clip range
            if (constrainToSegment && (mu0 < 0.0f || mu0 > 1.0f))
            {
                return new PhantomPoint(-1.0f, -1.0f); //impossible point
            }

            if (constrainToSegment)
            {
                // Fraction along the second line, checked only when the intersection must lie on
                // both segments.
                float mu1 = ((x2 - x1) * (y1 - y3) - (y2 - y1) * (x1 - x3)) / den;

                // this means the intersection is OUTSIDE the quad range
                if (mu1 < 0.0f || mu1 > 1.0f)
                {
                    return new PhantomPoint(-1.0f, -1.0f); //impossible point
                }
            }

            return new PhantomPoint(x1 + mu0 * (x2 - x1), y1 + mu0 * (y2 - y1));
        }

        /// <summary>
        /// Interpolates UVs by the straight-line distance of newPoint from p1 over the length of p1
        /// to p2. For p1 (0, 0), p2 (4, 0), newPoint (1, 0) and UVs (0, 0) to (1, 1), perc is 0.25
        /// and the UV is (0.25, 0.25). ClipQuad calls it only for edges that cross a clip line, so
        /// the points differ.
        /// </summary>
        public static PhantomPoint ComputeNewClippedUV(PhantomPoint p1, PhantomPoint p2, PhantomPoint uv1, PhantomPoint uv2, PhantomPoint newPoint)
        {
            PhantomPoint returnVal = new PhantomPoint();
            float dp1_p2 = Mathf.Sqrt((p2.x - p1.x) * (p2.x - p1.x) + (p2.y - p1.y) * (p2.y - p1.y));
            float newp1nP = Mathf.Sqrt((newPoint.x - p1.x) * (newPoint.x - p1.x) + (newPoint.y - p1.y) * (newPoint.y - p1.y));
            float perc = newp1nP / dp1_p2;

            returnVal.x = uv1.x + perc * (uv2.x - uv1.x);
            returnVal.y = uv1.y + perc * (uv2.y - uv1.y);

            return returnVal;
        }

        protected virtual void CreateCamera()
        {
            // A child camera, created in code with the renderer's transform as parent.
            GameObject cameraObj = new GameObject("GameRendererCamera ", new System.Type[]
            {
                typeof(Camera)
            });
			Camera = cameraObj.GetComponent<Camera>(); 
			Camera.transform.parent = transform; //Note: Always create its components with it set as its parent.
			Camera.transform.localPosition = Vector3.zero;
            
            // Clears depth only, so anything drawn before shows through behind this renderer's
            // output.
            Camera.clearFlags = CameraClearFlags.Depth;
            Camera.backgroundColor = Color.black;
            // A culling mask of 0 renders no scene objects; everything it shows comes from the
            // command buffer.
            Camera.cullingMask = 0;
            Camera.nearClipPlane = 0.2f;
            // With the far plane at 101 and Z values starting at START_Z 100, the first draws of a
            // frame sit just inside the view.
            Camera.farClipPlane = 101f;
            Camera.orthographic = true;
            // Half-height 50 gives a view 100 units tall, matching CreateDefaultScreen, which
            // scales DefaultScreenSize.y pixels to START_Z units.
            Camera.orthographicSize = 50f;
			Camera.rect = new UnityEngine.Rect(0, 0, 1, 1);
			// Mirrors this component's own enabled state at creation time.
			Camera.enabled = enabled;
            Camera.allowMSAA = QualitySettings.antiAliasing > 0;
            Camera.allowHDR = false;


            Camera.depth = CameraStartingDrawDepth;

        }

        protected virtual ScreenSettings CreateDefaultScreen()
        {
            // generate a matrix to convert from clip space to world space
            // mathematically, we do the matrix computation forward to generate what we want

            // get a measure of the change per pixel
            var pixelScaleValue = START_Z / DefaultScreenSize.y;

            // get our pointer for the parenting of the camera
            Transform parentTransform = GameObject.Find("ParentObject").transform;

            // get the matrix 
            var startingMat = Matrix4x4.TRS(
                                        new Vector3(
                                                    -pixelScaleValue * (DefaultScreenSize.x / 2f),
                                                    pixelScaleValue * (DefaultScreenSize.y / 2f),
                                                    0.0f),
                                        Quaternion.identity,
                                        new Vector3(
                                                    pixelScaleValue,
                                                    pixelScaleValue,
                                                    1.0f));
            // A GameObject named ParentObject must exist when Start runs. Its transform is
            // composed with a matrix that scales pixels by START_Z / DefaultScreenSize.y, about
            // 0.139 for 720, and moves the origin to the top-left corner of a frame centred on the
            // parent.
            var composite_matrix = parentTransform.localToWorldMatrix * startingMat;

            return new ScreenSettings(composite_matrix, DefaultScreenSize);
        }

        //==========
        // [HELPER]
        //==========
        protected virtual void OnDebugWindow(int id)
        {
            // Shows whole frames per second from the smoothed frame time; 0.0167 s gives 59.
            GUILayout.BeginVertical();
            GUILayout.Label("FPS: " + Mathf.FloorToInt(1.0f / Time.smoothDeltaTime));
            GUILayout.EndVertical();
            GUI.DragWindow();
        }

        /// <summary>
        /// Converts a clip rect given as draw-region fractions into a screen-fraction viewport rect
        /// with origin at the bottom, bounded by the visible area; returns null when the clip and
        /// that area do not overlap.
        /// </summary>
        protected virtual Rect? CalculateClip(Rect rect_Clip, Rect rect_DrawRegion)
        {
            if (_clipRectMode == ClipRectMode.Raw)
                return rect_Clip;
            
            // Target aspect from TargetScreenSize, never narrower than 9/16; camera aspect from
            // the reference resolution.
            float fTargetAspect = Mathf.Max(MIN_ASPECT_RATIO, TargetScreenSize.x / TargetScreenSize.y);
            float fCameraAspect = DefaultScreenSize.x / DefaultScreenSize.y;


            Rect rect_ClipScaling = new Rect(0, 0, 1, 1);

            if(_clipRectMode == ClipRectMode.FitFullScreen)
            { 
                // draw "full screen" here, unscaled by our "fake screen" scalar
                rect_ClipScaling.Set(
                                _point_DrawRegionOffset.x,
                                _point_DrawRegionOffset.y,
                                _fDrawRegionScale,
                                _fDrawRegionScale);

                // In this mode the visible area follows the camera aspect, so the scaling rect
                // starts from the raw scale and offset and is fitted only to the real screen.
                fTargetAspect = Mathf.Max(MIN_ASPECT_RATIO, fCameraAspect);

                // compensate for current phone aspect ratio
                AdjustClipForAspect(fTargetAspect, _fCurrentAspect, ref rect_ClipScaling);
            }
            else
            {
                // Default mode fits the target aspect inside the camera aspect, applies draw scale
                // and offset, then maps camera aspect to the real screen aspect; only horizontal
                // values change in each fit.
                AdjustClipForAspect(fTargetAspect, fCameraAspect, ref rect_ClipScaling);

                //scale by our "fake screen" scalar
                rect_ClipScaling.Set(
                                rect_ClipScaling.x * _fDrawRegionScale + _point_DrawRegionOffset.x,
                                rect_ClipScaling.y * _fDrawRegionScale + _point_DrawRegionOffset.y,
                                rect_ClipScaling.width * _fDrawRegionScale,
                                rect_ClipScaling.height * _fDrawRegionScale);

                // restore the Camera AR
                AdjustClipForAspect(fCameraAspect, _fCurrentAspect, ref rect_ClipScaling);
            }

            //Clamp Clip Rect
            if (rect_ClipScaling.x < 0)
                rect_ClipScaling.width += rect_ClipScaling.x;
            // A negative origin first shrinks the size by the overhang, then origin and size are
            // held inside 0 to 1. For x = -0.1 and width 1.2, width becomes 1.1, x becomes 0 and
            // width is then capped to 1.
            if (rect_ClipScaling.y < 0)
                rect_ClipScaling.height += rect_ClipScaling.y;
            rect_ClipScaling.x = Mathf.Max(Mathf.Min(rect_ClipScaling.x, 1f), 0f);
            rect_ClipScaling.y = Mathf.Max(Mathf.Min(rect_ClipScaling.y, 1f), 0f);
            rect_ClipScaling.width = Mathf.Min(Mathf.Max(rect_ClipScaling.width, 0f), 1f - rect_ClipScaling.x);
            rect_ClipScaling.height = Mathf.Min(Mathf.Max(rect_ClipScaling.height, 0f), 1f - rect_ClipScaling.y);

            //==========
            // Convert Clip Rect into local draw region coordinates
            //==========
            rect_Clip.position = new Vector2(
                                        rect_Clip.x * rect_DrawRegion.width + rect_DrawRegion.x,
                                        rect_Clip.y * rect_DrawRegion.height + rect_DrawRegion.y);
            // Scales the clip from draw-region fractions into screen fractions using the scaled
            // region, before the same aspect fits are applied to it.
            rect_Clip.size = new Vector2(
                                        rect_Clip.width * rect_DrawRegion.width,
                                        rect_Clip.height * rect_DrawRegion.height);

            // tranform one last time...
            AdjustClipForAspect(fCameraAspect, fTargetAspect, ref rect_Clip);

            // The clip rect goes through the same camera to target to screen aspect chain, so it
            // is in the same space as the visible area.
            AdjustClipForAspect(fTargetAspect, _fCurrentAspect, ref rect_Clip);

            //Convert to Raw Clip Rect
            if (rect_ClipScaling.Overlaps(rect_Clip) == false)
            {
                // Nothing of the clip is visible; RenderMesh skips the mesh on this result.
                return null;
            }

            // The following steps intersect the clip with the visible area, trimming each side
            // that sticks out.
            if (rect_Clip.x < rect_ClipScaling.x)
            {
                rect_Clip.width -= (rect_ClipScaling.x - rect_Clip.x);
                rect_Clip.x = rect_ClipScaling.x;
            }
            if (rect_Clip.y < rect_ClipScaling.y)
            {
                rect_Clip.height -= (rect_ClipScaling.y - rect_Clip.y);
                rect_Clip.y = rect_ClipScaling.y;
            }

            if ((rect_Clip.width + rect_Clip.x) > (rect_ClipScaling.width + rect_ClipScaling.x))
                rect_Clip.width = (rect_ClipScaling.width + rect_ClipScaling.x) - rect_Clip.x;

            if ((rect_Clip.height + rect_Clip.y) > (rect_ClipScaling.height + rect_ClipScaling.y))
                rect_Clip.height = (rect_ClipScaling.height + rect_ClipScaling.y) - rect_Clip.y;

            // Flips y so a rect measured from the top is measured from the bottom, as Unity
            // viewport rects are.
            rect_Clip.y = 1.0f - rect_Clip.height - rect_Clip.y;

            return rect_Clip;
        }

        /// <summary>
        /// Rescales only horizontal values about the centre 0.5 by dividend / divisor. With ratio
        /// 0.75, (0, 0, 1, 1) becomes x 0.125 and width 0.75; equal aspects leave the rect
        /// untouched.
        /// </summary>
        protected void AdjustClipForAspect(float fAspectDividend, float fAspectDivisor, ref Rect rect_Clip)
        {
            if (fAspectDividend != fAspectDivisor)
            {
                float fAspectRatio = fAspectDividend / fAspectDivisor;

                rect_Clip.width *= fAspectRatio;

                rect_Clip.x *= fAspectRatio;
                rect_Clip.x += (1.0f - fAspectRatio) * 0.5f;
            }
        }

        /// <summary>
        /// Runs when the screen aspect changed or when forced; it first strips the old aspect scale
        /// and offset from the static draw-region values, then applies new ones, so caller-set
        /// scale and offset survive orientation changes.
        /// </summary>
        protected void UpdateAspectRatio(bool bForceUpdate = false)
        {
            //handle aspect ratio changes - probably caused by an orientation flip
            float newAspect = (float)Screen.width / (float)Screen.height;
            if (newAspect != _fCurrentAspect || bForceUpdate)
            {
                _fCurrentAspect = newAspect;
                _fDrawRegionScale /= _fAspectScale;
                _point_DrawRegionOffset.Init(_point_DrawRegionOffset.x - _fAspectOffset, _point_DrawRegionOffset.y - _fAspectOffset);
                if (newAspect < MIN_ASPECT_RATIO)
                {
                    // Screen.width and Screen.height are ints, but the float constants make this
                    // float maths, equal to newAspect / MIN_ASPECT_RATIO. For 720 by 1600: 11520 /
                    // 14400 = 0.8, and the offset is 0.1 times the base scale, centring the shrunk
                    // region.
                    _fAspectScale = (Screen.width * MIN_PORTRAIT_AR_HEIGHT) / (Screen.height * MIN_PORTRAIT_AR_WIDTH);
                    _fAspectOffset = ((1.0f - _fAspectScale) * 0.5f) * _fDrawRegionScale;
                }
                else
                {
                    _fAspectScale = 1.0f;
                    _fAspectOffset = 0.0f;
                }
                // Reapplies the aspect factor and offset to the base values restored above;
                // CurrentDrawRegion picks them up only when it is next assigned.
                _fDrawRegionScale *= _fAspectScale;
                _point_DrawRegionOffset.Init(_point_DrawRegionOffset.x + _fAspectOffset, _point_DrawRegionOffset.y + _fAspectOffset);
            }

        }

		/// <summary>
		/// Holds the matrix from reference pixels to world space plus the reference size, and
		/// caches one sub-region matrix per draw-region rect and scale.
		/// </summary>
		public class ScreenSettings
		{
			/// <summary>
			/// Starting value and multiplier for the multiply-then-xor combination of the six float
			/// hash codes in CreateOrGetSubregion.
			/// </summary>
			private const int FNV_BASE = unchecked((int)2166136261);
			private const int FNV_MULT = 16777619;

			public ScreenSettings(Matrix4x4 localToWorld, Vector2 size)
			{
				m_localToWorldMatrix = localToWorld;
				m_size = size;
				m_subRegions = new Dictionary<int, SubRegion>();
			}

			private Matrix4x4 m_localToWorldMatrix;
			private Vector2 m_size;
			public Matrix4x4 LocalToWorldMatrix { get { return m_localToWorldMatrix; } private set { m_localToWorldMatrix = value; } }
			public Vector2 Size { get { return m_size; } private set { m_size = value; } }

			public class SubRegion
			{
				public SubRegion(Matrix4x4 localToWorld, Rect region, Vector2 scale)
				{
					m_localToWorldMatrix = localToWorld;
					m_region = region;
					m_scale = scale;
				}
				private Matrix4x4 m_localToWorldMatrix;
				private Rect m_region;
				private Vector2 m_scale;
				public Matrix4x4 LocalToWorldMatrix { get { return m_localToWorldMatrix; } private set { m_localToWorldMatrix = value; } }
                public Rect Region { get { return m_region; } private set { m_region = value; } }
				public Vector2 Scale { get { return m_scale; } private set { m_scale = value; } }
			}

			private Dictionary<int, SubRegion> m_subRegions;
			private Rect m_previousRect;
			private Vector2 m_previousScale;
			private SubRegion m_previousSubregion;
			/// <summary>
			/// Returns the sub-region for region and scale: the last result when both match the
			/// previous call exactly, otherwise the entry stored under their combined hash, built
			/// on a miss.
			/// </summary>
			internal SubRegion CreateOrGetSubregion(Rect region, Vector2 scale)
			{
				if (m_previousScale.x == scale.x && m_previousScale.y == scale.y && m_previousRect.x == region.x && m_previousRect.y == region.y && m_previousRect.width == region.width && m_previousRect.height == region.height)
				{
					return m_previousSubregion;
				}
				m_previousRect = region;
				m_previousScale = scale;


				//Combine hash codes
				var hashCode = FNV_BASE;
				hashCode = (hashCode * FNV_MULT) ^ region.x.GetHashCode();
				hashCode = (hashCode * FNV_MULT) ^ region.y.GetHashCode();
				hashCode = (hashCode * FNV_MULT) ^ region.width.GetHashCode();
				hashCode = (hashCode * FNV_MULT) ^ region.height.GetHashCode();
                hashCode = ( hashCode * FNV_MULT) ^ scale.x.GetHashCode();
				hashCode = (hashCode * FNV_MULT) ^ scale.y.GetHashCode();
                
				//Check for matching region
				SubRegion subRegion = null;
				// The dictionary is keyed only by the combined hash, so the hash stands in for the
				// region and scale it came from.
				if (!m_subRegions.TryGetValue(hashCode, out subRegion))
				{
					//Build subregion
					var offsetMat = Matrix4x4.TRS(
												new Vector3(
															region.x * Size.x,
															-region.y * Size.y,
															0.0f),
												Quaternion.identity,
												new Vector3(
															scale.x,
															scale.y,
															1.0f));
					// Moves the origin by region.x of the reference width and down by region.y of
					// its height, then scales. For Size (1280, 720) and region origin (0.25, 0.5)
					// the move is (320, -360).
					var subRegionMatirx = LocalToWorldMatrix * offsetMat;

					//Add to cache
					subRegion = new SubRegion(subRegionMatirx, region, scale);
					m_subRegions.Add(hashCode, subRegion);
				}

				m_previousSubregion = subRegion;
				return subRegion;
			}
        }

		/// <summary>
		/// Pairs the Unity command buffer with the state RenderMesh compares against: last clip,
		/// last region and the viewport already set in the buffer.
		/// </summary>
		public class CameraCommandBuffer
		{
			public CameraCommandBuffer()
			{
				m_cmdBuf = new UnityEngine.Rendering.CommandBuffer();
				Reset();
			}
            public Rect LastClipRect { get; set; }
            public Rect LastRegionRect { get; set; }
            public Rect ViewportRect { get; set; }

			UnityEngine.Rendering.CommandBuffer m_cmdBuf;
			public UnityEngine.Rendering.CommandBuffer CmdBuf { get { return m_cmdBuf; } private set { } }

			/// <summary>
			/// Clears recorded commands and marks the viewport as full screen; zeroing the last
			/// rects makes the next RenderMesh recompute the clip.
			/// </summary>
			public void Reset()
			{
				m_cmdBuf.Clear();
                ViewportRect = new Rect(0, 0, 1, 1);
                LastClipRect = Rect.zero;
                LastRegionRect = Rect.zero;
			}
		}
    }
}
