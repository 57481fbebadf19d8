/*
 * Drives the symbol animations for bonus landings, anticipation and payouts, and switches the
 * game's three reel sets and background layers between base play, free spins and the locked-respin
 * bonus. The animation helpers all queue timed actions (fade, start, stop) on sprites indexed by
 * reel and row, keyed to a millisecond clock, and the Kill helpers cancel those queues. Reel set 0
 * is used as the main set, 1 as the free-spin set and 2 as the stacked bonus set.
 * CreateFeatureSpritesInTheInitialClump fills the old and new clump position lists that
 * CalibrateLockItReelSet later reads to seed and lock the bonus reels, so it has to run first.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
	public partial class LockItLinkGoldGearsSlotGame : OriginalIPSlotGame2015HD, IBonusController
	{

		#region Sound Handling Implementation
		
		/// <summary>
		/// Handles the bonus landing animation as each reel finishes its bounce; the landing
		/// sprites are repositioned on every reel except reel 4, but they only play when the reel
		/// ID matches the count of bonus trigger sounds already played.
		/// </summary>
		override public void OnBounceFinished( int iReelSetID, int iReelID )
		{
			base.OnBounceFinished( iReelSetID, iReelID );
			
			// cache off a time to use for all sound calls
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			HydraReelSet reelSet = GetReelSet( iReelSetID );
			// Finds which row of this reel holds symbol index 12, so the landing sprites can be
			// placed over that cell.
			int row = reelSet.GetSymbolRowOnReel( iReelID, 12 );
			
			if( iReelID != 4 )
			{
				// until we force the symbol to come to a complete stop setting the position to the center of the reel will leave it a bit off.
				_sprite_Symbol_Bonus_Land_Anim_Efx[iReelID].SetMidPosition( reelSet.GetSymbolMidPosition( iReelID, row ) );
				
				_sprite_Symbol_Bonus_Land_Anim[iReelID].SetMidPosition( reelSet.GetSymbolMidPosition( iReelID, row ) );
				
				// because we dont draw the stopped sybol on the reel we need to fade in the animation on the reel it stopped on.
				// this is why we have one group for each reel the logic checks if it is the correct reel for the sound to play.
				if( iReelID == 1 && m_nBonusTriggerSoundsPlayed == 1 )
				{
					// Queued timeline: the particle effect starts at fTime, and the animated
					// sprite fades from 0 to 1 and starts at the same time.
					_sprite_Symbol_Bonus_Land_Anim_Efx[iReelID].QueueStartAnimation( fTime );
					
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueFade( fTime, 0.0f, 1.0f, 0.0f );		
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueStartAnimation( fTime );
					
					// The particle effect stops after its own asset duration, while the animated
					// sprite fades out and stops after its AE animation's duration, so the two can
					// end at different times.
					_sprite_Symbol_Bonus_Land_Anim_Efx[iReelID].QueueStopAnimation( fTime + _sprite_Symbol_Bonus_Land_Anim_Efx[iReelID].GetParticleSystem().GetAssetDuration() );
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueFade( fTime + _sprite_Symbol_Bonus_Land_Anim[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1.0f), 1.0f, 0.0f, 0.0f );
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueStopAnimation( fTime + _sprite_Symbol_Bonus_Land_Anim[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1.0f) );
				}
				
				// because we dont draw the stopped sybol on the reel we need to fade in the animation on the reel it stopped on.
				// this is why we have one group for each reel the logic checks if it is the correct reel for the sound to play.
				if( iReelID == 2 && m_nBonusTriggerSoundsPlayed == 2 )
				{
					_sprite_Symbol_Bonus_Land_Anim_Efx[iReelID].QueueStartAnimation( fTime );
					
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueFade( fTime, 0.0f, 1.0f, 0.0f );
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueStartAnimation( fTime );
					
					_sprite_Symbol_Bonus_Land_Anim_Efx[iReelID].QueueStopAnimation( fTime + _sprite_Symbol_Bonus_Land_Anim_Efx[iReelID].GetParticleSystem().GetAssetDuration() );
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueFade( fTime + _sprite_Symbol_Bonus_Land_Anim[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1.0f), 1.0f, 0.0f, 0.0f );
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueStopAnimation( fTime + _sprite_Symbol_Bonus_Land_Anim[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1.0f) );
				}
				
				// because we dont draw the stopped sybol on the reel we need to fade in the animation on the reel it stopped on.
				// this is why we have one group for each reel the logic checks if it is the correct reel for the sound to play.
				if( iReelID == 3 && m_nBonusTriggerSoundsPlayed == 3 )
				{
					_sprite_Symbol_Bonus_Land_Anim_Efx[iReelID].QueueStartAnimation( fTime );
					
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueFade( fTime, 0.0f, 1.0f, 0.0f );
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueStartAnimation( fTime );
					
					_sprite_Symbol_Bonus_Land_Anim_Efx[iReelID].QueueStopAnimation( fTime + _sprite_Symbol_Bonus_Land_Anim_Efx[iReelID].GetParticleSystem().GetAssetDuration() );
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueFade( fTime + _sprite_Symbol_Bonus_Land_Anim[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1.0f), 1.0f, 0.0f, 0.0f );
					_sprite_Symbol_Bonus_Land_Anim[iReelID].QueueStopAnimation( fTime + _sprite_Symbol_Bonus_Land_Anim[iReelID].GetAEComp().GetAnimationDuration(-1, -1, -1.0f) );
				}
			}
		}
		#endregion Sound Handling Implementation

		/// <summary>
		/// Returns 1 during free spins and 0 otherwise, the same choice
		/// CreateFeatureSpritesInTheInitialClump makes when picking its reel set.
		/// </summary>
		protected int GetApprpriateReelSetID()
		{
			if(IsDoingFreeSpins == true)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
		
		/// <summary>
		/// Reel dragging is allowed outside the bonus, or inside it only when the cheat gaff flag
		/// is set and the main bonus substate is 16; it is then also blocked while the bonus
		/// trigger is shown or the reels spin.
		/// </summary>
		protected override void HandleDraggingReels( PhantomPoint mousePos )
		{
			if (m_eGameState != GameStates.DOING_BONUS || (m_eGameState == GameStates.DOING_BONUS && _bCheatGaffLockItLinkSpin && _iMainBonusSubstate == 16))
			{
				if (m_eGameState != GameStates.SHOWING_BONUS_TRIGGERED && m_eGameState != GameStates.SPINNING_REELS)
				{
					base.HandleDraggingReels(mousePos);

					int iCol;
					int iRow;

					HydraReelSet currentReelSet = GetAppropriateReelSet();
					// If payouts are showing, dragging cancels the payline cycle and every pay
					// animation, unless bonus ID 5 is active.
					if(m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						if(GetCurrentBonusID() != 5)
						{
							currentReelSet.EndPaylineCycle(true);
							KillAllPayAnim();

 							// Rows start at index 1 here because the reel set's visible rows are 1
 							// to 3, matching the row loop below.
 							KillAll2DSpriteAecompPayAnim(_sprite_Symbol_A_Pay_Anim, 0, 1, -1, -1);

							// PlaySymbolAPayAnimation hides the reel's own symbol image, so after
							// killing the animations any image whose index is 3 is made visible
							// again; otherwise those cells would stay blank.
							for (iCol = 0; iCol < 5; iCol++)
							{
								for (iRow = 1; iRow <= 3; iRow++)
								{
									if (currentReelSet.GetSymbolImageIndex(iCol, iRow) == 3)
									{
										currentReelSet.GetHydraSymbolImage(iCol, iRow).SetVisibility(true);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Places the sprite at the symbol's centre, fades it up to full and starts it at fTime,
		/// then fades it to 0 and stops it 1500 ms later. The times are in milliseconds from
		/// PhantomGetTimeMS.
		/// </summary>
		private void PlayAECompPayAnimation(float fTime, PhantomSprite[][] sprite, HydraSymbol symbol)
		{
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].SetMidPosition(symbol.GetMidPosition());
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueFadeFromCurrent(fTime, 1.0f, 0.0f );
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueStartAnimation(fTime);
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueFadeFromCurrent(fTime + 1500f, 0f, 0f);
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueStopAnimation(fTime + 1500f);
		}

		/// <summary>
		/// Unlike the other pay helpers, this one hides the symbol image on the reel, so the
		/// animation draws in place of the symbol; HandleDraggingReels restores that image.
		/// </summary>
		private void PlaySymbolAPayAnimation(float fTime, PhantomSprite[][] sprite, HydraSymbol symbol)
		{
			HydraReelSet reelSet;

			reelSet = GetAppropriateReelSet();
			
			reelSet.GetHydraSymbolImage(symbol.SymbolPosition.reel, symbol.SymbolPosition.row).SetVisibility(false);

			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].SetMidPosition(symbol.GetMidPosition());
			// Snaps the fade from 0 to 1 at start; there is no queued fade-out, so the sprite
			// stays visible after it stops at fTime + 1500 until something kills it.
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueFade(fTime, 0.0f, 1.0f, 0.0f );
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueStartAnimation(fTime);
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueStopAnimation(fTime + 1500f);
		}
		
		/// <summary>
		/// Particle sprites get only a start and a stop 1500 ms later, with no fade.
		/// </summary>
		private void PlayParticlePayAnimation(float fTime, PhantomSprite[][] sprite, HydraSymbol symbol)
		{
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].SetMidPosition(symbol.GetMidPosition());
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueStartAnimation(fTime);
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueStopAnimation(fTime + 1500f);
		}

		/// <summary>
		/// The wild sprite's centre is moved down the y axis by one symbol height from the symbol's
		/// mid-point; for example, a mid-point y of 300 and a height of 120 give 420.
		/// </summary>
		private void PlayWildPayAnimation(float fTime, PhantomSprite[][] sprite, HydraSymbol symbol)
		{
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].SetMidPosition(symbol.GetMidPosition().x, 
									symbol.GetMidPosition().y + symbol.GetSymbolHeight());
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueFadeFromCurrent(fTime, 1.0f, 0.0f );
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueStartAnimation(fTime);
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueFadeFromCurrent(fTime + 1500f, 0f, 0f);
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueStopAnimation(fTime + 1500f);
		}

		/// <summary>
		/// Uses the same offset position as PlayWildPayAnimation so the effect lines up with the
		/// wild animation, but without fades.
		/// </summary>
		private void PlayWildPayAnimEfx(float fTime, PhantomSprite[][] sprite, HydraSymbol symbol)
		{
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].SetMidPosition(symbol.GetMidPosition().x, 
									symbol.GetMidPosition().y + symbol.GetSymbolHeight());
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueStartAnimation(fTime);
			sprite[symbol.SymbolPosition.reel][symbol.SymbolPosition.row].QueueStopAnimation(fTime + 1500f);
		}

		/// <summary>
		/// Clears queued actions, stops and hides every sprite in an inclusive [iIStart..iIEnd] x
		/// [iJStart..iJEnd] range. An end of -1 means the last index, and the inner default end
		/// comes from the length of row iIStart, which is then used for every row.
		/// </summary>
		private void KillAll2DSpriteAecompPayAnim(PhantomSprite[][] sprite, int iIStart, int iJStart, int iIEnd = -1, int iJEnd = -1)
		{
			int i = 0;
			int j = 0;
			int iEndI = (iIEnd == -1 ? sprite.Length-1 : iIEnd);
			int iEndJ = (iJEnd == -1 ? sprite[iIStart].Length-1 : iJEnd);
			
			for (i = iIStart; i <= iEndI; i++)
			{
				for (j = iJStart; j <= iEndJ; j++)
				{
					sprite[i][j].ClearActionsQueue();
					sprite[i][j].StopAnimation();
					sprite[i][j].SetFadeLevel(0f);
				}
			}
		}

		/// <summary>
		/// Same inclusive range rules as KillAll2DSpriteAecompPayAnim, but for particle sprites,
		/// which are cleared and have their particles killed instead of being stopped and faded.
		/// </summary>
		private void KillAll2DSpriteParticlePayAnim(PhantomSprite[][] sprite, int iIStart, int iJStart, int iIEnd = -1, int iJEnd = -1)
		{
			int i = 0;
			int j = 0;
			int iEndI = (iIEnd == -1 ? sprite.Length-1 : iIEnd);
			int iEndJ = (iJEnd == -1 ? sprite[iIStart].Length-1 : iJEnd);
			
			for (i = iIStart; i <= iEndI; i++)
			{
				for (j = iJStart; j <= iEndJ; j++)
				{
					sprite[i][j].ClearActionsQueue();
					sprite[i][j].KillParticles();
				}
			}
		}

		/// <summary>
		/// Clears, stops and hides AE land sprites from iIStart to iIEnd inclusive; -1 means up to
		/// the last element.
		/// </summary>
		private void KillAll1DSpriteAecompLandAnim(PhantomSprite[] sprite, int iIStart, int iIEnd = -1)
		{
			int i = 0;
			int iEndI = (iIEnd == -1 ? sprite.Length-1 : iIEnd);

			for (i = iIStart; i <= iEndI; i++)
			{
				sprite[i].ClearActionsQueue();
				sprite[i].StopAnimation();
				sprite[i].SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Same steps and range rules as KillAll1DSpriteAecompLandAnim, applied to one-dimensional
		/// pay sprite arrays.
		/// </summary>
		private void KillAll1DSpriteAecompPayAnim(PhantomSprite[] sprite, int iIStart, int iIEnd = -1)
		{
			int i = 0;
			int iEndI = (iIEnd == -1 ? sprite.Length-1 : iIEnd);

			for (i = iIStart; i <= iEndI; i++)
			{
				sprite[i].ClearActionsQueue();
				sprite[i].StopAnimation();
				sprite[i].SetFadeLevel(0f);
			}
		}

		/// <summary>
		/// Clears queued actions and kills particles for an inclusive index range, with -1 meaning
		/// the last element.
		/// </summary>
		private void KillAll1DSpriteParticleLandAnim(PhantomSprite[] sprite, int iIStart, int iIEnd = -1)
		{
			int i = 0;
			int iEndI = (iIEnd == -1 ? sprite.Length-1 : iIEnd);

			for (i = iIStart; i <= iEndI; i++)
			{
				sprite[i].ClearActionsQueue();
				sprite[i].KillParticles();
			}
		}
		
		/// <summary>
		/// Cancels every reel's bonus landing animation and its particle effect queued by
		/// OnBounceFinished.
		/// </summary>
		private void KillAllLandAnim()
		{
			KillAll1DSpriteAecompLandAnim( _sprite_Symbol_Bonus_Land_Anim, 0, -1 );
			KillAll1DSpriteParticleLandAnim( _sprite_Symbol_Bonus_Land_Anim_Efx, 0, -1 );
		}
		
		/// <summary>
		/// Cancels all wild, feature, jackpot and bonus pay animations; 2D arrays start at row 1
		/// and the 1D jackpot array at 0, so row 0 of the 2D arrays is left untouched.
		/// </summary>
		private void KillAllPayAnim()
		{
			KillAll2DSpriteAecompPayAnim(_sprite_Symbol_Wild_Pay_Anim, 0, 1, -1, -1);
			KillAll2DSpriteParticlePayAnim(_sprite_Symbol_Wild_Pay_Anim_Efx, 0, 1, -1, -1);
			KillAll2DSpriteAecompPayAnim(_sprite_Symbol_Feature_Pay_Anim, 0, 1, -1, -1);
			KillAll1DSpriteAecompPayAnim(_sprite_Symbol_Feature_Jackpot_Pay_Anim, 0, -1);
			KillAll2DSpriteAecompPayAnim(_sprite_Symbol_Bonus_Pay_Anim, 0, 1, -1, -1);
			KillAll2DSpriteParticlePayAnim(_sprite_Symbol_Bonus_Pay_Anim_Efx, 0, 1, -1, -1);
		}

		/// <summary>
		/// Reel 2 stopping with exactly two bonus trigger sounds played starts the anticipation;
		/// reel 3 stopping always clears the anticipation flag and returns before anything else.
		/// </summary>
		private void HandleAnticipation(HydraReelSet reelSet, int iReelID)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if(iReelID == 3)
			{
				_bShouldDoBonusAnticipation = false;
				return;
			}

			if(iReelID == 2 && m_nBonusTriggerSoundsPlayed == 2)
			{
				_bShouldDoBonusAnticipation = true;

				// The coordinate map index is 2 + iReelID + 1, so for reel 2 this reads mid-point
				// 5.
				_sprite_Symbol_Bonus_Anticipation_Anim.SetMidPosition(_assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(2 + iReelID + 1));
				_sprite_Symbol_Bonus_Anticipation_Anim.QueueFade( fTime, 0.0f, 1.0f, 0.0f);
				_sprite_Symbol_Bonus_Anticipation_Anim.QueueStartAnimation( fTime );

				_sprite_Symbol_Bonus_Anticipation_Anim_Efx.SetMidPosition(_assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(2 + iReelID + 1));
				_sprite_Symbol_Bonus_Anticipation_Anim_Efx.QueueStartAnimation( fTime );
				
				//anticipation plays on reel 2 stop.
				_sprite_Sounds.QueuePlaySound( fTime, _assetMap_GoldGears.sample_GGAnticipation );
			}
		}

		/// <summary>
		/// Returns true for 13, 14, 16, 17 and the value of
		/// CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID, which together are the normal and
		/// jackpot feature sets checked below.
		/// </summary>
		private bool IsFeatureSymbol(int symbolIndex)
		{
			if((symbolIndex == 13) ||
				(symbolIndex == 14) ||
					(symbolIndex == CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID) ||
				 	(symbolIndex == 17) ||
				 	(symbolIndex == 16)
			   	)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the first row from 1 to 3 that has at least three feature symbols across the
		/// five reels, one of them on reel index 2; otherwise -1. For example, feature symbols on
		/// reels 0, 2 and 4 of row 2 give count 3 and return 2.
		/// </summary>
		private int RowIndexOfSymbolFeatureOnReelTwo()
		{
			bool bValid;
			int n, row;
			HydraReelSet mainSet = GetAppropriateReelSet();

			// The symbols don't need to be adjacent; only the count in the row and the presence on
			// reel 2 matter.
			for( row = 1; row <= 3; row++ )
			{
				int nCount = 0;
				bValid = false;
				for( n = 0; n < 5; n++ )
				{
					if( IsFeatureSymbol( mainSet.GetSymbolImageIndex(n,row) ) )
					{
						nCount++;
						if( n == 2 )
						{
							bValid = true;
						}
					}
				}

				if( nCount >= 3 && bValid == true )
				{
					return row;
				}
			}
			return -1;
		}

		/// <summary>
		/// True as soon as any row from 1 to 3 holds three or more feature symbols anywhere across
		/// the five reels; unlike RowIndexOfSymbolFeatureOnReelTwo, reel 2 isn't required.
		/// </summary>
		private bool ShouldDoLockItFeature()
		{
			int n, row;
			HydraReelSet mainSet = GetAppropriateReelSet();

			for( row = 1; row <= 3; row++ )
			{
				int nCount = 0;
				for( n = 0; n < 5; n++ )
				{
					if( IsFeatureSymbol( mainSet.GetSymbolImageIndex(n,row) ) )
					{
						nCount++;
					}
				}

				if( nCount >= 3 )
				{
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Maps a reel and a sub-reel (0 top, 1 middle, 2 bottom) to a coordinate map entry. The
		/// indices follow 8 + reel * 3 + sub-reel, for example reel 1 middle gives 12, except reel
		/// 2 middle, which uses the named constant.
		/// </summary>
		private PhantomRect GetRectForStackedSubReel(int iReelID, int iSubReelID)
		{
			// Reel or sub-reel IDs outside the listed cases leave the index at -1, and that value
			// is passed to GetRect unchanged.
			int iMapIndex = -1;

			switch(iSubReelID)
			{
				case 0: //top
					switch(iReelID)
					{
						case 0: iMapIndex = 8; break;
						case 1: iMapIndex = 11; break;
						case 2: iMapIndex = 14; break;
						case 3: iMapIndex = 17; break;
						case 4: iMapIndex = 20; break;
					}
					break;
				case 1: //middle
					switch(iReelID)
					{
						case 0: iMapIndex = 9; break;
						case 1: iMapIndex = 12; break;
						case 2: iMapIndex = CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID; break;
						case 3: iMapIndex = 18; break;
						case 4: iMapIndex = 21; break;
					}
					break;
				case 2: //bottom				
					switch(iReelID)
					{
						case 0: iMapIndex = 10; break;
						case 1: iMapIndex = 13; break;
						case 2: iMapIndex = 16; break;
						case 3: iMapIndex = 19; break;
						case 4: iMapIndex = 22; break;
					}
					break;
			}
			
			return _assetMap_GoldGears.coordLoader_GoldGears.GetRect(iMapIndex);
		}
		
		/// <summary>
		/// Builds one rectangle spanning the whole stacked reel, from the top sub-reel's top-left
		/// corner to the bottom sub-reel's bottom-right corner. For example, a top rect at (100,
		/// 50) and a bottom rect (100, 250, 80, 100) give (100, 50, 80, 300).
		/// </summary>
		private PhantomRect GetRectForStackedReel(int iReelID)
		{
			PhantomPoint top = new PhantomPoint( GetRectForStackedSubReel(iReelID, 0).x, GetRectForStackedSubReel(iReelID, 0).y );
			PhantomPoint bot = new PhantomPoint( GetRectForStackedSubReel(iReelID, 2).x + GetRectForStackedSubReel(iReelID, 2).w,
											  GetRectForStackedSubReel(iReelID, 2).y + GetRectForStackedSubReel(iReelID, 2).h );

			return new PhantomRect( top.x, top.y, ( bot.x - top.x ), ( bot.y - top.y ) );
		}
			
		/// <summary>
		/// Flattens a column and row into a row-major index over a grid five columns wide; column
		/// 2, row 1 gives 7.
		/// </summary>
		private int GetSubReelIDFromPosition(int iCol, int iRow)
		{
			return iCol + (iRow * 5); //5(width) * 3(height) grid
		}

		/// <summary>
		/// The math model is called with 0 as its first argument, the given slot reel, and symbol
		/// index 13, whatever iReelSetID is.
		/// </summary>
		private long GetValueForNormalLockItSymbol(int iReelSetID, int iSlotReelID)
		{
			long iCredits = ((mathModel as LockItLinkGoldGearsMathModel).GetValueForHeartSymbol(0, iSlotReelID, 13));
			return iCredits;
		}
		
		private bool IsNormalFeatureSymbol(int symbolIndex)
		{
			if(symbolIndex == 13)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	
		private long GetCurrentBetPerLine()
		{
			return m_iBetPerLine;
		}
		
		/// <summary>
		/// The jackpot set is the feature set from IsFeatureSymbol without 13, which
		/// IsNormalFeatureSymbol covers on its own.
		/// </summary>
		private bool IsJackpotFeatureSymbol(int symbolIndex)
		{
			return ((symbolIndex == 14) ||
					(symbolIndex == CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID) ||
					(symbolIndex == 16) ||
					(symbolIndex == 17));
		}

		/// <summary>
		/// Builds the credit text and jackpot banners for the first clump, and saves its old and
		/// new positions for CalibrateLockItReelSet. The two reports are read in parallel, so entry
		/// i of NewPositions must be where the symbol at entry i of OldPositions moved to.
		/// </summary>
		private void CreateFeatureSpritesInTheInitialClump( ClumpingReport initialClumpReport )
		{
			PhantomSprite animatedSprite;
			HydraSymbol symbol;
			HydraReelSet reelSet;
			
			if(IsDoingFreeSpins == true) 
			{
				reelSet = GetReelSet(1);
			}
			else
			{
				reelSet = GetReelSet(0);
			}
			CopyCellList( initialClumpReport.NewPositions, _list_NewPositionsAfterIntialClump );
			CopyCellList( initialClumpReport.OldPositions, _list_OldPositionsBeforeInitialClump );
			
			for(int i=0; i < initialClumpReport.OldPositions.Count; i++)
			{
				symbol = reelSet.GetHydraSymbolImage(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
				int newSymbolType = symbol.GetIndex();
				
				//make the credit story line
				PhantomPoint mid = GetRectForStackedSubReel(initialClumpReport.NewPositions[i].XIndex, initialClumpReport.NewPositions[i].YIndex - 1).Center();

				// For symbol 13 the shown value is the symbol's base credit value times the total
				// bet; for example, a base value of 5 with a total bet of 200 pennies gives 1000
				// pennies.
				if(newSymbolType == 13)
				{
					//add the credit value in real time.

					_sprite_CreditValuesOnHearts[initialClumpReport.NewPositions[i].XIndex][initialClumpReport.NewPositions[i].YIndex - 1].SetText(
								HydraUtil.GetFormattedNumberStringFromPennies( (((symbol as LockItLinkDecoratedSymbol).BaseCreditValue) * this.GetTotalBetAmount(true)), true /*iPrefixDollarSign*/,
																				(m_iBetPerLine < Game100Betting.m_iMilicentUnit /*iSmall*/),
																				false, 1, ShowAsCash));
				}
				else
				{
					// Other symbols only get a banner when they are exactly
					// LockItLinkDecoratedSymbol and have at least one AE animation; the first one
					// is cloned, so the banner doesn't share the reel symbol's animation state.
					if(symbol != null && symbol.GetType() == typeof(LockItLinkDecoratedSymbol))
					{
						//cache off to draw the banner for the jackpot symbol
						PhantomArrayList<PhantomSprite> animatedSprites = (symbol as LockItLinkDecoratedSymbol).GetAECompSymbolAnimations();

						if(animatedSprites.Size() > 0)
						{
							//only one animation per symbol
							PhantomSprite normalSprite = animatedSprites.At(0);

							animatedSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( normalSprite.GetAEComp().Clone(), mid, 0.0f );
							// Banner, jackpot type and reel are stored per reel column, so a
							// second jackpot symbol on the same reel overwrites the first.
							sprite_JackpotSymbolFeatureBannerInitial[initialClumpReport.NewPositions[i].XIndex] = animatedSprite;
							_iAccumulatedJackpotTypes[initialClumpReport.NewPositions[i].XIndex] = newSymbolType;
							_iAccumulatedJackpotSymbolReels[initialClumpReport.NewPositions[i].XIndex] = initialClumpReport.NewPositions[i].XIndex;
						}
					}
					else
					{
						//Jackpot Symbol Type Decorated Banners
						PhantomLog.Debug("This would have crashed the game - " + initialClumpReport.OldPositions[i].XIndex
							+ "X Index - " + initialClumpReport.OldPositions[i].YIndex + " Y Index");
						// The same cell coordinates are sent to both the debug and warning logs.
						PhantomLog.DebugWarning("This would've crashed the game - " + initialClumpReport.OldPositions[i].XIndex
							+ " X Index - " + initialClumpReport.OldPositions[i].YIndex + " Y Index" );
					}
				}
			}
		}

		private int GetNumberOfLockItSpin()
		{
			return _iNumInitialLockItLinkSpins;
		}

		/// <summary>
		/// Queues a fade to the given level on every added cell's credit text and on every initial
		/// jackpot banner, all at HydraTime.Time plus the delay.
		/// </summary>
		private void FadeAllFeatureSymbolSprites(float fDelayFade, float fade)
		{
			foreach( CellContainer container in _addedCellContainers )
			{
				foreach( Cell cell in container.Cells )
				{
					_sprite_CreditValuesOnHearts[cell.XIndex][cell.YIndex-1].QueueFade(HydraTime.Time + fDelayFade, fade, 0.0f);
					// The shadow follows the text except when fading up behind empty text, so a
					// blank cell never shows a lone shadow; fading to 0 always includes the
					// shadow.
					if(_sprite_CreditValuesOnHearts[cell.XIndex][cell.YIndex-1].GetText() != string.Empty || fade == 0.0f )
					{
						_sprite_CreditValuesShadow[cell.XIndex][cell.YIndex-1].QueueFade(HydraTime.Time + fDelayFade, fade, 0.0f);
					}
				}
			}

			foreach( PhantomSprite sprite in sprite_JackpotSymbolFeatureBannerInitial )
			{
				if(sprite != null)
				{
					sprite.QueueFade(HydraTime.Time + fDelayFade, fade, 0.0f);
				}
			}
		}
		
		#region Calibration

		/// <summary>
		/// Puts the game back into base play: only the main set is active, visible and broadcasting
		/// line info, and the bonus and free sets have their payline cycles ended and are hidden.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();

			HydraReelSet mainReelSet = GetReelSet(0);
			HydraReelSet bonusReelSet = GetReelSet(2);
			HydraReelSet freeReelSet = GetReelSet(1);

			mainReelSet.SetIsActive(true);
			mainReelSet.SetIsVisible(true);
			mainReelSet.SetDoBroadcastLineInfo(true);
			bonusReelSet.EndPaylineCycle();
			bonusReelSet.SetIsActive(false);
			bonusReelSet.SetIsVisible(false);
			bonusReelSet.SetDoBroadcastLineInfo(false);
			freeReelSet.EndPaylineCycle();
			freeReelSet.SetIsActive(false);
			freeReelSet.SetIsVisible(false);
			freeReelSet.SetDoBroadcastLineInfo(false);

			//smart pointer
			_reelset_Lock_It_Link_Source.LockitReelset = mainReelSet;

			// With insta spins on, the 1500 ms cross-fade between bonus and main reels is skipped.
			if(!bInstaSpinsEnabled)
			{
				for(int i = 0; i < bonusReelSet.GetNumberOfReels(); i++)
				{
					bonusReelSet.GetReel(i).SetToFadeOut(1500f);
				}
				
				for(int i = 0; i < mainReelSet.GetNumberOfReels(); i++)
				{
					mainReelSet.GetReel(i).SetToFadeIn(1500f);
				}
			}
			
			// Unlocks all three stacked sub-reels on every bonus reel so a later bonus starts with
			// nothing locked.
			for(int reel = 0; reel < bonusReelSet.GetNumberOfReels(); reel++)
			{
				HydraStackedSlotReel slotReel = bonusReelSet.GetReel(reel) as HydraStackedSlotReel;
				
				for(int row = 0; row < 3; row++)
				{
					slotReel.SetStackedReelLocked(row, false);
				}
			}

			// Base game background and reel frame are shown and started, and every free-game layer
			// is set to fade 0 and stopped; CalibrateFreeSpins does the reverse.
			_sprite_BG_Ambient_Anim_Efx.StartAnimation();
			_sprite_BG_Ambient_Anim.SetFadeLevel( 1 );
			_sprite_BG_Ambient_Anim.StartAnimation();
			_sprite_BG_Overlay.SetFadeLevel( 1 );
			_sprite_BG_Overlay.StartAnimation();

			_sprite_ReelFrame_Bkg.SetFadeLevel( 1 );
			_sprite_ReelFrame_Bkg.StartAnimation();
			_sprite_ReelFrame.SetFadeLevel( 1 );
			_sprite_ReelFrame.StartAnimation();

			_sprite_FG_Ambient_Anim.SetFadeLevel( 0 );
			_sprite_FG_Ambient_Anim.StopAnimation();
			_sprite_FG_Ambient_Anim_Efx.StopAnimation();
			_sprite_FG_Overlay.SetFadeLevel( 0 );
			_sprite_FG_Overlay.StopAnimation();
			_sprite_FG_ReelFrame_ReelBkg.SetFadeLevel( 0 );
			_sprite_FG_ReelFrame_ReelBkg.StopAnimation();
			_sprite_FG_Ambient_Elect_Anim_Efx.StopAnimation();
			_sprite_FG_ReelFrame.SetFadeLevel( 0 );
			_sprite_FG_ReelFrame.StopAnimation();
		}

		/// <summary>
		/// Switches to free spins: the free set becomes the only active, visible, broadcasting set,
		/// and the background layers swap to the free-game ones.
		/// </summary>
		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();
			//kill all the winlines.
			ClearWinningLines();

			if(m_nBonusTriggerSoundsPlayed == 3)
			{
				//fixes a bug where persisted lock it link has winning lines shown when the game is resumed the free reel set.
				SetWinningLinesForBonus(_bonusInfo_FreeSpin, GetReelSet(0), 12);
			}
			
			HydraReelSet freeReelSet = GetReelSet(1);
			HydraReelSet bonusReelSet = GetReelSet(2);
			HydraReelSet mainReelSet = GetReelSet(0);

			//smart pointer
			_reelset_Lock_It_Link_Source.LockitReelset = freeReelSet;
			
			// Only with bonus ID 5 is the bonus set unlocked, hidden and updated, and its reels
			// faded out over 1500 ms while the free reels fade in.
			if( GetCurrentBonusID() == 5 )
			{
				for(int reel = 0; reel < bonusReelSet.GetNumberOfReels(); reel++)
				{
					HydraStackedSlotReel slotReel = bonusReelSet.GetReel(reel) as HydraStackedSlotReel;
					
					for(int row = 0; row < 3; row++)
					{
						slotReel.SetStackedReelLocked(row, false);
					}
				}
				
				bonusReelSet.EndPaylineCycle();
				bonusReelSet.SetIsActive(false);
				bonusReelSet.SetIsVisible(false);
				bonusReelSet.SetDoBroadcastLineInfo(false);
				bonusReelSet.Update();

				for(int i = 0; i < bonusReelSet.GetNumberOfReels(); i++)
				{
					bonusReelSet.GetReel(i).SetToFadeOut(1500f);
				}
				
				for(int i = 0; i < freeReelSet.GetNumberOfReels(); i++)
				{
					freeReelSet.GetReel(i).SetToFadeIn(1500f);
				}
			}

			mainReelSet.EndPaylineCycle(false);
			mainReelSet.SetIsActive(false);
			mainReelSet.SetIsVisible(false);
			mainReelSet.SetDoBroadcastLineInfo(false);

			freeReelSet.EndPaylineCycle(false);
			freeReelSet.SetIsActive(true);
			freeReelSet.SetIsVisible(true);
			freeReelSet.SetDoBroadcastLineInfo(true);

			// Disables layer 0 of the free-game reel frame's AE comp before the layers are
			// started.
			_sprite_FG_ReelFrame.GetAEComp().SetLayerDisabled(0, true );
			_sprite_BG_Ambient_Anim_Efx.StopAnimation();
			_sprite_BG_Ambient_Anim.SetFadeLevel( 0 );
			_sprite_BG_Ambient_Anim.StopAnimation();
			_sprite_BG_Overlay.SetFadeLevel( 0 );
			_sprite_BG_Overlay.StopAnimation();

			_sprite_ReelFrame_Bkg.SetFadeLevel( 0 );
			_sprite_ReelFrame_Bkg.StopAnimation();
			_sprite_ReelFrame.SetFadeLevel( 0 );
			_sprite_ReelFrame.StopAnimation();

			_sprite_FG_Ambient_Anim.SetFadeLevel( 1 );
			_sprite_FG_Ambient_Anim.StartAnimation();
			_sprite_FG_Ambient_Anim_Efx.StartAnimation();
			_sprite_FG_Overlay.SetFadeLevel( 1 );
			_sprite_FG_Overlay.StartAnimation();
			_sprite_FG_ReelFrame_ReelBkg.SetFadeLevel( 1 );
			_sprite_FG_ReelFrame_ReelBkg.StartAnimation();
			_sprite_FG_Ambient_Elect_Anim_Efx.StartAnimation();
			_sprite_FG_ReelFrame.SetFadeLevel( 1 );
			_sprite_FG_ReelFrame.StartAnimation();

			//if we are not doing lock it link just put a new curtain down for the free spins.
			if(GetCurrentBonusID() != 5)
			{
				freeReelSet.RandomizeReels();
			}
		}
		
		/// <summary>
		/// Shows the stacked bonus set and seeds it from the clump lists that
		/// CreateFeatureSpritesInTheInitialClump filled, so that method has to run first. The main
		/// and free sets are hidden but their line-info broadcast is left as it is.
		/// </summary>
		private void CalibrateLockItReelSet(bool bCurrentlyInGuaranteeSpin)
		{
			HydraReelSet mainReelSet = GetReelSet(0);
			HydraReelSet freeReelSet = GetReelSet(1);
			HydraReelSet bonusReelSet = GetReelSet(2);

			mainReelSet.SetIsActive(false);
			mainReelSet.SetIsVisible(false);
			freeReelSet.SetIsActive(false);
			freeReelSet.SetIsVisible(false);
			
			_sprite_FG_Ambient_Anim.SetFadeLevel( 1 );
			_sprite_FG_Ambient_Anim.StartAnimation();
			_sprite_FG_Ambient_Anim_Efx.StartAnimation();
			_sprite_FG_Ambient_Elect_Anim_Efx.StartAnimation();
			
			KillAllPayAnim();

			bonusReelSet.SetIsActive(true);
			// During a guarantee spin the bonus reels keep their current symbols instead of being
			// randomized.
			if(!bCurrentlyInGuaranteeSpin)
			{
				bonusReelSet.RandomizeReels();
			}
			
			bonusReelSet.SetIsVisible(true);

			int reel, row;
			for(reel = 0; reel < bonusReelSet.GetNumberOfReels(); reel++)
			{
				bonusReelSet.GetReel(reel).SetToFadeIn(0);
				for(row = 1; row <= bonusReelSet.GetNumberOfVisibleRowsForReel(reel); row++)
				{
					// Any symbol 13 on a visible row is replaced with a random index; Random.Range
					// with int bounds excludes the upper bound, so values run from 3 to 11. After
					// this, only the clump cells copied below carry clump symbols.
					if(bonusReelSet.GetReel(reel).GetSymbolImageIndex(row) == 13)
					{
						bonusReelSet.GetReel(reel).SetSymbolType(row, UnityEngine.Random.Range(3, 12));
					}
				}
			}

			// Each clump cell copies the symbol type and base credit value from the matching old
			// position in the free or main set, then locks that sub-reel (YIndex - 1, since
			// sub-reels are 0-based).
			for(int i = 0; i < _list_NewPositionsAfterIntialClump.Count; i++)
			{
				Cell cell = _list_NewPositionsAfterIntialClump[i];

				LockItLinkDecoratedSymbol normalOrHighSymbol;
				if(IsDoingFreeSpins == true)
				{
					normalOrHighSymbol = freeReelSet.GetHydraSymbolImage(_list_OldPositionsBeforeInitialClump[i].XIndex, _list_OldPositionsBeforeInitialClump[i].YIndex) as LockItLinkDecoratedSymbol;
				}
				else
				{
					normalOrHighSymbol = mainReelSet.GetHydraSymbolImage(_list_OldPositionsBeforeInitialClump[i].XIndex, _list_OldPositionsBeforeInitialClump[i].YIndex) as LockItLinkDecoratedSymbol;
				}
				
				(bonusReelSet.GetReel(cell.XIndex) as HydraStackedSlotReel).SetSymbolType(cell.YIndex, normalOrHighSymbol.GetIndex());
				((bonusReelSet.GetReel(cell.XIndex) as HydraStackedSlotReel).GetReelSymbol(cell.YIndex) as LockItLinkDecoratedSymbol).BaseCreditValue = normalOrHighSymbol.BaseCreditValue;

				(bonusReelSet.GetReel(cell.XIndex) as HydraStackedSlotReel).SetStackedReelLocked(cell.YIndex - 1, true);
			}
		}
				
		/// <summary>
		/// When a new cell joined the main clump, both the initial and current respin counts are
		/// set from the first added container's cell count; otherwise only the initial count is
		/// reset to 0 and the current count is left unchanged.
		/// </summary>
		private void SetInitialNumberOfLockSpin()
		{
			bool newClump = WasNewCellAddedToMainClump();

			if(newClump)
			{
				_iNumInitialLockItLinkSpins = _lock_It_Link_Grid.AddedCells[0].CellCount;
				_iCurrentNumOfLockItLinkRespins = _lock_It_Link_Grid.AddedCells[0].CellCount;
			}
			else
			{
				_iNumInitialLockItLinkSpins = 0;
			}
		}


		#endregion
		
		private HydraReelSet GetMainSet()
		{
			return GetReelSet(0);
		}
		
		private HydraReelSet GetFreeSet()
		{
			return GetReelSet(1);
		}
		
		/// <summary>
		/// Walks all 5 reels and 3 sub-reels of the bonus set and returns false at the first
		/// unlocked one, so it returns true only when all 15 are locked.
		/// </summary>
		private bool AreAllReelsLocked()
		{
			HydraStackedReelsReelSet bonusReelSet = GetReelSet(2) as HydraStackedReelsReelSet;

			for(int reel = 0; reel < 5; reel++)
			{
				HydraStackedSlotReel slotReel = bonusReelSet.GetReel(reel) as HydraStackedSlotReel;
				for(int subReelID = 0; subReelID < 3; subReelID++)
				{
					if(slotReel.GetSubReel(subReelID).GetIsReelLocked() == false)
					{
						return false;
					}
				}
			}
			
			return true;
		}
	}
}
