/*
 * Pairs a value with an order key fixed at construction, so lists of pairs can be sorted by key
 * alone. CompareTo defers to the key's non-generic CompareTo. It ranks any instance above null, so
 * nulls sort first.
 */
using System;

namespace RENNOTIA
{
    public class SGOrderedContainer<T, U> : IComparable<SGOrderedContainer<T, U>> where T : IComparable
    {
        T m_order;
        U m_value;

        public SGOrderedContainer(T order, U value)
        {
            Order = order;
            Value = value;
        }

        public T Order
        {
            get
            {
                return m_order;
            }
            private set
            {
                m_order = value;
            }
        }

        public U Value {
            get
            {
                return m_value;
            }
            private set
            {
                m_value = value;
            }
        }

        public int CompareTo(SGOrderedContainer<T, U> other)
        {
            if(other == null)
            {
                return 1;
            }
            return Order.CompareTo(other.Order);
        }
    }
}
