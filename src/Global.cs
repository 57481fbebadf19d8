/// <summary>
/// Holds the config path from which SGClient reads its Startup section.
/// </summary>
public class Global {
    public static readonly string RUNTIME_CONFIG_RESOURCE_PATH = "Configuration/InitialConfig";
}
