/*
 * Supplies sprite text by reading a long value and formatting it through HydraUtil's pennies
 * formatter as a money string.
 */
namespace RENNOTIA.Foundation.Slot.Modules
{
    public class DollarValueTextProvider : ISpriteTextProvider
    {
        ILongProvider longProvider_ValueProvider = null;
        IBetPerLineProvider betPerLineProvider_BetPerLine = null;
        public DollarValueTextProvider( ILongProvider longProvider_Provider, IBetPerLineProvider betPerLineProvider_Provider )
        {
            longProvider_ValueProvider = longProvider_Provider;
            betPerLineProvider_BetPerLine = betPerLineProvider_Provider;
        }

        public string GetTextForSprite( )
        {
            string sString = string.Empty;
            long lValue = longProvider_ValueProvider.GetLongValue( );
            long lBetPerLine = betPerLineProvider_BetPerLine.GetBetPerLine( );
            // Both providers are read on every call; the third flag is set only when bet per line
            // is at least 100, so 100 turns it on and 99 leaves it off.
            sString = HydraUtil.GetFormattedNumberStringFromPennies( lValue, true, ( lBetPerLine >= 100 ), false, 1, true );

            return sString;
        }
    }
}
