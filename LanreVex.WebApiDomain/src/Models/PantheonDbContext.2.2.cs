/*
 * Defines part of the Entity Framework Core context for the Pantheon database. Public DbSet
 * properties expose mapped tables, views and result types for querying, and two private helpers
 * configure keys, object names and column facets on a ModelBuilder. BuildMoneyAccountingEntities
 * gives keys to result and view types so EF Core can materialize and track their rows.
 * BuildClassificationEntities sets a model-wide collation and maps one keyless view column by
 * column. The helpers take effect only if they are called while the model is being built, and
 * their settings then stay fixed in the model EF Core caches for the context type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanreVex.LibsAndUtils;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.ProcedureModels;
using LanreVex.WebApiDomain.ProcedureModels.IzvestajModeli;
using System.Linq.Dynamic.Core;



#nullable disable

namespace LanreVex.WebApiDomain.Models;
public partial class PantheonDbContext : DbContext
{   
    /// <summary>
    /// Exposes a keyless view, so queries on it return untracked rows and the set cannot insert,
    /// update or delete them (see BuildClassificationEntities).
    /// </summary>
    public virtual DbSet<VMnSetClassificationLook> VMnSetClassificationLook { get; set; }
    /// <summary>
    /// Each Entity&lt;T&gt; call adds T to the model even when no DbSet exposes it. The key chosen
    /// here also drives identity resolution: in a tracking query, rows with equal key values become
    /// one instance.
    /// </summary>
    private void BuildMoneyAccountingEntities(ModelBuilder modelBuilder)
    {
        // There is no ToTable or ToView here, so the object name comes from convention: the DbSet
        // property name if one exists, otherwise the class name.
        modelBuilder.Entity<PayOrderXmlResult>(entity =>
        {
            entity.HasKey(e => e.Id);
        });

        modelBuilder.Entity<PHeCallResult>(entity =>
        {
            // PackageId has to differ per returned row, because two rows sharing a PackageId in a
            // tracking query collapse into the first materialized instance.
            entity.HasKey(e => e.PackageId);
        });

        modelBuilder.Entity<VHeGLOutstandingItem>(entity =>
        {
            entity.ToTable("vHE_GLOutstandingItems");
            entity.HasKey(e => e.AcKey);
            // EF Core keeps only the last HasKey call on an entity, so AcKey together with AnNo is
            // the key that identifies and tracks rows of this view. Rows sharing both values are
            // treated as the same entity.
            entity.HasKey(e => new { e.AcKey, e.AnNo });
        });

        modelBuilder.Entity<PDeGLDebtStructureResult>(entity =>
        {
            // For example, if two rows carry the same AcSubject, a tracking query yields the same
            // object twice and the second row's other column values are lost. AsNoTracking skips
            // this merge because it does no identity resolution.
            entity.HasKey(e => e.AcSubject);
        });

        modelBuilder.Entity<THeSetEventType>(entity =>
        {
            entity.ToTable("tHE_SetEventType");
            // AnEventTypeID is the value EF Core uses in the WHERE clause to find the row when
            // SaveChanges updates or deletes an entity.
            entity.HasKey(e => e.AnEventTypeID);
        });

        modelBuilder.Entity<PayOrderDebitor>(entity =>
        {
            // AcDebitor2 alone is the key, so it has to be unique across all rows read through
            // this type for tracking to keep them apart.
            entity.HasKey(e => e.AcDebitor2);
        });

        modelBuilder.Entity<GLAccountCard>(entity =>
        {
            // Only the key is configured, so every column name and type for this entity follows EF
            // Core conventions.
            entity.HasKey(e => e.Id);

        });
        modelBuilder.Entity<VHeSetAccount>(entity =>
        {
            // The anonymous type holds a single member, so this is a one-column key on acAcct,
            // equivalent to HasKey(e => e.acAcct).
            entity.HasKey(e => new { e.acAcct });
            // Map the view to the database
            entity.ToTable("vHE_SetAccount");
        });
    
    }
    
    /// <summary>
    /// The collation annotation set here applies to the whole model, not only to the entity
    /// configured after it.
    /// </summary>
    private void BuildClassificationEntities(ModelBuilder modelBuilder)
    {
        // Slovenian_CI_AS is a SQL Server collation name, case-insensitive and accent-sensitive.
        // EF Core uses it as the database default collation when it generates schema, for example
        // through migrations.
        modelBuilder.HasAnnotation("Relational:Collation", "Slovenian_CI_AS");

        modelBuilder.Entity<VMnSetClassificationLook>(entity =>
        {
            // Without a key, EF Core never tracks these rows. SaveChanges cannot write them, and
            // identical rows come back as separate objects.
            entity.HasNoKey();

            // ToView marks the object as a view, so migrations neither create nor alter it.
            entity.ToView("vMN_SetClassificationLook");

            // Required, length 1, non-Unicode and fixed length together give a char(1) column on
            // SQL Server that holds exactly one single-byte character.
            entity.Property(e => e.AcActive)
                .IsRequired()
                .HasMaxLength(1)
                .IsUnicode(false)
                .IsFixedLength()
                .HasColumnName("acActive");

            // With nullable reference types disabled and no IsRequired, this string is optional.
            // IsUnicode(false) is not applied, so it maps as nvarchar(555).
            entity.Property(e => e.AcClerkName)
                .HasMaxLength(555)
                .HasColumnName("acClerkName");

            // IsRequired makes the column non-nullable in the model. Maximum lengths such as 267
            // shape the column type and parameter sizes but do not trim values.
            entity.Property(e => e.AcDescription)
                .IsRequired()
                .HasMaxLength(267)
                .HasColumnName("acDescription");

            // This column is optional and Unicode, limited to 20 characters.
            entity.Property(e => e.AcStorageName)
                .HasMaxLength(20)
                .HasColumnName("acStorageName");

            // This column is required, Unicode by default, and at most 9 characters.
            entity.Property(e => e.AcType)
                .IsRequired()
                .HasMaxLength(9)
                .HasColumnName("acType");

            entity.Property(e => e.AcTypeDesc)
                .IsRequired()
                .HasMaxLength(255)
                .HasColumnName("acTypeDesc");

            entity.Property(e => e.AcWorkFlowName)
                .HasMaxLength(255)
                .HasColumnName("acWorkFlowName");

            entity.Property(e => e.AcWorkflowElapsedName)
                .HasMaxLength(255)
                .HasColumnName("acWorkflowElapsedName");

            // Only the column name is set here, so the SQL type and nullability follow the CLR
            // type of AnQid.
            entity.Property(e => e.AnQid)
                .HasColumnName("anQId");
        });


    }









    /// <summary>
    /// This constructor supplies no options, so the context works only if a provider is configured
    /// another way, such as an OnConfiguring override. Otherwise EF Core throws on first use
    /// because no database provider is set.
    /// </summary>
    public PantheonDbContext()
    {
    }

    /// <summary>
    /// This constructor takes the provider, connection and other settings from the options passed
    /// in, as supplied by dependency injection through AddDbContext.
    /// </summary>
    public PantheonDbContext(DbContextOptions<PantheonDbContext> options)
        : base(options)
    {
    }


    /// <summary>
    /// Each DbSet property registers its entity type in the model and serves as the root for LINQ
    /// queries and change tracking. Being virtual, the properties can be overridden by derived
    /// contexts or test doubles.
    /// </summary>
    public virtual DbSet<TPaUser> TPaUser { get; set; }

    /// <summary>
    /// The property name is plural while the type is singular. Without an explicit ToTable, EF
    /// Core's convention takes the table name from this property name.
    /// </summary>
    public virtual DbSet<THrPrsnSurplusHour> THrPrsnSurplusHours { get; set; }

    public virtual DbSet<THrPrsnSurplusHoursDet> THrPrsnSurplusHoursDet { get; set; }

    public virtual DbSet<THrSetOvertimeReason> THrSetOvertimeReasons { get; set; }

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
    /// The property name differs from the entity type TRwComConfiguration. Without an explicit
    /// mapping, the conventional table name becomes DocumentSettings, not the type name.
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
    /// As with DocumentSettings, without ToTable or ToView the conventional object name follows the
    /// property, AuthorizationReport, not the type name.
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

    public virtual DbSet<VHeSetSubjTrvl> VHeSetSubjTrvl { get; set; }

    public virtual DbSet<VHeViewDocMove> VHeViewDocMove { get; set; }

    public virtual DbSet<THeSetSubjBc> THeSetSubjBc { get; set; }

    public virtual DbSet<VHrPrsnFuncKnow> VHrPrsnFuncKnow { get; set; }

    public virtual DbSet<VHrPrsnFuncKnowAutho> VHrPrsnFuncKnowAutho { get; set; }

    public virtual DbSet<THrPrsnFuncKnow> THrPrsnFuncKnow { get; set; }

    public virtual DbSet<VHrSetSubjEducation> VHrSetSubjEducation { get; set; }

    public virtual DbSet<VHrPrsnVacation> VHrPrsnVacation { get; set; }

    public virtual DbSet<THrPrsnVacation> THrPrsnVacation { get; set; }

    public virtual DbSet<THrPrsnVacationItem> THrPrsnVacationItem { get; set; }

    public virtual DbSet<THrSetVacationFormula> THrSetVacationFormula { get; set; }

    /// <summary>
    /// Unlike the other sets, this property is not virtual, so a derived context or proxy cannot
    /// override it.
    /// </summary>
    public DbSet<TrvlGetPriceKM> TrvlGetPriceKM { get; set; }

    public virtual DbSet<VHeMoveItemChgPrice> VHeMoveItemChgPrice { get; set; }

    public virtual DbSet<THeSetCustTariff> THeSetCustTariff { get; set; }

    public virtual DbSet<THeSetDuty> THeSetDuty { get; set; }

    public virtual DbSet<THeSetCustTariffSaleEx> THeSetCustTariffSaleEx { get; set; }

    public virtual DbSet<VHeMoveOut> VHeMoveOut {get; set; }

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
    /// The property drops the plural of TMnDocuments, so a conventional mapping would look for an
    /// object named TMnDocument unless a name is configured explicitly.
    /// </summary>
    public virtual DbSet<TMnDocuments> TMnDocument { get; set; }

    public virtual DbSet<TMnDocumentsAuth> TMnDocumentAuth { get; set; }

    public virtual DbSet<TMnSetClassification> TMnSetClassification { get; set; }

    public virtual DbSet<TMnFile> TMnFiles { get; set; }

    public virtual DbSet<TMnLinkDocumentsWf> TMnLinkDocumentsWf { get; set; }

    public virtual DbSet<VMnDocumentMetaData> VMnDocumentMetaData { get; set; }

    public virtual DbSet<TMnDocumentMetaData> TMnDocumentMetaData { get; set; }

    public virtual DbSet<TMnLinkMnemoMove> TMnLinkMnemoMove { get; set; }

    public virtual DbSet<THeLinkPayFgnTransMove> THeLinkPayFgnTransMove { get; set; }

    public virtual DbSet<THeSetSubjWarehouseUserSecurity> THeSetSubjWarehouseUserSecurity { get; set; }

    public virtual DbSet<VHeMoveItemMove> VHeMoveItemMove { get; set; }

    public virtual DbSet<ThrPrsnWorkerGroup> ThrPrsnWorkerGroup { get; set; }

    public virtual DbSet<VhrPrsnWorkerGroup> VhrPrsnWorkerGroup { get; set; }

    public virtual DbSet<VPaSetDocTypeSec> VPaSetDocTypeSec { get; set; }

    public virtual DbSet<THeSetFillSales> THeSetFillSales { get; set; }

    /// <summary>
    /// The entity type TPASetCalendarEntryType is exposed under a differently prefixed property
    /// name, which also becomes the conventional table name when none is configured.
    /// </summary>
    public virtual DbSet<TPASetCalendarEntryType> ThrSetCalendarEntryTypes { get; set; }

    public virtual DbSet<THrPrsnCalendar> THrPrsnCalendar { get; set; }

    public virtual DbSet<TPaSetCalendar> TPaSetCalendar { get; set; }

    public virtual DbSet<VHeSetSubjContacts> VHeSetSubjContacts { get; set; }

    /// <summary>
    /// The property name is spelled out differently from VHrTrvlReportPoz, so queries name the set
    /// VhrTrvlReportPositions while mapping by convention follows that same property name.
    /// </summary>
    public virtual DbSet<VHrTrvlReportPoz> VhrTrvlReportPositions { get; set; }

    /// <summary>
    /// The set is named VHeCostDrivers, but the type is VHeCostDrvActive. Any explicit view mapping
    /// has to be placed on the type, since the property name only matters for convention.
    /// </summary>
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

    public virtual DbSet<THeCostDrvStatus> THeCostDrvStatus { get; set; }

    public virtual DbSet<TPaSysParamPrimCurr> TPaSysParamPrimCurr { get; set; }

    public virtual DbSet<THeRefund> THeRefund { get; set; }

    public virtual DbSet<VHeMovePrnItem> VHeMovePrnItem { get; set; }

    public virtual DbSet<VHeBuyerCostCenterTypeLookup> VHeBuyerCostCenterTypeLookup { get; set; }

    public virtual DbSet<THeLinkOrderItemOrderItem> THeLinkOrderItemOrderItem { get; set; }

}
