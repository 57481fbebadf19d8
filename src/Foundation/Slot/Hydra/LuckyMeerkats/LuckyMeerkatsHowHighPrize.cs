/*
 * Prize that holds fly credits and a list of bird credits on top of the base destination type and
 * bounces, with a copying Clone and a text dump.
 */
using System.Collections.Generic;
using System.Text;
using IL2CPP = Unity.IL2CPP.CompilerServices;
using Object = System.Object;

namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats {
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.NullChecks, false )]
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.ArrayBoundsChecks, false )]
	[IL2CPP.Il2CppSetOption( IL2CPP.Option.DivideByZeroChecks, false )]	
    public class LuckyMeerkatsHowHighPrize : LuckyMeerkatsPrize
    {        
        public int          iFlyCredits;
        public List<int>    iBirdsCredits;

        public LuckyMeerkatsHowHighPrize()
            : base()
        {
        }

        /// <summary>
        /// Copies the credit list element by element, so editing the clone's list leaves this
        /// prize's list unchanged. The two base fields and both credit fields are carried over.
        /// </summary>
        public override LuckyMeerkatsPrize Clone()
        {
            List<int> birdsCloneList = new List<int>();

            foreach (int credits in iBirdsCredits)
            {
                birdsCloneList.Add(credits);
            }

            LuckyMeerkatsHowHighPrize clone = new LuckyMeerkatsHowHighPrize()
            {
                iDestinationBurrowType  = iDestinationBurrowType,
                iBounces                = iBounces,
                iFlyCredits             = iFlyCredits,
                iBirdsCredits           = birdsCloneList
            };

            return clone;
        }

        /// <summary>
        /// With iFlyCredits 50 and birds 5 and 10, the suffix is " FlyCredits:50 Birds[2]:  5 10",
        /// with two spaces after the colon because the label ends in a space and each value starts
        /// with one.
        /// </summary>
        public override string ToString()
        {
            StringBuilder birds = new StringBuilder( " Birds[" + iBirdsCredits.Count + "]: " );
            
            for ( int i = 0; i < iBirdsCredits.Count; ++i )
            {
                birds.Append( " " + iBirdsCredits[ i ] );
            }

            return base.ToString() + " FlyCredits:" + iFlyCredits + birds;
        }
    }
}
