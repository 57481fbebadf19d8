/*
 * Shows one tutorial step: a text caption, a shader spotlight and a selection button, all laid out
 * from a TutorialConfig passed in the popup data under POPUP_DATA_CONFIG. Setup caches the
 * spotlight material and disables the button. On entry the config is read, text and spotlight are
 * applied, the button is enabled after one second, and the impression time is recorded. On exit,
 * the config's callback receives the whole seconds the step was shown.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

using System;

namespace RENNOTIA.Client.F88
{
	public class TutorialConfig : ScriptableObject
	{
		public bool DoesNeedArrow2;

		public Vector2 SpotlightPosition;
		public float SpotlightSize;
		public float SpotlightRatio;

		public Vector2 TextPosition;
		public Vector2 TextSize;

		public string TextContentLine1;
		public string TextContentLine2;

		public Vector2 ArrowPosition;
		public float ArrowRotation;

		public Vector2 Arrow2Position;
		public float Arrow2Rotation;

		public Vector2 ButtonPosition;
		public Vector2 ButtonSize;

		/// <summary>
		/// Receives the display duration in whole seconds when the popup finishes exiting; it is
		/// skipped when null.
		/// </summary>
		public UnityEngine.Events.UnityAction<int> Callback;
	}

	public class TutorialPopup : F88BasePopupController
	{
		public const string POPUP_DATA_CONFIG = "PopupConfig";
		public const string POPUP_DATA_CALLBACK = "PopupCallback";

		public TutorialConfig CurrentConfig
		{
			get;
			private set;
		}

		//******************************************* INSPECTOR ******************************************
		[SerializeField]
		private Text m_Text;
		[SerializeField]
		private Image m_Arrow;
		[SerializeField]
		private Image m_Arrow2;
		[SerializeField]
		private Image m_Spotlight;
		[SerializeField]
		private Button m_SelectionButton;

		private Material m_SpotlightMaterial;
		private DateTime _tutorialImpressionTime;

		public override void Setup (Dictionary<string, object> popupData)
		{
			base.Setup (popupData);
			m_SpotlightMaterial = m_Spotlight.material;  
			// Disabled here so the button cannot be pressed before the one-second delay in
			// SetupButton ends.
			m_SelectionButton.interactable = false;
		}

		protected override void OnPopupEnterStart ()
		{
			// The cast gives null if the entry is not a TutorialConfig, and the setup calls that
			// follow then dereference it.
			CurrentConfig = PopupExtraData [POPUP_DATA_CONFIG] as TutorialConfig;
			SetupText (CurrentConfig);
			SetupSpotlight (CurrentConfig);
			StartCoroutine (SetupButton ());

			_tutorialImpressionTime = DateTime.UtcNow;
		}

		protected override void OnPopupExitEnd ()
		{
			if (CurrentConfig.Callback != null)
			{
				TimeSpan timeDiff = DateTime.UtcNow - _tutorialImpressionTime;
				// The cast truncates, so 4.8 seconds on screen reports 4.
				CurrentConfig.Callback.Invoke ((int)timeDiff.TotalSeconds);
			}
		}

		private void SetupText(TutorialConfig config )
		{
			m_Text.text = string.Format ("{0}\n{1}", config.TextContentLine1, config.TextContentLine2);

			// The text is anchored at zero and only its size comes from the config.
			m_Text.GetComponent<RectTransform> ().anchoredPosition = Vector2.zero;
			m_Text.GetComponent<RectTransform> ().sizeDelta = config.TextSize;
		}

		IEnumerator SetupButton()
		{
			yield return new WaitForSeconds (1);
			m_SelectionButton.interactable = true;
		}

		private void SetupSpotlight (TutorialConfig config)
		{
			// The Vector2 converts to a Vector4 with zero z and w for the shader property.
			m_SpotlightMaterial.SetVector ("_SpotlightPos", config.SpotlightPosition);
			m_SpotlightMaterial.SetFloat ("_SpotlightSize", config.SpotlightSize);
			m_SpotlightMaterial.SetFloat ("_Ratio", config.SpotlightRatio);
		}
	}
}
