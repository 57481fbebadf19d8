using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
  /// <summary>
  /// Service that provides information about slots.
  /// </summary>
  public class SlotGameInfoService
  {
    #region -------------------------------------------------------------------------------------- XML

    public const string CLEAN_SLOTGAMEINFO_ASSET_NAME = "slots_clean";
    public const string CLEAN_SLOTGAMEINFO_ASSET_PATH = "Assets/Resources/" + CLEAN_SLOTGAMEINFO_ASSET_NAME + ".bytes";

    private const string SLOTS = "slots";
    private const string GAME_ID = "id";
    private const string CLASS_NAME = "className";
    private const string NAME = "name";
    private const string BRAND = "brand";
    private const string NAMESPACE = "namespace";
    private const string STAGE_DIMENSIONS = "stageDimensions";
    private const string EXTENDED_BACKGROUNDS = "extendedBackgrounds";
    private const string GAME_TYPE = "type";
    private const string PORTRAIT = "portrait";
    private const string GAME_ASSETS = "gameBundles";
    private const string BASE_ASSETS = "baseBundles";
    private const string MATH_DOCS = "mathDocuments";
    private const string MATH_DOCS_DEFAULT = "default";
    private const string MATH_DOCS_ALT = "alternatives";
    private const string PAYCHART_FOLDER_NAME = "paychartFolderName";
    private const string TEXTURE_DATA = "textureData";
    private const string ALPHA_SHEET_COUNT = "alphaSheets";
    private const string NON_ALPHA_SHEET_COUNT = "nonAlphaSheets";
    private const string FONT_SHEET_COUNT = "fontSheets";
    private const string ALPHA_SHEET_UC_COUNT = "alphaSheetsUC";
    private const string NON_ALPHA_SHEET_UC_COUNT = "nonAlphaSheetsUC";
    private const string FONT_SHEET_UC_COUNT = "fontSheetsUC";
    private const int VERSION_BINARY = 2;
    #endregion
    #region ------------------------------------------------------------------------------- Properties

    /// <summary>
    /// The dictionary of slots.
    /// </summary>
    private Dictionary<int, SlotGameInfo> _slotGameInfo_Lookup;
    #endregion
    #region --------------------------------------------------------------------------- Singleton Setup

    /// <summary>
    /// Hide constructor
    /// </summary>
    private SlotGameInfoService()
    {
    }

    private static volatile SlotGameInfoService _instance;
    private static object _padLock = new object();

    /// <summary>
    /// Gets the singleton instance of the SlotService.
    /// </summary>
    public static SlotGameInfoService Instance
    {
      get
      {
        // Double-checked lock. The volatile field keeps other threads from seeing a half-built
        // instance through the outer check.
        if (_instance == null)
        {
          lock (_padLock)
          {
            if (_instance == null)
            {
              // The instance is initialized before it is published to the field, so another thread
              // passing the unlocked outer check never sees a null lookup, and if Initialize
              // throws, nothing is cached.
              SlotGameInfoService instance = new SlotGameInfoService();
              instance.Initialize();
              _instance = instance;
            }
          }
        }

        return _instance;
      }
    }
    #endregion
    #region ---------------------------------------------------------------------------- Initialization

    private void Initialize()
    {
      // This is a port of existing SlotGameInfoPlugin xml data.
      // As a part of the initialization process we will read this raw data instead of an xml.
      TextAsset textAsset_SlotGameStash = Resources.Load<TextAsset>(CLEAN_SLOTGAMEINFO_ASSET_NAME);

      if (textAsset_SlotGameStash != null)
      {
        LoadBinary(textAsset_SlotGameStash.bytes);
      }
      else
      {
        throw new Exception(string.Format("{0} is missing", CLEAN_SLOTGAMEINFO_ASSET_NAME));
      }
    }

    private void LoadBinary(byte[] binaryData)
    {
      using (MemoryStream memoryStream_BinaryData = new MemoryStream(binaryData))
      {
        using (BinaryReader bufferedReader = new BinaryReader(memoryStream_BinaryData))
        {
          int version = bufferedReader.ReadInt32();

          // Versions 1 through VERSION_BINARY are accepted, but every record is parsed with the
          // same layout whatever the version.
          if (version < 1 || version > VERSION_BINARY)
          {
            string errorDetails = string.Format("Unhandled version {0}", version);
            throw new Exception(errorDetails);
          }

          // This count sizes the dictionary and drives the loop. A truncated stream throws
          // EndOfStreamException partway through, and a negative count throws when the dictionary
          // is created.
          int numberOfSlots = bufferedReader.ReadInt32();

          _slotGameInfo_Lookup = new Dictionary<int, SlotGameInfo>(numberOfSlots);

          for (int index = 0; index < numberOfSlots; index++)
          {
            SlotGameInfo slotInfo = new SlotGameInfo();
            slotInfo.Deserialize(bufferedReader);
            // Dictionary.Add throws on a duplicate ID, so two games sharing an ID abort
            // initialization. Because the failure happens inside Initialize, the exception reaches
            // the first caller of Instance.
            _slotGameInfo_Lookup.Add(slotInfo.ID, slotInfo);
          }
        }
      }
    }
    #endregion
    #region ------------------------------------------------------------------------------ Core Methods

    /// <summary>
    /// Returns the name of the given slot.
    /// </summary>
    /// <param name="iSlotId">The slot to get the name for.</param>
    /// <returns>The slot name or null.</returns>
    public string GetSlotName(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        return slotData.Name;
      }
      return null;
    }

    /// <summary>
    /// Returns the brand of the given slot
    /// </summary>
    /// <param name="iSlotId">The slot to get the brand for.</param>
    /// <returns>The slot brand or null.</returns>
    public string GetSlotBrand(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        return slotData.Brand;
      }
      return null;
    }

    /// <summary>
    /// Returns the slot game type of the given slot.
    /// </summary>
    /// <param name="iSlotId">The slot to get the slot game type for.</param>
    /// <returns>The slot game type or null.</returns>
    public Type GetSlotGame(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        // Unlike the null returned for an unknown ID, a known ID whose class cannot be resolved
        // throws from the SlotGameInfo getter. The same applies to the controller getters below.
        return slotData.SlotGame;
      }
      return null;
    }

    /// <summary>
    /// Returns which orientation a given slot game uses.
    /// </summary>
    /// <param name="iSlotId">The slot to get the orientation for.</param>
    /// <returns>Whether or not the game is Portrait or Landscape.</returns>
    public bool GetIsPortraitGame(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        return slotData.UsePortraitOrientation;
      }
      // An unknown ID reads as landscape, so a caller cannot tell "not found" from "landscape".
      return false;
    }

    /// <summary>
    /// Returns the SlotGameController of the given slot.
    /// </summary>
    public Type GetGameController(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        return slotData.GameController;
      }
      return null;
    }

    public Type GetSimulationController(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        return slotData.SimulationController;
      }
      return null;
    }

    public Type GetInterpreterSimulationController(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        return slotData.InterpreterSimulationController;
      }
      return null;
    }

    /// <summary>
    /// Returns the game type of the given slot.
    /// </summary>
    /// <param name="iSlotId">The slot to get the game type for.</param>
    /// <returns>The game type or null.</returns>
    public string GetSlotGameType(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        return slotData.GameType;
      }
      return null;
    }

    public List<string> GetRequiredAssetBundles(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        // We don't currently have a system in place to override the manifest complete, DO NOT REMOVE THIS CHECK!
        if (PhantomAssetBundle.HasAssetBundleNamed == null)
        {
          throw new Exception("Register a callback to PhantomAssetBundle.HasAssetBundleNamed which checks the manifest for a bundle with the supplied name.");
        }
        // We have to check for certain slot assets! AngryApe will generate 2 bundles if certains shaders are found within the game.
        List<string> list_gameAssetNames = new List<string>();
        foreach (string str_GameBundlePath in slotData.AssetBundleNames)
        {
          list_gameAssetNames.Add(str_GameBundlePath);
          // For each ".unity3d" bundle, a sibling with "_bin" before the extension is added right
          // after it, but only if the callback reports it exists. For example, "x.unity3d" can add
          // "x_bin.unity3d". Replace changes every occurrence in the path, not just the extension.
          if (str_GameBundlePath.Contains(".unity3d"))
          {
            string string_GameBundlePathBin = str_GameBundlePath.Replace(".unity3d", "_bin.unity3d");
            if (PhantomAssetBundle.HasAssetBundleNamed(string_GameBundlePathBin))
            {
              list_gameAssetNames.Add(string_GameBundlePathBin);
            }
          }
        }
        return list_gameAssetNames;
      }
      return null;
    }

    public SlotGameInfo GetSlotData(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        return slotData;
      }
      return null;
    }

    public List<SlotGameInfo> GetSlots()
    {
      // These return snapshot copies in the dictionary's enumeration order, which is not sorted.
      // SlotGameInfo.CompareTo can be used to order games by name.
      return _slotGameInfo_Lookup.Values.ToList<SlotGameInfo>();
    }

    public List<int> GetSlotIDs()
    {
      return _slotGameInfo_Lookup.Keys.ToList<int>();
    }

    public bool HasMultipleMathModelSupport(int iSlotId)
    {
      SlotGameInfo slotData;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotData))
      {
        return slotData.HasMultipleMathDocumentSupport;
      }
      return false;
    }

    public List<string> GetAvailableMathDocuments(int iSlotId)
    {
      SlotGameInfo slotInfo;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotInfo))
      {
        if (slotInfo.HasMultipleMathDocumentSupport)
        {
          // This returns the stored list itself, not a copy, so changes made by the caller alter
          // the cached game data.
          return slotInfo.MathDocuments;
        }
      }
      return null;
    }

    public string GetDefaultMathDocument(int iSlotId)
    {
      SlotGameInfo slotInfo;
      if (_slotGameInfo_Lookup.TryGetValue(iSlotId, out slotInfo))
      {
        // The default document is returned only when alternatives exist. A game that has only a
        // default document yields null.
        if (slotInfo.HasMultipleMathDocumentSupport)
        {
          return slotInfo.MathDocumentDefault;
        }
      }
      return null;
    }
    #endregion
  }
}
