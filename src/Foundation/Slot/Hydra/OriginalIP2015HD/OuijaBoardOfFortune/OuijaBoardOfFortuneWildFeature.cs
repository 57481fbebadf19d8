/*
 * Animates wild overlays on a 5-reel by 4-row grid of pre-built sprites, one per cell. Start
 * records which cells to cover and schedules the transfer sound after the precog delay. It then
 * parks every overlay hidden at its cell's midpoint from the reel set and queues each chosen
 * overlay to fly in from a number position. Reset hides all overlays and clears the recorded
 * cells, and WildOverlayedAtPosition reports whether a cell is recorded. Rows are 1-based in
 * recorded positions but 0-based in the sprite array.
 */
using UnityEngine;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class OuijaBoardOfFortuneWildFeature
	{
		private OuijaBoardOfFortuneAssetMap _assetMap_Game;

		/// <summary>
		/// Indexed as [reel][row - 1]: 5 by 4 sprites created once in InitAssets and reused for
		/// every feature.
		/// </summary>
		private PhantomSprite[][] _sprites_WildOverlays;
		/// <summary>
		/// Holds the reel and 1-based row of each overlaid cell. Start replaces it with the
		/// caller's list, so later Add and Clear calls act on that same list.
		/// </summary>
		private List<SlotSymbolPosition> _symbolPositions_WildOverlays;
		/// <summary>
		/// Nine start points taken from coordinate entries 27 to 35; which one is used depends on
		/// how many overlays are added.
		/// </summary>
		private PhantomPoint[] _points_NumberPositions;
		/// <summary>
		/// An empty sprite that is never drawn; it only carries queued sound actions.
		/// </summary>
		private PhantomSprite _sprite_SampleManager;
		
		public OuijaBoardOfFortuneWildFeature(OuijaBoardOfFortuneAssetMap assetMap)
		{
			_assetMap_Game = assetMap;
			
			_points_NumberPositions = new PhantomPoint[9];
			_sprites_WildOverlays = new PhantomSprite[5][];
			_symbolPositions_WildOverlays = new List<SlotSymbolPosition>();
			
			InitAssets();
		}

		private void InitAssets()
		{
			_sprite_SampleManager = new PhantomSprite();
			
			for ( int i = 0; i < 9; ++i )
			{
				_points_NumberPositions[i] = _assetMap_Game.Coords.GetMidPoint(27 + i);
			}
			
			for ( int i = 0; i < 5; ++i )
			{
				_sprites_WildOverlays[i] = new PhantomSprite[4];
				
				for ( int j = 0; j < 4; ++j )
				{
					_sprites_WildOverlays[i][j] = _assetMap_Game.CreateSpriteWildOverlay();
				}
			}
		}

		public void Start( float fStartTime, float fPrecogDuration, HydraReelSet reelSet, List< SlotSymbolPosition > symbolPositions )
		{
			//set existing wild feathers in the base game that should be animated
			_symbolPositions_WildOverlays = symbolPositions;
			//start cinematic anticipated music
			_sprite_SampleManager.QueuePlaySound(fStartTime + fPrecogDuration, _assetMap_Game.sample_OJ2WildTransfer);
			
			// The sound is stopped when the sample's own duration has elapsed after it starts.
			_sprite_SampleManager.QueueStopSound(fStartTime + fPrecogDuration + _assetMap_Game.sample_OJ2WildTransfer.GetAssetDuration(), _assetMap_Game.sample_OJ2WildTransfer);

			//adjust the mid positions of the symbols ahead of time
			SetWildOverlayInitialMidPositions( reelSet );
			
			// Positions must be set first, because each queued move reads the overlay's current
			// midpoint as its destination.
			AddWildOverlaysToReels( fStartTime + fPrecogDuration );
		}

		public void Reset()
		{
			RemoveAllWildOverlays();
			
			_symbolPositions_WildOverlays.Clear();
		}

		public void Update()
		{
			for ( int i = 0; i < 5; ++i )
			{
				for ( int j = 0; j < 4; ++j )
				{
					_sprites_WildOverlays[i][j].Update();
				}
			}
			
			_sprite_SampleManager.Update();
		}
		
		public void Draw()
		{
			for ( int i = 0; i < 5; ++i )
			{
				for ( int j = 0; j < 4; ++j )
				{
					_sprites_WildOverlays[i][j].Draw();
				}
			}
		}
		
		/// <summary>
		/// Array row j takes the reel set's row j + 1, and every overlay is hidden until a queued
		/// action shows it.
		/// </summary>
		private void SetWildOverlayInitialMidPositions( HydraReelSet reelSet )
		{
			for ( int i = 0; i < 5; ++i )
			{
				for ( int j = 0; j < 4; ++j )
				{
					_sprites_WildOverlays[i][j].SetMidPosition( reelSet.GetSymbolMidPosition( i, j + 1 ) );
					_sprites_WildOverlays[i][j].SetVisible( false );
				}
			}
		}
		
		/// <summary>
		/// With n recorded cells, every overlay starts from _points_NumberPositions[n - 1], so
		/// three wilds all fly from entry 29. This expects at most 9 cells and rows 1 to 4. Each
		/// overlay becomes visible at fTime and moves for 500 ms. Its layer 2 particles are killed
		/// at 501 ms, its animation starts when the move ends, and playback flips at 900 ms.
		/// </summary>
		private void AddWildOverlaysToReels( float fTime )
		{
			for ( int i = 0; i < _symbolPositions_WildOverlays.Count; ++i )
			{
				// Moves from the number position to the midpoint set in
				// SetWildOverlayInitialMidPositions.
				_sprites_WildOverlays[ _symbolPositions_WildOverlays[i].reel ][ _symbolPositions_WildOverlays[i].row - 1 ].QueueMove( fTime, _points_NumberPositions[_symbolPositions_WildOverlays.Count - 1], _sprites_WildOverlays[ _symbolPositions_WildOverlays[i].reel ][ _symbolPositions_WildOverlays[i].row - 1 ].GetMidPosition(), GetDurationForWildsAddedToReelsAnimation() );
				_sprites_WildOverlays[ _symbolPositions_WildOverlays[i].reel ][ _symbolPositions_WildOverlays[i].row - 1 ].QueueStartAnimation( fTime + GetDurationForWildsAddedToReelsAnimation() );
			    _sprites_WildOverlays[ _symbolPositions_WildOverlays[i].reel ][ _symbolPositions_WildOverlays[i].row - 1 ].QueueFlipAnimationPlayback( fTime + 900 );
				((PhantomSprite)_sprites_WildOverlays[ _symbolPositions_WildOverlays[i].reel ][ _symbolPositions_WildOverlays[i].row - 1 ].GetAEComp().GetLayer(2).GetReplacementSprite()).QueueKillParticles(fTime + 501);
				_sprites_WildOverlays[ _symbolPositions_WildOverlays[i].reel ][ _symbolPositions_WildOverlays[i].row - 1 ].QueueVisible( fTime, true );
			}
		}
		
		/// <summary>
		/// Overlays whose playback was flipped are flipped back, then started and stopped straight
		/// away; every overlay is then hidden.
		/// </summary>
		private void RemoveAllWildOverlays()
		{
			for ( int i = 0; i < 5; ++i )
			{
				for ( int j = 0; j < 4; ++j )
				{
					if ( _sprites_WildOverlays[i][j].IsAnimationPlaybackFlipped() )
					{
						_sprites_WildOverlays[i][j].FlipAnimationPlayback();
						_sprites_WildOverlays[i][j].StartAnimation();
						_sprites_WildOverlays[i][j].StopAnimation();
					}
					
					_sprites_WildOverlays[i][j].SetVisible( false );
				}
			}
		}
		
		public bool WildOverlayedAtPosition( int iReel, int iRow )
		{
			// Takes a 1-based row, matching the positions recorded by Start and
			// AddWildOverlayToReels.
			return _symbolPositions_WildOverlays.Contains( new SlotSymbolPosition( iReel, iRow ) );
		}
		
		public float GetDurationForWildsAddedToReelsAnimation()
		{
			// A fixed 500 ms, used both as the fly-in length and as the delay before the overlay
			// animation starts.
			return 500;
		}
		
		/// <summary>
		/// Shows one overlay immediately, with no fly-in. The row is 1-based, and the cell is
		/// recorded only if it is not already in the list.
		/// </summary>
		public void AddWildOverlayToReels( int iReel, int iRow )
		{
			_sprites_WildOverlays[ iReel ][ iRow - 1 ].QueueVisible( PhantomUtil.PhantomGetTimeMS(), true );
			if ( !_symbolPositions_WildOverlays.Contains( new SlotSymbolPosition( iReel, iRow ) ) )
			{
				_symbolPositions_WildOverlays.Add( new SlotSymbolPosition( iReel, iRow ) );
			}
		}
	}
}
