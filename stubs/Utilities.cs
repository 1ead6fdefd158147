// Stand-in: a small working replacement for the DotNet.Utilities part of the data framework, which no registry serves.
using System;

namespace DotNet.Utilities
{
    public enum DataBaseType
    {
        Access,
        MicrosoftSqlServer,
        MySqlServer,
        Oracle
    }

    public class BaseUserInfo
    {
    }

    public class BaseBusinessLogic
    {
        public static int? ConvertToInt(object value)
        {
            return IsEmpty(value) ? (int?)null : Convert.ToInt32(value);
        }

        public static string ConvertToString(object value)
        {
            return IsEmpty(value) ? null : value.ToString();
        }

        public static DateTime? ConvertToDateTime(object value)
        {
            return IsEmpty(value) ? (DateTime?)null : Convert.ToDateTime(value);
        }

        private static bool IsEmpty(object value)
        {
            return value == null || value == DBNull.Value;
        }
    }

    /// <summary>
    /// The table that describes the columns of the other tables.
    /// </summary>
    public class BaseTableColumnsTable
    {
        public static string TableName = "BaseTableColumns";
        public static string FieldTableCode = "TableCode";
        public static string FieldTableName = "TableName";
        public static string FieldColumnCode = "ColumnCode";
        public static string FieldColumnName = "ColumnName";
    }
}
