/*
 * Base for assets fetched on demand. Load checks the state and settings, then StartLoading reads a
 * cached copy from the local folder if one exists, or else starts a WWW download from the server
 * path. The caller must keep calling Update; once the download finishes, Update writes the bytes
 * to the local cache and lets the subclass build the asset in LoadWebFile. Subclasses supply
 * LoadLocalFile, LoadWebFile and Unload_Internal, and set m_currentState themselves. Failures set
 * the Error state, log the problem and raise OnErrorEvent.
 */
using UnityEngine;
using System.IO;

namespace RENNOTIA.Foundation{

    public abstract class OnDemandAsset : IOnDemandAsset
    {
        //events
        public delegate void OnDemandError(IOnDemandAsset asset,OnDemandErrorCodes errorCode,string errorMessage);
       
        public event OnDemandError OnErrorEvent;

        //public properties
        public OnDemandPathSettings pathSettings
        {
            get { return m_pathSettings;}
            set {m_pathSettings = value;}
        }

        public OnDemandClearSettings cacheClearSettings
        {
            get{return m_cacheClearSettings;}
            set{m_cacheClearSettings = value;}
        }

        protected OnDemandPathSettings m_pathSettings;
        //protected variables
        protected WWW m_wwwLoader;
        protected OnDemandClearSettings m_cacheClearSettings = OnDemandClearSettings.SystemControlled;
        protected string m_targetFileName;
        /// <summary>
        /// Starts at the enum's default value; this class moves it to Downloading, Error or
        /// Cancelled, and subclasses move it to Loaded or Idle.
        /// </summary>
        protected OnDemandState m_currentState;
        protected abstract void Unload_Internal();
  

  
        public OnDemandAsset(string targetFileName, OnDemandPathSettings pathSettings)
        {
            m_targetFileName = targetFileName;
            m_pathSettings = pathSettings;
        }

        public void Load()
        {
            // Only the Loaded state blocks a new load; any other state, Downloading included,
            // falls through to StartLoading.
            if (m_currentState == OnDemandState.Loaded)
            {
                throw new System.Exception("Data is Already Loaded, you must unload the current data to load up new data");
            }

            if (m_pathSettings == null || string.IsNullOrEmpty(m_targetFileName))
            {
                throw new System.NullReferenceException("pathSettings and/or targetFileName is null");
            }
            StartLoading();
        }

        protected virtual void StartLoading()
        {
            // create file info
            FileInfo localFile = pathSettings.GetLocalFileInfo(m_targetFileName);

            // if exists localyy load the file
            if (localFile.Exists)
            {
                // A read failure is reported through DispatchError and is not thrown to the caller
                // of Load.
                try
                {
                    LoadLocalFile(localFile);
                }
                catch (System.Exception e)
                {
                    PhantomLog.Exception(e);
                    DispatchError(
                        OnDemandErrorCodes.LocalFileReadError,
                        "Attempting to Read Local File threw Exception"
                    );
                }
            }

            // else load on the server
            else
            {
                // Disposes any earlier loader, so Update polls only the newest request.
                CleanUpWWW();
                m_wwwLoader = new WWW(pathSettings.GetServerPath(m_targetFileName));
                m_currentState = OnDemandState.Downloading;
            }
        }

        public void Update()
        {
            // In any other state Update returns without doing work.
            if (m_currentState == OnDemandState.Downloading)
            {
                if (m_wwwLoader.isDone)
                {
                    // WWW reports failure through a non-empty error string.
                    if (string.IsNullOrEmpty(m_wwwLoader.error))
                    {
                        try
                        {
                            // Caching runs before LoadWebFile; if it throws, the state becomes
                            // Error and the downloaded data is never loaded.
                            CacheLocalFileFromWeb();
                        }
                        catch (System.Exception e)
                        {
                            PhantomLog.Exception(e);
                            DispatchError(
                                OnDemandErrorCodes.LocalFileWriteError,
                                "Attempting to Cache Local File threw Exception"
                            );
                            return;
                        }
                        LoadWebFile();
                    }

                    else
                    {
                        DispatchError(OnDemandErrorCodes.WebError, "Attempt to Load from " + m_wwwLoader.url + "\nWebMessage: " + m_wwwLoader.error);
                    }
                }
            }
        }

        public void SetTarget(string name)
        {
            m_targetFileName = name;
        }

        /// <summary>
        /// True when idle or after an error or a cancel; Downloading and Loaded return false.
        /// </summary>
        public bool ReadyToStart()
        {
        	return (m_currentState==OnDemandState.Idle ||
        			m_currentState==OnDemandState.Error ||
        			m_currentState==OnDemandState.Cancelled);
        }


        public OnDemandState GetCurrentState()
        {
            return m_currentState;
        }



        /// <summary>
        /// Returns 1 once loaded, -1 when no loader exists, and otherwise the loader's download
        /// progress from 0 to 1.
        /// </summary>
        public float Progress()
        {
            if (m_currentState == OnDemandState.Loaded)
            {
                return 1;
            }
            if (m_wwwLoader == null)
            {
                return -1;
            }

            return m_wwwLoader.progress;
        }

        /// <summary>
        /// Disposes any download first; a loaded asset is released by the subclass, and any other
        /// state becomes Cancelled.
        /// </summary>
        public void Unload()
        {
            CleanUpWWW();
            if (m_currentState == OnDemandState.Loaded)
            {
                Unload_Internal();
            }
            else
            {
                m_currentState = OnDemandState.Cancelled;
            }
        }

        /// <summary>
        /// Deletes only the cached file; data already loaded in memory is left as it is.
        /// </summary>
        public virtual void ClearCache()
        {
            FileInfo fileInfo = pathSettings.GetLocalFileInfo(m_targetFileName);
            if (fileInfo.Exists)
            {
                fileInfo.Delete();
            }
        }

        protected abstract void LoadLocalFile(FileInfo localFile);
        protected abstract void LoadWebFile();

        /// <summary>
        /// Creates the cache folder if needed and writes the downloaded bytes, overwriting any file
        /// with the same name.
        /// </summary>
        protected virtual void CacheLocalFileFromWeb()
        {
            FileInfo m_targetFile = pathSettings.GetLocalFileInfo(m_targetFileName);

            if (!m_targetFile.Directory.Exists)
            {
                m_targetFile.Directory.Create();
            }
            File.WriteAllBytes(m_targetFile.FullName, m_wwwLoader.bytes);
        }

        protected void CleanUpWWW()
        {
            if (m_wwwLoader != null)
            {
                m_wwwLoader.Dispose();
                m_wwwLoader = null;
            }
        }

        /// <summary>
        /// Sets Error before invoking listeners, so handlers that call GetCurrentState see Error.
        /// </summary>
        protected void DispatchError(OnDemandErrorCodes errorCode, string errorMessage)
        {
            m_currentState = OnDemandState.Error;
            PhantomLog.Error("OnDemandError Occured : " + errorCode.ToString() + "\n" + errorMessage);

            if (OnErrorEvent != null)
            {
                OnErrorEvent(this, errorCode, errorMessage);
            }
        }
    }
}
