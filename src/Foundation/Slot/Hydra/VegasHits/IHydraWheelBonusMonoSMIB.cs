/*
 * Wheel-bonus contracts: a media controller that loads an asset map and plays intro, prize,
 * pay-and-leave and outro steps, each taking a start time and returning a float; and a wheel
 * controller that spins to a stop slice.
 */
using com.ixroren.maquina;

namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits
{
    public interface IHydraWheelBonusMediaController
    {
		void InitBonusAssetMap( AssetMap newMap );
        void Update();
        void Draw();
        void ResetGFX();
        float PlayIntro( float fTime );
        float PlayOutro( float fTime );
        float PlayPrizeAwardedAnimations( float fTime );
        float PlayPayAndLeave( float fTime );
        void DeInit();
        bool ShouldSpinAgain( int iWinningID );
        bool IsDoneAnimating();
    }

    public interface IHydraWheelMediaController
    {
		void Update();
		void Draw();
		void InitWheel( PhantomSprite pSprite_Wheel );
		void SetWheelSliceNum( int iNewSlices );
        int GetWheelSliceNum();
        float GetWheelRotation();
		/// <summary>
		/// Stop slice, duration and extra full turns are all given in one call.
		/// </summary>
		void SpinWheel( int iStopIndex, float fTimeToTake, int iNumExtraRotations );
		void ResetWheel();
		void DeInit();
		bool IsSpinning();
		PhantomPoint GetWheelMidPoint();
    }
}
