/*
 * Spin contract: Init at an index, Start with a duration and a final stop, Update, Interrupt,
 * Reset, and started and finished checks.
 */
using RENNOTIA.Client.F88.Slot.Actors.Reel;

namespace RENNOTIA.Foundation
{
	public interface ISpinnable
    {
        void Start( float fDuration, int iFinalStop );
        void Interrupt();
        void Reset();
        void Init(int iCurrentIndex);
        void Update();
        bool IsFinished();
        bool HasStarted();
	}
}
