/*
 * Maps a product type row holding an integer Id and a name.
 */
namespace WelvoVik.Models
{
    public partial class ProductType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
