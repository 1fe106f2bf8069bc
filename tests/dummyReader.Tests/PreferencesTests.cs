/*
 * Tests the save and load of preferences through settings.ini in Globals.dataDir, with Globals'
 * static fields as the state shared by all three tests. Each test deletes or writes the file,
 * calls ReadPreferences or WritePreferences, and then checks the fields and the file's lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace dummyReader.Tests
{
    /// <summary>
    /// Runs the tests by name, so that FirstStart sees Globals' built-in defaults before Load and
    /// Save change them.
    /// </summary>
    public class ByName : ITestCaseOrderer
    {
        public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
        {
            // "FirstStart", "Load" and "Save" sort in that order, so the tests run in the order
            // they are declared.
            return testCases.OrderBy(test => test.TestMethod.Method.Name);
        }
    }

    /// <summary>
    /// These strings must match ByName's full name and the name of this test assembly.
    /// </summary>
    [TestCaseOrderer("dummyReader.Tests.ByName", "dummyReader.Tests")]
    public class PreferencesTests
    {
        private static string settingsINI = Globals.dataDir + @"\settings.ini";

        [Fact]
        public void FirstStartWritesTheDefaults()
        {
            // File.Delete does not throw where the file is missing, so this also works on a clean
            // run.
            File.Delete(settingsINI);
            Globals.ReadPreferences();

            string[] lines = File.ReadAllLines(settingsINI);
            // Take(3) checks order as well as content: the [MySQL] header comes first, then
            // Server, then Userid.
            Assert.Equal(new[] { "[MySQL]", "Server=localhost", "Userid=Updater" }, lines.Take(3));
            Assert.Contains("Port=3306", lines);
            Assert.Contains("Enabled=True", lines);
            Assert.Equal("localhost", Globals.MySQLServer);
            Assert.Equal(21, Globals.FtpPort);
        }

        [Fact]
        public void LoadReadsEachKeyInItsOwnSection()
        {
            // The file has no Dir key and its FTP Port of "abc" fails int.TryParse, so the test
            // expects these held values to stay.
            Globals.FtpDir = "held";
            Globals.FtpPort = 2121;
            // "Server = db.local" checks trimming, "Password=a=b" splits only at the first '=',
            // and the URL key appears in two sections.
            File.WriteAllLines(settingsINI, new[] {
                "[MySQL]", "Server = db.local", "Port=3307", "Password=a=b", "Params=",
                "[FTP]", "URL=ftp.local", "Port=abc",
                "[Flow]", "URL=flow.local",
                "[Datafeed]", "Read Interval=30", "Enabled=False", "Topics=HL|Local|050|098" });
            Globals.ReadPreferences();

            Assert.Equal("db.local", Globals.MySQLServer);
            Assert.Equal(3307, Globals.MySQLPort);
            Assert.Equal("a=b", Globals.MySQLPassword);
            Assert.Equal("", Globals.MySQLParams);
            Assert.Equal("ftp.local", Globals.FtpUrl);
            Assert.Equal("flow.local", Globals.flowURL);
            Assert.Equal(30, Globals.clockInterval);
            Assert.False(Globals.enabled);
            Assert.Equal("HL|Local|050|098", Globals.topics);
            Assert.Equal("held", Globals.FtpDir);
            Assert.Equal(2121, Globals.FtpPort);
        }

        [Fact]
        public void SaveKeepsOtherLinesAndReadsBack()
        {
            // The blank line ends [MySQL], so added keys go in before it, and the Server key under
            // [Other] must stay unchanged.
            File.WriteAllLines(settingsINI, new[] { "; kept", "[MySQL]", "Server=old", "", "[Other]", "Server=other" });
            Globals.MySQLServer = "saved";
            Globals.MySQLPort = 3310;
            Globals.enabled = true;
            Globals.WritePreferences();
            Globals.MySQLServer = "changed";
            Globals.MySQLPort = 1;
            Globals.enabled = false;
            Globals.ReadPreferences();

            Assert.Equal("saved", Globals.MySQLServer);
            Assert.Equal(3310, Globals.MySQLPort);
            Assert.True(Globals.enabled);
            string[] lines = File.ReadAllLines(settingsINI);
            Assert.Equal("; kept", lines[0]);
            Assert.Equal("Server=other", lines[Array.IndexOf(lines, "[Other]") + 1]);
        }
    }
}
