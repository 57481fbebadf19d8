/*
 * Stores key objects under the Id of the JsonObjectAttribute on their type. Callers look an entry
 * up by its Type alone, with no separate key. Each Has and Get call reads that attribute again,
 * and the generic forms follow the same lookup.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace RENNOTIA
{
    public class SGKeyObjects : Dictionary<string, SGKeyObject>
    {
        public bool Has(Type type)
        {
            var attribute = type.GetFirstCustomAttribute<JsonObjectAttribute>(false);

            return ContainsKey(attribute.Id);
        }

        public bool Has<T>() where T : SGKeyObject
        {
            return Has(typeof(T));
        }

        public object Get(Type type)
        {
            JsonObjectAttribute attribute = type.GetFirstCustomAttribute<JsonObjectAttribute>(false);
            SGKeyObject result;
            if (TryGetValue(attribute.Id, out result))
            {
                return result;
            }
            return null;
        }

        public T Get<T>() where T : SGKeyObject
        {
            JsonObjectAttribute attribute = typeof(T).GetFirstCustomAttribute<JsonObjectAttribute>(false);
            SGKeyObject result;
            if (TryGetValue(attribute.Id, out result))
            {
                // The cast throws InvalidCastException if the object stored under this Id is of
                // another type; a missing entry returns null instead.
                return (T)result;
            }
            return null;
        }
    }
}
