/*
 * Maps e-commerce parameter entities to ECommerceParam responses in two ways: a single entity
 * copied at once, or a query projection that stays deferred until it is enumerated.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class TMnSetECommerceParameterExtensions
    {
        public static ECommerceParam ToResponseModel(this TMnSetECommerceParameters param)
        {
            return new ECommerceParam
            {
                AnQid = param.AnQid,
                MailboxQid = param.AnMailboxQid,
                SubjectId = param.AcSubject,
                Data = param.AcData,
                DocType = param.AcDocType,
                Type = param.AcType,
            };
        }

        /// <summary>
        /// Mirrors ToResponseModel field for field, but uses an inline object initializer so the
        /// projection stays part of the query expression; the two mappings must be changed together
        /// to keep responses identical.
        /// </summary>
        public static IQueryable<ECommerceParam> ToResponseQuery(this IQueryable<TMnSetECommerceParameters> items)
        {
            return items.Select(q => new ECommerceParam
            {
                AnQid = q.AnQid,
                MailboxQid = q.AnMailboxQid,
                SubjectId = q.AcSubject,
                Data = q.AcData,
                DocType = q.AcDocType,
                Type = q.AcType,
            });
        }
    }
}
