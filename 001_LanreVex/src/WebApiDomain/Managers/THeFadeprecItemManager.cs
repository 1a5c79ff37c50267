/*
 * Reads depreciation items through an explicit interface implementation, so the lookup is
 * reachable only via ITHeFadeprecItemManager. It returns the first row matching both inventory
 * number and type, or null.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeFadeprecItemManager : BaseManager<THeFadeprecItem>, ITHeFadeprecItemManager
    {
        public THeFadeprecItemManager(PantheonDbContext context) : base(context)
        {
        }

        THeFadeprecItem ITHeFadeprecItemManager.GetByInventNumAndType(string acInventNum, string type)
        {
            return DbEntitySet.FirstOrDefault(x => x.AcInventNum == acInventNum && x.AcType == type);
        }
    }
}
