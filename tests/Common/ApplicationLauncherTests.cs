using System;
using System.IO;
using System.Linq;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Common
{
    public class ApplicationLauncherTests
    {
        [Fact]
        public void DeployMergeGssMergesTopLevelSqlFilesEachAfterItsGoLine()
        {
            string folder = Path.Combine(Path.GetTempPath(), "mergegss_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "b.sql"), "SELECT 2");
            File.WriteAllText(Path.Combine(folder, "a.sql"), "SELECT 'zażółć'");
            File.WriteAllText(Path.Combine(folder, "note.txt"), "not sql");
            File.WriteAllText(Path.Combine(folder, "sub", "c.sql"), "SELECT 3");
            string output = Path.Combine(folder, "out", "merged.sql");
            try
            {
                Assert.True(ApplicationLauncher.Instance.DeploySqlModel(true, new[] { "deploy", "mergegss", folder, output }));

                string merged = File.ReadAllText(output);
                Assert.Equal("GO -- a.sql" + Environment.NewLine + "SELECT 'zażółć'" + Environment.NewLine
                    + "GO -- b.sql" + Environment.NewLine + "SELECT 2" + Environment.NewLine, merged);
                Assert.Equal(new[] { "SELECT 'zażółć'", "SELECT 2" }, Strings.SplitGss(merged));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DeployWithTooFewArgumentsMergesNothingButIsHandled()
        {
            string output = Path.Combine(Path.GetTempPath(), "mergegss_" + Guid.NewGuid().ToString("N") + ".sql");
            Assert.True(ApplicationLauncher.Instance.DeploySqlModel(true, new[] { "deploy", "mergegss", output }));
            Assert.True(ApplicationLauncher.Instance.DeploySqlModel(true, new[] { "deploy" }));
            Assert.False(File.Exists(output));
            Assert.False(ApplicationLauncher.Instance.DeploySqlModel(true, new[] { "ralsavel" }));
        }
    }
}
