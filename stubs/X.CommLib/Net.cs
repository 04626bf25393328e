// Stand-in for the maker's X.CommLib (not served by any registry): URL, HTML and HTTP helpers
// that HtmlGather calls. HTML parsing is handed on to HtmlAgilityPack.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.XPath;
using HtmlAgilityPack;

namespace X.CommLib.Net.Miscellaneous
{
    public static class Url
    {
        /// <summary>
        /// An absolute path stays as it is; "/a/b" goes on the base's host; any other path goes
        /// under the base, so ("http://h/user", "following") gives "http://h/user/following".
        /// </summary>
        public static string CombinFullUrl(string baseUrl, string path)
        {
            if (!path.StartsWith("/") && !baseUrl.EndsWith("/"))
                baseUrl += "/";
            return new Uri(new Uri(baseUrl), path).ToString();
        }
    }

    public static class HtmlDocumentHelper
    {
        public static XPathNavigator CreateNavigator(string html)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html);
            return document.CreateNavigator();
        }

        /// <summary>
        /// The trimmed value of the first node the XPath finds; null when it finds none.
        /// </summary>
        public static string GetNodeValue(XPathNavigator navigator, string xpath)
        {
            var node = navigator.SelectSingleNode(xpath);
            return node == null ? null : node.Value.Trim();
        }
    }
}

namespace X.CommLib.Net.WebRequestHelper
{
    public static class WebRequestCtrl
    {
        /// <summary>
        /// Fetches url with an HTTP GET, making up to tryTimes attempts; an HTTP error status
        /// throws. An empty encodingName takes the response's charset (UTF-8 when it names none)
        /// and hands that name back. A null proxy connects directly.
        /// </summary>
        public static string GetWebContent(string url, CookieContainer cookies, ref string encodingName, int tryTimes = 1, IWebProxy proxy = null)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(url);
                    request.CookieContainer = cookies;
                    request.Proxy = proxy;
                    using (var response = (HttpWebResponse)request.GetResponse())
                    using (var stream = response.GetResponseStream())
                    using (var memory = new MemoryStream())
                    {
                        stream.CopyTo(memory);
                        if (string.IsNullOrEmpty(encodingName))
                        {
                            var contentType = response.ContentType ?? string.Empty;
                            var at = contentType.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
                            encodingName = at < 0 ? Encoding.UTF8.WebName : contentType.Substring(at + 8).Split(';')[0].Trim('"', ' ');
                        }
                        return Encoding.GetEncoding(encodingName).GetString(memory.ToArray());
                    }
                }
                catch (WebException)
                {
                    if (attempt >= tryTimes)
                        throw;
                }
            }
        }
    }
}
