/*
 * Renders the _Product partial view, with the fixed value "Jordan" in ViewBag.a.
 */
using System.Web;
using System.Web.Mvc;

namespace WelvoVik.Controllers
{
    public class SharedController : Controller
    {
        public ActionResult _Product()
        {
            ViewBag.a = "Jordan";

            return PartialView();
        }

       
    }
}
