using LanreVex.WebApi.Contracts;
using static LanreVex.WebApi.Contracts.Enums.Permissions;
using System;
using System.Collections.Generic;
using Unity;

namespace LanreVex.BackOffice.Authorization
{
    /// <summary>
    ///  Authorizatioon info
    /// </summary>
    public interface IAuthInfo
    {
        /// <summary>
        /// Get Authentications
        /// </summary>
        List<PaUserAuthentication> Authentications { get; }
        /// <summary>
        /// Get Document Type Permissions
        /// </summary>
        List<DocTypeSecurityModel> DocumentTypePermissions { get; }
        /// <summary>
        /// gets the Pa Granule List
        /// </summary>
        List<PaGranule> GranulesList { get; }

        /// <summary>
        /// Get the list of user authentications per domain
        /// </summary>
        /// <param name="user">Current user</param>
        /// <param name="domain">current domain</param>
        /// <param name="granules">list of PaGranules

        ///     for each domain.

        ///       get all roles for this domain 
        ///         user granules & user group granules

        ///       if(roles.count > 0) then 
        ///         use existing granules 
        ///       else existing all_authenticated_users 
        ///       endif 

        ///       now that we have all the roles we need to get all PaSecurityGranulePermission ... !

        ///     this should return all PaSecurityGranulePermission for this user from all its granules.
        /// </param>
        void InitGranules(string user, string domain, List<PaGranule> granules);
        /// <summary>
        /// Gets set credentials
        /// </summary>
        /// <param name="token">User token</param>
        /// <param name="userId">User Id</param>
        void SetCredentials(string token, int userId);
        /// <summary>
        /// Gets user roles
        /// </summary>
        /// <returns>Roles list</returns>
        IEnumerable<PaUserAuthentication> Roles();
        /// <summary>
        /// Checks if given role contains
        /// </summary>
        /// <param name="role">User role</param>
        /// <returns>True/False</returns>
        bool HasRole(string role);
        /// <summary>
        /// Gets users worker code
        /// </summary>
        /// <returns>Worker code</returns>
        string WorkerCode();
        /// <summary>
        /// Gets and sets EmployeeId
        /// </summary>
        /// <returns>EmployeeId</returns>
        string EmployeeId();
        /// <summary>
        /// Gets users display name
        /// </summary>
        /// <returns>display name</returns>
        string DisplayName();
        /// <summary>
        /// Gets and Sets Token
        /// </summary>
        /// <param name="token">User token</param>
        void SetToken(string token);
        /// <summary>
        /// Sets User Id
        /// </summary>
        /// <param name="userId">User Id</param>
        void SetUserId(int userId);

        /// <summary>
        /// Check for user permissions
        /// </summary>
        /// <param name="permission">User permssion</param>
        /// <returns>true/false</returns>
        bool CanAccess(string permission);
        /// <summary>
        /// Checks for users permission based on mask bit
        /// </summary>
        /// <param name="permission">User permssion</param>
        /// <returns>true/false</returns>
        bool CanSelect(string permission);
        /// <summary>
        /// Checks for users permission based on mask bit
        /// </summary>
        /// <param name="permission">User permssion</param>
        /// <returns>true/false</returns>
        bool CanUpdate(string permission, DateTime? date = null);
        /// <summary>
        /// Checks for users permission based on mask bit
        /// </summary>
        /// <param name="permission">User permssion</param>
        /// <returns>true/false</returns>
        bool CanDelete(string permission, DateTime? date = null);


        /// <summary>
        /// Check for user permission based on document permission group
        /// </summary>
        /// <param name="docType">Document type</param>
        /// <returns>true/false</returns>
        bool DocTypeCanAccess(string docType, PermissionLevel level);

        /// <summary>
        /// Check for the user and granules in the current credentials.
        /// </summary>
        /// <returns></returns>
        bool HasGranules();
        /// <summary>
        /// Check for the user and domain given.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        bool HasGranules(string user, string domain);
        /// <summary>
        /// Clear User cache
        /// </summary>
        void ClearUserCache();
        /// <summary>
        /// Clear user cache
        /// </summary>
        void GarbageCollectCache();


