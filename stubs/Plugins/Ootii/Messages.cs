// Stand-in of ootii's message dispatcher (namespace com.ootii.Messages). src/ names the namespace only in
// `using` lines and calls none of its types, so it is only declared.
namespace com.ootii.Messages
{
	internal static class NamespaceMarker
	{
	}
}
