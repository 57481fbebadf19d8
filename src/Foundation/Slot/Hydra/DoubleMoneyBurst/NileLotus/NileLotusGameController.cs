/*
 * Sets up the Nile Lotus game controller in Unity. After the base Awake, it replaces the screen
 * subregion rectangles for all five aspect ratios, turns on and sizes a separate help subregion,
 * and switches off the meters, menu button and button mouse-overs of NileLotusSlotGame.
 * RequireComponent makes Unity add a NileLotusSlotGame to the same object.
 */
#region Using Statements
using UnityEngine;


#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.NileLotus
{
    /// <summary>
    /// Slot Game Controller Class Specific to the Double Money Burst slot game
    /// </summary>
    [RequireComponent( typeof( NileLotusSlotGame ) )]
    public class NileLotusGameController : SGSlotGameController<NileLotusSlotGame>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public NileLotusGameController()
            : base()
        {
        }

        /// <summary>
        /// Base Awake runs first, so these values overwrite its settings. Every aspect gets the
        /// same rectangle, shifted 0.0325 along y. The help rectangle is shifted -0.02 and is 1.2
        /// high.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            
            //Only update variables that are different
            AspectSubregionRect.Aspect16by9 = new Rect(0f,      .0325f,  1f, 1f);
            AspectSubregionRect.Aspect16by10 = new Rect(0f,      .0325f,  1f, 1f);
            AspectSubregionRect.Aspect3by2 = new Rect(0f,      .0325f,  1f, 1f);
            AspectSubregionRect.Aspect4by3 = new Rect(0f,      .0325f,  1f, 1f);
            AspectSubregionRect.Aspect5by4 = new Rect(0f,      .0325f,  1f, 1f);

            UseHelpSubregionRect = true;
            AspectHelpSubregionRect.Aspect16by9 = new Rect(0, -.02f, 1, 1.2f);
            AspectHelpSubregionRect.Aspect16by10 = new Rect(0, -.02f, 1, 1.2f);
            AspectHelpSubregionRect.Aspect3by2 = new Rect(0, -.02f, 1, 1.2f);
            AspectHelpSubregionRect.Aspect4by3 = new Rect(0, -.02f, 1, 1.2f);
            AspectHelpSubregionRect.Aspect5by4 = new Rect(0, -.02f, 1, 1.2f);

            // These flags are static, so they apply to every NileLotusSlotGame instance.
            NileLotusSlotGame.CONFIG_bDisplayMeters = false;
            NileLotusSlotGame.CONFIG_bDisplayMenuButton = false;
            NileLotusSlotGame.CONFIG_bDisplayButtonMouseOvers = false;
        }
    }
}
