using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA
{				
	/// <summary>
	/// Serializes/Deserializes Json records to meaningful C# objects.
	/// </summary>
	/// <remarks>
	/// Records are typically unique pieces of data that are serialized to a storage medium independently of
	/// other objects.  The converter will find the matching registered record for the type and then serialize
	/// back into the matching record to avoid creating a brand new duplicate set of data that might fall out
	/// of sync with any matching data.
	/// </remarks>
	public class SGRecordConverter : JsonConverter
	{		
		/// <summary>
		/// Holds one record instance per type. Reads fill that instance instead of replacing it.
		/// </summary>
		public SGRecordConverter()
		{
			Map = new Dictionary<Type, ISGRecord>();
		}
				
		// maps record types to their record instances
		private Dictionary<Type, ISGRecord> Map { get; set; }
				
		public JsonSerializerSettings Settings { get; set; }
		
		public object this[Type type]
		{
			get
			{
				// Throws KeyNotFoundException for unregistered types, so call Has first.
				return Map[type];
			}
		}
		
#region Map interface
		public ISGRecord Add(Type type, ISGRecord record = null)
		{
			// instantiate the type if no record was provided
			if (record == null)
			{
				// if the record doesn't exist, create it
				if (!Map.TryGetValue(type, out record))
				{
					// Passing true allows a non-public parameterless constructor.
					record = Activator.CreateInstance(type, true) as ISGRecord;
					Map.Add(type, record);
				}
			}
			else 
			{				
				// A supplied record for a type that is already registered makes Map.Add throw. A
				// null record returns the existing one instead.
				Map.Add(type, record);
			}
			
			return record;
		}
		
		public T Add<T>(T record = null)
			where T : class, ISGRecord
		{
			return (T)Add(typeof(T), record);			
		}

		public bool Has(Type type)
		{
			return Map.ContainsKey(type);
		}
		
		public bool Has<T>()
			where T : class, ISGRecord
		{
			return Has(typeof(T));
		}
				
		public object Get(Type type)
		{
			return this[type];
		}
		
		public T Get<T>()
			where T : class, ISGRecord
		{
			return (T)Get(typeof(T));
		}
		
		public object Remove(Type type)
		{
			ISGRecord record = null;
			if (Map.TryGetValue(type, out record))
			{
				Map.Remove(type);	
			}	
			return record;
		}
		
		public T Remove<T>()
		{
			return (T)Remove(typeof(T));
		}
		#endregion
			
		public override bool CanConvert(Type objectType)
		{	
			// Types are handled only after being registered through Add.
			return Map.ContainsKey(objectType);
		}
		
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{	
			// use the settings we created
			// unfortunately writer.WriteRaw doesn't come back with arrays 
			// that match the formatting rules of the writer... 
			string valueJson = JsonConvert.SerializeObject(value, writer.Formatting, Settings);
			writer.WriteRawValue(valueJson);
		}
		
		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{			
			// set the existing values into the type and not a new reference 
			ISGRecord record;
			if (Map.TryGetValue(objectType, out record))
			{
				// All fields are populated before OnUpdated fires, so listeners see a consistent
				// record.
				serializer.Populate(reader, record);	
				record.OnUpdated.Invoke();
				return record;
			}
			// Reached only when ReadJson is called directly for an unregistered type, since
			// CanConvert rejects such types.
			throw new SGException("Failed for find record for type \"" + objectType.Name + "\".");
		}
	}						
}
