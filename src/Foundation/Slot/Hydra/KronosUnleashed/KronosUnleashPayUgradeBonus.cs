/*
 * Runs a bonus that upgrades the current Kronos symbol by one level on the reels. The constructor
 * builds a title animation with a particle layer at the world midpoint. InitBonus queues that
 * animation, its sound and a timer as long as the animation. The owner then polls HasFeatureEnded
 * each frame: the first time the timer completes, it raises the symbol number, reports it through
 * the delegate, swaps the symbols in the math model and on screen, and queues a 1500 ms hold; the
 * next completion reports the end. UpdateGameObjects must run every frame, because the timers only
 * advance there.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;


namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
	public class KronosUnleashPayUgradeBonus
	{
		#region DelegatesAndStuff

		/// <summary>
		/// Lets the owner learn the upgraded symbol number; it must be set through
		/// SetSetCurrentKronosSymbolDelegate before HasFeatureEnded reaches the upgrade, since it
		/// is invoked without a null check.
		/// </summary>
		public delegate void SetCurrentKronosSymbolDelegate (int iCurrentKronosSymbol);
		private SetCurrentKronosSymbolDelegate _setCurrentKronosSymbolDelegate;
		
		#endregion
		
		#region Vars
		
		private KronosUnleashedAssetMap _assetMap_Game;
		private KronosUnleashedMathModel _mathModel;
		private PhantomPoint _point_WorldMid;
		private PhantomSprite _sprite_KronosPaysText;
		private PhantomSprite _sprite_TallKronosForRespins;
		private PhantomSprite _sprite_BonusTimer;
		private PhantomSprite _sprite_Sounds;
		/// <summary>
		/// Indexed [symbol - 1][variant]; the upgrade takes its tall-symbol animation from variant
		/// 7.
		/// </summary>
		private PhantomSprite[][] _sprites_TallKronos;
		/// <summary>
		/// Indexed [symbol - 1][reel][row]; one face overlay per level and grid position, shown or
		/// hidden by fade level.
		/// </summary>
		private PhantomSprite[][][] _sprites_KronosFace_SpecialClipped;
		private int _iCurrentKronosSymbol;
		/// <summary>
		/// Splits HasFeatureEnded into two phases: first the upgrade and then the final hold.
		/// </summary>
		private bool _bHasSwitchedKronos;
		
		#endregion
		
		public KronosUnleashPayUgradeBonus(KronosUnleashedAssetMap assetMap_Game, KronosUnleashedMathModel mathModel, PhantomSprite[][] sprites_TallKronos)
		{
			_assetMap_Game = assetMap_Game;
			_mathModel = mathModel;
			_sprites_TallKronos = sprites_TallKronos;
			
			InitPhantomSprites();
		}
		
		private void InitPhantomSprites()
		{
			// Midpoint 0 anchors the title animation.
			_point_WorldMid = _assetMap_Game.Coords.GetMidPoint(0);

			_sprite_BonusTimer = new PhantomSprite();
			_sprite_Sounds = new PhantomSprite();

			AnimatingAEComposition aecomp = _assetMap_Game._aeComp_Respin_PU_Text_Pays_AECompData;
			// Layer 2 of the title composition is replaced by a particle sprite, and all attached
			// layers animate together with it.
			aecomp.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Respin_PU_Text_Pays, new PhantomPoint(), 1, true, true), false);
			aecomp.SetAttachedLayersToAnimateSimultaneously(true);
			_sprite_KronosPaysText = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp, _point_WorldMid, 0);
		}
		/// <summary>
		/// Resets the two-phase flag, so it must be called before each run of the bonus and before
		/// HasFeatureEnded is polled.
		/// </summary>
		public void InitBonus(int iCurrentKronosSymbol, PhantomSprite sprite_TallKronosForRespins, PhantomSprite[][][] sprites_KronosFace_SpecialClipped)
		{
			float phantomTime = PhantomUtil.PhantomGetTimeMS();
			float fDuration = 0.0f;
			_bHasSwitchedKronos = false;

			_iCurrentKronosSymbol = iCurrentKronosSymbol;
			_sprite_TallKronosForRespins = sprite_TallKronosForRespins;
			_sprites_KronosFace_SpecialClipped = sprites_KronosFace_SpecialClipped;

			_sprite_KronosPaysText.QueueFade(phantomTime, 0, 1);
			_sprite_KronosPaysText.QueueStartAnimation(phantomTime);

			_sprite_Sounds.QueuePlaySound(phantomTime, _assetMap_Game.sample_POWERUP_TITLE);

			// The timer lasts exactly as long as the title animation; if that animation runs 3000
			// ms, the title fades out at phantomTime + 3000 and the timer completes at the same
			// moment.
			fDuration += _sprite_KronosPaysText.GetAEComp().GetAnimationDuration();
			_sprite_KronosPaysText.QueueFade(phantomTime + fDuration, 1, 0, 0);
			_sprite_BonusTimer.QueueDummyAction(phantomTime, fDuration);
		}
		/// <summary>
		/// Returns false until both timer phases have elapsed.
		/// </summary>
		public bool HasFeatureEnded(HydraStackedReelsReelSet reelSet)
		{
			bool bHasFeatureEnded = false;
			
			if(_sprite_BonusTimer.ActionsComplete() == true)
			{
				if(_bHasSwitchedKronos == false)
				{
					// For example, level 2 becomes 3, and both the owner and the reel swap receive
					// 3.
					_iCurrentKronosSymbol++;
					_setCurrentKronosSymbolDelegate.Invoke(_iCurrentKronosSymbol);

					_sprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_POWERUP_UPGRADE_COLOR_SWAP);
					SwitchKronosSymbolsOnReelSet(reelSet, _iCurrentKronosSymbol);
					_bHasSwitchedKronos = true;
					// Holds for 1500 ms so the swap can be seen before the feature reports its
					// end.
					_sprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1500);
				}
				else
				{
					bHasFeatureEnded = true;
				}
			}
			
			return bHasFeatureEnded;
		}
		private void SwitchKronosSymbolsOnReelSet(HydraStackedReelsReelSet reelSet, int iKronosSymbolToUpgradeTo)
		{
			_sprite_Sounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), _assetMap_Game.sample_POWERUP_UPGRADE_COLOR_SWAP);
			// Levels are 1-based here, so an upgrade to 3 takes its animation from
			// _sprites_TallKronos[2][7].
			_sprite_TallKronosForRespins.SetAnimatingAEComp(_sprites_TallKronos[iKronosSymbolToUpgradeTo - 1][7].GetAEComp());
			
			// The math model's symbols change before the visible reels are updated.
			_mathModel.ChangeKronosSymbolsOnReels(reelSet.GetReelSetID(), iKronosSymbolToUpgradeTo);

			HydraStackedSlotReel reel;
			HydraSlotReel subReel;

			// Assumes exactly 5 reels. The row count is taken from each reel itself.
			for(int iReelNum = 0; iReelNum < 5; iReelNum++)
			{
				reel = reelSet.GetReel(iReelNum) as HydraStackedSlotReel;

				// The row count is read per reel, so reels can have different heights.
				for(int iSubReelNum = 0; iSubReelNum < reelSet.GetNumberOfVisibleRowsForReel(iReelNum); iSubReelNum++)
				{
					subReel =  reel.GetSubReel(iSubReelNum);

					// Checks symbol slots 0 to 2 of each sub reel; only slot 1 gets a face overlay
					// below.
					for(int iSymbol = 0 ; iSymbol <= 2; iSymbol++)
					{
						// Matches symbols whose image index is one below the new level, so an
						// upgrade to 3 converts image index 2.
						if(subReel.GetSymbolImageIndex(iSymbol) == iKronosSymbolToUpgradeTo-1)
						{
							subReel.SetSymbolType(iSymbol, iKronosSymbolToUpgradeTo);
							
							// Reel 0 rows 0 to 7 get the new symbol type but no face overlay.
							if(iReelNum == 0 && iSubReelNum >= 0 && iSubReelNum <= 7)
							{
								continue;
							}

							if(iSymbol == 1)
							{
								// The scale comes from fScaleValues at the reel's row count minus
								// 8, so an 8-row reel uses entry 0.
								_sprites_KronosFace_SpecialClipped[iKronosSymbolToUpgradeTo - 1][iReelNum][iSubReelNum].SetScale(_assetMap_Game.fScaleValues[(reelSet.GetNumberOfVisibleRowsForReel(iReelNum) - 8)]);
								_sprites_KronosFace_SpecialClipped[iKronosSymbolToUpgradeTo - 1][iReelNum][iSubReelNum].SetMidPosition(subReel.GetSymbolMidPosition(iSymbol));

								_sprites_KronosFace_SpecialClipped[iKronosSymbolToUpgradeTo - 1][iReelNum][iSubReelNum].SetFadeLevel(1);
								_sprites_KronosFace_SpecialClipped[iKronosSymbolToUpgradeTo - 1][iReelNum][iSubReelNum].GetAEComp().GetLayer(1).GetReplacementSprite().SetFadeLevel(1);

								// Hides the previous level's face at the same position (index
								// level - 2) so only the new face stays visible.
								_sprites_KronosFace_SpecialClipped[iKronosSymbolToUpgradeTo -2][iReelNum][iSubReelNum].SetFadeLevel(0);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Advancing _sprite_BonusTimer here is what lets ActionsComplete in HasFeatureEnded become
		/// true.
		/// </summary>
		public void UpdateGameObjects()
		{
			_sprite_BonusTimer.Update();
			_sprite_Sounds.Update();

			_sprite_KronosPaysText.Update();
		}
		public void RenderGameObjects()
		{
			_sprite_KronosPaysText.Draw();
		}
		public void SetSetCurrentKronosSymbolDelegate(SetCurrentKronosSymbolDelegate setCurrentKronosSymbolDelegate)
		{
			_setCurrentKronosSymbolDelegate = setCurrentKronosSymbolDelegate;
		}
		public int GetCurrentKronosSymbol()
		{
			return _iCurrentKronosSymbol;
		}
	}
}
