/*
 * Sets up an Entity Framework Core context for a PostgreSQL database. OnConfiguring reads the
 * named connection string from the application configuration whenever a context instance is
 * configured. OnModelCreating fixes keys and Id generation before the DbSet properties are queried
 * or saved.
 */
namespace WelvoVik.Models
{
    using System.Configuration;
    using Microsoft.EntityFrameworkCore;

    public partial class BriraTorDataBaseEntities1 : DbContext
    {
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // retrying buffers each result, so queries nested in an open one work without MARS
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["BriraTorDataBaseEntities1"].ConnectionString,
                o => o.EnableRetryOnFailure());
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Area and City rows are keyed by Name, so two rows with the same name cannot both be
            // tracked or stored; City is mapped here even though it has no DbSet.
            modelBuilder.Entity<Area>().HasKey(x => x.Name);
            modelBuilder.Entity<City>().HasKey(x => x.Name);
            // The database does not generate Ids for these three entities, so callers must set
            // each Id before saving; an unset Id stays 0.
            modelBuilder.Entity<Product>().Property(x => x.Id).ValueGeneratedNever();
            modelBuilder.Entity<OrderProduct>().Property(x => x.Id).ValueGeneratedNever();
            modelBuilder.Entity<Bill>().Property(x => x.Id).ValueGeneratedNever();
        }

        public virtual DbSet<Area> Areas { get; set; }
        public virtual DbSet<Bill> Bills { get; set; }
        public virtual DbSet<Email> Emails { get; set; }
        public virtual DbSet<Order> Orders { get; set; }
        public virtual DbSet<OrderProduct> OrderProducts { get; set; }
        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<ProductType> ProductTypes { get; set; }
    }
}
