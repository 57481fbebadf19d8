using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Data to be used to determine , which symbol to morph into, and how long to Morphing it
    /// </summary>
    public class MorphingSymbolData
    {
        public int i_SymbolIndex;
        public int i_SpinsToSwitch;

        public MorphingSymbolData()
        {
            
        }

        public MorphingSymbolData Clone()
        {
            MorphingSymbolData theNewMorphingSymbolData = new MorphingSymbolData();
            theNewMorphingSymbolData.SetSymbolIndex(this.i_SymbolIndex);
            theNewMorphingSymbolData.SetSpinsToSwitch(this.i_SpinsToSwitch);

            return theNewMorphingSymbolData;
        }

        public void SetSymbolIndex (int newIndex)
        {
            i_SymbolIndex = newIndex;
        }

        public void SetSpinsToSwitch(int newSpins)
        {
            i_SpinsToSwitch = newSpins;
        }
    }
}
