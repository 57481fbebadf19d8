namespace RENNOTIA.Client
{
	using System.Collections.Generic;

	/// <summary>
	/// Asks the asset service, when broadcast, to load (and make instances of) its items.
	/// </summary>
	public interface ISGAssetServiceLoadRequest : ISGAsyncRequest
	{
		bool Asyncronous { get; }

		bool FailOnItemError { get; }

		IEnumerable<ISGAssetServiceLoadRequestItem> Items { get; }
	}
}
