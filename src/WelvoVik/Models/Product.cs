/*
 * Maps a product row, with Price kept as text and Type as an integer.
 */
namespace WelvoVik.Models
{
    public partial class Product
    {
        /// <summary>
        /// The caller must set Id, since the context turns off its generation.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Price { get; set; }
        public int Type { get; set; }
    }
}
