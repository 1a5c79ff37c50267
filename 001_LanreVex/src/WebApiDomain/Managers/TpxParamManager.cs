/*
 * Reads the single parameter row and saves changes to it, stamping who changed it and when.
 */
using System;
using System.Linq;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TpxParamManager : BaseManager<TPxSetParam>, ITpxParamManager
    {
        public TpxParamManager(PantheonDbContext context) : base(context)
        {
        }

        public TPxSetParam Get() => DbEntitySet.FirstOrDefault();

        public void Update(TPxSetParam model, int userId)
        {
            model.AnUserChg = userId;
            // The change time is stored in UTC; Update marks the whole entity modified without
            // saving.
            model.AdTimeChg = DateTime.UtcNow;
            DbEntitySet.Update(model);
        }
    }
}
