using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RocketBash
{
	/// <summary>
	/// Raining-wilds bonus: fires a firework up, then in one to three passes rains sparkles onto
	/// random positions on two reel sets and turns them into symbol type 0.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class RocketBashRainingWildsBonus
	{
		#region Delegate Setup
		//----------------------
		public delegate void DelegateCheckPayoutStatus ();
		//----------------------
        #endregion
		DelegateCheckPayoutStatus	_delegate_CheckPayoutStatus;

		RocketBashAssetMap			_assetMap_Game;
		RocketBashMathModel			_mathModel;

		PhantomPoint				_point_WorldMid;

		HydraActionQueue			_hydraActionQueue;
		HydraReelSet[]				_reelSets;

		PhantomSprite				_sprite_FireworkTrigger;
		PhantomSprite				_sprite_BonusTimer;
		PhantomSprite				_sprite_Sounds;
		/// <summary>
		/// Indexed [reel set][reel][row] with rows 1 to 3; row 0 is allocated but never created, so
		/// only rows 1 to 3 may be used.
		/// </summary>
		PhantomSprite[][][]			_sprites_SparkleRain;
		PhantomSprite[][][]			_sprites_Cover;
		
		System.Collections.Generic.List<System.Collections.Generic.List<SlotSymbolPosition>>	_positions_MasterPoolOfRainingWilds;
		RandomWithoutRepeat			_rwor_Feature3abcSamples;
		
		bool						_bDoingRainingWildBonus = false;
		
		public RocketBashRainingWildsBonus (RocketBashAssetMap assetMap, RocketBashMathModel mathModel, PhantomPoint point, DelegateCheckPayoutStatus delegate_CheckPayoutStatus, HydraActionQueue hydraActionQueue)
		{
			_assetMap_Game 				= assetMap;
			_mathModel 					= mathModel;
			_point_WorldMid				= point;
			
			_delegate_CheckPayoutStatus = delegate_CheckPayoutStatus;

			_reelSets 					= new HydraReelSet[2];

			_hydraActionQueue			= hydraActionQueue;
			// Picks among three feature samples without repeating until all have played.
			_rwor_Feature3abcSamples    = new RandomWithoutRepeat(0, 3);

			InitPhantomSprites ();
		}
		
		public bool bDoingRainingWildBonus
		{
			get
			{
				return _bDoingRainingWildBonus;
			}
		}
		
		// ----- INITIALIZATION -----
		
		private void InitPhantomSprites ()
		{			
			PhantomPoint midPoint = _assetMap_Game.Coords.GetMidPoint (22);

			_sprite_BonusTimer				= new PhantomSprite ();
			_sprite_Sounds					= new PhantomSprite ();
			
			_sprite_FireworkTrigger			= PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game.particle_Feat_Firework3.Clone (), _point_WorldMid, 1f, false, true);
			
			_sprites_SparkleRain 			= new PhantomSprite[2][][];
			_sprites_Cover 					= new PhantomSprite[2][][];
			
			for (int i=0; i < 2; i++)
			{
				_sprites_SparkleRain[i] 	= new PhantomSprite[5][];
				_sprites_Cover[i] 			= new PhantomSprite[5][];
				
				for (int j=0; j < 5; j++)
				{
					_sprites_SparkleRain[i][j] 	= new PhantomSprite[4];
					_sprites_Cover[i][j] 		= new PhantomSprite[4];
					
					for (int k=1; k <= 3; k++)
					{
						_sprites_SparkleRain[i][j][k] 	= PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game.particle_Feat_Firework3.Clone (), midPoint, 1f, false, true);
						_sprites_SparkleRain[i][j][k].SetScale (0.65f);
						
						_sprites_Cover[i][j][k] 		= PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game.particle_Feat_Firework_3_Cover.Clone (), midPoint, 1f, false, true);
					}
				}
			}
		}
		
		// ---- PUBLIC METHODS -------
		
		public void InitBonus (HydraReelSet[] reelSets, HydraSymbol symbol)
		{	
			int x, y;
			
			int reel;
			int row;

			int pass;
			int wild;
		
			//-----
			float currentTime = PhantomUtil.PhantomGetTimeMS ();
			
			_reelSets = reelSets;
			
			_bDoingRainingWildBonus = true;
			
			//Get the master pool of feature wilds first
			_positions_MasterPoolOfRainingWilds = new System.Collections.Generic.List<System.Collections.Generic.List<SlotSymbolPosition>> ();
			_positions_MasterPoolOfRainingWilds.Add (_mathModel.GetBottomRandomWilds ());
			_positions_MasterPoolOfRainingWilds.Add (_mathModel.GetTopRandomWilds ());
			
			// Working copies are consumed while passes are built; the master lists stay whole so
			// FinishBonus can clean up every position.
			System.Collections.Generic.List<System.Collections.Generic.List<SlotSymbolPosition>> workingPoolOfRainingWilds = new System.Collections.Generic.List<System.Collections.Generic.List<SlotSymbolPosition>>();
			for (y = 0; y < _positions_MasterPoolOfRainingWilds.Count; y ++)
			{
				workingPoolOfRainingWilds.Add(new System.Collections.Generic.List<SlotSymbolPosition> ());
				
				for (x = 0; x < _positions_MasterPoolOfRainingWilds[y].Count; x ++)
				{
					workingPoolOfRainingWilds[y].Add(new SlotSymbolPosition (_positions_MasterPoolOfRainingWilds[y][x].reel, _positions_MasterPoolOfRainingWilds[y][x].row));
				}
			}
			
			System.Collections.Generic.List<int> amountOfWildsToEachPass = new System.Collections.Generic.List<int> ();
			
			// Only the first two pools count; index 0 holds the bottom set's wilds and index 1 the
			// top set's.
			int totalAmountOfWilds = workingPoolOfRainingWilds [0].Count + workingPoolOfRainingWilds [1].Count;
			
			//Determine how many passes raining wilds will need :)
			int AmountOfPassesNeeded = 0;
			
			//determine the number of passes this will make
			if (totalAmountOfWilds == 0)
			{
				AmountOfPassesNeeded = 0;
			} else if (totalAmountOfWilds > 0 && totalAmountOfWilds <= 2)
			{
				AmountOfPassesNeeded = 1;
			} else if (totalAmountOfWilds == 3 || totalAmountOfWilds == 4 || totalAmountOfWilds == 5 || totalAmountOfWilds == 6)
			{
				AmountOfPassesNeeded = 2;
			} else {
				// Range with int bounds excludes the upper one, so 7 or more wilds give 2 or 3
				// passes.
				AmountOfPassesNeeded = UnityEngine.Random.Range (2, 4);
			}
			
			if (AmountOfPassesNeeded == 0)
			{
			} else if (AmountOfPassesNeeded == 1)
			{
				//Have one pass over the entire amount of wilds, there is no need to have it split it up because it is less than three wilds.
				amountOfWildsToEachPass.Add (totalAmountOfWilds);
				
			} else if (AmountOfPassesNeeded == 2)
			{
				//Divide the wilds evenly between the two passes.
				int Group1 = totalAmountOfWilds / AmountOfPassesNeeded;
				
				//Round down the Wilds in group one so that group two is at least one symbol lower then group one
				Group1 = UnityEngine.Mathf.FloorToInt (Group1);
				// With 2 passes the split is unequal, e.g. 6 wilds give 3 and 3, then 2 and 4; 5
				// wilds give 2 and 3.
				int Group2 = totalAmountOfWilds - Group1;
				
				//In case numbers line up weird, look to avoid wilds being same as each other
				if (Group1 == Group2)
				{
					Group1 -= 1;
					Group2 += 1;
				}
				
				//OH GOSH NO! WILD NUMBERS ARE OFF!!!
				if (Group1 + Group2 != totalAmountOfWilds)
				{
					PhantomLog.Debug ("WARNING!!! Something BAD has happened when determining number of wilds in each pass (Calculating 2 Passes)");
				}

				amountOfWildsToEachPass.Add (Group1);
				amountOfWildsToEachPass.Add (Group2);

			} else if (AmountOfPassesNeeded == 3)
			{
				//Where there is equal to or greater than 7 wilds, make there at least two wilds in the last group :D It goes Group 3 first :)				
				int Group3 = totalAmountOfWilds / 3;
				
				//Round up this group because we know there is equal to or greater than 7 wilds so Group3 should always be equal to or greater then 2
				Group3 = UnityEngine.Mathf.CeilToInt (Group3 + 2);
				// Group3 is total / 3 + 2, e.g. 9 wilds give 5, leaving 4 for the first two
				// groups.
				int Group2And1 = totalAmountOfWilds - Group3;
				
				//Round up the Middle Group so its always greater than last group :)
				int Group2 = UnityEngine.Mathf.CeilToInt ((Group2And1 / 2) + 1);
				
				//gets to lowest group number
				int Group1 = Group2And1 - Group2;
				
				//In case numbers line up weird, look to avoid wilds being same as each other
				if (Group1 == Group2)
				{
					// Continuing 9 wilds: Group2 is 4 / 2 + 1 = 3, Group1 is 1, so passes rain 1,
					// 3 and 5 wilds.
					Group1 -= 1;
					Group2 += 1;
				}
				
				//OH GOSH NO! WILD NUMBERS ARE OFF!!!
				if (Group1 + Group2 + Group3 != totalAmountOfWilds)
				{
					PhantomLog.Debug ("WARNING!!! Something BAD has happened when determining number of wilds in each pass (Calculating 3 Passes)");
				}
				
				amountOfWildsToEachPass.Add (Group1);
				amountOfWildsToEachPass.Add (Group2);
				amountOfWildsToEachPass.Add (Group3);
			}
			
			
			for (pass = 0; pass < amountOfWildsToEachPass.Count; pass ++)
			{
				int WildsInPass = amountOfWildsToEachPass[pass];
				
				ShootFireworkUpwardsAndPlayFeatureSound (symbol, currentTime);
				currentTime += 1000f;

				// Each pass plays two feature samples: one at launch and this one 1000 ms later as
				// the wilds fall.
				_sprite_Sounds.QueuePlaySound (currentTime, _assetMap_Game.samples_RBFeature3abc[_rwor_Feature3abcSamples.GetNextIndex()]);
				
				for (wild = 0; wild < WildsInPass; wild ++)
				{
					int PoolToUse = 0;
					
					// Once a pool is empty all remaining picks come from the other pool; otherwise
					// a pool is chosen at random.
					if (workingPoolOfRainingWilds [0].Count == 0 || workingPoolOfRainingWilds [1].Count == 0)
					{
						if (workingPoolOfRainingWilds [0].Count == 0)
						{
							PoolToUse = 1;
						} else if (workingPoolOfRainingWilds [1].Count == 0)
						{
							PoolToUse = 0;
						}
					} else {
						//Random Number Gen work here
						PoolToUse = UnityEngine.Random.Range (0, workingPoolOfRainingWilds.Count);
					}

					int index = UnityEngine.Random.Range (0, workingPoolOfRainingWilds[PoolToUse].Count);
					
					//Get the reel and row
					reel = workingPoolOfRainingWilds[PoolToUse][index].reel;
					row = workingPoolOfRainingWilds[PoolToUse][index].row;
					
					ShootFireworksDownward (PoolToUse, reel, row, currentTime);
					
					//Remove it from the Queue
					workingPoolOfRainingWilds[PoolToUse].RemoveAt (index);
				}
				
				//Explosion!
				_sprite_Sounds.QueuePlaySound (currentTime + 1000 / 4 + 750 - 200, _assetMap_Game.samples_RBBurst[1], false);
				
				currentTime += 1000f;
			}
			
			//END OF FEATURE
			_sprite_BonusTimer.QueueDummyAction (currentTime, 0);
		}
		
		private void ShootFireworkUpwardsAndPlayFeatureSound (HydraSymbol symbol, float fTime)
		{
			_sprite_Sounds.QueuePlaySound (fTime, _assetMap_Game.samples_RBFeature3abc[_rwor_Feature3abcSamples.GetNextIndex()]);
			_sprite_FireworkTrigger.QueueStartAnimation (fTime);
			_sprite_FireworkTrigger.QueueSkewedParabola (fTime, symbol.GetMidPosition(), _assetMap_Game.Coords.GetMidPoint (22), UnityEngine.Random.Range (-0.15f, -0.2f), 750);
		}
		
		private void ShootFireworksDownward (int iReelSet, int iReel, int iRow, float fTime)
		{
			_sprites_SparkleRain[iReelSet][iReel][iRow].QueueStartAnimation (fTime);
			_sprites_SparkleRain[iReelSet][iReel][iRow].QueueSkewedParabola (fTime, _assetMap_Game.Coords.GetMidPoint (22), _reelSets[iReelSet].GetSymbolMidPosition (iReel, iRow), UnityEngine.Random.Range (-0.15f, -0.2f) * 0.65f, 750);
			
			_sprites_Cover[iReelSet][iReel][iRow].SetMidPosition (_reelSets[iReelSet].GetSymbolMidPosition (iReel, iRow));
			_sprites_Cover[iReelSet][iReel][iRow].QueueStartAnimation (fTime + 750);
			
			// The symbol turns to type 0 at 850 ms, 100 ms after the sparkle lands and the cover
			// starts.
			_hydraActionQueue.AddAction (new HydraSlotGameActionSetSymbolType (fTime + 1000 / 4 + 750, 0f, 0, _reelSets [iReelSet].GetReelSetID(), iReel, iRow, 0));
		}
		
		private void FinishBonus ()
		{
			_sprite_Sounds.ClearActionsQueue ();
			
			_sprite_FireworkTrigger.ClearActionsQueue ();
			_sprite_FireworkTrigger.KillParticles ();
			
			//Clean up events
			_hydraActionQueue.ClearAllActions ();
			
			for (int i=0; i < _positions_MasterPoolOfRainingWilds.Count; i ++)
			{
				for (int j=0; j < _positions_MasterPoolOfRainingWilds[i].Count; j ++)
				{
					int reel = _positions_MasterPoolOfRainingWilds[i][j].reel;
					int row = _positions_MasterPoolOfRainingWilds[i][j].row;
					
					_sprites_SparkleRain [i][reel][row].ClearActionsQueue ();
					_sprites_SparkleRain [i][reel][row].StopAnimation ();
					_sprites_SparkleRain [i][reel][row].KillParticles ();
					
					_sprites_Cover [i][reel][row].ClearActionsQueue ();
					_sprites_Cover [i][reel][row].KillParticles ();
					
					// Any position not yet set, as after a skip, is forced to type 0 so every
					// drawn wild still pays.
					if (_reelSets [i].GetSymbolImageIndex (reel, row) != 0)
					{
						_reelSets [i].SetSymbolType (reel, row, 0);
					}
				}
			}
		}

		public void ResetGFX ()
		{
			//Force the reset completely from possible race condition when creating firework particle but was not completed before resetting
			for(int i=0; i < _sprites_Cover.Length; i++)
			{
				for(int j=0; j < _sprites_Cover[i].Length; j++)
				{
					// Starts at 1 because row 0 holds no sprite.
					for(int k=1; k < _sprites_Cover[i][j].Length; k++)
					{
						//Clear sprite queues
						_sprites_Cover[i][j][k].ClearActionsQueue();
						_sprites_Cover[i][j][k].StopAnimation();
					}
				}
			}
		}
		
		public void SkipBonus ()
		{			
			_sprite_BonusTimer.ClearActionsQueue ();
		}
		
		public void UpdateBonus ()
		{
			if (_sprite_BonusTimer.ActionsComplete ())
			{
				FinishBonus ();				
				_bDoingRainingWildBonus = false;			
				_delegate_CheckPayoutStatus ();				
			}
		}
		
		public void UpdateAssets ()
		{
			_sprite_BonusTimer.Update ();
			_sprite_Sounds.Update ();
			_sprite_FireworkTrigger.Update ();
			
			for (int i=0; i < 2; i ++)
			{
				for (int j=0; j < 5; j ++)
				{
					for (int k=1; k <= 3; k++)
					{
						_sprites_SparkleRain[i][j][k].Update ();
						_sprites_Cover[i][j][k].Update ();
					}
				}
			}
		}

		public void DrawAssets ()
		{			
			for (int i=0; i < 2; i ++)
			{
				for (int j=0; j < 5; j ++)
				{
					for (int k=1; k <= 3; k++)
					{
						_sprites_SparkleRain[i][j][k].Draw ();
						_sprites_Cover[i][j][k].Draw ();
					}
				}
			}
			
			_sprite_FireworkTrigger.Draw ();
		}
	}
}
