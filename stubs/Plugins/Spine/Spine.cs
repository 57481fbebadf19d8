// Stand-in of the Spine runtime for Unity (namespaces Spine, Spine.Unity). src/ names Spine.AnimationState and
// Spine.Event only in `using` aliases and calls nothing of them, so they are declared empty.
namespace Spine
{
	public class AnimationState
	{
	}

	public class Event
	{
	}
}

namespace Spine.Unity
{
	internal static class NamespaceMarker
	{
	}
}
