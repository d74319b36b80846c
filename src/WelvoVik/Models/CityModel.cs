/*
 * Reads the Name of every Area row into a list. HomeController uses that list both to send area
 * names to the client and to check a submitted name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace WelvoVik.Models
{
    public class CityModel
    {
        public List<string> getCities()
        {
            List<string> li = new List<string>();
            BriraTorDataBaseEntities1 database = new BriraTorDataBaseEntities1();
            var cities = from x in database.Areas
                         select x.Name;

            foreach (var i in cities)
                li.Add(i);
            return li;
        }
    }
}
