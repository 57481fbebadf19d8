/*
 * Drives the visuals and sounds of a three-firework pick'em round. Each of the three slots has a
 * prize text, an idle animation, a pick animation and a particle burst; there is also one shared
 * title animation and a sound-only sprite. ResetGFX draws a fresh prize list and keeps its first
 * prize for the slot that is picked. The Play methods queue timed actions from the given time and
 * return how long their step takes. Update and Draw must run each frame to advance and render the
 * queues. Only one pick is allowed, and prizes are shown scaled by the total bet.
 */
using UnityEngine;


namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RocketBash
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class RocketBashPickemBonusMediaController : IPickemBonusMediaController
	{
		#region Delegate Setup
		//----------------------
		public delegate long getTotalBetAmount (bool bIncludeFeatureBet);
		
		//----------------------
		
		public delegate long getBetPerLine ();
		#endregion
		
		/// <summary>
		/// Both are called when prizes are shown, so the text reflects the bet at that moment.
		/// </summary>
		getTotalBetAmount							_GetTotalBetAmount;
		getBetPerLine								_GetBetPerLine;
		
		RocketBashMathModel							_mathModel;
		/// <summary>
		/// Set only by ResetGFX; the picked slot uses the first entry, and the unpicked slots take
		/// the entries after it in order.
		/// </summary>
		PhantomPickemPrizeList						_prizeList;
		PhantomPickemPrize							_prize;

		/// <summary>
		/// A slot whose button child is still active counts as unpicked in PlayShowUnpicked.
		/// </summary>
		HydraPhantomButtonPalette					_buttonPalette;

		RocketBashAssetMap							_assetMap;
		
		//SPRITES
		private PhantomSprite[]						_sprites_Font = new PhantomSprite[3];
		private PhantomSprite[]						_sprites_Idle = new PhantomSprite[3];
		private PhantomSprite[]						_sprites_Pick = new PhantomSprite[3];
		private PhantomSprite[]						_sprites_PickParticle = new PhantomSprite[3];
		
		private PhantomSprite						_sprite_Text;

		private PhantomSprite						_sprite_SoundPlayer;

		PhantomColor								_color_White = new PhantomColor (1f, 1f, 1f, 1f);
		/// <summary>
		/// Tint for the prizes of unpicked slots; ResetGFX puts the text back to white.
		/// </summary>
		PhantomColor								_color_DarkGray = new PhantomColor (0.4f, 0.4f, 0.4f, 1f);
		
		//----
		
		private bool								_bShowAsCash;
		
		public RocketBashPickemBonusMediaController (RocketBashAssetMap assetMap, RocketBashMathModel mathModel, HydraPhantomButtonPalette buttonPalette, getTotalBetAmount GetTotalBetAmount, getBetPerLine GetBetPerLine, bool bShowAsCash)
		{
			_assetMap 			= assetMap;			
			_buttonPalette 		= buttonPalette;

			_mathModel			= mathModel;								

			_GetTotalBetAmount	= GetTotalBetAmount;
			_GetBetPerLine		= GetBetPerLine;
			
			_bShowAsCash		= bShowAsCash;

			InitPhantomSprites ();			
		}
				
		// ---------- PRIVATE METHODS ----------

		private void InitPhantomSprites ()
		{
			//Default sprite creation
			for (int i = 0; i < 3; i++)
			{
				// Slot i uses text rect 18+i and animation rect 15+i, so slot 1 reads rects 19 and
				// 16.
				PhantomRect chestRect	= _assetMap.Coords.GetRect (18 + i);
				PhantomRect animRect	= _assetMap.Coords.GetRect (15 + i);

				_sprites_Font [i] = PhantomSpriteFactory.CreateFontSprite (_assetMap.font_Pickem, chestRect.Center(), 0, string.Empty, chestRect.w);
				_sprites_Idle [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap.aeComp_FG_Firework_1_Idle_AECompData.Clone(), animRect.Center() , 0);
				_sprites_Pick [i] = PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap.aeComp_FG_Firework_1_Pick_AECompData.Clone(), animRect.Center() , 0);
				// Each slot gets its own cloned particle so that bursts can run side by side.
				_sprites_PickParticle [i] = PhantomSpriteFactory.CreateParticleSprite (_assetMap.particle_Feat_Firework_1_Pick.Clone (), animRect.Center() , 1f, true, true);
			}
			
			//Text over type of fireworks
			_sprite_Text 			= PhantomSpriteFactory.CreateAnimatingAECompSprite (_assetMap.aeComp_FG_Firework_1_Text_AECompData, _assetMap.Coords.GetMidPoint (0), 0);
			
			//Sound player sprite
			_sprite_SoundPlayer 	= new PhantomSprite ();
		}		
		
		// ---------- PUBLIC METHODS ----------
		public void DeInit ()
		{
		}	
		
		//Use existing pick 'em background, pick 'em buttons will be active here...they will be used.
		public float PlayActivateButtons (float fTime)
		{	
			_sprite_Text.QueueFade (fTime, 0f, 1f, 150);
			_sprite_Text.QueueStartAnimation (fTime);
			
			_sprite_SoundPlayer.QueuePlaySound (fTime, _assetMap.sample_RBPickemExplosion, false);			

			for (int i = 0; i < 3; i++)
			{
				_sprites_Idle [i].QueueFade (fTime, 0f, 1f, 0);
				// Idle starts are staggered by 1000/1.2 ≈ 833.3 ms, so the slots begin at about 0,
				// 833 and 1667 ms after fTime.
				_sprites_Idle [i].QueueStartAnimation (fTime + (1000f / 1.2f) * (float)i);
			}

			// Only the 150 ms title fade is counted; the idle animations keep running past it.
			return 150f;
		}
		
		public float PlayIntro (float fTime)
		{
			// Nothing is queued; the caller just waits 1000 ms.
			return 1000f;
		}
		
		//Lead out: fade out the prize texts.
		public float PlayOutro (float fTime)
		{
			for (int i = 0; i < 3; i++)
			{
				_sprites_Font [i].QueueFade (fTime, 1f, 0f, 150);
			}

			return 150f;
		}
		
		//DO nothing! Pick 'em ends with this method
		public float PlayPayAndLeave (float fTime)
		{
			// Paying adds no time, which ends the round.
			return 0;
		}

		//Show the prize of the picked firework
		public float PlayShowPicked (float fTime, int iWinningID)
		{
			// iWinningID indexes both sample arrays as well as the sprite arrays, so it must be 0,
			// 1 or 2.
			_sprite_SoundPlayer.QueuePlaySound (fTime, _assetMap.samples_RBBurst [iWinningID]);
			_sprite_SoundPlayer.QueuePlaySound (fTime, _assetMap.samples_RBPickemCreditResult [iWinningID]);
			
			// Example: iPrizeValue 5 with a total bet of 200 pennies gives 1000 pennies of text;
			// the format flag changes once the bet per line reaches 100.
			_sprites_Font[iWinningID].QueueChangeText (fTime, HydraUtil.GetFormattedNumberStringFromPennies (_prize.iPrizeValue * _GetTotalBetAmount (true), true, _GetBetPerLine () >= 100L, false, 0, _bShowAsCash));
			_sprites_Font[iWinningID].QueueFade (fTime, 0f, 1f, 0);
			
			_sprites_Idle[iWinningID].QueueStopAnimation (fTime);
			_sprites_Idle[iWinningID].QueueFade (fTime, 1f, 0f, 0);
			
			_sprites_Pick[iWinningID].QueueFade (fTime, 0f, 1f, 0);
			_sprites_Pick[iWinningID].QueueStartAnimation (fTime);
			_sprites_PickParticle[iWinningID].QueueStartAnimation (fTime);
			
			_sprite_Text.QueueFade (fTime, 1f, 0f, 150);

			// The step lasts as long as the pick composition's animation.
			return _sprites_Pick[iWinningID].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);
		}

		//Show the prizes of the fireworks that were not picked
		public float PlayShowUnpicked (float fTime)
		{			
			for (int i = 0; i < 3; i++)
			{
				if (_buttonPalette.GetChildActive (i))
				{
					// Each unpicked slot pulls the next prize, so calling this twice after one
					// ResetGFX would read further entries.
					_sprites_Font[i].QueueChangeText (fTime, HydraUtil.GetFormattedNumberStringFromPennies (_prizeList.GetNext ().iPrizeValue * _GetTotalBetAmount (true), true, _GetBetPerLine () >= 100L, false, 0, _bShowAsCash));
					_sprites_Font[i].QueueColorShift (fTime, _sprites_Font [i].GetRenderTransform().color, _color_DarkGray, 0f);
					_sprites_Font[i].QueueFade (fTime, 0f, 1f, 0);
										
					_sprites_Idle[i].QueueStopAnimation (fTime);
					_sprites_Idle[i].QueueFade (fTime, 1f, 0f, 0);
					
					_sprites_Pick[i].QueueFade (fTime, 0f, 1f, 0);
					_sprites_Pick[i].QueueStartAnimation (fTime);
					_sprites_PickParticle[i].QueueStartAnimation (fTime);
					
					_sprite_SoundPlayer.QueuePlaySound (fTime, _assetMap.samples_RBBurst [i]);
				}
			}
			
			// Fixed wait, not derived from the animations queued above.
			return 3000;
		}
	
		public void ResetGFX ()
		{
			// Must run before PlayShowPicked and PlayShowUnpicked, which read _prize and
			// _prizeList.
			_prizeList 			= _mathModel.GetPickemPrizeList ();			
			_prize 				= _prizeList.GetNext ();		
			
			//fonts
			for (int i=0; i <3; i++)
			{				
				//Clear sprite queues
				_sprites_Font[i].ClearActionsQueue ();
				// Undoes the dark gray left by an earlier PlayShowUnpicked.
				_sprites_Font[i].SetColor (_color_White);
				_sprites_Font[i].SetFadeLevel (0f);
				
				_sprites_Idle[i].ClearActionsQueue ();
				_sprites_Idle[i].StopAnimation ();
				_sprites_Idle[i].SetFadeLevel (0f);
				
				_sprites_Pick[i].ClearActionsQueue ();
				_sprites_Pick[i].StopAnimation ();
				_sprites_Pick[i].SetFadeLevel (0f);
				
				_sprites_PickParticle[i].ClearActionsQueue ();
				_sprites_PickParticle[i].KillParticles ();
			}
			
			_sprite_Text.ClearActionsQueue ();
			_sprite_Text.SetFadeLevel (0f);
		}
		
		public bool ShouldPickAgain (int iWinningID)
		{
			// Always false, so the round ends after the first pick.
			return false;
		}
		
		public void Update ()
		{
			for (int i=0; i <3; i++)
			{
				_sprites_Font[i].Update ();
				_sprites_Idle[i].Update ();
				_sprites_Pick[i].Update ();
				_sprites_PickParticle[i].Update ();
			}
			
			_sprite_Text.Update ();
			
			// Updated so that its queued sounds play; it is not drawn because it has no visuals.
			_sprite_SoundPlayer.Update ();
		}
		
		public void Draw ()
		{
			for (int i=0; i <3; i++)
			{
				_sprites_Font[i].Draw ();
				_sprites_Idle[i].Draw ();
				_sprites_Pick[i].Draw ();
				_sprites_PickParticle[i].Draw ();
			}
			
			_sprite_Text.Draw ();			
		}
	}
}