        /// <summary>
        /// Check if the given granule exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool HasGranule(string granule);
        /// <summary>
        /// Answers only from the current credentials, like the other parameterless granule checks.
        /// It has no worker code argument.
        /// </summary>
        bool CalculateVacationOwnDataOnly();
        /// <summary>
        /// Check if the granule Workbooks exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessWorkbook(string workerCode, bool editMode = true);
        /// <summary>
        ///  Check if the granule WorkbooksOther exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessWorkbookOther(string workerCode, bool editMode = true);
        /// <summary>
        /// Check if the granule WorkbooksDelete exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanDeleteWorkbook(string worker);
        /// <summary>
        /// Check if the granule WorkbooksUpdate exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateWorkbook(string workerCode);
        /// <summary>
        /// Check if the granule FamilyMembersOwn exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessFamilyMemberOwn(string workerCode, bool editMode = true);
        /// <summary>
        /// Check if the granule FamilyMembersOther exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessFamilyMemberOther(string workerCode, bool editMode = true);
        /// <summary>
        /// Check if the granule VariousBookletsOther exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessVariousBookletsOther(string workerCode, bool editMode = true);
        /// <summary>
        /// Check if the granule DocumentsRead exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanReadDocument(DocumentPermission permission);
        /// <summary>
        /// Check if the granule DocumentsUpdate exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateDocument(DocumentPermission permission);
        /// <summary>
        /// Check if the granule FamilyMembersOwnUpdate exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateFamilyMemberOwn(string acWorker);
        /// <summary>
        /// Check if the granule FamilyMembersOtherUpdate exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateFamilyMemberOther(string acWorker);
        /// <summary>
        /// Check if the granule FamilyMembers exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessFamilyMembers(string workerCode, bool editMode = true);
        /// <summary>
        /// Check if the granule FamilyMembersUpdate exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateFamilyMember(string acWorker);
        /// <summary>
        /// Check if the granule FamilyMembersDelete exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanDeleteFamilyMember(string worker);
        /// <summary>
        /// Check if the granule TimeRecordsAllData exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsAllData();
        /// <summary>
        /// Check if the granule TravelOrders exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TravelOrdersPermission(PermissionLevel write, string documentType, string worker);
        /// <summary>
        /// Check if the granule TravelOrdersDelete exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TravelOrdersDeleteRecord(string documentType, DateTime? date = null, string userName = null);
        /// <summary>
        /// Check if the granule EducationUpdateOwnData exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EducationUpdateOwnData(string workerCode = null);
        /// <summary>
        /// Check if the granule EducationUpdateOtherData exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EducationUpdateOtherData(string workerCode = null);
        /// <summary>
        /// Check if the granule EducationSelectOwnData exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EducationSelectOwnData(string workerCode = null);
        /// <summary>
        /// Check if the granule EducationSelectOtherData exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EducationSelectOtherData(string workerCode = null);
        /// <summary>
        /// Check if the granule EducationDeleteOwnData exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EducationDeleteOwnData(string workerCode = null);
        /// <summary>
        /// Check if the granule EducationDeleteOtherData exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EducationDeleteOtherData(string worker = null);
        /// <summary>
        /// Check if the granule VariousBookletsDelete exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanDeleteVariousBooklets(string worker);
        /// <summary>
        /// Check if the granule CanAccessInventoryFixedAssets exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessInventoryFixedAssets();
        /// <summary>
        /// Check if the granule CanUpdateVariousBooklets exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateVariousBooklets(string worker);
        /// <summary>
        /// Check if the granule CanUpdateWorkbookOwn exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateWorkbookOwn(string worker);
        /// <summary>
        /// Check if the granule CanUpdateWorkbookOther exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateWorkbookOther(string worker);
        /// <summary>
        /// Check if the granule CalculateVacationLeaderOwnDataOnly exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CalculateVacationLeaderOwnDataOnly();
        /// <summary>
        /// Check if the granule EvaluationsOthersAccess exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EvaluationsOthersAccess();
        /// <summary>
        /// Check if the granule EvaluationsOwnAccess exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EvaluationsOwnAccess();
        /// <summary>
        /// Check if the granule EvaluationsOwnDataOnly exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EvaluationsOwnDataOnly();
        /// <summary>
        /// Check if the granule EvaluationsOwnWrite exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EvaluationsOwnWrite();
        /// <summary>
        /// Check if the granule EvaluationsWrite exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EvaluationsWrite();
        /// <summary>
        /// Check if the granule TimeRecordsRequestsAccess exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsRequestsAccess();
        /// <summary>
        /// Check if the granule TimeRecordsDaysforChange exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        int? TimeRecordsDaysforChange();
        /// <summary>
        /// Check if the granule TimeRecordsRequestsOwnDataOnly exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsRequestsOwnDataOnly();
        /// <summary>
        /// Check if the granule CalculateVacationLeaderOwnRead exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CalculateVacationLeaderOwnRead();
        /// <summary>
        /// Check if the granule CalculateVacationAccess exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CalculateVacationAccess();
        /// <summary>
        /// Check if the granule TravelOrdersOwnDataOnly exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TravelOrdersOwnDataOnly();
        /// <summary>
        /// Check if the granule TimeRecordsUpdateRecord exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsUpdateRecord(DateTime? date = null, string userName = null);
        /// <summary>
        /// Check if the granule TimeRecordsUpdateRecordInline exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsUpdateRecordInline(DateTime? date = null, string userName = null);
        /// <summary>
        /// Check if the granule TimeRecordsDeleteRecord exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsDeleteRecord(DateTime? date = null, string userName = null);
        /// <summary>
        /// Check if the granule TimeRecordsUpdatePlannedRecordInline exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsUpdatePlannedRecordInline(DateTime? date = null, string userName = null);
        /// <summary>
        /// Check if the granule TimeRecordsRequestsCreate exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsRequestsCreate();
        /// <summary>
        /// Check if the granule TravelOrdersWrite exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TravelOrdersWrite();
        /// <summary>
        /// Check if the granule DocumentsCreate exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessDocument(DocumentPermission permission);
        
