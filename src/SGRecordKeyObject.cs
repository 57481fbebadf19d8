using Newtonsoft.Json;

using UnityEngine.Events;

namespace RENNOTIA
{
	public abstract class SGRecordKeyObject : SGKeyObject, ISGRecord
	{
		// this is for updating the master list after the view has changed things
		// and it's up to the list to decide what to do with its new states
		[JsonIgnore]
		public UnityEvent OnUpdated { get; private set; }
		
		/// <summary>
		/// OnUpdated is kept out of JSON and made here, so converters can invoke it after a
		/// populate.
		/// </summary>
		public SGRecordKeyObject()
		{
			OnUpdated = new UnityEvent();
		}								
	}	
}
