using System.Text;
using System.Net;
using System.IO;

namespace Net.Raldevan.ApkIDE
{
    internal class WebTextDownloader
    {
        /// <summary>
        /// 获取HTML中文内容
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string DownloadText(string url, Encoding encoding)
        {
            // Creating an Instance
            WebRequest req = WebRequest.Create(url);
            //The time-out value in milliseconds.
            //The default value is 300000 milliseconds (5 minutes).
            req.Timeout = 5 * 60 * 1000;
            // A failure status or a timeout surfaces here as a WebException.
            WebResponse response = req.GetResponse();

            using (Stream stream = response.GetResponseStream())
            {
                // The body is always decoded with the given encoding, whatever charset the server
                // declares.
                using (StreamReader reader = new StreamReader(stream, encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
