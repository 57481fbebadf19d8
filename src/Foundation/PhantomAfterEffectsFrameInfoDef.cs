/*
 * Holds one animation frame's position, scale, rotation and opacity as read-only values. Read
 * builds each frame from six consecutive 32-bit floats, and equality compares all six values
 * exactly.
 */
using System.IO;

namespace RENNOTIA.Foundation
{
    public class PhantomAfterEffectsFrameInfoDef
    {
        private float m_xPos;
        private float m_yPos;
        private float m_xScale;
        private float m_yScale;
        private float m_rotation;
        private float m_opacity;

        protected PhantomAfterEffectsFrameInfoDef(float xPos, float yPos, float xScale, float yScale, float rotation, float opacity)
        {
            this.m_xPos = xPos;
            this.m_yPos = yPos;
            this.m_xScale = xScale;
            this.m_yScale = yScale;
            this.m_rotation = rotation;
            this.m_opacity = opacity;
        }

        public float xPos { get { return m_xPos; } }
        public float yPos { get { return m_yPos; } }
        public float xScale { get { return m_xScale; } }
        public float yScale { get { return m_yScale; } }
        public float rotation { get { return m_rotation; } }
        public float opacity { get { return m_opacity; } }

        /// <summary>
        /// Returns false at zero opacity, for negative values and for NaN, since any comparison
        /// with NaN is false.
        /// </summary>
        public bool ShouldBeAnimating()
        {
            return m_opacity > 0;
        }

        /// <summary>
        /// Reads six floats in the order x, y, x scale, y scale, rotation, opacity, so the stream
        /// must hold them in that order. The reader advances 24 bytes.
        /// </summary>
        public static PhantomAfterEffectsFrameInfoDef Read(BinaryReader reader)
        {
            float xPos = reader.ReadSingle();
            float yPos = reader.ReadSingle();
            float xScale = reader.ReadSingle();
            float yScale = reader.ReadSingle();
            float rotation = reader.ReadSingle();
            float opacity = reader.ReadSingle();

            return new PhantomAfterEffectsFrameInfoDef(xPos, yPos, xScale, yScale, rotation, opacity);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            PhantomAfterEffectsFrameInfoDef frameInfo = obj as PhantomAfterEffectsFrameInfoDef;
            if (frameInfo == null)
            {
                return false;
            }

            // Uses exact float comparison, so values that differ by any rounding are unequal. A
            // NaN field makes a frame unequal even to itself.
            return xPos == frameInfo.m_xPos && yPos == frameInfo.m_yPos && xScale == frameInfo.m_xScale && yScale == frameInfo.m_yScale && rotation == frameInfo.m_rotation && opacity == frameInfo.m_opacity;
        }
    }
}