        /// <summary>
        /// Check if the granule WorkbooksOwn exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessWorkbookOwn(string workerCode, bool editMode = true);
        /// <summary>
        /// Check if the granule VariousBooklets exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessVariousBooklets(string workerCode, bool editMode = true);
        /// <summary>
        /// Check if the granule VariousBookletsOwn exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessVariousBookletsOwn(string workerCode, bool editMode = true);
        /// <summary>
        /// Check if the granule TimeRecordsOwnDataOnly exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsOwnDataOnly();
        /// <summary>
        /// Check if the granule TimeRecordsAccessOwn exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsAccessOwn();
        /// <summary>
        /// Check if the granule TimeRecordsAccessOthers exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool TimeRecordsAccessOthers();
        /// <summary>
        /// Check if the granule AbsenceOwnDataOnly exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool AbsenceOwnDataOnly();
        /// <summary>
        /// Check if the granule IsGDPR exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool IsGDPR();
        /// <summary>
        /// Check if the granule WorkOrderEmployeeFilter exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool WorkOrderEmployeeFilter();

        /// <summary>
        /// Get’s the permissions that falls short from the list given a permission level
        /// </summary>
        /// <param name="permissions">the permissions we want lost</param>
        /// <param name="level">the permission level needed</param>
        /// <returns></returns>
        List<string> GetMissingPermissions(List<string> permissions, PermissionLevel level = PermissionLevel.Write);

