namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A particle system whose particles show sprite frames from a bundle, with the motion taken
	/// from a recorded particle file.
	/// </summary>
	public class PhantomSpriteParticleSystem : PhantomParticleSystem
	{
		private readonly PhantomAssetBundle m_Bundle;
		private readonly string[] m_FrameNames;
		private readonly string m_sMotionFile;

		public PhantomSpriteParticleSystem(PhantomAssetBundle bundle, string[] frameNames, string motionFile)
			: base(null)
		{
			m_Bundle = bundle;
			m_FrameNames = frameNames ?? new string[0];
			m_sMotionFile = motionFile;
		}

		public string[] GetFrameNames()
		{
			return m_FrameNames;
		}

		public string GetMotionFile()
		{
			return m_sMotionFile;
		}
	}
}
