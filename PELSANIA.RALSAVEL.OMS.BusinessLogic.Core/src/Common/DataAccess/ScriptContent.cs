using System.Data.SqlClient;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess
{
    /// <summary>
    /// One batch of a script file (the text between GO lines).
    /// </summary>
    public class ScriptContent
    {
        public string Body { get; set; }

        /// <summary>
        /// A text command of the batch with the configured command timeout.
        /// </summary>
        public SqlCommand CreateSqlCommand(SqlConnection connection)
        {
            return MsSqlHelper.Instance.GetTextCommand(Body, connection);
        }
    }
}
