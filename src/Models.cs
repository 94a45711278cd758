/*
 * Declares a class holding three strings and an Entity Framework context with no entity sets
 * declared.
 */
using System.Data.Entity;

namespace pelsafen.Models
{
    public class Partie3
    {
        public string nom { get; set; }
        public string prenom { get; set; }
        public string email { get; set; }
    }

    public class pelsafenContext : DbContext
    {
    }
}
