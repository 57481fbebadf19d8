/*
 * Describes one symbol on the reels: its id, position (reel set, reel, row), flags, and a screen
 * mid-point and size from which Rectangle is derived. Vector2 is a struct, so the MidPosition and
 * Size getters return copies; only SetMidPosition and SetSize change the stored values.
 */
using UnityEngine;

//-----------------------------------------------------------
// This Class is a container for symbol data
//-----------------------------------------------------------

namespace RENNOTIA.Foundation.Slot.Interpreter
{
    public class InterpreterSymbolData : IInterpreterData
    {   
        /// <summary>
        /// These struct fields are changed in place by Vector2.Set in the setter methods.
        /// </summary>
        private Vector2 _vector2_MidPosition;
        private Vector2 _vector2_Size;

        public InterpreterSymbolData()
        {
            _vector2_MidPosition = new Vector2();
            _vector2_Size       = new Vector2();
            // Starting as true means GetAllWildSymbols includes a wild unless this flag is
            // cleared.
            CanBeReplaced       = true;
        }

        //-----------------------------------------------------------
        // Properties
        //-----------------------------------------------------------

        public virtual int SymbolID { get; set; }
        public virtual int ReelSet { get; set; }
        public virtual int Reel { get; set; }
        public virtual int Row { get; set; }
        public virtual bool IsWild { get; set; }
        public virtual bool CanBeReplaced { get; set; }
        public virtual bool IsBonusSymbol { get; set; }
        
        public Rect Rectangle
        {
            // Converts the centre to a corner. Example: mid (100, 50) and size (40, 20) give x 80,
            // y 40, width 40, height 20.
            get { return new Rect(MidPosition.x - (Size.x / 2.0f), MidPosition.y - (Size.y / 2.0f), Size.x, Size.y); }
        }

        public virtual Vector2 MidPosition
        {
            // Returns a copy of the struct, so changing the returned value does not affect this
            // object.
            get { return _vector2_MidPosition; }
        }

        public virtual Vector2 Size
        {
            get { return _vector2_Size; }
        }

        //-----------------------------------------------------------
        // Member Methods
        //-----------------------------------------------------------

        public void SetMidPosition(float fMidX, float fMidY)
        {
            _vector2_MidPosition.Set(fMidX, fMidY);
        }

        public void SetSize(float fWidth, float fHeight)
        {
            _vector2_Size.Set(fWidth, fHeight);
        }

        //-----------------------------------------------------------
        // Overrides
        //-----------------------------------------------------------

        public override string ToString()
        {
            return string.Format("<color=#FFFF00>[Symbol Data]:</color> ID: {0}, Wild: {1}, Bonus: {2}, Reel Set: {3}, Reel: {4}, Row: {5}\n",
                                SymbolID.ToString(), IsWild, IsBonusSymbol, ReelSet.ToString(), Reel.ToString(), Row.ToString());
        }
    }
}
