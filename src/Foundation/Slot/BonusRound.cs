namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Subclasses drive the lifecycle Init, then Update every frame, then End. They report
    /// completion through IsFinished.
    /// </summary>
    public abstract class BonusRound
    {
        private bool bIsFinished;

        public bool Debugging { set; get; }
        //true if this bonus rounds needs to go faster
        public bool InstaSpinsEnabled { set; get; }

        //true when the bonus round is finished and required clean-up
        //is complete. Will typically lead to a state transition.
        public bool IsFinished
        {
            get
            {
                return bIsFinished;
            }

            protected set
            {
                bIsFinished = value;
            }
        }

        public BonusInformation BonusInfo { get; set; }

        /// <summary>
        /// Every round starts with an empty BonusInformation, which callers may replace.
        /// </summary>
        public BonusRound()
        {
            BonusInfo = new BonusInformation();
        }

        /// <summary>
        /// Only logs, and only when Debugging is set.
        /// </summary>
        public void InitTriggered()
        {
            if (Debugging)
            {
                PhantomLog.Debug("Iniside of InitTriggered for bonus ID" + BonusInfo.iUniqueID.ToString());
            }
        }

        public abstract void Init();

        public abstract void Update();

        public abstract void End();
    }
}
