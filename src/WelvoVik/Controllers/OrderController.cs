/*
 * Drives the order page. OrderMain empties the cart and loads the items, product types and the
 * area's delivery fee and time. feel adds each chosen item to the cart and returns the whole cart.
 * PlaceOrder passes the customer details and client-computed amounts to ItemsToOrder.placeorder
 * and returns the id it gets back. The cart lives in session state, so every browser session has
 * its own cart.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using WelvoVik.Models;

namespace WelvoVik.Controllers
{
    /// <summary>
    /// One cart line exactly as the client sent it, with every field kept as text.
    /// </summary>
    public class OrderData 
    {
        public string Name { get; set; }
        public string Price { get; set; }
        public string Desc { get; set; }
    }

    public class OrderController : Controller
    {


        // each customer's cart, kept in the customer's session
        public static List<OrderData> order
        {
            // Works only during a request that has session state, because it reads
            // HttpContext.Current. On the first read in a session, the ?? branch assigns a new
            // empty list through the setter, which stores it under "order". Later reads return
            // that stored list, so Add calls on it go into the session's cart.
            get { return (List<OrderData>)System.Web.HttpContext.Current.Session["order"] ?? (order = new List<OrderData>()); }
            set { System.Web.HttpContext.Current.Session["order"] = value; }
        }
        static readonly object placing = new object();

        public ActionResult OrderMain(string area)
        {

            // A null area, meaning none was posted, sends the visitor back to the home page.
            if (area == null)
                return RedirectToAction("Index", "Home", null);
            else
            {
               
               
               


            // Each visit to the order page starts with an empty cart.
            order = new List<OrderData>();

            List<ItemsToOrder> items = new List<ItemsToOrder>();

            items = new ItemsToOrder().getAllItems();


            List<ProductType> proType = new List<ProductType>();

            proType = new ItemsToOrder().getProductTypes();


            TypeAndItems items_and_type = new TypeAndItems();

            items_and_type.items = items;
            items_and_type.productTypes = proType;
            items_and_type.area = area;
            // The delivery fee and time are both looked up by the area name passed in.
            items_and_type.deliveryfee = new ItemsToOrder().getDeliveryFee(area);

            items_and_type.deliverytime = new ItemsToOrder().getDeliverytime(area);

            return View(items_and_type);
            }
        }


        /// <summary>
        /// Adds one item to this session's cart and returns the whole cart as JSON, so the client
        /// can redraw it after each add. Adding the same item again adds a second line.
        /// </summary>
        public JsonResult feel(string name1,string description1,string price1)
        {
          
                OrderController.order.Add(new OrderData { Name = name1, Desc = description1, Price = price1 });

            return Json(order, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Every amount arrives as a string worked out by the client and is passed through
        /// unchanged.
        /// </summary>
        public JsonResult PlaceOrder(string name, string phone, string address, string area,string subtotal,string dfee,string tax,string totalamount)
        {
           
            int id;
            lock (placing) // one order at a time, so that no two take the same item and bill ids
                id = new ItemsToOrder().placeorder(name, phone, address,area,subtotal,dfee,tax,totalamount);

            return Json(id, JsonRequestBehavior.AllowGet);
        }

       
       
    }
}
