/*
 * Sprite component contract: hooks for update and for before and after drawing, cloning for
 * another sprite, NullPointers, and equality.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
	public interface IPhantomSpriteComponent : System.IEquatable<IPhantomSpriteComponent>
	{
		void Update( PhantomSprite sprite );
		void PreDraw( PhantomSprite sprite );
		void PostDraw( PhantomSprite sprite );
		IPhantomSpriteComponent Clone( PhantomSprite sprite );
		void NullPointers( PhantomSprite sprite );
	}
}
