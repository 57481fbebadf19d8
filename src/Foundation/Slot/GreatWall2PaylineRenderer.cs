/*
 * Extends the HD payline renderer with one protected flag, bFinishedShowingPaylineGroups, which
 * callers set through a virtual setter. The constructor passes the payline and paybox textures
 * unchanged to the base class.
 */
using System;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Class for rendering paylines.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GreatWall2PaylineRenderer : HydraPaylineRendererHD
    {
        /// <summary>
        /// Starts false, the default for a bool field, until SetFinishedShowingPaylineGroups writes
        /// it.
        /// </summary>
        protected Boolean bFinishedShowingPaylineGroups;
        
        public GreatWall2PaylineRenderer( PhantomTexture paylineDrawable, PhantomTexture payboxDrawable ) :
            base( paylineDrawable, payboxDrawable )
        {
        }

        public virtual void SetFinishedShowingPaylineGroups( Boolean finishedShowingPaylineGroups )
        {
            bFinishedShowingPaylineGroups = finishedShowingPaylineGroups;
        }

    }


}
