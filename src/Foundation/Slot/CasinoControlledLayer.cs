using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Interpreter;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// The layer the casino draws over a slot during a casino-driven event. It keeps the symbols
    /// the event replaced, which the game reads back to pay them.
    /// </summary>
    public class CasinoControlledLayer : IDisposable
    {
        private readonly List<InterpreterSymbolData> pList_ReplacedSymbols = new List<InterpreterSymbolData>();

        /// <summary>
        /// Whether a casino event runs now; the game only updates and draws the layer while it does.
        /// </summary>
        public bool CasinoEventActive { get; set; }

        public List<InterpreterSymbolData> GetReplacedSymbols()
        {
            return pList_ReplacedSymbols;
        }

        public void Update()
        {
        }

        public void Draw()
        {
        }

        public void Dispose()
        {
            pList_ReplacedSymbols.Clear();
            CasinoEventActive = false;
        }
    }
}
