/*
 * SplitGss cuts a script at lines that hold only GO, in any case, with surrounding blanks or a
 * trailing "--" comment. GOTO inside a batch is kept.
 */
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Common
{
    public class StringsTests
    {
        [Fact]
        public void SplitGssSplitsOnGoLinesOnly()
        {
            // The final "GO\n\nGO\n" must not produce an empty batch, and the line breaks around
            // each batch are trimmed.
            string script = "CREATE TABLE T (ID INT)\r\ngo\r\nCREATE PROCEDURE P AS\r\n  GOTO done\r\ndone: RETURN\r\n  GO  \nINSERT T VALUES (1)\nGO -- part.sql\n\nGO\n";
            Assert.Equal(new[] { "CREATE TABLE T (ID INT)", "CREATE PROCEDURE P AS\r\n  GOTO done\r\ndone: RETURN", "INSERT T VALUES (1)" }, Strings.SplitGss(script));
        }
    }
}
