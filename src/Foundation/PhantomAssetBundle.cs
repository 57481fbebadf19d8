/*
 * Wraps a Unity asset bundle, plus an optional companion "_bin" bundle of data files, and turns
 * its contents into typed assets looked up by case-insensitive name. The constructor resolves
 * paths and sizes through the static Func hooks. Load then opens both bundles and indexes asset
 * paths by extension. It pulls out Unity TextAssets, Texture2Ds and AudioClips, and parses each
 * binary TextAsset into a definition chosen by its header. Particle gradients, sprite sheets and
 * compositions are then linked to the textures and frames they reference. The Get methods read
 * from these dictionaries: most throw on a missing name, while textures and audio clips fall back
 * to shared static defaults, and Unload must run before collection because the finalizer throws
 * while either bundle is still held.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Foundation {
    /// <summary>
    /// Instances hold per-bundle state; the Func hooks, events and fallback assets are static and
    /// shared by every instance.
    /// </summary>
    public class PhantomAssetBundle {
#region Delegates
        /// <summary>
        /// Signature for OnAssetBundleLoaded and OnAssetBundleUnloaded, receiving the bundle
        /// concerned.
        /// </summary>
        public delegate void AssetBundleEventCallback(PhantomAssetBundle bundle);
        /// <summary>
        /// Signature for OnAssetLoaded: the asset name, the requested Type and the owning bundle.
        /// </summary>
        public delegate void AssetEventCallback(string assetName, Type type, PhantomAssetBundle bundle);
#endregion

#region Asset Loading Functions
        /// <summary>
        /// Must be assigned before any constructor runs: the constructor calls it to require the
        /// main bundle, throwing if it returns false, and calls it again to detect the optional
        /// "_bin" companion.
        /// </summary>
        public static Func<string, bool> HasAssetBundleNamed;
        /// <summary>
        /// Maps a bundle file name to the full path that Load later opens; it must be set before
        /// construction, as the constructor calls it unconditionally.
        /// </summary>
        public static Func<string, string> GetAssetBundlePath;
        /// <summary>
        /// Optional. When set, Load asks it whether each bundle file is available; when null, Load
        /// falls back to File.Exists on the resolved paths.
        /// </summary>
        public static Func<string, bool> IsAssetBundleCachedFunc;
        /// <summary>
        /// Required by the constructor for BundleSize and, when a companion exists, for
        /// BinBundleSize.
        /// </summary>
        public static Func<string, long> GetAssetBundleSizeFunc;
#endregion

#region Private Members
        /// <summary>
        /// The main Unity bundle; it is non-null from a successful open in Load until Unload, and
        /// it alone drives IsLoaded.
        /// </summary>
        AssetBundle assetBundle;

        /// <summary>
        /// Describes one asset path: the path itself, the bare file name used as dictionary key,
        /// the extension, and the DataEncoding chosen from that extension.
        /// </summary>
        private struct DataFileInfo {
            public string filepath;
            public string name;
            public string ext;
            public DataEncoding encoding;

            public DataFileInfo(string path) {
                filepath = path;
                // Everything after the last '/' is kept; with no '/', LastIndexOf gives -1 and the
                // whole path is used. For "assets/ui/reels.bytes" this gives "reels.bytes", then
                // name "reels" and ext "bytes".
                string fileAndExt = path.Substring(path.LastIndexOf('/')+1);
                // The last dot splits name from extension, so "a.b.json" yields name "a.b" and ext
                // "json". The final path segment must contain a dot, since an index of -1 makes
                // Substring throw.
                int dotIndex = fileAndExt.LastIndexOf('.');
                name = fileAndExt.Substring(0, dotIndex);
                ext = fileAndExt.Substring(dotIndex+1);
                // The match is case-sensitive, so "PNG" or "Bytes" falls through to Unsupported,
                // as does any extension not listed.
                switch(ext) {
                    case "bytes":
                        encoding = DataEncoding.Binary;
                        break;
                    case "txt":
                    case "xml":
                    case "json":
                        encoding = DataEncoding.Text;
                        break;
                    case "png":
                    case "tga":
                    case "psd":
                    case "jpg":
                    case "jpeg":
                        encoding = DataEncoding.Texture;
                        break;
                    case "wav":
                    case "ogg":
                        encoding = DataEncoding.AudioClip;
                        break;
                    default:
                        encoding = DataEncoding.Unsupported;
                        break;
                }
            }
        };

        /// <summary>
        /// Unsupported is -1, so the remaining members take 0 to 3 in order: Texture 0, AudioClip
        /// 1, Text 2, Binary 3.
        /// </summary>
        private enum DataEncoding {
            Unsupported = -1,
            Texture,
            AudioClip,
            Text,
            Binary,
        };

        /// <summary>
        /// Binary and Text file infos keyed by bare name, case-insensitively.
        /// LoadPhantomAssetsFromDataFiles and GetPaylineConfigDataDef look each TextAsset up here
        /// to learn its path and encoding.
        /// </summary>
        private Dictionary<string, DataFileInfo> dataFileInfos;
        /// <summary>
        /// Texture and audio infos are filled by CollectDataFileInfo alongside the data infos, from
        /// both bundles.
        /// </summary>
        private Dictionary<string, DataFileInfo> textureFileInfos;
        private Dictionary<string, DataFileInfo> audioClipFileInfos;

        /// <summary>
        /// Optional companion bundle named "&lt;name&gt;_bin.unity3d"; only TextAssets are taken
        /// from it.
        /// </summary>
        AssetBundle binAssetBundle;
#endregion

#region Protected Members

        /// <summary>
        /// All these caches compare keys with OrdinalIgnoreCase, so "Reels" and "reels" are the
        /// same entry and the case of a caller's name never matters.
        /// </summary>
        protected readonly Dictionary<string, TextAsset> dataFiles = new Dictionary<string, TextAsset>(StringComparer.OrdinalIgnoreCase);
        protected readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>(StringComparer.OrdinalIgnoreCase);
        protected readonly Dictionary<string, AudioClip> audioClips = new Dictionary<string, AudioClip>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Filled in LoadPhantomAssetFromBinaryDataFile only after the model has been linked to its
        /// texture, so a model that cannot be linked never appears here.
        /// </summary>
        protected readonly Dictionary<string, TexturePackerJSONModel> packedTextures = new Dictionary<string, TexturePackerJSONModel>(StringComparer.OrdinalIgnoreCase);
        protected readonly Dictionary<string, PhantomParticleSystemDef> particleSystems = new Dictionary<string, PhantomParticleSystemDef>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Filled by Link(PhantomParticleSystemDef); keys are a gradient file name with a
        /// "_1Channel" or "_3Channel" suffix.
        /// </summary>
        protected readonly Dictionary<string, IPhantomGradient> gradients = new Dictionary<string, IPhantomGradient>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Filled lazily by GetPaylineConfigDataDef rather than during Load.
        /// </summary>
        protected readonly Dictionary<string, PaylineConfigDataDef> paylines = new Dictionary<string, PaylineConfigDataDef>(StringComparer.OrdinalIgnoreCase);
        protected readonly Dictionary<string, AnimatingAECompositionDef> animatingAECompDefs = new Dictionary<string, AnimatingAECompositionDef>(StringComparer.OrdinalIgnoreCase);
        protected readonly Dictionary<string, AnimatingAECompositionInstructionDef> animatingAECompInstructionDefs = new Dictionary<string, AnimatingAECompositionInstructionDef>(StringComparer.OrdinalIgnoreCase);
        protected readonly Dictionary<string, CoordLoader> coordLoaders = new Dictionary<string, CoordLoader>(StringComparer.OrdinalIgnoreCase);
        protected readonly Dictionary<string, RENNOTIA.Foundation.Slot.Modules.AnimationSequenceInterpreterDef> animationSequenceInterpreters = new Dictionary<string, RENNOTIA.Foundation.Slot.Modules.AnimationSequenceInterpreterDef>(StringComparer.OrdinalIgnoreCase);
        protected readonly Dictionary<string, SymbolLoader> symbolLoaders = new Dictionary<string, SymbolLoader>(StringComparer.OrdinalIgnoreCase);
        protected readonly Dictionary<string, RENNOTIA.Foundation.Slot.ReelSetBuilderDef> reelSetBuilders = new Dictionary<string, RENNOTIA.Foundation.Slot.ReelSetBuilderDef>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Created in the constructor and fed sprite-sheet models and textures in
        /// CreatePhantomJsonData. Unload replaces it with an instance built from null.
        /// </summary>
        protected PhantomJSONData jsonData;
        /// <summary>
        /// At most one math loader is kept; LoadPhantomAssetFromBinaryDataFile replaces it, logging
        /// an error, if a second matching document appears.
        /// </summary>
        protected MathLoader math;
        /// <summary>
        /// When null or empty, any math document in the bundle is accepted; otherwise only one
        /// whose lowercased name equals this lowercased value is accepted.
        /// </summary>
        protected string mathDocumentName;

#endregion
#region Predefined asset data
        /// <summary>
        /// 2 * 44100 = 88200 samples in one channel at 44100 Hz, i.e. two seconds; GetAudioClip
        /// returns it for unknown names.
        /// </summary>
        private static AudioClip STANDIN_AUDIO_CLIP = AudioClip.Create("StandInAudioClip", 44100 * 2, 1, 44100, false);
        private static Texture2D STANDIN_TEXTURE2D = CreateStandInTexture();
        private static IPhantomGradient STANDIN_GRADIENT_1CHANNEL = CreateStandIn1Gradient();
        private static IPhantomGradient STANDIN_GRADIENT_3CHANNEL = CreateStandIn3Gradient();

        /// <summary>
        /// A single magenta pixel, returned by GetTexture and assigned to particle emitters when a
        /// named texture is missing.
        /// </summary>
        private static Texture2D CreateStandInTexture() {
            Texture2D tex = new Texture2D(1,1);
            tex.SetPixel(0,0, Color.magenta);
            return tex;
        }

        /// <summary>
        /// Width 1, height 1, one byte; Link uses it for opacity, scale and position gradients that
        /// cannot be resolved.
        /// </summary>
        private static IPhantomGradient CreateStandIn1Gradient() { return new Phantom1ChannelGradient(1,1,new byte[]{0}); }
        /// <summary>
        /// Used by Link for unresolved color gradients; built as a 1 by 1 gradient from four bytes.
        /// </summary>
        private static IPhantomGradient CreateStandIn3Gradient() { return new Phantom1ChannelGradient(1,1,new byte[]{0,0,0,1}); }
#endregion
#region Event Listeners
        /// <summary>
        /// These are static, so a subscriber hears about every bundle; they are raised only through
        /// the Trigger methods at the end of the class.
        /// </summary>
        public static PhantomAssetBundle.AssetBundleEventCallback OnAssetBundleLoaded;
        public static PhantomAssetBundle.AssetBundleEventCallback OnAssetBundleUnloaded;
        public static PhantomAssetBundle.AssetEventCallback OnAssetLoaded;
#endregion

#region Constructor/Destructor
        /// <summary>
        /// Only locates files; nothing is opened until Load. Throws if HasAssetBundleNamed rejects
        /// the name, and the static Func hooks must already be assigned.
        /// </summary>
        public PhantomAssetBundle(string filename, string mathDocName) {
            mathDocumentName = mathDocName;
            assetBundle = null;
            jsonData = new PhantomJSONData(this);
            Filename = filename;
            // Replace removes every occurrence, e.g. "slots.unity3d" becomes "slots".
            FilenameNoExt = filename.Replace(".unity3d", string.Empty);

            // Check if the given file is pathed to an existing asset bundle
            if(!HasAssetBundleNamed(Filename))
                throw new Exception(string.Format("Asset bundle named {0} does not exist.",filename));

            // Pull in information about the pure bundle
            Path = GetAssetBundlePath(Filename);
            // The size hook is asked only after the existence check has passed.
            BundleSize = GetAssetBundleSizeFunc(Filename);

            // Let's see if there is an asset bundle that stores data files for us.
            binAssetBundle = null;
            // For example, "slots.unity3d" maps to "slots_bin.unity3d"; the companion is optional.
            BinFilename = filename.Replace(".unity3d","_bin.unity3d");
            if(HasAssetBundleNamed(BinFilename)) {
                BinPath = GetAssetBundlePath(BinFilename);
                BinBundleSize = GetAssetBundleSizeFunc(BinFilename);
            } else {
                // No bin file, set the path to null, let the loader skip them.
                BinFilename = null;
                // A null BinFilename and BinPath are what tell Load to skip the companion, through
                // its IsNullOrEmpty checks.
                BinPath = null;
                BinBundleSize = 0;
            }

            // Initialize all the dictionaries
            assetBundle = null;
            // The info dictionaries are created here and filled only by CollectDataFileInfo during
            // Load.
            dataFileInfos = new Dictionary<string, DataFileInfo>(StringComparer.OrdinalIgnoreCase);
            textureFileInfos = new Dictionary<string, DataFileInfo>(StringComparer.OrdinalIgnoreCase);
            audioClipFileInfos = new Dictionary<string, DataFileInfo>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Throwing here signals that Unload was not called: it fires whenever either Unity bundle
        /// reference is still held when the object is finalized.
        /// </summary>
        ~PhantomAssetBundle() {
            if(assetBundle != null || binAssetBundle != null) {
                throw new Exception(string.Format("PhantomAssetBundle {0} has not been unloaded properly before being garbage collected.  Ensure yout calling .Unload() on it.", Filename));
            }
        }
#endregion

#region Public Properties

        /// <summary>
        /// Value indicating whether or not this asset bundle has finished loading.
        /// </summary>
        public bool IsLoaded { get { return assetBundle != null; } }

        /// <summary>
        /// The name of the unity3d file
        /// </summary>
        public string Filename {get; private set;}

        /// <summary>
        /// Contains the filename with the .unity3d extension stripped off
        /// </summary>
        public string FilenameNoExt {get; private set;}

        /// <summary>
        /// The full path to the asset bundle
        /// </summary>
        public string Path {get; private set;}

        /// <summary>
        /// The size of the pure asset bundle (ignoring paired _bin.unity3d files).
        /// </summary>
        public Int64 BundleSize { get; private set; }

        /// <summary>
        /// The name of the bin asset bundle
        /// </summary>
        public string BinFilename { get; private set; }

        /// <summary>
        /// The full path to the bin asset bundle
        /// </summary>
        public string BinPath { get; private set; }

        /// <summary>
        /// The total size of the _bin asset bundle
        /// </summary>
        public Int64 BinBundleSize { get; private set; }

        /// <summary>
        /// A list of all assets names contained within this asset bundle.
        /// </summary>
        public List<string> AllAssetNames { get; private set; }
#endregion

#region Public Member Functions
        /// <summary>
        /// Loads the asset bundle.
        /// </summary>
        public void Load() {
            // Reject loading files that aren't unity3d files.
            int idx = Filename.LastIndexOf('.');
            // The extension test lowercases, so "X.UNITY3D" passes. A name with no dot, or with
            // another extension, returns quietly without touching either bundle.
            if(idx < 0 || (Filename.Substring(idx)).ToLower() != ".unity3d") {
                PhantomLog.Debug("Skipped loading {0} as it is not an asset bundle", Filename);
                return;
            }
            PhantomLog.Debug("Loading Asset Bundle at \""+ Path + "\".");
            bool assetBundleExists, binAssetBundleExists = false, usesBinAssetBundle = false;
            // With the cache hook set, it is asked whether both files exist. usesBinAssetBundle
            // becomes true only when the constructor recorded a companion name.
            if(IsAssetBundleCachedFunc != null){
                assetBundleExists = IsAssetBundleCachedFunc(Filename);
                if(!string.IsNullOrEmpty(BinFilename)) {
                    binAssetBundleExists = IsAssetBundleCachedFunc(BinFilename);
                    usesBinAssetBundle = true;
                }
            }else{            
                // Without the hook, the resolved paths are checked on disk.
                assetBundleExists = File.Exists(Path);
                if(!string.IsNullOrEmpty(BinPath)) {
                    binAssetBundleExists = File.Exists(BinPath);
                    usesBinAssetBundle = true;
                }
            }
            List<string> allAssetNames = new List<string>();

            // A missing main bundle always throws. If the file exists but LoadFromFile returns
            // null, it is checked again so the message can tell a vanished file from an unreadable
            // one.
            if(assetBundleExists) {
                assetBundle = AssetBundle.LoadFromFile(Path);
                if(assetBundle == null) {
                    bool exists = new System.IO.FileInfo(Path).Exists;
                    if(!exists){
                        throw new Exception("The file \""+Path+"\" can not be loaded because it doesn't exist.");
                    }else{
                        throw new Exception("The file \""+Path+"\" exists but cannot be loaded.");
                    }
                }

                allAssetNames.AddRange(assetBundle.GetAllAssetNames());
            } else {
                throw new Exception("Asset Bundle Does Not Exist: " + Path);
            }

            // A companion that was detected at construction but is now absent or unreadable also
            // throws. The main bundle is already open at that point, so IsLoaded is true and
            // Unload is still needed.
            if(usesBinAssetBundle) {
                if(binAssetBundleExists) {
                    binAssetBundle = AssetBundle.LoadFromFile(BinPath);
                    if(binAssetBundle == null) {
                        bool exists = new System.IO.FileInfo(BinPath).Exists;
                        if(!exists){
                            throw new Exception("The file \""+BinPath+"\" can not be loaded because it doesn't exist.");
                        }else{
                            throw new Exception("The file \""+BinPath+"\" exists but cannot be loaded.");
                        }
                    }

                    allAssetNames.AddRange(binAssetBundle.GetAllAssetNames());
                } else {
                    throw new Exception("Asset Bundle Does Not Exist: " + BinFilename);
                }   
            }

            // Main-bundle names come first, followed by companion names.
            AllAssetNames = allAssetNames;

            // Order matters. Data infos must exist before TextAssets are parsed, because parsing
            // looks up each asset's encoding. Textures must be cached before sprite-sheet models
            // link to them. Packed models must be parsed before CreatePhantomJsonData loads them
            // and checks compositions against their frames.
            CollectDataFileInfo();
            LoadUnityAssetsFromBundle();
            LoadPhantomAssetsFromDataFiles();
            CreatePhantomJsonData();
        }

        /// <summary>
        /// Convenience overload that passes resourcePath as empty.
        /// </summary>
        public object Load(string name, Type type) { return Load(name, type, string.Empty); }

        /// <summary>
        /// Dispatch is by exact Type equality, so a derived type such as a MathLoader subclass is
        /// not matched and falls to the final throw. Texture2D and AudioClip requests return
        /// fallback assets for unknown names; the other types throw. resourcePath plays no part in
        /// the lookup.
        /// </summary>
        public object Load(string name, Type type, string resourcePath) {
            if(type == typeof(UnityEngine.Texture2D))
                return GetTexture(name);
            if(type == typeof(UnityEngine.AudioClip))
                return GetAudioClip(name);
            if(type == typeof(TexturePackerJSONModel))
                return GetTexturePackerJsonModel(name);
            if(type == typeof(PhantomParticleSystemDef))
                return GetParticleSystemDef(name);
            if(type == typeof(IPhantomGradient))
                return GetPhantomGradient(name);
            if(type == typeof(PaylineConfigDataDef))
                return GetPaylineConfigDataDef(name);
            if(type == typeof(AnimatingAECompositionDef))
                return GetAnimatingAeCompositionDef(name);
            if(type == typeof(AnimatingAECompositionInstructionDef))
                return GetAnimatingAeCompositionInstructionDef(name);
            if(type == typeof(CoordLoader))
                return GetCoordLoader(name);
            if(type == typeof(RENNOTIA.Foundation.Slot.Modules.AnimationSequenceInterpreterDef))
                return GetAnimationSequenceInterpreter(name);
            if(type == typeof(SymbolLoader))
                return GetSymbolLoader(name);
            if(type == typeof(RENNOTIA.Foundation.Slot.ReelSetBuilderDef))
                return GetReelSetBuilder(name);
            if(type == typeof(PhantomJSONData))
                return GetJsonData();
            if(type == typeof(MathLoader))
                return GetMath();
            throw new Exception(string.Format("Unsupported asset type {0} request with asset named {1}!",type.ToString(),name));
        }

        /// <summary>
        /// Gets the PaylineConfigDataDef asset with the given name.
        /// </summary>
        /// <returns>The PaylineConfigDataDef asset.</returns>
        /// <param name="name">The name of the asset.</param>
        /// <exception cref="Exception">Thrown if a PaylineConfigDataDef asset does not exist with the given name.</exception>
        public PaylineConfigDataDef GetPaylineConfigDataDef(string name) {
            PaylineConfigDataDef def;
            // Parsed on first request and then cached, so later calls return the same object.
            if(!paylines.TryGetValue(name, out def)) {
                // The raw TextAsset must have been loaded from one of the two bundles; otherwise
                // this throws.
                if(!dataFiles.ContainsKey(name))
                    throw new Exception(string.Format("No PaylineConfigDataDef asset with name {0} found in bundle name {1}",name, Filename));

                TextAsset file = dataFiles[name];
                // Only a .bytes source is accepted; a .txt, .xml or .json file of the same name
                // throws instead.
                if(dataFileInfos[file.name.ToLower()].encoding == DataEncoding.Binary) {
                    def = new PaylineConfigDataDef(file.bytes);
                }else{
                    throw new Exception(string.Format("PhantomAssetBundle - Missing binary data - Bundle: {0}, Asset: {1}", Filename, name));
                }
                paylines.Add(name, def);
            }
            return def;
        }

        /// <summary>
        /// Checks whether or not the asset bundle contains a Texture2D with the given name.
        /// </summary>
        /// <param name="name">Name of texture</param>
        /// <returns>True if a texture is found with the given name.  False otherwise</returns>
        public bool HasTexture(string name) {
            return textures.ContainsKey(name);
        }

        /// <summary>
        /// Gets the Texture2D with all assets contained within this bundle.
        /// </summary>
        /// <param name="name">Name / id of the Texture2D Asset</param>
        /// <returns>The Texture2D requested by name</returns>
        public Texture2D GetTexture(string name) {
            // Never returns null for a missing name: it logs an error and returns the shared
            // magenta texture. Callers that need to know whether the texture exists should use
            // HasTexture.
            Texture2D tex;
            if(!textures.TryGetValue(name, out tex)) {
                Debug.LogErrorFormat("No Texture2D asset with name {0} found in bundle name {1}",name, Filename);
                tex = STANDIN_TEXTURE2D;
            }
            return tex;
        }

        /// <summary>
        /// Gets the names of all AudioClip assets in this bundle.
        /// </summary>
        /// <returns>An enumerable collection of all AudioClip asset names.</returns>
        public IEnumerable<string> GetAudioClipNames() {
            // Returns the dictionary's live key collection, which reflects later changes; for
            // example, it is empty after Unload.
            return audioClips.Keys;
        }

        /// <summary>
        /// Checks whether or not this asset bundle has an AudioClip with the given name.
        /// </summary>
        /// <param name="name">The name of the AudioClip asset.</param>
        /// <returns>True if the asset exists.  False otherwise.</returns>
        public bool HasAudioClip(string name) {
            return audioClips.ContainsKey(name);
        }

        /// <summary>
        /// Gets the AudioClip asset with the given name.
        /// </summary>
        /// <param name="name">The name of the AudioClip asset.</param>
        /// <returns>The AudioClip asset.</returns>
        public AudioClip GetAudioClip(string name) {
            AudioClip clip;
            // Like GetTexture, a missing name logs an error and returns the shared two-second clip
            // instead of throwing.
            if(!audioClips.TryGetValue(name, out clip)) {
                Debug.LogErrorFormat("No AudioClip asset with name {0} found in bundle name {1}", name, Filename);
                clip = STANDIN_AUDIO_CLIP;
            }
            return clip;
        }

        /// <summary>
        /// Creates a new PhantomSample with the given sound name.
        /// </summary>
        /// <returns>The PhantomSample.</returns>
        /// <param name="string_SoundName">The name of the sound to create.</param>
        /// <param name="sampleType">The type of sample to base the PhantomSample on.</param>
        public PhantomSample CreatePhantomSample(string string_SoundName, int sampleType = 0, bool bUseNewSoundFunctionality = true) {

            // Goes through GetAudioClip, so an unknown name still produces a sample, built on the
            // fallback clip.
            AudioClip ac = GetAudioClip(string_SoundName);

            return (new PhantomSample(ac, string_SoundName, sampleType) {
                bUseNewSoundFunctionality = bUseNewSoundFunctionality
            });
        }

        /// <summary>
        /// Checks whether or not this asset bundle contains a TexturePackerJSONModel asset with the given name.
        /// </summary>
        /// <param name="name">The name of the asset.</param>
        /// <returns>True if it exists.  False otherwise.</returns>
        public bool HasTexturePackerJsonModel(string name) {
            return packedTextures.ContainsKey(name);
        }

        /// <summary>
        /// Gets the TexturePackerJSONModel asset with the given name.
        /// </summary>
        /// <param name="name">The name of the asset.</param>
        /// <returns>The TexturePackerJSONModel asset.</returns>
        /// <exception cref="Exception">Thrown if a TexturePackerJSONModel asset does not exist with the given name.</exception>
        public TexturePackerJSONModel GetTexturePackerJsonModel(string name) {
            TexturePackerJSONModel model;
            // Unlike textures and clips, a missing model throws; HasTexturePackerJsonModel can be
            // used to check first.
            if(!packedTextures.TryGetValue(name, out model)) {
                throw new Exception(string.Format("No TexturePackerJSONModel asset with name {0} found in bundle name {1}",name, Filename));
            }
            return model;
        }

        /// <summary>
        /// Live key view of the particle definitions parsed during Load.
        /// </summary>
        public IEnumerable<string> GetPhantomParticleSystemDefNames() {
            return particleSystems.Keys;
        }

        public bool HasPhantomParticleSystemDef(string name) {
            return particleSystems.ContainsKey(name);
        }

        /// <summary>
        /// Throws for unknown names. Definitions returned here already had their gradients and
        /// particle textures resolved by Link during Load.
        /// </summary>
        public PhantomParticleSystemDef GetParticleSystemDef(string name) {
            PhantomParticleSystemDef psDef;
            if(!particleSystems.TryGetValue(name, out psDef)) {
                throw new Exception(string.Format("No PhantomParticleSystemDef asset with name {0} found in bundle name {1}",name, Filename));
            }
            return psDef;
        }

        /// <summary>
        /// Expects the suffixed key, such as "glow_1Channel", because only Link adds entries.
        /// </summary>
        public bool HasPhantomGradient(string name) {
            return gradients.ContainsKey(name);
        }

        /// <summary>
        /// Only gradients referenced by file from particle emitters are here, keyed with their
        /// channel suffix, so a plain file name without "_1Channel" or "_3Channel" throws.
        /// </summary>
        public IPhantomGradient GetPhantomGradient(string name) {
            IPhantomGradient gradient;
            if(!gradients.TryGetValue(name, out gradient)) {
                throw new Exception(string.Format("No IPhantomGradient asset with name {0} found in bundle name {1}",name, Filename));
            }
            return gradient;
        }

        /// <summary>
        /// Gets the names of all AnimatingAECompositionDef assets in this bundle.
        /// </summary>
        /// <returns>An enumerable collection of all AnimatingAECompositionDef asset names.</returns>
        public IEnumerable<string> GetAnimatingAeCompositionDefNames() {
            return animatingAECompDefs.Keys;
        }

        /// <summary>
        /// Checks whether or not this asset bundle has an AnimatingAECompositionDef with the given name.
        /// </summary>
        /// <param name="name">The name of the AnimatingAECompositionDef asset.</param>
        /// <returns>True if the asset exists.  False otherwise.</returns>
        public bool HasAnimatingAeCompositionDef(string name) {
            return animatingAECompDefs.ContainsKey(name);
        }

        /// <summary>
        /// Gets the AnimatingAECompositionDef asset with the given name.
        /// </summary>
        /// <param name="name">The name of the AnimatingAECompositionDef asset.</param>
        /// <returns>The AnimatingAECompositionDef asset.</returns>
        /// <exception cref="Exception">Thrown if a AnimatingAECompositionDef asset does not exist with the given name.</exception>
        public AnimatingAECompositionDef GetAnimatingAeCompositionDef(string name) {
            AnimatingAECompositionDef def;
            if(!animatingAECompDefs.TryGetValue(name, out def)) {
                throw new Exception(string.Format("No AnimatingAECompositionDef asset with name {0} found in bundle name {1}",name, Filename));
            }
            return def;
        }

        /// <summary>
        /// Checks whether or not this asset bundle has an AnimatingAECompositionInstructionDef with the given name.
        /// </summary>
        /// <param name="name">The name of the AnimatingAECompositionInstructionDef asset.</param>
        /// <returns>True if the asset exists.  False otherwise.</returns>
        public bool HasAnimatingAeCompositionInstructionDef(string name) {
            return animatingAECompInstructionDefs.ContainsKey(name);
        }

        /// <summary>
        /// Gets the AnimatingAECompositionInstructionDef asset with the given name.
        /// </summary>
        /// <param name="name">The name of the AnimatingAECompositionInstructionDef asset.</param>
        /// <returns>The AnimatingAECompositionInstructionDef asset.</returns>
        /// <exception cref="Exception">Thrown if a AnimatingAECompositionInstructionDef asset does not exist with the given name.</exception>
        public AnimatingAECompositionInstructionDef GetAnimatingAeCompositionInstructionDef(string name) {
            AnimatingAECompositionInstructionDef def;
            if(!animatingAECompInstructionDefs.TryGetValue(name, out def)) {
                throw new Exception(string.Format("No AnimatingAECompositionInstructionDef asset with name {0} found in bundle name {1}",name, Filename));
            }
            return def;
        }

        public bool HasCoordLoader(string name){
            return coordLoaders.ContainsKey(name);
        }
        /// <summary>
        /// Throws for unknown names; the cache is filled during Load.
        /// </summary>
        public CoordLoader GetCoordLoader(string name) {
            CoordLoader def;
            if (!coordLoaders.TryGetValue(name, out def)) {
                throw new Exception(string.Format("No CoordLoader asset with name {0} found in bundle name {1}", name, Filename));
            }
            return def;
        }

        public bool HasAnimationSequenceInterpreter(string name){
            return animationSequenceInterpreters.ContainsKey(name);
        }
        public RENNOTIA.Foundation.Slot.Modules.AnimationSequenceInterpreterDef GetAnimationSequenceInterpreter(string name) {
            RENNOTIA.Foundation.Slot.Modules.AnimationSequenceInterpreterDef def;
            if(!animationSequenceInterpreters.TryGetValue(name, out def)) {
                throw new Exception(string.Format("No AnimationSequenceInterpreter asset with name {0} found in bundle name {1}", name, Filename));
            }
            return def;
        }

        /// <summary>
        /// As with the other Has/Get pairs, Has never throws while Get throws for a name that is
        /// not cached.
        /// </summary>
        public bool HasSymbolLoader(string name) { return symbolLoaders.ContainsKey(name); }
        public SymbolLoader GetSymbolLoader(string name)
        {
			SymbolLoader def;
            if(!symbolLoaders.TryGetValue(name, out def)) {
                throw new Exception(string.Format("No SymbolLoader asset with name {0} found in bundle name {1}", name, Filename));
            }
            return def;
        }

        public bool HasReelSetBuilder(string name) { return reelSetBuilders.ContainsKey(name); }
        public RENNOTIA.Foundation.Slot.ReelSetBuilderDef GetReelSetBuilder(string name)
        {
			RENNOTIA.Foundation.Slot.ReelSetBuilderDef def;
            if(!reelSetBuilders.TryGetValue(name, out def)) {
                throw new Exception(string.Format("No ReelSetBuilder asset with name {0} found in bundle name {1}", name, Filename));
            }
            return def;
        }

        /// <summary>
        /// Returns true if this bundle has JSON data.
        /// </summary>
        public bool HasJsonData(string name) {
			// The result depends only on whether jsonData is set, not on name. It stays true after
			// Unload, because Unload installs a new instance.
			return !(jsonData == null);
		}

        /// <summary>
        /// Gets the JSON data embedded in this asset bundle.
        /// </summary>
        public PhantomJSONData GetJsonData() {
			return jsonData;
		}

        /// <summary>
        /// Checks if there is a math loader in this bundle.
        /// </summary>
        /// <returns><c>true</c> if this instance has math; otherwise, <c>false</c>.</returns>
        public bool HasMath(string name) {
			// Ignores name as well and reports whether a math document was selected during Load;
			// Unload sets it back to false.
			return !(math == null);
		}

        /// <summary>
        /// Gets the math loader in this bundle, if any.
        /// </summary>
        public MathLoader GetMath() {
			// Returns null when no data file matched mathDocumentName as a math document.
			return math;
		}

        /// <summary>
        /// Unloads all bin data that was loaded with this asset bundle.
        /// </summary>
        public void UnloadBinData() {
            // Clears every TextAsset, including those from the main bundle, since both bundles
            // share this dictionary.
            dataFiles.Clear();
            if(binAssetBundle != null) {
                // Unload(true) also destroys objects already loaded from the companion bundle.
                binAssetBundle.Unload(true);
                binAssetBundle = null;
            }
        }

        /// <summary>
        /// Unloads all asset contained within this PhantomAssetBundle instance.
        /// </summary>
        public void Unload() {
            // The companion is released first; the finalizer requires both bundle references to
            // end up null.
            UnloadBinData();            

            if(assetBundle != null) {
                assetBundle.Unload(true);
                assetBundle = null;
                dataFileInfos = null;
            }
            textures.Clear();
            audioClips.Clear();
            packedTextures.Clear();
            particleSystems.Clear();
            gradients.Clear();
            paylines.Clear();
            // Replaced with a fresh PhantomJSONData built from null rather than left null, so
            // GetJsonData keeps returning an object.
            jsonData = new PhantomJSONData(null);
            math = null;
            mathDocumentName = null;
        }

        public bool Contains(string name) {
            // Requires Load first, since the main bundle is dereferenced without a check; the
            // companion is consulted only when present.
            return assetBundle.Contains(name) || (binAssetBundle != null && binAssetBundle.Contains(name));
        }
#endregion

#region Handle Sprite Used
        /// <summary>
        /// Handles the sprite frame used.
        /// In the case where an enumerable collection of Sprite Frames is passed in, consecutive sprite frames that reference the same texture results in duplicate calls to HandleSpriteFrameUsed.
        /// </summary>
        /// <param name="frames">Frames.</param>
        [System.Diagnostics.Conditional("PHANTOM_ASSET_TRACKING")]
        public void HandleSpriteFrameUsed(IEnumerable<TexturePackerSpriteFrameJSONModel> frames){
            // Calls take effect only when PHANTOM_ASSET_TRACKING is defined. Consecutive frames
            // sharing a texture name are handled once by remembering the last name seen. The
            // lookup into dataFileInfos changes no state.
            string texName = string.Empty;
            foreach(TexturePackerSpriteFrameJSONModel frame in frames) {
                string tName = frame.texture.name;
                if(texName != tName) {
                    texName = tName;
                    DataFileInfo buf;
                    if(dataFileInfos.TryGetValue(tName, out buf)) {
                        continue;
                    }
                }
            }
        }
        /// <summary>
        /// Single-frame form, also active only with PHANTOM_ASSET_TRACKING; it looks up the frame's
        /// texture name and changes no state.
        /// </summary>
        [System.Diagnostics.Conditional("PHANTOM_ASSET_TRACKING")]
        public void HandleSpriteFrameUsed(TexturePackerSpriteFrameJSONModel frame) {
            string texName = frame.texture.name;
            DataFileInfo buf;
            if(dataFileInfos.TryGetValue(texName, out buf)){
            }
        }
#endregion

#region Loading Member Functions
        /// <summary>
        /// Sorts every path of both bundles, by bare name, into the three info dictionaries
        /// according to encoding; Unsupported paths are left out.
        /// </summary>
        private void CollectDataFileInfo(){
            // Reads the names and paths of all assets stored within this PhantomAssetBundle.
            // Organizes it, and saves a list of all his PhantomAssets in the asset bundle.
            string[] assetFilePaths = assetBundle.GetAllAssetNames();
            foreach(string filepath in assetFilePaths) {
                DataFileInfo info = new DataFileInfo(filepath);
                if(info.encoding == DataEncoding.Binary || info.encoding == DataEncoding.Text) {
                    // Add throws on a duplicate name, so two data files that differ only in
                    // extension or directory (e.g. reels.bytes and reels.json) abort Load.
                    dataFileInfos.Add(info.name, info);
                }else if(info.encoding == DataEncoding.Texture) {
                    textureFileInfos.Add(info.name, info);
                }else if(info.encoding == DataEncoding.AudioClip) {
                    audioClipFileInfos.Add(info.name, info);
                }
            }

            // The companion is scanned into the same dictionaries, so its names must not clash
            // with those of the main bundle.
            if(binAssetBundle != null) {
                assetFilePaths = binAssetBundle.GetAllAssetNames();
                foreach(string filepath in assetFilePaths) {
                    DataFileInfo info = new DataFileInfo(filepath);
                    if(info.encoding == DataEncoding.Binary || info.encoding == DataEncoding.Text) {
                        dataFileInfos.Add(info.name, info);
                    }else if(info.encoding == DataEncoding.Texture) {
                        textureFileInfos.Add(info.name, info);
                    }else if(info.encoding == DataEncoding.AudioClip) {
                        audioClipFileInfos.Add(info.name, info);
                    }
                }
            }
        }

        private void LoadUnityAssetsFromBundle() {
            Type type;
            string lower;
            // Each loaded object is sorted by its exact runtime type; anything other than
            // TextAsset, Texture2D or AudioClip is only logged.
            UnityEngine.Object[] assets = assetBundle.LoadAllAssets();
            foreach(UnityEngine.Object asset in assets) {
                type = asset.GetType();
                lower = asset.name.ToLower();
                if(type == typeof(TextAsset)) {
                    // Main-bundle TextAssets are keyed by their own name and companion ones by the
                    // lowercased name. With case-insensitive dictionaries both are found either
                    // way, but the same name in both bundles makes Add throw out of Load.
                    dataFiles.Add(asset.name, asset as TextAsset);
                }else if(type == typeof(Texture2D)) {
                    textures.Add(asset.name, asset as Texture2D);
                }else if(type == typeof(AudioClip)) {
                    audioClips.Add(asset.name, asset as AudioClip);
                }else{
                    Debug.LogError(string.Format("PhantomAssetBundle - Unrecognized Unity Asset Type - Bundle: {0}, Asset: {1}",Filename,asset.name));
                }
            }

            if(binAssetBundle != null) {
                assets = binAssetBundle.LoadAllAssets();
                foreach(UnityEngine.Object asset in assets) {
                    type = asset.GetType();
                    lower = asset.name.ToLower();
                    if(type == typeof(TextAsset)) {
                        dataFiles.Add(lower, asset as TextAsset);
                    }else{
                        Debug.LogError(string.Format("PhantomAssetBundle - Unrecognized Unity Asset Type - Bundle: {0}, Asset: {1}",Filename,asset.name));
                    }
                }
            }
        }

        /// <summary>
        /// Every TextAsset must be a .bytes file. A Text-encoded one throws out of Load, unlike
        /// parse failures, which are caught per file.
        /// </summary>
        private void LoadPhantomAssetsFromDataFiles() {
            DataFileInfo info;
            foreach(TextAsset dfile in dataFiles.Values) {
                // The indexer throws KeyNotFoundException if a TextAsset's name has no matching
                // path entry from CollectDataFileInfo.
                info = dataFileInfos[dfile.name];
                if(info.encoding == DataEncoding.Binary) {
                    LoadPhantomAssetFromBinaryDataFile(dfile, info);
                }else{
                    throw new Exception(string.Format("PhantomAssetBundle - Missing binary data - Bundle: {0}, Asset: {1}", Filename, dfile.name));
                }
            }
        }

        /// <summary>
        /// Parses one binary file into the cache chosen by the file type read from its bytes, keyed
        /// by the lowercased asset name.
        /// </summary>
        private void LoadPhantomAssetFromBinaryDataFile(TextAsset dataFile, DataFileInfo info) {
            string lowerName = dataFile.name.ToLower();
            byte[] bytes = dataFile.bytes;
            // The bytes, not the extension or name, choose the definition type.
            BinaryFileType fileType = PhantomBinaryUtil.GetBinaryFileType(bytes);
            try {
                switch(fileType) {
                    // Payline configs are not built here; GetPaylineConfigDataDef parses them from
                    // dataFiles on demand.
                    case BinaryFileType.PaylineConfigDataDef: {
                        break;
                    }
                    case BinaryFileType.TexturePackerJsonModel: {
                        TexturePackerJSONModel def = new TexturePackerJSONModel(bytes);
                        // Link runs before Add. If no Texture2D shares the file's name, Link
                        // throws, the catch below logs it, and the model never enters
                        // packedTextures.
                        Link(lowerName, def);
                        packedTextures.Add(lowerName, def);
                        break;
                    }
                    case BinaryFileType.PhantomParticleSystemDef: {
                        PhantomParticleSystemDef def = new PhantomParticleSystemDef(bytes);
                        // Gradients and particle textures are resolved now, so the definition is
                        // complete when stored.
                        Link(def, info.filepath);
                        particleSystems.Add(lowerName, def);
                        break;
                    }
                    case BinaryFileType.AnimatingAECompositionDef: {
                        // Compositions are stored unlinked here; CreatePhantomJsonData checks
                        // their layers once all sprite frames are known.
                        AnimatingAECompositionDef def = new AnimatingAECompositionDef(info.filepath, bytes);
                        animatingAECompDefs.Add(lowerName, def);
                        break;
                    }
                    case BinaryFileType.AnimatingAECompositionInstructionDef: {
                        AnimatingAECompositionInstructionDef def = new AnimatingAECompositionInstructionDef(bytes);
                        animatingAECompInstructionDefs.Add(lowerName, def);
                        break;
                    }
                    case BinaryFileType.CoordLoader: {
                        CoordLoader def = new CoordLoader(bytes);
                        // The indexer lets a later CoordLoader with the same name replace an
                        // earlier one, whereas the cases using Add throw on duplicates and the
                        // catch skips the file.
                        coordLoaders[lowerName] = def;
                        break;
                    }
                    case BinaryFileType.MathLoader:
                        // Accepted when no document name was given or the names match
                        // case-insensitively; for example, mathDocumentName "BaseGame" selects the
                        // file "basegame". A second match logs an error and the later one wins.
                        if(string.IsNullOrEmpty(mathDocumentName) || mathDocumentName.ToLower() == lowerName){
                            if(math != null)
                                Debug.LogErrorFormat("Found a second math document in bundle {0} called {1}", Filename, dataFile.name);
                            math = new CombinationMathLoader(lowerName, info.filepath, bytes);
                        }
                        break;
                    // Same selection as above, but it builds an EvaluatorMathLoader, so both kinds
                    // compete for the single math slot.
                    case BinaryFileType.PredeterminedMathLoader:
                        if(string.IsNullOrEmpty(mathDocumentName) || mathDocumentName.ToLower() == lowerName){
                            if(math != null)
                                Debug.LogErrorFormat("Found a second math document in bundle {0} called {1}", Filename, dataFile.name);
                            math = new EvaluatorMathLoader(lowerName, info.filepath, bytes);
                        }
                        break;
                    case BinaryFileType.AnimationSequenceInterpreterDef:
                        // Interpreters, symbol loaders and reel set builders use Add, so a second
                        // file with the same lowercased name throws and is skipped by the catch.
                        RENNOTIA.Foundation.Slot.Modules.AnimationSequenceInterpreterDef animSeqInterpreterDef = new RENNOTIA.Foundation.Slot.Modules.AnimationSequenceInterpreterDef(bytes);
                        animationSequenceInterpreters.Add(lowerName, animSeqInterpreterDef);
                        break;
                    case BinaryFileType.SymbolLoader:
                        SymbolLoader symLoader = new SymbolLoader(bytes);
                        symbolLoaders.Add(lowerName, symLoader);
                        break;
                    case BinaryFileType.ReelSetBuilderDef:
                        RENNOTIA.Foundation.Slot.ReelSetBuilderDef reelSetBuilderDef = new RENNOTIA.Foundation.Slot.ReelSetBuilderDef(bytes);
                        reelSetBuilders.Add(lowerName, reelSetBuilderDef);
                        break;
                    // Nothing is built from this file here; Link(PhantomParticleSystemDef) creates
                    // gradients from raw bytes as emitters reference them.
                    case BinaryFileType.Gradient: {
                        break;
                    }
                    default:
                        Debug.LogErrorFormat("Unsupported binary file type {0} in file {1} from bundle {2}", fileType, dataFile.name, Filename);
                        break;
                }
            }catch(Exception e){
                Debug.LogException(e);
                Debug.LogErrorFormat("Failed to load binary file {0} from bundle {1} with the following exception.", dataFile.name, Filename);
            }
        }

#endregion
#region Dependency Linkages

        // This function links together the particle system definition it's components, 
        // and prepares its gradients so that they will be loaded whenever the asset bundle is loaded.
        private void Link(PhantomParticleSystemDef systemDef, string filepath) {
            // Each enabled gradient of each emitter is resolved in the same order. A referenced
            // file comes first, cached by name plus channel suffix, then inline encoded data, then
            // the shared fallback with an error logged.
            for(int i = 0; i < systemDef.emitters.Length; ++ i) {
                PhantomParticleEmitterDef emDef = systemDef.emitters[i];
                IPhantomGradient gradient = null;
                string gradFilename;

                if(emDef.bUseOpacityGradient) {
                    if(!string.IsNullOrEmpty(emDef.opacityGradientFilename)) {
                        // The suffix keeps a one-channel reading of a file apart from a
                        // three-channel one, so the same bytes used for opacity and for color
                        // produce two cache entries.
                        gradFilename = emDef.opacityGradientFilename + "_1Channel";
                        if(!gradients.TryGetValue(gradFilename, out gradient)) {
                            TextAsset file;
                            // The gradient bytes come straight from the TextAsset; width and
                            // height come from the emitter definition.
                            if(dataFiles.TryGetValue(emDef.opacityGradientFilename, out file)) {
                                gradient = new Phantom1ChannelGradient(emDef.opacityGradientWidth, emDef.opacityGradientHeight, file.bytes);
                                gradients.Add(gradFilename, gradient);
                            }else{
                                // The fallback is cached under the missing name too, so only the
                                // first emitter that references it logs the error.
                                gradient = STANDIN_GRADIENT_1CHANNEL;
                                gradients.Add(gradFilename, gradient);
                                Debug.LogErrorFormat("Opacity Gradient file {0} not found for system.", emDef.opacityGradientFilename, filepath);
                            }
                        }
                    }else if(!string.IsNullOrEmpty(emDef.opacityGradientData)) {
                        // Gradients decoded from inline strings are not cached; each emitter gets
                        // its own object.
                        gradient = PhantomGradient.DecodeCurveFromString(emDef.opacityGradientData);
                    }else{
                        gradient = STANDIN_GRADIENT_1CHANNEL;
                        Debug.LogErrorFormat("Opacity Gradient file for data were found for system {0}.", filepath);
                    }
                    // Assigned even when the gradient came from the cache, so emitters that
                    // reference the same file share one gradient object.
                    emDef.opacityGradient = gradient;
                }

                if(emDef.bUseColorGradient) {
                    if(!string.IsNullOrEmpty(emDef.colorGradientFilename)) {
                        // Color gradients are read as three-channel and cached under the
                        // "_3Channel" suffix.
                        gradFilename = emDef.colorGradientFilename + "_3Channel";
                        if(!gradients.TryGetValue(gradFilename, out gradient)) {
                            TextAsset file;
                            if(dataFiles.TryGetValue(emDef.colorGradientFilename, out file)) {
                                gradient = new Phantom3ChannelGradient(emDef.colorGradientWidth, emDef.colorGradientHeight, file.bytes);
                                gradients.Add(gradFilename, gradient);
                            }else{
                                gradient = STANDIN_GRADIENT_3CHANNEL;
                                gradients.Add(gradFilename, gradient);
                                Debug.LogErrorFormat("Color Gradient file {0} not found for system.", emDef.colorGradientFilename, filepath);
                            }
                        }
                    }else if(!string.IsNullOrEmpty(emDef.colorGradientData)) {
                        gradient = PhantomGradient.DecodeGradientFromString(emDef.colorGradientData);
                    }else{
                        gradient = STANDIN_GRADIENT_3CHANNEL;
                        Debug.LogErrorFormat("Color Gradient file for data were found for system {0}.", filepath);
                    }
                    emDef.colorGradient = gradient;
                }

                if(emDef.bUseScaleGradient) {
                    if(!string.IsNullOrEmpty(emDef.scaleGradientFilename)) {
                        gradFilename = emDef.scaleGradientFilename + "_1Channel";
                        if(!gradients.TryGetValue(gradFilename, out gradient)) {
                            TextAsset file;
                            if(dataFiles.TryGetValue(emDef.scaleGradientFilename, out file)) {
                                gradient = new Phantom1ChannelGradient(emDef.scaleGradientWidth, emDef.scaleGradientHeight, file.bytes);
                                gradients.Add(gradFilename, gradient);
                            }else{
                                gradient = STANDIN_GRADIENT_1CHANNEL;
                                gradients.Add(gradFilename, gradient);
                                Debug.LogErrorFormat("Scale Gradient file {0} not found for system.", emDef.scaleGradientFilename, filepath);
                            }
                        }
                    }else if(!string.IsNullOrEmpty(emDef.scaleGradientData)) {
                        gradient = PhantomGradient.DecodeCurveFromString(emDef.scaleGradientData);
                    }else{
                        gradient = STANDIN_GRADIENT_1CHANNEL;
                        Debug.LogErrorFormat("Scale Gradient file for data were found for system {0}.", filepath);
                    }
                    emDef.scaleGradient = gradient;
                }

                if(emDef.bUsePositionGradient) {
                    if(!string.IsNullOrEmpty(emDef.positionGradientFilename)) {
                        gradFilename = emDef.positionGradientFilename + "_1Channel";
                        if(!gradients.TryGetValue(gradFilename, out gradient)) {
                            TextAsset file;
                            if(dataFiles.TryGetValue(emDef.positionGradientFilename, out file)) {
                                gradient = new Phantom1ChannelGradient(emDef.positionGradientWidth, emDef.positionGradientHeight, file.bytes);
                                gradients.Add(gradFilename, gradient);
                            }else{
                                gradient = STANDIN_GRADIENT_1CHANNEL;
                                gradients.Add(gradFilename, gradient);
                                Debug.LogErrorFormat("Position Gradient file {0} not found for system {1}", emDef.positionGradientFilename, filepath);
                            }
                        }
                    }else if(!string.IsNullOrEmpty(emDef.positionGradientData)) {
                        gradient = PhantomGradient.DecodeCurveFromString(emDef.positionGradientData);
                    }else{
                        gradient = STANDIN_GRADIENT_1CHANNEL;
                        Debug.LogErrorFormat("Position Gradient file for data were found for system {0}.", filepath);
                    }
                    emDef.positionGradient = gradient;
                }

                // Runs after both gradients are resolved and overrides the opacity result. Opacity
                // is switched on only if color is, and it takes the color gradient object.
                if(emDef.bUseAlphaFromColorGradient) {
                    emDef.bUseOpacityGradient = emDef.bUseColorGradient;
                    emDef.opacityGradient = emDef.colorGradient;
                }

                // Particle textures come from the Texture2D cache, which LoadUnityAssetsFromBundle
                // filled before any parsing; a missing one gets the magenta fallback.
                if(!string.IsNullOrEmpty(emDef.particleFilename)) {
                    Texture2D tex;
                    if(textures.TryGetValue(emDef.particleFilename, out tex)) {
                        emDef.particleTexture = tex;
                    }else{
                        emDef.particleTexture = STANDIN_TEXTURE2D;
                        Debug.LogErrorFormat("Particle Texture {0} not found for system {1}.", emDef.particleFilename, filepath);
                    }
                }
            }
        }

        // This function links together the composition and it's components, 
        // and prepares the textures so that they will load whenever the asset bundle is loaded.
        private void Link(AnimatingAECompositionDef def, string name) {
            // Only checks that each layer's image can be found in jsonData and logs an error
            // otherwise; nothing is assigned, and name is used only in the message.
            foreach(PhantomAfterEffectsLayerDef layerDef in def.GetLayers()) {
                bool isFileInData = false;
                // Tile-map layers need a frame set stored under the layer's full name.
                if(layerDef.IsUsingTileMap()) {
                    Dictionary<int, TexturePackerSpriteFrameJSONModel> frames;
                    if(jsonData.TryGetFramesNamed(layerDef.GetName(), out frames)) {
                        isFileInData = true;
                    }
                }else{
                    string sName = layerDef.GetName();
                    // Layers with no name are skipped without a check.
                    if(string.IsNullOrEmpty(sName)) { continue; }
                    string rootName;
                    int frameNumber;
                    // A name that cannot be split into a root and a frame number throws. This runs
                    // outside the per-file catch, so the exception propagates out of Load.
                    if(!TexturePackerSpriteFrameJSONModel.GetRootNameAndFrameNumber(sName, out rootName, out frameNumber))
                    {
                        throw new Exception("PhantomTexture.LoadFromJSONData - Invalid extract name \""+layerDef.GetName()+"\"");
                    }

                    // An empty root, or one starting with exactly "ATTACH_" or "Attach_", counts
                    // as found without a lookup.
                    if(string.IsNullOrEmpty(rootName) || rootName.StartsWith("ATTACH_") || rootName.StartsWith("Attach_")) {
                        isFileInData = true;
                    } else {

                        // GetFrameNamed signals absence by throwing. The root and frame number are
                        // tried first, then the full layer name with frame -1, and the layer is
                        // reported only if both throw.
                        try {
                            jsonData.GetFrameNamed(rootName, frameNumber);
                            isFileInData = true;
                        } catch(Exception) {
                            try {
                                jsonData.GetFrameNamed(layerDef.GetName(),-1);
                                isFileInData = true;
                            } catch(Exception) {}
                        }
                    }
                }

                if(!isFileInData) {
                    Debug.LogErrorFormat("AnimatingAECompositionLayer {0} not found for composition {1}.", layerDef.GetName(), name);
                }
            } 
        }

        /// <summary>
        /// Requires a Texture2D with the model's name; the indexer throws otherwise, and the
        /// caller's catch turns that into a logged error.
        /// </summary>
        private void Link(string name, TexturePackerJSONModel def) {
            Texture2D tex = textures[name];    // Grab the paired Unity Texture2D asset with the given name
            def.texture = tex;                          // Set the reference to on the JSON model
            // Each frame gets back-references to the texture and its parent model;
            // HandleSpriteFrameUsed reads the texture through frame.texture.
            foreach(var frame in def.frames) {
                frame.texture = tex;                    // Link the sprite frames with the texture
                frame.textureDef = def;                    // Link the sprite frames to the parent model
            }
        }

        /// <summary>
        /// Runs last in Load. All packed models are given to jsonData first, then every texture,
        /// and then compositions are checked against the frames those produced.
        /// </summary>
        private void CreatePhantomJsonData() {
            foreach(var kvPair in packedTextures) {
                jsonData.Load(kvPair.Value);
            }
            foreach(var kvPair in textures) {
                jsonData.Load(kvPair.Value);
            }

            foreach(var kvPair in animatingAECompDefs) {
                // The key is the lowercased data-file name, passed to Link only for its log
                // message.
                string filepath = kvPair.Key;
                AnimatingAECompositionDef def = kvPair.Value;
                Link(def, filepath);
            }
        }
#endregion

#region Notification Functions
        /// <summary>
        /// Like the other Trigger methods, calls take effect only when PHANTOM_ASSET_TRACKING is
        /// defined, and the null check makes them do nothing when there are no subscribers.
        /// </summary>
        [System.Diagnostics.Conditional("PHANTOM_ASSET_TRACKING")]
        private static void TriggerOnAssetBundleLoaded(PhantomAssetBundle bundle) {
            if(OnAssetBundleLoaded != null)
                OnAssetBundleLoaded(bundle);
        }

        [System.Diagnostics.Conditional("PHANTOM_ASSET_TRACKING")]
        private static void TriggerOnAssetBundleUnloaded(PhantomAssetBundle bundle) {
            if(OnAssetBundleUnloaded != null)
                OnAssetBundleUnloaded(bundle);
        }

        [System.Diagnostics.Conditional("PHANTOM_ASSET_TRACKING")]
        private static void TriggerOnAssetLoaded(string assetName, Type type, PhantomAssetBundle bundle) {
            if(OnAssetLoaded != null)
                OnAssetLoaded(assetName, type, bundle);
        }
#endregion
    }
}
