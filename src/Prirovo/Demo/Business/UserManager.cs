/*
 * Reads and writes user rows for one table, building SQL through SQLBuilder on the IDbHelper the
 * manager holds. Most constructors chain to the parameterless one, which sets the default table
 * name from UserTable and the Id key. The later constructors then add the helper, the user info or
 * a replacement table name. Add and Update forward to AddEntity and UpdateEntity, which fill Name,
 * PhotoUrl and Birthday through SetEntity. AddEntity picks how the Id column is filled from the
 * Identity and ReturnId flags and the database type. SetTableColumns rewrites the stored column
 * descriptions for the current table.
 */
using System;
using System.Data;

using DotNet.Utilities;
using DotNet.DbUtilities;
using DotNet.Manager;
using Prirovo.Demo.Model;

namespace Prirovo.Demo.Business
{
    /// <summary>
    /// 用户
    /// </summary>
    public class UserManager : BaseManager, IBaseManager
    {
        public UserManager()
        {
            this.CurrentTableName = Model.UserTable.TableName;
            this.PrimaryKey = "Id";
        }
        /// <summary>
        /// Unlike the other constructors, this one does not chain to the parameterless one, so
        /// PrimaryKey is not set here.
        /// </summary>
        public UserManager(string tableName)
        {
            this.CurrentTableName = tableName;
        }
        public UserManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }
        public UserManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }
        public UserManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        public UserManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        #region public string Add(UserEntity userEntity) 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public string Add(UserEntity userEntity)
        {
            return AddEntity(userEntity);
        }
        /// <summary>
        /// 添加返回编号
        /// </summary>
        /// <returns></returns>
        public string Add(UserEntity userEntity, bool identity)
        {
            // The flag stays set on this manager after the call, so it also governs every later
            // Add made through the same instance.
            this.Identity = identity;
            return AddEntity(userEntity);
        }
        #endregion

        #region public int Update(UserEntity userEntity) 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public int Update(UserEntity userEntity)
        {
            return UpdateEntity(userEntity);
        }
        #endregion

        #region public UserEntity GetEntity(int id) 得到
        /// <summary>
        /// 得到
        /// </summary>
        /// <returns></returns>
        public UserEntity GetEntity(int id)
        {
            // Rows are fetched by matching the Id column to id, and the result goes to the
            // UserEntity constructor that matches its type.
            UserEntity userEntity = new UserEntity(this.Get(Model.UserTable.FieldId, id));
            return userEntity;
        }
        #endregion

        #region public string AddEntity(UserEntity userEntity) 增加记录
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <returns></returns>
        public string AddEntity(UserEntity userEntity)
        {
            string result = string.Empty;
            // The builder receives both flags, so its insert handling follows the same Identity
            // and ReturnId settings that this method branches on.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);

            sqlBuilder.BeginInsert(CurrentTableName, Model.UserTable.FieldId);
            // Without Identity, the caller supplies the key, so the entity's Id is written as
            // given; a new entity carries 0.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(Model.UserTable.FieldId, userEntity.Id);
            }
            else
            {
                // With Identity on Oracle and ReturnId false, Id comes from a sequence. For the
                // default table UserUU the formula is SEQ_USERUU.NEXTVAL.
                if ((!this.ReturnId) && this.DbHelper.CurrentDataBaseType == DataBaseType.Oracle)
                {
                    sqlBuilder.SetFormula(Model.UserTable.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                else if ((this.Identity) && (this.DbHelper.CurrentDataBaseType == DataBaseType.Oracle))
                {
                    // This branch is reached only on Oracle with ReturnId true, where the entity's
                    // own Id is written. With Identity on any other database, Id is left out of
                    // the insert.
                    sqlBuilder.SetValue(Model.UserTable.FieldId, userEntity.Id);
                }
            }
            SetEntity(sqlBuilder, userEntity);
            // Only SQL Server and MySQL with Identity return the EndInsert result as text. Every
            // other case returns an empty string.
            if (this.Identity && (this.DbHelper.CurrentDataBaseType == DataBaseType.MicrosoftSqlServer || this.DbHelper.CurrentDataBaseType == DataBaseType.MySqlServer))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region public int UpdateEntity(UserEntity userEntity) 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public int UpdateEntity(UserEntity userEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, userEntity);
            // The row is matched by the entity's Id. Id is not among the columns that SetEntity
            // assigns, so it is never changed by an update.
            sqlBuilder.SetWhere(Model.UserTable.FieldId, userEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, UserEntity userEntity) 设置更新列
        /// <summary>
        /// 设置更新列
        /// </summary>
        /// <returns></returns>
        private void SetEntity(SQLBuilder sqlBuilder, UserEntity userEntity)
        {
            // Insert and update share this column list, so a new column added here reaches both
            // statements.
            sqlBuilder.SetValue(Model.UserTable.FieldName, userEntity.Name);
            sqlBuilder.SetValue(Model.UserTable.FieldPhotoUrl, userEntity.PhotoUrl);
            sqlBuilder.SetValue(Model.UserTable.FieldBirthday, userEntity.Birthday);
        }
        #endregion

        #region public int Delete(int id) 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public int Delete(int id)
        {
            // This calls the base Delete overload, which matches the Id column against id.
            return this.Delete(Model.UserTable.FieldId, id);
        }
        #endregion

        #region public int SetTableColumns() 设置字段注释
        /// <summary>
        /// 设置字段注释
        /// </summary>
        /// <returns></returns>
        public int SetTableColumns()
        {
            int result = 0;

            string tableName = CurrentTableName;
            string tableDescription = "用户";

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            // Existing description rows for this table are deleted before the four entries below
            // are written. The result is the deleted count plus each call's count.
            sqlBuilder.BeginDelete(BaseTableColumnsTable.TableName);
            sqlBuilder.SetWhere(BaseTableColumnsTable.FieldTableCode, tableName);
            result += sqlBuilder.EndDelete();

            result += SetTableColumns(tableName, tableDescription, "Id", "自动编号");
            result += SetTableColumns(tableName, tableDescription, "Name", "姓名");
            result += SetTableColumns(tableName, tableDescription, "PhotoUrl", "照片");
            result += SetTableColumns(tableName, tableDescription, "Birthday", "生日");


            return result;
        }
        #endregion
    }
}
