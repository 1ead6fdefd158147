/*
 * Holds one user row as nullable fields and fills itself from a DataRow, an IDataReader or the
 * first row of a DataTable. Each column is converted through the BaseBusinessLogic converters. The
 * constructors that take data call the matching GetFrom and discard its return value. Column names
 * come from UserTable, so the two classes must agree on them.
 */
using System;
using System.Data;

using DotNet.Utilities;

namespace Prirovo.Demo.Model
{
    /// <summary>
    /// 用户
    /// </summary>
    [Serializable]
    public class UserEntity
    {
        public UserEntity()
        {
        }
        public UserEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }
        public UserEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }
        public UserEntity(DataTable dataTable)
        {
            // For a null or empty table, GetFrom returns null, but the constructor ignores that
            // and the new object keeps its defaults, with Id 0.
            this.GetFrom(dataTable);
        }

        /// <summary>
        /// UserEntity从DataTable得到一条实体
        /// </summary>
        /// <returns></returns>
        public UserEntity GetFrom(DataTable dataTable)
        {
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Only the first row is read, because the break leaves the loop after it.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    GetFrom(dataRow);
                    break;
                }
            }
            else
            {
                // Callers of this overload get null for a null or empty table, not an entity with
                // default values.
                return null;
            }

            return this;
        }
        /// <summary>
        /// UserEntity从DataRow得到实体
        /// </summary>
        /// <returns></returns>
        public UserEntity GetFrom(DataRow dataRow)
        {
            // Each named column must exist in the row, or the DataRow indexer throws.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[Model.UserTable.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[Model.UserTable.FieldName]);
            this.PhotoUrl = BaseBusinessLogic.ConvertToString(dataRow[Model.UserTable.FieldPhotoUrl]);
            this.Birthday = BaseBusinessLogic.ConvertToDateTime(dataRow[Model.UserTable.FieldBirthday]);
            
            return this;
        }
        /// <summary>
        /// UserEntity从IDataReader得到实体
        /// </summary>
        /// <returns></returns>
        public UserEntity GetFrom(IDataReader dataReader)
        {
            // The reader must already be positioned on a row, because this method does not call
            // Read.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[Model.UserTable.FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[Model.UserTable.FieldName]);
            this.PhotoUrl = BaseBusinessLogic.ConvertToString(dataReader[Model.UserTable.FieldPhotoUrl]);
            this.Birthday = BaseBusinessLogic.ConvertToDateTime(dataReader[Model.UserTable.FieldBirthday]);

            return this;
        }
        #region public int? Id 自动编号

        /// <summary>
        /// Id starts at 0 rather than null, so a new entity writes 0 when AddEntity inserts the Id
        /// as given.
        /// </summary>
        private int? id = 0;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int? Id
        {
            get { return id; }
            set { id = value; }
        }
        #endregion

        #region public string Name 姓名

        private string name = null;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region public string PhotoUrl 照片

        private string photoUrl = null;
        /// <summary>
        /// 照片
        /// </summary>
        public string PhotoUrl
        {
            get { return photoUrl; }
            set { photoUrl = value; }
        }
        #endregion

        #region public DateTime? Birthday 生日

        private DateTime? birthday = null;
        /// <summary>
        /// 生日
        /// </summary>
        public DateTime? Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }
        #endregion

    }
}
