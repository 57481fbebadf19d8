/*
 * Holds the music, sound-effect and cheat toggles as observable bool properties with JSON names.
 * The constructor creates them with defaults (music and effects on, cheats off), overwrites them
 * from PlayerPrefs, and re-applies volumes once sound modules finish loading. Toggling a category
 * sets its AudioController volume to 1 or 0 and saves all three prefs, and the prefs are saved
 * again on quit.
 */
using Newtonsoft.Json;
using RENNOTIA.Client.F88.Managers;
using UnityEngine;

namespace RENNOTIA.Client.F88 {
	public class F88SettingsManager : BaseManager {

		public const string ASSET_NAME = "SettingsManager";
		
		[JsonProperty("sound"), HideInInspector] public SGBoolPropertyChangedEvent Music { get; set; }
		[JsonProperty("soundFX"), HideInInspector] public SGBoolPropertyChangedEvent SoundFX { get; set; }
		[JsonProperty("slot_cheats_active"), HideInInspector] public SGBoolPropertyChangedEvent SlotCheatsActive { get; set; }
		
		
		public F88SettingsManager()
		{
			Client.SettingsManager = this;
			// The order matters: the defaults create the property objects that the pref loader
			// writes into, so running the loader first would dereference null.
			SetDefaultSettings();
			SetGameSettingsByPreviousGameData();
			Client.Add<F88SoundModulesLoadCompletedEvent>(HandleSoundModulesLoadedComplete);
        }

        protected override void OnDispose() {
            Client.Remove<F88SoundModulesLoadCompletedEvent>(HandleSoundModulesLoadedComplete);
        }
		
        void HandleSoundModulesLoadedComplete(F88SoundModulesLoadCompletedEvent data)
        {
            UpdateVolumes();
        }

        void SetGameSettingsByPreviousGameData() {
	        // Missing keys fall back to on, on and off, which match the defaults.
	        Music.Value = PlayerPrefs.GetInt("SoundOn", 1) == 1;
	        SoundFX.Value = PlayerPrefs.GetInt("SoundFXOn", 1) == 1;
	        SlotCheatsActive.Value = PlayerPrefs.GetInt("CheatsOn", 0) == 1;
		}

        public void SaveToPref() {
			PlayerPrefs.SetInt("SoundOn", Music.Value ? 1 : 0);
			PlayerPrefs.SetInt("SoundFXOn", SoundFX.Value ? 1 : 0);
			PlayerPrefs.SetInt("CheatsOn", SlotCheatsActive.Value ? 1 : 0);
			PlayerPrefs.Save();
		}
		
		protected virtual void OnApplicationQuit() {
			SaveToPref();
		}
		
		protected void SetDefaultSettings() {
            Music = new SGBoolPropertyChangedEvent();
            Music.Value = true;
		
            SoundFX = new SGBoolPropertyChangedEvent();
            SoundFX.Value = true;
		
            SlotCheatsActive = new SGBoolPropertyChangedEvent();
            SlotCheatsActive.Value = false;
        }

        /// <summary>
        /// The Music property is not changed here, so SaveToPref writes the stored property value
        /// rather than the on argument.
        /// </summary>
        public void OnToggleMusic(bool on) {
			AudioController.SetCategoryVolume("Ambient", on ? 1 : 0);
			SaveToPref();
		}

		public void OnToggleSoundFX(bool on) {
			AudioController.SetCategoryVolume("SFX", on ? 1 : 0);
			SaveToPref();
		}

		public void UpdateVolumes() {
			OnToggleMusic(Music.Value);
			OnToggleSoundFX(SoundFX.Value);			
		}

		/// <summary>
		/// Applies one flag to both categories by volume only, and neither property is updated.
		/// </summary>
		public void EnableDisableMusic(bool In_Enabled)
		{
			OnToggleMusic(In_Enabled);
			OnToggleSoundFX(In_Enabled);
		}
	}
}
