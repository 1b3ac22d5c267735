// Stand-in for System.Data.OleDb with the Jet provider: the members the database library calls, run on SQLite.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Jet.OleDb
{
    public enum OleDbType { Integer, SmallInt, Single, Date, BSTR, VarWChar }

    public class OleDbConnection
    {
        internal SqliteConnection Sqlite;
        internal SqliteTransaction Active;

        public OleDbConnection(string ConnectionString)
        {
            // Of Jet's settings only the file counts; SQLite locks the file for several programs itself
            string file = Regex.Match(ConnectionString, @"Data Source=([^;]*)").Groups[1].Value;
            Sqlite = new SqliteConnection("Data Source=" + file + ";Version=3;FailIfMissing=True");
        }
        public ConnectionState State { get { return Sqlite.State; } }
        public void Open()
        {
            Sqlite.Open();
            using (SqliteCommand c = Sqlite.CreateCommand())
            {
                // Jet enforced the relationships (cascading deletes) and waited for other users' locks
                c.CommandText = "PRAGMA foreign_keys = ON; PRAGMA busy_timeout = 5000;";
                c.ExecuteNonQuery();
            }
        }
        public void Close()
        {
            Active = null;
            Sqlite.Close();
        }
        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(this);
        }
    }

    public class OleDbTransaction
    {
        private OleDbConnection m_Conn;
        private SqliteTransaction m_Tx;

        internal OleDbTransaction(OleDbConnection conn)
        {
            m_Conn = conn;
            m_Conn.Active = m_Tx = conn.Sqlite.BeginTransaction();
        }
        public void Commit() { m_Tx.Commit(); m_Conn.Active = null; }
        public void Rollback() { m_Tx.Rollback(); m_Conn.Active = null; }
    }

    public class OleDbParameter
    {
        public string ParameterName;
        public OleDbType OleDbType;
        public object Value;
    }

    public class OleDbParameterCollection
    {
        private List<OleDbParameter> m_List = new List<OleDbParameter>();

        public OleDbParameter Add(string name, OleDbType type)
        {
            OleDbParameter p = new OleDbParameter { ParameterName = name, OleDbType = type };
            m_List.Add(p);
            return p;
        }
        public OleDbParameter AddWithValue(string name, object value)
        {
            // Build never reads OleDbType, where System.Data.OleDb converts the value to that
            // type. AddWithValue here always records VarWChar, while the library infers the type
            // from the value.
            OleDbParameter p = Add(name, OleDbType.VarWChar);
            p.Value = value;
            return p;
        }
        public OleDbParameter this[int i] { get { return m_List[i]; } }
        public int Count { get { return m_List.Count; } }
        public void Clear() { m_List.Clear(); }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection;
        /// <summary>
        /// This field is never read. System.Data.OleDb instead throws InvalidOperationException
        /// when a command runs on a connection with a pending transaction that is not set here.
        /// </summary>
        public OleDbTransaction Transaction;  // SQLite's transaction is the connection's: see Connection.Active
        public CommandType CommandType = CommandType.Text;
        public string CommandText = "";
        private OleDbParameterCollection m_Params = new OleDbParameterCollection();
        public OleDbParameterCollection Parameters { get { return m_Params; } }

        // The SQLite command for this one: a saved query is looked up by name, Jet's SQL is translated,
        // and the parameters are bound by position as OLE DB did
        internal SqliteCommand Build()
        {
            string sql = CommandText;
            if (CommandType == CommandType.StoredProcedure)
            {
                using (SqliteCommand q = Connection.Sqlite.CreateCommand())
                {
                    q.CommandText = "SELECT SQL FROM SavedQueries WHERE Name = @n;";
                    q.Parameters.AddWithValue("@n", CommandText);
                    sql = q.ExecuteScalar() as string;
                }
                if (sql == null) throw new InvalidOperationException("No saved query named " + CommandText);
            }
            SqliteCommand c = Connection.Sqlite.CreateCommand();
            c.Transaction = Connection.Active;
            c.CommandText = JetSql.Translate(sql);
            for (int i = 0; i < m_Params.Count; i++)
            {
                c.Parameters.AddWithValue("@p" + (i + 1), JetSql.Value(m_Params[i].Value));
            }
            return c;
        }
        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Build().ExecuteReader());
        }
        public object ExecuteScalar()
        {
            using (OleDbDataReader r = ExecuteReader())
            {
                return r.Read() ? r.GetValue(0) : null;
            }
        }
        public int ExecuteNonQuery()
        {
            if (CommandType == CommandType.Text && JetSql.AlterTable(Connection, CommandText)) return 0;
            using (SqliteCommand c = Build())
            {
                return c.ExecuteNonQuery();
            }
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private SqliteDataReader m_R;

        internal OleDbDataReader(SqliteDataReader r) { m_R = r; }
        public bool HasRows { get { return m_R.HasRows; } }
        public bool Read() { return m_R.Read(); }
        public void Close() { m_R.Close(); }
        public void Dispose() { m_R.Close(); }

        // Jet's types: Long (Int32) for whole numbers such as IDs and Count(*), dates as DateTime
        public object GetValue(int i)
        {
            object o = m_R.GetValue(i);
            if (o is long) return (int)(long)o;
            if (o is string && m_R.GetDataTypeName(i) == "" && JetSql.IsDate((string)o)) return JetSql.Date((string)o);
            return o;
        }
        /// <summary>
        /// These getters convert whatever GetValue returns, where System.Data.OleDb's reader does
        /// no conversion and throws InvalidCastException for a column of another type.
        /// </summary>
        public int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
        public short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
        public string GetString(int i) { return (string)GetValue(i); }
        public double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
        public float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
        public bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
        public DateTime GetDateTime(int i) { return (DateTime)GetValue(i); }
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand;
        internal OleDbCommandBuilder Builder;
        private SqliteDataAdapter m_DA;

        public int Fill(DataSet ds)
        {
            m_DA = new SqliteDataAdapter(SelectCommand.Build());
            if (Builder != null) new SqliteCommandBuilder(m_DA);
            return m_DA.Fill(ds);
        }
        public int Update(DataSet ds)
        {
            return m_DA.Update(ds);
        }
    }

    public class OleDbCommandBuilder
    {
        // Makes the adapter's UPDATE, INSERT and DELETE commands from its SELECT
        public OleDbCommandBuilder(OleDbDataAdapter da) { da.Builder = this; }
    }
}
