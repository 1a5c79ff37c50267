using Microsoft.EntityFrameworkCore;


namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
    }
}
