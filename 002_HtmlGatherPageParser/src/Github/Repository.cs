/*
 * One repository entry stored as page text; Language stays empty unless the repository page was
 * fetched.
 */
using System;

namespace HtmlGather.PageParser.Github
{
    internal class Repository
    {
        public String Language { get; set; }
        public String Stars { get; set; }
        public String Url { get; set; }
        public String Title { get; set; }
        public String Description { get; set; }
    }
}
