/*
 * Turns a particle emitter's render list into one mesh with a quad per particle, drawn through the
 * base mesh pipeline. UpdateMesh rewrites the vertex, UV, colour and index buffers from the
 * emitter on each call, grows them when there are more particles than before, and counts the
 * particles it wrote. Draw and PostDraw do nothing while that count is zero. For each particle it
 * finds a screen rectangle and picks UVs from a tilemap frame if the definition uses one. It then
 * clips against the definition's rectangle unless the emitter uses new-style clipping, applies
 * emitter scale and offset, scales to the emitter resolution and rotates the corners.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class PhantomParticleMeshRenderable : PhantomMeshRenderable
    {
        private Texture2D m_texture;
        /// <summary>
        /// Number of quads written by the last UpdateMesh; Clear resets it so nothing is drawn,
        /// without touching the mesh.
        /// </summary>
        int m_particleCount = 0;

        protected PhantomParticleMeshRenderable(string name, Vector2 screenSize) : base(name, screenSize) { }

        protected override Texture2D Texture { get { return m_texture; } }

        protected override void DoRebatch()
        {
            // Color.clear is passed instead of the tint, so the material does not change with
            // Color; each particle's colour goes into the vertex colours instead.
            Material = PhantomMaterialManager.Instance.GetMaterial(Texture, UnityEngine.Color.clear, Shader, UsesPerVertexColor());
            Rebatch = false;
        }

        protected override void DoRebuild()
        {
            // Geometry comes only from UpdateMesh, so a rebuild just clears the flag.
            Rebuild = false;
        }

        public void SetTexture(Texture2D texture)
        {
            if (m_texture != texture)
            {
                m_texture = texture;
                // Raises Rebatch only for a different texture, so the material is looked up again
                // at the next Draw.
                Rebatch = true;
            }
        }

        public Texture2D GetTexture()
        {
            return Texture;
        }

        public override void Draw(Vector2? pos, RenderTransform rt)
        {
            if (m_particleCount > 0)
            {
                base.Draw(pos, rt);
            }
        }

        public override void PostDraw(Vector2? pos, RenderTransform rt, PhantomRect? newClipRect)
        {
            if (m_particleCount > 0)
            {
                base.PostDraw(pos, rt, newClipRect);
            }
        }

        public void Clear()
        {
            m_particleCount = 0;
        }

        public void UpdateMesh(PhantomParticleEmitter emitter)
        {
            var defn = emitter.definition;
            // With an empty render list the method returns with a count of 0, leaving the old mesh
            // data in place but not drawn.
            m_particleCount = 0;
            if (emitter.m_vParticleRenderList.Count <= 0)
            {
                return;
            }
            // Buffers only grow: with room for 10 particles (40 vertices) and 12 in the list, all
            // four arrays are rebuilt for 12 (48 vertices, 72 indices). With 8, the old arrays are
            // reused and the unused tail is zeroed after the loop. vertexData must already exist,
            // which Initialize ensures.
            if (vertexData.Length < emitter.m_vParticleRenderList.Count * 4)
            {
                Mesh.Clear();
                int particleCount = emitter.m_vParticleRenderList.Count;
                vertexData = new Vector3[particleCount * 4];
                uvData = new Vector2[particleCount * 4];
                colorData = new Color32[particleCount * 4];
                triangleData = new int[particleCount * 6];
            }
            float x, y;
            for (int ii = 0; ii < emitter.m_vParticleRenderList.Count; ++ii)
            {
                ++m_particleCount;
                PhantomUnityParticle part = emitter.m_vParticleRenderList[ii];
                int vertexOffset = ii * 4;

                // The rectangle is centred on position plus offset, e.g. position x 0.5, width 0.1
                // and scale 2 give x 0.4 and w 0.2.
                x = part.width * part.scale;
                y = part.height * part.scale;

                var particleScreen = new PhantomRect();
                particleScreen.x = part.position.x - (x * 0.5f) + part.offset.x;
                particleScreen.y = part.position.y - (y * 0.5f) + part.offset.y;
                particleScreen.w = x; particleScreen.h = y;

                Color32 color = new Color32();
                color.r = (byte)(part.color.r * 255);
                color.g = (byte)(part.color.g * 255);
                color.b = (byte)(part.color.b * 255);
                // Alpha comes from fade rather than the colour's alpha; each channel is truncated
                // after scaling to 255.
                color.a = (byte)(part.fade * 255);
                colorData[vertexOffset] = color;
                colorData[vertexOffset + 1] = color;
                colorData[vertexOffset + 2] = color;
                colorData[vertexOffset + 3] = color;

                // s1 and t2 are the left and right u, and s2 and t1 are the top and bottom v; the
                // defaults cover the whole texture.
                float s1 = 0.0f;
                float s2 = 1.0f;
                float t1 = 0.0f;
                float t2 = 1.0f;
                if (defn.bUsesTilemap)
                {
                    // Frame index to grid cell, e.g. 4 frames per line and frame 6 give row 1, col
                    // 2. With a frame size of 0.25 x 0.25 and borders of 0.01, u1=0.5 and ub=0.05
                    // give s1=0.55 and t2=0.8, while v1=0.25 and vb=0.03 give s2=0.72 and t1=0.47;
                    // the border counts 2*index+1 times.
                    int curRow = part.tilemapCurrentFrame / defn.tilemapFramesPerLine;
                    int curCol = part.tilemapCurrentFrame % defn.tilemapFramesPerLine;
                    float u1 = defn.tilemapFrameSize.w * curCol;
                    float v1 = defn.tilemapFrameSize.h * curRow;
                    float ub = defn.tileMapBorderX * ((curCol * 2) + 1);
                    float vb = defn.tileMapBorderY * ((curRow * 2) + 1);
                    s1 = u1 + ub;
                    s2 = 1.0f - (v1 + vb);
                    t1 = 1.0f - (v1 + defn.tilemapFrameSize.h + vb);
                    t2 = u1 + defn.tilemapFrameSize.w + ub;
                }
                bool ignoreParticle = false;
                // Old-style clipping runs only when the definition asks for it and the emitter
                // does not use new-style clip rects.
                if (defn.bUseClipRect && !emitter.bNewStyleClipRect)
                {
                    //don't do the clipping stuff for rotated particles
                    if (part.rotate != 0.0f)
                    {
                        // A rotated particle is never trimmed: it is kept whole if its position
                        // lies in the clip rect, and hidden otherwise.
                        if (!PhantomUtil.IsPointInRect(part.position, defn.cliprect))
                            ignoreParticle = true;
                    }
                    else
                    {
                        // Each cut is the clipped fraction of the particle's height or width, then
                        // turned into UV units; with a tilemap it is scaled by the frame size so
                        // it stays inside one frame.
                        float v_reductionFactor = 0;
                        float h_reductionFactor = 0;
                        float cutTop = 0;
                        float cutBottom = 0;
                        float cutLeft = 0;
                        float cutRight = 0;
                        float clipYd = 0;
                        float clipYu = 0;
                        float clipXl = 0;
                        float clipXr = 0;

                        //is particle entirely outside?
                        ignoreParticle |= particleScreen.y + particleScreen.h < defn.cliprect.y;
                        ignoreParticle |= particleScreen.y > defn.cliprect.y + defn.cliprect.h;
                        ignoreParticle |= particleScreen.x + particleScreen.w < defn.cliprect.x;
                        ignoreParticle |= particleScreen.x > defn.cliprect.x + defn.cliprect.w;

                        //is particle part clipping off the top?
                        if (!ignoreParticle)
                        {
                            // Example: y 0.1, h 0.2 and a clip top of 0.15 give clipYd 0.05 and a
                            // factor of 0.25, or 0.0625 with a tilemap frame height of 0.25.
                            if (particleScreen.y < defn.cliprect.y)
                            {
                                clipYd = (defn.cliprect.y - particleScreen.y);
                                v_reductionFactor = clipYd / particleScreen.h;
								if (defn.bUsesTilemap)
                                    v_reductionFactor *= defn.tilemapFrameSize.h;
                            }

                            //is particle part clipping off the bottom?
                            if (particleScreen.y + particleScreen.h > defn.cliprect.y + defn.cliprect.h)
                            {
                                clipYu = ((particleScreen.y + particleScreen.h) - (defn.cliprect.y + defn.cliprect.h));
                                h_reductionFactor = clipYu / particleScreen.h;
                                if (defn.bUsesTilemap)
                                    h_reductionFactor *= defn.tilemapFrameSize.h;
                            }

                            //is particle part clipping off the left?
                            if (particleScreen.x < defn.cliprect.x)
                            {
                                clipXl = (defn.cliprect.x - particleScreen.x);
                                cutLeft = clipXl / particleScreen.w;
                                if (defn.bUsesTilemap)
                                    cutLeft *= defn.tilemapFrameSize.w;
                            }

                            //is particle part clipping off the right?
                            if (particleScreen.x + particleScreen.w > defn.cliprect.x + defn.cliprect.w)
                            {
                                clipXr = ((particleScreen.x + particleScreen.w) - (defn.cliprect.x + defn.cliprect.w));
                                cutRight = clipXr / particleScreen.w;
                                if (defn.bUsesTilemap)
                                    cutRight *= defn.tilemapFrameSize.w;
                            }

                            //made it this far? shorten the particle
                            //adjust the particle as needed
                            particleScreen.y += clipYd;
                            // The rectangle shrinks by exactly the clipped amounts, and the
                            // matching UV edges move inward below, so the visible part of the
                            // texture keeps its scale.
                            particleScreen.h -= clipYu + clipYd;
                            particleScreen.x += clipXl;
                            particleScreen.w -= clipXr + clipXl;

                            s1 += cutLeft;
                            t2 -= cutRight;
                            s2 -= v_reductionFactor;
                            t1 += h_reductionFactor;
                        }
                    }
                }
                // UVs are written even for hidden particles; their vertices are collapsed further
                // down.
                uvData[vertexOffset].x = s1;
                uvData[vertexOffset].y = s2;
                uvData[vertexOffset + 1].x = s1;
                uvData[vertexOffset + 1].y = t1;
                uvData[vertexOffset + 2].x = t2;
                uvData[vertexOffset + 2].y = t1;
                uvData[vertexOffset + 3].x = t2;
                uvData[vertexOffset + 3].y = s2;

                if (!ignoreParticle)
                {
                    if (emitter.fullOffset)
                    {
                        // fullOffset scales the position about 0.5 and then adds the emitter
                        // offset, e.g. x 0.6 with scale 2 gives 0.7 before offsetX.
                        particleScreen.x = (particleScreen.x - 0.5f) * emitter.scale.x + 0.5f;
                        particleScreen.y = (particleScreen.y - 0.5f) * emitter.scale.y + 0.5f;
                        particleScreen.w *= emitter.scale.x;
                        particleScreen.h *= emitter.scale.y;
                        particleScreen.x += emitter.offsetX;
                        particleScreen.y += emitter.offsetY;
                    }
                    else
                    {
                        // Otherwise the size is scaled about the rectangle's centre: w 0.1 with
                        // scale 2 becomes 0.2, and x moves left by 0.05.
                        float prev = particleScreen.w;
                        particleScreen.w *= emitter.scale.x;
                        prev = (particleScreen.w - prev) * 0.5f;
                        particleScreen.x -= prev;

                        prev = particleScreen.h;
                        particleScreen.h *= emitter.scale.y;
                        prev = (particleScreen.h - prev) * 0.5f;
                        particleScreen.y -= prev;
                    }
                    // Converts the rectangle into emitter-resolution units before the corners are
                    // written.
                    particleScreen.x *= defn.emitterResolutionWidth;
                    particleScreen.y *= defn.emitterResolutionHeight;
                    particleScreen.w *= defn.emitterResolutionWidth;
                    particleScreen.h *= defn.emitterResolutionHeight;
                    vertexData[vertexOffset].x = particleScreen.x;
                    vertexData[vertexOffset].y = particleScreen.y;
                    vertexData[vertexOffset + 1].x = particleScreen.x;
                    vertexData[vertexOffset + 1].y = particleScreen.y + particleScreen.h;
                    vertexData[vertexOffset + 2].x = particleScreen.x + particleScreen.w;
                    vertexData[vertexOffset + 2].y = particleScreen.y + particleScreen.h;
                    vertexData[vertexOffset + 3].x = particleScreen.x + particleScreen.w;
                    vertexData[vertexOffset + 3].y = particleScreen.y;

                    if(part.rotate != 0)
                    {
                        // Turns each corner about the rectangle's centre by part.rotate degrees;
                        // at 90 degrees a corner offset of (1,0) becomes (0,1).
                        float angle = part.rotate * Mathf.Deg2Rad;
                        float sine = Mathf.Sin(angle);
                        float cos = Mathf.Cos(angle);
                        Vector2 center = new Vector2();
                        center.x = particleScreen.x + particleScreen.w * 0.5f;
                        center.y = particleScreen.y + particleScreen.h * 0.5f;

                        float x2 = vertexData[vertexOffset].x - center.x;
                        float y2 = vertexData[vertexOffset].y - center.y;
                        vertexData[vertexOffset].x = center.x + (x2 * cos - y2 * sine);
                        vertexData[vertexOffset].y = center.y + (x2 * sine + y2 * cos);

                        x2 = vertexData[vertexOffset + 1].x - center.x;
                        y2 = vertexData[vertexOffset + 1].y - center.y;
                        vertexData[vertexOffset + 1].x = center.x + (x2 * cos - y2 * sine);
                        vertexData[vertexOffset + 1].y = center.y + (x2 * sine + y2 * cos);

                        x2 = vertexData[vertexOffset + 2].x - center.x;
                        y2 = vertexData[vertexOffset + 2].y - center.y;
                        vertexData[vertexOffset + 2].x = center.x + (x2 * cos - y2 * sine);
                        vertexData[vertexOffset + 2].y = center.y + (x2 * sine + y2 * cos);

                        x2 = vertexData[vertexOffset + 3].x - center.x;
                        y2 = vertexData[vertexOffset + 3].y - center.y;
                        vertexData[vertexOffset + 3].x = center.x + (x2 * cos - y2 * sine);
                        vertexData[vertexOffset + 3].y = center.y + (x2 * sine + y2 * cos);
                    }

                    // y is negated last, after rotation, so larger rectangle y values end up lower
                    // in the mesh.
                    vertexData[vertexOffset].y *= -1;
                    vertexData[vertexOffset + 1].y *= -1;
                    vertexData[vertexOffset + 2].y *= -1;
                    vertexData[vertexOffset + 3].y *= -1;
                }
                else
                {
                    // A hidden particle still takes its four vertices and six indices, but all
                    // corners sit at the origin, so its triangles have no area.
                    vertexData[vertexOffset] = vertexData[vertexOffset + 1] = vertexData[vertexOffset + 2] = vertexData[vertexOffset + 3] = Vector3.zero;
                }

                int triangleOffset = ii * 6;
                triangleData[triangleOffset] = vertexOffset;
                triangleData[triangleOffset + 1] = vertexOffset + 1;
                triangleData[triangleOffset + 2] = vertexOffset + 2;
                triangleData[triangleOffset + 3] = vertexOffset;
                triangleData[triangleOffset + 4] = vertexOffset + 2;
                triangleData[triangleOffset + 5] = vertexOffset + 3;
            }
            // Vertices past the particles written this call are zeroed, so triangles left in
            // triangleData from an earlier, larger batch collapse to a point.
            for(int len = vertexData.Length, ii = m_particleCount * 4; ii < len; ++ii)
            {
                vertexData[ii] = Vector3.zero;
            }
            // Triangles are assigned last, so every index already refers to a vertex that exists.
            Mesh.vertices = vertexData;
            Mesh.uv = uvData;
            Mesh.colors32 = colorData;
            Mesh.triangles = triangleData;
        }

        public static PhantomParticleMeshRenderable Create(string name, Vector2 screenSize)
        {
            PhantomParticleMeshRenderable mesh = new PhantomParticleMeshRenderable(name, screenSize);
            // Initialize must run before UpdateMesh, because it fills vertexData from the mesh.
            mesh.Initialize();
            return mesh;
        }
    }
}
