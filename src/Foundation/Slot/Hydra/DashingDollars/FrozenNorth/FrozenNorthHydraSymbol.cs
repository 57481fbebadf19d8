/*
 * Extends the unclipped Hydra symbol with an optional pre-symbol sprite that is drawn centred on
 * the symbol. The sprite is carried across clones: the cheap copy shares it, and the expensive
 * copy clones it.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.DashingDollars.FrozenNorth
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.NullChecks, false ), 
	  Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false ), 
	  Unity.IL2CPP.CompilerServices.Il2CppSetOption ( Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false )]
	public class FrozenNorthHydraSymbol : HydraSymbolUnclipped
	{
		// Storage
		PhantomSprite _sprite_PreSymbol;
		/// <summary>
		/// The special clip rectangle is kept so that cloned symbols are constructed with the same
		/// one.
		/// </summary>
		PhantomRect pRect_SpecialClip = new PhantomRect();
		
		//-------------------------------------------------------------
		//  Constructors
		//-------------------------------------------------------------
		public FrozenNorthHydraSymbol(int index, 
									  AnimatingComposition animation, 
									  float width, 
									  float height, 
									  PhantomRect specializedClipRect) : 
									  base(index, animation, width, height, true, specializedClipRect)
		{
			pRect_SpecialClip = specializedClipRect;
		}
		
		//-------------------------------------------------------------
		//  Cloning Methods
		//-------------------------------------------------------------	
		protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			return new FrozenNorthHydraSymbol(iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight, pRect_SpecialClip);	
		}
		
		/// <summary>
		/// The cheap copy gives the new symbol the same sprite object. The expensive copy below
		/// gives it its own Clone() instead. If no sprite is set, the clone keeps the null set by
		/// its constructor.
		/// </summary>
		protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
		{
			base.CopyInto_Cheap(pNewSymbol);
			
			if (_sprite_PreSymbol != null)
			{
				(pNewSymbol as FrozenNorthHydraSymbol)._sprite_PreSymbol = _sprite_PreSymbol;
			}
		}
		
		protected override void CopyInto_Expensive(HydraSymbol newSymbol)
		{
			base.CopyInto_Expensive(newSymbol);
			
			if (_sprite_PreSymbol != null)
			{
				(newSymbol as FrozenNorthHydraSymbol).AddPreSymbolLayerSprite(_sprite_PreSymbol.Clone());
			}
		}
		
		//-------------------------------------------------------------
		//  Decoration Methods
		//-------------------------------------------------------------
		public void AddPreSymbolLayerSprite(PhantomSprite sprite)
		{
			// Setting a sprite replaces any earlier one, and passing null removes the layer.
			_sprite_PreSymbol = sprite;
		}
		
		//-------------------------------------------------------------
		//  Rendering
		//------------------------------------------------------------- 
		public void RenderPreSymbolLayer()
		{
			// Each call recentres the sprite on the symbol, advances it with one Update and draws
			// it. Nothing happens if no sprite was added.
			if (_sprite_PreSymbol != null)
			{			
				_sprite_PreSymbol.SetMidPosition(GetMidPosition());	
				_sprite_PreSymbol.Update();
				_sprite_PreSymbol.Draw();
			}
		}
	}
}
