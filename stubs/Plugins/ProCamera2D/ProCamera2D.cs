// Stand-in of ProCamera2D (namespace Com.LuisPedroFonseca.ProCamera2D). src/ names the namespace only in
// `using` lines and calls none of its types, so it is only declared.
namespace Com.LuisPedroFonseca.ProCamera2D
{
	internal static class NamespaceMarker
	{
	}
}
