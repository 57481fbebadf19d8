/*
 * Plays the full reel wild bonus as a timed animation across two reel sets. InitBonus asks the
 * math model for one bottom reel and one top reel. For each reel set in turn it queues a firework
 * that rises from a symbol to a fixed screen point, then a firework that falls onto the chosen
 * reel, after which rows 1 to 3 of that reel are set to symbol types 1, 2 and 3 through the shared
 * action queue. A dummy action on the bonus timer sprite marks the end of the sequence. The owner
 * calls UpdateAssets and DrawAssets each frame and polls UpdateBonus, which finishes the bonus and
 * runs the payout check once the timer's actions are done.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RocketBash
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class RocketBashFullReelWild
	{
		/// <summary>
		/// Invoked once, at the end of the bonus, from UpdateBonus.
		/// </summary>
		public delegate void DelegateCheckPayoutStatus();
		private DelegateCheckPayoutStatus			_delegate_CheckPayoutStatus;
		
		private RocketBashAssetMap					_assetMap_Game;
		private RocketBashMathModel					_mathModel;
		
		private PhantomPoint						_point_WorldMid;
		
		private HydraActionQueue					_hydraActionQueue;
		
		// holds reel sets
		private HydraReelSet[]						_reelSets;
		/// <summary>
		/// One trigger sprite serves both upward shots, so each shot kills its old particles before
		/// restarting.
		/// </summary>
		private PhantomSprite						_sprite_FireworkTrigger;
		/// <summary>
		/// Holds only the closing dummy action; its completion is what ends the bonus.
		/// </summary>
		private PhantomSprite						_sprite_BonusTimer;
		private PhantomSprite						_sprite_Sounds;
		/// <summary>
		/// Both arrays are indexed like the reel sets: 0 for the bottom set, 1 for the top set.
		/// </summary>
		private PhantomSprite[]						_sprites_FeatureParticle;
		private PhantomSprite[]						_sprites_Cover;
		
		private bool									_bDoingFullReelWildBonus = false;
		
		/// <summary>
		/// Index 0 holds the bottom reel and index 1 the top reel; the row is always 2, where both
		/// the cover and the falling firework land.
		/// </summary>
		private SlotSymbolPosition[]				_positions_FullReelWilds;

		public RocketBashFullReelWild(RocketBashAssetMap assetMap, RocketBashMathModel mathModel, PhantomPoint point, DelegateCheckPayoutStatus delegate_CheckPayoutStatus, HydraActionQueue hydraActionQueue)
		{
			_assetMap_Game = assetMap;
			_mathModel = mathModel;
			_point_WorldMid = point;
			
			_delegate_CheckPayoutStatus = delegate_CheckPayoutStatus;
			
			// Replaced by the caller's array in InitBonus; until then its entries are null.
			_reelSets = new HydraReelSet[2];
			_hydraActionQueue = hydraActionQueue;
			
			InitPhantomSprites();
		}

		public bool bDoingFullReelWildBonus
		{
			get { return _bDoingFullReelWildBonus; }
		}

		private void InitPhantomSprites()
		{
			_sprite_BonusTimer = new PhantomSprite();
			_sprite_Sounds = new PhantomSprite();
			
			_sprites_FeatureParticle = new PhantomSprite[2];
			_sprites_Cover = new PhantomSprite[2];
			
			for (int i = 0; i < 2; i++)
			{
				_sprites_FeatureParticle[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Feat_Firework4.Clone(), _point_WorldMid);
				// The downward arc's skew in ShootFireworksDownward is scaled by the same 0.65.
				_sprites_FeatureParticle[i].SetScale(0.65f);
				
				_sprites_Cover[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Feat_Firework_4_Cover.Clone(), default(PhantomPoint), 1.0f, true);
			}
			
			_sprite_FireworkTrigger = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game.particle_Feat_Firework4.Clone(), _point_WorldMid);
		}

		/// <summary>
		/// Timeline from start time t: upward shot at t, bottom drop at t+1000 with symbols changed
		/// at t+2000, second upward shot at t+1650, top drop at t+2650 with symbols changed at
		/// t+3650. The timer's dummy action runs from t+2650 for 1000 ms, so it ends with the last
		/// symbol change. reelSets[0] must be the bottom set, since it is paired with
		/// GetBottomFullReelWild.
		/// </summary>
		public void InitBonus(HydraReelSet[] reelSets, HydraSymbol symbol)
		{
			float timeUp = PhantomUtil.PhantomGetTimeMS();
			
			_reelSets = reelSets;
			
			_bDoingFullReelWildBonus = true;
			
			_positions_FullReelWilds = new SlotSymbolPosition[2];
			_positions_FullReelWilds[0] = new SlotSymbolPosition(_mathModel.GetBottomFullReelWild(), 2);
			_positions_FullReelWilds[1] = new SlotSymbolPosition(_mathModel.GetTopFullReelWild(), 2);
			
			ShootFireworkUpwards(symbol, timeUp);
			
			timeUp += 1000f;
			
			ShootFireworksDownward(timeUp, 0);
			
			timeUp += 650f;
			
			ShootFireworkUpwards(symbol, timeUp);
			
			timeUp += 1000f;
			
			ShootFireworksDownward(timeUp, 1);
			
			_sprite_BonusTimer.QueueDummyAction(timeUp, 1000f);
		}

		private void ShootFireworkUpwards(HydraSymbol symbol, float fTime)
		{
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_RBFeature4);
			
			_sprite_FireworkTrigger.QueueKillParticles(fTime);
			_sprite_FireworkTrigger.QueueStartAnimation(fTime);
			// Arc from the triggering symbol to screen point 22 over 750 ms, with a random skew
			// between -0.2 and -0.15.
			_sprite_FireworkTrigger.QueueSkewedParabola(fTime, symbol.GetMidPosition(), _assetMap_Game.Coords.GetMidPoint(22), Random.Range(-0.15f, -0.2f), 750f);
		}

		private void ShootFireworksDownward(float fTime, int iWildToShoot)
		{
			// Landing point is the middle-row cell of the chosen reel in the matching reel set.
			PhantomPoint endLocation = _reelSets[iWildToShoot].GetSymbolMidPosition(_positions_FullReelWilds[iWildToShoot].reel, _positions_FullReelWilds[iWildToShoot].row);
			
			int i;
			
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.sample_RBFeature4);
			_sprite_Sounds.QueuePlaySound(fTime, _assetMap_Game.samples_RBBurst[0], false);
			
			_sprites_FeatureParticle[iWildToShoot].QueueStartAnimation(fTime);
			_sprites_FeatureParticle[iWildToShoot].QueueSkewedParabola(fTime, _assetMap_Game.Coords.GetMidPoint(22), endLocation, Random.Range(-0.15f, -0.2f) * 0.65f, 750f);
			
			// The cover jumps to the landing point at launch but only starts animating at
			// fTime+750, when the firework arrives.
			_sprites_Cover[iWildToShoot].QueueMoveFromCurrentPosition(fTime, endLocation);
			_sprites_Cover[iWildToShoot].QueueStartAnimation(fTime + 750f);
			
			for (i = 1; i <= 3; i++)
			{
				int imageIndex = GetCorrectFullReelWildPortionIndex(i);
				
				// Every row changes at fTime+1000, which is 250 ms after the firework lands.
				_hydraActionQueue.AddAction(new HydraSlotGameActionSetSymbolType(fTime + 750f + 250f, 0f, 0, _reelSets[iWildToShoot].GetReelSetID(), _positions_FullReelWilds[iWildToShoot].reel, i, imageIndex));
			}
			
			// The second burst plays at fTime+800, 200 ms before the symbols change.
			_sprite_Sounds.QueuePlaySound(fTime + 750f + 250f - 200f, _assetMap_Game.samples_RBBurst[1], false);
		}

		/// <summary>
		/// Rows 1 to 3 map to themselves and any other row maps to 0; row 2 gives 2 and row 5 gives
		/// 0.
		/// </summary>
		private int GetCorrectFullReelWildPortionIndex(int iRow)
		{
			switch (iRow)
			{
				case 1:
					return 1;
				
				case 2:
					return 2;
				
				case 3:
					return 3;
				
				default:
					return 0;
			}
		}

		/// <summary>
		/// Clears every queue, including all actions in the shared action queue and not only this
		/// bonus's symbol changes. It then sets the final symbol types directly, so a skipped bonus
		/// ends with the same reels as a full one; a cell is written only when its image index
		/// differs.
		/// </summary>
		private void FinishBonus()
		{
			_sprite_Sounds.ClearActionsQueue();
			
			_sprite_FireworkTrigger.ClearActionsQueue();
			_sprite_FireworkTrigger.KillParticles();
			
			for (int i = 0; i < 2; i++)
			{
				_sprites_FeatureParticle[i].ClearActionsQueue();
				_sprites_FeatureParticle[i].KillParticles();
			}
			
			for (int i = 0; i < _sprites_Cover.Length; i++)
			{
				_sprites_Cover[i].ClearActionsQueue();
				_sprites_Cover[i].KillParticles();
			}
			
			_hydraActionQueue.ClearAllActions();
			
			for (int i = 0; i < _positions_FullReelWilds.Length; i++)
			{
				int reelSetID = _positions_FullReelWilds[i].reel;
				
				for (int j = 1; j <= 3; j++)
				{
					if (_reelSets[i].GetSymbolImageIndex(reelSetID, j) != GetCorrectFullReelWildPortionIndex(j))
						_reelSets[i].SetSymbolType(reelSetID, j, GetCorrectFullReelWildPortionIndex(j));
				}
			}
		}

		/// <summary>
		/// Only the cover sprites are stopped; the fireworks and sounds keep their state.
		/// </summary>
		public void ResetGFX()
		{
			int i = 0;
			
			for (i = 0; i < _sprites_Cover.Length; i++)
			{
				_sprites_Cover[i].ClearActionsQueue();
				_sprites_Cover[i].StopAnimation();
			}
		}

		/// <summary>
		/// Only the timer is emptied; the other queues are cleared when UpdateBonus next sees the
		/// timer done and calls FinishBonus.
		/// </summary>
		public void SkipBonus()
		{
			_sprite_BonusTimer.ClearActionsQueue();
		}

		/// <summary>
		/// FinishBonus runs and the flag is cleared before the delegate, so the payout check sees
		/// the final symbols and bDoingFullReelWildBonus as false.
		/// </summary>
		public void UpdateBonus()
		{
			if (_sprite_BonusTimer.ActionsComplete())
			{
				FinishBonus();
				
				_bDoingFullReelWildBonus = false;
				
				_delegate_CheckPayoutStatus();
			}
		}

		/// <summary>
		/// The timer and sound sprites are updated so their queues advance, although they are never
		/// drawn.
		/// </summary>
		public void UpdateAssets()
		{
			_sprite_BonusTimer.Update();
			_sprite_Sounds.Update();
			
			_sprite_FireworkTrigger.Update();
			
			for (int i = 0; i < 2; i++)
				_sprites_FeatureParticle[i].Update();
			
			for (int i = 0; i < _sprites_Cover.Length; i++)
				_sprites_Cover[i].Update();
		}

		/// <summary>
		/// The trigger firework is drawn last, on top of the covers and falling fireworks.
		/// </summary>
		public void DrawAssets()
		{
			for (int i = 0; i < 2; i++)
				_sprites_FeatureParticle[i].Draw();
			
			for (int i = 0; i < _sprites_Cover.Length; i++)
				_sprites_Cover[i].Draw();
			
			_sprite_FireworkTrigger.Draw();
		}
	}
}
