using System.Collections.Generic;

namespace RENNOTIA.Client.F88
{
	/// <summary>
	/// A popup request's extra data: values by key (for instance "origin").
	/// </summary>
	public class ExtraData : Dictionary<string, object>
	{
	}
}
