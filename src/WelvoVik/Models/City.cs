/*
 * Entity class for a city, with its name, its code and its set of areas. The constructor starts
 * Areas as an empty set so it is never null.
 */
namespace WelvoVik.Models
{
    using System.Collections.Generic;
    
    public partial class City
    {
        public City()
        {
            this.Areas = new HashSet<Area>();
        }
    
        public string Name { get; set; }
        public string Code { get; set; }
    
        public virtual ICollection<Area> Areas { get; set; }
    }
}
