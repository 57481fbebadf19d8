// Stand-ins of the other copies of SimpleJSON that src/ names only in `using` lines (P31RestKit.SimpleJSON,
// ThirdParty.SimpleJSON, AWSSimpleJSON, SimpleJson, SimpleJSON_Extensions) and of LitJson and Boomlagoon.JSON,
// likewise named only in `using` lines: no type of theirs is called, so each namespace is only declared.
// A caller that needs nodes gets them from SimpleJSON (SimpleJSON.cs), whose parsing is Json.NET's.
namespace P31RestKit.SimpleJSON { internal static class NamespaceMarker { } }
namespace ThirdParty.SimpleJSON { internal static class NamespaceMarker { } }
namespace AWSSimpleJSON { internal static class NamespaceMarker { } }
namespace SimpleJson { internal static class NamespaceMarker { } }
namespace SimpleJSON_Extensions { internal static class NamespaceMarker { } }
namespace LitJson { internal static class NamespaceMarker { } }
namespace Boomlagoon.JSON { internal static class NamespaceMarker { } }
