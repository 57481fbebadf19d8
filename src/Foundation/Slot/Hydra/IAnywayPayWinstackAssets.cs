/*
 * Extends the winstack asset getters with ways rectangles and one ways text sprite.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface IAnywayPayWinstackAssets : IWinstackAssets
    {
        PhantomRect[] GetWaysRects();
        PhantomSprite GetWaysTextSprite();
    }
}
