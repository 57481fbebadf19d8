/*
 * Loads shared slot sounds by name from the Sounds folder under Unity's Resources and wraps each
 * clip in a PhantomSample. Each static class below holds its own instance, and all of them load
 * from that same folder.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The shared slot sounds that ship with the client rather than in a game's bundle (button
	/// clicks, counters, win stingers): Resources/Sounds/&lt;name&gt;.
	/// </summary>
	public class SerializedSampleAssets
	{
		private const string SOUNDS_FOLDER = "Sounds/";

		/// <summary>
		/// For example, "Click" loads Resources/Sounds/Click. Resources.Load gives null when no
		/// clip exists there, and the name is passed on unchanged either way.
		/// </summary>
		public PhantomSample InitPhantomSample(string string_SoundName)
		{
			return new PhantomSample(Resources.Load<AudioClip>(SOUNDS_FOLDER + string_SoundName), string_SoundName);
		}
	}

	public static class SerializedGenericCreditCounterSampleAssets
	{
		public static readonly SerializedSampleAssets bundle = new SerializedSampleAssets();
	}

	public static class SerializedSlotButtonPressedSampleAssets
	{
		public static readonly SerializedSampleAssets bundle = new SerializedSampleAssets();
	}

	public static class SerializedSlotButtonReleaseSampleAssets
	{
		public static readonly SerializedSampleAssets bundle = new SerializedSampleAssets();
	}

	public static class SerializedButtonMouseOverSampleAssets
	{
		public static readonly SerializedSampleAssets bundle = new SerializedSampleAssets();
	}

	public static class SerializedStoryboardSmallPaySampleAssets
	{
		public static readonly SerializedSampleAssets bundle = new SerializedSampleAssets();
	}

	public static class SerializedTriggerFeatureSampleAssets
	{
		public static readonly SerializedSampleAssets bundle = new SerializedSampleAssets();
	}

	public static class SerializedWinningSymbolSampleAssets
	{
		public static readonly SerializedSampleAssets bundle = new SerializedSampleAssets();
	}
}
