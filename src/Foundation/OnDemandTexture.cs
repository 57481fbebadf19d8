/*
 * Image form of OnDemandAsset that keeps raw image bytes, raises OnImageLoaded whenever new bytes
 * arrive, and decodes them into a caller's Texture2D on request. In multi-resolution mode, _Low or
 * _High is inserted at the dot of the file name. A cached high file is used directly; a cached low
 * file is delivered while the high one downloads; with neither cached, the low one is downloaded
 * first and then the high one. Each downloaded variant is cached under its own name.
 */
using UnityEngine;
using System.IO;

namespace RENNOTIA.Foundation{
	public class OnDemandTexture:OnDemandAsset
	{
	    public event System.Action OnImageLoaded;

	    byte[] m_textureBytes;
	    //used for multirez images
	    bool multiRez;
	    MultiRezState multiRezState;

	    public OnDemandTexture(
	        string targetFileName=null,
	        OnDemandPathSettings pathSettings = null,
	        bool  multiResolution = false)
	            : base(targetFileName, pathSettings)
	    {
	        multiRez = multiResolution;
	    }

	    /// <summary>
	    /// Call after OnImageLoaded has fired; if decoding fails, the asset is unloaded and the
	    /// state ends as Error.
	    /// </summary>
	    public void LoadIntoTexture(Texture2D target)
	    {
	        if (!target.LoadImage(m_textureBytes))
	        {
	            this.Unload();
	            DispatchError(OnDemandErrorCodes.LoadIntoTextureError, "Error loading into texture");
	        }
	    }

	    public override void ClearCache()
	    {
	        if (this.multiRez)
	        {
	            // Replace changes every dot, so "hero.png" becomes "hero_Low.png", and "a.b.png"
	            // becomes "a_Low.b_Low.png".
	            FileInfo fileInfo = pathSettings.GetLocalFileInfo(m_targetFileName.Replace(".", "_Low."));
	            if (fileInfo.Exists)
	            {
	                fileInfo.Delete();
	            }

	            fileInfo = pathSettings.GetLocalFileInfo(m_targetFileName.Replace(".", "_High."));
	            if (fileInfo.Exists)
	            {
	                fileInfo.Delete();
	            }
	        }
	        else
	        {
	            base.ClearCache();
	        }
	    }

	    protected override void Unload_Internal()
	    {
	        m_textureBytes = null;
	        m_currentState = OnDemandState.Idle;
	    }

	    protected override void StartLoading()
	    {
	        if (this.multiRez)
	        {
	            FileInfo fileInfoLow = pathSettings.GetLocalFileInfo(m_targetFileName.Replace(".", "_Low."));
	            FileInfo fileInfoHigh = pathSettings.GetLocalFileInfo(m_targetFileName.Replace(".", "_High."));

	            //if we have the high rez we load it automatically
	            if (fileInfoHigh.Exists)
	            {
	                // The state is set to Loaded here because LoadLocalFile leaves the state
	                // unchanged in multi-resolution mode.
	                m_currentState=OnDemandState.Loaded;
	                LoadLocalFile(fileInfoHigh);
	                multiRezState = MultiRezState.Complete;
	            }

	            //if we are here we don't have the high rez, so lets load the low
	            else if (fileInfoLow.Exists)
	            {
	                // The low image reaches listeners through OnImageLoaded at once, and the state
	                // stays Downloading until the high image arrives.
	                LoadLocalFile(fileInfoLow);

	                //now we load the High
	                CleanUpWWW();
	                // fileInfoHigh.Name is only the file name, so the server path uses the same
	                // folder as for single files.
	                m_wwwLoader = new WWW(pathSettings.GetServerPath(fileInfoHigh.Name));
	                m_currentState = OnDemandState.Downloading;
	                multiRezState = MultiRezState.LoadingHigh;
	            }

	            else
	            {
	                CleanUpWWW();
	                m_wwwLoader = new WWW(pathSettings.GetServerPath(fileInfoLow.Name));
	                m_currentState = OnDemandState.Downloading;
	                multiRezState = MultiRezState.LoadingLow;
	            }
	        }

	        //else simply call the base method
	        else
	        {
	            base.StartLoading();
	        }
	    }

	    void DispatchOnImageLoaded()
	    {
	        if (OnImageLoaded != null)
	        {
	            OnImageLoaded();
	        }
	    }

	    /// <summary>
	    /// In multi-resolution mode the state is left to StartLoading and LoadWebFile.
	    /// </summary>
	    protected override void LoadLocalFile(FileInfo localFile)
	    {
	        m_textureBytes = File.ReadAllBytes(localFile.FullName);
	        DispatchOnImageLoaded();
	        if (multiRez == false)
	        {
	            m_currentState = OnDemandState.Loaded;
	        }

	        //else we don't change the current state
	    }

	    protected override void LoadWebFile()
	    {
	        m_textureBytes = m_wwwLoader.bytes;
	        DispatchOnImageLoaded();
	        //if its multiRez and we just got the low image, load the high image
	        if(this.multiRez && (this.multiRezState==MultiRezState.LoadingLow))
	        {
	            this.CleanUpWWW();
	            m_wwwLoader = new WWW(pathSettings.GetServerPath(m_targetFileName.Replace(".", "_High.")));
	            m_currentState = OnDemandState.Downloading;
	            this.multiRezState = MultiRezState.LoadingHigh;
	        }
	        else
	        {
	            m_currentState = OnDemandState.Loaded;
	            this.multiRezState = MultiRezState.Complete;
	        }
	    }

	    protected override void CacheLocalFileFromWeb()
	    {
	        if (multiRez)
	        {
	            FileInfo m_targetFile;

	            // Caching runs before LoadWebFile, so multiRezState still names the phase that
	            // started this download and picks the matching cache name.
	            if(this.multiRezState==MultiRezState.LoadingLow)
	            {
	                m_targetFile = pathSettings.GetLocalFileInfo(m_targetFileName.Replace(".", "_Low."));
	            }
	            else
	            {
	                m_targetFile = pathSettings.GetLocalFileInfo(m_targetFileName.Replace(".", "_High."));
	            }

	            if (!m_targetFile.Directory.Exists)
	            {
	                m_targetFile.Directory.Create();
	            }
	            File.WriteAllBytes(m_targetFile.FullName, m_wwwLoader.bytes);
	        }
	        else
	        {
	            base.CacheLocalFileFromWeb();
	        }
	    }

	    /// <summary>
	    /// Tracks which variant is being fetched in multi-resolution mode.
	    /// </summary>
	    enum MultiRezState
	    {
	        Idle,
	        LoadingLow,
	        LoadingHigh,
	        Complete
	    }
	}
}
