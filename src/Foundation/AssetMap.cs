/*
 * Resolves named assets out of a PhantomAssetBundle for one view size, turning textures, atlas
 * JSON frames, fonts, particle definitions, AE compositions and audio clips into drawable or
 * playable objects. Most getters pass straight to the bundle. Particle systems and AE compositions
 * are cached per name, and AE compositions are also pooled, so repeated requests can return shared
 * instances. FindIAsset is the general lookup behind GetIAsset and GetAssetPoolForAsset: it tries
 * each asset kind in a fixed order, and for some kinds it also tries the name with its trailing
 * digits stripped. Subclasses fill in assets, coordinates, modules and sequences from
 * InitializeAssets, which the constructor runs by default.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using RENNOTIA.Foundation.Hydra;
using RENNOTIA.Foundation.Modules;
using RENNOTIA.Foundation.Slot.Modules;
using RENNOTIA.Foundation.AccountManager;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// An IAsset whose every action does nothing: it draws nothing, never animates and reports a
    /// duration of zero.
    /// </summary>
    public class NullAsset : IAsset
    {
        public NullAsset() {}

        /// <summary>
        /// Ignores the pool and returns a new NullAsset on every call.
        /// </summary>
        public IAsset CloneAsset(AssetPool assetPool_Pool)
        {
            return new NullAsset();
        }

        /// <summary>
        /// Compares by reference, so a clone is not equal to the asset it came from.
        /// </summary>
        public bool EqualsAsset(IAsset Other)
        {
            return this == Other;
        }

        public void ReleaseAsset() {}

        public void StartAnimating() {}

        public void StopAnimating() {}

        public float GetAssetDuration()
        {
            return 0.0f;
        }

        public void SetLoops(bool bLoops) {}

        public void UpdateAsset(float x, float y) {}

        public void DrawAsset(float x, float y, RenderTransform renderTransform_Transform = null) {}
    };

    [Serializable]
    public abstract partial class AssetMap : ITimeAccessor
    {

        /// <summary>
        /// Static, so it collects samples from every AssetMap instance; each sample built by the
        /// virtual GetPhantomSample is held here until StopAndNullAllSamples empties the list.
        /// </summary>
        private static readonly List<PhantomSample> _samples_SamplesCreated = new List<PhantomSample>();

        /// <summary>
        /// Source of every texture, clip, definition and JSON frame model the getters below return;
        /// it is set once, in the constructor.
        /// </summary>
        protected readonly PhantomAssetBundle bundle;

        //Variable resolution asset links

        public int viewWidth { get; private set; }
        /// <summary>
        /// These two are the default size passed to the JSON texture, tile map, font and AE
        /// composition builders when a caller gives none.
        /// </summary>
        public int viewHeight { get; private set; }

        /// <summary>
        /// Null until a subclass assigns it, for example from GetCoordLoader in InitializeAssets;
        /// Coords exposes it.
        /// </summary>
        protected CoordLoader assetMapCoordLoader;
        /// <summary>
        /// Read by GetModule; an unknown name yields a NullModule rather than null.
        /// </summary>
        protected Dictionary<string, IModule> modules_InAssetMap;
        /// <summary>
        /// Pools keyed by the full asset name; FindIAsset adds AE composition pools of three and
        /// GetAssetPoolForAsset adds pools of one.
        /// </summary>
        private Dictionary<string, AssetPool> assetPoolDictionary;
        /// <summary>
        /// One composition per identifier, so later GetAeComposition calls return the same
        /// instance.
        /// </summary>
        private readonly Dictionary<string, AnimatingAEComposition> aeCompsCreated = new Dictionary<string, AnimatingAEComposition>();
        /// <summary>
        /// Particle systems cached by file name for GetParticleSystem; CreateParticleSystem
        /// bypasses this cache.
        /// </summary>
        private readonly Dictionary<string, PhantomParticleSystem> particlesCreated = new Dictionary<string, PhantomParticleSystem>();

        /// <summary>
        /// Maps an AE composition name to an instruction definition name; FindIAsset reads it only
        /// when that composition is first pooled, to give its layers replacement pools.
        /// </summary>
        protected Dictionary<string, string> aeCompSpecialInstructions;

        // Resolution Independant Playable Sequence
        protected Dictionary<string, IPlayableSequence> playableSequences_InAssetMap;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="b">Input bundle</param>
        /// <param name="viewWidth">Arena or user screen width in pixels</param>
        /// <param name="viewHeight">Arena or user screen height in pixels</param>
        /// <param name="initializeAssets">Whether to immediately initialize bundle assets or wait until called manually</param>
        protected AssetMap(PhantomAssetBundle b, int viewWidth, int viewHeight, bool initializeAssets = true) {
            // Every field is set before InitializeAssets runs. That virtual call runs a subclass
            // override before the subclass constructor body, and the override may already use the
            // bundle, the view size and these dictionaries.
            bundle = b;
            this.viewWidth = viewWidth;
            this.viewHeight = viewHeight;
            assetPoolDictionary = new Dictionary<string, AssetPool>();
            aeCompSpecialInstructions = new Dictionary<string, string>();
            modules_InAssetMap = new Dictionary<string, IModule>();
            playableSequences_InAssetMap = new Dictionary<string, IPlayableSequence>();
            // Passing false leaves the subclass assets unbuilt until a subclass calls
            // InitializeAssets itself.
            if (initializeAssets) {
                InitializeAssets();
            }
        }

        public CoordLoader Coords { get { return assetMapCoordLoader; } }

        ~AssetMap() {} // END destructor

        /// <summary>
        /// Empty here; subclasses override it to load coordinates and build their assets.
        /// </summary>
        protected virtual void InitializeAssets() {}

        //Get Textures & Create Assets from Textures
        public Texture2D GetTexture2D(string uniqueIdentifier) {
            return bundle.GetTexture(uniqueIdentifier);
        } // END GetTexture2D

        /// <summary>
        /// Wraps the named bundle texture at the given draw size, making a new PhantomTexture on
        /// each call.
        /// </summary>
        public PhantomTexture GetPhantomTexture(string uniqueIdentifier, float drawWidth, float drawHeight) {
            return new PhantomTexture(GetTexture2D(uniqueIdentifier), drawWidth, drawHeight);
        } // END GetPhantomTexture

        /// <summary>
        /// As above, but draws only the uvRect region of the texture.
        /// </summary>
        public PhantomTexture GetPhantomTexture(string uniqueIdentifier, float drawWidth, float drawHeight, PhantomRect uvRect) {
            return new PhantomTexture(GetTexture2D(uniqueIdentifier), drawWidth, drawHeight, uvRect);
        } // END GetPhantomTexture

        //Get Sound Clips
        public AudioClip GetAudioClip(string uniqueIdentifier) {
            return bundle.GetAudioClip(uniqueIdentifier);
        } // END GetAudioClip

        /// <summary>
        /// Returns the bundle's payline config definition for the file name.
        /// </summary>
        public PaylineConfigDataDef GetTextAssetData(string filename) {
            return bundle.GetPaylineConfigDataDef(filename);
        } // END GetTextAsset

        public CoordLoader GetCoordLoader(string uniqueIdentifier) {
            return bundle.GetCoordLoader(uniqueIdentifier);
        } // END GetCoords

        public AnimationSequenceInterpreterDef GetAnimationSequenceInterpreterDef(string uniqueIdentifier) {
            return bundle.GetAnimationSequenceInterpreter(uniqueIdentifier);
        } // END GetAnimationSequence

        public SymbolLoader GetSymbolLoader(string uniqueIdentifier) {
            return bundle.GetSymbolLoader(uniqueIdentifier);
        } // END GetReelSetBuilder

        public ReelSetBuilderDef GetReelSetBuilderDef(string uniqueIdentifier) {
            return bundle.GetReelSetBuilder(uniqueIdentifier);
        } // END GetReelSetBuilderDef

        public MathLoader GetMathLoader() {
            return bundle.GetMath();
        } // END GetMath

        /// <summary>
        /// Each call builds a new sample from the bundle, with nothing cached by name, and records
        /// it in the static list so StopAndNullAllSamples can stop it later.
        /// </summary>
        public virtual PhantomSample GetPhantomSample(string string_SoundName, bool bUseNewSoundFunctionality = true) {
            var sample = bundle.CreatePhantomSample(string_SoundName, 0, bUseNewSoundFunctionality);
            _samples_SamplesCreated.Add(sample);
            return sample;
        }

        /// <summary>
        /// A sample of the given type; loop makes it loop when started as an asset (StartAnimating).
        /// </summary>
        public PhantomSample GetPhantomSample(string string_SoundName, bool loop, int sampleType = PhantomSample.PHANTOM_SAMPLE_TYPE_SFX) {
            // Calls the virtual one-argument overload, so the sample is recorded before its type
            // and looping are set.
            PhantomSample sample = GetPhantomSample(string_SoundName);
            sample.SetSampleType(sampleType);
            sample.SetLoops(loop);
            return sample;
        }

        //End Get Textures

        public static void StopAndNullAllSamples() {
            // Stops and unloads every recorded sample, nulls its slot, then clears the list; a
            // sample still referenced elsewhere is unloaded as well.
            if (_samples_SamplesCreated != null) {
                int iRunner = 0;
                for (iRunner = 0; iRunner < _samples_SamplesCreated.Count; ++iRunner) {
                    _samples_SamplesCreated[iRunner].Stop();
                    _samples_SamplesCreated[iRunner].Unload();
                    _samples_SamplesCreated[iRunner] = null;
                }
                _samples_SamplesCreated.Clear();
            }
        }

        //Load Texture directly from JSON (uses Viewport dimensions)
        public PhantomTexture GetPhantomTextureFromJSON(string textureExtractName, int viewWidth, int viewHeight) {
            // Builds the texture from the frame named textureExtractName in the bundle's JSON
            // frame model, sized for the given view.
            return new PhantomTexture(bundle.GetJsonData(), textureExtractName, viewWidth, viewHeight);
        } // END GetBGTexture

        public PhantomTexture GetPhantomTextureFromJSON(string textureExtractName) {
            return GetPhantomTextureFromJSON(textureExtractName, viewWidth, viewHeight);
        } // END GetBGTexture

        //Create Tile Map, non array version
        public PhantomTileMap GetPhantomTileMap(string[] frameNames, int viewWidth, int viewHeight) {
            // The array form always uses a scale of 1 on both axes.
            return new PhantomTileMap(bundle.GetJsonData(), frameNames, viewWidth, viewHeight, 1.0f, 1.0f);
        } // END GetPhantomTileMap, array

        public PhantomTileMap GetPhantomTileMap(string[] frameNames) {
            return GetPhantomTileMap(frameNames, viewWidth, viewHeight);
        } // END GetPhantomTileMap, array

        /// <summary>
        /// The pattern overloads without a scale pass 1 for both axes to the full form below.
        /// </summary>
        public PhantomTileMap GetPhantomTileMap(string framePattern, int screenWidth, int screenHeight) {
            return GetPhantomTileMap(framePattern, screenWidth, screenHeight, 1.0f, 1.0f);
        } // END GetPhantomTileMap

        public PhantomTileMap GetPhantomTileMap(string framePattern) {
            return GetPhantomTileMap(framePattern, viewWidth, viewHeight, 1.0f, 1.0f);
        } // END GetPhantomTileMap

        public PhantomTileMap GetPhantomTileMap(string framePattern, int screenWidth, int screenHeight, float xScale, float yScale) {
            return new PhantomTileMap(bundle.GetJsonData(), framePattern, screenWidth, screenHeight, xScale, yScale);
        } // END GetPhantomTileMap

        /// <summary>
        /// Builds the map from a run of sequenceLength frames beginning at sequenceStart, at the
        /// current view size.
        /// </summary>
        public PhantomTileMap GetPhantomTileMap(int sequenceStart, int sequenceLength, string framePattern) {
            return new PhantomTileMap(bundle.GetJsonData(), sequenceStart, sequenceLength, framePattern, viewWidth, viewHeight);
        } // END PhantomTileMap

        public PhantomFont GetPhantomFont(string uniqueIdentifier, float textureWidth, float textureHeight) {
            return new PhantomFont(GetTexture2D(uniqueIdentifier), textureWidth, textureHeight);
        } // END CreatePhanomFont

        public PhantomFont GetPhantomFont(string uniqueIdentifier, int gridWidth, int charHeight, int charsPerLine, float textureWidth, float textureHeight) {
            return new PhantomFont(GetTexture2D(uniqueIdentifier), gridWidth, charHeight, charsPerLine, textureWidth, textureHeight);
        } // END CreatePhanomFont

        /// <summary>
        /// Builds the font from the bundle's TexturePacker JSON model named uniqueIdentifier,
        /// passing filenamePrefix and the view size on to the font.
        /// </summary>
        public PhantomFont GetPhantomFont(string uniqueIdentifier, string filenamePrefix, int viewWidth, int viewHeight) {
            TexturePackerJSONModel texturePackerJSON = bundle.GetTexturePackerJsonModel(uniqueIdentifier);
            return new PhantomFont(texturePackerJSON, filenamePrefix, viewWidth, viewHeight);
        } // END CreatePhantomFont

        public PhantomFont GetPhantomFont(string uniqueIdentifier, string filenamePrefix) {
            return GetPhantomFont(uniqueIdentifier, filenamePrefix, viewWidth, viewHeight);
        } // END CreatePhanomFont

        //Create Particle System
        public PhantomParticleSystem CreateParticleSystem(string filename) {
            // Builds a fresh system on each call and does not store it in particlesCreated, so no
            // other caller shares it.
            PhantomParticleSystemDef def = bundle.GetParticleSystemDef(filename);
            PhantomParticleSystem system = new PhantomParticleSystem(def);

            return system;
        } // END CreateParticleSystem

        /// <summary>
        /// Cached by file name: the first call builds the system, and later calls, including those
        /// from FindIAsset, return that same instance.
        /// </summary>
        public PhantomParticleSystem GetParticleSystem(string filename) {
            PhantomParticleSystem system;
            if (!particlesCreated.TryGetValue(filename, out system)) {

                PhantomParticleSystemDef def = bundle.GetParticleSystemDef(filename);
                system = new PhantomParticleSystem(def);

                particlesCreated.Add(filename, system);
            }

            return system;
        } // END CreateParticleSystem

        //Create AE Composition
        public AnimatingAEComposition GetAeComposition(string uniqueIdentifier) {
            // On the first request the composition is built from the bundle definition and the
            // JSON frame model at the current view size; later requests for the same identifier
            // reuse it.
            AnimatingAEComposition animatingAEComposition;
            if (!aeCompsCreated.TryGetValue(uniqueIdentifier, out animatingAEComposition)) {
                AnimatingAECompositionDef def = bundle.GetAnimatingAeCompositionDef(uniqueIdentifier);
                animatingAEComposition = new AnimatingAEComposition(def, bundle.GetJsonData(), viewWidth, viewHeight);
                aeCompsCreated.Add(uniqueIdentifier, animatingAEComposition);
            }

            return animatingAEComposition;
        } // END GetAEComp

        //Wrapper For Asset Pool Creation
        public IAsset GetIAsset(string uniqueIdentifier) {
            return FindIAsset(uniqueIdentifier);
        }

        /// <summary>
        /// Looks up baseIdentifier followed by each integer from startVal to endValInclusive, with
        /// no zero padding. For example ("Coin", 1, 3) asks for Coin1, Coin2 and Coin3. The list
        /// comes back empty when startVal exceeds endValInclusive, and an unknown name throws.
        /// </summary>
        public List<IAsset> GetIAssetCollection(string baseIdentifier, int startVal, int endValInclusive) {
            List<IAsset> outList = new List<IAsset>();
            for (int i = startVal; i <= endValInclusive; ++i) {
                outList.Add(FindIAsset(baseIdentifier + i));
            }

            return outList;
        }

        public AnimatingTileMap GetSymbolAnimTileMapFromString(string uniqueIdentifier) {
            return GetAnimatingTileMapForSymbol(new string[] { uniqueIdentifier });
        }

        public AnimatingTileMap GetSymbolAnimTileMapFromStringArray(string[] frames) {
            return GetAnimatingTileMapForSymbol(frames);
        }

        /// <summary>
        /// Makes symbolCount maps from framesPerSymbol[i], so framesPerSymbol needs at least
        /// symbolCount entries.
        /// </summary>
        public AnimatingTileMap[] GetSymbolAnimatingTileMaps(string[][] framesPerSymbol, int symbolCount) {
            AnimatingTileMap[] retMaps = new AnimatingTileMap[symbolCount];

            for (int i = 0; i < retMaps.Length; ++i) {
                retMaps[i] = GetAnimatingTileMapForSymbol(framesPerSymbol[i]);
            }

            return retMaps;
        }

        public AssetPool GetAssetPoolForAsset(string assetName) {
            // A repeat request for a name returns whichever pool is stored here, whether
            // GetAssetPoolForAsset or an earlier FindIAsset call put it there.
            if (assetPoolDictionary.ContainsKey(assetName)) {
                return assetPoolDictionary[assetName];
            }

            // We need to create a new asset pool.
            AssetPool retPool = new AssetPool(FindIAsset(assetName), 1);

            // Store it in the poolDictionary, replacing any pool FindIAsset built under this name.
            assetPoolDictionary[assetName] = retPool;

            return retPool;
        } // END GetAssetPool

        //Get Animating Tile Map (used with PhantomTextureSet)
        private AnimatingTileMap GetAnimatingTileMapForSymbol(string[] frames) {
            // Frames come from the atlas JSON at the view size; every other constructor argument
            // is the same for every symbol.
            return new AnimatingTileMap(GetPhantomTileMap(frames), null, 0, 0, 0, 16.0f);
        } // END GetAnimatingTileMapForSymbol

        /// <summary>
        /// Builds text from a font whose atlas is textureName and whose prefix is uniqueIdentifier.
        /// Only an empty textureName is rejected; a null one is passed on.
        /// </summary>
        public IAsset GetHydraText(string textureName, string uniqueIdentifier, float fDrawWithinWidth = 1.0f) {
            IAsset retAsset = null;

            if (textureName == String.Empty) {
                throw new Exception("Please supply a texture for which to grab the font.");
            }

            retAsset = new HydraText(GetPhantomFont(textureName, uniqueIdentifier), fDrawWithinWidth);

            return retAsset;
        }

        /// <summary>
        /// Tries, in order: atlas frames, a particle system under the full name and then the
        /// stripped name, an AE composition under the full name and then the stripped name, and
        /// finally an audio clip under the full name; anything else throws. For "Spark12", with no
        /// particle "Spark12" but a particle "Spark", the cached "Spark" system is returned and
        /// shared with every name that strips to "Spark".
        /// </summary>
        private IAsset FindIAsset(string uniqueIdentifier, string textureName = "") {
            IAsset retAsset = null;

            string myName = uniqueIdentifier;
            string myNameNonNumeric = GetNonNumericName(myName); // Numeric removed name, for using unified assets for similar objects with different dlc

            JsonObjectFrameModel jsonData = bundle.GetJsonData();

            // Frames are matched under the stripped name, while the texture is requested with the
            // full name.
            if (jsonData.ContainsFramesNamed(GetNonNumericName(uniqueIdentifier))) {
                retAsset = GetPhantomTextureFromJSON(uniqueIdentifier, viewWidth, viewHeight);
            } else if (bundle.HasPhantomParticleSystemDef(myName)) {
                PhantomParticleSystem particle = GetParticleSystem(myName);
                // Both activations run on every lookup, and they act on the shared cached
                // instance.
                particle.ActivateFullOffset(true);
                particle.ActivateNewStyleClipping();
                retAsset = particle;
            } else if (bundle.HasPhantomParticleSystemDef(myNameNonNumeric)) {
                PhantomParticleSystem particle = GetParticleSystem(myNameNonNumeric);
                particle.ActivateFullOffset(true);
                particle.ActivateNewStyleClipping();
                retAsset = particle;
            } else if (bundle.HasAnimatingAeCompositionDef(myName)) {
                AnimatingAEComposition aeComp = null;
                // Check to see if adding to an existing pool or needs to create it
                if (!assetPoolDictionary.ContainsKey(uniqueIdentifier)) {
                    // The first request takes the cached composition and puts it in a new pool of
                    // three, keyed by the full name.
                    aeComp = GetAeComposition(uniqueIdentifier);
                    assetPoolDictionary.Add(uniqueIdentifier, new AssetPool(aeComp, 3));

                    // Let's take care of our special instructions (if this is the first instance!)
                    string sSpecialInstructions = string.Empty;
                    if (aeCompSpecialInstructions.ContainsKey(uniqueIdentifier)) {
                        sSpecialInstructions = aeCompSpecialInstructions[uniqueIdentifier];
                        AnimatingAECompositionInstructionDef instructionDef = bundle.GetAnimatingAeCompositionInstructionDef(sSpecialInstructions);
                        // Each layer index gets its own one-slot pool around an asset resolved
                        // recursively through GetIAsset, so layer names follow the same lookup
                        // order and throw if unknown.
                        foreach (KeyValuePair<int, string> layers in instructionDef.Layers) {
                            AssetPool layerPool = new AssetPool(GetIAsset(layers.Value), 1);
                            aeComp.SetReplacementPool(layers.Key, layerPool);
                        }
                    }
                } else {
                    // Later requests take whatever the pool has available instead of building a
                    // new composition.
                    aeComp = assetPoolDictionary[uniqueIdentifier].GetAvailableAsset() as AnimatingAEComposition;
                }
                // Runs on every request, whether the composition is newly pooled or taken from the
                // pool.
                aeComp.InitReplacements();
                retAsset = aeComp;
            } else if (bundle.HasAnimatingAeCompositionDef(myNameNonNumeric)) {
                AnimatingAEComposition aeComp = null;
                // Check to see if adding to an existing pool or needs to create it
                if (!assetPoolDictionary.ContainsKey(uniqueIdentifier)) {
                    // The stripped-name composition is cloned, so each numbered name gets its own
                    // copy and its own pool, keyed by the full name, instead of sharing the cached
                    // base instance.
                    aeComp = GetAeComposition(myNameNonNumeric).Clone() as AnimatingAEComposition;
                    assetPoolDictionary.Add(uniqueIdentifier, new AssetPool(aeComp, 3));

                    // Let's take care of our special instructions (if this is the first instance!)
                    string sSpecialInstructions = string.Empty;
                    // Instructions are looked up by the full name, not the stripped one.
                    if (aeCompSpecialInstructions.ContainsKey(uniqueIdentifier)) {
                        sSpecialInstructions = aeCompSpecialInstructions[uniqueIdentifier];
                        AnimatingAECompositionInstructionDef instructionDef = bundle.GetAnimatingAeCompositionInstructionDef(sSpecialInstructions);
                        foreach (KeyValuePair<int, string> layers in instructionDef.Layers) {
                            AssetPool layerPool = new AssetPool(GetIAsset(layers.Value), 1);
                            aeComp.SetReplacementPool(layers.Key, layerPool);
                        }
                    }
                } else {
                    aeComp = assetPoolDictionary[uniqueIdentifier].GetAvailableAsset() as AnimatingAEComposition;
                }
                aeComp.InitReplacements();
                retAsset = aeComp;
            } else if (bundle.HasAudioClip(myName)) {
                // Audio matches only the full name, and each lookup yields a new, recorded sample.
                retAsset = GetPhantomSample(myName);
            } else {
                // We didn't find the asset at all!
                throw new Exception("Asset named: " + myName + " does not exist in asset map.");
            }

            return retAsset;
        }

        /// <summary>
        /// Strips trailing ASCII digits only: "Reel10" becomes "Reel" and "A1B2" becomes "A1B". A
        /// name without trailing digits comes back whole, and an all-digit name strips to nothing.
        /// </summary>
        private string GetNonNumericName(string sFullName) {
            string sReturn;
            // Walks back from the last character while it is a digit, stopping on the last
            // non-digit, or at -1.
            int iRunner = sFullName.Length - 1;
            for (; iRunner >= 0 && (sFullName[iRunner] == '0' || sFullName[iRunner] == '1' || sFullName[iRunner] == '2' ||
                sFullName[iRunner] == '3' || sFullName[iRunner] == '4' || sFullName[iRunner] == '5' || sFullName[iRunner] == '6' ||
                sFullName[iRunner] == '7' || sFullName[iRunner] == '8' || sFullName[iRunner] == '9'); --iRunner) {
                ;
            }
            // iRunner + 1 is the number of characters to keep.
            sReturn = sFullName.Substring(0, iRunner + 1);
            return sReturn;
        }

        /// <summary>
        /// This and the two methods below copy the bundle's names into a new list, so edits to the
        /// list do not reach the bundle.
        /// </summary>
        public List<string> GetAllAECompNames() {
            return new List<string>(bundle.GetAnimatingAeCompositionDefNames());
        }

        public List<string> GetAllSoundNames() {
            return new List<string>(bundle.GetAudioClipNames());
        }

        public List<string> GetAllParticleNames() {
            return new List<string>(bundle.GetPhantomParticleSystemDefNames());
        }

        /// <summary>
        /// Serves ITimeAccessor from the shared HydraTime clock, not from any per-map time.
        /// </summary>
        public float GetTime() {
            return HydraTime.Time;
        }

        /// <summary>
        /// An unknown name logs a warning and returns a new NullModule, so callers never receive
        /// null.
        /// </summary>
        public IModule GetModule(string sModuleName) {
            if (modules_InAssetMap.ContainsKey(sModuleName)) {
                return modules_InAssetMap[sModuleName];
            }

            PhantomLog.Warning("Module: " + sModuleName + " does not exist in asset map.");
            return new NullModule(false);
        }

        /// <summary>
        /// Same fallback as GetModule, returning a new NullSequence.
        /// </summary>
        public IPlayableSequence GetPlayableSequence(string sSequenceName) {
            if (playableSequences_InAssetMap.ContainsKey(sSequenceName)) {
                return playableSequences_InAssetMap[sSequenceName];
            }

            PhantomLog.Warning("Playable Sequence: " + sSequenceName + " does not exist in asset map.");
            return new NullSequence();
        }
    };
} // END RENNOTIA.Foundation
