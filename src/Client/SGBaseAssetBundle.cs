/*
 * Shared data for downloadable bundles: name, file details, size and where the cached copy lives.
 */
using System.IO;

namespace RENNOTIA.Client
{
	public abstract class SGBaseAssetBundle : SGAsyncRequestObject
	{
		public string Name { get; set; }
		public string FileName { get; set; }
		public string Extension { get; set; }
		public long Size { get; set; }
		
		/// <summary>
		/// Checks the disk on each read.
		/// </summary>
		public bool IsCached	{	get { return File.Exists(CachePath.ToSystemPath());	}	}
		public string CachePath { get; set; }

		protected SGBaseAssetBundle()
		{
		}
	}
}