        /// <summary>
        /// Check if the granule EducationOwnDataOnly exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool EducationOwnDataOnly();
        /// <summary>
        /// Check if the granule EmployeeHealthStatusOwn exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEmployeeHealthStatusOwn(string workerCode);
        /// <summary>
        /// Check if the granule EmployeeHealthStatusOthers exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEmployeeHealthStatusOthers(string workerCode);
        /// <summary>
        /// Check if the granule EmployeeHealthStatus exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEmployeeHealthStatus(string workerCode);
        /// <summary>
        /// Check if the granule EmployeeHealthStatusDisabilityOwn exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEmployeeHealthStatusDisabilityOwn(string workerCode);
        /// <summary>
        /// Check if the granule EmployeeHealthStatusDisabilityWrite exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEmployeeHealthStatusDisabilityOthers(string workerCode);
        /// <summary>
        /// Check if the granule EmployeeHealthStatusDisibility exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEmployeeHealthStatusDisability(string workerCode);
        /// <summary>
        /// Check if the granule EmployeeHealthStatusDisibilityWriteOwn exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateEmployeeHealthStatusDisabilityOwn(string workerCode);
        /// <summary>
        /// Check if the granule EmployeeHealthStatusDisibilityWriteOthers exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateEmployeeHealthStatusDisabilityOthers(string workerCode);
        /// <summary>
        /// Check if the granule EmployeeHealthStatusDisibilityWrite exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateEmployeeHealthStatusDisability(string workerCode);
        /// <summary>
        /// Check if the granule EmployeeHealthStatusDisibilityDelete exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanDeleteEmployeeHealthStatusDisability(string workerCode);
        /// <summary>
        /// Check if the granule ForeignersOwn exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessForeignersOwn(string workerCode);
        /// <summary>
        /// Check if the granule ForeignersOthers exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessForeignersOthers(string workerCode);
        /// <summary>
        /// Check if the granule Foreigners exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessForeigners(string workerCode);
        /// <summary>
        /// Check if the granule ForeignersUpdate exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateForeigners(string workerCode);
        /// <summary>
        /// Check if the granule ForeignersDelete exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanDeleteForeigners(string workerCode);
        /// <summary>
        /// Check if the granule EducationAttainmentOwn exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEducationAttainmentOwn(string workerCode);
        /// <summary>
        /// Check if the granule EducationAttainmentOthers exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEducationAttainmentOthers(string workerCode);
        /// <summary>
        /// Check if the granule EducationAttainment exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEducationAttainment(string workerCode);
        /// <summary>
        /// Check if the granule EducationAttainmentWrite exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateEducationAttainment(string workerCode);
        /// <summary>
        /// Check if the granule EducationAttainmentWriteDelete exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanDeleteEducationAttainment(string workerCode);
        /// <summary>
        /// Check if the granule SetCalendarEntryTypeGroups exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessSetCalendarEntryTypeGroups();
        /// <summary>
        /// Check if the granule SetWorkHours exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessSetWorkHours();
        /// <summary>
        /// Check if the granule SetCalendarEntryTypes exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessSetCalendarEntryTypes();
        /// <summary>
        /// Check if the granule SetJobs exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessSetJobs();
        /// <summary>
        /// Check if the granule SetJobsUpdate exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateSetJobs();
        /// <summary>
        /// Check if the granule SetJobsDelete exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanDeleteSetJobs();
        /// <summary>
        /// Check if the granule SetDailyWages exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessSetDailyWages();
        /// <summary>
        /// Check if the granule SetDailyWagesUpdate exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanUpdateSetDailyWages();
        /// <summary>
        /// Check if the granule SetDailyWagesDelete exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanDeleteSetDailyWages();
        /// <summary>
        /// Check if the granule EmployeeList exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEmployeeList();
        /// <summary>
        /// Check if the granule EmployeeLocations exists and is listed in the given credentials.
        /// </summary>
        /// <returns></returns>
        bool CanAccessEmployeeLocations(string worker);
    }
}
