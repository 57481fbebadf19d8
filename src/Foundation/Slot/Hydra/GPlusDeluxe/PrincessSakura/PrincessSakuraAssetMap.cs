/*
 * Loads and keeps the game's symbol tiles, compositions, particles and sounds, and runs a per-spin
 * overlay of bonus-hit, wild and wild-multiplier sprites over the reels. InitializeAssets fetches
 * everything from the bundle, building one static tile map per symbol set with an animating tile
 * map per symbol on top. During a spin, PlayBonusHit, AddWildSprite and AddWildMultiplierSprite
 * supply sprites that UpdateSymbolOverlayLayer advances and RenderSymbolOverlayLayer draws.
 * ResetSpinBasedVariables clears this overlay, and iCurrentReelSet picks which bonus-hit animation
 * is used.
 */
using RENNOTIA.Phantom;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.PrincessSakura
{
	public class PrincessSakuraAssetMap : AssetMap, IHydraGPlusDeluxeSlotGameSprites, IHydraGPlusDeluxeSprites
	{
		private const int CONST_MAX_BONUS_HIT_SPRITES = 5;

		private const int CONST_NUM_HELP_PAGES = 4;

		public PhantomTileMap pTileMap_MainStaticSymbols;

		public PhantomTileMap pTileMap_FreeStaticSymbols;

		public PhantomTileMap pTileMap_WildStaticSymbols;

		public AnimatingTileMap[] pAnimTileMap_Main;

		public AnimatingTileMap[] pAnimTileMap_Free;

		public AnimatingTileMap[] pAnimTileMap_Wild;

		public AnimatingAEComposition aeComp_ReelPlate;

		public AnimatingAEComposition aeComp_SYM_Sakura;

		public AnimatingAEComposition aeComp_SYM_FS_Sakura;

		public AnimatingAEComposition aeComp_SYM_SakuraHit;

		public AnimatingAEComposition aeComp_SYM_FS_SakuraHit;

		public AnimatingAEComposition aeComp_WildReel2;

		public AnimatingAEComposition aeComp_WildReel3;

		public AnimatingAEComposition aeComp_WildReel4;

		public AnimatingAEComposition aeComp_2XWild;

		public AnimatingAEComposition aeComp_3XWild;

		public PhantomParticleSystem pParticle_WildHit2;

		public PhantomParticleSystem pParticle_WildHit3;

		public PhantomSample pSample_WildHit;

		public PhantomSample pSample_ExpandingWild2;

		public PhantomSample pSample_ExpandingWild3;

		public PhantomSample pSample_FSMusicIntro;

		public PhantomSample pSample_FSMusicLoop;

		public PhantomSample pSample_FSMusicEnd;

		/// <summary>
		/// Filled at slots 0 to 3 from the four PAY compositions in InitializeAssets.
		/// </summary>
		public AnimatingAEComposition[] aeComps_HelpPages = new AnimatingAEComposition[4];

		public MathLoader ml_PrincessSakura;

		/// <summary>
		/// Read only by PlayBonusHit: 0 selects the base-game hit animation and any other value
		/// selects the free-spin one.
		/// </summary>
		public int iCurrentReelSet;

		private PhantomArrayList<PhantomSprite> pList_BonusHitSprites = new PhantomArrayList<PhantomSprite>();

		private PhantomArrayList<PhantomSprite> pList_WildSprites = new PhantomArrayList<PhantomSprite>();

		/// <summary>
		/// Starts as an empty sprite so Update, Draw and SetFadeLevel have an object to act on
		/// before AddWildMultiplierSprite replaces it.
		/// </summary>
		private PhantomSprite pWildMultiplier = new PhantomSprite();

		public PrincessSakuraAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			string[] strMainTileNames = new string[11]
			{
				"SYM_XX_Buddha",
				"SYM_XX_Fish",
				"SYM_BG_House",
				"SYM_BG_Bridge",
				"SYM_BG_Flower",
				"SYM_BG_Lamp",
				"SYM_BG_Bird",
				"SYM_BG_A",
				"SYM_BG_K",
				"SYM_BG_Q",
				"SYM_BG_J"
			};
			pTileMap_MainStaticSymbols = GetPhantomTileMap(strMainTileNames);
			string[] strFreeTileNames = new string[11]
			{
				"SYM_XX_Buddha",
				"SYM_XX_Fish",
				"SYM_FS_House",
				"SYM_FS_Bridge",
				"SYM_FS_Flower",
				"SYM_FS_Lamp",
				"SYM_FS_Bird",
				"SYM_FS_A",
				"SYM_FS_K",
				"SYM_FS_Q",
				"SYM_FS_J"
			};
			pTileMap_FreeStaticSymbols = GetPhantomTileMap(strFreeTileNames);
			// Both arrays have 12 slots but the loop fills only indices 0 to 10, one per tile
			// name, so slot 11 stays null.
			pAnimTileMap_Main = new AnimatingTileMap[12];
			pAnimTileMap_Free = new AnimatingTileMap[12];
			for (int i = 0; i < 12; i++)
			{
				if (i < 11)
				{
					// Animating tile i is built on static tile i of the same set, so index order
					// must match the name arrays above.
					pAnimTileMap_Main[i] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, i);
					pAnimTileMap_Free[i] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, i);
				}
			}
			string[] strWildTileNames = new string[3]
			{
				"PLT_XX_R2Lock",
				"PLT_XX_R3Lock",
				"PLT_XX_R4Lock"
			};
			pTileMap_WildStaticSymbols = GetPhantomTileMap(strWildTileNames);
			pAnimTileMap_Wild = new AnimatingTileMap[3];
			// One animating tile per lock plate, indices 0 to 2 matching strWildTileNames.
			for (int j = 0; j < 3; j++)
			{
				pAnimTileMap_Wild[j] = new AnimatingTileMap(pTileMap_WildStaticSymbols, null, j);
			}
			aeComp_ReelPlate = GetAeComposition("PLT_XX_AECompData");
			aeComp_SYM_Sakura = GetAeComposition("Anims_ALL_Sakura_BG_AECompData");
			aeComp_SYM_FS_Sakura = GetAeComposition("Anims_ALL_Sakura_FS_AECompData");
			aeComp_SYM_SakuraHit = GetAeComposition("Anims_ALL_SakuraHit_BG_AECompData");
			aeComp_SYM_FS_SakuraHit = GetAeComposition("Anims_ALL_SakuraHit_FS_AECompData");
			aeComp_WildReel2 = GetAeComposition("PLT_ALL_WildReel2_AECompData");
			aeComp_WildReel3 = GetAeComposition("PLT_ALL_WildReel3_AECompData");
			aeComp_WildReel4 = GetAeComposition("PLT_ALL_WildReel4_AECompData");
			aeComp_2XWild = GetAeComposition("Anims_ALL_2X_AECompData");
			aeComp_3XWild = GetAeComposition("Anims_ALL_3X_AECompData");
			aeComps_HelpPages[0] = GetAeComposition("PLT_PAY1_AECompData");
			aeComps_HelpPages[1] = GetAeComposition("PLT_PAY2_AECompData");
			aeComps_HelpPages[2] = GetAeComposition("PLT_PAY3_AECompData");
			aeComps_HelpPages[3] = GetAeComposition("PLT_PAY4_AECompData");
			pParticle_WildHit2 = GetParticleSystem("PedalFlip2");
			pParticle_WildHit2.ActivateFullOffset();
			pParticle_WildHit2.ActivateNewStyleClipping();
			pParticle_WildHit3 = GetParticleSystem("PedalFlip3");
			pParticle_WildHit3.ActivateFullOffset();
			pParticle_WildHit3.ActivateNewStyleClipping();
			pSample_WildHit = GetPhantomSample("WildHit");
			pSample_ExpandingWild2 = GetPhantomSample("ExpandingWild2");
			pSample_ExpandingWild3 = GetPhantomSample("ExpandingWild3");
			pSample_FSMusicIntro = GetPhantomSample("KoiMusicIntroDebranded");
			pSample_FSMusicLoop = GetPhantomSample("KoiFSMusicLoop");
			pSample_FSMusicEnd = GetPhantomSample("KoiFSMusicEnd");
			ml_PrincessSakura = GetMathLoader();
		}

		public void AddWildMultiplierSprite(PhantomSprite pSprite)
		{
			pWildMultiplier = pSprite;
		}

		public void AddWildSprite(PhantomSprite pSprite)
		{
			// The animation is started on add, so callers pass a sprite that is not yet running.
			pSprite.StartAnimation();
			pList_WildSprites.Add(pSprite);
		}

		public void ClearWildSprites()
		{
			pList_WildSprites.Clear();
		}

		public void PlayBonusHit(PhantomPoint pPoint, float fTime)
		{
			PhantomSprite pPhantomSprite;
			// Both branches queue the same timeline and differ only in the composition. Example:
			// fTime 0.5 with a 2-second composition starts and fades to level 1 at 0.5, then
			// queues a fade to 0 at 2.5.
			if (iCurrentReelSet == 0)
			{
				AnimatingAEComposition animatingAEComposition = aeComp_SYM_SakuraHit;
				// A clone is handed to the sprite and the shared composition is kept only for its
				// duration.
				pPhantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition.Clone(), pPoint, 0f);
				pPhantomSprite.QueueStartAnimation(fTime);
				pPhantomSprite.QueueFade(fTime, 1f, 0f);
				fTime += animatingAEComposition.GetAnimationDuration();
				pPhantomSprite.QueueFade(fTime, 0f);
			}
			else
			{
				AnimatingAEComposition animatingAEComposition2 = aeComp_SYM_FS_SakuraHit;
				pPhantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition2.Clone(), pPoint, 0f);
				pPhantomSprite.QueueStartAnimation(fTime);
				pPhantomSprite.QueueFade(fTime, 1f, 0f);
				fTime += animatingAEComposition2.GetAnimationDuration();
				pPhantomSprite.QueueFade(fTime, 0f);
			}
			// The sprite persists in the list until ResetSpinBasedVariables clears it.
			pList_BonusHitSprites.Add(pPhantomSprite);
		}

		public void ResetSpinBasedVariables()
		{
			pList_BonusHitSprites.Clear();
			// The multiplier is hidden by fade level 0 rather than dropped, so the same sprite
			// object keeps receiving updates and draws.
			pWildMultiplier.SetFadeLevel(0f);
			ClearWildSprites();
		}

		public void UpdateSymbolOverlayLayer()
		{
			for (int i = 0; i < pList_BonusHitSprites.Size(); i++)
			{
				pList_BonusHitSprites.At(i).Update();
			}
			for (int j = 0; j < pList_WildSprites.Size(); j++)
			{
				pList_WildSprites.At(j).Update();
			}
			pWildMultiplier.Update();
		}

		public void RenderSymbolOverlayLayer(PhantomRect pReelsClipRect)
		{
			// Only bonus-hit sprites are clipped to the reel rectangle; wilds and the multiplier
			// are drawn after the clip is removed and land on top of the hits.
			DrawUtils.SetClipRect(pReelsClipRect);
			for (int i = 0; i < pList_BonusHitSprites.Size(); i++)
			{
				pList_BonusHitSprites.At(i).Draw();
			}
			DrawUtils.UnSetClipRect();
			for (int j = 0; j < pList_WildSprites.Size(); j++)
			{
				pList_WildSprites.At(j).Draw();
			}
			pWildMultiplier.Draw();
		}

		public void UpdateGameOverlayLayer()
		{
		}

		public void RenderGameOverlay()
		{
		}

		/// <summary>
		/// Applies only to the multiplier sprite: x, y and global scale first, then its mid
		/// position.
		/// </summary>
		public void DoControlSpriteDependentUpdates(float xScale, float yScale, float globalScale, PhantomPoint pPoint_RelativeMid)
		{
			PhantomPoint clone = pPoint_RelativeMid.Clone();
			pWildMultiplier.SetXScale(xScale);
			pWildMultiplier.SetYScale(yScale);
			pWildMultiplier.SetScale(globalScale);
			pWildMultiplier.SetMidPosition(clone.Clone());
		}
	}
}
