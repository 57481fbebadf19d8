// Stand-in of Prime31's REST kit (namespaces P31RestKit, P31RestKit.REST.AmazonAWS; P31RestKit.SimpleJSON is
// declared in ../SimpleJSON/Namespaces.cs). src/ names them only in `using` lines and calls none of their
// types, so they are only declared.
namespace P31RestKit
{
	internal static class NamespaceMarker
	{
	}
}

namespace P31RestKit.REST.AmazonAWS
{
	internal static class NamespaceMarker
	{
	}
}
