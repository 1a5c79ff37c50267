/*
 * Maps web shop entities and e-commerce parameter entities to their response contracts. The
 * IQueryable overloads do the mapping inside Select, so it runs as part of the query.
 * ToResponseModel maps a single already-loaded parameter entity with the same field assignments.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Linq;

namespace LanreVex.WebApiDomain.Extensions.Entities;

/// <summary>
/// THeWebShopExtensions
/// </summary>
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

/// <summary>
/// TMnSetECommerceParameterExtensions
/// </summary>
public static class TMnSetECommerceParameterExtensions
{
    /// <summary>
    /// ToResponseModel
    /// </summary>
    public static ECommerceParam ToResponseModel(this TMnSetECommerceParameters param)
    {
        return new ECommerceParam
        {
            AnQid = param.AnQid,
            MailboxQid = param.AnMailboxQid,
            SubjectId = param.AcSubject,
            Data = param.AcData,
            DocType = param.AcDocType,
            Type = param.AcType
        };
    }

    /// <summary>
    /// The field assignments repeat those in ToResponseModel, so a change to either mapping must be
    /// made in both to keep their output the same.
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
