/*
 * Highlights the winning symbols of one line with overlay sprites cut from a tile map, one per
 * winning symbol, and makes them flash twice. CreatePayline builds the overlays and queues their
 * fades, Draw updates and draws them each frame, and Reset clears them. Reset must come before
 * each new line, because CreatePayline only appends to the list.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA
{
	public class GARRETRAPaylineRenderer : HydraPaylineRenderer
	{
		protected PhantomArrayList<PhantomSprite> pList_BlankReelOverlays = new PhantomArrayList<PhantomSprite>();

		protected int[][] paylines;
		
		protected float fPaylineCycleRate;

		protected PhantomTileMap pTileMap_BlankSymbolPaysOut;

		protected PhantomArrayList<HydraSymbol> pSymbols_SymbolBases;
		
		protected long i64BetPerLine;

		public GARRETRAPaylineRenderer (PhantomTileMap pTileMap_SymbolPays) : base (null, null)
		{
			pTileMap_BlankSymbolPaysOut = pTileMap_SymbolPays;
		}

		public override void Update ()
		{
			base.Update ();
		}

		public override void Draw ()
		{
			for (int i = 0; i < pList_BlankReelOverlays.Size(); i++) {
				pList_BlankReelOverlays[i].Update();
				pList_BlankReelOverlays[i].Draw();
			}
		}

		public override void CreatePayline (WinningLineInfo payline)
		{			
			pSymbols_SymbolBases = payline.GetSymbolsInPayline ();
			if (pSymbols_SymbolBases == null) {
				return;
			}
			
			for (int i = 0; i < pSymbols_SymbolBases.Size(); i++) {
				if (i < payline.winningSymbolCount) {
					
					// Each overlay starts fully faded, sits on its symbol's midpoint and shows the
					// tile matching the symbol's index. Overlays for symbols that are already
					// animating are hidden.
					PhantomSprite pMap = new PhantomSprite();
					pMap.CreateFromTileMap(pTileMap_BlankSymbolPaysOut);
					pMap.SetFadeLevel(0);
					pMap.SetMidPosition(pSymbols_SymbolBases[i].GetMidPosition ());
					pMap.SetCurrentTile(pSymbols_SymbolBases[i].GetIndex());
					pList_BlankReelOverlays.Add(pMap);
					
					if (pSymbols_SymbolBases[i].GetAnimationEnabled()) {
						
						pList_BlankReelOverlays[i].SetVisible(false);
					}
				}
			}
			
			BeginSymbolFlashing();
		}

		void BeginSymbolFlashing ()
		{
			// All overlays share one schedule. With a start time of 10000 ms, fades are queued at
			// 10500, 11000, 11500 and 12000 ms, alternating between fade levels 0 and 1.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS ();
			
			for (int i = 0; i < pList_BlankReelOverlays.Size(); i++) {
				
				float fAddition = fCurrentTime;
				
				fAddition += (float) 500;
				pList_BlankReelOverlays[i].QueueFade (fAddition, 0f, 1f, 10f);
				
				fAddition += (float) 500;
				pList_BlankReelOverlays[i].QueueFade (fAddition, 1f, 0f, 10f);
				
				fAddition += (float) 500;
				pList_BlankReelOverlays[i].QueueFade (fAddition, 0f, 1f, 10f);
				
				fAddition += (float) 500;
				pList_BlankReelOverlays[i].QueueFade (fAddition, 1f, 0f, 10f);
			}
		}
		
		public override void Reset ()
		{	
			pList_BlankReelOverlays.Clear();
		}

		public void SetPaylineCycleRate(float fCycle)
		{
			this.fPaylineCycleRate = fCycle;
		}
	}
}
