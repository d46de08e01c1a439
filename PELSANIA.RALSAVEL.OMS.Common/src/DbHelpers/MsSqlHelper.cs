/*
 * Wraps ADO.NET access to Microsoft SQL Server behind one shared instance. It builds connection
 * strings along with a copy for logs, opens connections with a pool-clearing retry, creates text
 * and stored-procedure commands that carry the configured timeout, adds typed parameters and reads
 * their values back, and fills DataTables and DataSets. The DoAction methods chain these steps: a
 * connection is created and opened, a command is made on it, a caller's delegate runs, and a
 * failure is logged and rethrown as an ApplicationException whose message holds the command text
 * and the parameter values as JSON. Both timeouts are read from application settings once, when
 * the instance is built. Server discovery enumerates the network and sorts local servers and
 * default instances first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

using PELSANIA.RALSAVEL.OMS.Common.Helpers;

using StrHelpers = PELSANIA.RALSAVEL.OMS.Common.Helpers.Strings;


namespace PELSANIA.RALSAVEL.OMS.Common.DbHelpers
{
	public partial class MsSqlHelper
	{
		/// <summary>
		/// Size -1 is the ADO.NET value for a MAX-length type such as nvarchar(max). The untyped
		/// AddParameter uses it when no size is given.
		/// </summary>
		public const int ParameterSizeMax = -1;
		/// <summary>
		/// Marker meaning "leave Size unset". Int32.MinValue is used because no real size can take
		/// that value.
		/// </summary>
		public const int ParameterSizeUndefined = Int32.MinValue;

		/// <summary>
		/// A precision of 0 makes the private typed AddParameter skip both Precision and Scale.
		/// </summary>
		public const Byte ParameterPrecisionUndefined = 0;
		public const Byte ParameterScaleUndefined = 0;


		#region Singleton Pattern (droga par. klasa child musi mieć konstruktor prywatny, najlepiej całe ciało klasy wrzucić jako zagnieżdżoną, private, sealed)

		/// <summary>
		/// Always returns the single MsSqlHelper created by the nested class. Subclasses can reach
		/// the protected constructor, but this property still yields an object of the base type.
		/// </summary>
		public static MsSqlHelper Instance
		{
			get { return MsSqlHelperSingletonChild.ParentSingletonInstance; }
		}

		/// <summary>
		/// Holds the instance in a static readonly field, so the CLR creates it once,
		/// thread-safely, during type initialisation. The private constructor keeps the nested
		/// class itself from being instantiated.
		/// </summary>
		private sealed class MsSqlHelperSingletonChild
		{
			private MsSqlHelperSingletonChild() { }

			internal static readonly MsSqlHelper ParentSingletonInstance = new MsSqlHelper();
		}

		#endregion


		#region Fields

		/// <summary>
		/// Read from appSettings when the instance is built, defaulting to 5 seconds. The
		/// GetConnectionString and CreateConnection overloads that take no explicit timeout write
		/// it as Connection Timeout.
		/// </summary>
		private Int32 sqlConnectionTimeoutSeconds = NameValueCollectionExtensions.ConfigurationAppSettings.GetInt32("MsSqlHelper.sqlConnectionTimeoutSeconds", 5);
		/// <summary>
		/// Defaults to 5000 seconds. GetCommand applies it to every command, replacing the ADO.NET
		/// default of 30 seconds, so long scripts and procedures are not cut off.
		/// </summary>
		private Int32 sqlCommandTimeoutSeconds = NameValueCollectionExtensions.ConfigurationAppSettings.GetInt32("MsSqlHelper.sqlCommandTimeoutSeconds", 5000);

		#endregion


		protected MsSqlHelper() { }


		#region LogEx block

		/// <summary>
		/// Virtual, so a subclass can route messages elsewhere or return null to suppress dialogs.
		/// HandleShowErrorMessage checks for null before using it.
		/// </summary>
		public virtual ILogEx LogExInstance
		{
			get { return LogEx.Instance; }
		}

		/// <summary>
		/// Logs the exception, then shows it with the script name passed through
		/// PathHelper.GetFileName. Each step sits in its own empty catch, so a failing logger or
		/// dialog never escapes, and a null exception does nothing.
		/// </summary>
		public virtual void HandleScriptException(Exception ex, string errorCaption, string scriptName)
		{
			if (ex != null)
			{
				try { Log.WriteError(ex); }
				catch { }

				try
				{
					string captionText = String.IsNullOrEmpty(errorCaption) ? "Błąd wykonania skryptu" : errorCaption;
					string messageText = String.Format("Podczas wykonania skryptu SQL wystąpił błąd.{0}{0}{0}Komunikat wyjątku:{0}{1}{0}Nazwa skryptu:{2}",
						 Environment.NewLine, ex.Message, PathHelper.GetFileName(scriptName));

					HandleShowErrorMessage(messageText, captionText);

				}
				catch { }
			}
		}

		/// <summary>
		/// Same flow as the overload above, with no script-name line in the message.
		/// </summary>
		public virtual void HandleScriptException(Exception ex, string errorCaption)
		{
			if (ex != null)
			{
				try { Log.WriteError(ex); }
				catch { }

				try
				{
					string captionText = String.IsNullOrEmpty(errorCaption) ? "Błąd wykonania skryptu" : errorCaption;
					string messageText = String.Format("Podczas wykonania skryptu SQL wystąpił błąd.{0}{0}{0}Komunikat wyjątku:{0}{1}",
						 Environment.NewLine, ex.Message);

					HandleShowErrorMessage(messageText, captionText);
				}
				catch { }
			}
		}

		/// <summary>
		/// Shows the text with an OK button and an error icon when LogExInstance is non-null. Any
		/// exception from displaying it is swallowed.
		/// </summary>
		protected virtual void HandleShowErrorMessage(string messageText, string messageCaption)
		{
			try { if (LogExInstance != null) LogExInstance.ShowMessage(messageText, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error); }
			catch { }
		}

		#endregion


		#region SqlServers block

		/// <summary>
		/// ServerName and InstanceName are columns of the table returned by
		/// SqlDataSourceEnumerator. The other three are computed columns that
		/// GetAvailbleSqlServersTableWithFullName adds.
		/// </summary>
		private static class SqlServersFieldNames
		{
			public const string ServerName = "ServerName";
			public const string InstanceName = "InstanceName";
			public const string IsDefaultInstance = "IsDefaultInstance";
			public const string IsLocal = "IsLocal";
			public const string FullName = "FullName";
		}


		/// <summary>
		/// Shorthand that falls back to "localhost" when no server is found.
		/// </summary>
		public List<String> GetAvailbleSqlServerNames()
		{
			return GetAvailbleSqlServerNames(true);
		}

		public List<String> GetAvailbleSqlServerNames(bool addLocalhostIfEmpty)
		{
			DataTable dt = GetAvailbleSqlServersTableWithFullName();
			// When enumeration fails or finds nothing, dt is an empty table without a FullName
			// column. The count > 0 guard below keeps that column from being read.
			Int32 count = dt.Rows.Count;

			List<String> serverNames = new List<string>(count);
			// Reads the rows through DefaultView, so the sort set below (local first, default
			// instance first) gives the order of this list.
			if (count > 0) foreach (DataRowView row in dt.DefaultView) serverNames.Add(GetClassValue<string>(row[SqlServersFieldNames.FullName]));

			// With addLocalhostIfEmpty the result always has at least one entry. With false, an
			// empty list is returned.
			if ((serverNames == null || !serverNames.Any()) && addLocalhostIfEmpty) serverNames = new List<string> { "localhost" };

			return serverNames;
		}

		/// <summary>
		/// Only the DefaultView is sorted; the rows themselves stay in enumeration order. The three
		/// computed columns are added only when there are rows, so an empty result keeps the
		/// enumerator's schema.
		/// </summary>
		public DataTable GetAvailbleSqlServersTableWithFullName()
		{
			string machineName = Environment.MachineName;

			DataTable dt = GetAvailbleSqlServersTable();
			if (dt != null && dt.Rows.Count > 0)
			{
				dt.Columns.Add(SqlServersFieldNames.IsDefaultInstance, typeof (Boolean));
				dt.Columns.Add(SqlServersFieldNames.IsLocal, typeof(Boolean));
				dt.Columns.Add(SqlServersFieldNames.FullName, typeof(String));

				String serverName, instanceName; Boolean isDefaultInstance;
				foreach (DataRow row in dt.Rows)
				{
					serverName = GetClassValue<string>(row[SqlServersFieldNames.ServerName]);
					instanceName = GetClassValue<string>(row[SqlServersFieldNames.InstanceName]);
					isDefaultInstance = String.IsNullOrEmpty(instanceName);

					row[SqlServersFieldNames.IsDefaultInstance] = isDefaultInstance;
					// Compares with the machine name ignoring case, so a server reported as "pc1"
					// on host "PC1" counts as local. Names such as "localhost" or "." would not
					// match.
					row[SqlServersFieldNames.IsLocal] = machineName.Equals(serverName, StringComparison.OrdinalIgnoreCase);
					// Example: ServerName "PC1" with InstanceName "SQLEXPRESS" gives
					// "PC1\SQLEXPRESS". A null or empty instance gives just "PC1", the form used
					// for a default instance.
					row[SqlServersFieldNames.FullName] = serverName + (!isDefaultInstance ? "\\" + instanceName : "");
				}

				// True sorts after False, so DESC puts local servers first and default instances
				// before named ones. Ties are then ordered by server name and instance name.
				dt.DefaultView.Sort = String.Format("{0} DESC, {1} DESC, {2} ASC, {3} ASC",
					SqlServersFieldNames.IsLocal, SqlServersFieldNames.IsDefaultInstance, SqlServersFieldNames.ServerName, SqlServersFieldNames.InstanceName);
			}

			return dt;
		}

		protected DataTable GetAvailbleSqlServersTable()
		{
			// Broadcasts on the network to find servers. It can take several seconds and may miss
			// servers behind firewalls or with the Browser service stopped. Where enumeration is
			// not available (Mono throws NotImplementedException) or fails, the error is logged
			// and an empty table is returned, so callers fall back to localhost.
			try { return SqlDataSourceEnumerator.Instance.GetDataSources(); }
			catch (Exception ex)
			{
				Log.WriteError(ex);
				return new DataTable();
			}
		}

		#endregion


		#region Connection methods

		public Int32 SqlConnectionTimeoutSeconds
		{
			get { return sqlConnectionTimeoutSeconds; }
		}

		public Int32 SqlCommandTimeoutSeconds
		{
			get { return sqlCommandTimeoutSeconds; }
		}

		/// <summary>
		/// Parses the given string. The builder throws ArgumentException for an unknown keyword or
		/// a malformed string.
		/// </summary>
		public SqlConnectionStringBuilder GetConnectionStringBuilder(string connectionString)
		{
			return new SqlConnectionStringBuilder(connectionString);
		}

		/// <summary>
		/// Builds from explicit values with the configured connection timeout. The copy for logs is
		/// discarded.
		/// </summary>
		public string GetConnectionString(string serverName, string database, Boolean integratedSecurity, string userID, string password)
		{
			string connectionStringForLog;
			return GetConnectionString(null, serverName, database, integratedSecurity, userID, password, SqlConnectionTimeoutSeconds, out connectionStringForLog);
		}

		/// <summary>
		/// Builds from a configuration object. When SQL authentication is used,
		/// connectionStringForLog receives a copy with the password replaced by "***".
		/// </summary>
		public string GetConnectionString(IDatabaseConnectionConfiguration connectionConfiguration, out string connectionStringForLog)
		{
			return GetConnectionString(null, connectionConfiguration.ServerName, connectionConfiguration.DatabaseName,
				connectionConfiguration.IntegratedSecurity, connectionConfiguration.UserID, connectionConfiguration.Password, SqlConnectionTimeoutSeconds, out connectionStringForLog);
		}

		/// <summary>
		/// serverName is required even when configurationKey is given, because the check comes
		/// before the key branch. A key that is missing from the connectionStrings section yields
		/// null for both the result and the log copy.
		/// </summary>
		public string GetConnectionString(string configurationKey, string serverName, string database, Boolean integratedSecurity, string userID, string password, Int32? connectionTimeoutSeconds, out string connectionStringForLog)
		{
			if (String.IsNullOrEmpty(serverName)) throw new ArgumentNullException("serverName", "Argument serverName jest wymagany. Nie można utworzyć connection string.");

			Int32? tcpPort = null;
			// The last ':' or ',' separates server from port. Example: "db01,1433" gives index 4,
			// port text "1433", tcpPort 1433 and serverName "db01". A separator at position 0 or
			// at the end is ignored, and serverName stays whole when GetNullableInt32 yields no
			// value.
			int index = serverName.LastIndexOfAny(":,".ToCharArray());
			if (0 < index && index < (serverName.Length - 1))
			{
				string portText = serverName.Substring(index + 1).Trim();
				if (!String.IsNullOrEmpty(portText))
				{
					tcpPort = StrHelpers.GetNullableInt32(portText);
					if (tcpPort.HasValue) serverName = serverName.Substring(0, index).Trim();
				}
			}

			// Without a key, the string is built from the parts. With a key, it is taken as stored
			// in the connectionStrings configuration section.
			var connStr = String.IsNullOrEmpty(configurationKey) ?
				GetConnectionStringEx(serverName, tcpPort, database, integratedSecurity, userID, password, connectionTimeoutSeconds)
				:
				System.Configuration.ConfigurationManager.ConnectionStrings[configurationKey] != null ?
					System.Configuration.ConfigurationManager.ConnectionStrings[configurationKey].ConnectionString
					:
					null
				;

			// A masked copy is rebuilt only in the explicit-values, SQL-authentication case. With
			// integrated security there is no password to hide, and a configured string is passed
			// on as stored.
			connectionStringForLog = String.IsNullOrEmpty(configurationKey) && !integratedSecurity ?
				GetConnectionStringEx(serverName, tcpPort, database, integratedSecurity, userID, "***", connectionTimeoutSeconds)
				:
				connStr
      ;
			return connStr;
		}

		private string GetConnectionStringEx(string serverName, Int32? tcpPort, string database, Boolean integratedSecurity, string userID, string password, Int32? connectionTimeoutSeconds)
		{
			// Application Name is taken from the assembly title, so server-side sessions show
			// which program connected. It is omitted when the title is empty.
			string appName = AssemblyHelper.AssemblyTitle;

			// When a port is known it is appended as "server,port" and, on Windows, the TCP network
			// library is forced (Mono's SqlClient refuses that keyword and always uses TCP). Each
			// value passes through GetSafeConnectionStringValue so that ';' or '=' in
			// it cannot inject extra keywords.
			return String.Format("Data Source={0}{1};", StrHelpers.GetSafeConnectionStringValue(serverName), tcpPort.HasValue ? String.Format(Environment.OSVersion.Platform == PlatformID.Win32NT ? ",{0};Network Library=DBMSSOCN" : ",{0}", StrHelpers.ToInvariantCultureString(tcpPort)) : null)
				 + String.Format("Initial Catalog={0};", StrHelpers.GetSafeConnectionStringValue(database))
				 + (integratedSecurity ? "Integrated Security=True;" : String.Format("User ID={0};Password={1};", StrHelpers.GetSafeConnectionStringValue(userID), StrHelpers.GetSafeConnectionStringValue(password)))
				 + "MultipleActiveResultSets=True;"
				 + (!String.IsNullOrEmpty(appName) ? String.Format("Application Name={0};", StrHelpers.GetSafeConnectionStringValue(appName)) : null)
				 + (connectionTimeoutSeconds.HasValue ? String.Format("Connection Timeout={0};", StrHelpers.ToInvariantCultureString(connectionTimeoutSeconds)) : null);
		}

		/// <summary>
		/// Any failure is rethrown as an ApplicationException whose message contains
		/// connectionStringForLog rather than connectionString. The caller owns the returned
		/// connection and must dispose it.
		/// </summary>
		public SqlConnection CreateConnection(string connectionString, bool open, string connectionStringForLog)
		{
			SqlConnection connection = null;
			try
			{
				// łączę się z bazą danych
				connection = new SqlConnection(connectionString);

				// With open false the connection is returned closed. ExecuteNonQuery, GetScalar
				// and SqlDataAdapter.Fill open such a connection on demand.
				if (open)
				{
					// otwieram połączenie
					connection = OpenConnection(connection);
				}
			}
			catch (SqlException ex)
			{
				throw new ApplicationException(String.Format("Błąd SQL podczas próby połączenia z bazą MS SQL.{0}{0}Komunikat wyjątku:{0}{1}{0}{0}Connection String:{0}{2}",
					 Environment.NewLine, ex.Message, connectionStringForLog), ex);
			}
			catch (Exception ex)
			{
				throw new ApplicationException(String.Format("Błąd podczas próby połączenia z bazą MS SQL.{0}{0}Komunikat wyjątku:{0}{1}{0}{0}Connection String:{0}{2}",
					 Environment.NewLine, ex.Message, connectionStringForLog), ex);
			}

			return connection;
		}

		/// <summary>
		/// Tworzy i otwiera połączenie SQL, używając IDatabaseConnectionConfiguration.
		/// </summary>
		public SqlConnection CreateConnection(IDatabaseConnectionConfiguration connectionConfiguration, bool open)
		{
			string connectionStringForLog;
			return CreateConnection(connectionConfiguration, open, out connectionStringForLog);
		}

		/// <summary>
		/// Builds the connection string with the configured connection timeout and passes the log
		/// copy both to CreateConnection and back to the caller.
		/// </summary>
		public SqlConnection CreateConnection(IDatabaseConnectionConfiguration connectionConfiguration, bool open, out string connectionStringForLog)
		{
			var connectionString = GetConnectionString(null, connectionConfiguration.ServerName, connectionConfiguration.DatabaseName,
				connectionConfiguration.IntegratedSecurity, connectionConfiguration.UserID, connectionConfiguration.Password,
				SqlConnectionTimeoutSeconds, out connectionStringForLog);

			return CreateConnection(connectionString, open, connectionStringForLog);
		}

		#endregion


		#region Command methods

		/// <summary>
		/// The command is not disposed here, so the caller owns it. Its timeout is
		/// SqlCommandTimeoutSeconds.
		/// </summary>
		public SqlCommand GetCommand(string commandText, CommandType commandType, SqlConnection connection)
		{
			return new SqlCommand(commandText, connection) { CommandType = commandType, CommandTimeout = SqlCommandTimeoutSeconds };
		}

		public SqlCommand GetTextCommand(string commandText, SqlConnection connection)
		{
			return GetCommand(commandText, CommandType.Text, connection);
		}

		public SqlCommand GetSpuCommand(string spuName, SqlConnection connection)
		{
			return GetCommand(spuName, CommandType.StoredProcedure, connection);
		}

		/// <summary>
		/// Creates a stored-procedure command with empty text. CommandText must be set before the
		/// command runs.
		/// </summary>
		public SqlCommand GetEmptySpuCommand(SqlConnection connection)
		{
			return GetSpuCommand(String.Empty, connection);
		}

		#endregion


		#region DataTable methods

		/// <summary>
		/// Używa SqlDataAdapter i zwraca DataTable.
		/// </summary>
		public DataTable GetDataTable(string spuName, SqlConnection connection)
		{
			return GetDataTable(GetSpuCommand(spuName, connection));
		}

		/// <summary>
		/// The adapter is disposed after Fill, but the command is not. Fill opens a closed
		/// connection and closes it again afterwards, and it leaves an already open connection
		/// open.
		/// </summary>
		public DataTable GetDataTable(SqlCommand command)
		{
			using (SqlDataAdapter adapter = new SqlDataAdapter(command)) return GetDataTable(adapter);
		}

		/// <summary>
		/// Only the first result set is loaded. With no rows, the table still receives the column
		/// schema.
		/// </summary>
		public DataTable GetDataTable(SqlDataAdapter dataAdapter)
		{
			DataTable dt = new DataTable();
			// używa SQLDataAdapter aby wypełnić DataTable
			dataAdapter.Fill(dt);

			return dt;
		}

		#endregion


		#region DataSet methods

		/// <summary>
		/// Używa SqlDataAdapter i zwraca DataSet.
		/// </summary>
		public DataSet GetDataSet(string spuName, SqlConnection connection)
		{
			return GetDataSet(GetSpuCommand(spuName, connection));
		}

		public DataSet GetDataSet(SqlCommand command)
		{
			using (SqlDataAdapter adapter = new SqlDataAdapter(command)) return GetDataSet(adapter);
		}

		/// <summary>
		/// Each result set becomes its own table, named Table, Table1 and so on.
		/// </summary>
		public DataSet GetDataSet(SqlDataAdapter dataAdapter)
		{
			DataSet ds = new DataSet();
			// używa SQLDataAdapter aby wypełnić DataSet
			dataAdapter.Fill(ds);

			return ds;
		}

		#endregion


		/// <summary>
		/// Otwiera połączenie z bazą danych.
		/// W razie problemów czyści pule połączeń i otwiera je ponownie.
		/// </summary>
		public SqlConnection OpenConnection(SqlConnection connection)
		{
			try
			{
				connection.Open();
			}
			catch (Exception ex)
			{
				Log.WriteError(ex);

				// Clears every pool in the process, discarding pooled connections that may have
				// gone stale after a server restart or network drop, and then tries once more. A
				// second failure propagates to the caller; only the first is logged.
				SqlConnection.ClearAllPools();
				connection.Open();
			}

			return connection;
		}

		/// <summary>
		/// Wykonuje Procedurę Składowaną (SPU) i uruchamianą przez SqlCommand.
		/// </summary>
		public Int32 ExecuteNonQuery(SqlCommand command)
		{
			bool tempOpenedConnection = false;
			try
			{
				// załóżmy, że połączenie jest otwarte
				// (dużo szybciej zapytać czy połączenie jest otwarte i jak jest, to nie logować, niż jak wykonywać ExecuteNonQuery, które może rzucą wyjątek,
				// od którego borykane jest logowanie może trwać dość długo - a jest to zapewne dość częsty scenariusz)
				if (command.Connection.State == ConnectionState.Closed)
				{
					// Only the Closed state triggers opening. A connection in any other state is
					// used as it is.
					OpenConnection(command.Connection);

					tempOpenedConnection = true;
				}

				// Returns the number of rows affected, which is -1 when the batch runs with SET
				// NOCOUNT ON.
				return command.ExecuteNonQuery();
			}
			finally
			{
				// Closes only a connection this method opened, so a connection the caller opened
				// stays open.
				if (tempOpenedConnection) command.Connection.Close();
			}
		}

		/// <summary>
		/// Wykonuje komendę i zwraca wartość skalarną.
		/// Jeżeli połączenie nie jest otwarte, otwiera je na czas wykonania komendy.
		/// </summary>
		public T GetScalar<T>(SqlCommand command)
		{
			SqlConnection con = command.Connection;
			// załóżmy, że połączenie jest otwarte
			// (dużo szybciej zapytać czy połączenie jest otwarte i jak jest, to nie logować, niż jak wykonywać ExecuteScalar, które może rzucą wyjątek,
			// od którego borykane jest logowanie może trwać dość długo - a jest to zapewne dość częsty scenariusz)
			bool tempOpenedConnection = false;
			try
			{
				// Opens the connection for any state other than Open, whereas ExecuteNonQuery
				// opens it only when it is Closed.
				if (con.State != ConnectionState.Open)
				{
					OpenConnection(con);

					tempOpenedConnection = true;
				}

				// The cast is an unboxing, so it needs the exact stored type: an int column read
				// with T = long throws InvalidCastException. A query that returns no rows gives
				// null, which only a reference type or nullable T accepts.
				return (T)command.ExecuteScalar();
			}
			finally
			{
				if (tempOpenedConnection) con.Close();
			}
		}


		#region Parameters Block

		/// <summary>
		/// command.Parameters[name] throws IndexOutOfRangeException when no parameter has that
		/// name. Typically reads an output parameter after execution.
		/// </summary>
		public TOtherStruct? GetParameterNullableStructAsNullableEnumValue<TStruct, TOtherStruct>(SqlCommand command, string name) where TStruct : struct where TOtherStruct : struct
		{
			return GetNullableStructAsNullableEnumValue<TStruct, TOtherStruct>(command.Parameters[name].Value);
		}

		public TStruct? GetParameterNullableStructValue<TStruct>(SqlCommand command, string name) where TStruct : struct
		{
			return GetNullableStructValue<TStruct>(command.Parameters[name].Value);
		}

		public TEnum GetParameterStructAsEnumValue<TStruct, TEnum>(SqlCommand command, string name) where TStruct : struct where TEnum : struct
		{
			return GetStructAsEnumValue<TStruct, TEnum>(command.Parameters[name].Value);
		}

		public TStruct GetParameterStructValue<TStruct>(SqlCommand command, string name) where TStruct : struct
		{
			return GetStructValue<TStruct>(command.Parameters[name].Value);
		}

		/// <summary>
		/// Uses an as-cast, so DBNull or a value of another type yields null instead of throwing.
		/// </summary>
		public TClass GetParameterClassValue<TClass>(SqlCommand command, string name) where TClass : class
		{
			return command.Parameters[name].Value as TClass;
		}

		/// <summary>
		/// Example: a TINYINT value 2 with an enum that defines 2 gives that member, while 9 with
		/// no such member gives null. A missing value also gives null. Flag combinations that are
		/// not declared members fail Enum.IsDefined and become null too.
		/// </summary>
		public TEnum? GetNullableStructAsNullableEnumValue<TStruct, TEnum>(object value) where TStruct : struct where TEnum : struct
		{
			TStruct? structValue = GetNullableStructValue<TStruct>(value);
			if (!structValue.HasValue) return null;
			TEnum enumValue = GetStructValueAsEnumValue<TStruct, TEnum>(structValue.Value);
			return Enum.IsDefined(typeof (TEnum), enumValue) ? enumValue : (TEnum?) null;
		}

		public DateTime? GetNullableUtcAsLocalTimeValue(object value)
		{
			return StrHelpers.GetNullableUtcAsLocalTimeValue(GetNullableStructValue<DateTime>(value));
		}

		/// <summary>
		/// Rzutuje SQL type jako BIT (dotNet bool?) lub TINYINT (dotNet byte?) na właściwy enum.
		/// </summary>
		public TEnum GetStructAsEnumValue<TStruct, TEnum>(object value) where TStruct : struct where TEnum : struct
		{
			return GetStructValueAsEnumValue<TStruct, TEnum>(GetStructValue<TStruct>(value));
		}

		/// <summary>
		/// Enum.ToObject converts the number without checking that the enum defines it. Only the
		/// nullable path above filters out undefined values.
		/// </summary>
		private TEnum GetStructValueAsEnumValue<TStruct, TEnum>(TStruct structValue) where TStruct : struct where TEnum : struct
		{
			return (TEnum)Enum.ToObject(typeof(TEnum), structValue);
		}

		/// <summary>
		/// Rzutuje wartość na typ strukturalny TStruct.
		/// </summary>
		public TStruct GetStructValue<TStruct>(object value) where TStruct : struct
		{
			// Plain unboxing: the boxed value must be exactly TStruct, so a byte read as int
			// throws, and so does a null or DBNull value.
			return (TStruct)value;
		}

		/// <summary>
		/// Zwraca klasowąwartość parametru przekonwertowaną do klasowego typu generycznego TClass.<br />
		/// Jeżeli nie finalne typy nie mogą poradzić sobie z konwertowaniem im przekazanym, to zwrócone zostanie NULL.
		/// </summary>
		public TClass GetClassValue<TClass>(object value) where TClass : class
		{
			// (finalne) typy dowolny, string, wszystkie klasowe nullable maja problem z konwersja (a to ich implementacje musza ja obsłużyć)
			return value as TClass;
		}

		/// <summary>
		/// Obcina, zwraca element do filtra Like.
		/// </summary>
		public string GetStringValueForLikeFilter(object value, int maxLength)
		{
			// A value that is not a string becomes null and is returned as null.
			string result = GetClassValue<string>(value);
			if (!String.IsNullOrEmpty(result))
			{
				// Whitespace-only input is trimmed to an empty string and returned as such.
				result = result.Trim();
				if (!String.IsNullOrEmpty(result))
				{
					if (maxLength > 0)
					{
						// Length is checked after trimming and before wildcards are added. A
						// maxLength of 0 or less disables both the check and the wrapping.
						if (result.Length > maxLength) throw new ArgumentOutOfRangeException("value", String.Format("Długość tekstu ({0}) poza zakresem (maksymalna długość to {1}).", result.Length, maxLength));
					}

					// Text that already contains % is treated as a pattern the caller wrote and is
					// left as it is. Wildcards are added only while the result still fits within
					// maxLength.
					bool wrapByPercentSigns = !result.Contains(@"%") && maxLength >= 2;
					if (wrapByPercentSigns)
					{
						// Example with maxLength 10: "abc" leaves 7 spare characters and becomes
						// "%abc%". A 9-character text leaves 1 and gets only a trailing % (a
						// prefix match). A 10-character text leaves 0 and is returned unwrapped.
						int mReminder = maxLength - result.Length;
						if (mReminder >= 2) result = String.Format("%{0}%", result);
						else if (mReminder >= 1) result = String.Format("{0}%", result);
					}
				}
			}

			return result;
		}


		/// <summary>
		/// Every typed overload ends in the private eight-argument AddParameter, and a null T? is
		/// sent as DBNull.
		/// </summary>
		public SqlParameter AddParameter<T>(SqlCommand command, string name, SqlDbType type, T? value) where T : struct
		{
			return AddParameter<T>(command, name, type, ParameterDirection.Input, ParameterSizeUndefined, value);
		}

		public SqlParameter AddParameter<T>(SqlCommand command, string name, SqlDbType type, Int32 size, T? value) where T : struct
		{
			return AddParameter<T>(command, name, type, ParameterDirection.Input, size, value);
		}

		public SqlParameter AddParameter<T>(SqlCommand command, string name, SqlDbType type, Byte precision, Byte scale, T? value) where T : struct
		{
			return AddParameter<T>(command, name, type, ParameterDirection.Input, precision, scale, value);
		}

		public SqlParameter AddParameter<T>(SqlCommand command, string name, SqlDbType type, ParameterDirection direction, T? value) where T : struct
		{
			return AddParameter<T>(command, name, type, direction, ParameterSizeUndefined, value);
		}

		public SqlParameter AddParameter<T>(SqlCommand command, string name, SqlDbType type, ParameterDirection direction, Int32 size, T? value) where T : struct
		{
			return AddParameter<T>(command, name, type, direction, size, ParameterPrecisionUndefined, ParameterScaleUndefined, value);
		}

		public SqlParameter AddParameter<T>(SqlCommand command, string name, SqlDbType type, ParameterDirection direction, Byte precision, Byte scale, T? value) where T : struct
		{
			return AddParameter<T>(command, name, type, direction, ParameterSizeUndefined, precision, scale, value);
		}

		/// <summary>
		/// Size is set only when given; otherwise the provider infers it from the value. Precision
		/// (18, 2) sets both Precision and Scale, (18, 20) sets only precision, and precision 0
		/// sets neither.
		/// </summary>
		private SqlParameter AddParameter<T>(SqlCommand command, string name, SqlDbType type, ParameterDirection direction, Int32 size, Byte precision, Byte scale, T? value) where T : struct
		{
			var p = new SqlParameter(name, type);
			p.Direction = direction;

			if (size != ParameterSizeUndefined) p.Size = size;

			if (precision > 0)
			{
				p.Precision = precision;
				if (scale <= precision) p.Scale = scale;
			}

			if (value.HasValue) p.Value = value.Value;
			else p.Value = DBNull.Value;

			// Returns the added parameter, so callers can keep it and read an output value after
			// execution.
			return command.Parameters.Add(p);
		}

		public SqlParameter AddParameter(SqlCommand command, string name, SqlDbType type, object value)
		{
			return AddParameter(command, name, type, ParameterDirection.Input, ParameterSizeUndefined, value);
		}

		public SqlParameter AddParameter(SqlCommand command, string name, SqlDbType type, ParameterDirection direction)
		{
			return AddParameter(command, name, type, direction, ParameterSizeUndefined, null);
		}

		public SqlParameter AddParameter(SqlCommand command, string name, SqlDbType type, Int32 size, object value)
		{
			return AddParameter(command, name, type, ParameterDirection.Input, size, value);
		}

		public SqlParameter AddParameter(SqlCommand command, string name, SqlDbType type, ParameterDirection direction, object value)
		{
			return AddParameter(command, name, type, direction, ParameterSizeUndefined, value);
		}

		public SqlParameter AddParameter(SqlCommand command, string name, SqlDbType type, ParameterDirection direction, Int32 size)
		{
			return AddParameter(command, name, type, direction, size, null);
		}

		/// <summary>
		/// Unlike the typed path, an undefined size becomes -1 (MAX) instead of being left for
		/// inference. A null value is stored as DBNull so the parameter is still sent.
		/// </summary>
		public SqlParameter AddParameter(SqlCommand command, string name, SqlDbType type, ParameterDirection direction, Int32 size, object value)
		{
			var p = new SqlParameter(name, type);
			p.Direction = direction;

			if (size != ParameterSizeUndefined) p.Size = size;
			else p.Size = ParameterSizeMax;

			if (value != null) p.Value = value;
			else p.Value = DBNull.Value;

			return command.Parameters.Add(p);
		}

		public SqlParameter AddParameter(SqlCommand command, SqlParameter p)
		{
			// ADO.NET does not send a parameter whose Value is null, which leaves the procedure to
			// use its default or fail with a missing-parameter error. DBNull sends SQL NULL
			// instead.
			if (p.Value == null) p.Value = DBNull.Value;
			return command.Parameters.Add(p);
		}


		/// <summary>
		/// Called by the DoText and DoSpu helpers to record, in their error messages, the values
		/// that went with a failing command.
		/// </summary>
		public string GetAllParametersSimpleJson(SqlCommand command)
		{
			return StrHelpers.GetSimpleJson(GetAllParametersValues(command));
		}

		/// <summary>
		/// Returns null, not an empty dictionary, when the command has no parameters. Keys ignore
		/// case, so two names differing only in case make Add throw ArgumentException. DBNull
		/// values become null.
		/// </summary>
		public Dictionary<string, object> GetAllParametersValues(SqlCommand command)
		{
			Dictionary<string, object> result = null;

			var pCount = command.Parameters.Count;
			for (int i = 0; i < pCount; i++)
			{
				var parameter = command.Parameters[i];
				if (result == null) result = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
				result.Add(parameter.ParameterName, (parameter.Value is DBNull) ? null : parameter.Value);
			}

			return result;
		}

		/// <summary>
		/// Only Output and InputOutput parameters are collected; Input and ReturnValue are skipped.
		/// Returns null when none match.
		/// </summary>
		public Dictionary<string, object> GetOutputParametersValues(SqlCommand command)
		{
			Dictionary<string, object> result = null;

			var pCount = command.Parameters.Count;
			for (int i = 0; i < pCount; i++)
			{
				var parameter = command.Parameters[i];
				if (parameter.Direction == ParameterDirection.Output || parameter.Direction == ParameterDirection.InputOutput)
				{
					if (result == null) result = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
					result.Add(parameter.ParameterName, (parameter.Value is DBNull) ? null : parameter.Value);
				}
			}

			return result;
		}

		public string GetSqlParameterNameFromColumnName(string columnName)
		{
			// Example: "Order Date" becomes "@Order_Date". A name of 128 characters or more is cut
			// to 127 before "@" is added, keeping the result within SQL Server's 128-character
			// identifier limit. Only spaces are replaced.
			string parameterName = (columnName.Length >= 128) ? columnName.Substring(0, 128 - 1) : columnName;
			parameterName = "@" + parameterName.Replace(" ", "_");

			return parameterName;
		}

		public SqlParameter GetSqlParameter(string name, Type type)
		{
			var p = new SqlParameter { ParameterName = name };

			// The DbType converter maps a name string to the enum member, so typeof(Int32).Name
			// "Int32" gives DbType.Int32 and "Guid" gives DbType.Guid. Both branches perform the
			// same conversion; only the else branch logs a failure and wraps it in
			// ApplicationException.
			TypeConverter dbTypeConverter = TypeDescriptor.GetConverter(p.DbType);
			if (dbTypeConverter.CanConvertFrom(type)) p.DbType = (DbType)dbTypeConverter.ConvertFrom(type.Name);
			else
			{
				try
				{
					// w sumie nie wiem czy powyższy if pomaga w ogóle, jeśli taki samy wynik otrzymaem w try-catch
					p.DbType = (DbType)dbTypeConverter.ConvertFrom(type.Name);
				}
				catch (Exception ex)
				{
					Log.WriteError(ex);
					throw new ApplicationException(String.Format("Błąd podczas konwersji typu Type na SqlDbType.{0}{0}Komunikat wyjątku:{0}{1}",
						 Environment.NewLine, ex.Message), ex);
				}
			}
			return p;
		}

		#endregion


		#region DoAction methods block

		/// <summary>
		/// Builds the connection string and its log copy from the configuration, then runs the
		/// action on an opened connection.
		/// </summary>
		public void DoActionOnConfigurationSqlConnection(IDatabaseConnectionConfiguration connectionConfiguration, Action<SqlConnection> actionOnSqlConnection)
		{
			string connectionStringForLog;
			DoActionOnSqlConnection(GetConnectionString(connectionConfiguration, out connectionStringForLog), connectionStringForLog, actionOnSqlConnection);
		}

		/// <summary>
		/// If both steps succeed, message stays null and nothing is thrown. Otherwise
		/// LogErrorAndThrowInnerException logs the failure and throws an ApplicationException that
		/// wraps the original exception.
		/// </summary>
		public void DoActionOnSqlConnection(string connectionString, string connectionStringForLog, Action<SqlConnection> actionOnSqlConnection)
		{
			string message = null;
			Exception innerEx = null;

			try
			{
				using (SqlConnection connection = CreateConnection(connectionString, true, connectionStringForLog))
				{
					try
					{
						actionOnSqlConnection.Invoke(connection);
					}
					catch (Exception ex)
					{
						// Because the error is caught inside the using, Dispose closes the
						// connection before the error is logged and rethrown.
						message = String.Format("Błąd podczas próby wykonania akcji wykorzystującej połączenie MS SQL.{0}{0}Komunikat wyjątku:{0}{1}{0}",
							 Environment.NewLine, ex.Message);
						innerEx = ex;
					}
				}
			}
			catch (Exception ex)
			{
				// Catches CreateConnection failures, which are already ApplicationExceptions and
				// are wrapped a second time here. An exception thrown by Dispose also lands here
				// and replaces a message set by the action.
				message = String.Format("Błąd podczas próby otworzenia połączenia MS SQL.{0}{0}Komunikat wyjątku:{0}{1}", Environment.NewLine, ex.Message);
				innerEx = ex;
			}

			LogErrorAndThrowInnerException(message, innerEx);
		}


		public DataTable GetDataTableBySpuActionOnConfigurationSqlConnection(IDatabaseConnectionConfiguration connectionConfiguration, string spuName)
		{
			return GetDataTableBySpuActionOnConfigurationSqlConnection(connectionConfiguration, spuName, null);
		}

		/// <summary>
		/// Opens a connection, creates a stored-procedure command, lets the optional callback add
		/// parameters, and fills the table. Errors from the inner helper arrive here already
		/// wrapped, so the SqlException ends up two ApplicationExceptions deep.
		/// </summary>
		public DataTable GetDataTableBySpuActionOnConfigurationSqlConnection(IDatabaseConnectionConfiguration connectionConfiguration, string spuName, Action<SqlCommand> prepareSqlCommandAction)
		{
			DataTable result = null;
			DoActionOnConfigurationSqlConnection(connectionConfiguration, connection =>
			{
				DoSpuActionOnSqlCommand(spuName, connection, command =>
				{
					if (prepareSqlCommandAction != null) prepareSqlCommandAction.Invoke(command);
					result = GetDataTable(command);
				});
			});
			return result;
		}

		public DataTable GetDataTableByTextActionOnConfigurationSqlConnection(IDatabaseConnectionConfiguration connectionConfiguration, string commandText, Action<SqlCommand> prepareSqlCommandAction)
		{
			DataTable result = null;
			DoActionOnConfigurationSqlConnection(connectionConfiguration, connection =>
			{
				DoTextActionOnSqlCommand(commandText, connection, command =>
				{
					if (prepareSqlCommandAction != null) prepareSqlCommandAction.Invoke(command);
					result = GetDataTable(command);
				});
			});
			return result;
		}

		/// <summary>
		/// successful is set only after ExecuteNonQuery and afterSqlCommandAction have finished.
		/// afterSqlCommandAction runs while the command still exists, so it can read output
		/// parameters.
		/// </summary>
		public bool ExecuteNonQueryByTextActionOnConfigurationSqlConnection(IDatabaseConnectionConfiguration connectionConfiguration, string commandText, Action<SqlCommand> prepareSqlCommandAction, Action<SqlCommand> afterSqlCommandAction)
		{
			bool successful = false;
			DoActionOnConfigurationSqlConnection(connectionConfiguration, connection =>
			{
				DoTextActionOnSqlCommand(commandText, connection, command =>
				{
					if (prepareSqlCommandAction != null) prepareSqlCommandAction.Invoke(command);
					ExecuteNonQuery(command);
					if (afterSqlCommandAction != null) afterSqlCommandAction.Invoke(command);
					successful = true;
				});
			});
			return successful;
		}


		/// <summary>
		/// Creates a text command on the given connection, runs the action, and disposes the
		/// command. A failing action is reported with the command text and the parameter JSON.
		/// </summary>
		public void DoTextActionOnSqlCommand(string commandText, SqlConnection connection, Action<SqlCommand> textActionOnSqlCommand)
		{
			string message = null;
			Exception innerEx = null;

			try
			{
				using (SqlCommand command = GetTextCommand(commandText, connection))
				{
					try
					{
						textActionOnSqlCommand.Invoke(command);
					}
					catch (SqlException ex)
					{
						// The parameters are serialised inside the using, while the command still
						// exists.
						string parametersJson = GetAllParametersSimpleJson(command);

						message = String.Format("Błąd SQL podczas próby uruchomienia skryptu MS SQL \"{1}\".{0}{0}Komunikat wyjątku:{0}{2}{0}{0}Parametry:{0}{3}.",
							 Environment.NewLine, commandText, ex.Message, parametersJson);
						innerEx = ex;
					}
					catch (Exception ex)
					{
						string parametersJson = GetAllParametersSimpleJson(command);

						message = String.Format("Błąd podczas próby uruchomienia skryptu MS SQL \"{1}\".{0}{0}Komunikat wyjątku:{0}{2}{0}{0}Parametry:{0}{3}.",
							 Environment.NewLine, commandText, ex.Message, parametersJson);
						innerEx = ex;
					}
				}
			}
			catch (Exception ex)
			{
				message = String.Format("Błąd podczas próby utworzenia (lub wykorzystania) obiektu komendy dla procedury MS SQL \"{1}\".{0}{0}Komunikat wyjątku:{0}{2}",
					 Environment.NewLine, commandText, ex.Message);
				innerEx = ex;
			}

			LogErrorAndThrowInnerException(message, innerEx);
		}

		/// <summary>
		/// Same flow as DoTextActionOnSqlCommand, except the command is a stored procedure named by
		/// spuName.
		/// </summary>
		public void DoSpuActionOnSqlCommand(string spuName, SqlConnection connection, Action<SqlCommand> spuActionOnSqlCommand)
		{
			string message = null;
			Exception innerEx = null;

			try
			{
				using (SqlCommand command = GetSpuCommand(spuName, connection))
				{
					try
					{
						spuActionOnSqlCommand.Invoke(command);
					}
					catch (SqlException ex)
					{
						string parametersJson = GetAllParametersSimpleJson(command);

						message = String.Format("Błąd SQL podczas próby uruchomienia procedury MS SQL \"{1}\".{0}{0}Komunikat wyjątku:{0}{2}{0}{0}Parametry:{0}{3}.",
							 Environment.NewLine, spuName, ex.Message, parametersJson);
						innerEx = ex;
					}
					catch (Exception ex)
					{
						string parametersJson = GetAllParametersSimpleJson(command);

						message = String.Format("Błąd podczas próby uruchomienia procedury MS SQL \"{1}\".{0}{0}Komunikat wyjątku:{0}{2}{0}{0}Parametry:{0}{3}.",
							 Environment.NewLine, spuName, ex.Message, parametersJson);
						innerEx = ex;
					}
				}
			}
			catch (Exception ex)
			{
				message = String.Format("Błąd podczas próby utworzenia (lub wykorzystania) obiektu komendy dla procedury MS SQL \"{1}\".{0}{0}Komunikat wyjątku:{0}{2}",
					 Environment.NewLine, spuName, ex.Message);
				innerEx = ex;
			}

			LogErrorAndThrowInnerException(message, innerEx);
		}


		/// <summary>
		/// Does nothing for a null or empty message. With innerEx, it logs the full exception and
		/// throws a new ApplicationException. With only a message, it logs without throwing.
		/// </summary>
		public void LogErrorAndThrowInnerException(string errorMessage, Exception innerEx)
		{
			if (!String.IsNullOrEmpty(errorMessage))
			{
				if (innerEx != null)
				{
					Log.WriteError("{0}. Pełne szczegóły wyjątku: {1}", errorMessage, innerEx);
					throw new ApplicationException(errorMessage, innerEx);
				}
				Log.WriteError("{0}", errorMessage);
			}
		}

		#endregion
	}
}
