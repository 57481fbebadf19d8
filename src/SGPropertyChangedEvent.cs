using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace RENNOTIA
{
	/// <summary>
	/// A value that tells its listeners when it changes. SGPropertyChangedEventConverter writes and
	/// reads it as the bare value, so a server response updates it in place and its listeners hear
	/// of it.
	/// </summary>
	public abstract class SGPropertyChangedEvent<T>
	{
		private class ChangedEvent : UnityEvent<T>
		{
		}

		private T m_value;

		protected SGPropertyChangedEvent()
		{
			OnChanged = new ChangedEvent();
		}

		public UnityEvent<T> OnChanged { get; private set; }

		/// <summary>
		/// Setting an equal value raises nothing.
		/// </summary>
		public T Value
		{
			get { return m_value; }
			set
			{
				if (EqualityComparer<T>.Default.Equals(m_value, value))
				{
					return;
				}
				m_value = value;
				OnChanged.Invoke(value);
			}
		}

		public override string ToString()
		{
			return m_value == null ? string.Empty : m_value.ToString();
		}
	}

	public class SGIntPropertyChangedEvent : SGPropertyChangedEvent<int>
	{
	}

	public class SGUIntPropertyChangedEvent : SGPropertyChangedEvent<uint>
	{
	}

	public class SGLongPropertyChangedEvent : SGPropertyChangedEvent<long>
	{
	}

	public class SGFloatPropertyChangedEvent : SGPropertyChangedEvent<float>
	{
	}

	public class SGBoolPropertyChangedEvent : SGPropertyChangedEvent<bool>
	{
	}
}
