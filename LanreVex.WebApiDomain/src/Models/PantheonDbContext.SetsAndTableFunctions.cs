/*
 * Declares part of an Entity Framework Core context. It adds queryable sets for many entity and
 * view types, and wraps table-valued database functions so they can be composed into LINQ queries.
 * It also finds the current user's numeric id by reading the login from the connection string and
 * looking it up in the user table. The set properties and function wrappers hold no state; each
 * function call only builds a query expression, which runs when the caller enumerates it. The
 * user-id lookup queries the database at once and fails with an authentication error when the
 * login matches no single user row.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApi.Contracts.WorkHours;
using System;
using System.Linq;
using System.Security;
using System.Security.Authentication;
using LanreVex.WebApi.Contracts;
using Microsoft.Data.SqlClient;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// Queries use the property name, not the entity type name. Several properties differ from
        /// their type, such as plural forms or TpaLog2 for TpaLog, so renaming a property breaks
        /// every caller even though the mapped type is unchanged. Each set is virtual, so a derived
        /// context can override it.
        /// </summary>
        public virtual DbSet<VHeBuyerCostCenterTypeLookup> VHeBuyerCostCenterTypeLookup { get; set; }
        public virtual DbSet<THeLinkOrderItemOrderItem> THeLinkOrderItemOrderItem { get; set; }
        public virtual DbSet<VMnMailBox> VMnMailBox { get; set; }
        public virtual DbSet<TMnLinkMnemoOrder> TMnLinkMnemoOrders { get; set; }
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
        /// The property is named TpaLog2 while its element type is TpaLog, so callers must use
        /// TpaLog2 to reach these rows through this set.
        /// </summary>
        public virtual DbSet<TpaLog> TpaLog2 { get; set; }
        public virtual DbSet<THrSetEval> THrSetEval { get; set; }
        public virtual DbSet<ThrPrsnjobEvalPos> ThrPrsnjobEvalPos { get; set; }
        public virtual DbSet<ThrPrsnjobEval> ThrPrsnjobEval { get; set; }
        public virtual DbSet<THeFinReport> THeFinReport { get; set; }
        public virtual DbSet<THeFiskSettingsRs> THeFiskSettingsRs { get; set; }
        public virtual DbSet<TMnMailbox> TMnMailbox { get; set; }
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
        /// TimeAttendances holds TimeAttendanceQuery rows, while TimeAttendance further down holds
        /// the WorkHours.v2 type. The two names differ by one letter, so pick the right one when
        /// querying.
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
        /// The type is written with its WorkHours.v2 namespace so that this TimeAttendance does not
        /// resolve to another type of the same name among the imported namespaces.
        /// </summary>
        public virtual DbSet<WorkHours.v2.TimeAttendance> TimeAttendance { get; set; }
        /// <summary>
        /// PersonCalendarTotalResult is registered as a set like the tables above, so it can be
        /// queried through the context in the same way.
        /// </summary>
        public virtual DbSet<PersonCalendarTotalResult> PersonCalendarTotalResult { get; set; }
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
        /// GetDocumentQidFromInvoiceModel is another model exposed as a set, so rows of this shape
        /// are materialised through the same context machinery as tables.
        /// </summary>
        public virtual DbSet<GetDocumentQidFromInvoiceModel> GetDocumentQidFromInvoiceModel { get; set; }
#pragma warning disable CS1591


        /// <summary>
        /// The date argument is optional and defaults to null, so callers may pass only the user
        /// id, and a null date is passed through unchanged.
        /// </summary>
        public IQueryable<FPaSetDoctypeSecurity> fPA_SetDoctypeSecurity(int userId, DateTime? date = null)
        {
            // FromExpression takes the call itself as an expression tree, and EF Core translates
            // it into a SQL function call inside the surrounding query. The lambda's recursive
            // call is never run as C#, so this method only builds a query and touches no data
            // until the result is enumerated.
            return FromExpression(() => fPA_SetDoctypeSecurity(userId, date));
        }

        /// <summary>
        /// Takes no arguments, so the translated function call carries no parameters. Its rows can
        /// still be filtered or joined with LINQ before they run.
        /// </summary>
        public IQueryable<FHeFinReportSecurity> fHE_FinReportSecurity()
        {
            return FromExpression(() => fHE_FinReportSecurity());
        }
        /// <summary>
        /// Unlike fPA_SetDoctypeSecurity, date has no default here, so callers must pass it
        /// explicitly, even when it is null.
        /// </summary>
        public IQueryable<CostDrvSecurity> fHE_CostDrvSecurity(int userId, DateTime? date)
        {
            return FromExpression(() => fHE_CostDrvSecurity(userId, date));
        }
        public IQueryable<SetItemCategSecurity> fHE_SetItemCategSecurity(int userId, DateTime? date)
        {
            return FromExpression(() => fHE_SetItemCategSecurity(userId, date));
        }
        /// <summary>
        /// The worker is passed as a string key, not a numeric id, and goes unchanged into the
        /// translated call together with the nullable date.
        /// </summary>
        public IQueryable<FHrLosWorker> fHR_LOSWorker(string worker, DateTime? date)
        {
            return FromExpression(() => fHR_LOSWorker(worker, date));
        }

        /// <summary>
        /// All four arguments go unchanged into the translated function call, so any check of the
        /// date range happens in the database function, not in this method.
        /// </summary>
        public IQueryable<FHrCalendarOverlapCheck202> fHR_CalendarOverlapCheck202(int qId, string worker, DateTime? dateStart, DateTime? dateEnd)
        {
            return FromExpression(() => fHR_CalendarOverlapCheck202(qId, worker, dateStart, dateEnd));
        }

        /// <summary>
        /// Nine arguments are forwarded in this exact order, so reordering parameters here or in
        /// the lambda changes which value lands in which function argument. The users and delimiter
        /// strings travel together unchanged, and the C# does no splitting of users.
        /// </summary>
        public IQueryable<TPaTask> pPA_WorkflowGatherTasks(DateTime? dateFrom,
                                            DateTime? dateTo,
                                            string isFinishedTask,
                                            string subject,
                                            decimal? amountFrom,
                                            decimal? amountTo,
                                            string users,
                                            string delimiter,
                                            string findMetaData)
        {
            return FromExpression(() => pPA_WorkflowGatherTasks(dateFrom, dateTo, isFinishedTask, subject, amountFrom, amountTo, users, delimiter, findMetaData));
        }
        /// <summary>
        /// acKey and anNo are forwarded as given. The result composes with further LINQ like the
        /// other wrappers, so callers can filter the tree rows before they run.
        /// </summary>
        public IQueryable<OrderPrStTree> fHE_OrderPrstTree(string acKey, int anNo)
        {
            return FromExpression(() => fHE_OrderPrstTree(acKey, anNo));
        }

        /// <summary>
        /// maxLen goes to the database function together with subjectId, and the C# does nothing to
        /// the returned name.
        /// </summary>
        public IQueryable<SubjectNameResult> fHR_GetSubjectName2_ITF(string subjectId, int maxLen)
        {
            return FromExpression(() => fHR_GetSubjectName2_ITF(subjectId, maxLen));
        }
        /// <summary>
        /// Returns rows of VHrPrsnTrvlAutho, a view type also used elsewhere in the context, so the
        /// results share that entity's shape.
        /// </summary>
        public IQueryable<VHrPrsnTrvlAutho> FHrPrsnTrvlAutho(string acDocType)
        {
            return FromExpression(() => FHrPrsnTrvlAutho(acDocType));
        }        public int GetUserAuthId()
        {
            // Gets the id in two steps: it cuts the login name out of the connection string, then
            // reads that user's AnUserId from TPaUser. The text must contain exactly "User ID="
            // with that spelling, case and spacing for the login to be found.
            try
            {
                // Reads the connection string this context is configured with, so the result
                // depends on which login the context connects as.
                var connString = Database.GetConnectionString();
                // Adding 8, the length of "User ID=", moves the index past the key onto the first
                // character of the value. For example, in "Server=s;User ID=app;Password=p" the
                // index lands on the 'a' of "app".
                var indexOfIdKey = connString.IndexOf("User ID=") + 8;
                // The search starts at the value, so the semicolon found is the one that ends User
                // ID and not an earlier one.
                var indexOfSemicolon = connString.IndexOf(';', indexOfIdKey);
                // When User ID is the last entry and has no trailing semicolon, IndexOf returns
                // -1. Using the string length instead takes the value up to the end, so
                // "Server=s;User ID=app" still yields "app".
                if (indexOfSemicolon < 0)
                    indexOfSemicolon = connString.Length;
                // The length is the end index minus the start index. In the example, that slice is
                // "app", which then becomes the login compared against the user table.
                connString = connString.Substring(indexOfIdKey, indexOfSemicolon - indexOfIdKey);

                // Single runs a database query and requires exactly one user whose AcUserId equals
                // the parsed login. Zero or several matches throw InvalidOperationException, which
                // the catch below turns into an authentication failure.
                var dbId = this.TPaUser.Single(u => u.AcUserId == connString).AnUserId;
                return dbId;
            }
            catch (InvalidOperationException)
            {
                // Only InvalidOperationException is translated here. Exceptions of other kinds,
                // such as database errors, reach the caller unchanged.
                throw new AuthenticationException();
            }
        }
#pragma warning restore CS1591
    }
}
