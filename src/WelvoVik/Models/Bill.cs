/*
 * Entity class for a bill, with subtotal, discount, tax and total all kept as text. OrderId is
 * nullable, so a bill does not have to point at an order.
 */
namespace WelvoVik.Models
{
    using System;
    
    public partial class Bill
    {
        public int Id { get; set; }
        public Nullable<int> OrderId { get; set; }
        public string Subtotal { get; set; }
        public string Discount { get; set; }
        public string Tax { get; set; }
        public string TotalAmount { get; set; }
    
        public virtual Order Order { get; set; }
    }
}
