/*
 * Builds a short contact list from crawled GitHub profile CSV data in four passes, each writing a
 * file that the next pass reads. The passes merge the collected files, keep rows that pass a
 * per-row filter, cut the data to a fixed column set, then drop repeated user names and names
 * listed in a text file. Each pass uses a fresh CsvFileHelper whose log messages go to the
 * console. Filtering must come before the column cut, because it reads TopRepoLanguage and the cut
 * drops that column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using X.CommLib.Logs;
using X.CommLib.Office.Csv;
using X.CommLib.Threader;
using System.IO;
using CsvHelper;

namespace HtmlGather.PageParser.Github
{
    public class GitHubUserOperator
    {
        /// <summary>
        /// Copies userFile to simplyFile with only the listed columns; Test prints the count
        /// CombineFiles returns as the number of rows.
        /// </summary>
        private static int SimplifyUserInfo(string userFile, string simplyFile)
        {
            List<string> filteredFields = new List<string>
            {
                "Avatar",
                "Url",
                "UserName",
                "FullName",
                "WorksFor",
                "Location",
                "Email",
                "UserPage",
                "JoinDate",
                "Followers",
                "Starred",
                "Following",
                "Organizations",
                "状态",
                "描述"
            };

            return CreateCsvFileHelper().CombineFiles(simplyFile, new string[] { userFile }, filteredFields);
        }

        private static void Test()
        {
			var gitHubDataFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "gitHub数据");
            var gitHubColletedFolderPath = Path.Combine(gitHubDataFolderPath, "已采集全部数据");
            var dataAnalyseFolderPath = Path.Combine(gitHubDataFolderPath, "数据分析");

            // Every output name carries today's date as yyyy-MM-dd, so runs on different days
            // write separate files while runs on the same day reuse the same names.
            var nowFlag = string.Format("{0:yyyy-MM-dd}", DateTime.Now);

            var fullFilePath = Path.Combine(dataAnalyseFolderPath, string.Format("全部数据 {0}.csv", nowFlag));
            var filterFilePath = Path.Combine(dataAnalyseFolderPath, string.Format("过滤数据 {0}.csv", nowFlag));
            var simplyFilePath = Path.Combine(dataAnalyseFolderPath, string.Format("简化数据 {0}.csv", nowFlag));
            var outFilePath = Path.Combine(dataAnalyseFolderPath, string.Format("导出数据 {0}.csv", nowFlag));

            // OutputFile preloads the names in this text file, one per line, as already seen, so
            // they are dropped from the export just like duplicates.
            var filterFileForOldResults = Path.Combine(gitHubDataFolderPath, "给过爱文的用户列表.txt");

            Directory.CreateDirectory(dataAnalyseFolderPath);

            //生成全部数据
            Console.WriteLine("开始全部数据");
            var totalUserCount = CombineFiles(fullFilePath, gitHubColletedFolderPath);
            Console.WriteLine(string.Format("全部用户数据 {0}条", totalUserCount));
            Console.WriteLine(string.Format("全部用户数据 {0}条", totalUserCount));

            //过滤出有价值的数据
            totalUserCount = FilterUserFile(fullFilePath, filterFilePath);
            Console.WriteLine(string.Format("过滤出用户数据 {0}条", totalUserCount));

            //生成简化数据
            Console.WriteLine("开始简化用户数据");
            totalUserCount = SimplifyUserInfo(filterFilePath, simplyFilePath);
            Console.WriteLine(string.Format("简化用户数据 {0}条", totalUserCount));

            //去除重复的数据
            Console.WriteLine("开始去除重复用户");
            totalUserCount = OutputFile(simplyFilePath, outFilePath, null, filterFileForOldResults);
            Console.WriteLine(string.Format("得到不重复用户 {0}条", totalUserCount));
        }

        /// <summary>
        /// Copies simplyfilePath to outFilePath, keeping only the first row for each value of
        /// uniqueField, which defaults to UserName when null; values are compared ignoring case.
        /// Lines of filterFile, when given, count as already seen, so those users are dropped too.
        /// Example: with filterFile holding "Alice", rows alice, Bob and bob leave only the Bob
        /// row.
        /// </summary>
        private static int OutputFile(string simplyfilePath, string outFilePath, string uniqueField = null, string filterFile = null)
        {
            uniqueField = uniqueField ?? "UserName";

            var valueList = new string[0];

            if (!string.IsNullOrWhiteSpace(filterFile))
            {
                valueList = File.ReadAllLines(filterFile);
            }

            var hashSet = new HashSet<string>(valueList, StringComparer.OrdinalIgnoreCase);

            var filterFunc = new Func<CsvHelper.IReader, bool>(reader =>
            {
                var uniqueValue = reader.GetField<string>(uniqueField);

                // HashSet.Add returns false for a value already present, so the delegate answers
                // true only the first time a value appears.
                return hashSet.Add(uniqueValue);
            });

            return CreateCsvFileHelper().CombineFiles(outFilePath, new string[] { simplyfilePath }, null, filterFunc);
        }

        /// <summary>
        /// Keeps only rows that have an email, whose 状态 column equals 成功 exactly, whose Location
        /// contains one of the city spellings, and whose TopRepoLanguage contains php or
        /// javascript. The checks stop at the first one that fails.
        /// </summary>
        private static int FilterUserFile(string fullFilePath, string filterFilePath)
        {
            string[] allowLocations = new string[]{
					"杭州",
					"上海",
					"hangzhou",
					"hangzou",
					"hanzhou",
					"hanzou",
					"shanghai",
					"shanhai",
					"sanghai",
					"sanhai"
			};

            string[] skills = new string[]{
					"php",
					"javascript"
			};

            var filterFunc = new Func<CsvHelper.IReader, bool>(reader =>
            {
                var email = reader.GetField<string>("Email");
                if (string.IsNullOrWhiteSpace(email))
                    return false;

                var state = reader.GetField<string>("状态");
                if (state != "成功")
                    return false;

                var location = reader.GetField<string>("Location");
                if (!ValueInArray(location, allowLocations))
                    return false;

                // TopRepoLanguage holds the languages of every popular repository, one line per
                // repository, so one matching repository is enough.
                var mostSkill = reader.GetField<string>("TopRepoLanguage");
                if (!ValueInArray(mostSkill, skills))
                    return false;

                return true;
            });

            return CreateCsvFileHelper().CombineFiles(filterFilePath, new string[] { fullFilePath }, null, filterFunc);
        }

        /// <summary>
        /// Returns true when any entry occurs inside value, ignoring case; for example "Hangzhou,
        /// China" contains "hangzhou". An empty array gives false.
        /// </summary>
        private static bool ValueInArray(string value, string[] valueArray)
        {
            Func<string, bool> containFunc = checkValue => value.IndexOf(checkValue, StringComparison.OrdinalIgnoreCase) != -1;

            return valueArray.Any(checkValue => containFunc(checkValue));
        }

        private static CsvFileHelper CreateCsvFileHelper()
        {
            var helper = new CsvFileHelper();

            helper.OnLogginEvent += (sender, args) => Console.WriteLine(args.Message);

            return helper;
        }

        internal static int CombineFiles(string combineFile, string directory)
        {
            var helper = CreateCsvFileHelper();

            return helper.Combine(combineFile, directory);
        }
    }
}
