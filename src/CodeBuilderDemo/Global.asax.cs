/*
 * At application start, registers all MVC areas first and then the routes in the global route
 * table.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace CodeBuilderDemo
{
    public partial class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterRoutes(RouteTable.Routes);
        }
    }
}
