/*
 * Transform values: a PhantomPoint mid position, rotation, uniform scale, and separate x and y
 * scale.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public interface ITransformable
    {
		PhantomPoint MidPosition { get; set; }
		float Rotation { get; set; }
		float Scale { get; set; }
		float XScale { get; set; }
		float YScale { get; set; }
    }
}
