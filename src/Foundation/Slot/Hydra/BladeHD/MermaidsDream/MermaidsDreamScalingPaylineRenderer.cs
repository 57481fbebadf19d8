/*
 * Extends the scaling payline renderer with particle effects on winning wild and bonus symbols.
 * InitParticleSymbolAniamtions must run first: it wraps ten particle systems per effect as
 * sprites. CreatePayline clears all particles, clones and hides each winning symbol, and queues
 * the effect for its symbol index. Update advances every sprite each frame, and Draw places each
 * active effect over its symbol, using the symbol's position in the payline as the sprite slot.
 * The scale and fade follow the winning-symbol zoom.
 */
using System.Xml.Serialization;
using SimpleJSON;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MermaidsDream
{
	/// <summary>
	/// Mermaids dream scaling payline renderer.
	/// </summary>
	public class MermaidsDreamScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
	{
		/// <summary>
		/// Ten sprites per effect, indexed by a symbol's position in the current payline, not by
		/// reel or row.
		/// </summary>
		private PhantomSprite[]  pSprite_BonusBottom = new PhantomSprite[10];
		private PhantomSprite[]  pSprite_BonusTop = new PhantomSprite[10];
		private PhantomSprite[]  pSprite_FSBonusBottom = new PhantomSprite[10];
		private PhantomSprite[]  pSprite_FSBonusTop = new PhantomSprite[10];
		private PhantomSprite[]  pSprite_FSWildBottom = new PhantomSprite[10];
		private PhantomSprite[]  pSprite_FSWildTop = new PhantomSprite[10];
		private PhantomSprite[]  pSprite_WildBottom = new PhantomSprite[10];
		private PhantomSprite[]  pSprite_WildTop = new PhantomSprite[10];
		
		/// <summary>
		/// Only forwards the scaling, shadow, outline and void settings to the base renderer.
		/// </summary>
		public MermaidsDreamScalingPaylineRenderer (HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset) : base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
		{
			return;
		}

		/// <summary>
		/// Creates a new payline.
		/// </summary>
		/// <param name='payline'>
		/// Payline.
		/// </param>
		public override void CreatePayline (WinningLineInfo payline)
		{
			// The winstack is told about the payline before the null check below, so it is updated
			// even when the payline has no symbols.
			if (pWinstack != null)
			{
				pWinstack.SetPaylineToDisplay (payline);
			}
		
			this.pSymbols_SymbolBases = payline.GetSymbolsInPayline ();
			
			if (this.pSymbols_SymbolBases == null)
			{
				return;
			}
			
			int iNumWinningSymbols = 0;
			
			// Scatter-style and bonus wins light every listed symbol. A normal line lights only
			// winningSymbolCount of them; for example, a 3-of-a-kind on a five-symbol line
			// animates positions 0 to 2.
			if (payline.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS ||
			    payline.winningLineType == WinningLineTypes.BONUS)
			{
				iNumWinningSymbols = this.pSymbols_SymbolBases.Size();
			}
			else
			{
				iNumWinningSymbols = payline.winningSymbolCount;	
			}
			
			// clean up all particles before the new payline is shown
			ClearParticles ();
			
			for (int iii = 0; iii < iNumWinningSymbols; ++iii)
			{
				// This guards against winningSymbolCount exceeding the number of symbols actually
				// listed.
				if (iii < payline.GetSymbolsInPayline().Size())
				{
					HydraSymbol symBase = this.pSymbols_SymbolBases [iii];
					// The clone is what gets drawn and scaled, while the base symbol is hidden
					// further down so it does not show beneath the clone.
					HydraSymbol symClone = symBase.Clone (false);
						
					if (symBase.GetAnimatingComposition ().IsAnimating () || this.bShouldAllClonedSymbolsAnimate)
					{
						symClone.StartAnimation (WinningLineTypes.NORMAL_PAYLINE, false);
					}
					
					// Position iii selects the sprite slot, so each winning symbol drives its own
					// particle instance.
					AnimateParticle(iii, symBase.GetIndex());
					
					this.pSymbols_SymbolClones.Add (symClone);
					
					symBase.SetVisibility (false);
					
					PhantomSprite symShadow = CreateShadowSprite (symBase);
					this.pSprites_SymbolShadows.Add (symShadow);
					
					PhantomSprite symOutline = CreateOutlineSprite (symBase);
					this.pSprites_SymbolOutlines.Add (symOutline);
					
					PhantomSprite symVoid = CreateVoidSprite (symBase);
					if (symVoid != null)
					{
						this.pSprites_SymbolVoids.Add (symVoid);
					}				
				}
			}
			
			// Scaling starts from 0 once all clones, shadows, outlines and voids have been
			// collected.
			this.BeginWinningSymbolScaling (0f);
		}

		public override void Draw ()
		{
			// The base draws the scaled symbols first, so the particle effects below render on top
			// of them.
			base.Draw ();
			
			int iii;
			
			// The fraction (scale - 1) / (max - 1) runs from 0 at rest to 1 at full zoom. With a
			// max of 1.5 and a scale of 1.25 it is 0.5, and it is passed with 1 and 0 to
			// InterpolateNumbers.
			float fadeLevel = this.InterpolateNumbers(1f, 0f, (pSprite_WinningSymbolScale.GetScale() - 1f) / (this.fMaxSymbolScale - 1f));
			
			// Only globalScale is read from this transform: the reel plate's global scale times
			// the current winning-symbol scale.
			RenderTransform rtIn = new RenderTransform(0f, new PhantomColor(1f, 1f, 1f, 1f), this.getReelplateGlobalScale() * this.pSprite_WinningSymbolScale.GetScale());
			
			// draw the particle effects of the winning bonus and wild symbols
			for (iii = 0; iii < this.pSymbols_SymbolClones.Size (); iii++)
			{
				// Indices 20, 19, 43, 42, 22, 21, 1 and 0 are the bonus and wild halves in the
				// asset map's symbol lists. Each branch repositions its sprite from the symbol's
				// midpoint scaled about the reel plate minimum, so the effect tracks the zoom.
				if (pSymbols_SymbolBases[iii].GetIndex() == 20 && pSprite_BonusBottom[iii] != null)
				{
					PhantomPoint pSymbolMidPosition = PhantomUtil.InterpolatePointsGlobally (pSymbols_SymbolBases [iii].GetMidPosition (),
					                                                         this.pPoint_ReelPlateMin,
					                                                         pSprite_WinningSymbolScale.GetScale ());
					
					pSprite_BonusBottom[iii].SetFadeLevel (fadeLevel);
					pSprite_BonusBottom[iii].SetMidPosition (pSymbolMidPosition);
					pSprite_BonusBottom[iii].SetScale (rtIn.globalScale);
					pSprite_BonusBottom[iii].Draw ();
				}
				else if (pSymbols_SymbolBases[iii].GetIndex() == 19 && pSprite_BonusTop[iii] != null)
				{
					PhantomPoint pSymbolMidPosition = PhantomUtil.InterpolatePointsGlobally (pSymbols_SymbolBases [iii].GetMidPosition (),
					                                                         this.pPoint_ReelPlateMin,
					                                                         pSprite_WinningSymbolScale.GetScale ());
					
					pSprite_BonusTop[iii].SetFadeLevel (fadeLevel);
					pSprite_BonusTop[iii].SetMidPosition (pSymbolMidPosition);
					pSprite_BonusTop[iii].SetScale (rtIn.globalScale);
					pSprite_BonusTop[iii].Draw ();
				}
				else if (pSymbols_SymbolBases[iii].GetIndex() == 43 && pSprite_FSBonusBottom[iii] != null)
				{
					PhantomPoint pSymbolMidPosition = PhantomUtil.InterpolatePointsGlobally (pSymbols_SymbolBases [iii].GetMidPosition (),
					                                                         this.pPoint_ReelPlateMin,
					                                                         pSprite_WinningSymbolScale.GetScale ());
					
					pSprite_FSBonusBottom[iii].SetFadeLevel (fadeLevel);
					pSprite_FSBonusBottom[iii].SetMidPosition (pSymbolMidPosition);
					pSprite_FSBonusBottom[iii].SetScale (rtIn.globalScale);
					pSprite_FSBonusBottom[iii].Draw ();
				}
				else if (pSymbols_SymbolBases[iii].GetIndex() == 42 && pSprite_FSBonusTop[iii] != null)
				{
					PhantomPoint pSymbolMidPosition = PhantomUtil.InterpolatePointsGlobally (pSymbols_SymbolBases [iii].GetMidPosition (),
					                                                         this.pPoint_ReelPlateMin,
					                                                         pSprite_WinningSymbolScale.GetScale ());
					
					pSprite_FSBonusTop[iii].SetFadeLevel (fadeLevel);
					pSprite_FSBonusTop[iii].SetMidPosition (pSymbolMidPosition);
					pSprite_FSBonusTop[iii].SetScale (rtIn.globalScale);
					pSprite_FSBonusTop[iii].Draw ();
				}
				else if (pSymbols_SymbolBases[iii].GetIndex() == 22 && pSprite_FSWildBottom[iii] != null)
				{
					PhantomPoint pSymbolMidPosition = PhantomUtil.InterpolatePointsGlobally (pSymbols_SymbolBases [iii].GetMidPosition (),
					                                                         this.pPoint_ReelPlateMin,
					                                                         pSprite_WinningSymbolScale.GetScale ());
					
					pSprite_FSWildBottom[iii].SetFadeLevel (fadeLevel);
					pSprite_FSWildBottom[iii].SetMidPosition (pSymbolMidPosition);
					pSprite_FSWildBottom[iii].SetScale (rtIn.globalScale);
					pSprite_FSWildBottom[iii].Draw ();
				}
				else if (pSymbols_SymbolBases[iii].GetIndex() == 21 && pSprite_FSWildTop[iii] != null)
				{
					PhantomPoint pSymbolMidPosition = PhantomUtil.InterpolatePointsGlobally (pSymbols_SymbolBases [iii].GetMidPosition (),
					                                                         this.pPoint_ReelPlateMin,
					                                                         pSprite_WinningSymbolScale.GetScale ());
					
					pSprite_FSWildTop[iii].SetFadeLevel (fadeLevel);
					pSprite_FSWildTop[iii].SetMidPosition (pSymbolMidPosition);
					pSprite_FSWildTop[iii].SetScale (rtIn.globalScale);
					pSprite_FSWildTop[iii].Draw ();
				}
				else if (pSymbols_SymbolBases[iii].GetIndex() == 1 && pSprite_WildBottom[iii] != null)
				{
					PhantomPoint pSymbolMidPosition = PhantomUtil.InterpolatePointsGlobally (pSymbols_SymbolBases [iii].GetMidPosition (),
					                                                         this.pPoint_ReelPlateMin,
					                                                         pSprite_WinningSymbolScale.GetScale ());
					
					pSprite_WildBottom[iii].SetFadeLevel (fadeLevel);
					pSprite_WildBottom[iii].SetMidPosition (pSymbolMidPosition);
					pSprite_WildBottom[iii].SetScale (rtIn.globalScale);
					pSprite_WildBottom[iii].Draw ();
				}
				else if (pSymbols_SymbolBases[iii].GetIndex() == 0 && pSprite_WildTop[iii] != null)
				{
					PhantomPoint pSymbolMidPosition = PhantomUtil.InterpolatePointsGlobally (pSymbols_SymbolBases [iii].GetMidPosition (),
					                                                         this.pPoint_ReelPlateMin,
					                                                         pSprite_WinningSymbolScale.GetScale ());
					
					pSprite_WildTop[iii].SetFadeLevel (fadeLevel);
					pSprite_WildTop[iii].SetMidPosition (pSymbolMidPosition);
					pSprite_WildTop[iii].SetScale (rtIn.globalScale);
					pSprite_WildTop[iii].Draw ();
				}
			}
		}
		
		private void AnimateParticle(int iSymbol, int iIndex)
		{
			// All effects queued by one CreatePayline share this start time.
			float timeMS = PhantomUtil.PhantomGetTimeMS();		
		
			// Indices other than the eight wild and bonus halves queue nothing.
			if (iIndex == 19)
			{
				pSprite_BonusTop[iSymbol].QueueStartAnimation(timeMS);
			}
			else if (iIndex == 20)
			{
				pSprite_BonusBottom[iSymbol].QueueStartAnimation(timeMS);
			}
			else if (iIndex == 0)
			{
				pSprite_WildTop[iSymbol].QueueStartAnimation(timeMS);
			}
			else if (iIndex == 1)
			{
				pSprite_WildBottom[iSymbol].QueueStartAnimation(timeMS);
			}
			else if (iIndex == 42)
			{
				pSprite_FSBonusTop[iSymbol].QueueStartAnimation(timeMS);
			}
			else if (iIndex == 43)
			{
				pSprite_FSBonusBottom[iSymbol].QueueStartAnimation(timeMS);
			}
			else if (iIndex == 21)
			{
				pSprite_FSWildTop[iSymbol].QueueStartAnimation(timeMS);
			}
			else if (iIndex == 22)
			{
				pSprite_FSWildBottom[iSymbol].QueueStartAnimation(timeMS);
			}
		}
		
		/// <summary>
		/// Every sprite of all eight arrays is reset, whether or not it was playing.
		/// </summary>
		private void ClearParticles()
		{
			int iii;
			
			float timeMS = PhantomUtil.PhantomGetTimeMS();			

			for (iii = 0; iii < 10; ++iii)
			{
				// The pending queue is emptied first, so any start queued for an earlier payline
				// cannot run after the stop and kill queued here.
				pSprite_BonusBottom[iii].ClearActionsQueue();
				pSprite_BonusBottom[iii].QueueStopAnimation(timeMS);
				pSprite_BonusBottom[iii].QueueKillParticles(timeMS);

				pSprite_BonusTop[iii].ClearActionsQueue();
				pSprite_BonusTop[iii].QueueStopAnimation(timeMS);
				pSprite_BonusTop[iii].QueueKillParticles(timeMS);

				pSprite_FSBonusBottom[iii].ClearActionsQueue();
				pSprite_FSBonusBottom[iii].QueueStopAnimation(timeMS);
				pSprite_FSBonusBottom[iii].QueueKillParticles(timeMS);

				pSprite_FSBonusTop[iii].ClearActionsQueue();
				pSprite_FSBonusTop[iii].QueueStopAnimation(timeMS);
				pSprite_FSBonusTop[iii].QueueKillParticles(timeMS);

				pSprite_FSWildBottom[iii].ClearActionsQueue();
				pSprite_FSWildBottom[iii].QueueStopAnimation(timeMS);
				pSprite_FSWildBottom[iii].QueueKillParticles(timeMS);

				pSprite_FSWildTop[iii].ClearActionsQueue();
				pSprite_FSWildTop[iii].QueueStopAnimation(timeMS);
				pSprite_FSWildTop[iii].QueueKillParticles(timeMS);

				pSprite_WildBottom[iii].ClearActionsQueue();
				pSprite_WildBottom[iii].QueueStopAnimation(timeMS);
				pSprite_WildBottom[iii].QueueKillParticles(timeMS);

				pSprite_WildTop[iii].ClearActionsQueue();
				pSprite_WildTop[iii].QueueStopAnimation(timeMS);
				pSprite_WildTop[iii].QueueKillParticles(timeMS);
			}
		}

		/// <summary>
		/// All 80 particle sprites are updated every frame, idle ones included, so queued stops and
		/// kills take effect.
		/// </summary>
		public override void Update ()
		{
			base.Update ();

			for (int iii = 0; iii < 10; ++iii)
			{
				pSprite_BonusBottom[iii].Update();
				pSprite_BonusTop[iii].Update();
				pSprite_FSBonusBottom[iii].Update();
				pSprite_FSBonusTop[iii].Update();
				pSprite_FSWildBottom[iii].Update();
				pSprite_FSWildTop[iii].Update();
				pSprite_WildBottom[iii].Update();
				pSprite_WildTop[iii].Update();
			}
		}
		
		/// <summary>
		/// The parameter order (BonusBottom, BonusTop, FSBonusBottom, FSBonusTop, FSWildBottom,
		/// FSWildTop, WildBottom, WildTop) is not the asset map's field order, so callers must
		/// match arrays by name. Each array needs at least ten entries.
		/// </summary>
		public void InitParticleSymbolAniamtions(PhantomParticleSystem [] pPart_BonusBottom,
									PhantomParticleSystem [] pPart_BonusTop,
									PhantomParticleSystem [] pPart_FSBonusBottom,
									PhantomParticleSystem [] pPart_FSBonusTop,
									PhantomParticleSystem [] pPart_FSWildBottom,
									PhantomParticleSystem [] pPart_FSWildTop,
									PhantomParticleSystem [] pPart_WildBottom,
									PhantomParticleSystem [] pPart_WildTop)
		{
			for (int iii = 0; iii < 10; ++iii)
			{
				// A new sprite is created for every slot, so calling this again replaces all
				// earlier sprites.
				pSprite_BonusBottom[iii] = new PhantomSprite();
				pSprite_BonusBottom[iii].CreateFromParticleSystem(pPart_BonusBottom[iii]);
				
				pSprite_BonusTop[iii] = new PhantomSprite();
				pSprite_BonusTop[iii].CreateFromParticleSystem(pPart_BonusTop[iii]);
				
				pSprite_FSBonusBottom[iii] = new PhantomSprite();
				pSprite_FSBonusBottom[iii].CreateFromParticleSystem(pPart_FSBonusBottom[iii]);
				
				pSprite_FSBonusTop[iii] = new PhantomSprite();
				pSprite_FSBonusTop[iii].CreateFromParticleSystem(pPart_FSBonusTop[iii]);
				
				pSprite_FSWildBottom[iii] = new PhantomSprite();
				pSprite_FSWildBottom[iii].CreateFromParticleSystem(pPart_FSWildBottom[iii]);
				
				pSprite_FSWildTop[iii] = new PhantomSprite();
				pSprite_FSWildTop[iii].CreateFromParticleSystem(pPart_FSWildTop[iii]);
				
				pSprite_WildBottom[iii] = new PhantomSprite();
				pSprite_WildBottom[iii].CreateFromParticleSystem(pPart_WildBottom[iii]);
				
				pSprite_WildTop[iii] = new PhantomSprite();
				pSprite_WildTop[iii].CreateFromParticleSystem(pPart_WildTop[iii]);
			}
		}
	}
}
