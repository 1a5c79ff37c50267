/*
 * A PantheonDbContext subtype with no added members. It shares the base model but, as a distinct
 * type, it can be registered and resolved separately.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public class SuperUserDbContext : PantheonDbContext
    {
        public SuperUserDbContext()
        {
        }

        public SuperUserDbContext(DbContextOptions<PantheonDbContext> options)
            : base(options)
        {
        }
    }
}
