/*
 * Maps an identifier and an index to a transformable and releases it again, with transformable and
 * drawable rects and visible counts.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public interface IPositionMapper
    {
        PhantomRect TransformableRect { get; }
        PhantomRect DrawableRect { get; }
        int NumberOfVisible { get; }
        int TotalNumberOfVisible { get; }

        ITransformable GetMappedValue(int iIdentifier, int iIndex);
        void Release(ITransformable transform);
    }
}
