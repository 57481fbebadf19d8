namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One entry of a slot game's bonus stack or task queue: a triggered bonus round, a free-spin
	/// round or a payout task, with how the game shows it. A round that keeps its own task queue
	/// (m_bUsePayoutTaskQueue) collects the tasks and paylines of the spins played inside it.
	/// Times are in milliseconds.
	/// </summary>
	public class BonusInformation
	{
		public static readonly PhantomColor COLOR_PHANTOM_ORANGE = new PhantomColor(0xfd / 255.0f, 0x8c / 255.0f, 0x00 / 255.0f, 1.0f);

		public int iUniqueID;
		public BonusRoundTasks eTaskType;
		/// <summary>
		/// The line that shows the round's trigger and, when it ends, its win.
		/// </summary>
		public WinningLineInfo line;
		public float fTimeToShowTriggered;
		public float fTimeToTransitionOutOf;
		public int iFreeSpinCount;
		public bool bHideHUDItems;
		public bool bNeedsToShowPaylineInfo;
		public bool bNeedToShowTriggeredText;
		public bool bNeedToShowFreeSpinsRemainText;
		public string sBonusTriggerEncouragementText;
		public bool bAddPaylinePayoutsEvent;
		public bool bAddScatterPayoutsEvent;
		public bool bAddBonusOnlyPayoutEvent;
		public bool m_bUsePayoutTaskQueue;
		/// <summary>
		/// True once the round queued the payout tasks of its current spin. A round starts with the
		/// spin that triggered it, whose payout tasks are already queued.
		/// </summary>
		public bool m_bSetPayoutTasks = true;
		/// <summary>
		/// True when triggering the round plays the next frames of the spin's frame sequence.
		/// </summary>
		public bool InterpretFrames;
		public PhantomArrayList<BonusInformation> m_TaskQueue;
		private readonly PhantomArrayList<WinningLineInfo> _paylineList;

		public BonusInformation()
		{
			iUniqueID = -1;
			eTaskType = BonusRoundTasks.BONUS;
			line = new WinningLineInfo();
			bNeedToShowTriggeredText = true;
			sBonusTriggerEncouragementText = string.Empty;
			m_TaskQueue = new PhantomArrayList<BonusInformation>();
			_paylineList = new PhantomArrayList<WinningLineInfo>();
		}

		public PhantomArrayList<BonusInformation> GetTaskQueue()
		{
			return m_TaskQueue;
		}

		/// <summary>
		/// The lines won inside this round, shown when it ends.
		/// </summary>
		public PhantomArrayList<WinningLineInfo> GetPaylineList()
		{
			return _paylineList;
		}

		public void PayoutTasksSet(bool bSet)
		{
			m_bSetPayoutTasks = bSet;
		}
	}
}
