/*
 * Adds part of the EF Core context: a DbSet for each table or view entity, table-valued function
 * entry points built with FromExpression, and a lookup that maps the connection's login to an
 * application user id. The DbSet properties and function methods are plain query roots that
 * callers compose with LINQ before execution. GetUserAuthId reads the "User ID=" value from the
 * context's own connection string and resolves it against the TPaUser set, so its result depends
 * on how the connection string was built for the current request. When that login has no single
 * matching user, it surfaces as an AuthenticationException.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.ModelProcedures;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WebApiDomain.ProcedureModels;
using System;
using System.Linq;
using System.Security.Authentication;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// Each property is a query root for one mapped entity; being virtual lets test doubles
        /// override it. The property name, not the entity type, is what callers use, and the two
        /// are not always the same (singular, plural or suffixed forms appear below).
        /// </summary>
        public virtual DbSet<VHeBuyerCostCenterTypeLookup> VHeBuyerCostCenterTypeLookup { get; set; }
        public virtual DbSet<THeLinkOrderItemOrderItem> THeLinkOrderItemOrderItem { get; set; }
        public virtual DbSet<THeSetParamTax> THeSetParamTax { get; set; }
        public virtual DbSet<THeMoveEinvoice> THeMoveEinvoice { get; set; }
        public virtual DbSet<THeSetItemSnt> THeSetItemSnt { get; set; }
        public virtual DbSet<THeOrderItemSerialNo> THeOrderItemSerialNo { get; set; }
        public virtual DbSet<VHeSerialNoP> VHeSerialNoP { get; set; }
        public virtual DbSet<THeMoveItemSerialNo> THeMoveItemSerialNo { get; set; }
        public virtual DbSet<THeFiscalWorkPlaceCash> THeFiscalWorkPlaceCash { get; set; }
        public virtual DbSet<THeOrderDispList> THeOrderDispList { get; set; }
        public virtual DbSet<THfLinkWoexOrderItem> THfLinkWoexOrderItem { get; set; }
        public virtual DbSet<VHfPlanItemSi> VHfPlanItemSi { get; set; }
        public virtual DbSet<VMnLinkMnemoOrder> VMnLinkMnemoOrder { get; set; }
        public virtual DbSet<VPaSysReportSelect> VPaSysReportSelect { get; set; }
        /// <summary>
        /// The entity type is TpaLog but the property is TpaLog2, so code looking for a TpaLog
        /// property on this context will not find one here.
        /// </summary>
        public virtual DbSet<TpaLog> TpaLog2 { get; set; }
        public virtual DbSet<THrSetEval> THrSetEval { get; set; }
        public virtual DbSet<ThrPrsnjobEvalPos> ThrPrsnjobEvalPos { get; set; }
        public virtual DbSet<ThrPrsnjobEval> ThrPrsnjobEval { get; set; }
        public virtual DbSet<THeFinReport> THeFinReport { get; set; }
        public virtual DbSet<THeFiskSettingsRs> THeFiskSettingsRs { get; set; }
        public virtual DbSet<TMnMailbox> TMnMailbox { get; set; }
        public virtual DbSet<VMnMailBox> VMnMailBox { get; set; }
        public virtual DbSet<TPaLogins> TPaLogins { get; set; }
        public virtual DbSet<TPaGranules> TPaGranules { get; set; }
        public virtual DbSet<VHrSetCalendarAbsence> VHrSetCalendarAbsence { get; set; }
        public virtual DbSet<VHrTrvlAutho> VHrTrvlAutho { get; set; }
        public virtual DbSet<THeMoveInstPay> THeMoveInstPay { get; set; }
        public virtual DbSet<TPxSetParam> TPxSetParam { get; set; }
        public virtual DbSet<VHrPrsnAutho> VHrPrsnAutho { get; set; }
        public virtual DbSet<VHrPrsnFamilyMember> VHrPrsnFamilyMember { get; set; }
        public virtual DbSet<THrPrsnFamilyMember> THrPrsnFamilyMember { get; set; }
        public virtual DbSet<VHrPrsnFamilyZSVarPre> VHrPrsnFamilyZSVarPre { get; set; }
        public virtual DbSet<VDeLinkCashRegCashReg> VDeLinkCashRegCashReg { get; set; }
        public virtual DbSet<TPaSetAuthoFunc> TPaSetAuthoFunc { get; set; }
        public virtual DbSet<THeSetFatypes> THeSetFatypes { get; set; }
        public virtual DbSet<THeFadeprecItem> THeFadeprecItem { get; set; }
        public virtual DbSet<THePosSetting> THePosSetting { get; set; }
        /// <summary>
        /// From here on, several property names are pluralised (THeSetItemPriceForWrhs, TZeDashes),
        /// while earlier ones keep the type name unchanged; match the existing name exactly when
        /// querying.
        /// </summary>
        public virtual DbSet<THeSetItemPriceForWrh> THeSetItemPriceForWrhs { get; set; }
        public virtual DbSet<VHeSetItemPriceForWrh> VHeSetItemPriceForWrhs { get; set; }
        public virtual DbSet<THrSetVacationFormulaM> THrSetVacationFormulaM { get; set; }
        public virtual DbSet<VHrSetEmployType> VHrSetEmployTypes { get; set; }
        public virtual DbSet<TZeSetDashUserSecurity> TZeSetDashUserSecurities { get; set; }
        public virtual DbSet<TZeSetDash> TZeSetDashes { get; set; }
        public virtual DbSet<TZeDash> TZeDashes { get; set; }
        public virtual DbSet<TZeDashUserSecurity> TZeDashUserSecurities { get; set; }
        public virtual DbSet<VPaSetDocTypeMove> VPaSetDocTypeMoves { get; set; }
        public virtual DbSet<TPaSetDocTypeDe> TPaSetDocTypeDes { get; set; }
        public virtual DbSet<THeMoveTipFiscalisation> THeMoveTipFiscalisations { get; set; }
        public virtual DbSet<VHrPrsnCalendarAutho> VHrPrsnCalendarAutho { get; set; }
        public virtual DbSet<TPaSerialDocNoBgnew> TPaSerialDocNoBgnews { get; set; }
        public virtual DbSet<THrEntranceCause> THrEntranceCauses { get; set; }
        public virtual DbSet<THrSetTermType> THrSetTermTypes { get; set; }
        public virtual DbSet<THrSetBenLOS> THrSetBenLOS { get; set; }
        public virtual DbSet<THeSetProdSt> THeSetProdSt { get; set; }
        public virtual DbSet<VHeSetProdSt> VHeSetProdSt { get; set; }
        public virtual DbSet<THeOrderPrSt> THeOrderPrSt { get; set; }
        public virtual DbSet<THeMoveItemPrSt> THeMoveItemPrSt { get; set; }
        public virtual DbSet<VHrSetWorkEntryTypeForException> VHrSetWorkEntryTypeForException { get; set; }
        public virtual DbSet<THrSetWorkEntryTypeForException> THrSetWorkEntryTypeForException { get; set; }
        public virtual DbSet<TPaSysAutoRun> TPaSysAutoRun { get; set; }
        public virtual DbSet<THrPrsnVacationItemPart> THrPrsnVacationItemParts { get; set; }
        public virtual DbSet<THrPrsnVacationPart> THrPrsnVacationParts { get; set; }
        public virtual DbSet<THrSetOccup> THrSetOccup { get; set; }
        public virtual DbSet<THrSetSubjEducation> THrSetSubjEducation { get; set; }
        public virtual DbSet<THrSetInspect> THrSetInspect { get; set; }
        public virtual DbSet<TMnStorage> TMnStorages { get; set; }
        public virtual DbSet<VPaUserLicence> VPaUserLicence { get; set; }
        public virtual DbSet<THeFacount> THeFacount { get; set; }
        public virtual DbSet<THeFacountItem> THeFacountItem { get; set; }
        public virtual DbSet<VHeSetFalocation> VHeSetFalocations { get; set; }
        public virtual DbSet<FAInventLoc> FAInventLoc { get; set; }
        public virtual DbSet<THeSetFalocation> THeSetFalocations { get; set; }
        public virtual DbSet<TPaSetGranule> TPaSetGranules { get; set; }
        public virtual DbSet<TPaLinkFormClassification> TPaLinkFormClassifications { get; set; }
        public virtual DbSet<THrPrsnAddDoc> THrPrsnAddDoc { get; set; }
        public virtual DbSet<VHrPrsnAddDoc> VHrPrsnAddDoc { get; set; }
        public virtual DbSet<VHrSetBooklet> VHrSetBooklet { get; set; }
        public virtual DbSet<TPaSetDocTypeHf> TPaSetDocTypeHfs { get; set; }
        public virtual DbSet<VPaSetDocTypeLookup> VPaSetDocTypeLookups { get; set; }
        public virtual DbSet<TMnLinkMnemoAny> TMnLinkMnemoAny { get; set; }
        public virtual DbSet<VHeCostDrvMoveIssueItem> VHeCostDrvMoveIssueItem { get; set; }
        public virtual DbSet<TTmCalendar> TTmCalendar { get; set; }
        public virtual DbSet<TTmCostDrvTm> TTmCostDrvTm { get; set; }
        public virtual DbSet<TTmCostDrvTmSubj> TTmCostDrvTmSubj { get; set; }
        public virtual DbSet<TPaSetCourt> TPaSetCourt { get; set; }
        public virtual DbSet<THeChronos> THeChronos { get; set; }
        public virtual DbSet<TTmCostDrvTmUsers> TTmCostDrvTmUsers { get; set; }
        public virtual DbSet<VMnDefault> VMnDefaults { get; set; }
        public virtual DbSet<THrPrsnForeign> THrPrsnForeigns { get; set; }
        public virtual DbSet<VHrSetWorkPermitType> VHrSetWorkPermitTypes { get; set; }
        public virtual DbSet<VHrSetWorkPermitIssuer> VHrSetWorkPermitIssuers { get; set; }
        public virtual DbSet<THrPrsnLTaxReduction> THrPrsnLTaxReductions { get; set; }
        public virtual DbSet<THrPrsnHealth> THrPrsnHealth { get; set; }
        public virtual DbSet<VHrPrsnHealth> VHrPrsnHealth { get; set; }
        public virtual DbSet<THrPrsnDisability> THrPrsnDisability { get; set; }
        public virtual DbSet<THrPrsnMedExam> THrPrsnMedExam { get; set; }
        public virtual DbSet<VHrPrsnMedExam> VHrPrsnMedExam { get; set; }
        public virtual DbSet<THrSetMedNote> THrSetMedNote { get; set; }
        public virtual DbSet<VHrLookPeriod> VHrLookPeriod { get; set; }
        public virtual DbSet<VHeDeliveryPriority> VHeDeliveryPriority { get; set; }
        public virtual DbSet<TPaLinkCalendarDocuments> TPaLinkCalendarDocuments { get; set; }
        public virtual DbSet<VMnSetClassificationLook> VMnSetClassificationLook { get; set; }
        public virtual DbSet<SetDocTypeLookupBasic> SetDocTypeLookupBasic { get; set; }
        public virtual DbSet<THrSetWorkPermitIssuer> THrSetWorkPermitIssuers { get; set; }
        public virtual DbSet<TPaLinkCalendarUser> TPaLinkCalendarUser { get; set; }
        public virtual DbSet<TPaLinkCalendarItem> TPaLinkCalendarItem { get; set; }
        public virtual DbSet<TPaLinkCalendarOrder> TPaLinkCalendarOrder { get; set; }
        public virtual DbSet<TPaCalendarTaskTemplate> TPaCalendarTaskTemplates { get; set; }
        public virtual DbSet<THrSetSchoolClass> THrSetSchoolClass { get; set; }
        public virtual DbSet<THrSetProfEduc> THrSetProfEduc { get; set; }
        public virtual DbSet<THrSetKlasiusP> THrSetKlasiusP { get; set; }
        public virtual DbSet<THrSetKlasiusSRV> THrSetKlasiusSRV { get; set; }
        public virtual DbSet<VHrPrsnEduc> VHrPrsnEduc { get; set; }
        public virtual DbSet<THrPrsnEduc> THrPrsnEduc { get; set; }
        public virtual DbSet<VHrApprenticeTreineeYr> VHrApprenticeTreineeYrs { get; set; }
        public virtual DbSet<THeChronosItem> THeChronosItems { get; set; }
        /// <summary>
        /// TimeAttendanceQuery is exposed as TimeAttendances, which is a different set from the
        /// TimeAttendance property further down that uses the v2 model type.
        /// </summary>
        public virtual DbSet<TimeAttendanceQuery> TimeAttendances { get; set; }
        public virtual DbSet<VHrLookSufix> VHrLookSufixes { get; set; }
        public virtual DbSet<VHrLookPrefix> VHrLookPrefixes { get; set; }
        public virtual DbSet<VHrPrsnjobView> VHrPrsnjobViews { get; set; }
        public virtual DbSet<VHrSetBenLos> VHrSetBenLos { get; set; }
        public virtual DbSet<THrSetShiftWork> THrSetShiftWorks { get; set; }
        public virtual DbSet<VHrSetOccupSkp> VHrSetOccupSkps { get; set; }
        public virtual DbSet<VHrPrsnjobPayUpLoc> VHrPrsnjobPayUpLocs { get; set; }
        public virtual DbSet<VHrSetSlryIncomeGroup> VHrSetSlryIncomeGroups { get; set; }
        public virtual DbSet<VHrSetLInsurType> VHrSetLInsurTypes { get; set; }
        public virtual DbSet<VHrSetProfEduc> VHrSetProfEducs { get; set; }
        /// <summary>
        /// The types here are written with their full namespaces because neither the WorkHours.v2
        /// nor the Contracts.WorkHours namespace is imported by the using directives at the top.
        /// </summary>
        public virtual DbSet<LanreVex.WebApiDomain.Models.WorkHours.v2.TimeAttendance> TimeAttendance { get; set; }
        public virtual DbSet<LanreVex.WebApi.Contracts.WorkHours.PersonCalendarTotalResult> PersonCalendarTotalResult { get; set; }
        public virtual DbSet<THrPrsnGeofence> THrPrsnGeofence { get; set; }
        public virtual DbSet<VHrSetGeofence> VHrSetGeofence { get; set; }
        public virtual DbSet<THrSetGeofence> THrSetGeofences { get; set; }
        public virtual DbSet<VHrCalendarEntryTypeGroup> VHrCalendarEntryTypeGroups { get; set; }
        public virtual DbSet<VHrSetSlryEt> VHrSetSlryEts { get; set; }
        public virtual DbSet<VHrCalendarLeaderAppr> VHrCalendarLeaderAppr { get; set; }
        public virtual DbSet<TPaSetFiscalCounter> TPaSetFiscalCounters { get; set; }
        public virtual DbSet<THeSetItemCpa> THeSetItemCpas { get; set; }
        public virtual DbSet<THeSetClassProdByAct> THeSetClassProdByActs { get; set; }
        public virtual DbSet<THrSetWorkShift> THrSetWorkShifts { get; set; }
        public virtual DbSet<THeAcctTransItem> THeAcctTransItems { get; set; }
        /// <summary>
        /// Like the other sets, this is queried through LINQ on the property; nothing in this part
        /// of the class adds methods for it.
        /// </summary>
        public virtual DbSet<GetDocumentQidFromInvoiceModel> GetDocumentQidFromInvoiceModel { get; set; }
        public virtual DbSet<TMnLinkMnemoOrder> TMnLinkMnemoOrders { get; set; }

        /// <summary>
        /// The lambda passed to FromExpression is an expression tree that is never compiled and
        /// run, so the self-call does not recurse. EF Core reads the method call from the tree and
        /// turns it into a SQL function call, provided the method is registered as a database
        /// function. Calling this outside an EF query translation path therefore gives a query, not
        /// rows.
        /// </summary>
        public IQueryable<FPaSetDoctypeSecurity> fPA_SetDoctypeSecurity(int userId, DateTime? date) => FromExpression(() => fPA_SetDoctypeSecurity(userId, date));
        /// <summary>
        /// Takes no arguments, so any user or date filtering has to be applied by the caller on the
        /// returned query.
        /// </summary>
        public IQueryable<FHeFinReportSecurity> fHE_FinReportSecurity() => FromExpression(() => fHE_FinReportSecurity());
        /// <summary>
        /// Same pattern as the doctype security function: the user id and optional date are passed
        /// through unchanged as function arguments, and a null date is sent to the database as
        /// NULL.
        /// </summary>
        public IQueryable<CostDrvSecurity> fHE_CostDrvSecurity(int userId, DateTime? date) => FromExpression(() => fHE_CostDrvSecurity(userId, date));
        public IQueryable<SetItemCategSecurity> fHE_SetItemCategSecurity(int userId, DateTime? date) => FromExpression(() => fHE_SetItemCategSecurity(userId, date));
        /// <summary>
        /// The worker parameter is a string key, unlike the integer user ids taken by the security
        /// functions above.
        /// </summary>
        public IQueryable<FHrLosWorker> fHR_LOSWorker(string worker, DateTime? date) => FromExpression(() => fHR_LOSWorker(worker, date));
        /// <summary>
        /// All four arguments are forwarded in this order; the function's parameter order in the
        /// database must match, because EF binds them by position in the generated call.
        /// </summary>
        public IQueryable<FHrCalendarOverlapCheck202> fHR_CalendarOverlapCheck202(int qId, string worker, DateTime? dateStart, DateTime? dateEnd) => FromExpression(() => fHR_CalendarOverlapCheck202(qId, worker, dateStart, dateEnd));
        /// <summary>
        /// Nine arguments are forwarded as they are, including delimiter, which goes with the users
        /// string. Any splitting or parsing of these values happens in the database, not in C#.
        /// </summary>
        public IQueryable<TPaTask> pPA_WorkflowGatherTasks(DateTime? dateFrom, DateTime? dateTo, string isFinishedTask, string subject, decimal? amountFrom, decimal? amountTo, string users, string delimiter, string findMetaData) => FromExpression(() => pPA_WorkflowGatherTasks(dateFrom, dateTo, isFinishedTask, subject, amountFrom, amountTo, users, delimiter, findMetaData));
        /// <summary>
        /// Returns a composable query, so callers can add Where or OrderBy on top and EF will fold
        /// them into the same SQL statement.
        /// </summary>
        public IQueryable<OrderPrStTree> fHE_OrderPrstTree(string acKey, int anNo) => FromExpression(() => fHE_OrderPrstTree(acKey, anNo));
        public IQueryable<SubjectNameResult> fHR_GetSubjectName2_ITF(string subjectId, int maxLen) => FromExpression(() => fHR_GetSubjectName2_ITF(subjectId, maxLen));
        /// <summary>
        /// The result type is qualified with the Contracts namespace, even though that namespace is
        /// imported, which makes clear which FHrPrsnJobUsed type is meant.
        /// </summary>
        public IQueryable<LanreVex.WebApi.Contracts.FHrPrsnJobUsed> fHR_prsnjobUsed_ITF(string worker, int id) => FromExpression(() => fHR_prsnjobUsed_ITF(worker, id));
        /// <summary>
        /// Returns the numeric AnUserId of the TPaUser row whose AcUserId equals the login name in
        /// the connection string. It runs a database query each time it is called and does not
        /// cache the result.
        /// </summary>
        public int GetUserAuthId()
        {
            // Only InvalidOperationException is caught below; other exceptions from string slicing
            // or the query reach the caller unchanged.
            try
            {
                // Uses the connection string currently set on this context's database connection,
                // so the result follows whatever login this context instance was created with.
                string connectionStringWithUser = this.Database.GetConnectionString();
                // Adding 8, the length of "User ID=", moves the index past the key to the first
                // character of its value. The match is on that exact text, so a key written with
                // other spacing or casing is not found this way.
                int userIdLocation = connectionStringWithUser.IndexOf("User ID=") + 8;
                // The search starts at the value, so the first semicolon found is the one that
                // ends the User ID entry, not one earlier in the string.
                int endOfUserId = connectionStringWithUser.IndexOf(';', userIdLocation);
                // The length is the semicolon index minus the start index. For example, in "Data
                // Source=db;User ID=app_user;Password=x", the key sits at index 15, so the value
                // starts at 23. The next ';' is at 31, which gives a length of 8 and the value
                // "app_user".
                string user = connectionStringWithUser.Substring(
                    userIdLocation, endOfUserId - userIdLocation);
                // Single throws InvalidOperationException both when no user has this AcUserId and
                // when more than one does, so a duplicate login is rejected just like a missing
                // one.
                return TPaUser.Single(u => u.AcUserId == user).AnUserId;
            }
            catch (InvalidOperationException)
            {
                // Turns the lookup failure into an AuthenticationException so callers can treat
                // both the missing-user and duplicate-user cases as a failed authentication. The
                // original exception is not attached as an inner exception.
                throw new AuthenticationException();
            }
        }
    }
}
