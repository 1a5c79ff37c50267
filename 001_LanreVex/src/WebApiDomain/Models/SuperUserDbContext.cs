/*
 * Adds nothing to its base context; the empty constructor leaves all setup to the base
 * parameterless constructor.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public class SuperUserDbContext : PantheonDbContext
    {
        public SuperUserDbContext()
        {
        }
    }
}
