/*
 * Maps a row linking an order to a product, and either link may be null.
 */
namespace WelvoVik.Models
{
    using System;

    public partial class OrderProduct
    {
        public int Id { get; set; }
        public Nullable<int> OrderId { get; set; }
        public Nullable<int> ProductId { get; set; }
    }
}
