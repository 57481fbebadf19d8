/*
 * A reel set that reports the same spin time for every reel and stores a separate duration value
 * through its accessors.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class HeidisBierHausReelSet : HydraReelSet 
	{
        /// <summary>
        /// Only SetSpinDuration and GetSpinDuration use it. GetReelSpinDuration ignores it.
        /// </summary>
        private float spinDuration;
		public HeidisBierHausReelSet() : base(true)
		{

		}

        public override float GetReelSpinDuration(int reel)
        {
            // Returns 10000 whatever the reel argument is.
            return 10000.0f;
        }

        public void SetSpinDuration(float time)
        {
            spinDuration = time;
        }

        public float GetSpinDuration()
        {
            return spinDuration;
        }
    }
}
