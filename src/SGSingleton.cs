using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace RENNOTIA
{
	public class SGSingleton<T> : IDisposable where T : SGSingleton<T>
    {
		/// <summary>
		/// The constructor only succeeds while this counter is positive, and only CreateSingleton
		/// raises it. Direct construction elsewhere has to raise it manually. The counter is not
		/// locked, so concurrent manual constructions can race.
		/// </summary>
		private static int _isValidInstatiation = 0;    //Many of our singletons now are valid for serialization. In those cases, the instance should be created manually. However, we still use this singleton class to get access to lock and instance
		protected static T _instance;
        private static object _lock = new object();

        protected SGSingleton()
        {
            if (IsValidInstatiation <= 0)
            {
                throw new SGException("Unabled to instantiate type of \"" + typeof(T).Name + "\" as it is a Singleton. Please use \"" + typeof(T).Name + ".Instance\" instead.");
            }
		}

		private static object Lock { get => _lock; set => _lock = value; }
		public static int IsValidInstatiation { get => _isValidInstatiation; set => _isValidInstatiation = value; }

		// [JsonConstructor] dropped: Json.NET 13 allows the attribute on constructors only
		public static T Instance {
			get {
				// The null check runs without the lock, and CreateSingleton checks again under the
				// lock, so only one instance is created.
				if (_instance == null)
				{
					CreateSingleton();
				}
				return _instance;
			}
		}

		private static void CreateSingleton ()
		{
			
			lock (Lock)
			{
				if (_instance == null)
				{
					Type t = typeof(T);
					//find out if your derived type has a parameter-less constructor
					ConstructorInfo ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null);

					// A type without a parameterless constructor gets an object whose constructors
					// never run, so its fields stay at their defaults.
					if (ctor != null)
					{
						// The counter is raised just for this call, which lets the protected
						// constructor's guard pass.
						IsValidInstatiation++;  //Simple counter to make sure we have a cache for valid instatiations while making the constructor thread safe
						_instance = (T)Activator.CreateInstance(t, true);  //Activator forces Reflection		
						IsValidInstatiation--;
					}
                    else
                    {
                        _instance = (T)FormatterServices.GetSafeUninitializedObject(t);
                    }
				}
			}
		}

		/// <summary>
		/// This disposes of the instance and clears it. The next Instance access builds a fresh
		/// one.
		/// </summary>
		public static void Release()
		{
			lock (_lock)
            {
                if(_instance != null)
                {
                    _instance.Dispose();
                    _instance = null;
                }
			}
		}

		public virtual void Dispose()
        {

        }
    }
}
