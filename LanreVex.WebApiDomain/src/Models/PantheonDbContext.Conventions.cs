/*
 * Registers a custom convention that EF Core applies while building this context's model.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
        {
            // The factory ignores its service provider argument.
            configurationBuilder.Conventions.Add(_ => new Configuration.BlankTriggerAddingConvention());
        }
    }
}
