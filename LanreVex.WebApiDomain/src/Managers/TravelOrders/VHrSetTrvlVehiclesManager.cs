using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.TravelOrders
{
    public class VHrSetTrvlVehiclesManager : BaseManager<VHrSetTrvlVehicle>, IVHrSetTrvlVehiclesManager
    {
        public VHrSetTrvlVehiclesManager(PantheonDbContext context) : base(context)
        {
        }

        public IQueryable<VHrSetTrvlVehicle> Get(string searchTerm)
        {
            return DbEntitySet
                .Where(x => string.IsNullOrEmpty(searchTerm) || x.AcCarRegNo.Contains(searchTerm) || x.AcName.Contains(searchTerm))
                .OrderBy(x => x.AcCarRegNo);
        }

        public VHrSetTrvlVehicle GetByCarRegNo(string carRegNo)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcCarRegNo == carRegNo);
        }
    }
}
