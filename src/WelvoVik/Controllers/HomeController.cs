/*
 * Serves the public pages and the JSON endpoints they call. These cover order tracking by id,
 * listing and checking deliverable area names, and email sign-up. Ordering hands the chosen area
 * on to the order page. Each call creates the model objects it needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WelvoVik.Models;

namespace WelvoVik.Controllers
{
    public class HomeController : Controller
    { 
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult About()

        {
            return View();
        }

        public ActionResult Jobs()

        {
            return View();
        }

        public ActionResult Contact()
        {
            return View();
        }

        public ActionResult Track()
        {
            return View();
        }

        /// <summary>
        /// Only ids that parse as an int reach the database. Any other input, such as "12a",
        /// answers the string "false". The client therefore gets either the status text from
        /// orderstatus or that string.
        /// </summary>
        public JsonResult checkOrder(string orderid)
        {
            string status = "";

            int x = 0;

            if (int.TryParse(orderid, out x))
            {
                status = new ItemsToOrder().orderstatus(orderid);
            }
            else
            {
                status = "false";
            }


            return Json(status, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Sends this path to the home page.
        /// </summary>
        public ActionResult Index1()
        {
            return RedirectToAction("Index","Home",null);
        }

        


        /// <summary>
        /// getCities returns the Name of every Area row, so this answers a JSON array of area
        /// names. Copying them into an array keeps the list's order.
        /// </summary>
        public JsonResult cities()
        {
            List<string> cities = new List<string>();
            
            CityModel city = new CityModel();
            cities=city.getCities();

            
                string[] s = new string[cities.Count];
                int i = 0;
                foreach (string a in cities)
                {
                    s[i] = a;
                    i++;
                }
           

            return Json(s, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Answers true only when the posted name exactly matches an area name. List.Contains
        /// compares strings by case, so "north" would not match "North".
        /// </summary>
        [HttpPost]
        public JsonResult cities1(string name)
        {
            bool returned = false;

            List<string> cities = new List<string>();
            
            CityModel city = new CityModel();

            cities = city.getCities();

            if (cities.Contains(name))
            {
                returned = true;
              
            }


            return Json(returned, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Passes the chosen area to OrderController.OrderMain. OrderMain has no name or name1
        /// parameters, so those two values only travel as extra values in the redirect URL.
        /// </summary>
        [HttpPost]
        public ActionResult Ordering(string area)
        {
            return RedirectToAction("OrderMain","Order",new{name="Order",name1="OrderMain",area=area});
        }


        /// <summary>
        /// The name parameter carries an email address. The answer is true when the address was new
        /// and has now been stored, and false when it was already on file.
        /// </summary>
        public JsonResult EmailsCheck(string name)
        {
            bool subscribed = false;

            EmailModel mailer = new EmailModel();

            subscribed = mailer.checkemail(name);

            return Json(subscribed, JsonRequestBehavior.AllowGet);
        }
        
    }
}
