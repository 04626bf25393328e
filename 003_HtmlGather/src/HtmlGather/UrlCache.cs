/*
 * Keeps one run's URLs in a case-insensitive dictionary that maps each URL to a visited flag, with
 * every access locked on that dictionary. URLs are added unvisited, and the caller takes batches
 * of unvisited ones. Success and failure both set the flag to visited. HasMore, Current and Count
 * report progress from the same flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HtmlGather
{
    /// <summary>
    /// 用于保存单次缓存的URLS
    /// </summary>
    public class UrlCache
    { 
        #region Public Methods And Operators

        #region 添加urls

        /// <summary>
        /// Only URLs that are not yet present are added, so a repeated URL keeps its current flag,
        /// even if it is already visited.
        /// </summary>
        public void AddRange(string[] urls)
        {
            lock (this.urlStates)
            {
                Array.ForEach<string>(urls,
                    (url) =>
                    {
                        if (!urlStates.ContainsKey(url))
                        {
                            this.urlStates[url] = false;
                        }
                    });
            }
        }
        #endregion

        #region 分解url

        /// <summary>
        /// Taking a batch does not mark anything, so later calls return the same URLs until they
        /// are reported. If urlNumber is zero or less, the count check after the first entry ends
        /// the loop, so at most one URL is returned.
        /// </summary>
        public string[] ForkWorkUrls(int urlNumber)
        {
            List<string> list = new List<string>();

            lock (this.urlStates)
            {
                foreach (KeyValuePair<string, bool> urlInfo in this.urlStates)
                {
                    if (!urlInfo.Value)
                    {
                        list.Add(urlInfo.Key);
                    }
                    if (list.Count >= urlNumber)
                    {
                        break;
                    }
                }
            }

            return list.ToArray();
        }
        #endregion 
        #region 增加成功或失败的url
        public void AddSuccessfulUrl(string url)
        {
            this.MarkVisited(url);
        }

        /// <summary>
        /// This has the same effect as a success, so a failed URL is never handed out again.
        /// </summary>
        public void AddFailedUrl(string url)
        {
            this.MarkVisited(url);
        }
        #endregion
        

        public UrlCache()
        {
            this.urlStates = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        }
        #endregion
        #region Properties

        public bool HasMore
        {
            get
            {
                lock (this.urlStates)
                {
                    return
                        this.urlStates.Any((item) => !item.Value);
                }
            }
        }

        public int Current
        {
            get
            {
                lock (this.urlStates)
                {
                    return
                        this.urlStates.Count(
                            (item) => item.Value);
                }
            }
        }

        public int Count
        {
            get { lock (this.urlStates) { return this.urlStates.Count; } }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The indexer inserts a URL that was never added, counting it straight away as visited.
        /// </summary>
        private void MarkVisited(string url)
        {
            lock (this.urlStates)
            {
                this.urlStates[url] = true;
            }
        }
        #endregion

        #region private key

        private readonly IDictionary<string, bool> urlStates;
        #endregion
    }
}
