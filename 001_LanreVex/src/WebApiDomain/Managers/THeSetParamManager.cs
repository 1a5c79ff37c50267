/*
 * Returns the first THeSetParam row from the BaseManager entity set, or null when there is none.
 */
using System.Data.SqlClient;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TheSetParamManager : BaseManager<THeSetParam>, ITheSetParamManager
    {
        public TheSetParamManager(PantheonDbContext context)
            : base(context)
        {
        }

        public THeSetParam Get()
        {
            // Like the THeSetParam2 lookup, this uses no OrderBy, so the database decides which of
            // several rows comes first.
            var data = DbEntitySet.FirstOrDefault();
            return data;
        }
    }
}
