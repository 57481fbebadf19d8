// Stand-in of TextMesh Pro (namespace TMPro). src/ names the namespace only in a `using` line and calls none
// of its types, so it is only declared.
namespace TMPro
{
	internal static class NamespaceMarker
	{
	}
}
