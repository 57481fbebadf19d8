/*
 * Gives each bonus a small substate machine keyed by integer id. Subclasses register an enter
 * function, which receives the current time in milliseconds, and an update function for each id.
 * SwitchToSubstate records the id and runs its enter function if one exists. UpdateBonus ticks the
 * shared dummy timer sprite, then calls the update function for the current substate. Once the
 * substate is SUBSTATE_INVALID, IsBonusComplete turns true.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MichaelJacksonIconLeaveMeAloneBonus : BonusInformation
    {
        /// <summary>
        /// Shared by subclasses as a wait: enter functions queue a dummy action on it, and update
        /// functions poll ActionsComplete.
        /// </summary>
        protected PhantomSprite _sprite_BonusDummyTimer;


        protected Dictionary<int, Action<float>> bonusEnterFuncs;
        protected Dictionary<int, Action> bonusUpdateFuncs;
        protected int iCurrentSubstate;

        public const int SUBSTATE_INVALID = -1;

        public const float FADE_LEVEL_ZERO = 0f;
        public const float FADE_LEVEL_ONE = 1f;

        private bool _bIsBonusComplete;

        public MichaelJacksonIconLeaveMeAloneBonus()
        {
            bonusEnterFuncs = new Dictionary<int, Action<float>>();
            bonusUpdateFuncs = new Dictionary<int, Action>();
            iCurrentSubstate = SUBSTATE_INVALID;
            _sprite_BonusDummyTimer = new PhantomSprite();
        }

        public bool IsBonusComplete
        {
            get
            {
                return _bIsBonusComplete;
            }
        }

        public virtual void InitBonus()
        {
            _bIsBonusComplete = false;
        }

        public virtual void UpdateBonus()
        {
            _sprite_BonusDummyTimer.Update();
            if (iCurrentSubstate != SUBSTATE_INVALID)
            {
                // Every id other than -1 that is switched to needs an update function, because the
                // Dictionary indexer throws KeyNotFoundException for a missing key.
                bonusUpdateFuncs[iCurrentSubstate]();
            }
            else
            {
                // Completion is reported on the first update after switching to -1, not during the
                // switch itself; InitBonus clears it again for the next run.
                _bIsBonusComplete = true;
            }
        }

        protected void SwitchToSubstate(int nStateToBecome)
        {
            // Enter functions receive this absolute time and schedule their queued actions as
            // offsets from it.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            iCurrentSubstate = nStateToBecome;
            if (bonusEnterFuncs.ContainsKey(iCurrentSubstate))
            {
                bonusEnterFuncs[iCurrentSubstate](fTime);
            }
        }
    }
}
