/*
 * A reel symbol that can be tied to a sprite. While one is set, each Draw copies that sprite's mid
 * position before the base draw, so the symbol follows the sprite. With no sprite set, the symbol
 * keeps whatever position it had.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HeidisBierHausHydraSymbol : HydraSymbol
    {
        #region instance-fields
        PhantomSprite _followSprite;
        #endregion
        #region constructor
        public HeidisBierHausHydraSymbol(int index, AnimatingComposition animation, float width, float height)
            : base(index, animation, width, height)
        {
            _followSprite = null;
        }
        #endregion
        #region public-method
        /// <summary>
        /// Passing null stops following; the symbol keeps the last position it copied.
        /// </summary>
        public void SetFollowSprite(PhantomSprite spr)
        {
            _followSprite = spr;
        }

        public PhantomSprite GetFollowSprite()
        {
            return _followSprite;
        }

        public bool IsFollowing()
        {
            return _followSprite != null;
        }
        /// <summary>
        /// Clones go through the constructor, which sets the follow sprite to null, so the follow
        /// link is never carried over to a copy.
        /// </summary>
        protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
        {
            return new HeidisBierHausHydraSymbol(iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
        }

        #endregion 

        #region update-draw
        public override void Draw(RenderTransform trans)
        {
            if (_followSprite != null)
            {
                midPosition = _followSprite.GetMidPosition();
            }
            base.Draw(trans);
        }
        #endregion
    }
}
