/*
 * Holds one slot game's descriptive record: name, ID, orientation, bundle lists, math documents,
 * stage size, type-naming parts and texture sheet counts. Deserialize fills the private fields in
 * a fixed order from a BinaryReader, so that order must match whatever wrote the data. The derived
 * members build on stored values. AssetBundleNames joins the game and base bundle lists. The Type
 * properties join Namespace, ClassName and a suffix into a type name and resolve it by reflection.
 * CompareTo orders records by Name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{ 
  #region ---------------------------------------------------------------------------------- Constructors

  public class SlotGameInfo : IComparable
  {
    #endregion
    #region ---------------------------------------------------------------------------- Slot Info Data

    private string _string_Name;
    public string Name
    {
      get { return _string_Name; }
      set { _string_Name = value; }
    }

    private int _iID;
    public int ID
    {
      get { return _iID; }
      set { _iID = value; }
    }

    #endregion
    #region ------------------------------------------------------------------------ Slot AssetBundle Data

    private bool _bUsePortraitOrientation;
    public bool UsePortraitOrientation
    {
      get { return _bUsePortraitOrientation; }
      set { _bUsePortraitOrientation = value; }
    }

    public List<string> AssetBundleNames
    {
      get
      {
        // Game bundles come first, then base bundles, in a new list on each call, so changing the
        // result leaves the stored lists untouched. Both lists must already be set, as Deserialize
        // does, because a null list makes the constructor or AddRange throw.
        List<string> list_AssetBundle_Name = new List<string>(GameSpecificBundles);
        list_AssetBundle_Name.AddRange(BaseSpecificBundles);
        return list_AssetBundle_Name;
      }
    }

    private List<string> _strings_GameBundles;
    public List<string> GameSpecificBundles
    {
      get { return _strings_GameBundles; }
      set { _strings_GameBundles = value; }
    }

    private List<string> _strings_BaseBundles;
    public List<string> BaseSpecificBundles
    {
      get { return _strings_BaseBundles; }
      set { _strings_BaseBundles = value; }
    }

    /// <summary>
    /// Starts as an empty string rather than null, so it is non-null before Deserialize runs.
    /// </summary>
    private string _string_MathDocumentDefault = string.Empty;
    public string MathDocumentDefault
    {
      get { return _string_MathDocumentDefault; }
      set { _string_MathDocumentDefault = value; }
    }

    private List<string> _strings_MathDocuments;
    public List<string> MathDocuments
    {
      get { return _strings_MathDocuments; }
      set { _strings_MathDocuments = value; }
    }
    public bool HasMultipleMathDocumentSupport
    {
       // True only when the list exists and holds at least one entry. MathDocumentDefault plays no
       // part, so a record with a default but an empty list reports false.
       get { return MathDocuments != null && MathDocuments.Count > 0; }
    }

    private string _string_Brand;
    public string Brand
    {
      get { return _string_Brand; }
      set { _string_Brand = value; }
    }

    #endregion
    #region -------------------------------------------------------------------------- Slot Setup Data

    private string _string_Namespace;
    public string Namespace
    {
      get { return _string_Namespace; }
      set { _string_Namespace = value; }
    }

    private Vector2 _point_StageDimensions;
    public Vector2 StageDimensions
    {
      get { return _point_StageDimensions; }
      set { _point_StageDimensions = value; }
    }

    /// <summary>
    /// An auto-property with no named backing field, so Deserialize sets it through the setter
    /// rather than a field.
    /// </summary>
    public bool ExtendedBackgrounds
    {
      get;
      set;
    }

    private string _string_ClassName;
    public string ClassName
    {
      get { return _string_ClassName; }
      set { _string_ClassName = value; }
    }

    private string _string_GameType;
    public string GameType
    {
      get { return _string_GameType; }
      set { _string_GameType = value; }
    }

    private string _string_PaychartFolderName;
    public string PaychartFolderName
    {
      get { return _string_PaychartFolderName; }
      set { _string_PaychartFolderName = value; }
    }

    private int _iAlphaSheetCount;
    public int AlphaSheetCount
    {
      get { return _iAlphaSheetCount; }
      set { _iAlphaSheetCount = value; }
    }

    private int _iAlphaSheetUCCount;
    public int AlphaSheetUCCount
    {
      get { return _iAlphaSheetUCCount; }
      set { _iAlphaSheetUCCount = value; }
    }

    private int _iNonAlphaSheetCount;
    public int NonAlphaSheetCount
    {
      get { return _iNonAlphaSheetCount; }
      set { _iNonAlphaSheetCount = value; }
    }

    private int _iNonAlphaSheetUCCount;
    public int NonAlphaSheetUCCount
    {
      get { return _iNonAlphaSheetUCCount; }
      set { _iNonAlphaSheetUCCount = value; }
    }

    private int _iFontSheetCount;
    public int FontSheetCount
    {
      get { return _iFontSheetCount; }
      set { _iFontSheetCount = value; }
    }

    private int _iFontSheetUCCount;
    public int FontSheetUCCount
    {
      get { return _iFontSheetUCCount; }
      set { _iFontSheetUCCount = value; }
    }
    #endregion
    #region ---------------------------------------------------------------------- Slot Runtime Objects

    public Type SlotGame
    {
      // For example, Namespace "Games.Fruit" and ClassName "Cherry" resolve
      // "Games.Fruit.CherrySlotGame". Each access resolves the type again, and a failed lookup
      // throws.
      get { return GetType(Namespace + "." + ClassName + "SlotGame");}
    }
    public Type GameController
    {
      get { return GetType(Namespace + "." + ClassName + "GameController"); }
    }
    public Type SimulationController
    {
      get { return GetType(Namespace + "." + ClassName + "SimulationController"); }
    }
    public Type InterpreterSimulationController
    {
      // The suffix here is "InterpreterController", not the property's full name.
      get { return GetType(Namespace + "." + ClassName + "InterpreterController"); }
    }

    private Type GetType(string string_TypeName)
    {
      // The name carries no assembly qualifier, so Type.GetType searches only the executing
      // assembly and the core library.
      Type type_Return = Type.GetType(string_TypeName);

      if (type_Return == null)
      {
        // Throws instead of returning null, so an unresolvable name surfaces at the first access
        // of the property.
        throw new Exception("Cannot resolve type " + string_TypeName);
      }

      return type_Return;
    }

    /// <summary>
    /// Reads exactly one record and leaves the reader just past it, which lets a caller read
    /// several records back to back from one stream.
    /// </summary>
    public void Deserialize(System.IO.BinaryReader reader)
    {
      _string_Name = reader.ReadString();
      _iID = reader.ReadInt32();
      _bUsePortraitOrientation = reader.ReadBoolean();
      // Each list is stored as a 32-bit count followed by that many strings. A count of 0 gives an
      // empty list, not null.
      Int32 gameAssetLen = reader.ReadInt32();
      _strings_GameBundles = new List<string>(gameAssetLen);
      for (int i = 0; i < gameAssetLen; ++i)
      {
        String assetName = reader.ReadString();
        _strings_GameBundles.Add(assetName);
      }
      Int32 baseAssetLen = reader.ReadInt32();
      _strings_BaseBundles = new List<string>(baseAssetLen);
      for (int i = 0; i < baseAssetLen; ++i)
      {
        String assetName = reader.ReadString();
        _strings_BaseBundles.Add(assetName);
      }
      _string_MathDocumentDefault = reader.ReadString();
      int mathDocumentsCount = reader.ReadInt32();
      _strings_MathDocuments = new List<string>(mathDocumentsCount);
      for (int i = 0; i < mathDocumentsCount; ++i)
      {
        String assetName = reader.ReadString();
        _strings_MathDocuments.Add(assetName);
      }
      // Stage dimensions are stored as two 32-bit integers and widened to float. For example, 1920
      // and 1080 become Vector2(1920, 1080).
      float x = (float)reader.ReadInt32();
      float y = (float)reader.ReadInt32();
      StageDimensions = new Vector2(x, y);

      ExtendedBackgrounds = reader.ReadBoolean();
      _string_Brand = reader.ReadString();
      _string_Namespace = reader.ReadString();
      _string_ClassName = reader.ReadString();
      _string_GameType = reader.ReadString();
      _string_PaychartFolderName = reader.ReadString();
      // The six counts are read in this order: alpha, alpha UC, non-alpha, non-alpha UC, font,
      // font UC.
      _iAlphaSheetCount = reader.ReadInt32();
      _iAlphaSheetUCCount = reader.ReadInt32();
      _iNonAlphaSheetCount = reader.ReadInt32();
      _iNonAlphaSheetUCCount = reader.ReadInt32();
      _iFontSheetCount = reader.ReadInt32();
      _iFontSheetUCCount = reader.ReadInt32();
    }

    public int CompareTo(object other)
    {
      if (other is SlotGameInfo)
      {
        // Uses culture-sensitive string comparison on Name. A null Name on this instance throws.
        return Name.CompareTo((other as SlotGameInfo).Name);
      }
      else
      {
        // Any other object, including null, yields a large positive result, which places this
        // instance after it.
        return System.Int32.MaxValue;
      }
    }
  }
  #endregion
}
