/*
 * Evaluates quadratic and cubic Bezier curves and their first derivatives in Bernstein form from
 * explicit control points. BezierSpline uses the cubic versions for each of its curves.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public static class BezierUtils
    {
        public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, float value) 
        {
	        // Clamping keeps t within 0..1, so out-of-range input returns an end point.
	        value = Mathf.Clamp01(value);
	        float oneMinusValue = 1f - value;
	        return (oneMinusValue * oneMinusValue * p0) + (2f * oneMinusValue * value * p1) + (value * value * p2); 
        }

        public static Vector3 GetFirstDerivative (Vector3 p0, Vector3 p1, Vector3 p2, float value) 
        {
	        // At t = 0 this is 2(p1-p0), so the tangent leaves the start toward the middle point.
	        return 2f * (1f - value) * (p1 - p0) + 2f * value * (p2 - p1);
        }

        public static Vector3 GetPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float value) 
        {
	        value = Mathf.Clamp01(value);
	        float oneMinusValue = 1f - value;
	        // At t = 0.5 the weights are 1/8, 3/8, 3/8 and 1/8.
	        return (oneMinusValue * oneMinusValue * oneMinusValue * p0) + (3f * oneMinusValue * oneMinusValue * value * p1) + (3f * oneMinusValue * value * value * p2) + (value * value * value * p3);
        }

        public static Vector3 GetFirstDerivative(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float value) 
        {
	        value = Mathf.Clamp01(value);
	        float oneMinusValue = 1f - value;
	        // The result is 3(p1-p0) at t = 0 and 3(p3-p2) at t = 1, so each end's tangent runs
	        // along its handle.
	        return 3f * oneMinusValue * oneMinusValue * (p1 - p0) + 6f * oneMinusValue * value * (p2 - p1) + 3f * value * value * (p3 - p2);
        }
    }
}
