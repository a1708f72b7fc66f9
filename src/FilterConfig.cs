/*
 * Registers HandleErrorAttribute for every action, so unhandled exceptions render the shared Error
 * view when custom errors are on.
 */
using System.Web;
using System.Web.Mvc;

namespace movies_Planet
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
