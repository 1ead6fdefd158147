// Stand-in: a small working replacement for the DotNet.DbUtilities part of the data framework, which no registry serves.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;
using DotNet.Utilities;

namespace DotNet.DbUtilities
{
    public interface IDbHelper
    {
        DataBaseType CurrentDataBaseType { get; }
        void Open();
        void Close();
        /// <summary>Runs the SQL with one value for each positional ? and gives the rows changed.</summary>
        int ExecuteNonQuery(string commandText, object[] values);
        DataTable Fill(string commandText, object[] values);
    }

    /// <summary>
    /// Stand-in for the Jet OLE DB helper, whose provider does not exist here: it opens the file that
    /// the connection string's "data source" names as a SQLite database through Mono.Data.Sqlite, and
    /// ignores the provider and the user.
    /// </summary>
    public class OleDbHelper : IDbHelper
    {
        private readonly SqliteConnection connection;

        public OleDbHelper(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            this.connection = new SqliteConnection("Data Source=" + builder["data source"]);
        }

        public DataBaseType CurrentDataBaseType
        {
            get { return DataBaseType.Access; }
        }

        public void Open()
        {
            if (this.connection.State != ConnectionState.Open)
            {
                this.connection.Open();
            }
        }

        public void Close()
        {
            this.connection.Close();
        }

        public int ExecuteNonQuery(string commandText, object[] values)
        {
            return Run(commandText, values, command => command.ExecuteNonQuery());
        }

        public DataTable Fill(string commandText, object[] values)
        {
            return Run(commandText, values, command =>
            {
                DataTable dataTable = new DataTable();
                new SqliteDataAdapter(command).Fill(dataTable);
                return dataTable;
            });
        }

        // A command opens the connection when it is closed and closes it again afterwards.
        private T Run<T>(string commandText, object[] values, Func<SqliteCommand, T> run)
        {
            bool opened = this.connection.State != ConnectionState.Open;
            if (opened)
            {
                this.connection.Open();
            }
            try
            {
                using (SqliteCommand command = new SqliteCommand(commandText, this.connection))
                {
                    foreach (object value in values)
                    {
                        command.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
                    }
                    return run(command);
                }
            }
            finally
            {
                if (opened)
                {
                    this.connection.Close();
                }
            }
        }
    }

    /// <summary>
    /// Builds one INSERT, UPDATE or DELETE statement; values go in as positional ? parameters.
    /// </summary>
    public class SQLBuilder
    {
        private readonly IDbHelper dbHelper;
        private string tableName;
        private readonly List<string> fields = new List<string>();
        private readonly List<string> texts = new List<string>();
        private readonly List<object> values = new List<object>();
        private readonly List<string> wheres = new List<string>();
        private readonly List<object> whereValues = new List<object>();

        public SQLBuilder(IDbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// The Access file gives no new id back, so identity and returnId change nothing here.
        /// </summary>
        public SQLBuilder(IDbHelper dbHelper, bool identity, bool returnId)
            : this(dbHelper)
        {
        }

        public void BeginInsert(string tableName, string primaryKey)
        {
            this.tableName = tableName;
        }

        public void BeginUpdate(string tableName)
        {
            this.tableName = tableName;
        }

        public void BeginDelete(string tableName)
        {
            this.tableName = tableName;
        }

        public void SetValue(string field, object value)
        {
            this.fields.Add(field);
            this.texts.Add("?");
            this.values.Add(value);
        }

        public void SetFormula(string field, string formula)
        {
            this.fields.Add(field);
            this.texts.Add(formula);
        }

        public void SetWhere(string field, object value)
        {
            this.wheres.Add(field + " = ?");
            this.whereValues.Add(value);
        }

        public int EndInsert()
        {
            return Execute("INSERT INTO " + this.tableName + " (" + string.Join(", ", this.fields)
                + ") VALUES (" + string.Join(", ", this.texts) + ")");
        }

        public int EndUpdate()
        {
            List<string> sets = new List<string>();
            for (int i = 0; i < this.fields.Count; i++)
            {
                sets.Add(this.fields[i] + " = " + this.texts[i]);
            }
            return Execute("UPDATE " + this.tableName + " SET " + string.Join(", ", sets) + Where());
        }

        public int EndDelete()
        {
            return Execute("DELETE FROM " + this.tableName + Where());
        }

        private string Where()
        {
            return this.wheres.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", this.wheres);
        }

        private int Execute(string commandText)
        {
            List<object> parameters = new List<object>(this.values);
            parameters.AddRange(this.whereValues);
            return this.dbHelper.ExecuteNonQuery(commandText, parameters.ToArray());
        }
    }
}
