/*
 * Provides the substate machine that bonus classes register into. Each key maps to an enter
 * action, which gets the switch time in milliseconds, and to an update action polled on each
 * UpdateBonus; -1 means finished.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	[Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class MichaelJacksonIconBlackOrWhiteBonus : BonusInformation
	{
		public const int SUBSTATE_INVALID = -1;
		
		public const float 	FADE_LEVEL_ZERO	=	0.0f;
		public const float 	FADE_LEVEL_ONE	=	1.0f; 
		
		protected PhantomSprite _sprite_BonusDummyTimer;
		
		protected Dictionary<int, Action<float>> bonusEnterFuncs;
		protected Dictionary<int, Action> bonusUpdateFuncs;
		
		protected int iCurrentSubstate;
		
		private bool _bIsBonusComplete;
		
		public MichaelJacksonIconBlackOrWhiteBonus()
		{
			bonusEnterFuncs = new Dictionary<int, Action<float>>();
			bonusUpdateFuncs = new Dictionary<int, Action>();
			
			iCurrentSubstate = SUBSTATE_INVALID;

			_sprite_BonusDummyTimer = new PhantomSprite();
		}
		
		public bool IsBonusComplete { get{ return _bIsBonusComplete; } }
		
		public virtual void InitBonus()
		{
			_bIsBonusComplete = false;
		}
		
		public virtual void UpdateBonus()
		{
			// The timer advances before the substate update, so ActionsComplete reflects this
			// call.
			_sprite_BonusDummyTimer.Update();
			
			// Any substate other than -1 needs an update entry, or the indexer throws
			// KeyNotFoundException.
			if (iCurrentSubstate != SUBSTATE_INVALID)
			{
				bonusUpdateFuncs[iCurrentSubstate]();
			}
			else
			{
				_bIsBonusComplete = true;
			}
		}
		
		/// <summary>
		/// A key with no enter entry still becomes current. Switching to -1 marks the bonus
		/// complete on the next UpdateBonus.
		/// </summary>
		protected void SwitchToSubstate(int nStateToBecome)
		{
			float time = PhantomUtil.PhantomGetTimeMS();
			iCurrentSubstate = nStateToBecome;
			if ( bonusEnterFuncs.ContainsKey(iCurrentSubstate) )
			{
				bonusEnterFuncs[iCurrentSubstate](time);
			}
		}
	}
	
}
