// Stand-ins of AWS for Unity namespaces that src/ names only in `using` lines (AWSUnitySDK,
// AWSUnitySDK.KinesisFirehose, GameUtilities.AWS): no type of theirs is called, so each is only declared.
namespace AWSUnitySDK { internal static class NamespaceMarker { } }
namespace AWSUnitySDK.KinesisFirehose { internal static class NamespaceMarker { } }
namespace GameUtilities.AWS { internal static class NamespaceMarker { } }
