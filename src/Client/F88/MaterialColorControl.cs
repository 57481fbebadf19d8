/*
 * Exposes seven float shader properties of the Image's material as read-write properties, each
 * reading or writing its named value on the material cached in Awake. SetupMaterial either writes
 * all seven values, each defaulting to zero, or copies the properties of another material. Reset
 * writes zero to all seven.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88 {
  /// <summary>
  /// Guarantees the Image that Awake reads the material from.
  /// </summary>
  [RequireComponent(typeof(Image))]
  public class MaterialColorControl : F88MonoBehaviour {
    /// <summary>
    /// Names of the shader float properties that each accessor reads and writes by name.
    /// </summary>
    private const string MATERIAL_PROPERTY_HUE = "_Hue";
    private const string MATERIAL_PROPERTY_CONTRAST = "_Contrast";
    private const string MATERIAL_PROPERTY_SATURATION = "_Saturation";
    private const string MATERIAL_PROPERTY_BRIGHTNESS = "_Brightness";
    private const string MATERIAL_PROPERTY_RED = "_Red";
    private const string MATERIAL_PROPERTY_GREEN = "_Green";
    private const string MATERIAL_PROPERTY_BLUE = "_Blue";

    /// <summary>
    /// Every accessor needs Awake to have run first, since that is where the material is cached.
    /// </summary>
    public float Hue {
      get { return _currentMaterial.GetFloat(MATERIAL_PROPERTY_HUE); }
      set { _currentMaterial.SetFloat(MATERIAL_PROPERTY_HUE, value); }
    }

    public float Contrast {
      get { return _currentMaterial.GetFloat(MATERIAL_PROPERTY_CONTRAST); }
      set { _currentMaterial.SetFloat(MATERIAL_PROPERTY_CONTRAST, value); }
    }

    public float Saturation {
      get { return _currentMaterial.GetFloat(MATERIAL_PROPERTY_SATURATION); }
      set { _currentMaterial.SetFloat(MATERIAL_PROPERTY_SATURATION, value); }
    }

    public float Brightness {
      get { return _currentMaterial.GetFloat(MATERIAL_PROPERTY_BRIGHTNESS); }
      set { _currentMaterial.SetFloat(MATERIAL_PROPERTY_BRIGHTNESS, value); }
    }

    public float Red {
      get { return _currentMaterial.GetFloat(MATERIAL_PROPERTY_RED); }
      set { _currentMaterial.SetFloat(MATERIAL_PROPERTY_RED, value); }
    }

    public float Green {
      get { return _currentMaterial.GetFloat(MATERIAL_PROPERTY_GREEN); }
      set { _currentMaterial.SetFloat(MATERIAL_PROPERTY_GREEN, value); }
    }

    public float Blue {
      get { return _currentMaterial.GetFloat(MATERIAL_PROPERTY_BLUE); }
      set { _currentMaterial.SetFloat(MATERIAL_PROPERTY_BLUE, value); }
    }

    private Material _currentMaterial;

    protected void Awake() {
      _currentMaterial = GetComponent<Image>().material;
    }

    public void SetupMaterial(float hue = 0, float contrast = 0, float saturation = 0, float brightness = 0, float red = 0, float green = 0, float blue = 0) {
      Hue = hue;
      Contrast = contrast;
      Saturation = saturation;
      Brightness = brightness;
      Red = red;
      Green = green;
      Blue = blue;
    }

    /// <summary>
    /// Copies property values from another material onto the cached one without assigning a new
    /// material to the Image.
    /// </summary>
    public void SetupMaterial(Material other) {
      _currentMaterial.CopyPropertiesFromMaterial(other);
    }

    /// <summary>
    /// Writes zero to all seven properties through the value overload.
    /// </summary>
    public void Reset() {
      SetupMaterial(0, 0, 0, 0, 0, 0, 0);
    }
  }
}
