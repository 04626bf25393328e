/*
 * Flat record of one scraped profile. GithubUserInfoParser reflects over its public properties to
 * produce both the value keys and the values, so adding a property adds a column. The TopRepo and
 * RepoCt properties hold one line per repository, and line i of each refers to the same
 * repository.
 */
using System;

namespace HtmlGather.PageParser.Github
{
    internal class GithubUser
    {
        public String Avatar { get; set; }
        public String Url { get; set; }
        public String UserName { get; set; }
        public String FullName { get; set; }
        public String WorksFor { get; set; }
        public String Location { get; set; }
        public String Email { get; set; }
        public String UserPage { get; set; }
        public String JoinDate { get; set; }

        public String Followers { get; set; }
        public String Starred { get; set; }
        public String Following { get; set; }
        public String Organizations { get; set; }

        public String Contributions { get; set; }
        public String LongestStreak { get; set; }
        public String CurrentStreak { get; set; }

        public String TopRepo { get; set; }
        public String TopRepoUrl { get; set; }
        public String TopRepoStars { get; set; }
        public String TopRepoLanguage { get; set; }
        public String TopRepoDescription { get; set; }

        /// <summary>
        /// These two arrays are passed on as object values, not as text.
        /// </summary>
        public Repository[] Repositories { get; set; }
        public Repository[] RepositoriesContributedTo { get; set; }

        public String RepoCt { get; set; }
        public String RepoCtUrl { get; set; }
        public String RepoCtStars { get; set; }
        public String RepoCtDescription { get; set; }
    }
}
