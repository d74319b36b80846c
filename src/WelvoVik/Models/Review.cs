/*
 * Entity for one customer review: name, cell number, experience and statement texts, and an
 * optional date.
 */
namespace WelvoVik.Models
{
    using System;
    
    public class Review
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string CellNumber { get; set; }
        public string Experience { get; set; }
        public string Statement { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
    }
}
