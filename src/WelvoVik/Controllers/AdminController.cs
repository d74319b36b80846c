/*
 * Serves the admin pages: the order list, a pie chart of items sold by product type, and product
 * management. Viewing actions pass the posted password to IsAdmin, which sets the session flag.
 * State-changing actions only check that flag and send signed-out callers to the home page. All
 * data work goes through a new AdminRepository created for each request.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Mvc;
using WelvoVik.Models;

namespace WelvoVik.Controllers
{
    public class AdminController : Controller
    {
        // the password (a setting) is posted once, from the layout's form; the session then keeps the admin signed in
        private bool IsAdmin(string password)
        {
            if (Request.HttpMethod == "POST" && password == ConfigurationManager.AppSettings["AdminPassword"])
                Session["admin"] = true;
            return Session["admin"] != null;
        }

        /// <summary>
        /// The name parameter carries the password. When it is accepted, the view receives every
        /// stored Order.
        /// </summary>
        public ActionResult admin(string name)
        {
            if (IsAdmin(name))
            {
                List<Order> orders = new List<Order>();

                orders = new AdminRepository().getallorders();

                return View(orders);
            }
            else
            {
                return RedirectToAction("Index", "Home");
            }
        }
        /// <summary>
        /// Turns the three per-type counts from getChartData into whole-degree pie angles that add
        /// up to 360, unless nothing has been sold.
        /// </summary>
        public ActionResult Chart(string name)
        {
            if (IsAdmin(name))
            {
                List<string> list = new List<string>();

               
                list = new AdminRepository().getChartData();

               

                // The list holds exactly three count strings, one per product type. For example,
                // counts 1, 1 and 5 give a total of 7 and angles 51.43, 51.43 and 257.14.
                double total = double.Parse(list[0]) + double.Parse(list[1]) + double.Parse(list[2]);
                if (total == 0) total = 1; // nothing sold yet: every angle stays 0
                //define scale
                double scale = 360;
                //count singe chart (pixel/item)
                double angleA_double = double.Parse(list[0]) / total * scale;
                double angleB_double = double.Parse(list[1]) / total * scale;
                double angleC_double = double.Parse(list[2]) / total * scale;

                //recount total
                total = angleA_double + angleB_double + angleC_double;

                //convert to int
                Int16 angleA = Convert.ToInt16(angleA_double);
                Int16 angleB = Convert.ToInt16(angleB_double);
                Int16 angleC = Convert.ToInt16(angleC_double);

                //recount total (int)
                Int16 totalInt;
                totalInt = (Int16)(angleA + angleB + angleC);

                // Any rounding gap is moved onto angleA. Counts 1, 1 and 5 round to 51, 51 and
                // 257, which is 359, so angleA becomes 52. A sum of 0 (no sales) is left
                // untouched.
                if (totalInt < 360 && totalInt > 0)
                    angleA = (Int16)(angleA + (360 - totalInt));

                else if (totalInt > 360)
                    angleA = (Int16)(angleA - (totalInt - 360));


                // The view reads the three angles as strings from ViewBag.a, b and c.
                ViewBag.a = angleA.ToString();
                ViewBag.b = angleB.ToString();
                ViewBag.c = angleC.ToString();

              

                return View();
            }
            else
            {
                return RedirectToAction("Index", "Home");
            }
        }

        public ActionResult Products(string name)
        {
            if (IsAdmin(name))
            {
                return View();
            }
            else
            {
                return RedirectToAction("Index", "Home");
            }
        }

        /// <summary>
        /// Deletes every order whose status is "complete", together with its order lines and bills,
        /// then reloads the admin page. The session check comes first, so a signed-out post changes
        /// nothing.
        /// </summary>
        [HttpPost]
        public ActionResult RemoveCompleted()
        {
            if (Session["admin"] == null) return RedirectToAction("Index", "Home");
            new AdminRepository().removedelivered();

            return RedirectToAction("admin", "Admin");
        }



        /// <summary>
        /// Moves one order's status a step forward and answers true. False means the session is not
        /// signed in. The action has no verb attribute and allows JSON on GET, so a plain GET
        /// request can call it.
        /// </summary>
        public JsonResult chstatus(string id)
        {
            if (Session["admin"] == null) return Json(false, JsonRequestBehavior.AllowGet);
            new AdminRepository().chstatus(id);

            return Json(true, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Price arrives and is stored as text. The repository gives the new product the next id
        /// after the highest one, and type 1.
        /// </summary>
        [HttpPost]
        public ActionResult AddProduct(string Name, string Description, string Price)
        {
            if (Session["admin"] == null) return RedirectToAction("Index", "Home");
            new AdminRepository().addproduct(Name, Description, Price);

            return RedirectToAction("Products", "Admin");
        }

        /// <summary>
        /// Removes every product whose name exactly equals the posted Name, then returns to the
        /// product page.
        /// </summary>
        [HttpPost]
        public ActionResult DelProduct(string Name)
        {
            if (Session["admin"] == null) return RedirectToAction("Index", "Home");

            new AdminRepository().delproduct(Name);
            return RedirectToAction("Products", "Admin");
        }



    }
}
