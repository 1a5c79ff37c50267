/*
 * Lists, inserts, updates and removes web shop records for a subject, mapping between the
 * THeWebShop entity and the ECommerceWebShop contract. Save and Delete only stage changes in the
 * context, so the caller must call SaveChanges to persist them.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class THeWebShopManager : BaseManager<THeWebShop>, ITHeWebShopManager
    {
        public THeWebShopManager(PantheonDbContext context) : base(context)
        {
        }

        public IEnumerable<ECommerceWebShop> Get(string subjectId)
        {
            // ToResponseQuery projects the rows to contract objects, and ToList materializes them
            // here.
            return DbEntitySet.Where(q => q.AcSubject == subjectId)
                .ToResponseQuery()
                .ToList();
        }

        public THeWebShop Save(ECommerceWebShop param, int userId)
        {
            var webShope = DbEntitySet.FirstOrDefault(q => q.AnQid == param.AnQid);

            // No row has that AnQid, which includes 0 for a new shop, so a fresh entity gets a new
            // GUID and insert stamps.
            if (webShope == null)
            {
                webShope = new THeWebShop
                {
                    AcGuid = Guid.NewGuid().ToString(),
                    AnUserIns = userId,
                    AdTimeIns = DateTime.Now
                };
            }

            webShope.AcSubject = param.SubjectId;
            // The name is trimmed, and a null name stays null.
            webShope.AcName = param.Name?.Trim();
            webShope.AnMailboxQid = param.MailboxQid;
            webShope.AcDescription = param.Description?.Trim();
            webShope.AnUserChg = userId;
            webShope.AdTimeChg = DateTime.Now;

            // A fresh entity still has AnQid 0 and is added, while a loaded one is updated.
            if (webShope.AnQid != 0)
            {
                DbEntitySet.Update(webShope);
            }
            else
            {
                DbEntitySet.Add(webShope);
            }

            return webShope;
        }

        public void Delete(int anQid)
        {
            var webShope = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);

            if (webShope == null)
            {
                return;
            }

            DbEntitySet.Remove(webShope);
        }
    }
}
