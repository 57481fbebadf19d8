/*
 * Combination payout evaluator for this game that keeps the base scatter evaluation but drops each
 * scatter result that pays zero or less.
 */
using Wellezo.Core.Util;
using System.Collections.Generic;

using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.Foundation.Slot.MathFoundation.PayoutEvaluator;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class QuickHitVolcanoPayoutEvaluator : CombinationPayoutEvaluator
    {
        public QuickHitVolcanoPayoutEvaluator( MathLoader loader, List<PaylineConfigData> paylineConfigData )
            : base( loader as CombinationMathLoader, paylineConfigData )
        {
        }

        public override List<HydraPhantomPay> EvaluateScatterPays( PayWindow pPayWindow )
        {
            List<HydraPhantomPay> returnPays = base.EvaluateScatterPays( pPayWindow );
            // Results are copied into a new list in the base order, so an evaluation with no
            // paying scatters returns an empty list rather than null.
            List<HydraPhantomPay> nonZeroWins = new List<HydraPhantomPay>();

            foreach ( HydraPhantomPay pPay in returnPays )
            {
                if ( pPay.pay > 0 )
                {
                    nonZeroWins.Add( pPay );
                }
            }

            return nonZeroWins;
        }

    }
}
