/*
 * Holds the state of one train cart in play: its position, its stop targets, its motion flags and
 * its reel and symbol indices. Draw paints the pooled cart sprite and then the symbol sprite,
 * skipping whichever is null.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MonopolyReelRailroads
{
	class MonopolyReelRailroadsGameCart
	{
		public PhantomRect					rect_Position;
        public PhantomSprite sprite_Symbol;

		public float fStopPositionX;
        public float fFinalPositionX;

		public MonopolyReelRailroadsCartPoolItem poolItem_Cart;
		public bool 						bIsCartStopped;
		public bool							bHasCartRestarted;
		public bool 						bIsDirectionFacingLeft;

		public int							iSymbol;
		public int							iReel;

		public MonopolyReelRailroadsGameCart()
		{
			bIsCartStopped = false;
			bHasCartRestarted = false;
			// -1 marks a cart that is not yet tied to any reel or symbol.
			iReel = -1;
			iSymbol = -1;
		}

		public void Draw()
		{
			if ( poolItem_Cart != null )
			{
                poolItem_Cart.sprite_TrainCart.Draw();
			}

			if ( sprite_Symbol != null )
			{
				sprite_Symbol.Draw();
			}
		}
	}
}
