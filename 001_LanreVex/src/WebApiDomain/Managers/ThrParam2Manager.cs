/*
 * Reads the first ThrParam2 settings row and stages changes to it with change-user and change-time
 * stamps. Nothing here calls SaveChanges, so the caller must save.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class ThrParam2Manager : BaseManager<ThrParam2>, IThrParam2Manager
    {
        public ThrParam2Manager(PantheonDbContext context) : base(context)
        {
        }

        public ThrParam2 GetThrParam()
        {
            // Null when the table is empty.
            return DbEntitySet.FirstOrDefault();
        }

        public void UpdateParam(ThrParam2 param, int userId)
        {
            param.AnUserChg = userId;
            param.AdTimeChg = DateTime.Now;
            DbEntitySet.Update(param);
        }
    }
}
