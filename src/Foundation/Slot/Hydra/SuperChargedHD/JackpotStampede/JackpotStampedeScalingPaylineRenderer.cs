/*
 * Renders a winning payline with scaled symbols and adds up to three wild overlay animations, each
 * carrying its own particle layer. SetWildSymbolAnimation fills a fixed pool of three overlay
 * sprites, and it must run before CreatePayline meets a wild, because pool entries start out null.
 * CreatePayline turns off kill symbol animation, lets the base class build the payline, restarts
 * bonus symbols with their particles cleared, and gives each wild or super wild among the winning
 * symbols the next pooled overlay. Update and Draw drive those overlays from the shared
 * winning-symbol scale sprite, and Reset rewinds the pool for the next payline.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.SuperChargedHD.JackpotStampede
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class JackpotStampedeScalingPaylineRenderer : HydraSymbolScalingPaylineRenderer
	{
		/// <summary>
		/// Fixed pool of three overlays, handed out in order by CreatePayline through
		/// wildAnimCounter.
		/// </summary>
		protected PhantomSprite[] pSprite_Wild = new PhantomSprite[3];
		/// <summary>
		/// Overlays active for the current payline, kept parallel to iWildSymbolIndex: entry i of
		/// both lists pairs a sprite with the symbol base index it sits over.
		/// </summary>
		protected List<PhantomSprite> pSprites_WildSymbol = new List<PhantomSprite>();
		protected List<int> iWildSymbolIndex = new List<int>();

		/// <summary>
		/// Index of the last pool entry handed out; -1 means none yet, so the first wild raises it
		/// to 0.
		/// </summary>
		private int wildAnimCounter = -1;

		public JackpotStampedeScalingPaylineRenderer(HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc globalScaleFunc, HydraWinstack winstack, float fMaxScale, float fScaleDuration, PhantomPoint pMinScalePoint, PhantomTexture shadowTexture, PhantomTexture outlineTexture, PhantomTexture symbolVoidTexture, PhantomPoint maxShadowOffset)
			: base(globalScaleFunc, winstack, fMaxScale, fScaleDuration, pMinScalePoint, shadowTexture, outlineTexture, symbolVoidTexture, maxShadowOffset)
		{
		}

		/// <summary>
		/// Each pool entry gets its own clone of the composition and particle system, so the three
		/// overlays animate independently; the centred particle sprite replaces layer 9, the wild
		/// particle attach layer in the enums.
		/// </summary>
		public void SetWildSymbolAnimation(AnimatingAEComposition aecomp, PhantomParticleSystem pParticle, int particleAttachLayer)
		{
			int i = 0;
			for (i = 0; i < this.pSprite_Wild.Length; i++)
			{
				this.pSprite_Wild[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp.Clone(), default(PhantomPoint), 1f);
				PhantomSprite phantomSprite = PhantomSpriteFactory.CreateParticleSprite(pParticle.Clone(), new PhantomPoint(0.5f, 0.5f), 1f, true, true);
				this.pSprite_Wild[i].GetAEComp().ReplaceLayerWithPhantomSprite(9, phantomSprite, false);
			}
		}

		public override void Update()
		{
			this.pSprite_WinningSymbolScale.Update();
			// Clearing bBeShouldBeScaling inside the block makes this fade-out run once per
			// completed scale rather than on every later frame.
			if (this.pSprite_WinningSymbolScale.ActionsComplete() && this.bShouldBeScaling)
			{
				this.bShouldBeScaling = false;
				for (int i = 0; i < this.pSymbols_SymbolClones.Size(); i++)
				{
					this.pSymbols_SymbolClones[i].StopAnimation();
				}
				for (int j = 0; j < this.pSprites_SymbolShadows.Size(); j++)
				{
					if (this.pSprites_SymbolShadows[j] != null)
					{
						this.pSprites_SymbolShadows[j].SetFadeLevel(0f);
					}
				}
				for (int k = 0; k < this.pSprites_SymbolOutlines.Size(); k++)
				{
					if (this.pSprites_SymbolOutlines[k] != null)
					{
						this.pSprites_SymbolOutlines[k].SetFadeLevel(0f);
					}
				}
				for (int l = 0; l < this.pSprites_SymbolVoids.Size(); l++)
				{
					if (this.pSprites_SymbolVoids[l] != null)
					{
						this.pSprites_SymbolVoids[l].SetFadeLevel(0f);
					}
				}
				for (int m = 0; m < this.pSprites_WildSymbol.Count; m++)
				{
					if (this.pSprites_WildSymbol[m] != null)
					{
						this.pSprites_WildSymbol[m].StopAnimation();
						this.pSprites_WildSymbol[m].SetFadeLevel(0f);
					}
				}
			}
			// Overlays keep updating every frame, even after they have been faded to zero.
			for (int n = 0; n < this.pSprites_WildSymbol.Count; n++)
			{
				if (this.pSprites_WildSymbol[n] != null)
				{
					this.pSprites_WildSymbol[n].Update();
				}
			}
		}

		public override void Draw()
		{
			base.Draw();
			// One scale serves all overlays: the reel plate global scale times the current
			// winning-symbol scale, so they grow with the scaled symbols.
			RenderTransform renderTransform = new RenderTransform(0f, new PhantomColor(1f, 1f, 1f, 1f), this.getReelplateGlobalScale() * this.pSprite_WinningSymbolScale.GetScale());
			for (int i = 0; i < this.pSprites_WildSymbol.Count; i++)
			{
				if (this.pSprites_WildSymbol[i] != null)
				{
					// The position comes from the midpoint of the overlay's own symbol base, the
					// reel plate minimum point and the current scale, so each overlay tracks its
					// scaled symbol.
					PhantomPoint phantomPoint = PhantomUtil.InterpolatePointsGlobally(this.pSymbols_SymbolBases[this.iWildSymbolIndex[i]].GetMidPosition(), this.pPoint_ReelPlateMin, this.pSprite_WinningSymbolScale.GetScale());
					this.pSprites_WildSymbol[i].SetMidPosition(phantomPoint);
					this.pSprites_WildSymbol[i].SetScale(renderTransform.globalScale);
					this.pSprites_WildSymbol[i].Draw();
				}
			}
		}

		public override void CreatePayline(WinningLineInfo payline)
		{
			PhantomArrayList<HydraSymbol> symbolsInPayline = payline.GetSymbolsInPayline();
			for (int i = 0; i < symbolsInPayline.Size(); i++)
			{
				HydraSymbol hydraSymbol = symbolsInPayline.At(i);
				// Index 13 is SYMBOL_KILL; its animation is turned off before base.CreatePayline
				// builds the payline from these symbols.
				if (hydraSymbol.GetIndex() == 13)
				{
					hydraSymbol.SetAnimationEnabled(false);
				}
			}
			base.CreatePayline(payline);
			// Only the first winningSymbolCount symbol bases are examined.
			for (int j = 0; j < this.pSymbols_SymbolBases.Size(); j++)
			{
				if (j < payline.winningSymbolCount)
				{
					HydraSymbol hydraSymbol2 = this.pSymbols_SymbolBases[j];
					// Index 14 is SYMBOL_BONUS: particles on layer 2 of its last animation are
					// killed before the restart, so an earlier burst does not carry over.
					if (hydraSymbol2.GetIndex() == 14)
					{
						hydraSymbol2.GetAECompSymbolAnimations().Last().GetAEComp().GetLayer(2).GetReplacementSprite()
							.KillParticles();
						hydraSymbol2.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
					}
					// Index 0 is SYMBOL_WILD and 12 is SYMBOL_SUPER_WILD. With wilds at bases 1
					// and 3, the counter goes 0 then 1, giving the lists [pool 0, pool 1] and [1,
					// 3].
					if (hydraSymbol2.GetIndex() == 0 || hydraSymbol2.GetIndex() == 12)
					{
						this.wildAnimCounter++;
						this.pSprite_Wild[this.wildAnimCounter].StopAnimation();
						this.pSprite_Wild[this.wildAnimCounter].GetAEComp().GetLayer(9).GetReplacementSprite()
							.KillParticles();
						// Fade level 1 undoes the zero fade that Update applied when the previous
						// scale finished.
						this.pSprite_Wild[this.wildAnimCounter].SetFadeLevel(1f);
						this.pSprite_Wild[this.wildAnimCounter].StartAnimation();
						this.pSprites_WildSymbol.Add(this.pSprite_Wild[this.wildAnimCounter]);
						this.iWildSymbolIndex.Add(j);
					}
				}
			}
		}

		public override void Reset()
		{
			// Bonus clones have their layer 2 particles killed before the base reset runs.
			for (int i = 0; i < this.pSymbols_SymbolClones.Size(); i++)
			{
				if (this.pSymbols_SymbolClones[i].GetIndex() == 14)
				{
					this.pSymbols_SymbolClones[i].GetAECompSymbolAnimations().Last().GetAEComp().GetLayer(2).GetReplacementSprite()
						.KillParticles();
				}
			}
			base.Reset();
			// Runs after base.Reset, so the next payline starts again at pool entry 0 with empty
			// lists.
			this.wildAnimCounter = -1;
			this.iWildSymbolIndex.Clear();
			this.pSprites_WildSymbol.Clear();
		}
	}
}
