using System;
using System.IO;
using System.Linq;
using System.Reflection;
using HtmlGather.PageParser;
using HtmlGather.PageParser.Github;
using Xunit;

namespace HtmlGather.Tests
{
    /// <summary>
    /// The CSV tools of 002 on their own fixed folders, moved under a temporary folder: the desktop
    /// through XDG_DESKTOP_DIR (Mono), the user-list folder through the current directory.
    /// </summary>
    public class CsvToolTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public CsvToolTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void UserOperatorExportsFilteredUniqueUsers()
        {
            // The export is looked for under these folder names below the redirected desktop.
            var dataFolder = Path.Combine(folder, "gitHub数据");
            var collected = Directory.CreateDirectory(Path.Combine(dataFolder, "已采集全部数据")).FullName;
            const string header = "UserName,Email,状态,Location,TopRepoLanguage\n";
            // The quoted language field spans two lines. ALICE repeats alice in other case, and
            // only one alice row is expected.
            File.WriteAllText(Path.Combine(collected, "a.csv"), header +
                "alice,a@x,成功,Hangzhou,\"C#\nJavaScript\"\n" +
                "bob,,成功,Shanghai,php\n" +
                "carol,c@x,失败,Shanghai,php\n" +
                "dave,d@x,成功,Beijing,php\n" +
                "erin,e@x,成功,上海,Go\n" +
                "ALICE,a2@x,成功,杭州,php\n");
            File.WriteAllText(Path.Combine(collected, "b.csv"), header +
                "frank,f@x,成功,shanghai,PHP\n" +
                "grace,g@x,成功,Hangzhou China,javascript\n");
            // FRANK is listed in upper case; frank must not appear in the export.
            File.WriteAllText(Path.Combine(dataFolder, "给过爱文的用户列表.txt"), "FRANK\n");

            var desktop = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            // Redirects the desktop for this call only; finally restores it for other tests.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", folder);
            try
            {
                // Test is private and static, so it is invoked through reflection.
                typeof(GitHubUserOperator).GetMethod("Test", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            }

            // Exactly one export file is expected. Its name has a variable part matched by the
            // wildcard.
            var lines = File.ReadAllLines(Directory.GetFiles(Path.Combine(dataFolder, "数据分析"), "导出数据 *.csv").Single());
            var columns = lines[0].Split(',');
            var rows = lines.Skip(1).Select(line => line.Split(','))
                .Select(row => row[Array.IndexOf(columns, "UserName")] + " " + row[Array.IndexOf(columns, "Email")]);
            Assert.Equal(new[] { "alice a@x", "grace g@x" }, rows.OrderBy(row => row));
        }

        [Fact]
        public void UserListSkipsHeaderRows()
        {
            // Off Windows this drive path is not rooted, so it becomes a single folder name under
            // folder. That is why the current directory is set to folder below.
            var homeDir = Directory.CreateDirectory(Path.Combine(folder, @"d:\Users\elnonia\Desktop\gitHub用户 列表")).FullName;
            const string header = "url,用户,状态,描述\n";
            // The user field holds several CRLF-separated users, and the second link has none.
            File.WriteAllText(Path.Combine(homeDir, "one.csv"), header + "http://h/a/following,\"alice\r\nbob\r\n\",s,\nhttp://h/b/following,,s,\n");
            File.WriteAllText(Path.Combine(homeDir, "two.csv"), header + "http://h/c/following,\"carol\r\nAlice\",s,\n");
            // An empty file adds neither a header nor a link.
            File.WriteAllText(Path.Combine(homeDir, "empty.csv"), string.Empty);

            var currentDirectory = Environment.CurrentDirectory;
            var console = Console.Out;
            var output = new StringWriter();
            Environment.CurrentDirectory = folder;
            Console.SetOut(output);
            try
            {
                ParserTests.CombineUserList();
            }
            finally
            {
                Console.SetOut(console);
                Environment.CurrentDirectory = currentDirectory;
            }

            // 2 + 1 data rows make 3 links, with the header rows excluded. The b link carries no
            // users.
            Assert.Contains("共有链接 3条，无用户链接 1条", output.ToString());
            Assert.Contains("共得到用户 3人", output.ToString());
            // Alice folds into alice, so 4 names give 3 users.
            Assert.Equal(new[] { "alice", "bob", "carol" }, File.ReadAllLines(Path.Combine(homeDir, "userFullList.txt")).OrderBy(user => user));
        }

        [Fact]
        public void FollowUrlSplitGivesFullUrlsOfListedUsers()
        {
            const string userListFile = @"D:\Users\elnonia\Desktop\gitHub用户 列表\github 20151009 大名单.txt";
            // Same unrooted-path trick as above: the list is written relative to folder.
            File.WriteAllLines(Path.Combine(folder, userListFile), new[] { "alice", "bob" });

            var currentDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                ParserTests.TestSplitAndGetUserFollowUrl();
            }
            finally
            {
                Environment.CurrentDirectory = currentDirectory;
            }

            var written = Directory.GetFiles(folder, "userList.*.txt", SearchOption.AllDirectories).OrderBy(file => file).SelectMany(File.ReadAllLines);
            // Each user gives a following URL and a followers URL, in list order across the split
            // files sorted by name.
            Assert.Equal(new[] { "https://github.com/alice/following", "https://github.com/alice/followers", "https://github.com/bob/following", "https://github.com/bob/followers" }, written);
        }
    }
}
