/*
 * Declares the current user's authorization queries. It has read, write and delete checks by
 * permission id or DocumentPermission. There are granule membership tests, the licence type, and
 * document-type checks by PermissionLevel, along with PermissionLevel conversion helpers.
 */
using LanreVex.WebApi.Contracts;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApiDomain.Enums.LicenceTypes;
using System.Collections.Generic;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IUserAuthV2Service
    {
        UserAuth Get();
        List<PaUserAuthentication> GetPermissions();
        /// <summary>
        /// These three checks take a plain string permission id, while the document variants below
        /// take a DocumentPermission.
        /// </summary>
        bool CanRead(string permissionId);
        bool CanWrite(string permissionId);
        bool CanDelete(string permissionId);
        bool CanReadDocument(DocumentPermission permission);
        bool CanWriteDocument(DocumentPermission permission);
        bool CanDeleteDocument(DocumentPermission permission);
        bool IsIdentityWorker(string workerCode);
        string WorkerCode();
        /// <summary>
        /// The granule checks split into single, any, any-of-list, one named, only-one-named, and
        /// none-or-named cases.
        /// </summary>
        bool HasSingleGranule();
        bool HasAnyGranule();
        bool HasAnyGranules(List<string> granules);
        bool HasGranule(string granule);
        bool HasOnlyGranule(string granule);
        bool NoneOrHasGranule(string granule);
        List<string> GetGranules();
        LicenceType GetLicence();
        bool IsPersonOnlyLeader();
        List<DocTypeSecurityModel> ReadDocTypePermissions();
        /// <summary>
        /// Checks one document type against a PermissionLevel; the two methods below each convert
        /// one PermissionLevel into another.
        /// </summary>
        bool HasDocTypePermission(string docType, PermissionLevel level);
        PermissionLevel ToDocTypePermissionLevel(PermissionLevel level);
        PermissionLevel ToDocTypePermissionOwnerLevel(PermissionLevel level);
        bool IsAD();
    }
}
