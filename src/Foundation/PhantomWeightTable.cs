using System.Collections.Generic;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Weighted random picker over pairs of ID and weight. The cached total must always equal the
    /// sum of the stored weights.
    /// </summary>
    public class PhantomWeightTable
    {
        public PhantomWeightTable( int[][] iInitialWeightValuePairs = null )
        {
            _iTotalWeight = 0;
            _iWeights = new List<int[]>();

            if ( iInitialWeightValuePairs != null )
            {
                AddWeightPairRange( iInitialWeightValuePairs );
            }
        }

        //if there are two weights with the same iUniqueId, then the code will operate on the first one it finds with a matching Id
        public void AddWeightPair( int iUniqueId, int iWeight )
        {
            // Duplicate IDs are allowed, and each adds to the total, but lookups and removal only
            // ever see the first match.
            _iWeights.Add( new int[] {iUniqueId, iWeight} );
            _iTotalWeight += iWeight;
        }

        public void AddWeightPairRange( int[][] iWeightPairs )
        {
            // The arrays are stored as given, not copied, so changing them later from outside
            // changes the weights without updating the total.
            _iWeights.AddRange( iWeightPairs );
            for( int i = 0; i < iWeightPairs.Length; i++ )
            {
                _iTotalWeight += iWeightPairs[i][1];
            }
        }

        public void RemoveWeight( int iUniqueId )
        {
            bool bFound = false;

            //find the specified ID and remove it
            for( int i = 0; i < _iWeights.Count && bFound == false; i++ )
            {
                if( _iWeights[i][0] == iUniqueId )
                {
                    bFound = true;
                    _iTotalWeight -= _iWeights[i][1];
                    // Only the first matching entry is removed. bFound stops the loop before it
                    // can skip past the shifted element.
                    _iWeights.RemoveAt( i );
                }
            }

        }

        public int GetTotalWeight( )
        {
            return _iTotalWeight;
        }

        public int GetWeightForUniqueID( int iUniqueId )
        {
            bool bFound = false;

            for( int i = 0; i < _iWeights.Count && bFound == false; i++ )
            {
                if( _iWeights[i][0] == iUniqueId )
                {
                    bFound = true;
                    return _iWeights[i][1];
                }
            }

            // -1 means the ID is not in the table.
            return -1;
        }

        //copy the data inside this instance into a new PhantomWeightTable and return this instance's clone!
        public PhantomWeightTable Clone()
        {
            PhantomWeightTable cloneReturn = new PhantomWeightTable();

            // The pair arrays are shared with the original, so changing a weight array in one
            // table affects both.
            cloneReturn._iWeights.AddRange( this._iWeights );
            cloneReturn._iTotalWeight = this._iTotalWeight;

            return cloneReturn;
        }

        public int GetWeightedRandomID()
        {
            int iCurrentWeightSummation = 0;
            // IntRange is used as 0 up to but not including the total. For example, weights 3 and
            // 1 give rolls 0..2 for the first ID and 3 for the second. An empty table or a zero
            // total returns -1.
            int iRandomIntInTableRange = SDRandomSingleton.Instance.IntRange( 0, _iTotalWeight );

            for( int i = 0; i < _iWeights.Count; i++ )
            {
                iCurrentWeightSummation += _iWeights[i][1];
                if( iCurrentWeightSummation > iRandomIntInTableRange )
                {
                    return _iWeights[i][0];
                }
            }

            return -1;
        }

        public int GetNumberOfItems()
        {
            return _iWeights.Count;
        }

        public int[][] GenerateTableInts()//only call this when you absolutely need the array instead of the List which is much better data structure & should be used whenever possible
        {
            int[][] iIntTable = new int[_iWeights.Count][];
            for (int i = 0; i < _iWeights.Count; i++)
            {
                // The returned rows are the same arrays the table holds, not copies.
                iIntTable[i] = _iWeights[i];
            }
            return iIntTable;
        }

        private int _iTotalWeight;
        //stores pairs of int, int, where the first one is a unique ID and the second is a weight
        private readonly List<int[]> _iWeights;
    }
}
