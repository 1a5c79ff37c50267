/*
 * Reads the parameter settings table as a single record.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfSetParamManager : BaseManager<THfSetParam>, ITHfSetParamManager
    {
        public THfSetParamManager(PantheonDbContext context) : base(context)
        {

        }

        public THfSetParam Get()
        {
            // Returns the first row in database order, or null when the table is empty.
            return DbEntitySet.FirstOrDefault();
        }
    }
}
