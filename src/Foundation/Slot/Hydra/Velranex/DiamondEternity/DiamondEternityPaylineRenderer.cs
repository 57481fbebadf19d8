using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.Velranex;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondEternity
{
	/// <summary>
	/// Flashes a tile overlay three times on each winning symbol.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DiamondEternityPaylineRenderer : HydraPaylineRenderer
	{
		
		// all the sprites that we need to draw/hide
		private PhantomArrayList<PhantomSprite> pList_BlankReelOverlays = new PhantomArrayList<PhantomSprite>();

		/// <summary>
		/// Not used anywhere in this class.
		/// </summary>
		private int[][] paylines;
		
		private float fPaylineCycleRate;


		private PhantomTileMap pTileMap_BlankSymbolPaysOut;
		
		// payline coming in
		private PhantomArrayList<HydraSymbol> pSymbols_SymbolBases;
		private long i64BetPerLine;

		public DiamondEternityPaylineRenderer(PhantomTileMap pTileMap_SymbolPays):base((PhantomTexture)null, (PhantomTexture)null)
		{
			pTileMap_BlankSymbolPaysOut = pTileMap_SymbolPays;
		}

		public override void Update()
		{
			base.Update();
		}

		// kick it off! draw the BlankSymbolOverlay
		public override void Draw()
		{

			// update and draw our tiles
			for (int i = 0; i < pList_BlankReelOverlays.Size(); i++)
			{
				// Overlays are updated here, inside Draw, because Update only calls the base.
				pList_BlankReelOverlays.At(i).Update();
				pList_BlankReelOverlays.At(i).Draw();	
			}
		}
		
		public override void CreatePayline(WinningLineInfo payline) 
		{
			// store the paying symbols and use them to add BlankSymbolOverlay
			pSymbols_SymbolBases = payline.GetSymbolsInPayline();

			if(pSymbols_SymbolBases == null)
			{
				return;
			}

			// iterate though the symbols to draw in and setup our tileMaps
			for ( int i = 0; i < pSymbols_SymbolBases.Size(); i++)
			{
				// Only the first winningSymbolCount symbols get an overlay, because scatter lines
				// can list extra symbols.
				if(i < payline.winningSymbolCount)
				{
					this.AddPayingSymbol(pSymbols_SymbolBases[i], pTileMap_BlankSymbolPaysOut, i);
				}
			}

			// Kick off the symbol flashing
			this.BeginSymbolFlashing();
		}
		
		public override void Reset()
		{
			pList_BlankReelOverlays.Clear();
		}
		
		private void BeginSymbolFlashing()
		{
			int i;
			
			// create and queue our actions
			float startTime = PhantomUtil.PhantomGetTimeMS();
			float currentTime;
			
			float blackBackWaitTime = 500.0f;
			float displayBlackBackTime = 500.0f;

			for (i = 0; i < this.pList_BlankReelOverlays.Size(); i++)
			{
				// clear out any spent actions
				this.pList_BlankReelOverlays.At(i).ClearActionsQueue();
				this.pList_BlankReelOverlays.At(i).SetFadeLevel(0.0f);

				// All overlays share one start time, so they flash in step.
				currentTime = startTime;

				// first flash
				currentTime += blackBackWaitTime;
				// Each cycle is 500 ms off then 500 ms on, with 10 ms fades, so the full sequence
				// lasts 3000 ms.
				this.pList_BlankReelOverlays.At(i).QueueFade(currentTime, 0.0f, 1.0f, 10.0f);
				
				currentTime += displayBlackBackTime;
				this.pList_BlankReelOverlays.At(i).QueueFade(currentTime, 1.0f, 0.0f, 10.0f);
				
				// Second
				currentTime += blackBackWaitTime;
				this.pList_BlankReelOverlays.At(i).QueueFade(currentTime, 0.0f, 1.0f, 10.0f);
				
				currentTime += displayBlackBackTime;
				this.pList_BlankReelOverlays.At(i).QueueFade(currentTime, 1.0f, 0.0f, 10.0f);

				// Third
				currentTime += blackBackWaitTime;
				this.pList_BlankReelOverlays.At(i).QueueFade(currentTime, 0.0f, 1.0f, 10.0f);
				
				currentTime += displayBlackBackTime;
				this.pList_BlankReelOverlays.At(i).QueueFade(currentTime, 1.0f, 0.0f, 10.0f);
			}
		}
		
		private void AddPayingSymbol(HydraSymbol symbol, PhantomTileMap pBlankSymbol, int iSymbolIndex)
		{
			PhantomSprite pReelSymbol = new PhantomSprite();
			pReelSymbol.CreateFromTileMap(pBlankSymbol);
			pReelSymbol.SetFadeLevel(0.0f);
			
			pReelSymbol.SetMidPosition(symbol.GetMidPosition());
			// The tile index is the symbol index, so the tile map needs one tile per symbol.
			pReelSymbol.SetCurrentTile(symbol.GetIndex());


			// add it to our array to draw when hit
			pList_BlankReelOverlays.Add(pReelSymbol);

			// hide it if it has spit out some sounds via hydraSymbolStop!
			if (symbol.GetAnimationEnabled ()) 
			{
				// iSymbolIndex equals the list position only when Reset has cleared the list
				// first. Otherwise this hides a different overlay.
				pList_BlankReelOverlays.At(iSymbolIndex).SetVisible(false);
			}
		}
	}
}
