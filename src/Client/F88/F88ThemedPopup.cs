/*
 * Popup controller that swaps images listed in the inspector to sprites taken from a theme mapping
 * passed in the extra data. After the base enter-start logic it looks up the ThemeData entry. If
 * the entry is absent nothing changes; if it is not a ThemeMapping, a handled exception is logged.
 * Each themed key takes the sprite of its matching map entry, then its images are activated and
 * given that sprite. Keys without a sprite are logged and skipped, and subclasses react through
 * OnSetupTheme.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
	public class F88ThemedPopup : F88BasePopupController
	{
		[System.Serializable]
		public class ThemeComponentPair
		{
			public string Key;
			public Image[] Images;
		}

		[Header("Theme")]
		[SerializeField]
		protected List<ThemeComponentPair> m_ThemedComponents;

		public const string POPUP_DATA                  = "Data";
		public const string POPUP_DATA_THEME_DATA       = "ThemeData";

		private const string MISSING_SPRITE_ERROR_MESSAGE = "[ThemedPopup] Sprite was not found in asset map\n{0}";
		private const string MISSING_ASSET_MAP_ERROR_MESSAGE = "[ThemedPopup] Asset map is missing";
		
		public const string THEMED_STORE_SKIN = "StoreSkin_";
		public const string DEFAULT_MULTYPLIER_VALUE = "1.00";

		protected override void OnPopupEnterStart()
		{
			base.OnPopupEnterStart();
	
			SetupTheme();
		}

		private void SetupTheme()
		{
			// Without a ThemeData entry the popup keeps its default images and OnSetupTheme is not
			// called.
			if ( !PopupExtraData.ContainsKey( POPUP_DATA_THEME_DATA ) )
				return;

			ThemeMapping assetMap = PopupExtraData[POPUP_DATA_THEME_DATA] as ThemeMapping;
			if ( assetMap == null )
			{
				Client.Crittercism.CallLogHandledException( new Exception( MISSING_ASSET_MAP_ERROR_MESSAGE ) );
				return;
			}

			foreach ( var pair in m_ThemedComponents )
			{
				Sprite sprite = null;
				// The loop does not break, so if the map repeats a key the last match wins.
				foreach ( var pair_map in assetMap.Map )
				{
					if ( pair_map.Key == pair.Key )
					{
						sprite = pair_map.Sprite;
					}
				}
				
				if (sprite == null)
				{
					Client.Crittercism.CallLogHandledException(new Exception(F88Extensions.Formato(MISSING_SPRITE_ERROR_MESSAGE, pair.Key)));
					continue;
				}
				
				// Images are activated as well as re-skinned, so images hidden in the prefab
				// become visible when themed.
				foreach (var image in pair.Images)
				{
					image.gameObject.SetActive(true);
					image.sprite = sprite;
				}
			}

			OnSetupTheme();
		}
		
		/// <summary>
		/// Called only after a theme mapping was applied, not on the early returns.
		/// </summary>
		protected virtual void OnSetupTheme()
		{
		}
	}
}
