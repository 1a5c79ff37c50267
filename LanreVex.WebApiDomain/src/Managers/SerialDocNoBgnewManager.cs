using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class SerialDocNoBgnewManager : BaseManager<TPaSerialDocNoBgnew>, ISerialDocNoBgnewManager
    {
        public SerialDocNoBgnewManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// The containment query runs only when the exact lookup returns null. For "A" with types
        /// "XAB" and "AB", "AB" wins on length. With no match, null is returned.
        /// </summary>
        TPaSerialDocNoBgnew ISerialDocNoBgnewManager.GetByDocType(string docType)
        {
            // An exact type match is preferred. A containment match is used only when no exact
            // match exists, taking the shortest, then alphabetically first, matching type.
            return DbEntitySet.FirstOrDefault(x => x.AcDocType == docType)
                ?? DbEntitySet.Where(x => x.AcDocType.Contains(docType))
                    .OrderBy(x => x.AcDocType.Length).ThenBy(x => x.AcDocType).FirstOrDefault();
        }
    }
}
