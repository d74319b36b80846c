/*
 * Data access for the admin area through Entity Framework. It lists orders, clears completed
 * orders with their order lines and bills, and steps an order's status. It also adds and deletes
 * products and counts ordered items by product type for the chart. Each method opens its own
 * BriraTorDataBaseEntities1 context. Methods that change data commit with one SaveChanges call at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace WelvoVik.Models
{
    public class AdminRepository:IAdminRepository
    {
        /// <summary>
        /// Copies every Order row into a list, so the query runs here rather than while the view
        /// renders.
        /// </summary>
        public List<Order> getallorders()
        {
            BriraTorDataBaseEntities1 database = new BriraTorDataBaseEntities1();
            var orderlist = from x in database.Orders
                            select x;

            List<Order> li = new List<Order>();

            foreach (Order i in orderlist)
            {
                li.Add(i);
            }
            return li;

        }


        /// <summary>
        /// Marks each completed order's OrderProduct and Bill rows for removal, then the orders
        /// themselves. Every removal is sent to the database in the single SaveChanges call.
        /// </summary>
        public void removedelivered()
        {
            BriraTorDataBaseEntities1 database = new BriraTorDataBaseEntities1();
            var orderlist = from x in database.Orders
                            where x.Status.Equals("complete")
                            select x;

          
            
           
            foreach (Order x in orderlist)
            {
                var op = from b in database.OrderProducts
                                where b.OrderId == x.Id
                                select b;

                foreach(OrderProduct y in op)
                    database.OrderProducts.Remove(y);

                var bill = from b1 in database.Bills
                           where b1.OrderId == x.Id
                           select b1;
                foreach (Bill y1 in bill)
                    database.Bills.Remove(y1);

            }

            foreach (Order i in orderlist)
                database.Orders.Remove(i); 
            database.SaveChanges();

        }

        /// <summary>
        /// Throws if id is not an integer (int.Parse) or if no order has that id (First).
        /// </summary>
        public void chstatus(string id)
        {
            int orderId=int.Parse(id);
            BriraTorDataBaseEntities1 database = new BriraTorDataBaseEntities1();
            var order = database.Orders.First(x => x.Id == orderId);

            // Statuses step from incomplete to delivered to complete. A complete order stays
            // complete, and any other status is saved unchanged.
            if (order.Status.Equals("incomplete"))
            {
                order.Status = "delivered";
            }
            else if(order.Status.Equals("delivered"))
            {
                order.Status = "complete";
            }
            else if (order.Status.Equals("complete"))
            {
                order.Status = "complete";
            }

            database.SaveChanges();

        }


        /// <summary>
        /// The new id is one more than the highest existing Id, found by walking the products in Id
        /// order. An empty table gives id 1, and ids 1, 2 and 5 give 6.
        /// </summary>
        public void addproduct(string Name, string Description, string Price)
        {
            Product p = new Product();
            BriraTorDataBaseEntities1 database = new BriraTorDataBaseEntities1();

            

            var items = from x in database.Products
                        orderby x.Id
                        select x;

            int id = 0;
            foreach (var item in items)
            {
                id = item.Id;

            }
            id += 1;

            p.Id = id;
            p.Name = Name;
            p.Description = Description;
            p.Price = Price;
            // Every product added here gets Type 1.
            p.Type = 1;

            database.Products.Add(p);

             database.SaveChanges();

        }

        /// <summary>
        /// Removes every product whose Name equals the given name. When nothing matches,
        /// SaveChanges has nothing to write.
        /// </summary>
        public void delproduct(string name)
        {
             BriraTorDataBaseEntities1 db = new BriraTorDataBaseEntities1();
             var products = from x in db.Products
                      where x.Name.Equals(name)
                      select x;

            foreach(Product i in products)
                db.Products.Remove(i);

            db.SaveChanges();
        }

        /// <summary>
        /// Returns three counts as strings, each starting at "0". The count at index i is the
        /// number of order lines whose product has Type i+1. For example, a line for a product of
        /// Type 2 adds one to data[1].
        /// </summary>
        public List<string> getChartData()
        {
          
            List<string> data = new List<string>();
            data.Add("0");
            data.Add("0");
            data.Add("0");
            BriraTorDataBaseEntities1 db = new BriraTorDataBaseEntities1();

            var ords = from x in db.OrderProducts
                       select x;

            foreach (OrderProduct ord in ords)
            {
                var pt = from y in db.ProductTypes
                         select y;


              // First throws if an order line points at a product id that has no row.
              Product prod =db.Products.First(m=> m.Id==ord.ProductId);
             

                foreach (ProductType pro in pt)
                {
                    int result;
                    // The index pro.Id - 1 lands in the three-slot list only for product type ids
                    // 1 to 3.
                    if (prod.Type == pro.Id)
                    {
                        result = pro.Id - 1;

                        data[result] = (int.Parse(data[result]) + 1).ToString();
                    }
                }
            }

            return data;

        }

    }
}
