/*
 * Builds BonusInformation records for generic, transition-in and free-spin bonuses and hands each
 * one to an optional queueing callback. It also keeps per-bonus init, triggered and update
 * callbacks, keyed by the bonus unique ID. Each Add method fills a fresh record through
 * BonusInformationFactory and registers any supplied callbacks with AddBonusDelegatesToTrack. Some
 * Add methods also compute winning lines from the stored reel set. InitBonusTriggered, InitBonus
 * and UpdateBonus later look up a bonus by that same ID and run its callback, so the ID passed
 * when adding is the key that links the two phases. The queueing and winning-line hooks come from
 * the constructor or the properties and are skipped while null.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MonopolyReelRailroads
{
    public partial class MonopolyReelRailroadsBonusManager
    {
        /// <summary>
        /// Hook that places a built bonus into the caller's queue; the manager never touches the
        /// queue itself and only forwards it to this hook.
        /// </summary>
        public delegate void AddBonusToQueueDelegate(BonusInformation bonusInformation,
                                                     PhantomArrayList<BonusInformation> bonusInformation_Queue);

        public delegate void InitBonusDelegate();

        public delegate void InitBonusTriggeredDelegate();

        /// <summary>
        /// Hook that fills in a bonus's winning lines from a reel set; it is called only when both
        /// it and ReelSet are non-null.
        /// </summary>
        public delegate void SetWinningLinesForBonusDelegate(BonusInformation bonusInformation, HydraReelSet reelSet);

        public delegate void UpdateBonusDelegate();

        private AddBonusToQueueDelegate _addBonusToQueue;
        /// <summary>
        /// Callback tables keyed by bonus unique ID; a later registration under the same ID
        /// replaces the earlier entry for that table.
        /// </summary>
        private Dictionary<int, InitBonusTriggeredDelegate> _initBonusTriggered_Lookup = new Dictionary<int, InitBonusTriggeredDelegate>();
        private Dictionary<int, InitBonusDelegate> _initBonus_Lookup = new Dictionary<int, InitBonusDelegate>();
        private HydraReelSet _reelSet;
        private SetWinningLinesForBonusDelegate _setWinningLinesForBonus;
        private Dictionary<int, UpdateBonusDelegate> _updateBonus_Lookup = new Dictionary<int, UpdateBonusDelegate>();

        /// <summary>
        /// Every argument defaults to null, so a manager can be built empty and wired later through
        /// the properties. Until then the Add methods still build and return records, but they
        /// queue nothing and set no winning lines.
        /// </summary>
        public MonopolyReelRailroadsBonusManager(
            AddBonusToQueueDelegate addBonusToQueue        = null,
            SetWinningLinesForBonusDelegate setWinningLinesForBonus = null,
            HydraReelSet reelSet             = null)
        {
            _setWinningLinesForBonus = setWinningLinesForBonus;
            _addBonusToQueue         = addBonusToQueue;
            _reelSet                 = reelSet;
        }

        public SetWinningLinesForBonusDelegate SetWinningLinesforBonus
        {
            get { return _setWinningLinesForBonus; }
            set { _setWinningLinesForBonus = value; }
        }

        public AddBonusToQueueDelegate AddBonusToQueue
        {
            get { return _addBonusToQueue; }
            set { _addBonusToQueue = value; }
        }

        public virtual HydraReelSet ReelSet
        {
            get { return _reelSet; }
            set { _reelSet = value; }
        }


        /// <summary>
        /// Creates a generic bonus record, registers its callbacks under iUniqueID and forwards it
        /// to the queueing hook. The record is returned even when no hook is set, so the caller can
        /// still inspect it or queue it.
        /// </summary>
        public virtual BonusInformation AddGenericBonusToQueue(PhantomArrayList<BonusInformation> bonusInformation_Queue,
                                                               int                                iUniqueID,
                                                               float                              fTimeToShowTriggered    = 0,
                                                               float                              fTimeToTransitionOutOf  = 0,
                                                               InitBonusDelegate                  initBonus               = null,
                                                               UpdateBonusDelegate                updateBonus             = null,
                                                               InitBonusTriggeredDelegate         initBonusTriggered      = null)
        {
            BonusInformation bonusInformation = new BonusInformation();

            BonusInformationFactory.CreateGenericInfo(bonusInformation, iUniqueID, fTimeToShowTriggered, fTimeToTransitionOutOf);

            AddBonusDelegatesToTrack(iUniqueID, updateBonus, initBonus, initBonusTriggered);

            if( _addBonusToQueue != null )
            {
                _addBonusToQueue(bonusInformation, bonusInformation_Queue);
            }

            return bonusInformation;
        }


        public virtual BonusInformation AddTransInEnterBonusToQueue(PhantomArrayList<BonusInformation> bonusInformation_Queue,
                                                          int                                iUniqueID,
                                                          float                              fTimeToShowTriggered    = 0,
                                                          float                              fTimeToTransitionOutOf  = 0,
                                                          InitBonusDelegate                  initBonus               = null,
                                                          UpdateBonusDelegate                updateBonus             = null,
                                                          InitBonusTriggeredDelegate         initBonusTriggered      = null)
        {
            // Reuses the generic path, so the record has already been handed to the queueing hook
            // before the line type and winning lines below are set on that same object.
            BonusInformation bonusInformation = AddGenericBonusToQueue(bonusInformation_Queue, iUniqueID, fTimeToShowTriggered, fTimeToTransitionOutOf, initBonus, updateBonus, initBonusTriggered);

            bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            if (_setWinningLinesForBonus != null && _reelSet != null)
            {
                _setWinningLinesForBonus(bonusInformation, _reelSet);
            }

            return bonusInformation;
        }

        public virtual BonusInformation AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> bonusInformation_Queue,
                                                                 int                                iUniqueID,
                                                                 int                                iFreeSpinsCount,
                                                                 float                              fTimeToShowTriggered    = 0,
                                                                 float                              fTimeToTransitionOutOf  = 0,
                                                                 InitBonusDelegate                  initBonus               = null,
                                                                 UpdateBonusDelegate                updateBonus             = null,
                                                                 InitBonusTriggeredDelegate         initBonusTriggered      = null)
        {
            BonusInformation bonusInformation = new BonusInformation();

            // Uses the free-spin variant of the factory, then sets the triggered-text flag and the
            // spin count on top of what it filled in.
            BonusInformationFactory.CreateGenericFreeSpinsInfo(bonusInformation, iUniqueID, fTimeToShowTriggered, fTimeToTransitionOutOf);

            AddBonusDelegatesToTrack(iUniqueID, updateBonus, initBonus, initBonusTriggered);

            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.iFreeSpinCount           = iFreeSpinsCount;

            // Unlike the transition-in path, winning lines are set here before queueing, so the
            // hook receives a record that is already complete.
            if( _setWinningLinesForBonus != null && _reelSet != null )
            {
                _setWinningLinesForBonus(bonusInformation, _reelSet);
            }
            if( _addBonusToQueue != null )
            {
                _addBonusToQueue(bonusInformation, bonusInformation_Queue);
            }

            return bonusInformation;
        }


        /// <summary>
        /// Runs the triggered callback registered for iBonusID. An ID with no registered callback
        /// is silently ignored, as in InitBonus and UpdateBonus.
        /// </summary>
        public virtual void InitBonusTriggered(int iBonusID)
        {
            if( _initBonusTriggered_Lookup.ContainsKey(iBonusID) )
            {
                _initBonusTriggered_Lookup[iBonusID]();
            }
        }

        public virtual void InitBonus(int iBonusID)
        {
            if( _initBonus_Lookup.ContainsKey(iBonusID) )
            {
                _initBonus_Lookup[iBonusID]();
            }
        }

        public virtual void UpdateBonus(int iBonusID)
        {
            if( _updateBonus_Lookup.ContainsKey(iBonusID) )
            {
                _updateBonus_Lookup[iBonusID]();
            }
        }

        // Track the bonus' EXpanded bonus functions (if they need
        // them)
        public virtual void AddBonusDelegatesToTrack(int iUniqueID,
                                             UpdateBonusDelegate    updateBonus        = null,
                                             InitBonusDelegate      initBonus          = null,
                                             InitBonusTriggeredDelegate initBonusTriggered = null)
        {
            // Each callback is stored only when it is non-null, so passing null keeps any earlier
            // registration for that ID rather than clearing it.
            if( updateBonus != null )
            {
                _updateBonus_Lookup[iUniqueID] = updateBonus;
            }

            if( initBonus != null )
            {
                _initBonus_Lookup[iUniqueID] = initBonus;
            }

            if ( initBonusTriggered != null )
            {
                _initBonusTriggered_Lookup[iUniqueID] = initBonusTriggered;
            }
        }
    }
}
