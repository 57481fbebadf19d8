namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The transform the casino applies over a slot's layer: opacity, scale and rotation.
    /// </summary>
    public class CasinoParentTransform
    {
        public float Opacity = 1f;
        public float XScale = 1f;
        public float YScale = 1f;
        public float Rotation;

        /// <summary>
        /// Sets both scales at once; reads the horizontal one.
        /// </summary>
        public float GlobalScale
        {
            get { return XScale; }
            set
            {
                XScale = value;
                YScale = value;
            }
        }
    }
}
