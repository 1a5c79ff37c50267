/*
 * Answers authorization questions about the caller of the current HTTP request. The domain and
 * subject id are read from the request's claims and then used to look up cached data. The
 * user-auth cache supplies the worker code, granules, person settings and document-type
 * permissions, while the auth cache supplies per-function select, update and delete rights.
 * Document permission checks nest, so delete implies write and write implies read. Owner and
 * non-owner permission levels can be converted into each other, and document-type rights can also
 * be read directly from the document-type manager.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using LanreVex.WebApi.Contracts;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApi.Services.Interfaces.v2;
using LanreVex.WebApiDomain.Managers.Interfaces;

namespace LanreVex.WebApi.Services.Implementations.v2;

public class UserAuthV2Service : IUserAuthV2Service
{
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IUserAuthCache _userAuthCache;
    private readonly IAuthCache _authCache;
    private readonly IDocumentTypeManager _documentTypeManager;

    /// <summary>
    /// Evaluated on every access, so it reflects the principal of whichever request is current.
    /// </summary>
    private ClaimsPrincipal User => _httpContextAccessor.HttpContext.User;

    public UserAuthV2Service(
        IHttpContextAccessor httpContextAccessor,
        IUserAuthCache userAuthCache,
        IAuthCache authCache,
        IDocumentTypeManager documentTypeManager)
    {
        _httpContextAccessor = httpContextAccessor;
        _userAuthCache = userAuthCache;
        _authCache = authCache;
        _documentTypeManager = documentTypeManager;
    }

    /// <summary>
    /// Outside a request it returns (null, 0), which Get and GetPermissions treat as no user.
    /// Otherwise Single requires exactly one domain claim and throws if that claim is missing or
    /// repeated.
    /// </summary>
    private (string domain, int subject) GetDomainUserId()
    {
        var httpContext = _httpContextAccessor.HttpContext;

        if (httpContext == null)
        {
            return (null, 0);
        }

        var user = httpContext.User;
        var subjectId = UserClaimsHelper.Id(user);
        var domain = user.Claims
            .Where(c => c.Type == "PantheonWebApiClaim/Domain")
            .Single().Value;

        return (domain, subjectId);
    }

    public UserAuth Get()
    {
        var (domain, subject) = GetDomainUserId();

        // A zero subject or an empty domain means there is no identity, so null is returned
        // without touching the cache.
        if (subject == 0 || string.IsNullOrEmpty(domain))
        {
            return null;
        }

        // The key format for this cache comes from the cache itself through CacheKey.
        var key = _userAuthCache.CacheKey(domain, subject);

        return _userAuthCache.Get(key);
    }

    public List<PaUserAuthentication> GetPermissions()
    {
        var (domain, subject) = GetDomainUserId();

        if (subject == 0 || string.IsNullOrEmpty(domain))
        {
            return null;
        }

        // This cache's key is built inline as domain, "#" and subject; for example, domain X with
        // subject 12 gives "X#12".
        var key = $"{domain}#{subject}";

        return _authCache.Get(key).Authorizations;
    }

    private PaUserAuthentication GetPermission(string permissionId)
    {
        // GetPermission returns null both when there is no identity and when the function has no
        // entry; the Can methods treat either as denied.
        var permissions = GetPermissions();

        if (permissions == null)
        {
            return null;
        }

        return permissions
            .Where(x => x.Function == permissionId)
            .FirstOrDefault();
    }

    public bool IsIdentityWorker(string workerCode)
    {
        var auth = Get();

        // A missing cached auth never matches, and the worker-code comparison is case-sensitive.
        return auth != null && (auth.WorkerCode == workerCode);
    }

    public string WorkerCode()
    {
        var auth = Get();

        return auth?.WorkerCode;
    }

    public bool CanRead(string permissionId)
    {
        var perm = GetPermission(permissionId);

        // Comparing with true turns a missing permission into false.
        return perm?.CanSelect == true;
    }

    public bool CanWrite(string permissionId)
    {
        var perm = GetPermission(permissionId);

        return perm?.CanUpdate == true;
    }    

    public bool CanDelete(string permissionId)
    {
        var perm = GetPermission(permissionId);

        return perm?.CanDelete == true;
    }

    public bool CanReadDocument(DocumentPermission permission)
    {
        // Levels nest through this chain: Delete satisfies write and read checks, Write satisfies
        // read, and Read satisfies only read. For example, CanReadDocument(Delete) is true through
        // CanWriteDocument and then CanDeleteDocument.
        return permission == DocumentPermission.Read || CanWriteDocument(permission);
    }

    public bool CanWriteDocument(DocumentPermission permission)
    {
        return permission == DocumentPermission.Write || CanDeleteDocument(permission);
    }

    public bool CanDeleteDocument(DocumentPermission permission)
    {
        return permission == DocumentPermission.Delete;
    }

    /// <summary>
    /// Granule checks read the cached auth from Get and expect it to be present.
    /// </summary>
    public bool HasAnyGranule()
    {
        var auth = Get();

        return auth.Granules.Any();
    }

    public bool HasAnyGranules(List<string> granules)
    {
        var auth = Get();

        // Returns true when at least one of the given granules appears among the user's granules.
        return auth.Granules.Intersect(granules).Any();
    }

    public bool HasGranule(string granule)
    {
        var auth = Get();

        return auth.Granules.Where(x => x == granule).Any();
    }

    public bool HasSingleGranule()
    {
        var auth = Get();

        return auth.Granules.Count() == 1;
    }

    public bool HasOnlyGranule(string granule)
    {
        // Returns true only when the user has exactly one granule and that granule equals the
        // given one.
        return HasSingleGranule() && HasGranule(granule);
    }

    public bool NoneOrHasGranule(string granule)
    {
        // A user with no granules passes any granule check; otherwise the given granule is
        // required.
        return !HasAnyGranule() || HasGranule(granule);
    }

    public bool IsPersonOnlyLeader()
    {
        var auth = Get();

        // Missing person settings count as not leader-only.
        if (auth.PersonSettings == null)
        {
            return false;
        }

        return auth.PersonSettings.PersonOnlyLeader;
    }

    public List<DocTypeSecurityModel> ReadDocTypePermissions()
    {
        // Each document type the manager returns is copied field by field into a security model,
        // keeping the update-period date alongside the permission flags.
        var docTypes = _documentTypeManager
            .GetAuthDocumentTypes(string.Empty);

        return docTypes
            .Select(d => new DocTypeSecurityModel
            {
                DocType = d.AcDocType,
                CanDelete = d.AnPermissionDelete,
                CanOwnerDelete = d.AnPermissionOwnerDelete,
                CanOwnerSelect = d.AnPermissionOwnerSelect,
                CanOwnerUpdate = d.AnPermissionOwnerUpdate,
                CanSelect = d.AnPermissionSelect,
                CanUpdate = d.AnPermissionUpdate,
                CanUpdatePeriod = d.AnPermissionUpdatePeriod,
                DocumentTypeId = d.AnDocumentTypeId,
                PermissionUpdateDate = d.AdPermissionUpdatePeriod
            })
            .ToList();
    }

    public bool HasDocTypePermission(string docType, PermissionLevel level)
    {
        var auth = Get();

        // The first cached entry for the document type decides the result, and an unknown type is
        // denied.
        var permissions = auth.DocTypePermissions
            .Where(x => x.DocType == docType)
            .FirstOrDefault();

        if (permissions is null)
        {
            return false;
        }

        // Each level maps to one flag; for example, OwnerWrite reads CanOwnerUpdate. Any other
        // level value is denied.
        switch (level)
        {
            case PermissionLevel.Read:
                return permissions.CanSelect;
            case PermissionLevel.Write:
                return permissions.CanUpdate;
            case PermissionLevel.Delete:
                return permissions.CanDelete;
            case PermissionLevel.OwnerRead:
                return permissions.CanOwnerSelect;
            case PermissionLevel.OwnerWrite:
                return permissions.CanOwnerUpdate;
            case PermissionLevel.OwnerDelete:
                return permissions.CanOwnerDelete;
            default:
                return false;
        }
    }

    /// <summary>
    /// Removes the owner part, so OwnerWrite becomes Write; non-owner levels pass through
    /// unchanged.
    /// </summary>
    public PermissionLevel ToDocTypePermissionLevel(PermissionLevel level)
    {
        switch (level)
        {
            case PermissionLevel.OwnerRead:
                return PermissionLevel.Read;
            case PermissionLevel.OwnerWrite:
                return PermissionLevel.Write;
            case PermissionLevel.OwnerDelete:
                return PermissionLevel.Delete;
            default:
                return level;
        }
    }

    public PermissionLevel ToDocTypePermissionOwnerLevel(PermissionLevel level)
    {
        switch (level)
        {
            case PermissionLevel.Read:
                return PermissionLevel.OwnerRead;
            case PermissionLevel.Write:
                return PermissionLevel.OwnerWrite;
            case PermissionLevel.Delete:
                return PermissionLevel.OwnerDelete;
            default:
                return level;
        }
    }

    public bool IsAD()
    {
        // The claims username is upper-cased so that letter case does not affect the comparison
        // with "AD"; the method returns true when the two differ.
        var username = UserClaimsHelper.Username(User);

        return username.ToUpper() != "AD";
    }
}
