namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Pixel formats a movie clip's frames can be decoded to (PhantomSpriteFactory.CreateMovieSprite).
	/// </summary>
	public enum PavTextureFormat
	{
		RGB16
	}
}
