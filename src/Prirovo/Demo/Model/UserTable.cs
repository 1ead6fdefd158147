/*
 * Holds the table and column names that UserManager and UserEntity use to build SQL and read rows.
 * They are public static fields rather than constants, so assigning one at runtime changes the
 * name that every later query uses. UserManager's parameterless constructor reads TableName as its
 * default table.
 */
using DotNet.Utilities;

namespace Prirovo.Demo.Model
{
    /// <summary>
    /// 用户
    /// </summary>
    public class UserTable
    {
        public UserTable()
        {
        }

        #region 获取数据库表定义信息 返回表定义
        #region public static string TableName 表名
        /// <summary>
        /// 表名 UserUU
        /// </summary>
        public static string TableName = "UserUU";
        #endregion
        #region public static string FieldId 自动编号
        /// <summary>
        /// 自动编号
        /// </summary>
        public static string FieldId = "Id";
        #endregion
        #region public static string FieldName 姓名
        /// <summary>
        /// 姓名
        /// </summary>
        public static string FieldName = "Name";
        #endregion
        #region public static string FieldPhotoUrl 照片
        /// <summary>
        /// 照片
        /// </summary>
        public static string FieldPhotoUrl = "PhotoUrl";
        #endregion
        #region public static string FieldBirthday 生日
        /// <summary>
        /// 生日
        /// </summary>
        public static string FieldBirthday = "Birthday";
        #endregion
        #endregion
    }
}
