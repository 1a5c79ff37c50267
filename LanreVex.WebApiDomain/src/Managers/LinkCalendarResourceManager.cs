using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System.Data.Common;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
	public class LinkCalendarResourceManager : BaseManager<TPaLinkCalendarResource>, ILinkCalendarResourceManager
	{
		public LinkCalendarResourceManager(PantheonDbContext context) : base(context) { }
		/// <summary>
		/// Function to get calendar resource link by QId
		/// </summary>
		/// <param name="calendarQId"></param>
		/// <returns></returns>
		public TPaLinkCalendarResource GetByCalendarQId(int calendarQId)
		{
			// Returns the first match when several links share the calendar id, or null when none
			// does.
			return DbEntitySet.FirstOrDefault(x => x.AnCalendarQid == calendarQId);
		}

	}
}
