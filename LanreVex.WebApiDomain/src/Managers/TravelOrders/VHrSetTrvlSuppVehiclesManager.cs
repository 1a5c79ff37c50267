using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.TravelOrders
{
    public class VHrSetTrvlSuppVehiclesManager : BaseManager<VHrSetTrvlSuppVehicle>, IVHrSetTrvlSuppVehiclesManager
    {
        public VHrSetTrvlSuppVehiclesManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrSetTrvlSuppVehicle> Get(string searchTerm)
        {
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcCarRegNo.Contains(searchTerm) || x.AcInventNum.Contains(searchTerm) || x.AcName.Contains(searchTerm))
                .OrderBy(x => x.AcCarRegNo);
        }
    }
}
