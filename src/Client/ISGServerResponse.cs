namespace RENNOTIA.Client
{
	/// <summary>
	/// The server's answer: whether its status is "ok", and the feature and system objects it
	/// carries, which are broadcast one by one after the response itself.
	/// </summary>
	public interface ISGServerResponse
	{
		SGKeyObjects Feature { get; }

		SGKeyObjects System { get; }

		bool IsOk { get; }
	}
}
