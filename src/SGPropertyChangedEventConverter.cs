using System;
using System.Reflection;

using Newtonsoft.Json;

namespace RENNOTIA
{
	// need this so Json.Net serializes to 'value' of the type
	// instead of trying to serialize the object itself
	public class SGPropertyChangedEventConverter : JsonConverter
	{                       
		public SGPropertyChangedEventConverter() : base()
		{
		}
		
		public override bool CanConvert(Type objectType)
	    {   
			bool canConvert = objectType.ExtendsGeneric(typeof(SGPropertyChangedEvent<>));
	        return canConvert;
	    }

	    public override bool CanWrite
		{
			get
			{
				return true;
			}
		}
		
		public override bool CanRead
	    {
			get
			{
				return true;
			}    
	    }
	
	    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
	    {
			if (value == null)
		    {
		    	return;
		    }

			// convert to .Value property of the object instead of serializing the object
			PropertyInfo info = value.GetType().GetProperty("Value");
			object propValue = info.GetValue(value, null);
	        // The inner value goes through the same serializer, so converters registered on it
	        // also apply to Value.
	        serializer.Serialize(writer, propValue);
	    }
	
	    public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
	                                    JsonSerializer serializer)
	    {
	        if (existingValue == null)
	        { 
	            // An existing instance is reused, which keeps its OnChanged listeners. Otherwise
	            // the type needs a public parameterless constructor.
	            existingValue = Activator.CreateInstance(objectType);
	        }
			
			PropertyInfo info = objectType.GetProperty("Value");
			// Only a scalar token works here. Json.NET reads integers as long, so 1L is converted
			// to Value's type, e.g. int.
			info.SetValue (existingValue, Convert.ChangeType(reader.Value, info.PropertyType), null);
			return existingValue;
	    }		
	}
}
