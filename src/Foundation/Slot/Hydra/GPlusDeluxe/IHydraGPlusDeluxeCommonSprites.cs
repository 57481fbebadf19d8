/*
 * Sprite contract extending the shared per-frame interface with retrigger, per-reel anticipation,
 * a tally font, and reel-frame position and rectangle queries.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
    public interface IHydraGPlusDeluxeCommonSprites : IHydraGPlusDeluxeSprites
    {
        void PlayRetrigger( float fTime );
        void StartReelAnticipation( int iReelID, float fTime );
        void StopReelAnticipation( int iReelID, float fTime );
        void StopAllAnticipations( float fTime );
        PhantomSprite GetTallyFontSprite();
        PhantomPoint GetMinimumReelFramePosition();
        PhantomRect GetRectForReelFrame();
	}
}
