using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Asset bundle objected optimized to work with 
	/// build target monsters that support the asset serialization process.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGSlotAssetBundle : SGBaseAssetBundle
	{
		/// <summary>
		/// Opts into JSON serialization so that only members marked for it are written.
		/// </summary>
		public SGSlotAssetBundle() : base(){}
	}
}
