/*
 * Says where an on-demand asset lives: a folder under Application.temporaryCachePath holds the
 * local copy, and a server base URL is used for downloads. The setters reject null or empty values
 * and normalise slashes, so the path helpers can join parts with a single '/'.
 */
using UnityEngine;
using System.IO;

namespace  RENNOTIA.Foundation{
    public class OnDemandPathSettings
    {
        const string ERROR_MSG = "{0} can not be set to be Null or Empty";
        DirectoryInfo m_localDirectoryInfo;
        string m_folderName;
        string m_serverURL;

        public OnDemandPathSettings(string localFolder, string serverURL)
        {
            folderName = localFolder;
            this.serverURL = serverURL;
        }

        public string folderName
        {
            get { return m_folderName; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.Exception(string.Format(ERROR_MSG, "folderName"));
                }
                // For example "/images/" becomes "images"; the local directory is rebuilt each
                // time the name changes.
                m_folderName = value.Trim('/', '\\');
                m_localDirectoryInfo = new DirectoryInfo(Application.temporaryCachePath + "/" + m_folderName);
            }
        }

        public string serverURL
        {
            get { return m_serverURL; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.Exception(string.Format(ERROR_MSG, "serverURL"));
                }
                // Trailing slashes collapse to exactly one, so "base//" and "base" both become
                // "base/".
                m_serverURL =value.TrimEnd('/', '\\') + "/";
            }
        }

        public DirectoryInfo localDirectoryInfo {get{return m_localDirectoryInfo;}}

        public FileInfo GetLocalFileInfo(string m_targetFileName)
        {
            return new FileInfo(m_localDirectoryInfo.FullName + "/" + m_targetFileName);
        }

        /// <summary>
        /// The folder name is repeated on the server side: folder "img" with file "a.png" gives
        /// serverURL + "img/a.png".
        /// </summary>
        public string GetServerPath(string m_targetFileName)
        {
            return m_serverURL + m_folderName + "/" + m_targetFileName;
        }
    }
}
