/*
 * Reads travel authorisation records: the raw set, the first record for a worker through the base
 * GDPR manager's Get, and the latest record by date.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models.WorkHours;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class VHrTrvlAuthoManager : GDPRManager<VHrTrvlAutho>, IVHrTrvlAuthoManager
    {
        public VHrTrvlAuthoManager(PantheonDbContext context) : base(context){}

        public IQueryable<VHrTrvlAutho> Get()
        {
            return DbEntitySet;
        }

        public VHrTrvlAutho GetById(string id)
        {
            return Get(out _, out _, x => x.AcWorker == id).FirstOrDefault();
        }

        public VHrTrvlAutho GetLastTravelOrder()
        {
            // Among orders that share the latest AdDate, the one with the greatest AcKey is
            // returned.
            return DbEntitySet.OrderByDescending(x => x.AdDate).ThenByDescending(x => x.AcKey).FirstOrDefault();
        }
    }
}
