// Stand-in of Vexe's runtime extensions (namespace Vexe.Runtime.Extensions). src/ names the namespace only in a
// `using` line and calls none of its types, so it is only declared.
namespace Vexe.Runtime.Extensions
{
	internal static class NamespaceMarker
	{
	}
}
