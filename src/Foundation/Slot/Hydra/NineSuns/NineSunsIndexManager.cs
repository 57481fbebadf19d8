using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{
    /// <summary>
    /// Nine Suns index manager manages all the participating indexes in the Nine suns game.
    /// </summary>
    public class NineSunsIndexManager 
    {
	 #region Data Members

	 int 	_index;
	 long   _indexValue;
        #endregion


        /// <summary>
        /// Pairs a participating index with its value; the index is fixed after construction, while
        /// the value can be changed later through IndexValue.
        /// </summary>
        public NineSunsIndexManager(int index, long indexValue)
	     {
		 _index      =      index;
             _indexValue     =     indexValue;
	     }

        #region Property
	 public int Index
	 {
	     get 	{ 	return  _index;	}
	 }
        public long  IndexValue 
        { 
            get { return _indexValue;}
            set { _indexValue = value;}
        }
        #endregion

    }
}
