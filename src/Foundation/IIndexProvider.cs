/*
 * Hands out indices one at a time toward a final stop, with queries for the remaining distance.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public interface IIndexProvider
    {
        int FinalStop { set; }
        int GetNextIndex();
        int CalculateDistanceToFinalIndex();
        bool CanGetNextIndex();
        void SetupFinalIndices();
    }
}
