namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Sprite frames found by name, as an asset bundle's JSON data holds them.
    /// </summary>
    public abstract class JsonObjectFrameModel
    {
        /// <summary>
        /// True when frames of the given root name, a frame of that whole name, or a plain texture
        /// of that name are known.
        /// </summary>
        public abstract bool ContainsFramesNamed(string sName);
    }
}
