/*
 * Keeps a pool of reusable animated symbol sprites for each registered symbol ID. It hands out a
 * pooled sprite when one is waiting and otherwise builds a new one from that symbol's animation
 * type.
 */
using UnityEngine;
using System.Collections.Generic;

using RENNOTIA.Foundation.Slot.Asgard;
using RENNOTIA.Foundation.Slot.ClientModel;
using RENNOTIA.Foundation.Slot.ClientModel.Rest;
using RENNOTIA.Foundation.Slot.ClientServer;
using RENNOTIA.Foundation.Slot.PP2D;

using SheetName = RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel.MonopolySuperGrandHotelTilesetSheets;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolySuperGrandHotel
{
	public class MonopolySuperGrandHotelSymbolAnimPoolManager
	{
		Dictionary<int, MonopolySuperGrandHotelSymbolAnimType> _dict_SymbolTypes;
		/// <summary>
		/// Each stack is keyed by the same symbol IDs as _dict_SymbolTypes, because AddType fills
		/// both dictionaries together.
		/// </summary>
		Dictionary<int, Stack<MonopolySuperGrandHotelSymbolSprite>> _dict_SpritePoolAll;
		
		
		public MonopolySuperGrandHotelSymbolAnimPoolManager()
		{
			_dict_SymbolTypes = new Dictionary<int, MonopolySuperGrandHotelSymbolAnimType>();

			_dict_SpritePoolAll = new Dictionary<int, Stack<MonopolySuperGrandHotelSymbolSprite>>();

		}

		/// <summary>
		/// Dictionary.Add throws if a SymbolID is registered twice, so each symbol type can be
		/// added only once.
		/// </summary>
		public void AddType(MonopolySuperGrandHotelSymbolAnimType symbolType)
		{
			_dict_SymbolTypes.Add(symbolType.SymbolID, symbolType);
			_dict_SpritePoolAll.Add(symbolType.SymbolID, new Stack<MonopolySuperGrandHotelSymbolSprite>());
		}

		/// <summary>
		/// An ID that was never passed to AddType throws a KeyNotFoundException; use
		/// DoesSymbolHaveAnimation to check first.
		/// </summary>
		public MonopolySuperGrandHotelSymbolSprite GetSprite(int symbolID)
		{
			if( _dict_SpritePoolAll[symbolID].Count > 0 )
			{
				return _dict_SpritePoolAll[symbolID].Pop();
			}
			return _dict_SymbolTypes[symbolID].GetNewSprite();
		}

		/// <summary>
		/// The stack is chosen by the sprite's own SymbolID, so the sprite returns to the pool of
		/// the type that built it.
		/// </summary>
		public void ReturnToPool(MonopolySuperGrandHotelSymbolSprite sprite)
		{
			_dict_SpritePoolAll[sprite.SymbolID].Push(sprite);
		}

		public bool DoesSymbolHaveAnimation(int symbolID)
		{
			return _dict_SpritePoolAll.ContainsKey(symbolID);
		}

	}
}
