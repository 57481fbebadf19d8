using UnityEngine;

/// <summary>
/// Scriptable object for storing Upsight configs. The config file is stored in Shared/Resources/UpsightConfig.asset. 
/// Update this file with client specific API keys.
/// </summary>
public class SGUpsightRestAPIConfig : ScriptableObject
{
    /// <summary>
    /// Path under a Resources folder, given without the file extension.
    /// </summary>
    private const string RESOURCE_PATH = "UpsightConfig";

    public string UpsightKey;

    /// <summary>
    /// Loads the Upsight config sfrom the Resource folder.
    /// </summary>
    /// <returns>Returns the Upsight config file if found, null if not found.</returns>
    public static SGUpsightRestAPIConfig LoadConfig()
    {
        return Resources.Load<SGUpsightRestAPIConfig>(RESOURCE_PATH);
    }
}
