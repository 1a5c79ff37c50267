/*
 * Reads the expense types configured for each document type from the VHrSetDocTypeTrvlExpAdd view,
 * either as deferred queries or as single rows.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderExpenseTypeManager : BaseManager<VHrSetDocTypeTrvlExpAdd>, ITravelOrderExpenseTypeManager
    {
        #region Constructor

        public TravelOrderExpenseTypeManager(PantheonDbContext context) : base(context)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only types whose AcActive flag is "T" are returned, sorted by name for display.
        /// </summary>
        public IQueryable<VHrSetDocTypeTrvlExpAdd> GetActive(string docType)
        {
            return DbEntitySet.Where(q => q.AcActive == "T" && q.AcDocType == docType).OrderBy(o => o.AcName);
        }

        /// <summary>
        /// Includes inactive types and orders by the type number rather than by name.
        /// </summary>
        public IQueryable<VHrSetDocTypeTrvlExpAdd> GetAll(string docType)
        {
            return DbEntitySet.Where(q => q.AcDocType == docType).OrderBy(o => o.AnType);
        }

        /// <summary>
        /// filterBy holds the document type. A null or empty searchTerm returns every active type
        /// of it; otherwise the lowercased name must start with searchTerm as passed.
        /// </summary>
        public IQueryable<VHrSetDocTypeTrvlExpAdd> GetLookupItems(string searchTerm, string filterBy)
        {
            return DbEntitySet.Where(q => q.AcActive == "T" && q.AcDocType == filterBy &&
                                          ((string.IsNullOrEmpty(searchTerm)) || (q.AcName.ToLower().StartsWith(searchTerm)))).OrderBy(o => o.AcName);
        }

        /// <summary>
        /// Returns the first type matching both document type and number, or null.
        /// </summary>
        public VHrSetDocTypeTrvlExpAdd GetByType(string docType, int type)
        {
            return DbEntitySet.Where(q => q.AcDocType == docType && q.AnType == type).FirstOrDefault();
        }

        #endregion
    }
}
