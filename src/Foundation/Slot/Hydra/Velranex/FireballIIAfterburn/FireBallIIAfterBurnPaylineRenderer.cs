/*
 * Highlights the winning symbols of one payline with two particle effects: a fire effect on bonus
 * symbols and a sparkle effect on all others. CreatePayline sorts the line's winning symbols into
 * two lists of mid positions, UpdatePayline advances both particle systems, and DrawPayline draws
 * each effect once at every stored position. Nothing is drawn until CreatePayline has run.
 * ResetPayline runs at the start of each new line and at the end of the cycle, and it empties both
 * lists and stops both effects.
 */
using UnityEngine;
using Phantom;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FireBallIIAfterBurnPaylineRenderer
    {
        private PhantomParticleSystem _particle_NormalPayBox;
        private PhantomParticleSystem _particle_BonusPayBox;

        /// <summary>
        /// CreatePayline replaces this with the winning line's symbol list; the empty list built in
        /// the constructor is only held until then.
        /// </summary>
        private PhantomArrayList<HydraSymbol> _symbols_PaylineSymbolPositions;

        private System.Collections.Generic.List<PhantomPoint> _points_PaylineSymbolsPositions;
        private System.Collections.Generic.List<PhantomPoint> _points_BonusSymbolsPositions;

        public FireBallIIAfterBurnPaylineRenderer(FireballIIAfterburnAssetMap assetmap)
        {
            _particle_NormalPayBox = assetmap.particle_SparklePayline;
            _particle_BonusPayBox = assetmap.particle_FirePayline;

            _symbols_PaylineSymbolPositions = new PhantomArrayList<HydraSymbol>();

            _points_PaylineSymbolsPositions = new System.Collections.Generic.List<PhantomPoint>();
            _points_BonusSymbolsPositions = new System.Collections.Generic.List<PhantomPoint>();
        }

        public void UpdatePayline()
        {
            _particle_NormalPayBox.Update();
            _particle_BonusPayBox.Update();
        }

        public void DrawPayline()
        {
            // Draw normal paylines
            for (int i = 0; i < _points_PaylineSymbolsPositions.Count; ++i)
            {
                _particle_NormalPayBox.Draw(_points_PaylineSymbolsPositions[i].x, _points_PaylineSymbolsPositions[i].y);
            }

            // Draw bonus paylines
            for (int i = 0; i < _points_BonusSymbolsPositions.Count; ++i)
            {
                _particle_BonusPayBox.Draw(_points_BonusSymbolsPositions[i].x, _points_BonusSymbolsPositions[i].y);
            }
        }

        public void CreatePayline(WinningLineInfo winningLine, HydraReelSet pCurrentSet)
        {
            // The previous line's positions are cleared first; otherwise its highlights would be
            // drawn along with this line's.
            ResetPayline();

            _symbols_PaylineSymbolPositions = winningLine.GetSymbolsInPayline();
            _particle_NormalPayBox.Start(0);
            _particle_BonusPayBox.Start(0);

            // Only entries 0 to winningSymbolCount-1 of the line's symbol list are marked, so with
            // a count of 3 the remaining entries get no effect.
            for (int i = 0; i < winningLine.winningSymbolCount; ++i)
            {
                if (IsBonusSymbol(_symbols_PaylineSymbolPositions[i]))
                {
                    _points_BonusSymbolsPositions.Add(_symbols_PaylineSymbolPositions[i].GetMidPosition());
                }
                else
                {
                    _points_PaylineSymbolsPositions.Add(_symbols_PaylineSymbolPositions[i].GetMidPosition());
                }
            }
        }

        public void OnEndPaylineCycle()
        {
            ResetPayline();
        }

        private void ResetPayline()
        {
            _points_PaylineSymbolsPositions.Clear();
            _particle_NormalPayBox.Stop();
            _points_BonusSymbolsPositions.Clear();
            _particle_BonusPayBox.Stop();
        }

        /// <summary>
        /// Matches on the symbol index alone against SYMBOL_BONUS (7); any other index, wild
        /// included, gets the sparkle effect.
        /// </summary>
        private bool IsBonusSymbol(HydraSymbol pSymbol)
        {
            if (pSymbol.GetIndex() == (int)FireballIIAfterburnSlotEnums.SYMBOL_BONUS)
            {
                return true;
            }
            return false;
        }
    }
}
