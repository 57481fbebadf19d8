/*
 * Serializes an SGKeyObjects collection as one JSON object whose property names are key object
 * Ids. CreateMap, run by the constructor, scans the non-abstract SGKeyObject subclasses and builds
 * Id-to-type and type-to-Id maps, rejecting a missing, empty or repeated Id. WriteJson writes
 * SGConvertibleKeyObject entries as their bare Value and all others as nested JSON through
 * Settings. ReadJson reverses this by looking up each property's type in Map, and reuses a record
 * registered with the SGUtils RecordsConverter when there is one.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace RENNOTIA 
{			
	// SGKeyObjects should be serialzed separately from SGSingletons!
	public class SGKeyObjectsConverter : JsonConverter
	{
		public SGKeyObjectsConverter() : base()
		{
			CreateMap();
		}
		
		// key -> object type
		protected Dictionary<string, Type> Map { get; set; }
		
		// object type -> key
		protected Dictionary<Type, string> ReverseMap { get; set; }
						
		public JsonSerializerSettings Settings { get; set; }
		
		protected void CreateMap()
		{
			Map = new Dictionary<string, Type>();
			ReverseMap = new Dictionary<Type, string>();
											
			foreach (Type t in typeof(SGKeyObject).EnumerateAssinableClasses())
			{
				// not instantiable, so this object has no key and isn't a valid object
				if (t.IsAbstract)
				{
					continue;	
				}
				
				JsonObjectAttribute jsonAttribute = t.GetFirstCustomAttribute<JsonObjectAttribute>(false);
				if (jsonAttribute == null)
				{
					throw new SGException(t.Name + " does not specify a JsonObject Attribute with a name. All SGKeyObject types must have a JsonObjectAttribute with a unique Id!");
				}
				
				string name = jsonAttribute.Id;
				if (!string.IsNullOrEmpty(name))
				{
					if (!Map.ContainsKey(name))
					{
						Map.Add(name, t);
						ReverseMap.Add(t, name);
					}
					else
					{
						// Id collisions are fatal, so a new key object type needs an Id no other
						// type uses.
						throw new SGException(
							"Two or more SGKeyObject found with the same Id \"" + name + "\"!  Types \"" +
								t.Name + "\", \"" + Map[name].Name + "\"."
						);
					}
				}
				else
				{
					throw new SGException(
						"Type \"" + t.Name + "\" must have a non-null non-empty Id that is unique between all SGKeyObject."
					);				
				}
			}
		}
		
		public override bool CanConvert(Type objectType)
		{	
			return typeof(SGKeyObjects).IsAssignableFrom(objectType);			
		}
		
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			SGKeyObjects keyObjects = (value as SGKeyObjects);
						
			writer.WriteStartObject();
			foreach (KeyValuePair<string, SGKeyObject> kv in keyObjects)
			{
				writer.WritePropertyName(kv.Key);
				// Convertible objects are written as their Value read by reflection, so a wrapper
				// around 5 becomes "key": 5 instead of a nested object.
				if (kv.Value.GetType().ExtendsGeneric(typeof(SGConvertibleKeyObject<>)))
				{
					Type t = kv.Value.GetType();					
					PropertyInfo valueInfo = t.GetProperty("Value");
					writer.WriteValue(valueInfo.GetValue(kv.Value, null));					
				}
				else
				{				
					// Other objects go through a separate JsonConvert call with Settings and are
					// inserted as raw JSON, so the outer serializer's converters and formatting
					// don't apply to them.
					writer.WriteRawValue(JsonConvert.SerializeObject(kv.Value, Formatting.None, Settings));
				}
			}
			writer.WriteEndObject();			
		}
		
		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{			
			JObject jRoot = JObject.Load(reader);
			SGKeyObjects objects = new SGKeyObjects();
			
			foreach (KeyValuePair<string, JToken> kv in jRoot)
			{
				string value = kv.Value.ToString();
				
				// get type from map
				Type kvObjectType = typeof(object);
				if (!Map.TryGetValue(kv.Key, out kvObjectType))
				{
					Debug.LogWarning("Unable to map object key \"" + kv.Key + "\" to an object type.  Please ensure there is an object type with a JsonObject attribute with 'id' = \"" + kv.Key + ".");
				}
				
				if (kvObjectType.ExtendsGeneric(typeof(SGConvertibleKeyObject<>)))
				{
					PropertyInfo valueInfo = kvObjectType.GetProperty("Value");
					SGKeyObject obj = null;
					// see if the object has already been loaded/deserialized somewhere else before we populate/deserialize it from JSON
					if (SGSingleton<SGUtils>.Instance.RecordsConverter.Has(kvObjectType))
					{
						obj = SGSingleton<SGUtils>.Instance.RecordsConverter[kvObjectType] as SGKeyObject;
						valueInfo.SetValue(obj, Convert.ChangeType(value, valueInfo.PropertyType), null);
					}
					
					if (obj == null)
					{
						// Otherwise a new instance is built through the constructor taking T, with
						// the text converted to the Value type, for example "3" to int 3.
						object[] kvObjectArgs = new object[]{ Convert.ChangeType(value, valueInfo.PropertyType) };					
						obj = Activator.CreateInstance(kvObjectType, kvObjectArgs) as SGKeyObject;
					}
						
					objects.Add(kv.Key, obj);
				}
				else
				{
					// Non-convertible entries are deserialized from their JSON text with Settings
					// into new instances.
					objects.Add(kv.Key, JsonConvert.DeserializeObject(value, kvObjectType, Settings) as SGKeyObject);
				}
			}								
			return objects;
		}
	}
}
