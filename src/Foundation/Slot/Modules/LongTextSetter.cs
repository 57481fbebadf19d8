/*
 * Supplies sprite text as the plain ToString form of a long value, read fresh from its provider on
 * every call, with no money formatting.
 */
namespace RENNOTIA.Foundation.Slot.Modules
{
    public class LongTextSetter : ISpriteTextProvider
    {
        ILongProvider longProvider_ValueProvider = null;
        public LongTextSetter(ILongProvider longProvider_Provider )
        {
            longProvider_ValueProvider = longProvider_Provider;
        }

        public string GetTextForSprite( )
        {
            return longProvider_ValueProvider.GetLongValue( ).ToString( );
        }
    }
}
