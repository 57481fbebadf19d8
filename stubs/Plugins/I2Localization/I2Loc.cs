// Stand-in of I2 Localization (namespace I2.Loc). src/ names the namespace only in a `using` line and calls
// none of its types, so it is only declared.
namespace I2.Loc
{
	internal static class NamespaceMarker
	{
	}
}
