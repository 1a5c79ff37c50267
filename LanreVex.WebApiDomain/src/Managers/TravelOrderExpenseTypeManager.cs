/*
 * Reads the expense types configured for each document type from the VHrSetDocTypeTrvlExpAdd set,
 * either as deferred queries or as single rows.
 */
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TravelOrderExpenseTypeManager
        :
        BaseManager<VHrSetDocTypeTrvlExpAdd>,
        ITravelOrderExpenseTypeManager
    {
        // Constructor

        public TravelOrderExpenseTypeManager(PantheonDbContext context)
          : base(context)
        {
        }

        public IQueryable<VHrSetDocTypeTrvlExpAdd> GetActive(string docType)
        {
            // Returns only types with AcActive "T" for the given document type, sorted by name.
            return DbEntitySet
                .Where(q => q.AcActive == "T" && q.AcDocType == docType)
                .OrderBy(o => o.AcName);
        }
        public IQueryable<VHrSetDocTypeTrvlExpAdd> GetAll(string docType)
        {
            // A null or empty docType turns the filter off, so types for all document types are
            // returned, sorted by type number.
            return DbEntitySet
                .Where(q => string.IsNullOrEmpty(docType) || q.AcDocType == docType)
                .OrderBy(o => o.AnType);
        }
        public VHrSetDocTypeTrvlExpAdd GetByType(string docType, int type)
        {
            // Returns the first row that matches both the document type and the type number, or
            // null.
            return DbEntitySet
                .Where(q => q.AcDocType == docType && q.AnType == type)
                .FirstOrDefault();
        }
    }
}
