/*
 * Runs a short multiplier feature and keeps two running multiplier totals, one for base spins and
 * one for free spins. InitBonus draws a multiplier from the math model, adds it to the total for
 * the current mode, and queues a firework, a sound and a fade in and out of the "Nx" text. It ends
 * by placing a dummy action on a timer sprite. The host calls UpdateAssets and UpdateBonus each
 * frame; once the timer queue is done, UpdateBonus clears the sprites, drops the busy flag and
 * calls back so payout can be checked.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RocketBash
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class RocketBashMultiplierBonus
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

		PhantomSprite				_sprite_FireworkTrigger;
		PhantomSprite				_sprite_MultiplierFont;
		PhantomSprite				_sprite_BonusTimer;
		PhantomSprite				_sprite_Sounds;
		
		/// <summary>
		/// Set by InitBonus and cleared only in UpdateBonus, after the timer sprite's queue has
		/// finished.
		/// </summary>
		bool						_bDoingMultiplierBonus = false;
		
		/// <summary>
		/// Totals start at 0 and each bonus adds to them, so a first bonus worth 2 gives a total of
		/// 2, the same as after ResetMultiplier sets it back to 0.
		/// </summary>
		int							_iTotalMultiplierBaseGame = 0;
		/// <summary>
		/// Kept apart from the base total so that free spins can build their own multiplier without
		/// touching the base-game one.
		/// </summary>
		int							_iTotalMultiplierFreeGame = 0;
		
		public RocketBashMultiplierBonus (RocketBashAssetMap assetMap, RocketBashMathModel mathModel, PhantomPoint point, DelegateCheckPayoutStatus delegate_CheckPayoutStatus)
		{
			_assetMap_Game 				= assetMap;
			_mathModel 					= mathModel;
			_point_WorldMid				= point;
			
			
			_delegate_CheckPayoutStatus = delegate_CheckPayoutStatus;

			InitPhantomSprites ();
		}
		
		public bool bDoingMultiplierBonus
		{
			get
			{
				return _bDoingMultiplierBonus;
			}
		}
		
		// ----- INITIALIZATION -----
		
		private void InitPhantomSprites ()
		{			
			_sprite_BonusTimer				= new PhantomSprite ();
			_sprite_Sounds					= new PhantomSprite ();
			
			// The particle starts at the world midpoint, and InitBonus moves it along a parabola
			// from the triggering symbol up to coordinate 22.
			_sprite_FireworkTrigger			= PhantomSpriteFactory.CreateParticleSprite (_assetMap_Game.particle_Feat_Firework5.Clone (), _point_WorldMid, 1f, false, true);
			_sprite_MultiplierFont			= PhantomSpriteFactory.CreateFontSprite (_assetMap_Game.font_Multiplier, _assetMap_Game.Coords.GetMidPoint (21), 0, string.Empty, 1);
		}
		
		// ---- PUBLIC METHODS -------
		
		public void InitBonus (bool bDoingFreeSpins, HydraSymbol symbol)
		{	
			PhantomPickemPrizeList firstPrizeList;
			int iMultiplier;
		
			//------------
			
			float currentTime = PhantomUtil.PhantomGetTimeMS ();
			_bDoingMultiplierBonus = true;
			
			//get the multiplier for third symbol
			firstPrizeList 									= _mathModel.GetMultiplierForBonus();
			// Only the first entry of a freshly fetched prize list is used, and its iPrizeType,
			// not its iPrizeValue, is the multiplier added.
			iMultiplier 				 					= firstPrizeList.GetNext().iPrizeType;
			if (bDoingFreeSpins)
			{
				_iTotalMultiplierFreeGame 					+= iMultiplier;
			} else {
				_iTotalMultiplierBaseGame 					+= iMultiplier;
			}

			//write this multiplier on the multiplier display
			_sprite_MultiplierFont.SetText (iMultiplier + "x");
			
			//ANIMATION
			_sprite_Sounds.QueuePlaySound (currentTime + 750, _assetMap_Game.sample_RBFeature2);
			_sprite_FireworkTrigger.QueueStartAnimation (currentTime);
			// Timeline from a start time t: the firework flies for 750 ms from t, and the sound
			// plays at t+750. The text fades in from t+1000 to t+1150 and fades out from t+2000 to
			// t+2150, and the timer ends at t+2150.
			_sprite_FireworkTrigger.QueueSkewedParabola (currentTime, symbol.GetMidPosition(), _assetMap_Game.Coords.GetMidPoint (22), UnityEngine.Random.Range (-0.15f, -0.2f), 750);
			
			currentTime += 1000;
			
			_sprite_MultiplierFont.QueueFade (currentTime, 0f, 1f, 150);
			
			currentTime += 1000;
			
			_sprite_MultiplierFont.QueueFade (currentTime, 1f, 0f, 150);			
			
			//End of Bonus
			currentTime += 150;
			// Only this timer sprite's queue decides when UpdateBonus ends the feature; the other
			// sprites may still hold actions then.
			_sprite_BonusTimer.QueueDummyAction (currentTime, 0f);
		}

		public void SetMultiplierText(string string_Text)
		{
			_sprite_MultiplierFont.SetText(string_Text);
		}

		public void FadeMultiplierFontFromCurrent(float fTime, float fEndFade, float fDuration)
		{
			// Clearing first drops the fades still queued by InitBonus, so the new fade starts
			// from whatever level the text has now.
			_sprite_MultiplierFont.ClearActionsQueue();
			_sprite_MultiplierFont.QueueFadeFromCurrent(fTime, fEndFade, fDuration);
		}
	
		private void FinishBonus ()
		{		
			// Cancels pending sound, firework and text actions and hides the text; the timer is
			// left alone because its finished queue is what led here.
			_sprite_Sounds.ClearActionsQueue();
			
			_sprite_FireworkTrigger.ClearActionsQueue ();
			_sprite_FireworkTrigger.KillParticles ();
			
			_sprite_MultiplierFont.ClearActionsQueue ();
			_sprite_MultiplierFont.SetFadeLevel (0f);										
		}
		
		public void SkipBonus ()
		{				
			// Emptying the timer queue makes the next UpdateBonus call finish the feature at once.
			_sprite_BonusTimer.ClearActionsQueue ();
		}
		
		public void UpdateBonus ()
		{
			// The busy flag is not checked here, so each call finishes the feature and fires the
			// callback whenever the timer reports its actions complete.
			if (_sprite_BonusTimer.ActionsComplete ())
			{
				FinishBonus ();				
				_bDoingMultiplierBonus = false;				
				_delegate_CheckPayoutStatus ();				
			}
		}
		
		public void UpdateAssets ()
		{
			_sprite_BonusTimer.Update ();
			_sprite_Sounds.Update ();
			_sprite_FireworkTrigger.Update ();
			_sprite_MultiplierFont.Update ();
		}

		public void DrawAssets ()
		{			
			_sprite_FireworkTrigger.Draw ();		
			_sprite_MultiplierFont.Draw ();	
		}
		
		public int GetMultiplier (bool bDoingFreeSpins)
		{					
			// Example: after free-spin bonuses of 2 and 3 this returns 5; with a total of 0 it
			// returns 1.
			int iMultiplier =0;
			if (bDoingFreeSpins)
			{
				iMultiplier = _iTotalMultiplierFreeGame;
			} else {
				iMultiplier = _iTotalMultiplierBaseGame;
			}
			
			//Needs to return atleast a 1 multiplier so even if the tests get in to where the multiplier says 0, just return 1
			return iMultiplier == 0? 1: iMultiplier;
		}
		
		public void ResetMultiplier (bool bDoingFreeSpins)
		{
			// Only the total for the given mode is cleared; the other keeps adding up.
			if (bDoingFreeSpins)
			{
				_iTotalMultiplierFreeGame = 0;
			} else {
				_iTotalMultiplierBaseGame = 0;
			}
		}
		
	}
}
