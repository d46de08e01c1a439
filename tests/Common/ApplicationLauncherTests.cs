/*
 * DeploySqlModel is expected to report true for "deploy" with too few arguments, without writing
 * the merge output file, and false when the first argument is not "deploy".
 */
using System;
using System.IO;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Common
{
    public class ApplicationLauncherTests
    {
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
