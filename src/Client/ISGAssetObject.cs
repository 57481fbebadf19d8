namespace RENNOTIA.Client
{
	/// <summary>
	/// Something made from a manifest asset, which keeps that asset loaded while it counts a
	/// reference to it.
	/// </summary>
	public interface ISGAssetObject
	{
		SGAsset Asset { get; set; }

		void PushReferenceCount();

		void PopReferenceCount();
	}
}
