/*
 * Prize list used for the box picks; both constructors only forward to PhantomPrizeList, the
 * second one wrapping a given prize table.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PreciousJade
{
    public class PreciousJadePrizeList : PhantomPrizeList<PhantomPrize>
    {
        public PreciousJadePrizeList() : base() {}
        
        public PreciousJadePrizeList(Phantom64BitBinarySearchTree pPrizeTable) : base(pPrizeTable)
        {

        }
    }
}
