/*
 * Serves the home page by opening an Access database, adding one fixed user row through
 * UserManager, closing the connection, and passing the table that UserManager.GetDT returns to the
 * view. Every request to Index adds another row.
 */
using System;
using System.Web;
using System.Web.Mvc;
using Prirovo.Demo.Business;
using DotNet.DbUtilities;
using Prirovo.Demo.Model;

namespace CodeBuilderDemo.Controllers
{
    public class HomeController : Controller
    {
        //
        // GET: /Home/

        public ActionResult Index()
        {
            var list = GetList();
            return View(list);
        }
        //access数据库
        private System.Data.DataTable GetList()
        {
            // The data source is the Access file db.mdb in the app's App_Data, read through the Jet
            // OLE DB provider.
            DotNet.DbUtilities.IDbHelper dbHelper = new DotNet.DbUtilities.OleDbHelper("Provider=Microsoft.Jet.OLEDB.4.0;data source=" + "|DataDirectory|db.mdb"
                                                                                     + ";User Id=admin;Password=;");
            // The connection is opened before the manager is built on it, because Add runs its
            // insert through this helper.
            dbHelper.Open();
            UserManager userManager = new UserManager(dbHelper);
            UserEntity userEntity =new UserEntity();

            // These values are fixed, so each visit adds another row named zzz whose birthday is
            // the current server time.
            userEntity.Name = "zzz";
            userEntity.Birthday = DateTime.Now;
            try
            {
                // The finally block closes the connection even when the insert throws, and the
                // exception still propagates to the action.
                userManager.Add(userEntity);
            }
            finally
            {
                dbHelper.Close();
            }

            return userManager.GetDT();
        }
    }
}
