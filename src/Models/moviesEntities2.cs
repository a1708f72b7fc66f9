/*
 * Entity Framework Core context over PostgreSQL with one set per entity type, reading its
 * connection string from application configuration.
 */
using Microsoft.EntityFrameworkCore;
using System.Configuration;

namespace movies_Planet.Models
{
    public class moviesEntities2 : DbContext
    {
        public DbSet<Movy> Movies { get; set; }
        public DbSet<Upcoming> Upcomings { get; set; }
        public DbSet<admin> admin { get; set; }
        public DbSet<Theater1> Theater1 { get; set; }
        public DbSet<Theater2> Theater2 { get; set; }
        public DbSet<Theater3> Theater3 { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder options)
        {
            // If no "moviesEntities2" entry exists, the indexer returns null and this line throws.
            options.UseNpgsql(ConfigurationManager.ConnectionStrings["moviesEntities2"].ConnectionString);
        }
    }
}
