using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /**
     * The idea behind a BonusFrameSequenceGenerator is that we want to be able to create new frames that packages of which do not conform
     * to the normal "livebet" and result in some custom behavior that we want without having to create a new mathematical model. An example
     * might include custom logic for Free Spins, bonus rounds, Quick Spins, pick'em bonusGames and so on.
     */
    public abstract class BonusFrameSequenceGenerator
    {
        #region Virtual Methods

        /**
         * sets the protected class variable of mathModel
         */
        public virtual void SetMathModel(HydraPhantomMathModel mathModel)
        {
            MathModel = mathModel;
        }

        /* Set the delegate within */
        public void SetPayDelegate(GeneratePayDataForSpinFrame payCreatorDelegate)
        {
            PayFrameGenerator = payCreatorDelegate;
        }

        /**
         * This is the method that responsible from taking a frames_Reference (the local and generic gamestate), converting data, and keeping
         * track of necessary parity that is being kept consistent between these two seemingly disparate gamestates. The input for the iPayWindowSize
         * is the size of the returned symbols, so that it can determine what symbols to keep and which to drop out. The list of objects arg's list
         * allows the delegate to communicate out to dependent systems that are required for this frame to be successful.
         */
        public virtual void CreateAdditionalFrames(FrameSequence frames_Reference, List<int[]> iPayWindowSize, params object[] args)
        {
            IsBlocked = false;
        }

        /// <summary>
        /// clears the frame sequence
        /// </summary>
        public virtual void ClearFrameSequence()
        {
            IsBlocked = false;
        }

        #endregion

        #region Abstract Methods

        /* Overridable method that should determine if a spin has triggered a bonus or not */
        public abstract bool ShouldTriggerBonus(Frame frame);

        /**
         * takes a frames_Reference (the local container for this particular bonus), and places frames that match this bonus exactly
         * into the reference frames_Reference. This method returns a boolean indicating whether or not this is the last one to be created
         * and if there's an extra frame to generate
         */
        public abstract bool CreateFramesToAdd(FrameSequence frames_Reference, List<int[]> iPayWindowSizes);

        #endregion

        public delegate void GeneratePayDataForSpinFrame(SpinFrame spinFrame);

        /* whether this generator is blocked */
        public bool IsBlocked { get; protected set; }
        
        /* the pay delegate result */
        protected GeneratePayDataForSpinFrame PayFrameGenerator { get; private set; }
        
        /* the math model this generator is associated with */
        protected HydraPhantomMathModel MathModel { get; private set; }
    }




    /**
     * A composite structure containing the desired generators
     */
    public abstract class CompositeBonusFrameSequenceGenerator : BonusFrameSequenceGenerator
    {
        #region Constructors

        /// <summary>
        /// This calls the virtual SetMathModel during construction, before any subclass constructor
        /// body has run.
        /// </summary>
        public CompositeBonusFrameSequenceGenerator(HydraPhantomMathModel mathModel = null)
        {
            this.BonusFrameGenerators = new List<BonusFrameSequenceGenerator>();
            SetMathModel(mathModel);
        }

        #endregion


        ///<summary>
        /// Add the bonusGenerator; set the mathmodel for this current class and all resulting classes; set the paydelegate to be equal
        /// to the paydelegate of previously called generator.
        ///</summary>
        public void AddBonusGenerator(BonusFrameSequenceGenerator bonusGenerator)
        {
            bonusGenerator.SetMathModel(MathModel);
            bonusGenerator.SetPayDelegate(PayFrameGenerator);
            this.BonusFrameGenerators.Add(bonusGenerator);
        }

        public void AssignPayDelegateToGenerator(BonusFrameSequenceGenerator bonusGenerator)
        {
            bonusGenerator.SetPayDelegate(PayFrameGenerator);
        }

        ///<summary>
        /// Examines all of the blocked generators to determine if they need to create additional frames; if so, it issues them a call
        /// to do so. Note that CreateAdditionalFrames is protected from the appropriate recursion that SHOULD exist so this -shouldn't- be
        /// an infinite loop
        ///</summary>
        public override void CreateAdditionalFrames(FrameSequence frames_Reference, List<int[]> iPayWindowSize, params object[] args)
        {
            base.CreateAdditionalFrames(frames_Reference, iPayWindowSize, args);

            foreach (BonusFrameSequenceGenerator generator in BonusFrameGenerators)
            {
                if (generator.IsBlocked)
                {
                    generator.CreateAdditionalFrames(frames_Reference, iPayWindowSize, args);
                }
            }
        }

        ///<summary>
        /// Clear the frame sequence
        ///</summary>
        public override void ClearFrameSequence()
        {
            base.ClearFrameSequence();

            foreach (BonusFrameSequenceGenerator generator in BonusFrameGenerators)
            {
                generator.ClearFrameSequence();
            }
        }

        /* protected gettr */
        protected List<BonusFrameSequenceGenerator> BonusFrameGenerators { get; set; }
    }
}
