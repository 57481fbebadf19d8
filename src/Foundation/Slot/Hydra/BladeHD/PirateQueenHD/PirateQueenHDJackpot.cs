/*
 * Drives the jackpot display for six jackpot types, from anticipation through the win. Each type
 * (0–5) indexes per-type sprite arrays built once at construction. Each type also falls into one
 * of three groups (major, minor, mini), which picks the shared back, reel and text comps and
 * decides which pay tallies are visible. The public calls only repoint the pSpriteCurrent_ fields
 * at prebuilt sprites and set their fades and animations. Draw, called every frame, updates and
 * draws those current sprites while bShowingGraphics is set, and ResetJackpot or
 * StopAnticipateJackpot turns this off again.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.PirateQueenHD
{
	public class PirateQueenHDJackpot
	{
		private const float _FLOAT0 = 0.0f;
		private const float _FLOAT_HALF = 0.5f;

		private const float _FLOAT1 = 1.0f;

		// assetMap
		private PirateQueenHDAssetMap assetMap_PQ;

		// PhantomSprite BASE
		private PhantomSprite[] pSprite_ReelAnticipationsParticle;
		private PhantomSprite[] pSprite_ReelAnticipationsBoarder;

		/// <summary>
		/// Three-element arrays indexed by jackpot group: 0 major, 1 minor, 2 mini.
		/// </summary>
		private PhantomSprite[] pSprite_WIN_JP_BackBG;
		private PhantomSprite[] pSprite_WIN_JP_ReelBG;
		private PhantomSprite[] pSprite_WIN_JP_Text;

		/// <summary>
		/// Six-element arrays indexed by jackpot type 0–5; the meter glow and pays sprites sit at
		/// the centre of the matching tally rect.
		/// </summary>
		private PhantomSprite[] pSprite_WIN_JP_MeterGlow;
		private PhantomSprite[] pSprite_WIN_JP_BlueGlow;
		private PhantomSprite[] pSprite_WIN_JP_ReelGlow;

		private PhantomSprite[] pSprite_WIN_JP_Pays;
		private PhantomSprite[] pSprite_JP_CenterWin;
		
		/// <summary>
		/// Win backdrops for the base game and for free spins; ShowWinstackJackpotsGraphics picks
		/// one from bDoingFreeSpins.
		/// </summary>
		private PhantomSprite pSprite_WIN_BackBG;
		private PhantomSprite pSprite_WIN_BackFS;

		// PhantomSprite CURRENT
		private PhantomSprite pSpriteCurrent_ReelAnti_Particle;
		/// <summary>
		/// Draw renders the pSpriteCurrent_ fields. They either alias entries of the arrays above
		/// or hold the default sprites that InitSprites creates.
		/// </summary>
		private PhantomSprite pSpriteCurrent_ReelAnti_Boarder;

		private PhantomSprite pSpriteCurrent_WIN_Background;
		private PhantomSprite pSpriteCurrent_WIN_JP_Back;
		private PhantomSprite pSpriteCurrent_WIN_JP_Reel;
		private PhantomSprite pSpriteCurrent_WIN_JP_Text;

		private PhantomSprite pSpriteCurrent_WIN_JP_MeterGlow;
		private PhantomSprite pSpriteCurrent_WIN_JP_ReelGlow;
		private PhantomSprite pSpriteCurrent_WIN_CenterWin;

		// PhantomSample
		private PhantomSample pSample_Won;

		// PhantomRect
		private PhantomRect[] pRect_WIN_JP_Tally;

		// PhantomPoint
		private PhantomPoint _CENTER = new PhantomPoint( 0.5f, 0.5f );

		// mics.
		private bool bShowingGraphics; // if bonus info is displayed on screen.
		/// <summary>
		/// Read when graphics are shown, so it must be set before StartAnticipateJackpot or
		/// ShowJackpotWon to affect the backdrop and reel layers.
		/// </summary>
		private bool bDoingFreeSpins;
		private bool bAnticipating;
		//

		public PirateQueenHDJackpot( PirateQueenHDAssetMap assetMap )
		{
			this.assetMap_PQ = assetMap;
			// InitRects must run first, because InitAssets places sprites at the tally rect
			// centres.
			InitRects();
			InitAssets();
			// A default sample lets Draw and ResetJackpot call Update and Stop before any win
			// assigns a real one.
			pSample_Won = new PhantomSample();
		}

		// speciallization.
		public bool DoingFreeSpins
		{
			get { return bDoingFreeSpins; }
			set { bDoingFreeSpins = value; }
		}

		public bool Anticipating
		{
			get { return bAnticipating; }
		}

		// init.
		private void InitRects()
		{
			// Slot i matches jackpot type i, from MAJOR 0 to MINI_C 5, so InitAssets can pair each
			// tally rect with its meter glow and pays sprite.
			pRect_WIN_JP_Tally = new PhantomRect[ 6 ];
			pRect_WIN_JP_Tally[0] = assetMap_PQ.coordLoader.GetRect( PirateQueenHDSlotEnums.COORDS_Coord_Jackpot_Tally_Major );
			pRect_WIN_JP_Tally[1] = assetMap_PQ.coordLoader.GetRect( PirateQueenHDSlotEnums.COORDS_Coord_Jackpot_Tally_Minor_A );
			pRect_WIN_JP_Tally[2] = assetMap_PQ.coordLoader.GetRect( PirateQueenHDSlotEnums.COORDS_Coord_Jackpot_Tally_Minor_B );
			pRect_WIN_JP_Tally[3] = assetMap_PQ.coordLoader.GetRect( PirateQueenHDSlotEnums.COORDS_Coord_Jackpot_Tally_Mini_A );
			pRect_WIN_JP_Tally[4] = assetMap_PQ.coordLoader.GetRect( PirateQueenHDSlotEnums.COORDS_Coord_Jackpot_Tally_Mini_B );
			pRect_WIN_JP_Tally[5] = assetMap_PQ.coordLoader.GetRect( PirateQueenHDSlotEnums.COORDS_Coord_Jackpot_Tally_Mini_C );
		}

		/// <summary>
		/// Rebuilds every sprite and then resets the current fields, so calling it again drops any
		/// display in progress.
		/// </summary>
		public void InitAssets()
		{
			// init sprites.
			// BASE SPRITES.
			pSprite_WIN_JP_BackBG = new PhantomSprite[ 3 ];
			pSprite_WIN_JP_ReelBG = new PhantomSprite[ 3 ];
			pSprite_WIN_JP_Text = new PhantomSprite[ 3 ];

			for ( int i=0; i < 3; i++ )
			{
				pSprite_WIN_JP_BackBG[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_PQ.pAEComp_WIN_JP_BackBG[i], _CENTER, _FLOAT0 );
	     		pSprite_WIN_JP_ReelBG[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_PQ.pAEComp_WIN_JP_ReelBG[i], _CENTER, _FLOAT0 );
	     		pSprite_WIN_JP_Text[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_PQ.pAEComp_WIN_JP_Text[i], _CENTER, _FLOAT0 );
			}

			pSprite_ReelAnticipationsParticle = new PhantomSprite[ 6 ];
			pSprite_ReelAnticipationsBoarder = new PhantomSprite[ 6 ];
			pSprite_WIN_JP_MeterGlow = new PhantomSprite[ 6 ];
			pSprite_WIN_JP_BlueGlow = new PhantomSprite[ 6 ];
			pSprite_WIN_JP_ReelGlow = new PhantomSprite[ 6 ];
			pSprite_WIN_JP_Pays = new PhantomSprite[ 6 ];
			pSprite_JP_CenterWin = new PhantomSprite[ 6 ];
			for ( int i=0; i < 6; i++ )
			{
				// no need to set rate, Anticipation does not contain any Time-based action.
				pSprite_ReelAnticipationsParticle[i] = PhantomSpriteFactory.CreateParticleSprite( assetMap_PQ.pParticle_Anticipations[i], _CENTER, 0.0f, true, true );
				pSprite_ReelAnticipationsBoarder[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_PQ.pAEComp_ReelAnticipations[i], _CENTER, _FLOAT0 );
	     		pSprite_WIN_JP_MeterGlow[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_PQ.pAEComp_WIN_JP_MeterGlow[i], pRect_WIN_JP_Tally[i].Center(), _FLOAT0 );
				pSprite_WIN_JP_BlueGlow[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_PQ.pAEComp_WIN_JP_BlueGlow[i], _CENTER, _FLOAT0 );
				pSprite_WIN_JP_ReelGlow[i] = PhantomSpriteFactory.CreateParticleSprite( assetMap_PQ.pParticle_WIN_JP_ReelGlow[i], _CENTER, _FLOAT0, true, true );
				// Starts with empty text, with width limited to the tally rect;
				// SetJackpotPayStrings fills it in later.
				pSprite_WIN_JP_Pays[i] = PhantomSpriteFactory.CreateFontSprite( assetMap_PQ.pFont_LargeWinstackFont, pRect_WIN_JP_Tally[i].Center(), _FLOAT0, string.Empty, pRect_WIN_JP_Tally[i].w );
	     		pSprite_JP_CenterWin[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_PQ.pAEComp_CEL_JP_CenterWin[i], _CENTER, _FLOAT0 );
			}

	     	pSprite_WIN_BackBG = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_PQ.pAEComp_PLT_WIN_Back[0], _CENTER, _FLOAT1 );
	     	pSprite_WIN_BackFS = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetMap_PQ.pAEComp_PLT_WIN_Back[1], _CENTER, _FLOAT1 );

			// Runs last so that no current field is null when Draw first runs.
			InitSprites();
		}

		private void InitSprites()
		{
			// Init current Sprites.
			pSpriteCurrent_ReelAnti_Boarder = new PhantomSprite();
			pSpriteCurrent_ReelAnti_Particle = new PhantomSprite();

			pSpriteCurrent_WIN_Background = new PhantomSprite();
			pSpriteCurrent_WIN_JP_Back = new PhantomSprite();
			pSpriteCurrent_WIN_JP_Reel = new PhantomSprite();
			pSpriteCurrent_WIN_JP_Text = new PhantomSprite();

			pSpriteCurrent_WIN_JP_MeterGlow = new PhantomSprite();
			pSpriteCurrent_WIN_JP_ReelGlow = new PhantomSprite();
			pSpriteCurrent_WIN_CenterWin = new PhantomSprite();
		}

		// jackpot pay.
		public void SetJackpotPayStrings( string[] jackpotPayStrings )
		{
			// String i goes to tally i, so the array may hold at most six entries, in jackpot type
			// order.
			for ( int i=0; i < jackpotPayStrings.Length; i++ )
			{
				pSprite_WIN_JP_Pays[i].SetText( jackpotPayStrings[i] );
			}
		}

		// anticipation.
		public void StartAnticipateJackpot( int iJackpotType )
		{
			// Only the particle, border and glow sprites for iJackpotType are set up here, so it
			// must be a type from 0 to 5.
			bAnticipating = true;

			// The check keeps repeated anticipation calls from restarting a sample that is already
			// playing.
			if ( !assetMap_PQ.pSample_Anticipation.IsPlaying() )
			{
				assetMap_PQ.pSample_Anticipation.Play();
			}
			// clear graphics.
			pSprite_ReelAnticipationsBoarder[iJackpotType].ClearActionsQueue();
			pSprite_ReelAnticipationsParticle[iJackpotType].ClearActionsQueue();

			// new assignments.
			this.pSpriteCurrent_ReelAnti_Boarder = pSprite_ReelAnticipationsBoarder[iJackpotType];
			this.pSpriteCurrent_ReelAnti_Particle = pSprite_ReelAnticipationsParticle[iJackpotType];

			pSpriteCurrent_ReelAnti_Boarder.SetFadeLevel( _FLOAT1 );
			pSpriteCurrent_ReelAnti_Boarder.StartAnimation();

			pSpriteCurrent_ReelAnti_Particle.SetFadeLevel( _FLOAT1 );
			pSpriteCurrent_ReelAnti_Particle.StartAnimation();

			pSprite_WIN_JP_MeterGlow[iJackpotType].ClearActionsQueue();
			pSprite_WIN_JP_ReelGlow[iJackpotType].ClearActionsQueue();
			// Anticipation uses the reel glow particle; ShowJackpotWon uses the blue glow in its
			// place.
			ShowWinstackJackpotsGraphics( iJackpotType, pSprite_WIN_JP_MeterGlow[iJackpotType], pSprite_WIN_JP_ReelGlow[iJackpotType] );
		}

		public void StopAnticipateJackpot()
		{
			assetMap_PQ.pSample_Anticipation.Stop();
			ResetJackpot();
		}

		/// <summary>
		/// Clears both flags, so Draw stops rendering. It swaps every current field back to a fresh
		/// default sprite, hides all pays and stops the win sample.
		/// </summary>
		public void ResetJackpot()
		{
			bAnticipating = false;
			bShowingGraphics = false;
			InitSprites();
			SetFadeOnSprites( pSprite_WIN_JP_Pays, _FLOAT0 );

			pSample_Won.Stop();
		}

		/// <summary>
		/// Folds a type into its group, e.g. MINOR_B (2) gives GROUP_MINOR (1). Any value outside
		/// the six types falls back to the mini group.
		/// </summary>
		private int GetJackpotGroup( int iJackpotType )
		{
			switch ( iJackpotType )
			{
				case PirateQueenHDSlotEnums.JACKPOT_MAJOR:
				{
					return PirateQueenHDSlotEnums.JACKPOT_GROUP_MAJOR;
				}
				case PirateQueenHDSlotEnums.JACKPOT_MINOR_A:
				case PirateQueenHDSlotEnums.JACKPOT_MINOR_B:
				{
					return PirateQueenHDSlotEnums.JACKPOT_GROUP_MINOR;
				}
				
				case PirateQueenHDSlotEnums.JACKPOT_MINI_A:
				case PirateQueenHDSlotEnums.JACKPOT_MINI_B:
				case PirateQueenHDSlotEnums.JACKPOT_MINI_C:
				{
					return PirateQueenHDSlotEnums.JACKPOT_GROUP_MINI;
				}
			}	// end switch.
			return PirateQueenHDSlotEnums.JACKPOT_GROUP_MINI;
		}

		private void ShowWinstackJackpotsGraphics( int iJackpotType, PhantomSprite meterGlowSprite, PhantomSprite reelGlowSprite )
		{
		 	bShowingGraphics = true;
			// All six pays are hidden first, so only the chosen group shows. For example, MINI_B
			// (4) maps to group 2, which shows pays 3, 4 and 5.
			SetFadeOnSprites( pSprite_WIN_JP_Pays, _FLOAT0 );

			int iJackpotGroupID = GetJackpotGroup( iJackpotType );
			switch ( iJackpotGroupID )
			{
				case PirateQueenHDSlotEnums.JACKPOT_GROUP_MAJOR:
				{
					pSprite_WIN_JP_Pays[0].SetFadeLevel( _FLOAT1 );
					break;
				}
				case PirateQueenHDSlotEnums.JACKPOT_GROUP_MINOR:
				{
					pSprite_WIN_JP_Pays[1].SetFadeLevel( _FLOAT1 );
					pSprite_WIN_JP_Pays[2].SetFadeLevel( _FLOAT1 );
					break;
				}
				case PirateQueenHDSlotEnums.JACKPOT_GROUP_MINI:
				{
					pSprite_WIN_JP_Pays[3].SetFadeLevel( _FLOAT1 );
					pSprite_WIN_JP_Pays[4].SetFadeLevel( _FLOAT1 );
					pSprite_WIN_JP_Pays[5].SetFadeLevel( _FLOAT1 );
					break;
				}
			}
	
			// The group indexes the three-element arrays, so every type in a group shares the same
			// back, reel and text comps.
			this.pSpriteCurrent_WIN_JP_Back = pSprite_WIN_JP_BackBG[iJackpotGroupID];
			this.pSpriteCurrent_WIN_JP_Reel = pSprite_WIN_JP_ReelBG[iJackpotGroupID];
			this.pSpriteCurrent_WIN_JP_Text = pSprite_WIN_JP_Text[iJackpotGroupID];
			
			// Group IDs above MAJOR are minor and mini, the only reel comps with free-spin layers
			// to toggle.
			if ( iJackpotGroupID > PirateQueenHDSlotEnums.JACKPOT_GROUP_MAJOR )
			{
				SetLayersForReelBackground( pSpriteCurrent_WIN_JP_Reel, iJackpotGroupID );
			}

			this.pSpriteCurrent_WIN_JP_MeterGlow = meterGlowSprite;
			this.pSpriteCurrent_WIN_JP_MeterGlow.StartAnimation();
			this.pSpriteCurrent_WIN_JP_ReelGlow = reelGlowSprite;
			this.pSpriteCurrent_WIN_JP_ReelGlow.StartAnimation();

			pSpriteCurrent_WIN_JP_Back.SetFadeLevel( _FLOAT1 );
			pSpriteCurrent_WIN_JP_Reel.SetFadeLevel( _FLOAT1 );
			pSpriteCurrent_WIN_JP_Text.SetFadeLevel( _FLOAT1 );
			pSpriteCurrent_WIN_JP_MeterGlow.SetFadeLevel( _FLOAT1 );
			pSpriteCurrent_WIN_JP_ReelGlow.SetFadeLevel( _FLOAT1 );
			// The backdrop follows bDoingFreeSpins as it stood at this call; changing the flag
			// later has no effect until the next call.
			pSpriteCurrent_WIN_Background = bDoingFreeSpins ? pSprite_WIN_BackFS : pSprite_WIN_BackBG;
		}

		/// <summary>
		/// Passes !bDoingFreeSpins as the disabled flag, so the _FS layers of the minor or mini
		/// reel comp show only during free spins. Other groups are left as they are.
		/// </summary>
		private void SetLayersForReelBackground( PhantomSprite reelSprite, int iJackpotGroupID )
		{
			if ( iJackpotGroupID == PirateQueenHDSlotEnums.JACKPOT_GROUP_MINOR )
	        {
				reelSprite.GetAEComp().SetLayerDisabled( PirateQueenHDSlotEnums.LAYERS_PirateQueen_WIN_JP_WIN_JP_MinorReels_WIN_JP_reelsMinorB_FS, !bDoingFreeSpins );
				reelSprite.GetAEComp().SetLayerDisabled( PirateQueenHDSlotEnums.LAYERS_PirateQueen_WIN_JP_WIN_JP_MinorReels_WIN_JP_reelsMinorA_FS, !bDoingFreeSpins );
	        }
	        else if ( iJackpotGroupID == PirateQueenHDSlotEnums.JACKPOT_GROUP_MINI )
	        {
				reelSprite.GetAEComp().SetLayerDisabled( PirateQueenHDSlotEnums.LAYERS_PirateQueen_WIN_JP_WIN_JP_MiniReels_WIN_JP_reelsMiniA_FS, !bDoingFreeSpins );
				reelSprite.GetAEComp().SetLayerDisabled( PirateQueenHDSlotEnums.LAYERS_PirateQueen_WIN_JP_WIN_JP_MiniReels_WIN_JP_reelsMiniB_FS, !bDoingFreeSpins );
				reelSprite.GetAEComp().SetLayerDisabled( PirateQueenHDSlotEnums.LAYERS_PirateQueen_WIN_JP_WIN_JP_MiniReels_WIN_JP_reelsMiniC_FS, !bDoingFreeSpins );
	        }
		}

		public float ShowJackpotWon( int iJackpotType )
		{
			ShowWinstackJackpotsGraphics( iJackpotType, pSprite_WIN_JP_MeterGlow[iJackpotType], pSprite_WIN_JP_BlueGlow[iJackpotType] );

			assetMap_PQ.pSample_Anticipation.Stop();
			// The won sample is chosen by group, so every type within a group plays the same one.
			assetMap_PQ.pSample_JackpotWon[ GetJackpotGroup(iJackpotType) ].Play();

			// MAJOR gets its own voice sample, and every other type shares one. It is kept in
			// pSample_Won so that Draw updates it and ResetJackpot stops it.
			this.pSample_Won = ( iJackpotType == PirateQueenHDSlotEnums.JACKPOT_MAJOR ) ? assetMap_PQ.pSample_PQ_Major : assetMap_PQ.pSample_PQ_Mini_Minor;
			pSample_Won.Play();

			pSpriteCurrent_WIN_CenterWin = pSprite_JP_CenterWin[iJackpotType];
			pSpriteCurrent_WIN_CenterWin.SetFadeLevel( _FLOAT1 );
			pSpriteCurrent_WIN_CenterWin.StartAnimation();

			// The same value is returned to the caller for every jackpot type.
			return 3500.0f;
		}

		// misc.
		public void Draw()
		{
			// Sprites are updated and drawn in a fixed sequence, with the backdrop first and the
			// pays last; reordering changes which layers are painted after others.
			if ( bShowingGraphics )
			{
				pSpriteCurrent_WIN_Background.Update();
				pSpriteCurrent_WIN_Background.Draw();

				pSpriteCurrent_ReelAnti_Boarder.Update();
	     		pSpriteCurrent_ReelAnti_Boarder.Draw();
	     
				pSpriteCurrent_ReelAnti_Particle.Update();
	     		pSpriteCurrent_ReelAnti_Particle.Draw();

	     		pSpriteCurrent_WIN_JP_Reel.Update();
	     		pSpriteCurrent_WIN_JP_Reel.Draw();
	     
				pSpriteCurrent_WIN_JP_ReelGlow.Update();
	     		pSpriteCurrent_WIN_JP_ReelGlow.Draw();

	     		pSpriteCurrent_WIN_JP_Back.Update();
	     		pSpriteCurrent_WIN_JP_Back.Draw();

	     		pSpriteCurrent_WIN_JP_MeterGlow.Update();
	     		pSpriteCurrent_WIN_JP_MeterGlow.Draw();

	     		pSpriteCurrent_WIN_JP_Text.Update();
	     		pSpriteCurrent_WIN_JP_Text.Draw();
	     
				pSpriteCurrent_WIN_CenterWin.Update();
	     		pSpriteCurrent_WIN_CenterWin.Draw();

				DrawSprites( pSprite_WIN_JP_Pays );

				// The win sample is updated only while graphics are shown.
				pSample_Won.Update();
			}
		}

		/// <summary>
		/// Updates and then draws each sprite in array order.
		/// </summary>
		private void DrawSprites( PhantomSprite[] spriteArray )
		{
			for ( int i=0; i < spriteArray.Length; i++ )
			{
				spriteArray[i].Update();
				spriteArray[i].Draw();
			}
		}

		/// <summary>
		/// Applies one fade level to every sprite in the array.
		/// </summary>
		private void SetFadeOnSprites( PhantomSprite[] spriteArray, float fadeLevel )
		{
			for ( int i=0; i < spriteArray.Length; i++ )
			{
				spriteArray[i].SetFadeLevel( fadeLevel );
			}
		}
	}
}
