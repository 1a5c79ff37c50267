/*
 * Returns length-of-service benefit settings, leaving out rows whose AcBeneLos is empty or only
 * whitespace; the query runs only when enumerated.
 */
using System.Linq;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApiDomain.Managers;

public class THrSetBenLOSManager : BaseManager<THrSetBenLOS>, ITHrSetBenLOSManager
{
    public THrSetBenLOSManager(PantheonDbContext context) : base(context) { }
    public IQueryable<THrSetBenLOS> Get()
    {
        return Context.THrSetBenLOS.Where(x => !string.IsNullOrEmpty(x.AcBeneLos.Trim()));
    }
}
