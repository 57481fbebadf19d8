/*
 * Holds per-payline data for a slot layout: the row each payline crosses on each reel, its colour
 * and its offset. The base constructor calls three virtual Init hooks that are empty here, and
 * GetNumberOfPaylines returns 0, so a subclass must fill the arrays and override the count. C#
 * runs those overrides before the subclass constructor body.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public class SlotPaylineConfiguration
    {
        protected int[,] paylineShapes;
        protected int[][] paylineShapesZeroBased;

        protected float[] paylineOffsets;

        protected PhantomArrayList<PhantomColor> paylineColors = new PhantomArrayList<PhantomColor>();

        public SlotPaylineConfiguration()
        {
            InitPaylineShapes ();
            InitPaylineColors ();
            InitPaylineOffsets ();
        }

        public virtual void InitPaylineShapes()
        {

        }

        public virtual void InitPaylineColors()
        {

        }

        public virtual void InitPaylineOffsets()
        {

        }

        public virtual PhantomColor GetScatterPayboxColor()
        {
            return new PhantomColor(0.980f, 0f, 0.482f, 1f);
        }

        public virtual PhantomColor GetBonusPayboxColor()
        {
            return new PhantomColor(0.992f, 0.549f, 0f, 1f);
        }

        public int GetRowForPaylineShape( int payline, int reel )
        {
            // A payline outside 0..GetNumberOfPaylines()-1 falls back to row 1 instead of reading
            // paylineShapes.
            if( payline >= 0 && payline < GetNumberOfPaylines() )
                return paylineShapes[payline, reel];

            return 1;
        }

        public PhantomColor GetPaylineColor( int payline )
        {
            // Range is checked against the colour list itself, so a short list gives opaque black
            // for the missing paylines.
            if( payline >= 0 && payline < paylineColors.Size() )
                return paylineColors[payline];

            return new PhantomColor(0f,0f,0f,1f);
        }

        public float GetPaylineOffset( int payline )
        {
            // No range check here, so payline must index an entry that InitPaylineOffsets created.
            return paylineOffsets[payline];
        }

        public virtual int GetNumberOfPaylines()
        {
            return 0;
        }

        public int[] GetPaylineShapeForMathModel( int payline )
        {
            // Returns the stored array for that payline, with no range check.
            return paylineShapesZeroBased[payline];
        }
    }
}
