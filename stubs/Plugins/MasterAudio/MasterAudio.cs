// Stand-in of Dark Tonic's Master Audio (namespaces DarkTonic, DarkTonic.MasterAudio). src/ names them only in
// `using` lines and calls none of their types, so they are only declared.
namespace DarkTonic
{
	internal static class NamespaceMarker
	{
	}
}

namespace DarkTonic.MasterAudio
{
	internal static class NamespaceMarker
	{
	}
}
