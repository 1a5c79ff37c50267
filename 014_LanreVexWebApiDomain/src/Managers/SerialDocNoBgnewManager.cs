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

        TPaSerialDocNoBgnew ISerialDocNoBgnewManager.GetByDocType(string docType)
        {
            return (from x in DbEntitySet
                    where x.AcDocType == docType || x.AcDocType.Contains(docType)
                    select x).FirstOrDefault();
        }
    }
}
