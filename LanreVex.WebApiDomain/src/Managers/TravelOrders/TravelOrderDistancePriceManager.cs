/*
 * Gets the per-kilometre price for one leg of a travel order from the database function
 * fHR_TrvlGetPriceKM.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.TravelOrders.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.TravelOrders
{
    public class TravelOrderDistancePriceManager : BaseManager<TrvlGetPriceKM>, ITravelOrderDistancePriceManager
    {
        #region Constructor
        public TravelOrderDistancePriceManager(PantheonDbContext context) : base(context)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// FromSql turns the interpolated key and leg number into SQL parameters, and the third
        /// argument is passed as null. The method returns the first row, or null.
        /// </summary>
        public TrvlGetPriceKM Get(string acKey, int ordinalNumber)
        {
            
            return DbEntitySet.FromSql($"select * from dbo.fHR_TrvlGetPriceKM({acKey},{ordinalNumber},{null})").FirstOrDefault();
        }
        #endregion
    }
}
