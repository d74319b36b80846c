/*
 * Entity class for a delivery area. It holds the delivery time and amount as text and links to its
 * City and to the orders placed for it.
 */
namespace WelvoVik.Models
{
    using System.Collections.Generic;
    
    public partial class Area
    {
        public Area()
        {
            // Starting Orders as an empty set lets a new Area take orders without a null check.
            this.Orders = new HashSet<Order>();
        }
    
        public string Name { get; set; }
        public string CityName { get; set; }
        public string DeliveryTime { get; set; }
        public string DeliveryAmount { get; set; }
    
        public virtual City City { get; set; }
        public virtual ICollection<Order> Orders { get; set; }
    }
}
