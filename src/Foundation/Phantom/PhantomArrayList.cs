using System;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A list with the Phantom engine's names (At, Size, PushBack, PopFront …). It wraps a
	/// List&lt;T&gt; that can be swapped for another list instance, so several wrappers can share
	/// one store.
	/// </summary>
	public class PhantomArrayList<T> : IList<T>, IReadOnlyList<T>
	{
		private static readonly Random s_shuffleRandom = new Random();

		private List<T> m_list;

		public PhantomArrayList()
		{
			m_list = new List<T>();
		}

		public PhantomArrayList(int capacity)
		{
			m_list = new List<T>(Math.Max(0, capacity));
		}

		public PhantomArrayList(IEnumerable<T> items)
		{
			m_list = items != null ? new List<T>(items) : new List<T>();
		}

		/// <summary>
		/// Makes this wrapper use the given list as its store; changes through either are shared.
		/// A null list starts a new empty one.
		/// </summary>
		public void SetInternalListInstance(List<T> list)
		{
			m_list = list ?? new List<T>();
		}

		public T this[int index]
		{
			get { return m_list[index]; }
			set { m_list[index] = value; }
		}

		public int Count { get { return m_list.Count; } }

		public bool IsReadOnly { get { return false; } }

		/// <summary>
		/// The list's store itself, so changes through either are shared.
		/// </summary>
		public static implicit operator List<T>(PhantomArrayList<T> list)
		{
			return list == null ? null : list.m_list;
		}

		public bool IsEmpty()
		{
			return m_list.Count == 0;
		}

		public T At(int index)
		{
			return m_list[index];
		}

		public int Size()
		{
			return m_list.Count;
		}

		public void Add(T item)
		{
			m_list.Add(item);
		}

		public void AddRange(IEnumerable<T> items)
		{
			if (items != null)
			{
				m_list.AddRange(items);
			}
		}

		public void PushBack(T item)
		{
			m_list.Add(item);
		}

		public void PushFront(T item)
		{
			m_list.Insert(0, item);
		}

		/// <summary>
		/// Removes and returns the first item; an empty list returns default.
		/// </summary>
		public T PopFront()
		{
			if (m_list.Count == 0)
			{
				return default(T);
			}
			T item = m_list[0];
			m_list.RemoveAt(0);
			return item;
		}

		/// <summary>
		/// Removes and returns the last item; an empty list returns default.
		/// </summary>
		public T PopBack()
		{
			if (m_list.Count == 0)
			{
				return default(T);
			}
			T item = m_list[m_list.Count - 1];
			m_list.RemoveAt(m_list.Count - 1);
			return item;
		}

		/// <summary>
		/// The first item, or default when empty.
		/// </summary>
		public T First()
		{
			return m_list.Count > 0 ? m_list[0] : default(T);
		}

		/// <summary>
		/// The last item, or default when empty.
		/// </summary>
		public T Last()
		{
			return m_list.Count > 0 ? m_list[m_list.Count - 1] : default(T);
		}

		/// <summary>
		/// Replaces the item at index; an index at the end appends.
		/// </summary>
		public void ReplaceAt(int index, T item)
		{
			if (index == m_list.Count)
			{
				m_list.Add(item);
			}
			else
			{
				m_list[index] = item;
			}
		}

		public void Insert(int index, T item)
		{
			m_list.Insert(index, item);
		}

		public bool Remove(T item)
		{
			return m_list.Remove(item);
		}

		public void RemoveAt(int index)
		{
			m_list.RemoveAt(index);
		}

		public void Clear()
		{
			m_list.Clear();
		}

		public bool Contains(T item)
		{
			return m_list.Contains(item);
		}

		public int IndexOf(T item)
		{
			return m_list.IndexOf(item);
		}

		public void Sort()
		{
			m_list.Sort();
		}

		public void Sort(Comparison<T> comparison)
		{
			m_list.Sort(comparison);
		}

		public void Sort(IComparer<T> comparer)
		{
			m_list.Sort(comparer);
		}

		public void Reverse()
		{
			m_list.Reverse();
		}

		/// <summary>
		/// Fisher-Yates shuffle in place.
		/// </summary>
		public void Shuffle()
		{
			for (int i = m_list.Count - 1; i > 0; i--)
			{
				int j = s_shuffleRandom.Next(i + 1);
				T tmp = m_list[i];
				m_list[i] = m_list[j];
				m_list[j] = tmp;
			}
		}

		/// <summary>
		/// A new list holding the same items (a shallow copy).
		/// </summary>
		public PhantomArrayList<T> CreateCopy()
		{
			return new PhantomArrayList<T>(m_list);
		}

		public T[] ToArray()
		{
			return m_list.ToArray();
		}

		public List<T> ToList()
		{
			return new List<T>(m_list);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			m_list.CopyTo(array, arrayIndex);
		}

		public List<T>.Enumerator GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_list.GetEnumerator();
		}
	}
}
