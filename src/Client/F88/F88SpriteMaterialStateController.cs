namespace RENNOTIA.Client.F88 {
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// Handles Level logic to be added in a F88LobbyViewController parent gameobject. This changes the color state of
	/// all SpriteMaterial childdren. For example this handles the shader data according to lobby level.
	/// </summary>
	public class F88SpriteMaterialStateController : F88ColorStateController {
		private const string MATERIAL_PROPERTY_EFFECTMAP = "_EffectMap";
		private const string MATERIAL_PROPERTY_HUE = "_Hue";
		private const string MATERIAL_PROPERTY_CONTRAST = "_Contrast";
		private const string MATERIAL_PROPERTY_SATURATION = "_Saturation";
		private const string MATERIAL_PROPERTY_BRIGHTNESS = "_Brightness";
		private const string MATERIAL_PROPERTY_RED = "_Red";
		private const string MATERIAL_PROPERTY_GREEN = "_Green";
		private const string MATERIAL_PROPERTY_BLUE = "_Blue";

		#region Serializable Field Variables
		[SerializeField]
		private F88LobbyShaderData _ShadingData;
		#endregion

		private RawImage[] _childRawSprites;

		private Image[] _childSprites;

		#region Local Methods
		/// <summary>
		/// Awake this instance. Retrieves and stores all the SpriteMaterial childrens as RawImage and Image components.
		/// </summary>
		protected void Awake() {
			// Children are gathered once in Awake; children added later are not tinted by
			// SetLevel.
			this._childRawSprites = this.GetComponentsInChildren<RawImage>();
			this._childSprites = this.GetComponentsInChildren<Image>();
		}
		#endregion

		#region Override Implementation
		/// <summary>
		/// Sets s the level.
		/// </summary>
		/// <param name="level">Level.</param>
		protected override void SetLevel(int level) {
			// Each sprite gets its own new Material built from the level's layer data; level must
			// be a valid index into LayerData or this throws.
			foreach (RawImage spriteMaterial in this._childRawSprites) {
				spriteMaterial.material = this.CreateMaterial(Shader.Find(this._ShadingData.ShaderName), this._ShadingData.LayerData[level]);
			}
			foreach (Image spriteMaterial in this._childSprites) {
				spriteMaterial.material = this.CreateMaterial(Shader.Find(this._ShadingData.ShaderName), this._ShadingData.LayerData[level]);
			}
		}

		/// <summary>
		/// Creates the material.
		/// </summary>
		/// <returns>The material.</returns>
		/// <param name="shader">Shader.</param>
		/// <param name="data">Data.</param>
		private Material CreateMaterial(Shader shader, F88LayerShadeData data) {
			Material material = new Material(shader);
			material.SetFloat(MATERIAL_PROPERTY_HUE, data.Hue);
			material.SetFloat(MATERIAL_PROPERTY_CONTRAST, data.Contrast);
			material.SetFloat(MATERIAL_PROPERTY_SATURATION, data.Saturation);
			material.SetFloat(MATERIAL_PROPERTY_BRIGHTNESS, data.Brightness);
			material.SetFloat(MATERIAL_PROPERTY_RED, data.Red);
			material.SetFloat(MATERIAL_PROPERTY_GREEN, data.Green);
			material.SetFloat(MATERIAL_PROPERTY_BLUE, data.Blue);

			// Without an effect map the shader keeps its default texture for that property.
			if (data.EffectMap != null) {
				material.SetTexture(MATERIAL_PROPERTY_EFFECTMAP, data.EffectMap);
			}
			return material;
		}
		#endregion
	}
}
