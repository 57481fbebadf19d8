/*
 * Holds one stacked-symbol animation on a reel: the rows it covers, its size and symbol type, and
 * the intro, main and wild-particle sprites built for it. Callers set the size, symbol type and
 * mid position before calling CreateStackAnimation, which picks assets from AlreVelAssetMap using
 * those values. After that, Update and Draw drive whichever sprites exist, and callers read and
 * set the intro-played flag.
 */
using System.Collections.Generic;
using UnityEngine;

using SymeTix.Phantom.Renderer;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	public class AlreVelSymbolAnimationStack
	{
		private List<int> rowsInStack;
		private int nStackSize;
		
		private PhantomSprite animation; 
		private PhantomSprite animationIntro;
		private PhantomSprite wildParticle; 
		
		private int nSymbolType;
		private AlreVelAssetMap pAssetMap;
		
		private List<PhantomRect> rects;
		private PhantomPoint stackMidPosition;
		private bool bHasAnimationIntroPlayed;
		
		private PhantomColor[] boarderColors;
		
		/// <summary>
		/// Takes the base symbol rect from ASSET.NULL and builds four clip rects with that rect's
		/// origin and width and heights of 1 to 4 symbol heights. They are indexed by stack size
		/// minus 1, so a 3-high stack uses rects[2].
		/// </summary>
		public AlreVelSymbolAnimationStack(AlreVelAssetMap assetMap)
		{
			rowsInStack = new List<int>(); 
			pAssetMap = assetMap;
			rects= new List<PhantomRect>();
			PhantomRect rect = pAssetMap.pCoords.GetRect(ASSET.NULL);
			float fSymbolHeight = rect.h;
			rects.Add(rect);
			
			rect = new PhantomRect(rect.x,rect.y,rect.w,fSymbolHeight*2);
			rects.Add(rect);
			
			rect = new PhantomRect(rect.x,rect.y,rect.w,fSymbolHeight*3);
			rects.Add(rect);
			
			rect = new PhantomRect(rect.x,rect.y,rect.w,fSymbolHeight*4);
			rects.Add(rect); 
			
				// Holds one border tint per symbol type 0 to 4; type 0 never uses its tint because
				// wild stacks take their own branch in CreateStackAnimation.
				boarderColors = new PhantomColor[5];
			boarderColors[0] = new PhantomColor(1,0,0,1);
			boarderColors[1] = new PhantomColor(1,0,0,1);
			boarderColors[2] = new PhantomColor(130.0f/255.0f,0.0f,200.0f/255.0f,1);
			boarderColors[3] = new PhantomColor(172.0f/255.0f,97.0f/255.0f,0.0f,1);
			boarderColors[4] = new PhantomColor(0, 250.0f/255.0f, 250.0f/255.0f, 1.0f);
		}
		
		public int GetStackSize(){
			return nStackSize;
		}
		
		public void SetStackSize(int stackSize){
			nStackSize = stackSize;
		}
		
		public int GetStackSymbolType(){
			return nSymbolType;
		}
		
		public void SetStackSymbolType(int symbolType){
			nSymbolType = symbolType;
		}
		
		
		public List<int> GetRowsInStack(){
			return rowsInStack;
		}
		
		public void AddRowForStack(int row){
			rowsInStack.Add(row);
		}
		
		public void SetStackMidPosition(PhantomPoint point){
			stackMidPosition = point;
		}
		
		public void CreateStackAnimation(){
			// Needs a stack size from 1 to 4, since rects and the per-size asset lists are indexed
			// with nStackSize-1, and uses whatever mid position has been set.
			if(nSymbolType == 0) //wild symbols
			{
				//do clip rect and create
				AnimatingAEComposition comp = pAssetMap.pAEComps_StackedWildSymbolAnims[nStackSize-1].Clone();
				comp.CreateRelativeClipRect(rects[nStackSize-1]);
				
				AnimatingAEComposition compIntro = pAssetMap.pAEComps_StackedWildSymbolAnimsIntros[nStackSize-1].Clone();
				compIntro.CreateRelativeClipRect(rects[nStackSize-1]);
				
				wildParticle = PhantomSpriteFactory.CreateParticleSprite(pAssetMap.pParticles_SymWILD[nStackSize-1].Clone(), stackMidPosition, 0,false,true); 
				animation = PhantomSpriteFactory.CreateAnimatingAECompSprite(comp, stackMidPosition,0);
				animationIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(compIntro, stackMidPosition,0);
			}
			else // any other symbols
			{
				AnimatingAEComposition comp;
				AnimatingAEComposition compIntro;
				// A stack shorter than 4 is built from a tall frame of its size. Layers 1 to 4 get
				// the type's border colour and layer 0 is replaced by the symbol's own animation.
				// A 4-high stack uses the symbol's stacked animation directly, clipped to
				// rects[3].
				if(nStackSize < 4)
				{
					comp = pAssetMap.pAEComps_TallSymbolAnims[nStackSize-1].Clone();
					comp.CreateRelativeClipRect(rects[nStackSize-1]);
					
					compIntro = pAssetMap.pAEComps_TallSymbolAnims[nStackSize-1].Clone();
					compIntro.CreateRelativeClipRect(rects[nStackSize-1]);
					
					for(int i=1;i<=4;i++){
						if(nSymbolType != 0){	
							comp.SetColorForLayer(i, boarderColors[nSymbolType]);
							compIntro.SetColorForLayer(i, boarderColors[nSymbolType]);
						}
					}
					PhantomSprite symbol = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComps_StackedSymbolAnims[nSymbolType].Clone(), new PhantomPoint(),1 );
					comp.ReplaceLayerWithPhantomSprite(0,symbol);
					symbol = PhantomSpriteFactory.CreateAnimatingAECompSprite( pAssetMap.pAEComps_StackedSymbolAnimsIntros[nSymbolType].Clone(), new PhantomPoint(),1 );
					compIntro.ReplaceLayerWithPhantomSprite(0,symbol);
				}
				else{
			
					comp = pAssetMap.pAEComps_StackedSymbolAnims[nSymbolType].Clone();
					comp.CreateRelativeClipRect(rects[nStackSize-1]);
					
					compIntro = pAssetMap.pAEComps_StackedSymbolAnimsIntros[nSymbolType].Clone();
					compIntro.CreateRelativeClipRect(rects[nStackSize-1]);
				}
				animation = PhantomSpriteFactory.CreateAnimatingAECompSprite(comp, stackMidPosition,0);
				animationIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(compIntro, stackMidPosition,0);
				
			}
			
		}
		
		public PhantomSprite GetStackAnimation(){
			return animation;
		}
		
		
		public PhantomSprite GetStackAnimationIntro(){
			return animationIntro;
		}
		
		public PhantomSprite GetStackedWildParticle(){
			return wildParticle;
		}
		
		public bool HasAnimationIntroPlayed(){
			return bHasAnimationIntroPlayed;
		}
		
		public void SetHasAnimationIntroPlayed(bool hasPlayed){
			bHasAnimationIntroPlayed = hasPlayed;
		}
		
		
		/// <summary>
		/// The null checks cover the time before CreateStackAnimation runs and non-wild stacks,
		/// which never get a particle.
		/// </summary>
		public void Update(){
			
			
			if(animationIntro != null){
				animationIntro.Update();
			}
			if(animation != null){
				animation.Update();
			}
			if(wildParticle !=null){
				wildParticle.Update();
			}
		}
		
		/// <summary>
		/// Drawing in this order puts the particle over the main animation and the main animation
		/// over the intro.
		/// </summary>
		public void Draw(){
			if(animationIntro != null){
				animationIntro.Draw();
			}
			if(animation != null){
				animation.Draw();
			}
			if(wildParticle !=null){
				wildParticle.Draw();
			}
		}

	}
	

}
