/*
 * Holds a prize value and an ordered prize list that is handed out in sequence. A cursor marks the
 * next prize to draw, and GetNext and CheckNext return clones rather than the stored items. Once
 * HardenList is called, the list ignores additions, skips shuffling and hides its backing list
 * until Clear.
 */
using System;

namespace RENNOTIA.Foundation.Slot
{
    /*************************************************************************************/
    

    public class PhantomPrize : IPrize<PhantomPrize>
    {
        public PhantomPrize(long iValueIn)
        {
            _iPrizeValue = iValueIn;
        }

        public PhantomPrize Clone()
        {
            return new PhantomPrize(_iPrizeValue);
        }

        public long iPrizeValue
        {
            get
            {
                return _iPrizeValue;
            }
        }

        public override string ToString()
        {
            return ("PhantomPrize: " + _iPrizeValue);
        }

        protected long _iPrizeValue;
    }


    /*************************************************************************************/

    public class PhantomPrizeList<T> where T : IPrize<T>
    {
        protected System.Collections.Generic.List<T> _prizes = new System.Collections.Generic.List<T>();

        public PhantomPrizeList()
        {
            iPickEnumerator = 0;
            _bIsHardened = false;
        }

        /// <summary>
        /// The table holds no prizes of its own here, so the list starts empty like the
        /// parameterless form.
        /// </summary>
        public PhantomPrizeList(Phantom64BitBinarySearchTree pPrizeTable) : this()
        {
        }

        public int iPrizesRemaining
        {
            get
            {
                // For example, five prizes with two drawn leaves 3.
                return _prizes.Count - iPickEnumerator;
            }
        }

        public int iPrizeCount
        {
            get
            {
                return _prizes.Count;
            }
        }

        public System.Collections.Generic.List<T> prizes
        {
            get
            {
                // Returns null once the list is hardened, so callers must handle a null list.
                return _bIsHardened ? null : _prizes;
            }
        }

        public virtual void HardenList()
        {
            _bIsHardened = true;
        }

        public virtual void Add(T iPrize)
        {
            if (!_bIsHardened)
            {
                _prizes.Add(iPrize);
            }
        }

        public virtual void Clear()
        {
            // Clear also rewinds the cursor and lifts hardening, which leaves an empty list ready
            // for reuse.
            Reset();
            _prizes.Clear();
            _bIsHardened = false;
        }

        public bool IsEmpty()
        {
            return _prizes.Count == 0;
        }

        public bool HasNext()
        {
            return iPickEnumerator < _prizes.Count;
        }

        public T GetNext()
        {
            if (iPickEnumerator < _prizes.Count)
            {
                // The post-increment moves the cursor past the prize being returned. Past the end,
                // the default of T is returned, which is null for classes.
                return _prizes[iPickEnumerator++].Clone();
            }
            return default(T);
        }

        public T CheckNext()
        {
            // Reads at the cursor without moving it, so the next GetNext yields an equal prize.
            int idx = iPickEnumerator;
            if (idx < _prizes.Count)
            {
                return _prizes[idx].Clone();
            }
            return default(T);
        }

        public void Reset()
        {
            iPickEnumerator = 0;
        }

        public void Shuffle()
        {
            if (_bIsHardened)
                return;

            int n = _prizes.Count;
            // Walks from the last index down to 1 and swaps each slot with the one at a position
            // drawn from IntRange(0, i + 1). With zero or one prize nothing moves, and the cursor
            // is left where it was.
            for (int i = n - 1; 0 < i; --i)
            {
                int k = SDRandomSingleton.Instance.IntRange(0, i + 1);
                T tVal = _prizes[k];
                _prizes[k] = _prizes[i];
                _prizes[i] = tVal;
            }
        }

        public virtual PhantomPrizeList<T> Clone()
        {
            PhantomPrizeList<T> prizeList_Out = new PhantomPrizeList<T>();

            foreach (T iPrize in this._prizes)
            {
                prizeList_Out.Add(iPrize.Clone());
            }

            // The copy gets its prizes before it is hardened, because Add ignores prizes
            // afterward; the cursor is not copied.
            if (this._bIsHardened)
            {
                prizeList_Out.HardenList();
            }

            return prizeList_Out;
        }

        private int iPickEnumerator;
        private bool _bIsHardened;
    }
}
