using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace RadeonPro
{
    /// <summary>
    /// One update check: the address of the site's update list and what was read from it.
    /// </summary>
    public class UpdateManifest
    {
        public delegate void UpdateProgressHandler(ProgressForm progress, string file, int index, int bytesDownloaded);

        public static ProgressForm DownloadProgress;

        public string Url;
        public bool Success;
        public string Version;
        public bool SD_Available;
        public int versionCurrent;
        public int versionToDownload;
        public string Result;

        public UpdateManifest(string url)
        {
            Url = url;
        }

        /// <summary>
        /// A list that cannot be fetched or read gives an empty file list.
        /// </summary>
        public static UpdateFileList GetFiles(string url, string installPath)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;

            try
            {
                HttpDownloader downloader = new HttpDownloader();
                downloader.UserAgent = BaseForm.BuildUserAgent();
                downloader.SetUrl(url);

                xDoc.LoadXml(downloader.DownloadString("GET"));
            }
            catch (Exception)
            {
                xDoc = new XmlDocument();
            }

            return new UpdateFileList(xDoc, installPath);
        }
    }

    /// <summary>
    /// The files of an update list (/updates with a version attribute, one file element per
    /// file). A file already in the install folder with the listed size is left out.
    /// </summary>
    public class UpdateFileList : IEnumerable<UpdateFile>
    {
        private readonly List<UpdateFile> _files = new List<UpdateFile>();
        private readonly string _version;

        public UpdateFileList(XmlDocument xDoc, string installPath)
        {
            _version = xDoc.DocumentElement != null ? xDoc.DocumentElement.GetAttribute("version") : string.Empty;

            foreach (XmlElement node in xDoc.SelectNodes("/updates/file"))
            {
                UpdateFile file = new UpdateFile(node);
                string installed = Path.Combine(installPath ?? string.Empty, file.Name);

                if (!File.Exists(installed) || new FileInfo(installed).Length != file.Size)
                {
                    _files.Add(file);
                }
            }
        }

        public int Count
        {
            get { return _files.Count; }
        }

        public string GetVersion()
        {
            return _version;
        }

        /// <summary>
        /// The running program's version, in the form of BaseForm.GetVersionInt.
        /// </summary>
        public int GetCurrentVersion()
        {
            return BaseForm.GetVersionInt(BaseForm.CurrentVersion.ToString());
        }

        /// <summary>
        /// The listed version, in the form of BaseForm.GetVersionInt.
        /// </summary>
        public int GetToDownloadVersion()
        {
            return BaseForm.GetVersionInt(_version);
        }

        public IEnumerator<UpdateFile> GetEnumerator()
        {
            return _files.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _files.GetEnumerator();
        }
    }

    /// <summary>
    /// One file element: name, size in bytes and url, which is taken relative to the site.
    /// </summary>
    public class UpdateFile
    {
        public string Name;
        public string Url;
        public int Size;

        public UpdateFile(XmlElement node)
        {
            Name = Path.GetFileName(node.GetAttribute("name"));
            Url = new Uri(new Uri("http://" + BaseForm.RadeonProSite + "/"), node.GetAttribute("url")).ToString();
            int.TryParse(node.GetAttribute("size"), out Size);
        }
    }
}
