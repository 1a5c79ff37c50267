using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THrEntranceCauseManager : BaseManager<THrEntranceCause>, ITHrEntranceCauseManager
    {
        public THrEntranceCauseManager(PantheonDbContext context) : base(context) { }

        public IQueryable<THrEntranceCause> Get()
        {
            return Context.THrEntranceCauses;
        }
    }
}
