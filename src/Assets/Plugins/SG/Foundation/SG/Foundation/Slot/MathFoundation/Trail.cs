/*
 * Holds a jagged array of Node rows and has no behaviour of its own.
 */
using Assets.Plugins.SG.Foundation.SG.Foundation.MathFoundation;

namespace Assets.Plugins.SG.Foundation.SG.Foundation.Slot.MathFoundation
{
    public class Trail
    {
        public Node[][] theTrail;
    }
}
