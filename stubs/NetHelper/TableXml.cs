// Part of the stand-ins stubs/NetHelper, stubs/Magik and stubs/DMSLibrary (each compiles this file): moves the rows of
// a client-database table between SQL Server (System.Data.SqlClient) and an XML file written by DataTable.WriteXml,
// over a connection string made by ConnectionString.
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace StandIns
{
    internal static class TableXml
    {
        /// <summary>Connection string to the client database with the SQL login; an empty login means Windows authentication.</summary>
        internal static string ConnectionString(string serverName, string databaseName, string applicationName, string userID, string password)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = serverName, InitialCatalog = databaseName, ApplicationName = applicationName };
            if (string.IsNullOrEmpty(userID))
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = userID;
                builder.Password = password ?? string.Empty;
            }
            return builder.ConnectionString;
        }

        /// <summary>Writes the rows the query returns, with their schema, to the file; returns their count.</summary>
        internal static int Export(SqlConnection connection, string tableName, string query, string file, params SqlParameter[] parameters)
        {
            var table = new DataTable(tableName);
            using (var command = new SqlCommand(query, connection))
            {
                command.Parameters.AddRange(parameters);
                using (var reader = command.ExecuteReader())
                    table.Load(reader);
            }
            table.WriteXml(file, XmlWriteMode.WriteSchema);
            return table.Rows.Count;
        }

        /// <summary>Reads a file written by <see cref="Export"/>.</summary>
        internal static DataTable Read(string file)
        {
            var table = new DataTable();
            table.ReadXml(file);
            return table;
        }

        /// <summary>Inserts the row into the table, leaving out the column <paramref name="skip"/> (the identity) and taking the values of <paramref name="values"/> before the row's.</summary>
        internal static void Insert(SqlConnection connection, SqlTransaction transaction, string tableName, DataRow row, string skip, IDictionary<string, object> values)
        {
            var columns = row.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => c != skip).ToList();
            string sql = string.Format("INSERT INTO [dbo].[{0}] ({1}) VALUES ({2})", tableName,
                string.Join(", ", columns.Select(c => "[" + c + "]")), string.Join(", ", columns.Select((c, i) => "@p" + i)));
            using (var command = new SqlCommand(sql, connection, transaction))
            {
                for (int i = 0; i < columns.Count; i++)
                    command.Parameters.AddWithValue("@p" + i, values.TryGetValue(columns[i], out object value) ? value : row[columns[i]]);
                command.ExecuteNonQuery();
            }
        }
    }
}
