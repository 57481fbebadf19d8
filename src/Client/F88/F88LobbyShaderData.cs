/*
 * A shader name plus per-layer settings: an effect map texture together with hue, contrast,
 * saturation, brightness and red, green and blue values.
 */
using UnityEngine;

namespace RENNOTIA.Client.F88
{
  public class F88LobbyShaderData : ScriptableObject
  {
    public string ShaderName;
    public F88LayerShadeData[] LayerData;
  }

  [System.Serializable]
  public class F88LayerShadeData
  {
    public Texture2D EffectMap;
    public float Hue, Contrast, Saturation, Brightness, Red, Green, Blue;
  }
}
