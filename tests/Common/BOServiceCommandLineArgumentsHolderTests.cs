/*
 * The first launch argument must be "ralsavel"; after it, "/switch value" pairs fill the startup
 * context. Any other first argument is refused with an error message.
 */
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Common
{
    public class BOServiceCommandLineArgumentsHolderTests
    {
        [Fact]
        public void RalsavelFirstArgumentIsAcceptedAndSwitchesRead()
        {
            var context = new BOServiceStarupContext();
            string errorMessage;
            // "/mode i" fills ServiceStartupMode and "/by BOK" fills CreatedBy. An accepted launch
            // leaves errorMessage null.
            Assert.True(BOServiceCommandLineArgumentsHolder.CanServiceApplicationLaunch(context, new[] { "ralsavel", "/mode", "i", "/by", "BOK" }, true, false, out errorMessage));
            Assert.Equal("i", context.ServiceStartupMode);
            Assert.Equal("BOK", context.CreatedBy);
            Assert.Null(errorMessage);
        }

        [Fact]
        public void OtherFirstArgumentIsRefused()
        {
            var context = new BOServiceStarupContext();
            string errorMessage;
            Assert.False(BOServiceCommandLineArgumentsHolder.CanServiceApplicationLaunch(context, new[] { "other", "/mode", "i" }, true, false, out errorMessage));
            // After a refusal the switches are not applied, so the context keeps its null mode.
            Assert.Null(context.ServiceStartupMode);
            Assert.NotNull(errorMessage);
        }
    }
}
