/*
 * Key object wrapping a single value of type T in a nested SGPropertyChangedEvent<T>, exposing
 * that Value and its OnChanged event; SGKeyObjectsConverter writes such objects as the bare value.
 */
using Newtonsoft.Json;

using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA
{
	public abstract class SGConvertibleKeyObject<T> : SGKeyObject
	{		
		protected SGConvertibleKeyObject()
		{
			// ValueInternal must exist before Value is assigned, because the setter writes through
			// it.
			ValueInternal = new PropertyChangedEvent(); 
			Value = default(T);
		}
		
		protected SGConvertibleKeyObject(T value)
		{
			ValueInternal = new PropertyChangedEvent();
			Value = value;
		}		
		
		public virtual T Value
		{
			get
			{				
				return ValueInternal.Value;
			}
			set
			{
				ValueInternal.Value = value;
			}	
		}
		
		public UnityEvent<T> OnChanged
		{
			get
			{			
				return ValueInternal.OnChanged;
			}
		}
		
		private SGPropertyChangedEvent<T> ValueInternal { get; set; }
		
	   	public override string ToString()
		{
			return Value.ToString();
		}
		
		private class PropertyChangedEvent : SGPropertyChangedEvent<T>
		{
		}
	}
}
