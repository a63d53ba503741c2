// Stand-in for System.Data.SqlServerCe (SQL Server Compact), which can't be had here: the members
// the fault-code forms call, handing on to SQLite through Mono.Data.Sqlite. The database file is a
// SQLite file; the connection string is the one the program builds ("Data Source = <path>").
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Connection;

        public SqlCeConnection(string connectionString)
        {
            Connection = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private readonly SqliteCommand _command;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            _command = new SqliteCommand(commandText, connection.Connection);
        }

        public SqlCeParameterCollection Parameters
        {
            get { return new SqlCeParameterCollection(_command.Parameters); }
        }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(_command.ExecuteReader());
        }

        public void Dispose()
        {
            _command.Dispose();
        }
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteParameterCollection _parameters;

        internal SqlCeParameterCollection(SqliteParameterCollection parameters)
        {
            _parameters = parameters;
        }

        public void AddWithValue(string parameterName, object value)
        {
            _parameters.AddWithValue(parameterName, value);
        }
    }

    public class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader _reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public object this[string name]
        {
            get { return _reader[name]; }
        }

        public int FieldCount
        {
            get { return _reader.FieldCount; }
        }

        public string GetName(int i)
        {
            return _reader.GetName(i);
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
