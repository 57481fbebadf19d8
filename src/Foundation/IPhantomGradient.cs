/*
 * Gradient sampling by time, reference index and channel, with a channel count and a random index.
 */
namespace RENNOTIA.Foundation
{
    public interface IPhantomGradient
    {
		int GetRandomIndex();
		int ChannelCount { get; }
		float GetGradientValue(float timeInterp, int referenceIndex, int channel);
    }
}
