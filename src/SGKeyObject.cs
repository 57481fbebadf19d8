/*
 * Base class that gives each key object a Key taken from its JsonObjectAttribute Id, and a reset
 * that copies a fresh instance's serialized state onto this one.
 */
using System;

using Newtonsoft.Json;

namespace RENNOTIA
{		
	public abstract class SGKeyObject 
	{				
		public SGKeyObject()
		{
			// Construction fails for any concrete subclass without the attribute, so every key
			// object needs one.
			JsonObjectAttribute jsonAttribute = GetType().GetFirstCustomAttribute<JsonObjectAttribute>(false);	
			if (jsonAttribute == null)
			{
				throw new SGException(GetType().Name + " does not specify a JsonObject name key. All ISGKeyObject types must have a JsonObjectAttribute with a unique Id!");	
			}		
			Key = jsonAttribute.Id;
		}
		
		public string Key { get; private set; }
		
		public virtual void ResetToDefaults()
		{						
			// Activator needs a public parameterless constructor on the concrete type to build the
			// default instance.
			object newObject = Activator.CreateInstance(GetType());
			string newObjectJson = JsonConvert.SerializeObject(newObject);						
			// Replace makes collections and nested objects be replaced by the default instance's
			// ones instead of merged into the existing ones.
			JsonConvert.PopulateObject(newObjectJson, this, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });			
		}								
	}	
}
