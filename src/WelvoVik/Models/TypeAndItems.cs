/*
 * Bundles the catalogue items, product types and one area's delivery fee and time into one object.
 */
using System.Collections.Generic;
using System.Web;

namespace WelvoVik.Models
{
    public class TypeAndItems
    {
        public List<ItemsToOrder> items;
        public List<ProductType> productTypes;

        public string area;
        public string deliveryfee;
        public string deliverytime;
    }
}
