// Stand-in of CielaSpike's Thread Ninja (namespace CielaSpike). src/ names the namespace only in a `using`
// line and calls none of its types, so it is only declared.
namespace CielaSpike
{
	internal static class NamespaceMarker
	{
	}
}
