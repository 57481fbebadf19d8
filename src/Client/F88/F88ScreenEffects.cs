/*
 * Acts as the client's single screen-effect host and registers itself as Client.ScreenEffects in
 * Start. PlayEffect dispatches by effect type. Particle effects are collected into a list, then
 * moved and played at the given pose. Number, text and fireball effects go to their own methods;
 * the number and text effects share one Countable and one hide coroutine. Every frame, Update
 * moves a finger-tracer trail with the pointer while lobby or slot loading allows it, and turns
 * Escape into a back-button broadcast. Client events switch the tracer on and off, show the
 * quick-loading overlay, and destroy this object when data is cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88ScreenEffects : F88MonoBehaviour
    {
        public enum EffectType
        {
            Coin_Flow,
            Coin_Fountain,
            Coin_Explosion,
            Coin_Explosion_Bigger,
            Particle_Explosion,
            FingerTracer,
            Number,
            Text,
            TextFadeUp,
            Fireball,
            None
        }

        public const string SCREEN_EFFECT_ASSET_PATH = "ScenePrefabs/ScreenEffects/ScreenEffects";

        #region Inspector Values
        // Countable Effects
        [SerializeField]
        private ParticleSystem _coinFlow = null;
        [SerializeField]
        private ParticleSystem _coinFlowSparkles = null;
        [SerializeField]
        private ParticleSystem _coinFountain = null;
        [SerializeField]
        private ParticleSystem _coinExplosion = null;
        [SerializeField]
        private ParticleSystem _coinExplosionPortrait = null;
        [SerializeField]
        private ParticleSystem _coinExplosionBigger = null;
        [SerializeField]
        private ParticleSystem _coinExplosionBiggerPortrait = null;
        [SerializeField]
        private ParticleSystem m_ParticleExplosion = null;
        [SerializeField]
        private ParticleEffectEmitter m_FireballEffect;
        [SerializeField]
        private ParticleEffectEmitter m_FireballEffectPortrait;

        [SerializeField]
        private Countable m_NumberEffect;
        [SerializeField]
        private TextFadeUpEffectViewController m_TextEffect;

        [SerializeField]
        private GameObject m_QuickLoading;
        #endregion

        // Finger Tracer Effects
        [SerializeField]
        protected ParticleSystem m_FingerTracer;

        [SerializeField]
        protected ParticleSystem m_FingerTracerBurst;

        private Camera _camera;

        /// <summary>
        /// Gates the finger tracer. It stays false until a lobby or slot load completes, and is
        /// cleared again whenever a load starts or data is cleared.
        /// </summary>
        private bool _allowFingerTracerEffect = false;

        /// <summary>
        /// The number effect's original x scale, captured in Start. Each play multiplies this value
        /// rather than the scale left by the previous play.
        /// </summary>
        private float _numberEffectInitialScale = 0;
        
        // so we can stop
        private Coroutine _numberEffectCoroutine = null;

        #region MonoBehaviours
        protected void Start()
        {
            // Later calls, including particleEffectHandler's IsEffectPlaying check, reach this
            // instance through Client.ScreenEffects.
            this.Client.ScreenEffects = this;

            this.Client.Add<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            this.Client.Add<F88QuickLoaderEvent>(HandleQuickLoaderEvent);

            this.Client.Add<LobbyGameState.LoadStarted>(OnLobbyLoadStarted);
            this.Client.Add<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);

            this.Client.Add<SlotGameState.LoadStarted>(OnSlotLoadStarted);
            this.Client.Add<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);

            // Must run before any Number or Text effect plays, or those effects scale from 0.
            _numberEffectInitialScale = m_NumberEffect.transform.localScale.x;
        }

        protected void OnDestroy()
        {
            // The back-button handler is removed here as well, because HandleQuickLoaderEvent may
            // have added it and left it in place.
            this.Client.Remove<RestartGameState.ClearDataEvent>(OnClearDataEvent);
            this.Client.Remove<F88QuickLoaderEvent>(HandleQuickLoaderEvent);
            this.Client.Remove<F88BackButtonPressEvent>(OnBackPressed);

            this.Client.Remove<LobbyGameState.LoadStarted>(OnLobbyLoadStarted);
            this.Client.Remove<LobbyGameState.LoadCompleted>(OnLobbyLoadCompleted);

            this.Client.Remove<SlotGameState.LoadStarted>(OnSlotLoadStarted);
            this.Client.Remove<SlotGameState.LoadCompleted>(OnSlotLoadCompleted);
        }
        #endregion

        #region Particle Effects
        public void PlayEffect(EffectType type, Transform tr)
        {
            // Uses the transform's world pose with amount 0 and scale 1, so a Number effect
            // started this way shows 0.
            PlayEffect(type, tr.position, tr.rotation, null, 0, 1f);
        }

        // PURPOSE : Play an effect wherever is necessary.
        public void PlayEffect(EffectType type, Vector3 position = new Vector3(), Quaternion rotation = new Quaternion(), Transform objTransform = null, long amount = 0, float scaleFactor = 1f, int betIndex = -1, int betLevel = -1)
        {
            // Only the particle cases fill this list. Number, Text, TextFadeUp and Fireball hand
            // off to their own methods and leave it empty, so the loop below does nothing for
            // them.
            List<ParticleSystem> _pSys = new List<ParticleSystem>();
            switch (type)
            {
                case EffectType.Coin_Flow:
                    _pSys.Add(_coinFlow);
                    _pSys.Add(_coinFlowSparkles);
                    AudioController.Play(F88SoundManager.SoundType.Effect_Coins.ToString());
                    break;
                case EffectType.Coin_Fountain:
                    _pSys.Add(_coinFountain);
                    AudioController.Play(F88SoundManager.SoundType.Effect_Coins.ToString());
                    break;
                case EffectType.Coin_Explosion:
                    // The portrait variant is used when Device.IsPortraitSlot is true; otherwise
                    // the landscape system plays.
                    _pSys.Add(Device.IsPortraitSlot() ? _coinExplosionPortrait : _coinExplosion);
                    AudioController.Play(F88SoundManager.SoundType.Effect_Coins.ToString());
                    break;
                case EffectType.Coin_Explosion_Bigger:
                    _pSys.Add(Device.IsPortraitSlot() ? _coinExplosionBiggerPortrait : _coinExplosionBigger);
                    AudioController.Play(F88SoundManager.SoundType.Effect_Coins.ToString());
                    break;
                case EffectType.Particle_Explosion:
                    _pSys.Add(m_ParticleExplosion);
                    break;
                case EffectType.FingerTracer:
                    _pSys.Add(m_FingerTracer);
                    _pSys.Add(m_FingerTracerBurst);
                    break;
                case EffectType.Number:
                    PlayNumberEffect(amount, position, scaleFactor);
                    break;
                case EffectType.Text:
                    PlayTextEffect(amount, objTransform, true, 1f);
                    break;
                case EffectType.TextFadeUp:
                    PlayTextFadeUpEffect(amount, objTransform, 1f);
                    break;
                case EffectType.Fireball:
                    PlayFireballEffect(betIndex, betLevel, position);
                    break;
                default:
                    // EffectType.None, and any value not listed above, ends here.
                    throw new System.Exception("Invalid effect chosen");
            }
            // The systems are shared scene objects reused by every call, so each one is moved to
            // the requested position and rotation before Play.
            foreach (var item in _pSys)
            {
                item.transform.position = position;
                item.transform.rotation = rotation;
                item.Play();
            }
        }

        /// <summary>
        /// Supports only FingerTracer and throws for every other type. Only the trail system is
        /// stopped; m_FingerTracerBurst is not stopped here.
        /// </summary>
        private void StopEffect(EffectType effectType)
        {
            List<ParticleSystem> _pSys = new List<ParticleSystem>();
            if (effectType == EffectType.FingerTracer)
            {
                _pSys.Add(m_FingerTracer);
            }
            else
                throw new System.Exception("Invalid effect chosen");
            foreach (var item in _pSys)
            {
                item.Stop();
            }
        }

        /// <summary>
        /// Called each frame while the tracer plays, so the trail follows the pointer. Any type
        /// other than FingerTracer throws.
        /// </summary>
        private void UpdateEffectPosition(EffectType effectType, Vector3 position = new Vector3())
        {
            List<ParticleSystem> _pSys = new List<ParticleSystem>();
            if (effectType == EffectType.FingerTracer)
            {
                _pSys.Add(m_FingerTracer);
            }
            else
                throw new System.Exception("Invalid effect chosen");
            foreach (var item in _pSys)
            {
                item.transform.position = position;
            }
        }

        private void PlayFireballEffect(int currentBetIndex, int totalBetLevel, Vector3 position = new Vector3())
        {
            ParticleEffectEmitter emitter = null;
            // Only Portrait and LandscapeLeft map to an emitter. Any other orientation leaves it
            // null, and the method returns without playing.
            switch (Device.GetCurrentOrientation())
            {
                case ScreenOrientation.Portrait:
                    emitter = m_FireballEffectPortrait;
                    break;
                case ScreenOrientation.LandscapeLeft:
                    emitter = m_FireballEffect;
                    break;
            }
            if (emitter == null)
                return;

            emitter.transform.position = position;
            // The bet index divided by the bet level gives the emitter's normalized strength. For
            // example, index 2 of level 4 gives 0.5.
            emitter.PlayEffect(currentBetIndex * 1.0f / totalBetLevel);
        }

        private void PlayTextEffect(long number, Transform anchor, bool goUp = true, float scaleFactor = 1f)
        {
            // Stops a pending hide so that the earlier play's timer cannot hide this new number
            // early.
            if (_numberEffectCoroutine != null)
            {
                StopCoroutine(_numberEffectCoroutine);
            }
            // Scales from the initial scale. For example, an initial scale of 0.5 with a
            // scaleFactor of 2 gives 1.0 on both axes.
            m_NumberEffect.transform.localScale = new Vector2(_numberEffectInitialScale * scaleFactor, _numberEffectInitialScale * scaleFactor);
            m_NumberEffect.UpdateNumber(number);
            // The parent container takes the anchor's position and local scale, while the number
            // keeps the scale set just above.
            m_NumberEffect.transform.parent.position = anchor.position;
            m_NumberEffect.transform.parent.localScale = anchor.localScale;

            m_NumberEffect.transform.parent.gameObject.SetActive(true);

            if (!goUp)
            {
                // Flips both the number and its parent on Y. FinishNumberEffect gets the same goUp
                // value and flips them back when it hides the effect.
                InverseY(m_NumberEffect.transform);
            }

            _numberEffectCoroutine = StartCoroutine(FinishNumberEffect(1.5f, goUp));
        }

        private void PlayTextFadeUpEffect(long number, Transform anchor, float scaleFactor = 1f)
        {
            m_TextEffect.Play(number, anchor, scaleFactor);
        }

        /// <summary>
        /// Negates the y scale of obj and of its parent. Applying it twice restores both scales.
        /// </summary>
        private void InverseY(Transform obj)
        {
            Vector3 localScale = obj.localScale;
            localScale.y *= -1;
            obj.localScale = localScale;

            localScale = obj.parent.localScale;
            localScale.y *= -1;
            obj.parent.localScale = localScale;
        }

        /// <summary>
        /// Works the same way as PlayTextEffect, but places the effect at a world point instead of
        /// an anchor. It leaves the parent's scale alone and never flips.
        /// </summary>
        private void PlayNumberEffect(long number, Vector3 position, float scaleFactor = 1.0f)
        {
            if (_numberEffectCoroutine != null)
            {
                StopCoroutine(_numberEffectCoroutine);
            }
            m_NumberEffect.transform.localScale = new Vector2(_numberEffectInitialScale * scaleFactor, _numberEffectInitialScale * scaleFactor);
            m_NumberEffect.UpdateNumber(number);
            m_NumberEffect.transform.parent.position = position;

            m_NumberEffect.transform.parent.gameObject.SetActive(true);

            _numberEffectCoroutine = StartCoroutine(FinishNumberEffect(1.5f));
        }

        /// <summary>
        /// After the delay, hides the shared container and then undoes the Y flip when goUp is
        /// false.
        /// </summary>
        private IEnumerator FinishNumberEffect(float seconds, bool goUp = true)
        {
            yield return new WaitForSeconds(seconds);
            m_NumberEffect.transform.parent.gameObject.SetActive(false);
            if (!goUp)
            {
                InverseY(m_NumberEffect.transform);
            }
        }

        /// <summary>
        /// Only FingerTracer can be queried; any other type throws.
        /// </summary>
        private bool IsEffectPlaying(EffectType effectType)
        {
            bool _isPlaying = false;
            if (effectType == EffectType.FingerTracer)
            {
                _isPlaying = m_FingerTracer.isPlaying;
            }
            else
                throw new System.Exception("Invalid effect chosen");

            return _isPlaying;
        }
        #endregion

        private void HandleQuickLoaderEvent(F88QuickLoaderEvent data)
        {
            m_QuickLoading.SetActive(data.Enable);
            if (data.Enable == true)
            {
                // The back-button handler is subscribed only while the overlay is visible, with 0
                // passed as the extra argument to Add.
                this.Client.Add<F88BackButtonPressEvent>(OnBackPressed, 0);
            }
            else
            {
                this.Client.Remove<F88BackButtonPressEvent>(OnBackPressed);
            }
        }

        private void OnBackPressed(F88BackButtonPressEvent data)
        {
            // Passes the received back-button event straight to Client.Cancel.
            this.Client.Cancel(data);
        }

        private void Update()
        {
            // The tracer is handled before the Escape key in each frame.
            particleEffectHandler();
            KeyPressedEventHandler();
        }

        #region Motion Effects
        private void particleEffectHandler()
        {
            if (!_allowFingerTracerEffect)
                return;

            // Pressing mouse button 0 starts the trail at the pointer's world point.
            // ScreenToWorldPoint is given a depth of 0.
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 _mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
                PlayEffect(EffectType.FingerTracer, _mousePos);
            }

            if (Input.GetMouseButtonUp(0))
            {
                StopEffect(EffectType.FingerTracer);
            }

            // This goes through Client.ScreenEffects, which Start set to this same instance.
            if (this.Client.ScreenEffects.IsEffectPlaying(F88ScreenEffects.EffectType.FingerTracer))
            {
                Vector3 _mousePos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
                UpdateEffectPosition(EffectType.FingerTracer, _mousePos);
            }
        }

        private void KeyPressedEventHandler()
        {
            // The tracer is stopped before the back event goes out. While the quick loader is
            // shown, OnBackPressed receives that event.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                StopEffect(EffectType.FingerTracer);
                this.Client.Broadcast(new F88BackButtonPressEvent());
            }
        }
        #endregion

        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            // The tracer is turned off before the object is destroyed. OnDestroy then removes
            // every subscription.
            DisableFingerTracerEffect();
            Destroy(gameObject);
        }

        private void DisableFingerTracerEffect()
        {
            // Clearing the flag keeps particleEffectHandler from starting new trails, and
            // StopEffect ends any trail already running.
            _allowFingerTracerEffect = false;
            StopEffect(EffectType.FingerTracer);
        }

        private void EnableFingerTracerEffect()
        {
            _allowFingerTracerEffect = true;
        }

        private void OnLobbyLoadStarted(LobbyGameState.LoadStarted eventData)
        {
            // A load start disables the tracer and the matching completion re-enables it, so
            // trails appear only between loads.
            DisableFingerTracerEffect();
        }

        private void OnSlotLoadStarted(SlotGameState.LoadStarted eventData)
        {
            DisableFingerTracerEffect();
        }

        private void OnLobbyLoadCompleted(LobbyGameState.LoadCompleted eventData)
        {
            EnableFingerTracerEffect();
        }

        private void OnSlotLoadCompleted(SlotGameState.LoadCompleted eventData)
        {
            EnableFingerTracerEffect();
        }
    }
}
