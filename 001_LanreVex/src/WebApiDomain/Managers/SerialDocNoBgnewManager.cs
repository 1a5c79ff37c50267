using System;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class SerialDocNoBgnewManager : BaseManager<TPaSerialDocNoBgnew>, ISerialDocNoBgnewManager
    {
        public SerialDocNoBgnewManager(PantheonDbContext context)
            : base(context)
        {
        }

        TPaSerialDocNoBgnew ISerialDocNoBgnewManager.GetByDocType(string docType)
        {
            // Either condition is satisfied by a containment match, so "IN" can also return a
            // series whose type is "XINV". FirstOrDefault has no ordering, so the chosen row is
            // undefined when several rows match.
            return DbEntitySet.FirstOrDefault(x => x.AcDocType == docType || x.AcDocType.Contains(docType));
        }
    }
}
