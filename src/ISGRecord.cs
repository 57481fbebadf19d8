using UnityEngine.Events;

namespace RENNOTIA
{
	/// <summary>
	/// Data the server's responses fill in place (through SGRecordConverter); OnUpdated fires after
	/// each fill.
	/// </summary>
	public interface ISGRecord
	{
		UnityEvent OnUpdated { get; }
	}
}
