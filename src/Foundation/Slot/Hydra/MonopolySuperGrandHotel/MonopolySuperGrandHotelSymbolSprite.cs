/*
 * Pairs a display sprite with the symbol ID it was built for, so the pool manager can read
 * SymbolID to pick the stack a returned sprite goes back to.
 */
using UnityEngine;

using RENNOTIA.Foundation.Slot.Asgard;
using RENNOTIA.Foundation.Slot.ClientModel;
using RENNOTIA.Foundation.Slot.ClientModel.Rest;
using RENNOTIA.Foundation.Slot.ClientServer;
using RENNOTIA.Foundation.Slot.PP2D;

using SheetName = RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel.MonopolySuperGrandHotelTilesetSheets;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	public class MonopolySuperGrandHotelSymbolSprite
	{
		PhantomSprite _sprite;
		int _iSymbolID;

		#region Constructor

		
		/// <summary>
		/// The ID is set only here and never changes, so a sprite always belongs to a single pool.
		/// </summary>
		public MonopolySuperGrandHotelSymbolSprite(int symbolID, PhantomSprite sprite)
		{
			_iSymbolID = symbolID;
			_sprite = sprite;
		}

		#endregion

		#region Accessors
		
		public PhantomSprite Sprite
		{
			get { return _sprite; }
		}
		
		public int SymbolID { get { return _iSymbolID; } }

		#endregion

	}
}
