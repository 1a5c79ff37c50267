/*
 * Projects web shop entities into ECommerceWebShop responses inside an IQueryable, so the mapping
 * stays part of the query and runs only when the query is enumerated.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THeWebShopExtensions
    {
        public static IQueryable<ECommerceWebShop> ToResponseQuery(this IQueryable<THeWebShop> items)
        {
            return items.Select(q => new ECommerceWebShop
            {
                AnQid = q.AnQid,
                MailboxQid = q.AnMailboxQid,
                SubjectId = q.AcSubject,
                Name = q.AcName,
                Description = q.AcDescription
            });
        }
    }
}
