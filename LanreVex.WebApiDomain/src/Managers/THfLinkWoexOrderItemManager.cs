using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THfLinkWoexOrderItemManager : BaseManager<THfLinkWoexOrderItem>, ITHfLinkWoexOrderItemManager
	{
		public THfLinkWoexOrderItemManager(PantheonDbContext context) : base(context) { }
		/// <summary>
		/// Function to get order item link by linked key and optional number
		/// </summary>
		/// <returns></returns>
		THfLinkWoexOrderItem ITHfLinkWoexOrderItemManager.GetByAcLnkKeyAndAnNo(string acKey, int? anNo)
		{
			// A null anNo drops the number filter and matches any link with the key.
			return DbEntitySet.FirstOrDefault(x => x.AcLnkKey == acKey && (anNo != null? x.AnLnkNo == anNo:true));
		}

	}
}
