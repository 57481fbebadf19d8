/*
 * Plays a movie from a MobileMovieTexture on one quad sized to the movie's pixel dimensions, drawn
 * through the base mesh pipeline with the movie's own material. Create runs Initialize, which
 * creates the movie texture and raises Rebuild. DoRebuild builds the quad only once the movie
 * reports a nonzero width and height, and Open raises Rebuild again for a new file. Draw(pos)
 * draws only while the movie reports it is loaded, passing the stored RenderTransform.
 */
using UnityEngine;
using MMT;

namespace RENNOTIA.Foundation
{
    public class PhantomMovieTextureMeshRenderable : PhantomMeshRenderable
    {
        MobileMovieTexture m_movieTexture;
        private RenderTransform m_rt;

        protected PhantomMovieTextureMeshRenderable(string meshName, Vector2 screenSize) : base(meshName, screenSize) { }

        protected override Texture2D Texture { get { return null; } }

        public RenderTransform rt { 
            get { return m_rt; }
            set { m_rt = value; }
        }

        protected override void Initialize()
        {
            Shader MyShader = Shader.Find("Color Space/YCbCrtoRGB");
            // The movie material is built on this shader and handed to the movie texture;
            // DoRebatch later takes it back as the mesh material.
            Material MyMaterial = new Material(MyShader);
            m_movieTexture = new MobileMovieTexture();
            m_movieTexture.MovieMaterial = MyMaterial;
            rt = new RenderTransform();

            // Set before base.Initialize so the guard in DoRebuild lets the first build attempt
            // through.
            Rebuild = true;
            base.Initialize();
        }

        protected override void DoRebuild()
        {
            if (Rebuild)
            {
                // Returning here leaves Rebuild set, so m_flags stays nonzero and each later Draw
                // tries the build again until the movie size is known.
                if (m_movieTexture.Width == 0 || m_movieTexture.Height == 0)
                    return;

                Mesh.Clear();
                Vector3[] vertices = new Vector3[4];
                Vector2[] uvs = new Vector2[4];
                int[] triangles = new int[6];

                float width = (float)m_movieTexture.Width;
                float height = (float)m_movieTexture.Height;

                // A quad centred on the origin in pixels, e.g. a 640x360 movie spans -320..320 by
                // -180..180; triangles (0,1,2) and (0,2,3) cover it.
                vertices[0] = new Vector2(-width / 2, -height / 2);
                vertices[1] = new Vector2(-width / 2, height / 2);
                vertices[2] = new Vector2(width / 2, height / 2);
                vertices[3] = new Vector2(width / 2, -height / 2);
                uvs[0] = new Vector2(0, 0);
                uvs[1] = new Vector2(0, 1);
                uvs[2] = new Vector2(1, 1);
                uvs[3] = new Vector2(1, 0);
                triangles[0] = 0;
                triangles[1] = 1;
                triangles[2] = 2;
                triangles[3] = 0;
                triangles[4] = 2;
                triangles[5] = 3;

                Mesh.vertices = vertices;
                Mesh.uv = uvs;
                Mesh.triangles = triangles;
                Rebuild = false;
            }
        }

        protected override void DoRebatch()
        {
            // The material comes from the movie texture, so the null Texture is not used by this
            // override.
            Material = m_movieTexture.MovieMaterial;
            Rebatch = false;
        }

        protected override bool UsesPerVertexColor()
        {
            // With no vertex colours, DoUpdateMeshColor only clears its flag, and the tint reaches
            // the mesh through the property block in Draw.
            return false;
        }

        public void Open(string filename, bool absolutePath = true)
        {
            // Raises Rebuild so the quad is remade for the new movie's size.
            Rebuild = true;
            m_movieTexture.Path = filename;
            m_movieTexture.AbsolutePath = absolutePath;
        }

        public void Unload()
        {
            m_movieTexture.Stop();
            m_movieTexture.OnDestroy();
        }

        public void Draw(Vector2? pos)
        {
            bool result = false;

            result = m_movieTexture.IsLoaded;
            if (result)
            {
                Draw(pos, rt);
            }
        }


        public void Update()
        {
            if (m_movieTexture != null)
              m_movieTexture.Update();
		}

        public bool ShouldPauseOnLastFrame
        {
            get
            {
                return (m_movieTexture.ShouldPauseOnLastFrame);
            }

            set
            {
                m_movieTexture.ShouldPauseOnLastFrame = value;
            }
        }

        public void SetLoopCount(int count)
        {
            if (m_movieTexture != null)
                m_movieTexture.LoopCount = count;
        }

        public bool IsPlaying()
        {
            if (m_movieTexture != null)
                return m_movieTexture.IsPlaying;

            return (false);
        }

        public void Play()
        {
            if (m_movieTexture != null)
                m_movieTexture.Play();
        }

        public void Pause()
        {
            // Flips the movie texture's Pause state on each call.
            m_movieTexture.Pause = !m_movieTexture.Pause;
        }


        public void Stop()
        {
            if (m_movieTexture != null)
                m_movieTexture.Stop();
        }


        public static PhantomMovieTextureMeshRenderable Create(string name, Vector2 screenSize)
        {
            PhantomMovieTextureMeshRenderable mesh = new PhantomMovieTextureMeshRenderable(name, screenSize);
            // Initialize must follow construction, because it creates the movie texture that the
            // other members use.
            mesh.Initialize();
            return mesh;
        }
    }
}
