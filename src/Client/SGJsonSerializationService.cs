using System;

using Newtonsoft.Json;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Service that uses JSON .NET library to serialize and deserialize objects
    /// </summary>
    public class SGJsonSerializationService : ISGSerializationService
    {
        /// <summary>
        /// Newtonsoft JSON Serializer is initialized on the first request then saved into the instance
        /// </summary>
        private JsonSerializerSettings m_serializationSettings;

        /// <summary>
        /// Gets serialization settings to use
        /// </summary>
        /// <remarks>If caller wants to set custom settings, they will have to replace instance of SerializationSettings
        ///  with customized instance of JsonSerializerSettings</remarks>
        public JsonSerializerSettings SerializationSettings
        {
            // Loaded lazily from the shared SGUtils defaults on first access, then kept in this
            // instance.
            get
            {
                if (m_serializationSettings == null)
                {
                    m_serializationSettings = SGSingleton<SGUtils>.Instance.DefaultSerializationSettings;
                }
                return m_serializationSettings;
            }
            protected set
            {
                m_serializationSettings = value;
            }
        }

        /// <summary>
        /// Serializes target object into JSON format
        /// </summary>
        /// <param name="obj">Target object</param>
        /// <returns>Serialized JSON string</returns>
        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj, Formatting.None, SerializationSettings);
        }

        /// <summary>
        /// Deserializes JSON string into provided object
        /// </summary>
        /// <param name="instance">Target object to fill with data</param>
        /// <param name="json">JSON string to deserialize from</param>
        public void Popuplate(object instance, string json)
        {
            // Only JSON parse and mapping errors are caught and logged; any other exception
            // reaches the caller.
            try
            {
                JsonConvert.PopulateObject(json, instance, SerializationSettings);
            }
            catch (JsonSerializationException)
            {
                SGLogger.LogError("Cannot parse json: " + json);
            }
            catch (JsonReaderException)
            {
                SGLogger.LogError("Cannot parse json: " + json);
            }
        }

        /// <summary>
        /// Parses JSON string into the object of provided type
        /// </summary>
        /// <typeparam name="U">Type of object to create</typeparam>
        /// <param name="json">JSON string to parse</param>
        /// <returns>The object</returns>
        public U Deserialize<U>(string json)
        {
            // On a parse error returns default(U), which is null for reference types and zero or
            // false for value types.
            try
            {
                return JsonConvert.DeserializeObject<U>(json, this.SerializationSettings);
            }
            catch (JsonSerializationException)
            {
                SGLogger.LogError("Cannot parse json: " + json);
                return default(U);
            }
            catch (JsonReaderException)
            {
                SGLogger.LogError("Cannot parse json: " + json);
                return default(U);
            }
        }

        /// <summary>
        /// Parses JSON string into the object of provided type
        /// </summary>
        /// <param name="json">JSON string to parse</param>
        /// <param name="type">Type of object to create</param>
        /// <returns>The object</returns>
        public object Deserialize(string json, Type type)
        {
            // Returns null on a parse error, so callers cannot tell bad JSON from a JSON null.
            try
            {
                return JsonConvert.DeserializeObject(json, type, this.SerializationSettings);
            }
            catch (JsonSerializationException)
            {
                SGLogger.LogError("Cannot parse json: " + json);
                return null;
            }
            catch (JsonReaderException)
            {
                SGLogger.LogError("Cannot parse json: " + json);
                return null;
            }
        }
    }
}
