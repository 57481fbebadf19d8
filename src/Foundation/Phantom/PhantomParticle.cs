namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A particle system made as a copy of another (what Clone returns).
	/// </summary>
	public class PhantomParticle : PhantomParticleSystem
	{
		public PhantomParticle(PhantomParticleSystemDef def) : base(def)
		{
		}
	}
}
