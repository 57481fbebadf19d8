namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Columns of a weight table row as the math documents store them: {unique id, weight}.
	/// </summary>
	public enum WeightIndices
	{
		iID = 0,
		iWeight = 1,
	}
}
