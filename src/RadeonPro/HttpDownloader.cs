using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace RadeonPro
{
    /// <summary>
    /// The program's HTTP helper: one URL per instance, read as a string or saved to a file.
    /// The method "POST" sends QueryString as a form body; any other method name is a GET with
    /// QueryString added to the URL.
    /// </summary>
    public class HttpDownloader
    {
        public delegate void DownloadFileProc(string fileName, int bytesSaved);

        public string UserAgent;

        /// <summary>
        /// Size of the buffer a transfer is copied through.
        /// </summary>
        public int BufferSize = 4096;

        /// <summary>
        /// Once set, DownloadFile stops at its next block and fails.
        /// </summary>
        public ManualResetEvent Trigger = new ManualResetEvent(false);

        public readonly NameValueCollection QueryString = new NameValueCollection();

        private string _url;
        private readonly CookieContainer _cookies = new CookieContainer();
        private DownloadFileProc _callback;

        public void SetUrl(string url)
        {
            _url = url;
        }

        public string GetUrl()
        {
            return _url;
        }

        public CookieContainer GetRequestCookies()
        {
            return _cookies;
        }

        /// <summary>
        /// The callback gets the file name and the bytes saved so far after each block.
        /// </summary>
        public void AddDownloadCallBack(DownloadFileProc proc)
        {
            _callback += proc;
        }

        /// <summary>
        /// Throws WebException when the site cannot be reached or answers with an error status.
        /// </summary>
        public string DownloadString(string method)
        {
            using (WebResponse response = GetResponse(method))
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Returns the number of bytes saved, or -1 when the request fails or Trigger is set;
        /// the partial file is then deleted. The target's folder is created when missing.
        /// </summary>
        public int DownloadFile(string method, string path)
        {
            int total = 0;

            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));

                using (WebResponse response = GetResponse(method))
                using (Stream input = response.GetResponseStream())
                using (FileStream output = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    byte[] buffer = new byte[BufferSize];
                    int read;

                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        if (Trigger.WaitOne(0, false))
                        {
                            throw new OperationCanceledException();
                        }

                        output.Write(buffer, 0, read);
                        total += read;

                        if (_callback != null)
                        {
                            _callback(Path.GetFileName(path), total);
                        }
                    }
                }

                return total;
            }
            catch (Exception)
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                return -1;
            }
        }

        private WebResponse GetResponse(string method)
        {
            bool post = string.Compare(method, "POST", true) == 0;

            StringBuilder query = new StringBuilder();
            foreach (string key in QueryString.AllKeys)
            {
                query.AppendFormat("{0}{1}={2}", query.Length > 0 ? "&" : string.Empty,
                    HttpUtility.UrlEncode(key), HttpUtility.UrlEncode(QueryString[key]));
            }

            string url = _url;
            if (!post && query.Length > 0)
            {
                url += (url.IndexOf('?') < 0 ? "?" : "&") + query.ToString();
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.UserAgent = UserAgent;
            request.CookieContainer = _cookies;

            if (post)
            {
                byte[] body = Encoding.UTF8.GetBytes(query.ToString());

                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = body.Length;

                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }

            return request.GetResponse();
        }
    }
}
