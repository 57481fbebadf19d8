/*
 * Supplies celebration samples: voice samples as a jagged array and win samples as a flat array.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface ICelebrationsManagerAssetMap
    {
        PhantomSample[][] GetCelebrationVoiceSamples();
        PhantomSample[] GetCelebrationWinSamples();
    }
}
