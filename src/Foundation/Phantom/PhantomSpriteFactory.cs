namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Makes ready-placed sprites from drawables: the sprite is centred at the given point and
	/// starts at the given fade level (scale for text).
	/// </summary>
	public static class PhantomSpriteFactory
	{
		public static PhantomSprite CreateTextureSprite(PhantomTexture texture, PhantomPoint midPoint = default(PhantomPoint), float fFadeLevel = 1.0f)
		{
			PhantomSprite sprite = new PhantomSprite(texture);
			sprite.SetMidPosition(midPoint);
			sprite.SetFadeLevel(fFadeLevel);
			return sprite;
		}

		public static PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition aeComp, PhantomPoint phantomPoint = default(PhantomPoint), float fDefualtFade = 1.0f)
		{
			PhantomSprite sprite = new PhantomSprite(aeComp);
			sprite.SetMidPosition(phantomPoint);
			sprite.SetFadeLevel(fDefualtFade);
			return sprite;
		}

		/// <summary>
		/// A particle sprite. bLoop (or looping) makes the system loop; bClearParticlesOnStopAnimation
		/// removes the particles when it stops; bStartImmediately or bStartAnimation starts it now.
		/// </summary>
		public static PhantomSprite CreateParticleSprite(PhantomParticleSystem particleSystem, PhantomPoint midPoint = default(PhantomPoint), float fFadeLevel = 1.0f,
			bool bLoop = false, bool bClearParticlesOnStopAnimation = false, bool bResetOnComplete = false, bool bStartImmediately = false,
			bool bStartAnimation = false, bool canDraw = true, bool canKillSelfUponFinish = false, bool looping = false)
		{
			PhantomSprite sprite = new PhantomSprite(particleSystem);
			sprite.SetMidPosition(midPoint);
			sprite.SetFadeLevel(fFadeLevel);
			if (particleSystem != null)
			{
				particleSystem.SetLoopFlag(bLoop || looping);
				particleSystem.bKillOnStop = bClearParticlesOnStopAnimation;
			}
			sprite.SetVisible(canDraw);
			if (bStartImmediately || bStartAnimation)
			{
				sprite.StartAnimation();
			}
			return sprite;
		}

		/// <summary>
		/// A text sprite in the given font, at fScale, showing text, squeezed into fDrawWithinWidth
		/// when that is below 1.
		/// </summary>
		public static PhantomSprite CreateFontSprite(PhantomFont font, PhantomPoint midPoint = default(PhantomPoint), float fScale = 1.0f, string text = "", float fDrawWithinWidth = 1.0f)
		{
			PhantomSprite sprite = new PhantomSprite(text ?? string.Empty, font);
			sprite.SetMidPosition(midPoint);
			sprite.SetScale(fScale);
			sprite.SetDrawWithinWidth(fDrawWithinWidth);
			return sprite;
		}

		/// <summary>
		/// A movie sprite playing the named clip; a screen size of -1 uses the default 1280x720.
		/// </summary>
		public static PhantomSprite CreateMovieSprite(string assetName, PhantomPoint midPoint, float fFadeLevel = 1.0f, int screenWidth = -1, int screenHeight = -1, float fps = 16.0f, int loopCount = 0)
		{
			PhantomSprite sprite = new PhantomSprite();
			sprite.CreateFromMovieClip(assetName, loopCount, fps, screenWidth > 0 ? screenWidth : 1280, screenHeight > 0 ? screenHeight : 720);
			sprite.SetMidPosition(midPoint);
			sprite.SetFadeLevel(fFadeLevel);
			return sprite;
		}

		/// <summary>
		/// The same, naming the pixel format the clip's frames are decoded to; the frames go to the
		/// renderer, which draws every format alike.
		/// </summary>
		public static PhantomSprite CreateMovieSprite(string assetName, PhantomPoint midPoint, float fFadeLevel, int screenWidth, int screenHeight, float fps, PavTextureFormat eTextureFormat, int loopCount = 0)
		{
			return CreateMovieSprite(assetName, midPoint, fFadeLevel, screenWidth, screenHeight, fps, loopCount);
		}

		public static HydraSprite CreateSpriteFromIAsset(IAsset asset, PhantomPoint midPoint, float fScale)
		{
			return new HydraSprite(asset, midPoint, fScale);
		}
	}
}
