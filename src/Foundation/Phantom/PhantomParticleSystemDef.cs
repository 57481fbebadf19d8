namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A particle system as stored in an asset bundle: its emitters. The stored bytes are kept as
	/// read.
	/// </summary>
	public class PhantomParticleSystemDef
	{
		private readonly byte[] m_Bytes;

		public PhantomParticleEmitterDef[] emitters = new PhantomParticleEmitterDef[0];
		/// <summary>
		/// Legacy systems are shared between sprites rather than cloned, and ignore sprite scale.
		/// </summary>
		public bool isLegacy;

		public PhantomParticleSystemDef(byte[] bytes)
		{
			m_Bytes = bytes;
		}

		public PhantomParticleSystemDef(PhantomParticleEmitterDef[] emitterDefs)
		{
			emitters = emitterDefs ?? new PhantomParticleEmitterDef[0];
		}

		public byte[] GetBytes()
		{
			return m_Bytes;
		}
	}
}
