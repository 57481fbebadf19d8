/*
 * A UI collectible that moves from where it was placed to the counter's target and then returns
 * itself to the pool. Setup stores the pool and counter and fires the animator trigger.
 * StartTravel then starts a timed, eased move that Update advances each frame. When the travel
 * time passes, the sprite adds to the counter, deactivates and pushes itself back, so StartTravel
 * must follow Setup.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88UICollectibleSprite : F88MonoBehaviour
    {
        [SerializeField] private float _travelTime = 2.0f;
        [SerializeField] private Vector2 _travelPosition;
        [SerializeField] private AnimationCurve _travelEase;

        private const string ANIMATOR_COLLECT_TRIGGER = "TriggerEffect";

        private bool _isTraveling;

        private Stack<F88UICollectibleSprite> _myPool;
        private Vector2 _startTravelPosition;
        private float _timeToDespawn;
        private float _startTravelTime;

        private RectTransform _rectTransform;

        private Animator _animator;

        private F88BaseSlotCollectibleCounter _collectibleCounter;
        
        protected void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
            _animator = GetComponent<Animator>();
        }

        public void Setup(Stack<F88UICollectibleSprite> pool, F88BaseSlotCollectibleCounter collectibleCounter)
        {
            if (_rectTransform == null)
            {
                _rectTransform = GetComponent<RectTransform>();
            }

            _myPool = pool;
            _collectibleCounter = collectibleCounter;
            
            _animator.SetTrigger(ANIMATOR_COLLECT_TRIGGER);
        }

        /// <summary>
        /// Reads _collectibleCounter, so it requires a prior Setup; the target is fetched at the
        /// start of travel, not at Setup.
        /// </summary>
        public void StartTravel()
        {
            _startTravelPosition = transform.position;
            _travelPosition = _collectibleCounter.GetCollectibleTweenTarget();
            
            _startTravelTime = Time.time;
            _timeToDespawn = Time.time + _travelTime;

            _isTraveling = true;
        }

        private void Update()
        {
            if (!_isTraveling)
            {
                return;
            }
            
            if (Time.time > _timeToDespawn)
            {
                ReturnToPool();
                return;
            }
            
            // InverseLerp maps the elapsed time to 0..1 and the curve reshapes it; for example, 1
            // second into a 2-second travel gives 0.5 before easing.
            var tweenTime = Mathf.InverseLerp(_startTravelTime, _startTravelTime + _travelTime, Time.time);
            tweenTime = _travelEase.Evaluate(tweenTime);
            var pos = Vector2.Lerp(_startTravelPosition, _travelPosition, tweenTime);
            transform.position = pos;
        }

        /// <summary>
        /// Deactivates before pushing so pooled instances stay inactive, and clears _isTraveling so
        /// a reused instance waits for its next StartTravel.
        /// </summary>
        private void ReturnToPool()
        {
            _collectibleCounter.AddToCount();
            gameObject.SetActive(false);
            _myPool.Push(this);
            _isTraveling = false;
        }
        
        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }
    }
}
