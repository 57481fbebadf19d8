/*
 * Prize that holds an ordered list of burrow prizes in jump order, on top of the base destination
 * type and bounces, with a deep Clone and a text dump of each burrow's credits.
 */
using System.Collections.Generic;
using System.Text;
using IL2CPP = Unity.IL2CPP.CompilerServices;

using Object = System.Object;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats {
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.NullChecks, false )]
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.ArrayBoundsChecks, false )]
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.DivideByZeroChecks, false )]	
    public class LuckyMeerkatsHammerTimePrize : LuckyMeerkatsPrize
    {        
        public List<LuckyMeerkatsPrize> burrows_JumpOrder;

        public LuckyMeerkatsHammerTimePrize()
            : base()
        {
        }

        /// <summary>
        /// Clones every burrow, so the copy shares no burrow objects with this prize. Each entry
        /// must be a LuckyMeerkatsBurrowPrize or the foreach cast throws. Of the base fields, only
        /// iDestinationBurrowType and iBounces are copied.
        /// </summary>
        public override LuckyMeerkatsPrize Clone()
        {
            List<LuckyMeerkatsPrize> burrowList = new List<LuckyMeerkatsPrize>();

            foreach (LuckyMeerkatsBurrowPrize prize in burrows_JumpOrder)
            {
                burrowList.Add(prize.Clone());
            }

            LuckyMeerkatsPrize clone = new LuckyMeerkatsHammerTimePrize()
            {
                iDestinationBurrowType  = this.iDestinationBurrowType,
                iBounces                = this.iBounces,
                burrows_JumpOrder       = burrowList
            };

            return clone;
        }

        /// <summary>
        /// Appends the burrow count and credits to the base text; three burrows with 10, 20 and 30
        /// give " Holes[3] Credits: 10 20 30".
        /// </summary>
        public override string ToString()
        {
            StringBuilder burrowString = new StringBuilder( " Holes[" + burrows_JumpOrder.Count + "] Credits:" );

            for ( int i = 0; i < burrows_JumpOrder.Count; ++i )
            {
                burrowString.Append( " " + ( burrows_JumpOrder[ i ] as LuckyMeerkatsBurrowPrize ).iCredits );
            }

            return base.ToString() + burrowString.ToString();
        }
    }
}
