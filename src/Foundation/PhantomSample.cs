/*
 * Wraps an AudioClip as a playable sound that borrows a pooled GameObject carrying an AudioSource
 * only while it plays. Every constructed sample joins a static list, so the static category volume
 * setters can refresh matching samples, and UpdateAllSounds can advance fades and hand finished
 * sources back to the pool. Volumes are requested on a 0–100 scale, multiplied by the 0–100
 * category volume, and scaled to the AudioSource's 0–1 range. Init must run before any sample
 * spawns a source, since it builds the template and the pool. Unload or DestroyCurrentSounds takes
 * samples out of the static list.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
    public class PhantomSample : IAsset
    {
        /// <summary>
        /// These are bit flags for SetFadeIn's play style and SetFadeOut's after-fade action.
        /// SetFadeIn checks NO_PLAYBACK_CHANGE, then AUTO_PLAY, then AUTO_LOOP, and Update checks
        /// NO_PLAYBACK_CHANGE, then STOP, then PAUSE, so the first flag set in that order wins.
        /// </summary>
        public const int PS_AUTO_PLAY = (1 << 0);
        public const int PS_AUTO_LOOP = (1 << 1);
        public const int PS_PAUSE_AFTER_FADE = (1 << 2);
        public const int PS_STOP_AFTER_FADE = (1 << 3);
        public const int PS_NO_PLAYBACK_CHANGE = (1 << 4);

        // Constant sample types
        public const int PHANTOM_SAMPLE_TYPE_SFX = 0;
        /// <summary>
        /// Each type value selects one of the four static volumes in SetVolume. Any other value
        /// leaves the category scalar at MAX_VOLUME.
        /// </summary>
        public const int PHANTOM_SAMPLE_TYPE_MUSIC = 1;
        public const int PHANTOM_SAMPLE_TYPE_AMBIENT = 2;
        public const int PHANTOM_SAMPLE_TYPE_AMBIENT_MUSIC = 3;

        // Default sample volume
        public const int PHANTOM_SAMPLE_DEFAULT_VOLUME = -1;

        // Recommended volume limits
        public const float MIN_VOLUME = 0.0f;
        public const float MAX_VOLUME = 100.0f;
        /// <summary>
        /// These are the integer forms of the limits, 0 and 100, so they can serve as int default
        /// arguments, as in SetFade's endingVol.
        /// </summary>
        public const int SAMPLE_MIN_VOLUME = (int)MIN_VOLUME;
        public const int SAMPLE_MAX_VOLUME = (int)MAX_VOLUME;

        public enum PhantomAudioType
        {
            /// <summary>
            /// Lets SetSampleType take BGM and map it to the music type.
            /// </summary>
            AUDIO_TYPE_BGM = PHANTOM_SAMPLE_TYPE_MUSIC
        }

        // Conversion factor for audio source volume
        public const float AUDIO_SOURCE_VOLUME_SCALAR = 0.01f;

        // Audio Source
        [System.NonSerialized]
        private AudioSource _audioSource;
        [System.NonSerialized]
        private AudioClip _audioClip;
        [System.NonSerialized]
        private GameObject _gameObject;
        /// <summary>
        /// _audioSourceVolume keeps the last scaled 0–1 volume so a freshly spawned source starts
        /// at it. _audioSourcePos keeps a seek position in seconds, set while no source exists,
        /// which is applied and cleared on spawn.
        /// </summary>
        private float _audioSourceVolume;
        private float _audioSourcePos;

        // Static members
        protected static List<PhantomSample> currentSounds = new List<PhantomSample>();
        /// <summary>
        /// Category volumes use the same 0–100 scale. Change them through the Set*Volume methods so
        /// live samples are refreshed; assigning the fields directly doesn't touch playing sources.
        /// </summary>
        public static float sfxVolume = MAX_VOLUME;
        public static float musicVolume = MAX_VOLUME;
        public static float ambientVolume = MAX_VOLUME;
        public static float ambientMusicVolume = MAX_VOLUME;

        protected float _currentVolume;      // current volume, not adjusted for any other volume scalar
        protected int _iSampleType;			//the type of samples to play

        //Fading in
        protected bool _bFadingIn;
        /// <summary>
        /// Fade-in times are in ms from PhantomGetTimeMS. Update interpolates from
        /// _fStartFadeInVolume to _fDestFadeInVolume over _fFadeInDuration.
        /// </summary>
        protected float _fFadeInStartTime;
        protected float _fFadeInDuration;
        protected float _fDestFadeInVolume;
        protected float _fStartFadeInVolume;

        //Fading out
        protected bool _bFadingOut;
        protected float _fFadeOutStartTime;
        protected float _fFadeOutDuration;
        /// <summary>
        /// The fade-out scales down from this volume to zero, and _iAfterFadeOutFlags picks what
        /// happens when it reaches zero.
        /// </summary>
        protected float _fOriginalFadeOutVolume;
        protected int _iAfterFadeOutFlags;

        protected bool _bPaused;

        // ID
        private string _uniqueIdentifier;

        /// <summary>
        /// Set by CloneAsset to the pool that handed out this asset. ReleaseAsset returns the asset
        /// there and does nothing when this is null.
        /// </summary>
        private AssetPool assetPool_OwningPool = null;

        public PhantomSample()
        {
            _currentVolume = MAX_VOLUME;
            _audioSourceVolume = 1;
            _audioSourcePos = 0;

            _bFadingIn = false;
            _fFadeInStartTime = 0.0f;
            _fFadeInDuration = 0.0f;

            _bFadingOut = false;
            _fFadeOutStartTime = 0.0f;
            _fFadeOutDuration = 0.0f;
            _fOriginalFadeOutVolume = 0.0f;
            _fDestFadeInVolume = 0.0f;
            _iSampleType = PHANTOM_SAMPLE_TYPE_SFX; //default types

            
            // Every constructor path passes through here, so each sample stays referenced by the
            // static list until Unload or DestroyCurrentSounds.
            currentSounds.Add(this);
        }

        public PhantomSample(AudioClip audioClip, string uniqueIdentifier) : this(audioClip, uniqueIdentifier, PHANTOM_SAMPLE_TYPE_SFX)
        {
        }

        /// <summary>
        /// Only stores the clip and ID; no AudioSource is taken from the pool until playback
        /// starts.
        /// </summary>
        public PhantomSample(AudioClip audioClip, string uniqueIdentifier, int sampleType) : this()
        {
            
            _iSampleType = sampleType;
            _uniqueIdentifier = uniqueIdentifier;
            _audioClip = audioClip;
        }

        // <summary>
		// When set, the destination volume is applied again once a fade-in completes
		// </summary>
        public bool bUseNewSoundFunctionality { set { _bUseNewSoundFunctionality = value; } }

        static Transform _root;
        /// <summary>
        /// Created on first read as a child of the scene object named ParentObject, which must
        /// exist at that moment. Later reads reuse it.
        /// </summary>
        static Transform Root
        {
            get
            {
                if (_root == null)
                {
                    Transform miscTransform = GameObject.Find("ParentObject").transform;
                    _root = new GameObject("PhantomSamples").transform;
                    _root.transform.SetParent(miscTransform, false);
                }

                return _root;
            }
        }

        /// <summary>
        /// Setting the same value does nothing. Otherwise only SFX-type samples are refreshed,
        /// which re-applies their stored volume against the new category volume. The three setters
        /// below follow the same pattern for their own types.
        /// </summary>
        static public void SetSFXVolume(float volume)
        {
            if (sfxVolume != volume)
            {
                sfxVolume = volume;
                for (int i = 0; i < currentSounds.Count; ++i)
                {
                    if (currentSounds[i].GetSampleType() == PHANTOM_SAMPLE_TYPE_SFX)
                    {
                        currentSounds[i].RefreshVolume();
                    }
                }
            }
        }
        static public void SetMusicVolume(float volume)
        {
            if (musicVolume != volume)
            {
                musicVolume = volume;
                for (int i = 0; i < currentSounds.Count; ++i)
                {
                    if (currentSounds[i].GetSampleType() == PHANTOM_SAMPLE_TYPE_MUSIC)
                    {
                        currentSounds[i].RefreshVolume();
                    }
                }
            }
        }

        static public void SetAmbientVolume(float volume)
        {
            if (ambientVolume != volume)
            {
                ambientVolume = volume;
                for (int i = 0; i < currentSounds.Count; ++i)
                {
                    if (currentSounds[i].GetSampleType() == PHANTOM_SAMPLE_TYPE_AMBIENT)
                    {
                        currentSounds[i].RefreshVolume();
                    }
                }
            }
        }

        static public void SetAmbientMusicVolume(float volume)
        {
            if (ambientMusicVolume != volume)
            {
                ambientMusicVolume = volume;
                for (int i = 0; i < currentSounds.Count; ++i)
                {
                    if (currentSounds[i].GetSampleType() == PHANTOM_SAMPLE_TYPE_AMBIENT_MUSIC)
                    {
                        currentSounds[i].RefreshVolume();
                    }
                }
            }
        }

        /// <summary>
        /// Fades only advance, and finished sources only return to the pool, when this or a
        /// sample's own Update is called.
        /// </summary>
        static public void UpdateAllSounds()
        {
            for (int i = 0; i < currentSounds.Count; ++i)
            {
                currentSounds[i].Update();
            }
        }

        public void SetSampleType(int type)
        {
            _iSampleType = type;
        }
        public void SetSampleType(PhantomAudioType type)
        {
            SetSampleType((int)type);
        }
        public void SetSampleType(SampleTypes type)
        {
            SetSampleType((int)type);
        }
        public int GetSampleType()
        {
            return _iSampleType;
        }

        /// <summary>
        /// Returns the clip length in ms, so a 2.5 s clip gives 2500. Returns 0 when no clip is
        /// set.
        /// </summary>
        public float GetSampleLength()
        {
            if (_audioClip != null)
            {
                return _audioClip.length * 1000; // in milliseconds
            }

            return 0;
        }
        /// <summary>
        /// Re-applies the unscaled volume so a changed category volume takes effect on the live
        /// source.
        /// </summary>
        public void RefreshVolume()
        {
            SetVolume(_currentVolume);
        }

        /// <summary>
        /// Steps the active fade from the current time, then despawns the source once it has
        /// stopped playing on its own. The fade-in branch is checked first; the fade setters clear
        /// the other flag, so only one fade is active at a time.
        /// </summary>
        public void Update()
        {
            // Update time
            float currentTime = PhantomUtil.PhantomGetTimeMS();

            // Handle fade in
            if (_bFadingIn)
            {
                float fVolumeRange = _fDestFadeInVolume - _fStartFadeInVolume;
                float fPercentage;
                if (_fFadeInDuration > 0)
                {
                    // Example: start 1000 ms, duration 500 and now 1250 give 0.5, so a fade from 0
                    // to 100 sets 50. A zero or negative duration jumps straight to the end.
                    fPercentage = Mathf.Clamp01((currentTime - _fFadeInStartTime) / _fFadeInDuration);
                }
                else
                {
                    fPercentage = 1.0f;
                }

                SetVolume(_fStartFadeInVolume + (fPercentage * fVolumeRange));

                if (fPercentage >= 1.0f)
                {
                    _bFadingIn = false;
                    // fPercentage is already 1 here, so this repeats the destination volume and
                    // runs only when bUseNewSoundFunctionality was set.
                    if (_bUseNewSoundFunctionality)
                    {
                        SetVolume(_fDestFadeInVolume);
                    }
                }
            }
            // Handle fade out
            else if (_bFadingOut)
            {
                float fPercentage;
                if (_fFadeOutDuration > 0)
                {
                    // Runs from 1 down to 0. With duration 400 and 100 ms elapsed, the volume is
                    // 0.75 of the original.
                    fPercentage = 1 - Mathf.Clamp01((currentTime - _fFadeOutStartTime) / _fFadeOutDuration);
                }
                else
                {
                    fPercentage = 0f;
                }
                SetVolume(fPercentage * _fOriginalFadeOutVolume);

                if (fPercentage <= 0.0f)
                {
                    _bFadingOut = false;

                    // If none of the three flags is set, playback continues at volume 0.
                    if ((_iAfterFadeOutFlags & PS_NO_PLAYBACK_CHANGE) != 0)
                    {
                        // Do nothing
                    }
                    else if ((_iAfterFadeOutFlags & PS_STOP_AFTER_FADE) != 0)
                    {
                        Stop();
                    }
                    else if ((_iAfterFadeOutFlags & PS_PAUSE_AFTER_FADE) != 0)
                    {
                        Pause();
                    }
                }
            }

            if (_audioSource != null)
            {
                // A paused source also reports not playing, so _bPaused keeps it from being
                // despawned. A source that finished or was stopped goes back to the pool, and the
                // next spawn starts from the pending position, which is 0 unless SetCurrentPosMS
                // was called.
                if (!_audioSource.isPlaying && !_bPaused)
                {
                    DespawnAudioSource();
                }
            }
        }

        /// <summary>
        /// Does nothing when no source is spawned, and _bPaused stays unchanged.
        /// </summary>
        public void Pause()
        {
            if (_audioSource != null)
            {
                _audioSource.Pause();

                _bPaused = true;
            }
        }

        public bool IsPaused()
        {
            return _bPaused;
        }

        public void LoadSound(PhantomAssetBundle assetBundle, string filename)
        {
            LoadSound(assetBundle, filename, PHANTOM_SAMPLE_TYPE_SFX);
        }
        /// <summary>
        /// Replaces the clip only. A source that is already spawned keeps its old clip until it is
        /// despawned and respawned.
        /// </summary>
        public void LoadSound(PhantomAssetBundle assetBundle, string filename, int sampleType)
        {
            _iSampleType = sampleType;

            _audioClip = assetBundle.GetAudioClip(filename);
        }

        // Clean up
        public void Unload()
        {
            // Leaving the static list means the volume setters and UpdateAllSounds skip this
            // sample from now on.
            currentSounds.Remove(this);

            if (_gameObject != null)
            {
                _pool.DespawnObject(_gameObject);
            }
        }

        public void Play()
        {
            Play(PhantomSample.MAX_VOLUME);
        }
        /// <summary>
        /// Clears any fade-out and spawns a source on demand. Nothing plays if no clip is loaded or
        /// the pool yields no object. Loop is forced off, so an earlier Loop call is undone.
        /// </summary>
        public void Play(float vol)
        {
            _bFadingOut = false;
            if (_audioSource == null)
            {
                SpawnAudioSource();
            }

            if (_audioSource != null)
            {
                _audioSource.loop = false;
                SetVolume(vol);
                _audioSource.Play();
                _bPaused = false;
            }
        }
        /// <summary>
        /// Plays the clip once more on top of whatever the source is playing, at the source's
        /// current volume. Unlike Play, it leaves loop, fade and pause state alone.
        /// </summary>
        public void PlayOneShot()
        {
            if (_audioSource == null)
            {
                SpawnAudioSource();
            }
        
            if (_audioSource != null)
            {
                _audioSource.PlayOneShot(_audioSource.clip, _audioSource.volume);
            }
        }
        
        
        /// <summary>
        /// Clears fades and pause but keeps the source. Update then despawns it, since it is
        /// neither playing nor paused.
        /// </summary>
        public void Stop()
        {
            if (_audioSource != null)
            {
                _audioSource.Stop();
            }
            _bFadingOut = false;
            _bFadingIn = false;
            _bPaused = false;
        }
        public void Loop()
        {
            Loop(MAX_VOLUME);
        }
        /// <summary>
        /// Turns looping on even when the source is already playing. It only sets the volume and
        /// calls Play when the source is idle, so calling it on a playing track doesn't change that
        /// track's volume.
        /// </summary>
        public void Loop(float vol)
        {
            if (_audioSource == null)
            {
                SpawnAudioSource();
            }

            if (_audioSource != null)
            {
                _audioSource.loop = true;
                if (!_audioSource.isPlaying)
                {
                    SetVolume(vol);
                    _audioSource.Play();
                    _bPaused = false;
                }
            }
        }
        //N.B. argument not used
        public bool IsPlaying(int index) { return IsPlaying(); }
        public bool IsPlaying()
        {
            if (_audioSource != null)
            {
                return _audioSource.isPlaying;
            }

            return false;
        }
        //N.B. argument not used
        public bool IsFading(int index) { return IsFading(); }
        public bool IsFading()
        {
            return _bFadingIn || _bFadingOut;
        }
        public void SetVolume() { SetVolume(MAX_VOLUME); }
        /// <summary>
        /// The scaled value is cached so a source spawned later starts at it. Example: vol 80 with
        /// musicVolume 50 gives 80 × 0.01 × 50 × 0.01 = 0.4.
        /// </summary>
        public void SetVolume(float vol)
        {
            _currentVolume = Mathf.Clamp(vol, MIN_VOLUME, MAX_VOLUME);

            // Apply volume scalars
            float volumeScalar = MAX_VOLUME;
            switch (_iSampleType)
            {
                case PHANTOM_SAMPLE_TYPE_SFX:
                    volumeScalar = PhantomSample.sfxVolume;
                    break;

                case PHANTOM_SAMPLE_TYPE_MUSIC:
                    volumeScalar = PhantomSample.musicVolume;
                    break;

                case PHANTOM_SAMPLE_TYPE_AMBIENT:
                    volumeScalar = PhantomSample.ambientVolume;
                    break;

                case PHANTOM_SAMPLE_TYPE_AMBIENT_MUSIC:
                    volumeScalar = PhantomSample.ambientMusicVolume;
                    break;
            }

            // The _audioSource requires a value between 0 and 1.
            float scaledVolume = vol * AUDIO_SOURCE_VOLUME_SCALAR * (volumeScalar * AUDIO_SOURCE_VOLUME_SCALAR);
            if (_audioSource != null)
            {
                _audioSource.volume = scaledVolume;
            }
            _audioSourceVolume = scaledVolume;
        }

        /// <summary>
        /// Converts ms to seconds, so 1500 becomes 1.5. With no source, the position is kept and
        /// applied when one spawns.
        /// </summary>
        public void SetCurrentPosMS(int pos)
        {
            float seconds = (float)(pos / 1000.0f);
            if (_audioSource != null)
            {
                _audioSource.time = seconds;
            }
            else
            {
                _audioSourcePos = seconds;
            }
        }
        /// <summary>
        /// Returns 0 when no clip is set. Otherwise it returns the live source time or the pending
        /// seek position, truncated to whole ms.
        /// </summary>
        public int GetCurrentPosMS()
        {
            if (_audioClip == null)
            {
                return 0;
            }
            else if (_audioSource != null)
            {
                return (int)(_audioSource.time * 1000); // Convert to ms
            }
            else
            {
                return (int)(_audioSourcePos * 1000);
            }
        }
        // Fade duration in ms when none is given.
        public const float DEFAULT_FADE_DURATION = 250.0f;

        /// <summary>
        /// With the default PS_AUTO_LOOP flag, fades from 0 up to 100 while looping.
        /// </summary>
        public void SetFadeIn(float fadeInDuration = DEFAULT_FADE_DURATION)
        {
            //set default flags
            SetFadeIn(fadeInDuration, MAX_VOLUME, PS_AUTO_LOOP);
        }
        /// <summary>
        /// fadeType is ignored, so the default PS_AUTO_LOOP applies.
        /// </summary>
        public void SetFadeIn(float fadeInDuration, float endingVol, FadeTypes fadeType)
        {
            SetFadeIn(fadeInDuration, endingVol);
        }
        /// <summary>
        /// Always starts the fade at 0, whatever the current volume is. With AUTO_LOOP, a track
        /// that is already playing keeps running through Loop, while AUTO_PLAY calls Play again.
        /// </summary>
        public void SetFadeIn(float fadeInDuration, float endingVol, int dwPlayStyleFlags = PS_AUTO_LOOP)
        {
            _bFadingIn = true;
            _bFadingOut = false;
            _fFadeInDuration = fadeInDuration;
            _fFadeInStartTime = PhantomUtil.PhantomGetTimeMS();
            _fDestFadeInVolume = endingVol;
            _fStartFadeInVolume = 0f;

            if ((dwPlayStyleFlags & PS_NO_PLAYBACK_CHANGE) != 0)
            {
                // Do nothing
            }
            else if ((dwPlayStyleFlags & PS_AUTO_PLAY) != 0)
            {
                SetVolume(0.0f);
                Play(0.0f);
            }
            else if ((dwPlayStyleFlags & PS_AUTO_LOOP) != 0)
            {
                SetVolume(0.0f);
                Loop(0.0f);
            }
        }
        /// <summary>
        /// Reuses the fade-in state for any start and end pair, so it can fade down as well;
        /// endingVol defaults to 0. Example: startingVol 80 and endingVol 20 over 1000 ms reach 50
        /// at 500 ms. If nothing is playing, looping starts at startingVol.
        /// </summary>
        public void SetFade(float fadeDuration, float startingVol, int endingVol = SAMPLE_MIN_VOLUME)
        {
            _bFadingIn = true;
            _bFadingOut = false;
            _fFadeInDuration = fadeDuration;
            _fFadeInStartTime = PhantomUtil.PhantomGetTimeMS();
            _fDestFadeInVolume = (float)endingVol;
            _fStartFadeInVolume = startingVol;
            // Handle samples that are not playing - start looping the track to set up audio structure
            if (!IsPlaying())
            {
                Loop(startingVol);
            }
        }
        /// <summary>
        /// Fades from the current volume to zero, then stops.
        /// </summary>
        public void SetFadeOut(float fadeOutDuration = DEFAULT_FADE_DURATION)
        {
            SetFadeOut(fadeOutDuration, -1, ((int)PhantomSample.PS_STOP_AFTER_FADE));
        }
        /// <summary>
        /// fadeType is ignored, so the default PS_STOP_AFTER_FADE applies.
        /// </summary>
        public void SetFadeOut(float fadeOutDuration, float startingVol, FadeTypes fadeType)
        {
            SetFadeOut(fadeOutDuration, startingVol);
        }
        public void SetFadeOut(float fadeOutDuration, float startingVol, Sample.FadeOutType fadeOutType)
        {
            SetFadeOut(fadeOutDuration, startingVol, (int)fadeOutType);
        }
        /// <summary>
        /// Passing -1 as startingVol means the fade starts from the current unscaled volume.
        /// Playback isn't touched here; the fade only progresses in Update.
        /// </summary>
        public void SetFadeOut(float fadeOutDuration, float startingVol, int dwFinishFadeFlags = PS_STOP_AFTER_FADE)
        {
            _bFadingOut = true;
            _bFadingIn = false;
            _fFadeOutDuration = fadeOutDuration;
            _fFadeOutStartTime = PhantomUtil.PhantomGetTimeMS();
            _fOriginalFadeOutVolume = (startingVol == -1) ? _currentVolume : startingVol;
            _iAfterFadeOutFlags = dwFinishFadeFlags;
        }

        /// <summary>
        /// Divides the cached 0–1 value by 0.01, so the result includes the category volume.
        /// Setting 80 with musicVolume 50 reads back as 40.
        /// </summary>
        public int GetVolume()
        {
            // _audioSource doesn't store our volume conversions
            return (int)(_audioSourceVolume / AUDIO_SOURCE_VOLUME_SCALAR);
        }

        /// <summary>
        /// Despawns every source, drops each clip and then empties the list. The samples then no
        /// longer receive volume refreshes or update calls.
        /// </summary>
        public static void DestroyCurrentSounds()
        {
            foreach (PhantomSample wrapper in currentSounds)
            {
                wrapper.DespawnAudioSource();
                wrapper._audioClip = null;
            }
            currentSounds.Clear();
        }

        public bool HasAudioSource()
        {
            return _audioSource != null;
        }

        /// <summary>
        /// True only while a spawned source holds exactly this clip.
        /// </summary>
        public bool HasAudioReference(AudioClip clip)
        {
            return HasAudioSource() &&
                _audioSource.clip == clip;
        }

        /// <summary>
        /// Takes a pooled GameObject under Root and primes its AudioSource with the clip, the
        /// cached volume and the pending seek position. _audioSource stays null when the clip is
        /// missing or the pool returns nothing; Play, PlayOneShot and Loop check for that.
        /// </summary>
        private void SpawnAudioSource()
        {
            if (_audioClip == null)
            {
                return; // We can't do anything without the clip
            }

            _gameObject = _pool.SpawnObject(true, Root);
            if (_gameObject == null)
            {
                PhantomLog.DebugWarning("Failed spawning GameObject with AudioSource (ID: " + _uniqueIdentifier + ", Pool Size: " + _pool.PoolCount + ")");
                return;
            }

            _audioSource = _gameObject.GetComponent<AudioSource>();
            _audioSource.clip = _audioClip;
            _audioSource.loop = false;
            _audioSource.volume = _audioSourceVolume;

            // Seek to our current position
            _audioSource.time = _audioSourcePos;
            _audioSourcePos = 0;
        }

        /// <summary>
        /// Unhooks the clip and returns the GameObject to the pool. Both references are cleared
        /// even when nothing was spawned.
        /// </summary>
        private void DespawnAudioSource()
        {
            if (_gameObject != null)
            {
                _audioSource.clip = null;
                _pool.DespawnObject(_gameObject);
            }

            _gameObject = null;
            _audioSource = null;
        }

        #region IAsset
        /// <summary>
        /// Records pPool on this instance as well as on the copy. The copy shares the clip and ID
        /// but starts with default volume, position and fade state, as an SFX sample, and joins the
        /// static list.
        /// </summary>
        public IAsset CloneAsset(AssetPool pPool = null)
        {
            assetPool_OwningPool = pPool;
            PhantomSample NewAsset = new PhantomSample(_audioClip, _uniqueIdentifier);
            NewAsset.assetPool_OwningPool = pPool;
            return NewAsset;
        }

        /// <summary>
        /// Compares identity only, so two samples with the same clip are different assets.
        /// </summary>
        public bool EqualsAsset(IAsset Other)
        {
            return ReferenceEquals(this, Other);
        }

        public void ReleaseAsset()
        {
            if (assetPool_OwningPool != null)
            {
                assetPool_OwningPool.ReleaseAsset(this);
            }
        }

        /// <summary>
        /// Plays once or loops at full volume, depending on SetLoops.
        /// </summary>
        public void StartAnimating()
        {
            if (!_bLoopsSample)
            {
                Play();
            }
            else
            {
                Loop();
            }
        }
        public void StopAnimating()
        {
            Stop();
        }
        public void UpdateAsset(float x, float y) { Update(); }
        public void DrawAsset(float x, float y, RenderTransform pTransform = null) { }

        public float GetAssetDuration() { return GetSampleLength(); }

        public void SetLoops(bool bLoops)
        {
            _bLoopsSample = bLoops;
        }

        /// <summary>
        /// Builds an inactive template holding an AudioSource with playOnAwake off, and a pool over
        /// it with initial capacity 8 and maximum 32.
        /// </summary>
        public static void Init()
        {
            _poolTemplateObj = new GameObject("AudioSourceT");
            _poolTemplateObj.transform.parent = PhantomSample.Root;
            _poolTemplateObj.SetActive(false);
            AudioSource audioSource = _poolTemplateObj.AddComponent<AudioSource>();
            audioSource.playOnAwake = false;

            _pool = new ObjectPool(_poolTemplateObj, POOL_MAX_CAPACITY, POOL_INITIAL_CAPACITY);
        }

        /// <summary>
        /// Destroys the pool and the template object when they exist. The static fields still refer
        /// to them afterwards.
        /// </summary>
        public static void Dispose()
        {
            if (_pool != null)
            {
                _pool.Destroy();
            }
            if (_poolTemplateObj != null)
            {
                GameObject.Destroy(_poolTemplateObj);
            }
        }
        #endregion

        /// <summary>
        /// _bLoopsSample is set by SetLoops and read by StartAnimating. _bUseNewSoundFunctionality
        /// is set through bUseNewSoundFunctionality and read at the end of a fade-in.
        /// </summary>
        bool _bLoopsSample = false;
        bool _bUseNewSoundFunctionality = false;
        // Pool of AudioSource objects
        const uint POOL_INITIAL_CAPACITY = 8;
        const uint POOL_MAX_CAPACITY = 32;
        static ObjectPool _pool;
        static GameObject _poolTemplateObj;
    }

    /// <summary>
    /// The older name of PhantomSample's after-fade flags: each FadeOutType is the flag it stands
    /// for (SAMPLE_FADE_STOP is PS_STOP_AFTER_FADE, "stop after fade").
    /// </summary>
    public static class Sample
    {
        public enum FadeOutType
        {
            SAMPLE_FADE_STOP = PhantomSample.PS_STOP_AFTER_FADE
        }
    }
}
