namespace RENNOTIA.Client
{
	using System;
	using Newtonsoft.Json;

	/// <summary>
	/// Turns objects into JSON and back with the client's settings (its converters).
	/// </summary>
	public interface ISGSerializationService
	{
		JsonSerializerSettings SerializationSettings { get; }

		string Serialize(object obj);

		U Deserialize<U>(string json);

		object Deserialize(string json, Type type);
	}
}
