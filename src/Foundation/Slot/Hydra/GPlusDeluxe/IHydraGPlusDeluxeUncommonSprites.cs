/*
 * Extends the base sprite contract with free-spins presentation: anticipation, bonus hit and
 * trigger, retrigger, awarded and tally displays, and getters for their sprites.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
	public interface IHydraGPlusDeluxeUncommonSprites: IHydraGPlusDeluxeSprites
	{
		void StartReelAnticipation( int iReelID, float fTime );
		void StopReelAnticipation( int iReelID, float fTime );
		void StopAllAnticipations( float fTime );
		/// <summary>
		/// Takes the count of bonus symbols landed so far, not a position.
		/// </summary>
		void PlayBonusHit( int nBonusSymbolsLandedSoFar );
		void PlayBonusTriggered();
		/// <summary>
		/// The one timed call that returns a float.
		/// </summary>
		float PlayRetrigger( int nRetriggers, float fTime, float fDuration );
		void PlayFSAwarded( int nFreeSpins, float fTime );
		void DisableFSAwarded( float fTime );
		void PlayTallyAward( PhantomSprite pTallyFont, string strWinAmount, float fTime );
		void DisableTallyAward( PhantomSprite pTallyFont, float fTime );
		PhantomSprite GetRetrigger();
		PhantomSprite GetClickToContinue();
		PhantomSprite GetFreeSpinsAwarded();
		PhantomSprite GetNumberFreeSpinsFont();
		PhantomSprite GetReelFrame();
		PhantomSprite GetTallyScreen();
	}
}
