using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// How one emitter of a particle system emits and ages its particles. Times are in seconds,
	/// positions and sizes in emitter space (0..1 of the emitter resolution).
	/// </summary>
	public class PhantomParticleEmitterDef
	{
		// emission
		public float emitterStartTimeOffset;
		/// <summary>
		/// How long the emitter emits in one run; 0 or less emits until stopped.
		/// </summary>
		public float emitterDuration = 1.0f;
		/// <summary>
		/// Particles per second.
		/// </summary>
		public float emissionRate = 10.0f;
		/// <summary>
		/// Particles emitted at once when the emitter starts.
		/// </summary>
		public int burstCount;
		public int maxParticles = 500;
		public float emitterX = 0.5f;
		public float emitterY = 0.5f;
		public float spawnWidth;
		public float spawnHeight;

		// particles
		public float particleLifetimeMin = 1.0f;
		public float particleLifetimeMax = 1.0f;
		public float particleWidth = 0.05f;
		public float particleHeight = 0.05f;
		public float velocityXMin;
		public float velocityXMax;
		public float velocityYMin;
		public float velocityYMax;
		public float gravityX;
		public float gravityY;
		public float rotationSpeedMin;
		public float rotationSpeedMax;
		public PhantomColor startColor = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);

		// layout
		public float emitterResolutionWidth = 1280.0f;
		public float emitterResolutionHeight = 720.0f;
		public bool bUseClipRect;
		public PhantomRect cliprect = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);

		// tile-mapped particle art
		public bool bUsesTilemap;
		public int tilemapFramesPerLine = 1;
		public int tilemapFrameCount = 1;
		public PhantomRect tilemapFrameSize = new PhantomRect(0.0f, 0.0f, 1.0f, 1.0f);
		public float tileMapBorderX;
		public float tileMapBorderY;
		public float tilemapFps = 16.0f;

		// art
		public string particleFilename;
		public Texture2D particleTexture;

		// gradients over a particle's life
		public bool bUseOpacityGradient;
		public string opacityGradientFilename;
		public string opacityGradientData;
		public int opacityGradientWidth;
		public int opacityGradientHeight;
		public IPhantomGradient opacityGradient;

		public bool bUseColorGradient;
		public bool bUseAlphaFromColorGradient;
		public string colorGradientFilename;
		public string colorGradientData;
		public int colorGradientWidth;
		public int colorGradientHeight;
		public IPhantomGradient colorGradient;

		public bool bUseScaleGradient;
		public string scaleGradientFilename;
		public string scaleGradientData;
		public int scaleGradientWidth;
		public int scaleGradientHeight;
		public IPhantomGradient scaleGradient;

		public bool bUsePositionGradient;
		public string positionGradientFilename;
		public string positionGradientData;
		public int positionGradientWidth;
		public int positionGradientHeight;
		public IPhantomGradient positionGradient;
	}
}
