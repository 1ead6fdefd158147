// Stand-in: a small working replacement for the DotNet.Manager part of the data framework, which no registry serves.
using System.Data;
using DotNet.DbUtilities;
using DotNet.Utilities;

namespace DotNet.Manager
{
    public interface IBaseManager
    {
    }

    public class BaseManager
    {
        public string CurrentTableName { get; set; }
        public string PrimaryKey { get; set; }
        public IDbHelper DbHelper { get; set; }
        public BaseUserInfo UserInfo { get; set; }
        /// <summary>The key is an auto-number, so by default the database gives it.</summary>
        public bool Identity { get; set; } = true;
        public bool ReturnId { get; set; }

        public DataTable Get(string field, object value)
        {
            return this.DbHelper.Fill("SELECT * FROM " + this.CurrentTableName + " WHERE " + field + " = ?", new[] { value });
        }

        public DataTable GetDT()
        {
            return this.DbHelper.Fill("SELECT * FROM " + this.CurrentTableName, new object[0]);
        }

        public int Delete(string field, object value)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginDelete(this.CurrentTableName);
            sqlBuilder.SetWhere(field, value);
            return sqlBuilder.EndDelete();
        }

        /// <summary>
        /// Writes one row that describes a column of a table, and gives the rows written.
        /// </summary>
        public int SetTableColumns(string tableCode, string tableName, string columnCode, string columnName)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginInsert(BaseTableColumnsTable.TableName, null);
            sqlBuilder.SetValue(BaseTableColumnsTable.FieldTableCode, tableCode);
            sqlBuilder.SetValue(BaseTableColumnsTable.FieldTableName, tableName);
            sqlBuilder.SetValue(BaseTableColumnsTable.FieldColumnCode, columnCode);
            sqlBuilder.SetValue(BaseTableColumnsTable.FieldColumnName, columnName);
            return sqlBuilder.EndInsert();
        }
    }
}
