using System;

using Newtonsoft.Json;

using UnityEngine.Events;

namespace RENNOTIA
{		
	/// <summary>
	/// Base record that all individual records conform to
	/// </summary>
	public abstract class SGRecord : ISGRecord
	{
		public SGRecord()
		{
			OnUpdated = new UnityEvent();
		}
		
		// for NotifyPropertyChanged to the internal Properties record
		[JsonIgnore]
		public UnityEvent OnUpdated { get; private set; }
		
		/// <summary>
		/// Resets the record back to its default properties in the constructor
		/// </summary>
		public virtual void ResetToDefaults()
		{						
			// Defaults come from the parameterless constructor, which must be public.
			object newObject = Activator.CreateInstance(GetType());
			string newObjectJson = JsonConvert.SerializeObject(newObject);						
			// Only serialized members are reset. JsonIgnore members such as OnUpdated keep their
			// listeners.
			JsonConvert.PopulateObject(newObjectJson, this, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });	
			// Fires once, after every field has been copied.
			OnUpdated.Invoke();
		}		
	}			
}
