/*
 * Supplies a sprite's midpoint position as a PhantomPoint.
 */
namespace RENNOTIA.Foundation.Slot.Modules
{
	public interface ISpritePositionProvider
	{
		PhantomPoint GetSpriteMidPosition();
	}
}
