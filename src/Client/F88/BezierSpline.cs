/*
 * Holds a chain of cubic Bezier curves in a flat control point array. Neighbouring curves share an
 * end point, so n curves use 3n+1 points, and there is one continuity mode per end point. Edits go
 * through SetControlPoint or SetControlPointMode, which call EnforceMode to keep the handles on
 * both sides of a joint free, aligned or mirrored. In loop mode the first and last points and
 * modes are kept tied together. Evaluate and EvaluateDirection map a 0..1 parameter onto one curve
 * and return a world position or a unit direction.
 */
using UnityEngine;
using System;

namespace RENNOTIA.Client.F88
{
    public class BezierSpline : F88MonoBehaviour
    {
        public bool ShowDebug = false;
        
        [SerializeField]
        private bool _loop = false;

        [SerializeField]
        private Vector3[] _points;

        [SerializeField]
        private BezierControlPointMode[] _modes;

        /// <summary>
        /// With the four points from Reset, (4-1)/3 gives one curve, and each AddCurve adds three
        /// points and one curve.
        /// </summary>
        public int                      CurveCount      { get { return (_points.Length - 1) / 3; } }
        public int                      ControlPointCount      { get { return _points.Length; } }
        public bool Loop
        {
            get { return _loop; }
            set
            {
                _loop = value;
                // Turning loop on copies the first mode to the last. It then re-sets point 0 to
                // itself, which moves the last point onto the first and re-enforces that joint.
                if (value == true)
                {
                    _modes[_modes.Length - 1] = _modes[0];
                    SetControlPoint(0, _points[0]);
                }
            }
        }

        protected void Reset()
        {
            //Init with explicit points to prevent nulls
            _points = new Vector3[]
            {
                new Vector3(100f, 0f, 0f),
                new Vector3(200f, 0f, 0f),
                new Vector3(300f, 0f, 0f),
                new Vector3(400f, 0f, 0f)
            };

            // There is one mode per end point, two for the single starting curve. Mode k covers
            // end point 3k and its handles 3k-1 and 3k+1.
            _modes = new BezierControlPointMode[2];
        }

        public void AddCurve ()
        {
	        // The new curve continues from the current last point, with points spaced 100 units
	        // apart along x.
	        Vector3 point = _points[_points.Length - 1];
	        Array.Resize(ref _points, _points.Length + 3);
	        point.x += 100f;
	        _points[_points.Length - 3] = point;
	        point.x += 100f;
	        _points[_points.Length - 2] = point;
	        point.x += 100f;
	        _points[_points.Length - 1] = point;

            Array.Resize(ref _modes, _modes.Length + 1);
	        // The new end point inherits the mode of the previous end.
	        _modes[_modes.Length - 1] = _modes[_modes.Length - 2];
	        // The old last point, at Length-4, is now a joint between two curves, so its handles
	        // are re-enforced.
	        EnforceMode(_points.Length - 4);

	        if (_loop) 
            {
		        _points[_points.Length - 1] = _points[0];
		        _modes[_modes.Length - 1] = _modes[0];
		        EnforceMode(0);
	        }
        }

        public Vector3 Evaluate (float value) 
        {
	        int i;
	        // Values of 1 or more use the last curve at t = 1; otherwise the integer part would
	        // index past the array. Example: two curves and value 0.75 give 1.5, which is curve 1
	        // (i = 3) with local t 0.5.
	        if (value >= 1f) 
            {
		        value = 1f;
		        i = _points.Length - 4;
	        } 
            else 
            {
		        value = Mathf.Clamp01(value) * CurveCount;
		        i = (int)value;
		        value -= i;
		        i *= 3;
	        }
	        return transform.TransformPoint(BezierUtils.GetPoint(_points[i], _points[i + 1], _points[i + 2], _points[i + 3], value));
        }

        public Vector3 EvaluateDirection (float value) 
        {
	        int i;
	        if (value >= 1f) 
            {
		        value = 1f;
		        i = _points.Length - 4;
	        } 
            else 
            {
		        value = Mathf.Clamp01(value) * CurveCount;
		        i = (int)value;
		        value -= i;
		        i *= 3;
	        }            
            // The derivative goes through TransformPoint and then has the object position
            // subtracted. This turns it into a world direction that includes rotation and scale
            // before it is normalized.
            return (transform.TransformPoint(BezierUtils.GetFirstDerivative(_points[i], _points[i + 1], _points[i + 2], _points[i + 3], value)) - transform.position).normalized;
        }

        public Vector3 GetControlPoint (int index) 
        {
	        if (index < 0 || index >= _points.Length) 
            {
                throw new ArgumentOutOfRangeException("Given index is out of range for point array");
	        }
	        return _points[index];
        }

