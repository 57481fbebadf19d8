/*
 * On-demand asset contract: load, unload and update, a target name, state, progress and an error
 * event; the error codes separate local read, local write, web and texture-load failures.
 */
using System;

namespace RENNOTIA.Foundation
{
	public enum OnDemandErrorCodes
	{
		LocalFileReadError	    =   0,
		LocalFileWriteError	    =   1,
		WebError	            =   2,
        LoadIntoTextureError    =   3
	}

	public interface IOnDemandAsset
	{
        OnDemandPathSettings pathSettings { get; set; }
        OnDemandClearSettings cacheClearSettings { get; set; }
		event OnDemandAsset.OnDemandError OnErrorEvent;

        void Load();
        void Unload();
        void Update();
        void SetTarget(string name);
        OnDemandState GetCurrentState();
        float Progress();
	}
}
