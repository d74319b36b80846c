/*
 * Reads the product catalogue, area delivery settings and order status from the entity model, and
 * writes new orders. Each method opens its own BriraTorDataBaseEntities1 context. placeorder saves
 * the Order row first, then turns the static Controllers.OrderController.order list into
 * OrderProduct rows and finally adds one Bill, so the saved order's Id can be referenced by both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace WelvoVik.Models
{
    /// <summary>
    /// Serves as one row of the catalogue listing through its four string properties and also holds
    /// the data access methods, none of which read those properties.
    /// </summary>
    public class ItemsToOrder
    {
        public string ProductType { get; set; }
        public string ProductName { get; set; }
        public string ProductDescription { get; set; }
        public string ProductPrice { get; set; }

        /// <summary>
        /// Joins each product to its type on Products.Type = ProductTypes.Id, so a product with no
        /// matching type row is left out; copying into the list runs the query.
        /// </summary>
        public List<ItemsToOrder> getAllItems()
        {
            List<ItemsToOrder> li = new List<ItemsToOrder>();
            var model = new BriraTorDataBaseEntities1();
            var items = from x in model.Products
                        join a in model.ProductTypes on x.Type equals a.Id
                        select new ItemsToOrder() { ProductType = a.Name, ProductName = x.Name, ProductDescription = x.Description, ProductPrice = x.Price };

            foreach (ItemsToOrder item in items)
            {
                li.Add(item);
            }
            return li;
        }

        public List<ProductType> getProductTypes()
        {
            List<ProductType> li = new List<ProductType>();
            var model = new BriraTorDataBaseEntities1();
            var types = from x in model.ProductTypes
                        select x;

            foreach (ProductType type in types)
            {
                li.Add(type);
            }
            return li;
        }

        /// <summary>
        /// Returns the DeliveryAmount of the area whose Name equals area; if several match, the
        /// last one read wins, and with no match the empty string is returned.
        /// </summary>
        public string getDeliveryFee(string area)
        {
            string deliveryamount = "";
            var model = new BriraTorDataBaseEntities1();
            var areas = from x in model.Areas
                        where x.Name.Equals(area)
                        select x;

            foreach (Area areaa in areas)
            {
                deliveryamount = areaa.DeliveryAmount;
            }
            return deliveryamount;
        }
        /// <summary>
        /// Same lookup as getDeliveryFee, returning DeliveryTime instead.
        /// </summary>
        public string getDeliverytime(string area)
        {
            string deliverytime = "";
            var model = new BriraTorDataBaseEntities1();
            var areas = from x in model.Areas
                        where x.Name.Equals(area)
                        select x;

            foreach (Area areaa in areas)
            {
                deliverytime = areaa.DeliveryTime;
            }
            return deliverytime;
        }

        public int placeorder(string name, string phone, string address, string area, string subtotal,string dfee,string tax,string totalamount)
        {
            Order order = new Order();
            order.Name = name;
            order.Status = "incomplete";
            order.Address = address;
            order.CellNumber = phone;
            order.DateTime = DateTime.Now;
            order.AreaName = area;


            var model = new BriraTorDataBaseEntities1();

            model.Orders.Add(order);
            // Saving here, before any other rows are built, lets order.Id be copied into the
            // OrderProduct and Bill rows below.
            model.SaveChanges();

            int productid = 0;


            var orderproduct = from a in model.OrderProducts
                               orderby a.Id
                               select a;

            var bill = from a in model.Bills
                       orderby a.Id
                       select a;

            // Each next id is the last Id in ascending order plus one: existing ids 3 and 7 give
            // 8, and an empty table starts at 0.
            int orderproductcount = 0;
            int billcount = 0;

            if(orderproduct.Count()==0)
            {
                orderproductcount = 0;
            }
            else
            {
                foreach(OrderProduct a in orderproduct)
                {
                    orderproductcount = a.Id+1;
                }
            }


            if (bill.Count() == 0)
            {
                billcount = 0;
            }
            else
            {
                foreach (Bill a in bill)
                {
                    billcount = a.Id+1;
                }  
            }



            model = new BriraTorDataBaseEntities1();

            var model2 = new BriraTorDataBaseEntities1();
            // Adds one OrderProduct for each entry in the static cart list, numbered upward from
            // orderproductcount, and saves them all together through model2.
            foreach (Controllers.OrderData order1 in Controllers.OrderController.order)
            {
                var products = from s in model.Products
                               where s.Name.Equals(order1.Name)
                               select s;

                // If no product has that name, productid keeps the previous entry's value, or 0
                // for the first entry.
                foreach (Product pro in products)
                {
                    productid = pro.Id;
                }
                OrderProduct ordpro = new OrderProduct();
                ordpro.Id = orderproductcount;
                ordpro.OrderId = order.Id;
                ordpro.ProductId = productid;
                orderproductcount++;
                model2.OrderProducts.Add(ordpro);

            }
            model2.SaveChanges();

            Bill bill1 = new Bill();
            bill1.Id = billcount;
            bill1.OrderId = order.Id;
            bill1.Tax = tax;
            bill1.TotalAmount = totalamount;
            bill1.Discount = "0";
            // Stores subtotal plus delivery fee: "200" and "50" give "250". A non-numeric value
            // makes int.Parse throw after the order and its products are already saved.
            bill1.Subtotal = (int.Parse(subtotal) + int.Parse(dfee)).ToString();
            model2.Bills.Add(bill1);
            model2.SaveChanges();
            return order.Id;
        }

        /// <summary>
        /// Returns the Status of the order with the given Id, or "false" when none exists; a
        /// non-numeric id makes int.Parse throw.
        /// </summary>
        public string orderstatus(string id)
        {
            string status = "";
            int ids = int.Parse(id);
            var model = new BriraTorDataBaseEntities1();
            var odr = from s in model.Orders
                          where s.Id == ids
                          select s;

            int flag = 0;
            foreach(Order odrr in odr)
            {
                flag = 1;
                status = odrr.Status;
            }
            if(flag==0)
            {
                status = "false";
            }
            return status;
        }

    }
}
