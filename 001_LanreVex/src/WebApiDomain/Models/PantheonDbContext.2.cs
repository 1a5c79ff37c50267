/*
 * Defines part of the Entity Framework Core context for the database: the constructors, the sets
 * that expose tables, views and procedure results, a query over a database function for excise
 * data, and fluent key and table mappings for a group of accounting types. Callers create the
 * context either with no arguments or with options supplied through dependency injection, and then
 * query through the sets. EF Core builds the model from these sets and from configuration such as
 * BuildMoneyAccountingEntities, then caches it. GetExcise composes LINQ over raw SQL, so its rows
 * are fetched only when the result is enumerated.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.Models.WorkHours;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApiLibs.Utils;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// With no options passed in, EF Core still needs a database provider. It must come from an
        /// OnConfiguring override; otherwise the context fails when it is first used.
        /// </summary>
        public PantheonDbContext()
        {
        }

        /// <summary>
        /// Meant for dependency injection, where the registration supplies provider and connection
        /// settings. Because the options type is generic over this class, options built for another
        /// context type cannot be passed in.
        /// </summary>
        public PantheonDbContext(DbContextOptions<PantheonDbContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Each set is virtual, so a subclass or a mocking library can replace it with an in-memory
        /// double in tests. An entity type exposed here gets its default table name from the
        /// property name, unless ToTable or an attribute sets a different one.
        /// </summary>
        public virtual DbSet<TPaUser> TPaUser { get; set; }
        public virtual DbSet<VPaSetDocType> VPaSetDocType { get; set; }
        public virtual DbSet<VHeSetSubj> VHeSetSubj { get; set; }
        public virtual DbSet<VHeSubjDeptLook> VHeSubjDeptLook { get; set; }
        public virtual DbSet<VPaSysUsersSelect> VPaSysUsersSelect { get; set; }
        public virtual DbSet<VHeSetCountry> VHeSetCountry { get; set; }
        public virtual DbSet<VHeSetCurrency> VHeSetCurrency { get; set; }
        public virtual DbSet<VHeSetPayMet> VHeSetPayMet { get; set; }
        public virtual DbSet<VHeSetTax> VHeSetTax { get; set; }
        public virtual DbSet<THeSetPostCode> THeSetPostCode { get; set; }
        public virtual DbSet<THeSetItem> THeSetItem { get; set; }
        public virtual DbSet<THeMove> THeMove { get; set; }
        public virtual DbSet<VHeMove> VHeMove { get; set; }
        public virtual DbSet<THeMoveItem> THeMoveItem { get; set; }
        public virtual DbSet<ThrPrsnWorkerGroup> ThrPrsnWorkerGroup { get; set; }
        public virtual DbSet<VHeSetDocText> VHeSetDocText { get; set; }
        public virtual DbSet<THeSetTax> THeSetTax { get; set; }
        public virtual DbSet<VpaSysParam> VpaSysParam { get; set; }
        public virtual DbSet<THeSetSubj> THeSetSubj { get; set; }
        public virtual DbSet<THeSetSubjContactAddress> THeSetSubjContactAddress { get; set; }
        public virtual DbSet<THeSetSubjContact> THeSetSubjContact { get; set; }
        public virtual DbSet<THeSetUm> THeSetUm { get; set; }
        public virtual DbSet<THeSetItemCateg> THeSetItemCateg { get; set; }
        public virtual DbSet<THeSetItemType> THeSetItemType { get; set; }
        public virtual DbSet<THeSetAssPack> THeSetAssPack { get; set; }
        /// <summary>
        /// Here the property name differs from the entity type name. By convention the default
        /// table name is therefore DocumentSettings rather than the type name, so renaming this
        /// property can change the table EF queries if no explicit mapping sets one.
        /// </summary>
        public virtual DbSet<TRwComConfiguration> DocumentSettings { get; set; }
        public virtual DbSet<THeSetDocText> THeSetDocText { get; set; }
        public virtual DbSet<THeMoveCash> THeMoveCash { get; set; }
        public virtual DbSet<TPaWorkflowTaskInstance> TPaWorkflowTaskInstance { get; set; }
        public virtual DbSet<VPaWorkflowTaskLog> VPaWorkflowTaskLog { get; set; }
        public virtual DbSet<THeCashReg> THeCashReg { get; set; }
        public virtual DbSet<THeCashRegItem> THeCashRegItem { get; set; }
        public virtual DbSet<VHeCashRegDocYearNo> VHeCashRegDocYearNo { get; set; }
        public virtual DbSet<THeMoveFiscalPrints> THeMoveFiscalPrints { get; set; }
        public virtual DbSet<THeFiscalWorkPlace> THeFiscalWorkPlace { get; set; }
        public virtual DbSet<THeSetSubjBank> THeSetSubjBank { get; set; }
        public virtual DbSet<THeMoveFiscalisation> THeMoveFiscalisation { get; set; }
        public virtual DbSet<VHeSetItemStock> VHeSetItemStock { get; set; }
        public virtual DbSet<TPaCertificates> TPaCertificates { get; set; }
        public virtual DbSet<TPaSysParam> TPaSysParam { get; set; }
        public virtual DbSet<TRwRefPosDevice> TRwRefPosDevice { get; set; }
        public virtual DbSet<TRwRefPosDeviceType> TRwRefPosDeviceType { get; set; }
        public virtual DbSet<TPaSetDocType> TPaSetDocType { get; set; }
        public virtual DbSet<TPaSetDocTypeHe> TPaSetDocTypeHe { get; set; }
        public virtual DbSet<VHePosmoveReceipt> VHePosmoveReceipt { get; set; }
        public virtual DbSet<THrPrsn> THrPrsn { get; set; }
        public virtual DbSet<VHeFabase> VHeFabase { get; set; }
        public virtual DbSet<VHrSetPrsnStatus> VHrSetPrsnStatus { get; set; }
        public virtual DbSet<THrSlryCalcSum> THrSlryCalcSum { get; set; }
        public virtual DbSet<THrSlryPrep> THrSlryPrep { get; set; }
        public virtual DbSet<VHeSetPayRefTemplate> VHeSetPayRefTemplate { get; set; }
        /// <summary>
        /// Also named differently from its entity type (PPaAllAuthorizationReport). Code reaches it
        /// as AuthorizationReport, and that property name is also the conventional default table
        /// name.
        /// </summary>
        public virtual DbSet<PPaAllAuthorizationReport> AuthorizationReport { get; set; }
        public virtual DbSet<PpaLoginsReadResult> PpaLoginsReadResult { get; set; }
        public virtual DbSet<THeLinkMoveMove> THeLinkMoveMove { get; set; }
        public virtual DbSet<THfSetParam> THfSetParam { get; set; }
        public virtual DbSet<VpaAuthorizationUserAcquiredSecurity> VpaAuthorizationUserAcquiredSecurity { get; set; }
        public virtual DbSet<THeLinkMoveCashReg> THeLinkMoveCashReg { get; set; }
        public virtual DbSet<TPaSysParamSys> TPaSysParamSys { get; set; }
        public virtual DbSet<THeSetCountry> THeSetCountry { get; set; }
        public virtual DbSet<TPaSetDocTypeText> TPaSetDocTypeText { get; set; }
        public virtual DbSet<VhrPrsn> VhrPrsn { get; set; }
        public virtual DbSet<ThrPrsnStatus> ThrPrsnStatus { get; set; }
        public virtual DbSet<ThrPrsnResid> ThrPrsnResid { get; set; }
        public virtual DbSet<ThrParam> ThrParam { get; set; }
        public virtual DbSet<ThrParam2> ThrParam2 { get; set; }
        public virtual DbSet<TPAsysLogEvent> TPAsysLogEvent { get; set; }
        public virtual DbSet<THrPrsnJob> ThrPrsnJob { get; set; }
        public virtual DbSet<ThrJob> ThrJob { get; set; }
        public virtual DbSet<THrSetTrvl> THrSetTrvl { get; set; }
        public virtual DbSet<THrSetTrvlDa> THrSetTrvlDa { get; set; }
        public virtual DbSet<THrSetTrvlKm> THrSetTrvlKm { get; set; }
        public virtual DbSet<VHeViewDocMove> VHeViewDocMove { get; set; }
        public virtual DbSet<THeSetSubjBc> THeSetSubjBc { get; set; }
        public virtual DbSet<TrvlValue> TrvlValue { get; set; }
        /// <summary>
        /// Unlike the surrounding sets, this one is not virtual, so a test double that derives from
        /// the context cannot override it.
        /// </summary>
        public DbSet<TrvlGetPriceKM> TrvlGetPriceKM { get; set; }
        /// <summary>
        /// A DbQuery exposes a keyless query type. Its rows are read-only and never tracked, and
        /// they cannot be inserted, updated or deleted through SaveChanges.
        /// </summary>
        public DbQuery<KmCounterAfter> KmCounterAfter { get; set; }
        public virtual DbSet<VHeMoveItemChgPrice> VHeMoveItemChgPrice { get; set; }
        public virtual DbSet<THeSetCustTariff> THeSetCustTariff { get; set; }
        public virtual DbSet<THeSetDuty> THeSetDuty { get; set; }
        public virtual DbSet<THeSetCustTariffSaleEx> THeSetCustTariffSaleEx { get; set; }
        public virtual DbSet<VHeMoveOut> VHeMoveOut { get; set; }
        public virtual DbSet<VHeMoveOutPos> VHeMoveOutPos { get; set; }
        public virtual DbSet<THeMoveItemExciseOut> THeMoveItemExciseOut { get; set; }
        public virtual DbSet<THeLinkMoveItemMoveItem> THeLinkMoveItemMoveItem { get; set; }
        public virtual DbSet<TPaSetDocTypePrCh> TPaSetDocTypePrCh { get; set; }
        public virtual DbSet<VRwInventoryLink> VRwInventoryLink { get; set; }
        public virtual DbSet<VHeMoveItemIsSerialNo> VHeMoveItemIsSerialNo { get; set; }
        public virtual DbSet<THeOrder> THeOrder { get; set; }
        public virtual DbSet<THeOrderFiscalisation> THeOrderFiscalisation { get; set; }
        public virtual DbSet<THeOrderItem> THeOrderItem { get; set; }
        public virtual DbSet<VHeOrder> VHeOrder { get; set; }
        public virtual DbSet<VHeOrderItemIn> VHeOrderItemIn { get; set; }
        public virtual DbSet<VHeOrderItem> VHeOrderItem { get; set; }
        public virtual DbSet<TPaSetDocTypeStat> TPaSetDocTypeStat { get; set; }
        public virtual DbSet<THeSetDelMet> THeSetDelMet { get; set; }
        public virtual DbSet<VHeMoveInventory> VHeMoveInventory { get; set; }
        public virtual DbSet<THeSetFxrate> THeSetFxrate { get; set; }
        public virtual DbSet<THrSetMunicip> THrSetMunicip { get; set; }
        public virtual DbSet<VHrSetMunicip> VHrSetMunicip { get; set; }
        public virtual DbSet<THeFiscDevice> THeFiscDevice { get; set; }
        public virtual DbSet<THeFiscTemplate> THeFiscTemplate { get; set; }
        public virtual DbSet<THeLinkMoveItemOrderItem> THeLinkMoveItemOrderItem { get; set; }
        public virtual DbSet<THeSetSubjCis> THeSetSubjCis { get; set; }
        public virtual DbSet<THeSetSubjNace> THeSetSubjNace { get; set; }
        public virtual DbSet<TPaSetDocTypeWorkingPlace> TPaSetDocTypeWorkingPlace { get; set; }
        public virtual DbSet<THeLinkFiscTemplatePayMet> THeLinkFiscTemplatePayMet { get; set; }
        public virtual DbSet<THeLinkFiscTemplateTax> THeLinkFiscTemplateTax { get; set; }
        public virtual DbSet<THeLinkFiscTemplateUm> THeLinkFiscTemplateUm { get; set; }
        /// <summary>
        /// The singular property name TMnDocument is paired with the plural type TMnDocuments. Code
        /// must use the property name, and the conventional table name follows that name as well.
        /// </summary>
        public virtual DbSet<TMnDocuments> TMnDocument { get; set; }
        public virtual DbSet<TMnSetClassification> TMnSetClassification { get; set; }
        public virtual DbSet<TMnLinkDocumentsWf> TMnLinkDocumentsWf { get; set; }
        public virtual DbSet<VMnDocumentMetaData> VMnDocumentMetaData { get; set; }
        public virtual DbSet<TMnDocumentMetaData> TMnDocumentMetaData { get; set; }
        public virtual DbSet<TMnLinkMnemoMove> TMnLinkMnemoMove { get; set; }
        public virtual DbSet<THeLinkPayFgnTransMove> THeLinkPayFgnTransMove { get; set; }
        public virtual DbSet<THeSetSubjWarehouseUserSecurity> THeSetSubjWarehouseUserSecurity { get; set; }
        public virtual DbSet<VHeMoveItemMove> VHeMoveItemMove { get; set; }
        public virtual DbSet<VPaSetDocTypeSec> VPaSetDocTypeSec { get; set; }
        public virtual DbSet<THeSetFillSales> THeSetFillSales { get; set; }
        /// <summary>
        /// Despite the hr-style property name, the entity type is TPASetCalendarEntryType. Queries
        /// go through whatever table that type is mapped to.
        /// </summary>
        public virtual DbSet<TPASetCalendarEntryType> ThrSetCalendarEntryTypes { get; set; }
        public virtual DbSet<VHeSetSubjContacts> VHeSetSubjContacts { get; set; }
        public virtual DbSet<VHrTrvlReportPoz> VhrTrvlReportPositions { get; set; }
        public virtual DbSet<VHeCostDrvActive> VHeCostDrivers { get; set; }
        public virtual DbSet<VHeLookPostCode> VHeLookPostCode { get; set; }
        public virtual DbSet<VHeViewDocAdvance> VHeViewDocAdvance { get; set; }
        public virtual DbSet<THeSetParam2> THeSetParam2 { get; set; }
        public virtual DbSet<THeSetParam> THeSetParam { get; set; }
        public virtual DbSet<TPaUserTemplate> TPaUserTemplate { get; set; }
        public virtual DbSet<VPxPosxstorno> VPxPosxstorno { get; set; }
        public virtual DbSet<TPaReports> TPaReports { get; set; }
        public virtual DbSet<TPaUserSetting> TPaUserSetting { get; set; }
        public virtual DbSet<TPaReportDocType> TPaReportDocType { get; set; }
        public virtual DbSet<THeCostDrv> THeCostDrv { get; set; }
        public virtual DbSet<TPaSysParamPrimCurr> TPaSysParamPrimCurr { get; set; }
        public virtual DbSet<THeRefund> THeRefund { get; set; }
        public virtual DbSet<VHeMovePrnItem> VHeMovePrnItem { get; set; }
        public virtual DbSet<VHeBuyerCostCenterTypeLookup> VHeBuyerCostCenterTypeLookup { get; set; }
        public virtual DbSet<THeLinkOrderItemOrderItem> THeLinkOrderItemOrderItem { get; set; }
        public virtual DbSet<THeMoveEinvoice> THeMoveEinvoice { get; set; }
        public virtual DbSet<THeSetParamTax> THeSetParamTax { get; set; }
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
        /// The property is named TpaLog2 while the type is TpaLog. Without an explicit mapping, the
        /// table name EF uses follows the property, not the type.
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
        public virtual DbSet<TPxSetParam> TPxSetParam { get; set; }
        public virtual DbSet<VDeLinkCashRegCashReg> VDeLinkCashRegCashReg { get; set; }
        public virtual DbSet<THeMoveInstPay> THeMoveInstPay { get; set; }
        public virtual DbSet<THePosSetting> THePosSetting { get; set; }
        public virtual DbSet<THeSetFatypes> THeSetFatypes { get; set; }
        public virtual DbSet<THeFadeprecItem> THeFadeprecItem { get; set; }
        public virtual DbSet<VPaSetDocTypeMove> VPaSetDocTypeMoves { get; set; }
        public virtual DbSet<TPaSetDocTypeDe> TPaSetDocTypeDes { get; set; }
        public virtual DbSet<THeMoveTipFiscalisation> THeMoveTipFiscalisations { get; set; }
        public virtual DbSet<TPaSerialDocNoBgnew> TPaSerialDocNoBgnews { get; set; }

        /// <summary>
        /// Returns a composable query over the table-valued function dbo.fHE_GetExciseAll. Nothing
        /// runs until the result is enumerated, and any Where or Select added by the caller is
        /// wrapped around this SELECT and sent to the server together with it.
        /// </summary>
        public IQueryable<Excise> GetExcise(string ident, DateTime date, string key)
        {
            // The interpolated string binds to the FormattableString overload of FromSql. As a
            // result, ident, date and key are sent as DbParameters in that order rather than
            // pasted into the SQL text. Query<Excise>() requires Excise to be a keyless query type
            // in the model.
            return Query<Excise>().FromSql($"select * from dbo.fHE_GetExciseAll({ident}, {date}, {key})");
        }

        /// <summary>
        /// Adds keys and table names for accounting result types to the model builder. The settings
        /// only take effect if this runs during model creation. EF Core builds the model once per
        /// context type and caches it, so later calls have no effect.
        /// </summary>
        private void BuildMoneyAccountingEntities(ModelBuilder modelBuilder)
        {
            // Result types without ToTable still need a key, because EF Core will not create an
            // entity type without one. The key also drives identity resolution in tracked queries.
            modelBuilder.Entity<PayOrderXmlResult>(entity =>
            {
                entity.HasKey(e => e.Id);
            });

            // Tracked rows are identified by PackageId. If two returned rows share a PackageId,
            // one context hands back the same instance for both, and the second row's values are
            // ignored.
            modelBuilder.Entity<PHeCallResult>(entity =>
            {
                entity.HasKey(e => e.PackageId);
            });

            // Maps the type to the view vHE_GLOutstandingItems with a composite key. The order
            // AcKey, then AnNo, is the order Find expects, for example Find(acKey, 3) looks up the
            // row with that AcKey and AnNo 3.
            modelBuilder.Entity<VHeGLOutstandingItem>(entity =>
            {
                entity.ToTable("vHE_GLOutstandingItems");
                entity.HasKey(e => new { e.AcKey, e.AnNo });
            });

            // Keyed by AcSubject alone. In a tracked query, two result rows with the same
            // AcSubject collapse into one instance, so the subject must be unique in each result.
            modelBuilder.Entity<PDeGLDebtStructureResult>(entity =>
            {
                entity.HasKey(e => e.AcSubject);
            });

            // One of the few types here mapped to a named table, with AnEventTypeID as its key, so
            // Find and updates locate rows by that column.
            modelBuilder.Entity<THeSetEventType>(entity =>
            {
                entity.ToTable("tHE_SetEventType");
                entity.HasKey(e => e.AnEventTypeID);
            });

            // AcDebitor2 acts as the identity. Two debtor rows that share it cannot both be
            // tracked in one context; attaching a second one throws.
            modelBuilder.Entity<PayOrderDebitor>(entity =>
            {
                entity.HasKey(e => e.AcDebitor2);
            });

            // Keyed by Id. This and the other result types here have no ToTable, so their table
            // name comes from the DbSet property or the type name.
            modelBuilder.Entity<GLAccountCard>(entity =>
            {
                entity.HasKey(e => e.Id);
            });

            // An anonymous type with one member defines the same single-column key as e =>
            // e.acAcct. The fluent calls on this builder are independent of each other, so putting
            // ToTable after HasKey changes nothing.
            modelBuilder.Entity<VHeSetAccount>(entity =>
            {
                entity.HasKey(e => new { e.acAcct });
                // EF treats the view vHE_SetAccount like a table. Inserts and updates of
                // VHeSetAccount are sent to it, and whether the database accepts them depends on
                // the view itself.
                entity.ToTable("vHE_SetAccount");
            });
        }
    }
}
