using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext
    {
        /// <summary>
        /// The worker's exit date on the given date (null: today), by the database function; only
        /// for use in queries.
        /// </summary>
        [DbFunction("fHR_GetERDateExit", "dbo")]
        public static DateTime? FHR_GetERDateExit(string worker, DateTime? date) => throw new NotSupportedException();

        /// <summary>
        /// The worker's entry date on the given date (null: today), by the database function; only
        /// for use in queries.
        /// </summary>
        [DbFunction("fHR_GetERDateEnter", "dbo")]
        public static DateTime? FHR_GetERDateEnter(string worker, DateTime? date) => throw new NotSupportedException();
    }
}
