namespace RENNOTIA.Client
{
	using System;
	using System.Collections.Generic;
	using UnityEngine.Events;

	/// <summary>
	/// Message bus keyed by the receiver's parameter type. A broadcast reaches every receiver whose
	/// type the message is assignable to, lowest priority number first; receivers of equal priority
	/// are called newest first. A receiver may cancel the message, which stops it
	/// from reaching the receivers after it.
	/// </summary>
	public class SGBroadcaster : ISGBroadcaster
	{
		private class Receiver
		{
			public Type Type;
			public Delegate Handler;
			public Action<object> Invoke;
			public uint Priority;
			public bool Removed;
		}

		private readonly List<Receiver> m_receivers = new List<Receiver>();
		private readonly List<object> m_cancelled = new List<object>();

		public void Add<T>(UnityAction<T> receiver, uint innerPriority = uint.MaxValue)
		{
			if (receiver == null)
			{
				return;
			}

			Receiver entry = new Receiver
			{
				Type = typeof(T),
				Handler = receiver,
				Invoke = args => receiver((T)args),
				Priority = innerPriority
			};

			// Kept sorted by priority; of equal priority the one added last comes first.
			int index = m_receivers.FindIndex(r => r.Priority >= innerPriority);
			if (index < 0)
			{
				m_receivers.Add(entry);
			}
			else
			{
				m_receivers.Insert(index, entry);
			}
		}

		public void Remove<T>(UnityAction<T> receiver)
		{
			if (receiver == null)
			{
				return;
			}

			RemoveWhere(entry => entry.Type == typeof(T) && entry.Handler.Equals(receiver));
		}

		public void RemoveAll<T>()
		{
			RemoveWhere(entry => entry.Type == typeof(T));
		}

		private void RemoveWhere(Predicate<Receiver> match)
		{
			for (int i = m_receivers.Count - 1; i >= 0; i--)
			{
				Receiver entry = m_receivers[i];
				if (match(entry))
				{
					// A broadcast under way skips it from now on.
					entry.Removed = true;
					m_receivers.RemoveAt(i);
				}
			}
		}

		public void RemoveAll()
		{
			foreach (Receiver entry in m_receivers)
			{
				entry.Removed = true;
			}
			m_receivers.Clear();
		}

		public bool Broadcast(object args)
		{
			if (args == null)
			{
				return false;
			}

			Type argsType = args.GetType();
			// Receivers added while the message is delivered wait for the next broadcast.
			Receiver[] receivers = m_receivers.ToArray();
			bool cancelled = false;
			try
			{
				foreach (Receiver entry in receivers)
				{
					if (entry.Removed || !entry.Type.IsAssignableFrom(argsType))
					{
						continue;
					}

					entry.Invoke(args);

					if (IsCancelled(args))
					{
						cancelled = true;
						break;
					}
				}
			}
			finally
			{
				ClearCancel(args);
			}
			return !cancelled;
		}

		public void Cancel(object args)
		{
			if (args != null && !IsCancelled(args))
			{
				m_cancelled.Add(args);
			}
		}

		private bool IsCancelled(object args)
		{
			for (int i = 0; i < m_cancelled.Count; i++)
			{
				if (ReferenceEquals(m_cancelled[i], args))
				{
					return true;
				}
			}
			return false;
		}

		private void ClearCancel(object args)
		{
			for (int i = m_cancelled.Count - 1; i >= 0; i--)
			{
				if (ReferenceEquals(m_cancelled[i], args))
				{
					m_cancelled.RemoveAt(i);
				}
			}
		}
	}
}
