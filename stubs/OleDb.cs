// Stand-in for the Access engine (Jet's OLE DB provider), which exists on Windows only.
// It gives CAccsessData the System.Data.OleDb classes and members it uses and hands every
// statement on to SQLite through Mono.Data.Sqlite: the ".mdb" files are SQLite databases.
// Like Jet it binds "?" markers by position and ignores surplus parameters, returns integers
// as Int32, answers SELECT @@IDENTITY with the last inserted id, joins text with "&", takes
// Mid for a part of a text, and gives SQLite the Jet date functions that the statements use
// (Date, DateAdd, Format, TimeSerial, Year, Month, Day, Weekday, Int, CLng). SQLite's errors
// come back as OleDbException.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbException : Exception
    {
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    public class OleDbConnection
    {
        internal SqliteConnection Sqlite;

        static OleDbConnection()
        {
            foreach (Type function in new Type[] { typeof(JetFormat), typeof(JetDate), typeof(JetDateAdd), typeof(JetCLng), typeof(JetYear),
                typeof(JetMonth), typeof(JetDay), typeof(JetWeekday), typeof(JetInt), typeof(JetTimeSerial) })
            {
                SqliteFunction.RegisterFunction(function);
            }
        }

        public OleDbConnection(string connectionString)
        {
            Match m = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
            // Only Data Source is read here, and Provider and every other keyword are ignored;
            // OleDbConnection chooses its provider from the Provider keyword.
            Sqlite = new SqliteConnection("Data Source=" + m.Groups[1].Value.Trim() + ";Version=3;FailIfMissing=True");
        }

        public void Open()
        {
            try
            {
                Sqlite.Open();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        public void Close()
        {
            Sqlite.Close();
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(Sqlite.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal SqliteTransaction Sqlite;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            Sqlite = transaction;
        }

        public void Commit()
        {
            Sqlite.Commit();
        }

        public void Rollback()
        {
            Sqlite.Rollback();
        }
    }

    public class OleDbParameterCollection
    {
        internal List<object> Values = new List<object>();

        /// <summary>
        /// Nothing is returned here, while OleDb's AddWithValue returns the added OleDbParameter;
        /// as in OleDb, the name plays no part in binding.
        /// </summary>
        public void AddWithValue(string name, object value)
        {
            Values.Add(value);
        }
    }

    public class OleDbCommand
    {
        private OleDbConnection connection;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            this.CommandText = commandText;
            this.connection = connection;
            this.Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }
        /// <summary>
        /// The timeout is stored but never applied to the SQLite command; OleDb's command gives up
        /// after this many seconds.
        /// </summary>
        public int CommandTimeout { get; set; }
        /// <summary>
        /// Build never reads Transaction, so a command runs inside the connection's open
        /// transaction whether it is set or not. OleDb throws InvalidOperationException when a
        /// command on a connection with a pending transaction does not carry it.
        /// </summary>
        public OleDbTransaction Transaction { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        /// <summary>
        /// The SQLite command: "?" markers get the parameters in order, surplus ones are dropped.
        /// </summary>
        internal SqliteCommand Build()
        {
            string sql = Regex.Replace(CommandText.Replace("@@IDENTITY", "last_insert_rowid()").Replace("&", "||"), @"\bMid\(", "substr(");
            SqliteCommand cmd = new SqliteCommand(sql, connection.Sqlite);
            int markers = Regex.Matches(Regex.Replace(sql, "'[^']*'", ""), @"\?").Count;
            for (int i = 0; i < markers && i < Parameters.Values.Count; i++)
            {
                object value = Parameters.Values[i];
                if (value is Enum)
                {
                    value = Convert.ToInt32(value);
                }
                cmd.Parameters.Add(new SqliteParameter() { Value = value });
            }
            return cmd;
        }

        public int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand cmd = Build())
                {
                    return cmd.ExecuteNonQuery();
                }
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        /// <summary>
        /// Disposing does nothing here; each execution builds and disposes its own SQLite command.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class OleDbDataAdapter
    {
        private OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand command)
        {
            this.command = command;
        }

        /// <summary>
        /// Fills (or appends to) the named table; Jet has no wider integer than Int32.
        /// </summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            // The command's connection must already be open, because this Fill never opens it;
            // OleDbDataAdapter.Fill opens a closed connection itself and closes it again
            // afterwards.
            try
            {
                using (SqliteCommand cmd = command.Build())
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            row[i] = reader.IsDBNull(i) ? DBNull.Value : reader.GetValue(i);
                        }
                        rows.Add(row);
                    }
                    DataTable table = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
                    DataColumn[] columns = new DataColumn[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // A declared column keeps its type; an expression takes the type of its values.
                        Type type = reader.GetDataTypeName(i) != "" ? reader.GetFieldType(i) : null;
                        foreach (object[] row in rows)
                        {
                            if (type == null && row[i] != DBNull.Value)
                            {
                                type = row[i].GetType();
                            }
                        }
                        if (type == null || type == typeof(object))
                        {
                            type = typeof(string);
                        }
                        if (type == typeof(string) && reader.GetDataTypeName(i) == "" && rows.Count > 0
                            && rows.TrueForAll(row => row[i] == DBNull.Value || Regex.IsMatch((string)row[i], @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$")))
                        {
                            // a date function's result
                            type = typeof(DateTime);
                        }
                        if (type == typeof(long))
                        {
                            type = typeof(int);
                        }
                        string name = reader.GetName(i);
                        columns[i] = table.Columns.Contains(name) ? table.Columns[name] : table.Columns.Add(name, type);
                    }
                    foreach (object[] row in rows)
                    {
                        for (int i = 0; i < row.Length; i++)
                        {
                            if (row[i] != DBNull.Value && row[i].GetType() != columns[i].DataType)
                            {
                                row[i] = Convert.ChangeType(row[i], columns[i].DataType, CultureInfo.InvariantCulture);
                            }
                        }
                        table.Rows.Add(row);
                    }
                    return rows.Count;
                }
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }
    }

    /// <summary>
    /// Jet's date functions over SQLite's text dates ("yyyy-MM-dd HH:mm:ss").
    /// </summary>
    internal abstract class JetFunction : SqliteFunction
    {
        protected static DateTime ToDate(object value)
        {
            return value is DateTime ? (DateTime)value : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
        }

        protected static string FromDate(DateTime value)
        {
            return value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public override object Invoke(object[] args)
        {
            return Array.Exists(args, a => a == null || a is DBNull) ? DBNull.Value : Call(args);
        }

        protected abstract object Call(object[] args);
    }

    [SqliteFunction(Name = "Format", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class JetFormat : JetFunction
    {
        protected override object Call(object[] args)
        {
            string pattern = args[1].ToString().Replace("mm", "MM").Replace("hh", "HH").Replace("nn", "mm");
            return ToDate(args[0]).ToString(pattern, CultureInfo.InvariantCulture);
        }
    }

    [SqliteFunction(Name = "Date", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal class JetDate : JetFunction
    {
        protected override object Call(object[] args)
        {
            return FromDate(DateTime.Today);
        }
    }

    [SqliteFunction(Name = "DateAdd", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class JetDateAdd : JetFunction
    {
        protected override object Call(object[] args)
        {
            double n = Convert.ToDouble(args[1], CultureInfo.InvariantCulture);
            DateTime d = ToDate(args[2]);
            return FromDate(args[0].ToString() == "n" ? d.AddMinutes(n) : d.AddDays(n));
        }
    }

    [SqliteFunction(Name = "TimeSerial", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class JetTimeSerial : JetFunction
    {
        protected override object Call(object[] args)
        {
            return FromDate(new DateTime(1899, 12, 30).AddHours(Convert.ToDouble(args[0])).AddMinutes(Convert.ToDouble(args[1])).AddSeconds(Convert.ToDouble(args[2])));
        }
    }

    /// <summary>CLng of a date is its serial day number, of a number or text its whole value.</summary>
    [SqliteFunction(Name = "CLng", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetCLng : JetFunction
    {
        protected override object Call(object[] args)
        {
            string text = args[0].ToString();
            return text.Contains("-") && text.Length >= 10 ? (long)ToDate(args[0]).ToOADate() : (long)Math.Round(Convert.ToDouble(text, CultureInfo.InvariantCulture));
        }
    }

    [SqliteFunction(Name = "Int", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetInt : JetFunction
    {
        protected override object Call(object[] args)
        {
            return (long)Math.Floor(Convert.ToDouble(args[0], CultureInfo.InvariantCulture));
        }
    }

    [SqliteFunction(Name = "Year", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetYear : JetFunction
    {
        protected override object Call(object[] args) { return (long)ToDate(args[0]).Year; }
    }

    [SqliteFunction(Name = "Month", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetMonth : JetFunction
    {
        protected override object Call(object[] args) { return (long)ToDate(args[0]).Month; }
    }

    [SqliteFunction(Name = "Day", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetDay : JetFunction
    {
        protected override object Call(object[] args) { return (long)ToDate(args[0]).Day; }
    }

    /// <summary>1 for Sunday to 7 for Saturday.</summary>
    [SqliteFunction(Name = "Weekday", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class JetWeekday : JetFunction
    {
        protected override object Call(object[] args) { return (long)ToDate(args[0]).DayOfWeek + 1; }
    }
}
