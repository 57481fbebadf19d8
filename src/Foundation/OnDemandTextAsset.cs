/*
 * Text form of OnDemandAsset that keeps either the local cache file or the downloaded response as
 * a string, readable through GetText and dropped on unload.
 */
using System.IO;
using UnityEngine;

namespace RENNOTIA.Foundation{

    public class OnDemandTextAsset: OnDemandAsset
    {
        private string m_text;
        /// <summary>
        /// Both arguments default to null, so SetTarget and pathSettings must be set before calling
        /// Load, which throws otherwise.
        /// </summary>
        public OnDemandTextAsset(string targetFileName=null, OnDemandPathSettings pathSettings = null)
            :base(targetFileName,pathSettings)
        {
        }

        public string GetText()
        {
            return m_text;
        }

        protected override void Unload_Internal()
        {
            m_text = null;
            m_currentState = OnDemandState.Idle;
        }

        protected override void LoadLocalFile(FileInfo localFile)
        {
            m_text = File.ReadAllText(localFile.FullName);
            m_currentState = OnDemandState.Loaded;
        }

        protected override void LoadWebFile()
        {
            m_text = m_wwwLoader.text;
            m_currentState=OnDemandState.Loaded;
        }
    }
}
