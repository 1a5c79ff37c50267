/*
 * Serves classification records through the base manager's entity set: text and paged searches,
 * typeahead lookups, single-row reads, create, update and delete. The same searches also run over
 * the VMnSetClassificationLook view. Most interface members are implemented explicitly, so callers
 * reach them only through IClassificationManager. Writes only change tracked entities and take
 * effect when the context is saved. One method runs raw SQL on the context's own connection and
 * returns only the classifications the given user may select, mapped to Classification objects
 * with their permission flags.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Extensions;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApiDomain.Managers;

public class ClassificationManager : BaseManager<TMnSetClassification>, IClassificationManager
{
    /// <summary>
    ///     Instantiate ClassificationManager
    /// </summary>
    public ClassificationManager(PantheonDbContext context) : base(context)
    {
    }

    IQueryable<TMnSetClassification> IClassificationManager.GetClassifications(string search)
    {
        // Substring match on description or type. A null or empty search returns every row,
        // ordered by type.
        return DbEntitySet.Where(x => string.IsNullOrEmpty(search) || x.AcTypeDesc.Contains(search) || x.AcType.Contains(search)).OrderBy(o => o.AcType);
    }

    TMnSetClassification IClassificationManager.GetByQid(int qid)
    {
        return DbEntitySet.FirstOrDefault(o => o.AnQid == qid);
    }

    TMnSetClassification IClassificationManager.GetByType(string type)
    {
        // The four navigation properties are loaded together with the row, so callers can read
        // workflow, storage, clerk and top data. Returns null when no row has this type.
        return DbEntitySet
       .Include(o => o.AnWorkflowNavigation)
       .Include(o => o.TMnStorageNavigation)
       .Include(t => t.AnClerkNavigation)
       .Include(t => t.AnTop)
       .FirstOrDefault(o => o.AcType == type);
    }

    IQueryable<TMnSetClassification> IClassificationManager.Get(PagedRequest data)
    {
        // Clerk and workflow navigations are included, and the keyword is a prefix match on
        // description or type. The AcType ordering is applied before the request's Filter and
        // Sort.
        var pagedResult = DbEntitySet
            .Include(t => t.AnClerkNavigation)
            .Include(o => o.AnWorkflowNavigation)
            .Where(x => !string.IsNullOrEmpty(data.Keywords) ? x.AcTypeDesc.StartsWith(data.Keywords) || x.AcType.StartsWith(data.Keywords) : true)
            .OrderBy(o => o.AcType)
            .Filter(data)
            .Sort(data);

        return pagedResult;
    }

    async Task<bool> IClassificationManager.DeleteAsync(int id)
    {
        // Returns false for an unknown id; otherwise the row is only marked for deletion.
        var entity = await DbEntitySet.FirstOrDefaultAsync(x => x.AnQid == id);
        if (entity == null)
        {
            return false;
        }

        DbEntitySet.Remove(entity);
        return true;
    }

    /// <summary>
    ///     Gets all classifications documents with a filter
    /// </summary>
    /// <param name="search"></param>
    /// <returns></returns>
    IQueryable<TMnSetClassification> IClassificationManager.GetFilteredClassifications(string search)
    {
        // Remove percentages if exist
        var searchValue = search?.Replace("%", string.Empty);

        // Two filters stack here. The Filter extension receives both column names and the raw
        // search, and the extra Where adds a prefix match only when search is non-empty and
        // contains no "%". For "AB", rows must start with "AB". For "AB%", the Where lets every
        // row through and only the extension restricts them. Results are capped at
        // TypeaheadHelper.MaxFilterTake.
        return DbEntitySet
            .Filter(new List<string> { nameof(TMnSetClassification.AcTypeDesc), nameof(TMnSetClassification.AcType) }, search)
            .Where(x => !string.IsNullOrEmpty(search) && !search.Contains("%") ? x.AcTypeDesc.StartsWith(searchValue) || x.AcType.StartsWith(searchValue) : true)
            .OrderBy(o => o.AcType)
            .Take(TypeaheadHelper.MaxFilterTake);
    }

    /// <summary>
    ///     Gets the document by certain id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public TMnSetClassification GetById(int? id)
    {
        // Returns null when no row has this id.
        return DbEntitySet.Where(x => x.AnQid == id).FirstOrDefault();
    }

    /// <summary>
    ///     Gets all classifications documents with a filter
    /// </summary>
    /// <param name="searchTerm"></param>
    /// <returns></returns>
    public IQueryable<TMnSetClassification> GetClassificationsWithFilter(string searchTerm)
    {
        // Unlike GetClassifications, this orders by description rather than by type.
        return DbEntitySet.Where(x =>
            string.IsNullOrEmpty(searchTerm) || x.AcTypeDesc.Contains(searchTerm) || x.AcType.Contains(searchTerm)).OrderBy(x => x.AcTypeDesc);
    }

    /// <summary>
    ///     Create a new document
    /// </summary>
    /// <param name="classif"></param>
    /// <returns></returns>
    TMnSetClassification IClassificationManager.Create(TMnSetClassification classif)
    {
        // Add only starts tracking the entity as added, and the returned instance is the one
        // passed in.
        return DbEntitySet.Add(classif).Entity;
    }

    TMnSetClassification IClassificationManager.Update(TMnSetClassification classif, int userId)
    {
        classif.AdTimeChg = DateTime.UtcNow;
        classif.AnUserChg = userId;

        var classification = DbEntitySet.Update(classif);
        // Update marks every property as modified. These two lines exclude the key and
        // AcDescription, so the stored description is kept even if the model carries a different
        // one.
        classification.Property(x => x.AnQid).IsModified = false;
        classification.Property(x => x.AcDescription).IsModified = false;

        return classification.Entity;
    }

    public IQueryable<VMnSetClassificationLook> GetAuth()
    {
        // Unfiltered query over the lookup view; Lookup and GetClassificationsAuth build on it.
        return Context.Set<VMnSetClassificationLook>();
    }

    /// <summary>
    ///     Gets table information with a filter for typeahead
    /// </summary>
    /// <param name="search"></param>
    /// <returns></returns>
    public IQueryable<VMnSetClassificationLook> Lookup(string search)
    {
        // Remove percentages if exist
        var searchValue = search?.Replace("%", string.Empty);

        // Same two-stage filter as GetFilteredClassifications, run against the view instead of the
        // table.
        return GetAuth()
            .Filter(new List<string> { nameof(VMnSetClassificationLook.AcTypeDesc), nameof(VMnSetClassificationLook.AcType) }, search)
            .Where(x => !string.IsNullOrEmpty(search) && !search.Contains("%") ? x.AcTypeDesc.StartsWith(searchValue) || x.AcType.StartsWith(searchValue) : true)
            .OrderBy(o => o.AcType)
            .Take(TypeaheadHelper.MaxFilterTake);
    }

    /// <summary>
    ///     Gets all classifications documents with a filter
    /// </summary>
    /// <param name="search"></param>
    /// <returns></returns>
    public IQueryable<VMnSetClassificationLook> GetClassificationsAuth(string search)
    {
        return GetAuth().Where(x => string.IsNullOrEmpty(search) ||
        x.AcTypeDesc.Contains(search) ||
        x.AcType.Contains(search)).OrderBy(o => o.AcType);
    }

    /// <summary>
    ///     Gets all classifications documents
    /// </summary>
    /// <returns></returns>
    public IQueryable<TMnSetClassification> Get()
    {
        return Context.Set<TMnSetClassification>();
    }

    /// <summary>
    ///     Checks if an AcType already exists
    /// </summary>
    public bool AcTypeExists(string acType)
    {
        // Exact comparison on AcType, not the substring or prefix match used by the searches.
        return DbEntitySet.Any(x => x.AcType == acType);
    }

    /// <summary>
    ///     Gets classifications with SELECT permission for authenticated user
    /// </summary>
    public List<Classification> GetClassificationsWithPermissions(int userId, string search)
    {
        var connection = Context.Database.GetDbConnection();
        // The state is remembered so the finally block closes only a connection this method
        // opened. A connection the context already held open is left untouched.
        var wasOpen = connection.State == System.Data.ConnectionState.Open;

        if (!wasOpen)
        {
            connection.Open();
        }

        try
        {
            using var command = connection.CreateCommand();
            // The inner join keeps only classifications that have a security row for this user
            // with select permission 1. A NULL @search disables the text filter; otherwise it is a
            // substring LIKE on description or type. Both flags are cast to int so GetInt32 can
            // read them.
            command.CommandText = @"
                    SELECT c.anQId, c.acType, c.acTypeDesc, c.anTopId, c.anValidValue, c.acValidType,
                           c.anClerk, c.acNote, c.acDocKind, c.anWorkflowId, c.anEscalation,
                           c.anStorageQid, c.acDescription,
                           CAST(s.anPermissionSelect AS int) AS anPermissionSelect,
                           CAST(s.anPermissionUpdate AS int) AS anPermissionUpdate
                    FROM tMN_SetClassification c
                    INNER JOIN tMN_SetClassificationUserSecurity s
                        ON s.anEntity_id = c.anQId AND s.anPrincipal_id = @userId
                    WHERE s.anPermissionSelect = 1
                    AND (@search IS NULL OR c.acTypeDesc LIKE '%' + @search + '%' OR c.acType LIKE '%' + @search + '%')
                    ORDER BY c.acType";

            var userIdParam = command.CreateParameter();
            userIdParam.ParameterName = "@userId";
            userIdParam.Value = userId;
            command.Parameters.Add(userIdParam);

            var searchParam = command.CreateParameter();
            searchParam.ParameterName = "@search";
            // An empty search is sent as DBNull, so the IS NULL branch returns every permitted
            // row.
            searchParam.Value = string.IsNullOrEmpty(search) ? DBNull.Value : search;
            command.Parameters.Add(searchParam);

            var list = new List<Classification>();
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Text columns are trimmed. Null type and description become empty strings,
                    // other null text stays null, and anEscalation and anStorageQid are read
                    // without a null check. Because the query requires anPermissionSelect = 1,
                    // PermissionSelect is true on every returned item.
                    list.Add(new Classification
                    {
                        AnQid = reader.GetInt32(reader.GetOrdinal("anQId")),
                        AcType = reader.IsDBNull(reader.GetOrdinal("acType")) ? "" : reader.GetString(reader.GetOrdinal("acType")).Trim(),
                        AcTypeDesc = reader.IsDBNull(reader.GetOrdinal("acTypeDesc")) ? "" : reader.GetString(reader.GetOrdinal("acTypeDesc")).Trim(),
                        AnTopId = reader.IsDBNull(reader.GetOrdinal("anTopId")) ? (int?)null : reader.GetInt32(reader.GetOrdinal("anTopId")),
                        AnValidValue = reader.IsDBNull(reader.GetOrdinal("anValidValue")) ? (int?)null : reader.GetInt32(reader.GetOrdinal("anValidValue")),
                        AcValidType = reader.IsDBNull(reader.GetOrdinal("acValidType")) ? null : reader.GetString(reader.GetOrdinal("acValidType")).Trim(),
                        AnClerk = reader.IsDBNull(reader.GetOrdinal("anClerk")) ? (int?)null : reader.GetInt32(reader.GetOrdinal("anClerk")),
                        AcNote = reader.IsDBNull(reader.GetOrdinal("acNote")) ? null : reader.GetString(reader.GetOrdinal("acNote")).Trim(),
                        AcDocKind = reader.IsDBNull(reader.GetOrdinal("acDocKind")) ? null : reader.GetString(reader.GetOrdinal("acDocKind")).Trim(),
                        AnWorkflowId = reader.IsDBNull(reader.GetOrdinal("anWorkflowId")) ? (int?)null : reader.GetInt32(reader.GetOrdinal("anWorkflowId")),
                        AnEscalation = reader.GetInt32(reader.GetOrdinal("anEscalation")),
                        AnStorageQid = reader.GetInt32(reader.GetOrdinal("anStorageQid")),
                        AcDescription = reader.IsDBNull(reader.GetOrdinal("acDescription")) ? null : reader.GetString(reader.GetOrdinal("acDescription")).Trim(),
                        PermissionSelect = reader.GetInt32(reader.GetOrdinal("anPermissionSelect")) == 1,
                        PermissionUpdate = reader.GetInt32(reader.GetOrdinal("anPermissionUpdate")) == 1
                    });
                }
                // The reader is disposed on leaving this block, and the finally block then closes
                // the connection if it was opened here.
                return list;
            }
        }
        finally
        {
            if (!wasOpen) connection.Close();
        }
    }
}
