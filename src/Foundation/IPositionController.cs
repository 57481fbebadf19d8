/*
 * Holds transformables with a PhantomPoint pixels-per-second speed, reports the last offset and
 * this frame's distance, and returns those to despawn.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public interface IPositionController
    {
        PhantomPoint PixelsPerSecond { get; set; }
        PhantomPoint LastOffset { get; }
        List<ITransformable> ListTransformables { get; }
        PhantomPoint DistanceTraveledThisFrame();
        List<ITransformable> GetTransformablesToDespawn();
        void AddTransformable(ITransformable transformable);
        void Update();
        void Init(List<ITransformable> list_Transformables);
    }
}
