/*
 * Moves a ScrollRect horizontally, either at once or through an eased tween that Update advances
 * each frame. TweenToPosition records the start, target and timing. UpdateMovement passes the
 * elapsed fraction through the animation curve and lerps from start to target until the end time
 * has passed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class F88ParallaxLayerViewController : MonoBehaviour
	{
		#region Editor Fields

		[SerializeField]
		private AnimationCurve _tweenEase = null;

		#endregion

		#region Fields

		private bool _isMoving;

		private float _startingPosition;

		private float _targetPosition;

		private float _moveStartTime;

		private float _moveEndTime;

		#endregion

		#region Properties

		public ScrollRect ScrollComponent { get; private set; }

		#endregion

		#region UnityOverrides

		protected void Awake()
		{
			ScrollComponent = GetComponent<ScrollRect>();
		}

		protected void Update()
		{
			if (_isMoving)
				UpdateMovement();
		}

		#endregion

		#region Public Methods

		public void SetPosition(float normalizedValue)
		{
			ScrollComponent.normalizedPosition = new Vector2(normalizedValue, ScrollComponent.normalizedPosition.y);
		}

		public void TweenToPosition(float normalizedPosition, float time)
		{
			// New requests are ignored while a tween is running, and negative times are ignored
			// too.
			if (_isMoving || time < 0)
				return;

			if(time <= 0f)
			{
				SetPosition(normalizedPosition);
				return;
			}

			_targetPosition = normalizedPosition;
			_startingPosition = ScrollComponent.normalizedPosition.x;
			_moveStartTime = Time.time;
			_moveEndTime = _moveStartTime + time;

			_isMoving = true;
		}
		#endregion

		#region Private Methods

		private void UpdateMovement()
		{
			// Once the end time has passed, the tween stops without another SetPosition call.
			if (Time.time > _moveEndTime)
			{
				// Movement has ended
				_isMoving = false;
				return;
			}

			// Example: 0.25 s into a 1 s tween gives 0.25, which the curve eases before the lerp.
			float time = Mathf.InverseLerp(_moveStartTime, _moveEndTime, Time.time);
			float ease = _tweenEase.Evaluate(time);
			float donePercentage = Mathf.Lerp(_startingPosition, _targetPosition, ease);

			SetPosition(donePercentage);
		}

		#endregion
	}
}
