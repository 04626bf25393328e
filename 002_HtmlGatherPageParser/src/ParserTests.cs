/*
 * Console helpers around the GitHub parsers. One merges user lists from crawled CSV files into a
 * deduplicated name file, and two split a name list into several URL files. A generic routine
 * fetches a start page and every page its parser links to, printing each parsed value. All of them
 * report progress on the console.
 */
using HtmlGather.Common;
using HtmlGather.PageParser.Github;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using X.CommLib.Net.WebRequestHelper;
using X.CommLib.Net.Miscellaneous;
using CsvHelper;
using X.CommLib.Threader;

namespace HtmlGather.PageParser
{
    public class ParserTests
    {
        /// <summary>
        /// Reads every CSV file in homeDir and takes the second column of each data row as
        /// newline-separated user names. Names are collected ignoring case, so "Bob" and "bob"
        /// count once. totalUserCount counts rows, and emptyUserCount counts rows whose column is
        /// blank.
        /// </summary>
        internal static void CombineUserList()
        {
            var homeDir = @"d:\Users\elnonia\Desktop\gitHub用户 列表";
            var outputListFile = Path.Combine(homeDir, "userFullList.txt");

            var csvFileList = Directory.GetFiles(homeDir, "*.csv");
            var userHashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            int emptyUserCount = 0;
            int totalUserCount = 0;

            foreach (var csvFile in csvFileList)
            {
                using (TextReader textReader = new StreamReader(csvFile, Encoding.Default))
                using (var csvReader = new CsvReader(textReader))
                {
                    // The first row is the header, not a list page.
                    if (csvReader.Read())
                        csvReader.ReadHeader();

                    while (csvReader.Read())
                    {
                        var usersValue = csvReader.GetField<string>(1);

                        // Splitting on both \r and \n leaves empty pieces between CRLF pairs;
                        // trimming and dropping empty pieces removes them.
                        Array.ForEach(Array.FindAll(Array.ConvertAll(usersValue.Split('\r', '\n'), user => user.Trim()), user => user.Length > 0), user =>
                        {
                            userHashSet.Add(user);
                        });

                        totalUserCount++;

                        if (string.IsNullOrWhiteSpace(usersValue))
                            emptyUserCount++;
                    }
                }
            }

            File.WriteAllLines(outputListFile, userHashSet);

            Console.WriteLine(string.Format("共有链接 {0}条，无用户链接 {1}条", totalUserCount, emptyUserCount));
            Console.WriteLine(string.Format("共得到用户 {0}人", userHashSet.Count));
        }

        internal static void TestSplitAndGetUserUrl()
        {
            var userListFile = @"D:\Users\elnonia\Desktop\gitHub用户 列表\github 20151009 大名单.txt";

            var getUrlsFunc = new Func<string, string[]>(user => new string[] { Url.CombinFullUrl("https://github.com", user) });
            SplitGitHubUserList(userListFile, getUrlsFunc);
        }

        internal static void TestSplitAndGetUserFollowUrl()
        {
            var userListFile = @"D:\Users\elnonia\Desktop\gitHub用户 列表\github 20151009 大名单.txt";

            // Gives two URLs per user, following first and followers second, so each output file
            // holds twice as many lines as users.
            var getUrlsFunc = new Func<string, string[]>(user => new string[] { Url.CombinFullUrl("https://github.com", user + "/following"), Url.CombinFullUrl("https://github.com", user + "/followers") });
            SplitGitHubUserList(userListFile, getUrlsFunc);
        }

        /// <summary>
        /// Cuts the list into fileNumber consecutive slices of ceil(count / fileNumber) users and
        /// writes slice i as userList.i.txt, expanded through getUrlsFunc. The files go into a
        /// folder named after the list file unless storeDirectory is given. Example: 20 users and 8
        /// files give 3 users per slice; files 0 to 5 get 3, file 6 gets 2, and file 7 is skipped
        /// because its start and end both clamp to 20. An empty list writes no files, and
        /// fileNumber 0 makes the Convert.ToInt32 call throw OverflowException.
        /// </summary>
        private static void SplitGitHubUserList(string userListFile, Func<string, string[]> getUrlsFunc, int fileNumber = 8, string storeDirectory = null)
        {
            var userList = File.ReadAllLines(userListFile);
            var eachLength = Convert.ToInt32(Math.Ceiling((1.0 * userList.Length) / fileNumber));

            if (string.IsNullOrWhiteSpace(storeDirectory))
            {
                var userListDir = Path.GetDirectoryName(userListFile);
                var userListFileName = Path.GetFileNameWithoutExtension(userListFile);

                storeDirectory = Path.Combine(userListDir, userListFileName);
            }

            Directory.CreateDirectory(storeDirectory);

            int totalUrlCount = 0;

            Console.WriteLine(string.Format("共有链接 {0}条", userList.Length));
            Console.WriteLine(string.Format("每文件分配用户 {0}人", eachLength));

            for (int i = 0; i < fileNumber; i++)
            {
                var startIndex = Math.Min(i * eachLength, userList.Length);
                var endIndex = Math.Min((i + 1) * eachLength, userList.Length);

                if (startIndex < endIndex)
                {
                    var eachArray = new string[endIndex - startIndex];
                    Array.Copy(userList, startIndex, eachArray, 0, eachArray.Length);

                    var urlsEnum = eachArray.SelectMany(getUrlsFunc);

                    File.WriteAllLines(Path.Combine(storeDirectory, string.Format("userList.{0}.txt", i)), urlsEnum);

                    // This adds users, not URLs, so the final line compares the input count with
                    // the number of users written.
                    totalUrlCount += eachArray.Length;
                }
            }

            Console.WriteLine(string.Format("{0} ==> {1}", userList.Length, totalUrlCount));
            Console.WriteLine("处理完成");
        }

        /// <summary>
        /// Crawls breadth-first from firstUrl: it downloads the head of urlList, creates a new
        /// parser of type T, queues that parser's next URLs and prints its values before removing
        /// the head. The loop ends once no queued page yields further URLs, and encodeValue is
        /// passed by reference to every request.
        /// </summary>
        internal static void Test<T>(string firstUrl) where T : IPageInfoParser
        {
            var urlList = new List<string> { firstUrl };

            string encodeValue = string.Empty;
            while (urlList.Count > 0)
            {
                var url = urlList[0];

                Console.WriteLine(string.Format("处理：{0}", url));

                var content = WebRequestCtrl.GetWebContent(url, null, ref encodeValue);

                var pageParser = Activator.CreateInstance<T>();
                var urls = pageParser.ParseNextUrls(content, url);
                urlList.AddRange(urls);

                foreach (var nodeValue in pageParser.ParsePageInfoValues(content, url))
                {
                    Console.WriteLine(nodeValue.Key);
                    Console.WriteLine(new string('-', 32));
                    Console.WriteLine(nodeValue.Value);
                    Console.WriteLine(new string('-', 16));
                    Console.WriteLine();
                }
                urlList.RemoveAt(0);
            }

            Console.WriteLine("完成");
        }
    }
}
