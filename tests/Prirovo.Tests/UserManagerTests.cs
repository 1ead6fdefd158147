/*
 * Tests UserManager's add, read, update, delete and column-metadata calls against a database that
 * is built fresh for each test. xUnit creates a new instance per test, so the constructor's temp
 * file and schema script give every test an empty store. Dispose deletes that file afterwards. All
 * managers in one test share the same helper, so rows written by one call are visible to the next.
 */
using System;
using System.Data;
using System.IO;
using DotNet.DbUtilities;
using Prirovo.Demo.Business;
using Prirovo.Demo.Model;
using Xunit;

namespace Prirovo.Tests
{
    /// <summary>
    /// Each test runs UserManager on a new SQLite file made from the web app's schema.
    /// </summary>
    public class UserManagerTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file and returns its name, and the connection string
        /// below points the helper at that file.
        /// </summary>
        private readonly string path = Path.GetTempFileName();
        private readonly IDbHelper dbHelper;

        public UserManagerTests()
        {
            dbHelper = new OleDbHelper("Provider=Microsoft.Jet.OLEDB.4.0;data source=" + path + ";User Id=admin;Password=;");
            // The whole schema script is sent as one command and is read from the output
            // directory, so schema.sql has to be present there when the tests run.
            dbHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")), new object[0]);
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        private DataTable Select(string commandText)
        {
            return dbHelper.Fill(commandText, new object[0]);
        }

        [Fact]
        public void AddLeavesIdToTheDatabaseAndGetDTReadsEveryRow()
        {
            UserManager userManager = new UserManager(dbHelper);
            // Add returns an empty string here, and without the false flag it assigns the id
            // itself.
            Assert.Equal(string.Empty, userManager.Add(new UserEntity { Name = "a" }));
            userManager.Add(new UserEntity { Name = "b" });

            DataTable dt = userManager.GetDT();
            Assert.Equal(2, dt.Rows.Count);
            // Whatever id the first row gets, the second row's id is exactly one higher.
            Assert.Equal(new UserEntity(dt.Rows[0]).Id + 1, new UserEntity(dt.Rows[1]).Id);
            Assert.Equal("b", new UserEntity(dt.Rows[1]).Name);
        }

        [Fact]
        public void AddWithCallersIdIsReadBackByGetEntity()
        {
            UserManager userManager = new UserManager(dbHelper);
            DateTime birthday = new DateTime(2001, 2, 3, 4, 5, 6);
            // Passing false stores the caller's id 42 instead of letting Add assign one.
            userManager.Add(new UserEntity { Id = 42, Name = "a", PhotoUrl = "a.png", Birthday = birthday }, false);

            UserEntity userEntity = userManager.GetEntity(42);
            Assert.Equal(42, userEntity.Id);
            Assert.Equal("a", userEntity.Name);
            Assert.Equal("a.png", userEntity.PhotoUrl);
            Assert.Equal(birthday, userEntity.Birthday);
            // An unknown id yields an entity whose Name is null, not a null entity.
            Assert.Null(userManager.GetEntity(43).Name);
        }

        [Fact]
        public void UpdateWritesEveryColumnOfTheMatchingRowOnly()
        {
            UserManager userManager = new UserManager(dbHelper);
            userManager.Add(new UserEntity { Id = 1, Name = "a", PhotoUrl = "a.png" }, false);
            userManager.Add(new UserEntity { Id = 2, Name = "b" }, false);

            // Update returns the number of rows changed: 1 for the existing id 1 and 0 for the
            // missing id 3.
            Assert.Equal(1, userManager.Update(new UserEntity { Id = 1, Name = "c" }));
            Assert.Equal(0, userManager.Update(new UserEntity { Id = 3, Name = "d" }));

            Assert.Equal("c", userManager.GetEntity(1).Name);
            // PhotoUrl was not set on the update entity, so Update overwrote the stored a.png with
            // null.
            Assert.Null(userManager.GetEntity(1).PhotoUrl);
            Assert.Equal("b", userManager.GetEntity(2).Name);
        }

        [Fact]
        public void DeleteRemovesTheUser()
        {
            UserManager userManager = new UserManager(dbHelper);
            userManager.Add(new UserEntity { Id = 1, Name = "a" }, false);
            userManager.Add(new UserEntity { Id = 2, Name = "b" }, false);

            Assert.Equal(1, userManager.Delete(1));
            DataTable dt = userManager.GetDT();
            Assert.Single(dt.Rows);
            Assert.Equal(2, new UserEntity(dt).Id);
        }

        [Fact]
        public void GetDTWorksAfterTheHelperIsClosed()
        {
            // The helper is closed before GetDT runs, so reading has to work without the caller
            // reopening it.
            dbHelper.Open();
            UserManager userManager = new UserManager(dbHelper);
            userManager.Add(new UserEntity { Name = "zzz", Birthday = DateTime.Now });
            dbHelper.Close();

            Assert.Equal("zzz", new UserEntity(userManager.GetDT()).Name);
        }

        [Fact]
        public void SetTableColumnsKeepsOneRowPerColumnOfEachTable()
        {
            new UserManager(dbHelper).SetTableColumns();
            UserManager userManager = new UserManager(dbHelper, null, "UserCopy");
            userManager.SetTableColumns();
            // The third call on UserCopy returns 8, yet only 4 rows remain for that table, so
            // repeated calls do not pile up duplicate rows.
            Assert.Equal(8, userManager.SetTableColumns());

            Assert.Equal(4, Select("SELECT * FROM BaseTableColumns WHERE TableCode = 'UserUU'").Rows.Count);
            DataTable rows = Select("SELECT ColumnCode, ColumnName FROM BaseTableColumns WHERE TableCode = 'UserCopy' ORDER BY rowid");
            Assert.Equal(4, rows.Rows.Count);
            // In rowid order, Birthday is the fourth row, and it carries the display name asserted
            // below.
            Assert.Equal("Birthday", rows.Rows[3][0]);
            Assert.Equal("生日", rows.Rows[3][1]);
        }
    }
}
