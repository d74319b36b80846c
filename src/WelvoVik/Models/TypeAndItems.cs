using System.Collections.Generic;
using System.Web;

namespace WelvoVik.Models
{
    public class TypeAndItems
    {
        public List<ItemsToOrder> li;
        public List<ProductType> pr;

        public string area;
        public string deliveryfee;
        public string deliverytime;
    }
}
