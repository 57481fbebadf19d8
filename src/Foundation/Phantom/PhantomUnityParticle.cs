namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One live particle: where it is, how it moves, and how it looks at its current age.
	/// </summary>
	public class PhantomUnityParticle
	{
		public PhantomPoint position;
		public PhantomPoint offset;
		public PhantomPoint velocity;
		public float width;
		public float height;
		public float scale = 1.0f;
		public float rotate;
		public float rotateSpeed;
		public PhantomColor color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		public float fade = 1.0f;
		public int tilemapCurrentFrame;
		/// <summary>
		/// Seconds since the particle was emitted, and how many it lives.
		/// </summary>
		public float age;
		public float life;
		public int gradientIndex;
	}
}
