/*
 * Treats two Unity Rects as equal only when x, y, width and height all match exactly, hashing by
 * XOR of those four fields' hashes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class EqualityComparerRect : IEqualityComparer<Rect>
    {
        public bool Equals(Rect a, Rect b)
        {
            return a.x == b.x && a.y == b.y &&
            a.width == b.width && a.height == b.height;
        }

        public int GetHashCode( Rect a )
        {
            return a.x.GetHashCode() ^ a.y.GetHashCode() ^
                a.width.GetHashCode() ^ a.height.GetHashCode();
        }
    }
}
