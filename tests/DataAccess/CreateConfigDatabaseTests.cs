/*
 * Creates the configuration database on the local server as the setup dialog does, then checks
 * that the start-up path finds it again from the common server file alone. The existing server
 * file is saved first and restored in finally, or deleted if there was none. The shared server
 * name is set back to "localhost" afterwards, because the other tests expect it.
 */
using System.IO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.DataAccess
{
    public class CreateConfigDatabaseTests
    {
        /// <summary>
        /// The "Baza konfiguracji" steps on the stand-in that tests/run starts ("localhost"; fresh when its data
        /// folder is), then the start-up check of both programs. The server file is put back afterwards.
        /// </summary>
        [Fact]
        public void ConfigurationDatabaseCreatedOnAServerIsFoundByTheStartUpCheck()
        {
            if (LogEx.Instance == null)
                ServiceLogEx.RegisterLogExInstanceStatic();
            string file = CommonDatabaseServerConfiguration.CommonAppDataOutputServerConfigurationFilePath;
            // previousFile is null when no file existed, so the finally block deletes the file
            // this test wrote instead of restoring one.
            string previousFile = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                CommonDatabaseConnectionConfiguration.Instance.SetServerName("localhost");
                Assert.True(CommonDatabaseServerConfiguration.SaveServerNameToConfigurationFile("localhost"));
                Assert.True(CommonLogicScriptCaller.Instance.CreateConfigDatabase("localhost"));

                // With the shared name cleared, the following assert checks that
                // InitAndTestConnection reads "localhost" back from the file.
                CommonDatabaseConnectionConfiguration.Instance.SetServerName(null);
                Assert.True(CommonDatabaseServerConfiguration.InitAndTestConnection(false));
                Assert.Equal("localhost", CommonDatabaseConnectionConfiguration.Instance.ServerName);
                // The newly created database must hold exactly one WebActivationUrl parameter row.
                Assert.Equal(1, ParameterLogicScriptCaller.Instance.SelectParameters("WebActivationUrl").Rows.Count);
            }
            finally
            {
                if (previousFile != null) File.WriteAllText(file, previousFile); else File.Delete(file);
                CommonDatabaseConnectionConfiguration.Instance.SetServerName("localhost");
            }
        }
    }
}
