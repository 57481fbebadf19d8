using System;
using System.Collections.Generic;
using System.Reflection;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace RENNOTIA
{
	public class VELRIVEXStringEnumConverter : StringEnumConverter
	{
		public VELRIVEXStringEnumConverter() : base()
		{
		}
		
		/// <summary>
		/// Flag enums are written as comma-separated names, e.g. A=1, B=2 with value 3 writes
		/// "A,B". A value of 0 writes an empty string, because a zero member never matches.
		/// </summary>
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			if (value == null)
			{
				base.WriteJson(writer, value, serializer);
				return;
			}
			
			Enum e = (Enum)value;			
			Type t = e.GetType();			
			FlagsAttribute attributes = Attribute.GetCustomAttribute(t, typeof(FlagsAttribute)) 
				as FlagsAttribute;
			
			// if flags, write them out seperately
			if (attributes != null)
			{				             
				List<string> names = new List<string>();
				// The underlying values must fit in Int32, or Convert throws.
				int bits = Convert.ToInt32(e);				
				foreach(Enum emember in Enum.GetValues(t))
				{			
					// only add on matching bits
					if ((bits & Convert.ToInt32(emember)) != 0)
					{
						// A combined member such as AB=3 is listed as well as its parts when all
						// its bits are set.
						names.Add(GetName(emember));
					}					
				}
				
				// write json value as comma delimited list
	            writer.WriteValue(string.Join(",", names.ToArray()));
			}
			// if not flags, write the name of the value as the value only
			else
			{
				// write json value as just the string name of the value
				writer.WriteValue(GetName(e));
			}                       
		}
		
		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{		
			FlagsAttribute attributes = Attribute.GetCustomAttribute(objectType, typeof(FlagsAttribute)) 
				as FlagsAttribute;			
						
			int value;			
			// The name map is rebuilt on every read.
			Dictionary<string, Enum> names = GetMappedNames(objectType);
			
			// test to see if this is a flags list based on type and value is a string
			if (attributes != null && 
				reader.TokenType == JsonToken.String &&
				!int.TryParse((reader.Value as string), out value))
			{
				// Names must match exactly: "A, B" keeps A but drops " B". Unknown names add no
				// bits.
				int bits = 0;
				// align string list to enums, can't get them directly since they are string names
				string[] sNames = (reader.Value as string).Split(',');
				foreach(string name in sNames)
				{
					if (!string.IsNullOrEmpty(name) && names.ContainsKey(name))
					{
						bits |= Convert.ToInt32((Enum)names[name]);						
					}
				}				
				return Enum.ToObject(objectType, bits);
			}
			else if (!string.IsNullOrEmpty((reader.Value as string)) &&
				names.ContainsKey((reader.Value as string)))
			{
				return names[(reader.Value as string)];
			}					
			// Reached for null, unknown names, numeric strings and integer tokens, which all read
			// as 0.
			return 0;
		}
		
		protected string GetName(Enum e)
		{
			return Enum.GetName(e.GetType(), e);
		}
		
		protected Dictionary<string, Enum> GetMappedNames(Type t)
		{
			Dictionary<string, Enum> names = new Dictionary<string, Enum>();
			foreach (Enum e in Enum.GetValues(t))
			{
				names[Enum.GetName(t, e)] = e;
			}			
			return names;
		}
	}
}
