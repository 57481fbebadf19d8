/*
 * Pairs a cart type number with the sprite that draws that train cart.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MonopolyReelRailroads
{
	public class MonopolyReelRailroadsCartPoolItem
	{
		public int          iCartType;
        public PhantomSprite sprite_TrainCart;
	}
}
