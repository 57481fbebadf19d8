namespace RENNOTIA.Foundation
{
    /// <summary>
    /// The mesh renderable of sprites. UsePixelHack is the setting a game turns off while it draws
    /// plain colour quads and then restores from its UsePhantomSpriteMeshRenderablePixelHack.
    /// </summary>
    public class PhantomSpriteMeshRenderable
    {
        public static bool UsePixelHack;
    }
}
