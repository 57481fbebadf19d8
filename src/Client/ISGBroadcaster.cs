namespace RENNOTIA.Client
{
	using UnityEngine.Events;

	/// <summary>
	/// The client's message bus: receivers are registered per message type and called in order of
	/// priority (lower number first) when a message of that type, or of a type derived from it, is
	/// broadcast.
	/// </summary>
	public interface ISGBroadcaster
	{
		void Add<T>(UnityAction<T> receiver, uint innerPriority = uint.MaxValue);

		void Remove<T>(UnityAction<T> receiver);

		void RemoveAll<T>();

		void RemoveAll();

		/// <summary>
		/// Returns false when a receiver cancelled the message.
		/// </summary>
		bool Broadcast(object args);

		/// <summary>
		/// Stops the message that is being broadcast from reaching the receivers after the current one.
		/// </summary>
		void Cancel(object args);
	}

	/// <summary>
	/// Named priorities for ISGBroadcaster.Add.
	/// </summary>
	public enum EventPriority : uint
	{
		Default = uint.MaxValue
	}
}
