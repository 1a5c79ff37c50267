/*
 * Exposes this partial EF Core context's tables and views as DbSet properties, provides its two
 * constructors, and adds two helpers that set keys, table names and column mappings. The first
 * helper covers money-accounting and result types; the second covers the classification lookup
 * view. LINQ callers start their queries from each DbSet, and DbContext fills these properties in
 * when an instance is created. The helpers only write into the ModelBuilder they receive, so they
 * take effect only while the model is being built. EF Core normally builds that model once per
 * context type and reuses it for later instances.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApi;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models.DocumentSystem;
using LanreVex.WebApiDomain.ProcedureModels;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// Without options, the provider and connection string must come from an OnConfiguring
        /// override; if nothing supplies them, EF Core throws the first time the context is used.
        /// </summary>
        public PantheonDbContext()
        {
        }

        /// <summary>
        /// Options built elsewhere, for example by AddDbContext in dependency injection, are handed
        /// to the base DbContext, which reads the provider and connection from them.
        /// </summary>
        public PantheonDbContext(DbContextOptions<PantheonDbContext> options)
            : base(options)
        {
        }

        /// <summary>
        /// Being virtual lets test doubles or proxies override the sets. The null! initialiser only
        /// silences nullable warnings, because DbContext assigns a real DbSet to each settable
        /// DbSet property while it is constructed.
        /// </summary>
        public virtual DbSet<TPaUser> TPaUser { get; set; } = null!;
        public virtual DbSet<THrPrsnSurplusHour> THrPrsnSurplusHours { get; set; } = null!;
        public virtual DbSet<THrPrsnSurplusHoursDet> THrPrsnSurplusHoursDet { get; set; } = null!;
        public virtual DbSet<THrSetOvertimeReason> THrSetOvertimeReasons { get; set; } = null!;
        public virtual DbSet<VPaSetDocType> VPaSetDocType { get; set; } = null!;
        public virtual DbSet<VHeSetSubj> VHeSetSubj { get; set; } = null!;
        public virtual DbSet<VHeSubjDeptLook> VHeSubjDeptLook { get; set; } = null!;
        public virtual DbSet<VPaSysUsersSelect> VPaSysUsersSelect { get; set; } = null!;
        public virtual DbSet<VHeSetCountry> VHeSetCountry { get; set; } = null!;
        public virtual DbSet<VHeSetCurrency> VHeSetCurrency { get; set; } = null!;
        public virtual DbSet<VHeSetPayMet> VHeSetPayMet { get; set; } = null!;
        public virtual DbSet<VHeSetTax> VHeSetTax { get; set; } = null!;
        public virtual DbSet<THeSetPostCode> THeSetPostCode { get; set; } = null!;
        public virtual DbSet<THeSetItem> THeSetItem { get; set; } = null!;
        public virtual DbSet<THeMove> THeMove { get; set; } = null!;
        public virtual DbSet<VHeMove> VHeMove { get; set; } = null!;
        public virtual DbSet<THeMoveItem> THeMoveItem { get; set; } = null!;
        public virtual DbSet<VHeSetDocText> VHeSetDocText { get; set; } = null!;
        public virtual DbSet<THeSetTax> THeSetTax { get; set; } = null!;
        public virtual DbSet<VpaSysParam> VpaSysParam { get; set; } = null!;
        public virtual DbSet<THeSetSubj> THeSetSubj { get; set; } = null!;
        public virtual DbSet<THeSetSubjContactAddress> THeSetSubjContactAddress { get; set; } = null!;
        public virtual DbSet<THeSetSubjContact> THeSetSubjContact { get; set; } = null!;
        public virtual DbSet<THeSetUm> THeSetUm { get; set; } = null!;
        public virtual DbSet<THeSetItemCateg> THeSetItemCateg { get; set; } = null!;
        public virtual DbSet<THeSetItemType> THeSetItemType { get; set; } = null!;
        public virtual DbSet<THeSetAssPack> THeSetAssPack { get; set; } = null!;
        /// <summary>
        /// If an entity has no ToTable or ToView mapping, EF Core names its table after the DbSet
        /// property, so this type would map to DocumentSettings rather than to its type name;
        /// renaming such a property can change which table is read.
        /// </summary>
        public virtual DbSet<TRwComConfiguration> DocumentSettings { get; set; } = null!;
        public virtual DbSet<THeSetDocText> THeSetDocText { get; set; } = null!;
        public virtual DbSet<THeMoveCash> THeMoveCash { get; set; } = null!;
        public virtual DbSet<TPaWorkflowTaskInstance> TPaWorkflowTaskInstance { get; set; } = null!;
        public virtual DbSet<VPaWorkflowTaskLog> VPaWorkflowTaskLog { get; set; } = null!;
        public virtual DbSet<THeCashReg> THeCashReg { get; set; } = null!;
        public virtual DbSet<THeCashRegItem> THeCashRegItem { get; set; } = null!;
        public virtual DbSet<VHeCashRegDocYearNo> VHeCashRegDocYearNo { get; set; } = null!;
        public virtual DbSet<THeMoveFiscalPrints> THeMoveFiscalPrints { get; set; } = null!;
        public virtual DbSet<THeFiscalWorkPlace> THeFiscalWorkPlace { get; set; } = null!;
        public virtual DbSet<THeSetSubjBank> THeSetSubjBank { get; set; } = null!;
        public virtual DbSet<THeMoveFiscalisation> THeMoveFiscalisation { get; set; } = null!;
        public virtual DbSet<VHeSetItemStock> VHeSetItemStock { get; set; } = null!;
        public virtual DbSet<TPaCertificates> TPaCertificates { get; set; } = null!;
        public virtual DbSet<TPaSysParam> TPaSysParam { get; set; } = null!;
        public virtual DbSet<TRwRefPosDevice> TRwRefPosDevice { get; set; } = null!;
        public virtual DbSet<TRwRefPosDeviceType> TRwRefPosDeviceType { get; set; } = null!;
        public virtual DbSet<TPaSetDocType> TPaSetDocType { get; set; } = null!;
        public virtual DbSet<TPaSetEExchange> TPaSetEExchange { get; set; } = null!;
        public virtual DbSet<TPaSetDocTypeHe> TPaSetDocTypeHe { get; set; } = null!;
        public virtual DbSet<VHePosmoveReceipt> VHePosmoveReceipt { get; set; } = null!;
        public virtual DbSet<THrPrsn> THrPrsn { get; set; } = null!;
        public virtual DbSet<VHeFabase> VHeFabase { get; set; } = null!;
        public virtual DbSet<VHrSetPrsnStatus> VHrSetPrsnStatus { get; set; } = null!;
        public virtual DbSet<THrSlryCalcSum> THrSlryCalcSum { get; set; } = null!;
        public virtual DbSet<THrSlryPrep> THrSlryPrep { get; set; } = null!;
        public virtual DbSet<VHeSetPayRefTemplate> VHeSetPayRefTemplate { get; set; } = null!;
        public virtual DbSet<VMnSetClassificationLook> VMnSetClassificationLook { get; set; } = null!;
        /// <summary>
        /// The same naming rule applies here: with no table mapping configured,
        /// AuthorizationReport, not the type name, becomes the table name.
        /// </summary>
        public virtual DbSet<PPaAllAuthorizationReport> AuthorizationReport { get; set; } = null!;
        public virtual DbSet<PpaLoginsReadResult> PpaLoginsReadResult { get; set; }
        public virtual DbSet<THeLinkMoveMove> THeLinkMoveMove { get; set; } = null!;
        public virtual DbSet<THfSetParam> THfSetParam { get; set; } = null!;
        public virtual DbSet<VpaAuthorizationUserAcquiredSecurity> VpaAuthorizationUserAcquiredSecurity { get; set; } = null!;
        public virtual DbSet<THeLinkMoveCashReg> THeLinkMoveCashReg { get; set; } = null!;
        public virtual DbSet<TPaSysParamSys> TPaSysParamSys { get; set; } = null!;
        public virtual DbSet<THeSetCountry> THeSetCountry { get; set; } = null!;
        public virtual DbSet<TPaSetDocTypeText> TPaSetDocTypeText { get; set; } = null!;
        public virtual DbSet<VhrPrsn> VhrPrsn { get; set; } = null!;
        public virtual DbSet<ThrPrsnStatus> ThrPrsnStatus { get; set; } = null!;
        public virtual DbSet<ThrPrsnResid> ThrPrsnResid { get; set; } = null!;
        public virtual DbSet<ThrParam> ThrParam { get; set; } = null!;
        public virtual DbSet<ThrParam2> ThrParam2 { get; set; } = null!;
        public virtual DbSet<TPAsysLogEvent> TPAsysLogEvent { get; set; } = null!;
        public virtual DbSet<THrPrsnJob> ThrPrsnJob { get; set; } = null!;
        public virtual DbSet<ThrJob> ThrJob { get; set; } = null!;
        public virtual DbSet<THrSetTrvl> THrSetTrvl { get; set; } = null!;
        public virtual DbSet<THrSetTrvlDa> THrSetTrvlDa { get; set; } = null!;
        public virtual DbSet<THrSetTrvlKm> THrSetTrvlKm { get; set; } = null!;
        public virtual DbSet<VHeSetSubjTrvl> VHeSetSubjTrvl { get; set; } = null!;
        public virtual DbSet<VHeViewDocMove> VHeViewDocMove { get; set; } = null!;
        public virtual DbSet<THeSetSubjBc> THeSetSubjBc { get; set; } = null!;
        public virtual DbSet<VHrPrsnFuncKnow> VHrPrsnFuncKnow { get; set; } = null!;
        public virtual DbSet<VHrPrsnFuncKnowAutho> VHrPrsnFuncKnowAutho { get; set; } = null!;
        public virtual DbSet<THrPrsnFuncKnow> THrPrsnFuncKnow { get; set; } = null!;
        public virtual DbSet<VHrSetSubjEducation> VHrSetSubjEducation { get; set; } = null!;
        public virtual DbSet<VHrPrsnVacation> VHrPrsnVacation { get; set; } = null!;
        public virtual DbSet<THrPrsnVacation> THrPrsnVacation { get; set; } = null!;
        public virtual DbSet<THrPrsnVacationItem> THrPrsnVacationItem { get; set; } = null!;
        public virtual DbSet<THrSetVacationFormula> THrSetVacationFormula { get; set; } = null!;
        public DbSet<TrvlGetPriceKM> TrvlGetPriceKM { get; set; } = null!;
        public virtual DbSet<VHeMoveItemChgPrice> VHeMoveItemChgPrice { get; set; } = null!;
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
        public virtual DbSet<VHrSetMunicip> VHrSetMunicip { get; set; } = null!;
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
        /// The property name TMnDocument differs from the type name TMnDocuments, and under the
        /// convention above it is the property name that would be used as the table name.
        /// </summary>
        public virtual DbSet<TMnDocuments> TMnDocument { get; set; } = null!;
        public virtual DbSet<TMnDocumentsAuth> TMnDocumentAuth { get; set; } = null!;
        public virtual DbSet<TMnSetClassification> TMnSetClassification { get; set; } = null!;
        public virtual DbSet<TMnFile> TMnFiles { get; set; } = null!;
        public virtual DbSet<TMnLinkDocumentsWf> TMnLinkDocumentsWf { get; set; } = null!;
        public virtual DbSet<VMnDocumentMetaData> VMnDocumentMetaData { get; set; }
        public virtual DbSet<TMnDocumentMetaData> TMnDocumentMetaData { get; set; }
        public virtual DbSet<TMnLinkMnemoMove> TMnLinkMnemoMove { get; set; } = null!;
        public virtual DbSet<TMnLinkMnemoWoEx> TMnLinkMnemoWoEx { get; set; } = null!;
        public virtual DbSet<THeLinkPayFgnTransMove> THeLinkPayFgnTransMove { get; set; } = null!;
        public virtual DbSet<THeSetSubjWarehouseUserSecurity> THeSetSubjWarehouseUserSecurity { get; set; } = null!;
        public virtual DbSet<VHeMoveItemMove> VHeMoveItemMove { get; set; } = null!;
        public virtual DbSet<ThrPrsnWorkerGroup> ThrPrsnWorkerGroup { get; set; } = null!;
        public virtual DbSet<VhrPrsnWorkerGroup> VhrPrsnWorkerGroup { get; set; } = null!;
        public virtual DbSet<VPaSetDocTypeSec> VPaSetDocTypeSec { get; set; } = null!;
        public virtual DbSet<THeSetFillSales> THeSetFillSales { get; set; } = null!;
        public virtual DbSet<TPASetCalendarEntryType> ThrSetCalendarEntryTypes { get; set; } = null!;
        public virtual DbSet<THrPrsnCalendar> THrPrsnCalendar { get; set; } = null!;
        public virtual DbSet<TPaSetCalendar> TPaSetCalendar { get; set; } = null!;
        public virtual DbSet<VHeSetSubjContacts> VHeSetSubjContacts { get; set; } = null!;
        public virtual DbSet<VHrTrvlReportPoz> VhrTrvlReportPositions { get; set; } = null;
        public virtual DbSet<VHeCostDrvActive> VHeCostDrivers { get; set; } = null!;
        public virtual DbSet<VHeLookPostCode> VHeLookPostCode { get; set; } = null!;
        public virtual DbSet<VHeViewDocAdvance> VHeViewDocAdvance { get; set; } = null!;
        public virtual DbSet<THeSetParam2> THeSetParam2 { get; set; } = null!;
        public virtual DbSet<THeSetParam> THeSetParam { get; set; } = null!;
        public virtual DbSet<TPaUserTemplate> TPaUserTemplate { get; set; } = null!;
        public virtual DbSet<VPxPosxstorno> VPxPosxstorno { get; set; } = null!;
        public virtual DbSet<TPaReports> TPaReports { get; set; } = null!;
        public virtual DbSet<TPaUserSetting> TPaUserSetting { get; set; } = null!;
        public virtual DbSet<TPaReportDocType> TPaReportDocType { get; set; } = null!;
        public virtual DbSet<THeCostDrv> THeCostDrv { get; set; } = null!;
        public virtual DbSet<THeCostDrvStatus> THeCostDrvStatus { get; set; } = null!;
        public virtual DbSet<TPaSysParamPrimCurr> TPaSysParamPrimCurr { get; set; } = null!;
        public virtual DbSet<THeRefund> THeRefund { get; set; } = null!;
        public virtual DbSet<VHeMovePrnItem> VHeMovePrnItem { get; set; } = null!;

        /// <summary>
        /// Registers keys and table names for ledger, pay-order, call-result and event-type types.
        /// HasKey is required wherever the key property is neither Id nor the type name followed by
        /// Id; without it, EF Core rejects the model because the entity has no primary key.
        /// </summary>
        private void BuildMoneyAccountingEntities(ModelBuilder modelBuilder)
        {
            // No ToTable is given, so the table name for this type comes from convention.
            modelBuilder.Entity<PayOrderXmlResult>(entity =>
            {
                // Id already matches the key convention, so this line states explicitly what
                // convention would choose anyway.
                entity.HasKey(e => e.Id);
            });

            modelBuilder.Entity<PHeCallResult>(entity =>
            {
                // PackageId is not a convention key name, so without this line the type would have
                // no key. In a tracking query, rows sharing a PackageId resolve to a single
                // instance.
                entity.HasKey(e => e.PackageId);
            });

            modelBuilder.Entity<VHeGLOutstandingItem>(entity =>
            {
                // Because this is mapped with ToTable, EF Core treats vHE_GLOutstandingItems as a
                // table, including in any migration it generates.
                entity.ToTable("vHE_GLOutstandingItems");
                // This is a composite key: the same AcKey with AnNo 1 and with AnNo 2 gives two
                // separate entities, while two rows repeating both values collapse into one
                // tracked instance.
                entity.HasKey(e => new { e.AcKey, e.AnNo });
            });

            modelBuilder.Entity<PDeGLDebtStructureResult>(entity =>
            {
                // Keying on AcSubject means each result row must carry a distinct AcSubject for EF
                // Core to track the rows apart.
                entity.HasKey(e => e.AcSubject);
            });

            modelBuilder.Entity<THeSetEventType>(entity =>
            {
                entity.ToTable("tHE_SetEventType");
                // AnEventTypeID is neither Id nor THeSetEventTypeId, so convention would not find
                // it and the key has to be declared.
                entity.HasKey(e => e.AnEventTypeID);
            });

            modelBuilder.Entity<PayOrderDebitor>(entity =>
            {
                // AcDebitor2 is the only key column, so each debitor row must have its own
                // AcDebitor2 value.
                entity.HasKey(e => e.AcDebitor2);
            });

            modelBuilder.Entity<GLAccountCard>(entity =>
            {
                entity.HasKey(e => e.Id);
            });

            modelBuilder.Entity<VHeSetAccount>(entity =>
            {
                // The anonymous type holds a single member, so this is a one-column key on acAcct,
                // equivalent to e => e.acAcct; adding a member here would turn it into a composite
                // key.
                entity.HasKey(e => new
                {
                    e.acAcct
                });
                // Without this line, the convention name VHeSetAccount would be used, which
                // differs from vHE_SetAccount by the underscore.
                entity.ToTable("vHE_SetAccount");
            });
            
        }

        /// <summary>
        /// Configures the keyless classification lookup view column by column and also sets the
        /// collation for the whole model.
        /// </summary>
        private void BuildClassificationEntities(ModelBuilder modelBuilder)
        {
            // This annotation sets the default collation for the entire model, not just for the
            // view below. In SQL Server naming, the CI_AS suffix means case-insensitive and
            // accent-sensitive. It shapes databases created by migrations or EnsureCreated;
            // queries against an existing database use the collation already stored there.
            modelBuilder.HasAnnotation("Relational:Collation", "Slovenian_CI_AS");
            modelBuilder.Entity<VMnSetClassificationLook>(entity =>
            {
                // With no key, rows from the view are read-only: EF Core does not track them, and
                // SaveChanges cannot insert, update or delete them.
                entity.HasNoKey();

                // ToView marks the object as already existing, so migrations leave it alone, and
                // queries on the VMnSetClassificationLook set select from
                // vMN_SetClassificationLook.
                entity.ToView("vMN_SetClassificationLook");

                // Required, length 1, non-Unicode and fixed-length together describe a char(1)
                // column. HasColumnName fixes the lower-case acActive spelling, which differs from
                // the property name only in case.
                entity.Property(e => e.AcActive)
                    .IsRequired()
                    .HasMaxLength(1)
                    .IsUnicode(false)
                    .IsFixedLength()
                    .HasColumnName("acActive");

                // The maximum lengths mirror the view's column sizes, and EF Core uses these
                // facets to size string parameters compared against the columns. With no
                // IsRequired call, AcClerkName stays nullable.
                entity.Property(e => e.AcClerkName)
                    .HasMaxLength(555)
                    .HasColumnName("acClerkName");

                // IsRequired marks the column as non-nullable in the model. Unlike AcActive, this
                // column and the other string columns keep the default Unicode type.
                entity.Property(e => e.AcDescription)
                    .IsRequired()
                    .HasMaxLength(267)
                    .HasColumnName("acDescription");

                entity.Property(e => e.AcStorageName)
                    .HasMaxLength(20)
                    .HasColumnName("acStorageName");

                // AcType holds at most 9 characters and may not be null.
                entity.Property(e => e.AcType)
                    .IsRequired()
                    .HasMaxLength(9)
                    .HasColumnName("acType");

                entity.Property(e => e.AcTypeDesc)
                    .IsRequired()
                    .HasMaxLength(255)
                    .HasColumnName("acTypeDesc");

                // AcWorkFlowName and AcWorkflowElapsedName use different casing for the same word;
                // each HasColumnName pins its own column, so renaming either property needs a
                // matching change here.
                entity.Property(e => e.AcWorkFlowName)
                    .HasMaxLength(255)
                    .HasColumnName("acWorkFlowName");

                entity.Property(e => e.AcWorkflowElapsedName)
                    .HasMaxLength(255)
                    .HasColumnName("acWorkflowElapsedName");

                // Only the column name is mapped; the column type follows the CLR property type,
                // and the mapped name differs from the property only in the casing of Id.
                entity.Property(e => e.AnQid)
                    .HasColumnName("anQId");
            });
        }
    }
}
