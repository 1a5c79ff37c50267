/*
 * Serves lookup lists and reads and writes TMnSetECommerceParameters rows. The three lookups load
 * named SQL resources and run them through SpCall on the shared context. The Get overloads project
 * entities into ECommerceParam through ToResponseQuery. Save and Delete only stage changes on
 * DbEntitySet, so nothing persists until the context is saved.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Resources;

namespace LanreVex.WebApiDomain.Managers;

public class TMnSetECommerceParameterManager(PantheonDbContext context)
    : BaseManager<TMnSetECommerceParameters>(context), ITMnSetECommerceParameterManager
{
    /// <summary>
    /// Each returned row becomes a LookupItemResponse pairing AcKey with its display text
    /// AcKeyView.
    /// </summary>
    public IEnumerable<LookupItemResponse> GetPoslDog()
    {
        var sql = SqlResourceHelper.GetResourceContent("ECommerce.GetPoslDog");
        var data = SpCall
            .WithContext(Context)
            .WithSql(sql)
            .Execute<AcKeyViewResult>()
            .Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));

        return data;
    }

    /// <summary>
    /// The filter applies to what Execute returns: rows with an empty AcName are always dropped,
    /// and a non-empty term must appear anywhere in the name, ignoring case, so "box" keeps "Main
    /// Box".
    /// </summary>
    public IQueryable<AnQidResult> GetMnMailBox(string searchTerm)
    {
        var sql = SqlResourceHelper.GetResourceContent("ECommerce.GetMnMailBox");
        var data = SpCall
            .WithContext(Context)
            .WithSql(sql)
            .Execute<AnQidResult>()
            .AsQueryable()
            .Where(x => !string.IsNullOrEmpty(x.AcName) && (string.IsNullOrEmpty(searchTerm) || x.AcName.ToLower().Contains(searchTerm.ToLower())));

        return data;
    }

    public IEnumerable<LookupItemResponse> GetPAStoredProc()
    {
        var sql = SqlResourceHelper.GetResourceContent("ECommerce.GetPAStoredProc");
        var data = SpCall
            .WithContext(Context)
            .WithSql(sql)
            .Execute<AcKeyViewResult>()
            .Select(q => new LookupItemResponse(q.AcKey, q.AcKeyView));

        return data;
    }

    public IEnumerable<ECommerceParam> Get(string subjectId)
        => DbEntitySet
            .Where(q => q.AcSubject == subjectId)
            .ToResponseQuery()
            .ToList();

    /// <summary>
    /// Returns null when no row matches all three keys; with no ordering, which of several matches
    /// comes first is not fixed.
    /// </summary>
    public ECommerceParam Get(string subjectId, string docType, string type)
        => DbEntitySet
            .Where(q => q.AcSubject == subjectId && q.AcDocType == docType && q.AcType == type)
            .ToResponseQuery()
            .FirstOrDefault();

    /// <summary>
    /// An AnQid with no stored row, including 0, yields a new entity stamped with the insert user
    /// and time; otherwise the loaded row is overwritten.
    /// </summary>
    public TMnSetECommerceParameters Save(ECommerceParam param, int userId)
    {
        var entity = DbEntitySet
            .FirstOrDefault(q => q.AnQid == param.AnQid);

        if (entity == null)
        {
            entity = new TMnSetECommerceParameters
            {
                AnUserIns = userId,
                AdTimeIns = DateTime.Now
            };
        }

        entity.AcSubject = param.SubjectId;
        entity.AnMailboxQid = param.MailboxQid;
        entity.AcDocType = param.DocType;
        entity.AcType = param.Type;
        entity.AcData = param.Data;
        entity.AnUserChg = userId;
        entity.AdTimeChg = DateTime.Now;

        // A new entity still has AnQid 0, so it is added; a loaded row keeps its stored id and is
        // updated.
        if (entity.AnQid != 0)
            DbEntitySet.Update(entity);
        else
            DbEntitySet.Add(entity);

        return entity;
    }

    public void Delete(int anQid)
    {
        var entity = DbEntitySet.FirstOrDefault(q => q.AnQid == anQid);

        // An unknown id is ignored instead of failing.
        if (entity == null) return;

        DbEntitySet.Remove(entity);
    }
}
