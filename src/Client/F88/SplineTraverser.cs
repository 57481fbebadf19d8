/*
 * Each frame, places its object on the assigned BezierSpline at parameter _value (0 to 1) unless
 * _freezePosition is set. When _alignDirection is set, it also turns the object's up axis along
 * the curve direction.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class SplineTraverser: F88MonoBehaviour
    {
        [SerializeField]
        [Range(0, 1)]
        private float _value;       

        [SerializeField]
        private bool _alignDirection = false;

        [SerializeField]
        private bool _freezePosition = false;

        [SerializeField]
        private BezierSpline Spline;      
        private float _angleDelta;

        public void Update()
        {
            if(_freezePosition)
            {
                return;
            }

            // Evaluate already returns world space. For example, 0.5 on a two-curve spline lands
            // on their shared joint.
            transform.position = Spline.Evaluate(_value);
            if(_alignDirection)
            {
                transform.up = Spline.EvaluateDirection(_value);
            }        
        }
    }
}