        public BezierControlPointMode GetControlPointMode (int index) 
        {
	        if (index < 0 || index >= _points.Length * 3) 
            {
                throw new ArgumentOutOfRangeException("Given index is out of range for point array");
	        }
	        // (index+1)/3 maps points 2, 3 and 4 to mode 1, the joint at point 3.
	        return _modes[(index + 1) / 3];
        }

        public void SetControlPoint (int index, Vector3 point) 
        {
	        // Moving an end point (index divisible by 3) drags its neighbouring handles by the
	        // same delta, so the curve shape around it moves with it.
	        if (index % 3 == 0) 
            {
		        Vector3 delta = point - _points[index];
		        if (_loop) 
                {
			        // In loop mode the first and last points are one joint, so moving either one
			        // moves both, along with the handles beside each.
			        if (index == 0) 
                    {
				        _points[1] += delta;
				        _points[_points.Length - 2] += delta;
				        _points[_points.Length - 1] = point;
			        } 
                    else if (index == _points.Length - 1)
                    {
				        _points[0] = point;
				        _points[1] += delta;
				        _points[index - 1] += delta;
			        }
                    else 
                    {
				        _points[index - 1] += delta;
				        _points[index + 1] += delta;
			        }
		        } 
                else 
                {
			        // In an open spline the first point has no handle before it and the last has
			        // none after it.
			        if (index > 0) 
                    {
				        _points[index - 1] += delta;
			        }
			        if (index + 1 < _points.Length) 
                    {
				        _points[index + 1] += delta;
			        }
		        }
	        }

	        _points[index] = point;
	        // The moved point acts as the fixed side when the mode is enforced.
	        EnforceMode(index);
        }

        public void SetControlPointMode (int index, BezierControlPointMode mode) 
        {
	        int modeIndex = (index + 1) / 3;
	        _modes[modeIndex] = mode;
	        if (_loop) 
            {
		        // In loop mode the first and last modes describe the same joint, so they are kept
		        // equal.
		        if (modeIndex == 0) 
                {
			        _modes[_modes.Length - 1] = mode;
		        } 
                else if (modeIndex == _modes.Length - 1) 
                {
			        _modes[0] = mode;
		        }
	        }
	        EnforceMode(index);
        }

        private void EnforceMode (int index) 
        {
	        int modeIndex = (index + 1) / 3;
	        BezierControlPointMode mode = _modes[modeIndex];
	        // Free joints are left as they are. In an open spline the two end points have only one
	        // handle each, so there is nothing to match.
	        if (mode == BezierControlPointMode.Free || (!_loop && (modeIndex == 0 || modeIndex == _modes.Length - 1))) 
	        {
		        return;
	        }

	        int middleIndex = modeIndex * 3;
	        int fixedIndex, enforcedIndex;
	        // The handle just edited stays fixed and the opposite one is adjusted. When the middle
	        // point itself was edited, the handle before it is the one kept.
	        if (index <= middleIndex) 
	        {
		        fixedIndex = middleIndex - 1;
		        if (fixedIndex < 0) 
		        {
			        // This wrap to Length-2, and the wrap to 1 below, are only reached in loop
			        // mode, where the first and last points coincide.
			        fixedIndex = _points.Length - 2;
		        }
		        enforcedIndex = middleIndex + 1;
		        if (enforcedIndex >= _points.Length) 
		        {
			        enforcedIndex = 1;
		        }
	        }
	        else 
	        {
		        fixedIndex = middleIndex + 1;
		        if (fixedIndex >= _points.Length) 
		        {
			        fixedIndex = 1;
		        }
		        enforcedIndex = middleIndex - 1;
		        if (enforcedIndex < 0) 
		        {
			        enforcedIndex = _points.Length - 2;
		        }
	        }

	        Vector3 middle = _points[middleIndex];
	        // Mirrored reflects the fixed handle through the middle point. Aligned keeps the
	        // enforced handle's own length but points it the opposite way. Example: middle at
	        // origin, fixed (-1,0,0), enforced (0,3,0) gives (1,0,0) when mirrored and (3,0,0)
	        // when aligned.
	        Vector3 enforcedTangent = middle - _points[fixedIndex];
	        if (mode == BezierControlPointMode.Aligned) 
	        {
		        enforcedTangent = enforcedTangent.normalized * Vector3.Distance(middle, _points[enforcedIndex]);
	        }
	        _points[enforcedIndex] = middle + enforcedTangent;
        }

        public enum BezierControlPointMode 
        {
	        Free,
	        Aligned,
	        Mirrored
        }
    }
}
