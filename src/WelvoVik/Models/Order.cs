/*
 * Entity for one customer order: contact and address fields, a status string and an optional
 * timestamp, plus navigation to its area, bills and ordered products.
 */
namespace WelvoVik.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Order
    {
        /// <summary>
        /// Both collections start empty, so items can be added before the order is saved.
        /// </summary>
        public Order()
        {
            this.Bills = new HashSet<Bill>();
            this.OrderProducts = new HashSet<OrderProduct>();
        }
    
        public int Id { get; set; }
        public string Address { get; set; }
        public string CellNumber { get; set; }
        public string Name { get; set; }
        public Nullable<System.DateTime> DateTime { get; set; }
        public string Status { get; set; }
        public string AreaName { get; set; }
    
        public virtual Area Area { get; set; }
        public virtual ICollection<Bill> Bills { get; set; }
        public virtual ICollection<OrderProduct> OrderProducts { get; set; }
    }
}
