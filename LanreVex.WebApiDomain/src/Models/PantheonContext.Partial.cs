/*
 * Builds the Entity Framework Core model for the context in one pass. It first calls the area
 * builder methods in a fixed sequence, then sets primary keys, relationships EF cannot infer,
 * keyless result types and table-valued functions, and maps every column of VHeMoveItemMove. Two
 * sweeps over the finished model run last. The first gives each type still without a key a key on
 * its AnQid property, or makes it keyless. The second rebinds shadow foreign keys behind
 * ...Navigation properties to the matching real column. Because the sweeps inspect what came
 * before, they must stay at the end.
 */
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.Models
{
    public partial class PantheonDbContext : DbContext
    {
        /// <summary>
        /// EF calls this once while building the model and caches the model, so nothing here runs
        /// per query. Fluent calls are applied in the order written, and a later call on the same
        /// setting of the same type takes precedence over an earlier one.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // The area builders run before everything else in this method, so any key or
            // relationship set further down for the same type overrides what they set.
            BuildMoneyAccountingEntities(modelBuilder);
            BuildClassificationEntities(modelBuilder);
            ConfigureTheSetSubj(modelBuilder);
            BuildDashboardEntities(modelBuilder);
            BuildIrisEntities(modelBuilder);
            BuildMoneyEntities(modelBuilder);
            BuildCashRegisterEntities(modelBuilder);
            ConfigureVHeMovePrnItem(modelBuilder);
            ConfigureTheSetCountry(modelBuilder);
            BuildStockEntities(modelBuilder);
            BuildAcctTransItemEntities(modelBuilder);
            BuildTravelItemEntities(modelBuilder);
            BuildOrderItemEntities(modelBuilder);
            BuildPlanItemEntities(modelBuilder);
            BuildStorageEntities(modelBuilder);
            ConfigureTemplateEntities(modelBuilder);
            ConfigureDocumentSystemEntities(modelBuilder);
            BuildTimeAttendanceEntities(modelBuilder);
            // Everything from here to the sweeps only fills in keys and relationships that
            // conventions cannot find. It has to run before the sweeps so that the types keyed
            // here are skipped by them.
            BuildTravelOrderEntities(modelBuilder);
            // The keys the managers' Find calls give.
            modelBuilder.Entity<THrPrsn>().HasKey(e => e.AcWorker);
            // Composite key, so Find must receive (acDailyAllow, adDate) in exactly this order.
            // Passing the date first makes Find throw because the value types do not match.
            modelBuilder.Entity<THrSetTrvlDa>().HasKey(e => new { e.acDailyAllow, e.adDate });
            modelBuilder.Entity<THrSetTrvlKm>().HasKey(e => new { e.acDailyAllow, e.adDate });
            // A document's header is keyed by acKey, which its lines, links and prints name.
            modelBuilder.Entity<THeMove>().HasKey(e => e.AcKey);
            modelBuilder.Entity<THeOrder>().HasKey(e => e.AcKey);
            modelBuilder.Entity<VHeOrder>().HasKey(e => e.AcKey);
            modelBuilder.Entity<THeCashReg>().HasKey(e => e.Ackey);
            modelBuilder.Entity<TPaSetDocType>().HasKey(e => e.AcDocType);
            modelBuilder.Entity<THrSlryPrep>().HasKey(e => e.AcKey);
            modelBuilder.Entity<TPaUser>().HasKey(e => e.AnUserId);
            modelBuilder.Entity<FPaSetDoctypeSecurity>().HasKey(e => e.AnDocumentTypeId);
            // Code lists are keyed by their code, which the [ForeignKey] columns that point at them hold.
            modelBuilder.Entity<THeSetItem>().HasKey(e => e.AcIdent);
            // An item's type (its AcSetOfItem code) is the tHE_SetItemType row with that code.
            modelBuilder.Entity<THeSetItem>().HasOne(e => e.TypeNavigation).WithMany().HasForeignKey(e => e.AcSetOfItem).HasPrincipalKey(t => t.AcSetOfItem);
            modelBuilder.Entity<THeSetTax>().HasKey(e => e.AcVatcode);
            modelBuilder.Entity<VHeSetSubj>().HasKey(e => e.AcSubject);
            modelBuilder.Entity<THeSetPostCode>().HasKey(e => e.AcPost);
            modelBuilder.Entity<THeSetDelMet>().HasKey(e => e.AcDelivery);
            modelBuilder.Entity<THeSetDocText>().HasKey(e => e.Acstatement);
            modelBuilder.Entity<THeSetDuty>().HasKey(e => e.AcSetOfTax);
            modelBuilder.Entity<THeSetUm>().HasKey(e => e.AcUm);
            // One row per document type and status pair, so the same status can appear under many
            // document types.
            modelBuilder.Entity<TPaSetDocTypeStat>().HasKey(e => new { e.AcDocType, e.AcStatus });
            modelBuilder.Entity<VPaSetDocType>().HasKey(e => e.AcDocType);
            modelBuilder.Entity<THfSetResurs>().HasKey(e => e.AcKey);
            modelBuilder.Entity<THfResourcePriority>().HasKey(e => e.AnPriority);
            modelBuilder.Entity<THeFiscalWorkPlace>().HasKey(e => e.AcWorkPlace);
            modelBuilder.Entity<THrTrvl>().HasKey(e => e.AcKey);
            modelBuilder.Entity<THrPrsnVacation>().HasKey(e => new { e.AcWorker, e.AnYear });
            modelBuilder.Entity<THrSetKlasiusP>().HasKey(e => e.AcCodeP);
            modelBuilder.Entity<THrSetKlasiusSRV>().HasKey(e => e.AcCodeSrv);
            modelBuilder.Entity<THrSetMunicip>().HasKey(e => e.AcMunicipCode);
            modelBuilder.Entity<THrSetOccup>().HasKey(e => e.AcOccup);
            modelBuilder.Entity<THrSetProfEduc>().HasKey(e => e.AcCode);
            modelBuilder.Entity<THrSetProfQualiLvl>().HasKey(e => e.AcCode);
            modelBuilder.Entity<THrSetSchoolClass>().HasKey(e => e.AcClassification);
            modelBuilder.Entity<THrSetVacationFormula>().HasKey(e => e.AcName);
            modelBuilder.Entity<THrSetWorkPermitIssuer>().HasKey(e => e.AcIssuer);
            // A user holds at most one granule per name. The Granules collection configured
            // further down joins on the AnUserId part of this key.
            modelBuilder.Entity<TPaGranules>().HasKey(e => new { e.AnUserId, e.AcName });
            modelBuilder.Entity<TPaWorkflowDefinition>().HasKey(e => e.anId);
            modelBuilder.Entity<TPaWorkflowTaskInstance>().HasKey(e => e.AnId);
            modelBuilder.Entity<TRwRefPosDevice>().HasKey(e => e.DeviceId);
            modelBuilder.Entity<TRwRefPosDeviceType>().HasKey(e => e.DeviceTypeId);
            modelBuilder.Entity<VHeDeliveryPriority>().HasKey(e => e.AnPriority);
            modelBuilder.Entity<VHeMoveOut>().HasKey(e => e.AcKey);
            modelBuilder.Entity<VHeMoveOutPos>().HasKey(e => e.AcKey);
            modelBuilder.Entity<VHeSetDocText>().HasKey(e => e.Acstatement);
            modelBuilder.Entity<VHeSetItemStock>().HasKey(e => new { e.AcIdent, e.AcWarehouse });
            modelBuilder.Entity<VHeSetPayMet>().HasKey(e => e.AcPayMethod);
            // The view is given a key only so that its rows can be tracked and joined to VHeOrder
            // through AcLnkKey further down.
            modelBuilder.Entity<VMnLinkMnemoOrder>().HasKey(e => new { e.AcLnkKey, e.AnDocument });
            // Tables the managers write that have no anQId: their code, or the columns they are looked up by.
            modelBuilder.Entity<THeCostDrvStatus>().HasKey(e => e.AcStatus);
            modelBuilder.Entity<THeSetClassProdByAct>().HasKey(e => e.AcCategory);
            modelBuilder.Entity<THeSetFalocation>().HasKey(e => e.AcLocId);
            modelBuilder.Entity<THeSetSubjWarehouseUserSecurity>().HasKey(e => new { e.AnSubjectId, e.AnUserId });
            modelBuilder.Entity<THrPrsnMedExam>().HasKey(e => new { e.AcWorker, e.AnId });
            modelBuilder.Entity<THrPrsnSurplusHour>().HasKey(e => new { e.AcWorker, e.AcPeriod });
            modelBuilder.Entity<THrPrsnVacationItemPart>().HasKey(e => new { e.AcWorker, e.AnYear, e.AnId });
            modelBuilder.Entity<THrSetOvertimeReason>().HasKey(e => e.AcCode);
            modelBuilder.Entity<THrSetShiftWork>().HasKey(e => e.AcCode);
            modelBuilder.Entity<THrSetTrvl>().HasKey(e => e.acDailyAllow);
            modelBuilder.Entity<ThrPrsnStatus>().HasKey(e => new { e.acWorker, e.acStatus });
            modelBuilder.Entity<TMnLinkMnemoOrder>().HasKey(e => new { e.AnDocumentQid, e.AnOrderQid });
            // The document link is reached through AnDocumentQid, which is also part of the key
            // above. WithMany() leaves the document side with no collection of these links.
            modelBuilder.Entity<TMnLinkMnemoOrder>().HasOne(e => e.AnDocument).WithMany().HasForeignKey(e => e.AnDocumentQid);
            modelBuilder.Entity<TPaLinkCalendarDocuments>().HasKey(e => new { e.AnCalendarQid, e.AnDocumentsQid });
            modelBuilder.Entity<TPaLinkCalendarItem>().HasKey(e => new { e.AnCalendarQid, e.AnItemQid });
            modelBuilder.Entity<TPaLinkCalendarOrder>().HasKey(e => new { e.AnCalendarQId, e.AnOrderQId });
            modelBuilder.Entity<TPaLinkCalendarResource>().HasKey(e => new { e.AnCalendarQid, e.AnResourceQid });
            modelBuilder.Entity<TPaLinkCalendarUser>().HasKey(e => new { e.AnCalendarQid, e.AnUserId });
            modelBuilder.Entity<TPaReportDocType>().HasKey(e => new { e.AcReport, e.AcDocType });
            modelBuilder.Entity<TPaReports>().HasKey(e => e.Acreport);
            modelBuilder.Entity<TRwComConfiguration>().HasKey(e => e.anConfiguration_id);
            // Log rows are only inserted; the table's own anQId tells them apart.
            modelBuilder.Entity<TpaLog>().Property<int>("AnQid");
            // A single int key gets value generation on add by convention, so inserts leave AnQid
            // to the database and read it back after SaveChanges.
            modelBuilder.Entity<TpaLog>().HasKey("AnQid");
            // Relationships EF cannot pair alone: two references to one type, or a key other than the principal's.
            modelBuilder.Entity<THeLinkMoveMove>().HasOne(e => e.AcKeyNavigation).WithMany(m => m.THeLinkMoveMove).HasForeignKey(e => e.Ackey);
            modelBuilder.Entity<THeLinkMoveMove>().HasOne(e => e.AclnkkeyNavigation).WithMany(m => m.THeLinkMoveMoveLnk).HasForeignKey(e => e.Aclnkkey);
            // In a one-to-one relationship either side could hold the foreign key, so the generic
            // HasForeignKey names THeMoveFiscalisation as the dependent whose AcKey refers to the
            // move.
            modelBuilder.Entity<THeMoveFiscalisation>().HasOne(e => e.AcKeyNavigation).WithOne(m => m.THeMoveFiscalisation).HasForeignKey<THeMoveFiscalisation>(e => e.AcKey);
            // The composite foreign key (AcKey, AnNo) must list its properties in the same order
            // as the principal key it matches, because EF pairs them by position.
            modelBuilder.Entity<THfWoexItemWork>().HasOne(e => e.WoExitemNavigation).WithMany(i => i.THfWoexItemWorks).HasForeignKey(e => new { e.AcKey, e.AnNo }).HasPrincipalKey(i => new { i.AcKey, i.AnNo });
            // A second relationship from the same type, this one through the row id column
            // AnWoexItemQid to the principal's primary key. It is kept separate from the one above
            // by its own navigation.
            modelBuilder.Entity<THfWoexItemWork>().HasOne(e => e.AcWoExItemNavigation).WithMany().HasForeignKey(e => e.AnWoexItemQid);
            modelBuilder.Entity<THfWoexRegOper>().HasOne(e => e.THfWoexItem).WithMany().HasForeignKey(e => new { e.AcKey, e.AnNo }).HasPrincipalKey(i => new { i.AcKey, i.AnNo });
            // Relates by AcKey to the sets view, making AcKey an alternate key there. A view row
            // with a null or duplicate AcKey breaks this relationship.
            modelBuilder.Entity<THfWoexRegOper>().HasOne(e => e.VHfWoexSetsItem).WithMany(s => s.AnWOExRegOper).HasForeignKey(e => e.AcKey).HasPrincipalKey(s => s.AcKey);
            modelBuilder.Entity<VHfDailyPlanItem>().HasOne(e => e.VHfWoexSetsItem).WithMany(s => s.VHfDailyPlanItem).HasForeignKey(e => e.AcWokey).HasPrincipalKey(s => s.AcKey);
            modelBuilder.Entity<VHfDailyPlanItem>().HasOne(e => e.THfWoexItemResource).WithMany(r => r.VHfDailyPlanItems).HasForeignKey(e => e.AnWoexItemResourceQid);
            // The car is found by its registration number and not by its primary key, so
            // AcCarRegNo on the principal becomes an alternate key.
            modelBuilder.Entity<THrPrsn>().HasOne(e => e.AcCarRegNoNavigation).WithMany().HasForeignKey(e => e.AcCarRegNo).HasPrincipalKey(f => f.AcCarRegNo);
            // A self-reference: a cost driver's AcSuprCostDrv holds its parent's AcCostDrv code,
            // and InverseAcSuprCostDrvNavigation lists the children. When AcSuprCostDrv is null,
            // the driver has no parent.
            modelBuilder.Entity<THeCostDrv>().HasOne(e => e.AcSuprCostDrvNavigation).WithMany(c => c.InverseAcSuprCostDrvNavigation).HasForeignKey(e => e.AcSuprCostDrv).HasPrincipalKey(c => c.AcCostDrv);
            // A case's court data and parties hang on its cost driver code.
            modelBuilder.Entity<THeCostDrv>().HasOne(e => e.CostDrvTmNavigation).WithOne().HasForeignKey<TTmCostDrvTm>(t => t.AcCostDrv).HasPrincipalKey<THeCostDrv>(c => c.AcCostDrv);
            // Any number of subject rows per cost driver code, matched on the same AcCostDrv
            // alternate key as the line above.
            modelBuilder.Entity<THeCostDrv>().HasMany(e => e.CostDrvTmSubj).WithOne().HasForeignKey(s => s.AcCostDrv).HasPrincipalKey(c => c.AcCostDrv);
            modelBuilder.Entity<TPaSetCourt>().HasKey(e => e.AnId);
            // AnCourtId refers to TPaSetCourt's AnId key, which is set just above.
            modelBuilder.Entity<TTmCostDrvTm>().HasOne(e => e.CourtNavigation).WithMany().HasForeignKey(e => e.AnCourtId);
            modelBuilder.Entity<THfWoexRegOperExp>().HasOne(e => e.AcKeyNavigation).WithMany().HasForeignKey(e => e.AcKey).HasPrincipalKey(w => w.AcKey);
            modelBuilder.Entity<THfWoexSerialNo>().HasOne(e => e.AcKeyNavigation).WithMany().HasForeignKey(e => e.AcKey).HasPrincipalKey(w => w.AcKey);
            modelBuilder.Entity<VHeCostDrvMoveIssueItem>().HasOne(e => e.VHeMoveOutNavigation).WithMany().HasForeignKey(e => e.AcKey);
            // AcIdent refers to the item type's primary key AcIdent set earlier, so no principal
            // key has to be named.
            modelBuilder.Entity<THeMoveItem>().HasOne(e => e.TheSetItemNavigation).WithMany().HasForeignKey(e => e.AcIdent);
            modelBuilder.Entity<VHeMoveItemMove>().HasOne(e => e.TheSetItemNavigation).WithMany().HasForeignKey(e => e.AcIdent);
            // A user's contact, and granules with their SELTATIX setting, by the user id.
            modelBuilder.Entity<THeSetSubjContact>().HasOne(e => e.VPaSysUsersSelectNavigation).WithOne(u => u.THeSetSubjContactNavigation).HasForeignKey<VPaSysUsersSelect>(u => u.AnUserId).HasPrincipalKey<THeSetSubjContact>(c => c.AnUserId);
            // The foreign key AnUserId is also the first column of the granule key, so loading
            // Granules brings every named granule of that user.
            modelBuilder.Entity<VPaSysUsersSelect>().HasMany(u => u.Granules).WithOne().HasForeignKey(g => g.AnUserId).HasPrincipalKey(u => u.AnUserId);
            // An item's categories and VAT rate, by their codes.
            modelBuilder.Entity<THeSetItem>().HasOne(e => e.CategoryNavigation).WithMany().HasForeignKey(e => e.AcClassif).HasPrincipalKey(c => c.AcClassif);
            modelBuilder.Entity<THeSetItem>().HasOne(e => e.SecondaryCategoryNavigation).WithMany().HasForeignKey(e => e.AcClassif2).HasPrincipalKey(c => c.AcClassif);
            // AcVatcode refers to THeSetTax, which is keyed by its own AcVatcode earlier in this
            // method.
            modelBuilder.Entity<THeSetItem>().HasOne(e => e.VatCodeNavigation).WithMany().HasForeignKey(e => e.AcVatcode);
            modelBuilder.Entity<TPaGranules>().HasOne(g => g.SetGranulesNavigation).WithMany().HasForeignKey(g => g.AnGranuleQid);
            modelBuilder.Entity<VMnLinkMnemoOrder>().HasOne(e => e.VHeOrder).WithMany(o => o.LinkMnemoOrder).HasForeignKey(e => e.AcLnkKey);
            // The documents seen with their rights hold the same lines as TMnDocuments.
            modelBuilder.Entity<DocumentSystem.TMnDocumentsAuth>().HasMany(d => d.LinkDocumentsWF).WithOne().HasForeignKey(l => l.AnDocumentQid);
            modelBuilder.Entity<DocumentSystem.TMnDocumentsAuth>().HasMany(d => d.DocumentMetaData).WithOne().HasForeignKey(m => m.AnDocumentQid);
            modelBuilder.Entity<DocumentSystem.TMnDocumentsAuth>().HasMany(d => d.LinkMnemoMove).WithOne().HasForeignKey(l => l.AnDocumentQid);
            modelBuilder.Entity<DocumentSystem.TMnDocumentsAuth>().HasMany(d => d.LinkMnemoAny).WithOne().HasForeignKey(l => l.AnDocumentQid);
            // Each string names a column of a document type that holds another document type's
            // code. The loop uses the string-based API to build a self-reference per column: for
            // AcDocTypeRate, the navigation is AcDocTypeRateNavigation, the inverse is
            // InverseAcDocTypeRateNavigation, and the principal key is AcDocType. The built
            // navigation names must exist on the class.
            foreach (var docType in new[] { "AcDefDocTypeLt", "AcDocTypeCashReg", "AcDocTypeCashRegPay", "AcDocTypeCashRegPreePay", "AcDocTypeDms", "AcDocTypeRate", "AcDocTypeRef", "AcDocTypeWaste", "AcPayOrdDocTypeFgn", "AcPayOrdDocType", "AcProdBuyOrd2WodocType", "AcProdDisAssDocTypeIn", "AcProdDisAssDocTypeOut", "AcRemDtforIntrRate", "AcSetOffDocType" })
                modelBuilder.Entity<TPaSetDocType>().HasOne(typeof(TPaSetDocType), docType + "Navigation").WithMany("Inverse" + docType + "Navigation").HasForeignKey(docType);
            // Scraps and hold-ups of an exported work record point at its anQId by anWorkId.
            modelBuilder.Entity<THfWoexRegOperExpHoldUp>().HasOne(e => e.SetHoldUp).WithMany(s => s.THfWoexRegOperExpHoldUps).HasForeignKey(e => e.AnHoldUpId).HasPrincipalKey(s => s.AnQid);
            // AnWorkId holds the exported record's AnQid, which becomes the principal key of this
            // relationship. Scraps on the next lines use the same column.
            modelBuilder.Entity<THfWoexRegOperExpHoldUp>().HasOne(e => e.THfWoexRegOperExp).WithMany().HasForeignKey(e => e.AnWorkId).HasPrincipalKey(w => w.AnQid);
            modelBuilder.Entity<THfWoexRegOperExpScrap>().HasOne(e => e.THfWoexRegOperExp).WithMany().HasForeignKey(e => e.AnWorkId).HasPrincipalKey(w => w.AnQid);
            modelBuilder.Entity<THfWoexRegOperExpScrap>().HasOne(e => e.THfSetScrap).WithMany().HasForeignKey(e => e.AnScrapId).HasPrincipalKey(s => s.AnQid);
            // Results of the work registration procedures, read through raw SQL only.
            modelBuilder.Entity<LanreVex.WebApi.Contracts.WorkersListResponse>().HasNoKey().ToView(null);
            modelBuilder.Entity<SpWorkRegCommitWork>().HasNoKey().ToView(null);
            // Rows of the resource maintenance and full-text search scripts, read through raw SQL only.
            modelBuilder.Entity<Manufacturing.ResourceMaintenanceTypeLookupQuery>().HasNoKey().ToView(null);
            modelBuilder.Entity<Manufacturing.ResourceMaintenanceLookupQuery>().HasNoKey().ToView(null);
            modelBuilder.Entity<DocumentIdResult>().HasNoKey().ToView(null);
            // Rows of the employee checks' scripts (VAT number, citizen number), read through raw SQL only.
            modelBuilder.Entity<VATValidCheck>().HasNoKey().ToView(null);
            modelBuilder.Entity<IdentificationNumberValidMessage>().HasNoKey().ToView(null);
            // Results of the work order procedures that the v2 work order managers read.
            foreach (var result in new[] { typeof(LanreVex.WebApi.Contracts.ServiceWoPosition), typeof(LhfWoExMateTemp), typeof(LhfWoExOperTemp), typeof(LhfWoExtSideProductTemp), typeof(LhfWoExItemSeTemp), typeof(WoExReceiving), typeof(WoExLinkedDocuments) })
                modelBuilder.Entity(result).HasNoKey().ToView(null);
            // Rows of the domain's SQL scripts (Resources/*.sql), read through raw SQL only.
            foreach (var result in new[] { typeof(TravelOrders.VHrTrvlTransferItem), typeof(ProcedureModels.CheckMaxDailyAllowResult), typeof(LanreVex.WebApi.Contracts.WOCloseCheckingsResponse), typeof(LanreVex.WebApi.Contracts.ReportPermissionsResponse), typeof(LanreVex.WebApi.Contracts.WoExOperWorkResult), typeof(THeFaQuery), typeof(VHeSetSubjPriceItemExtToday), typeof(SetItemSerialNumberStock), typeof(SpVacationProportional), typeof(FPaSettingsDataRead), typeof(TimePlannedQuery), typeof(WorkHours.HolidayQuery), typeof(WorkHours.CalendarEntryTypeKLookupQuery), typeof(DecimalResult) })
                modelBuilder.Entity(result).HasNoKey().ToView(null);
            // The vehicles a travel order leg may name, read only.
            modelBuilder.Entity<VHrSetTrvlVehicle>().HasNoKey().ToView("vHR_SetTrvlVehicle");
            modelBuilder.Entity<VHrSetTrvlSuppVehicle>().HasNoKey().ToView("vHR_SetTrvlSuppVehicle");
            modelBuilder.Entity<VHeSetDocAttachM2>().HasNoKey().ToView("vHE_SetDocAttachM2");
            // Tables and views the managers query, from the left-out .8.2 under the names their classes
            // have: its F…FID keys are their anQId (keyed below) or the code they are read by, the
            // Related… navigations they lack stay out, and so does ToView(null) on views read by LINQ.
            foreach (var entity in new[] { typeof(THrPrsnEmplRec), typeof(THeSetItemExtItemSubj), typeof(THeSetSubjPriceItem), typeof(THeSetSubjTypePriceItem), typeof(THeSetSubjPriceCateg), typeof(VHeSetItem), typeof(VHrSetProfQualiLvl), typeof(VHeCostDrvLook), typeof(VHeBuyerTypeLookup) })
                modelBuilder.Entity(entity);
            modelBuilder.Entity<THeSetItemFormula>().HasKey(e => e.AcCode);
            modelBuilder.Entity<TPaSysLicence>().HasKey(e => e.AnId);
            modelBuilder.Entity<VHrTrvlValueFormPrimCurrency>().HasKey(e => e.AcKey);
            // The type is keyed but mapped to no view, so rows returned through the
            // FHrPrsnTrvlAutho function registered below can be tracked and told apart by AnQid.
            modelBuilder.Entity<VHrPrsnTrvlAutho>().ToView(null).HasKey(e => e.AnQid);
            // Keyless but left with its conventional mapping, so it is queried directly, untracked
            // and read-only.
            modelBuilder.Entity<VPaSetEExchange>().HasNoKey();
            // Rows of the task, calendar, salary, attachment, product structure and travel order value
            // procedures and scripts, and of the table-valued functions below, read only through them.
            foreach (var result in new[] { typeof(ProcedureModels.TPaTask), typeof(LanreVex.WebApi.Contracts.TaskChatLog), typeof(SpEventItem), typeof(SpDocumentEventItem), typeof(SpEmployeeSalaryCustomData), typeof(LanreVex.WebApi.Contracts.AttachmentLinkData), typeof(LanreVex.WebApi.Contracts.ProdStTree), typeof(TravelOrders.VHrTrvlValue), typeof(TravelOrders.VHrTrvlValueRet),
                typeof(FHeFinReportSecurity), typeof(SetItemCategSecurity), typeof(LanreVex.WebApi.Contracts.FHrLosWorker), typeof(LanreVex.WebApi.Contracts.FHrCalendarOverlapCheck202), typeof(OrderPrStTree), typeof(SubjectNameResult), typeof(LanreVex.WebApi.Contracts.FHeGetItemStockOnDay) })
                modelBuilder.Entity(result).HasNoKey().ToView(null);
            // The context's table-valued functions that the managers call, so that EF translates
            // their FromExpression wrappers instead of running them.
            foreach (var function in new[] { nameof(fPA_SetDoctypeSecurity), nameof(fHE_FinReportSecurity), nameof(fHE_SetItemCategSecurity), nameof(fHR_LOSWorker), nameof(fHR_CalendarOverlapCheck202), nameof(fHE_OrderPrstTree), nameof(fHR_GetSubjectName2_ITF), nameof(FHrPrsnTrvlAutho), nameof(fHE_GetItemStockOnDay_ITF) })
                modelBuilder.HasDbFunction(typeof(PantheonDbContext).GetMethod(function)!);
            // A work order's side products (keyed by their anQId, as .8.2 keys them) hang on its acKey.
            modelBuilder.Entity<THfWoex>().HasMany(e => e.THfWoexSideProducts).WithOne().HasForeignKey(p => p.AcKey).HasPrincipalKey(w => w.AcKey);
            // Ignoring AcKeyNavigation keeps EF from trying to map that property as a relationship
            // before the key is set on AcKey.
            modelBuilder.Entity<VRwInventoryLink>().Ignore(e => e.AcKeyNavigation).HasKey(e => e.AcKey);
            modelBuilder.Entity<VHeMoveItemMove>(entity =>
            {
                // IsClustered(false) only shapes the index that migrations would create. It has no
                // effect on how queries read the rows.
                entity.HasKey(e => new { e.AcKey, e.AnNo })
                    .IsClustered(false);

                // Mapped with ToTable, not ToView, so EF treats it as a table, and the
                // relationship to the item type set earlier joins through its AcIdent.
                entity.ToTable("vHE_MoveItemMove");

                // HasColumnName pins each property to the column's exact spelling, such as
                // AcAcctCr to acAcctCR. HasMaxLength sizes the nvarchar parameters that EF sends
                // for these columns.
                entity.Property(e => e.AcKey)
                    .HasColumnName("acKey")
                    .HasMaxLength(13);

                entity.Property(e => e.AnNo).HasColumnName("anNo");

                entity.Property(e => e.AcAcctCr)
                    .HasColumnName("acAcctCR")
                    .HasMaxLength(13);

                entity.Property(e => e.AcCostDrv)
                    .HasColumnName("acCostDrv")
                    .HasMaxLength(16);

                entity.Property(e => e.AcDeclarForOriginType)
                    .HasColumnName("acDeclarForOriginType")
                    .HasMaxLength(3);

                entity.Property(e => e.AcDept)
                    .HasColumnName("acDept")
                    .HasMaxLength(30);

                // IsUnicode(false) maps this single character to varchar rather than nvarchar, so
                // values are sent as non-Unicode parameters.
                entity.Property(e => e.AcFieldL)
                    .HasColumnName("acFieldL")
                    .HasMaxLength(1)
                    .IsUnicode(false);

                entity.Property(e => e.AcIdent)
                    .HasColumnName("acIdent")
                    .HasMaxLength(16);

                entity.Property(e => e.AcLnkKey)
                    .HasColumnName("acLnkKey")
                    .HasMaxLength(13);

                entity.Property(e => e.AcName)
                    .HasColumnName("acName")
                    .HasMaxLength(80);

                entity.Property(e => e.AcNote)
                    .HasColumnName("acNote")
                    .HasMaxLength(4000);

                entity.Property(e => e.AcOrigin)
                    .HasColumnName("acOrigin")
                    .HasMaxLength(3);

                entity.Property(e => e.AcPackNum)
                    .HasColumnName("acPackNum")
                    .HasMaxLength(30);

                entity.Property(e => e.AcRmafault)
                    .HasColumnName("acRMAFault")
                    .HasMaxLength(3);

                entity.Property(e => e.AcUm)
                    .HasColumnName("acUM")
                    .HasMaxLength(3);

                entity.Property(e => e.AcUm2)
                    .HasColumnName("acUM2")
                    .HasMaxLength(3);

                entity.Property(e => e.AcUm3)
                    .HasColumnName("acUM3")
                    .HasMaxLength(3);

                entity.Property(e => e.AcUmconverted)
                    .HasColumnName("acUMConverted")
                    .HasMaxLength(3);

                entity.Property(e => e.AcVatcode)
                    .HasColumnName("acVATCode")
                    .HasMaxLength(2);

                entity.Property(e => e.AcVatcodeTr)
                    .HasColumnName("acVATCodeTR")
                    .HasMaxLength(2);

                // smalldatetime keeps whole minutes only, so a value such as 10:15:40 is stored
                // rounded to the nearest minute.
                entity.Property(e => e.AdDate)
                    .HasColumnName("adDate")
                    .HasColumnType("smalldatetime");

                // datetime rounds to steps of about 3 ms, so a change time read back may differ
                // slightly from the value written.
                entity.Property(e => e.AdTimeChg)
                    .HasColumnName("adTimeChg")
                    .HasColumnType("datetime");

                entity.Property(e => e.AdTimeIns)
                    .HasColumnName("adTimeIns")
                    .HasColumnType("datetime");

                entity.Property(e => e.AnBeatShare).HasColumnName("anBeatShare");

                entity.Property(e => e.AnDimVolume).HasColumnName("anDimVolume");

                entity.Property(e => e.AnDimWeight).HasColumnName("anDimWeight");

                entity.Property(e => e.AnDimWeightBrutto).HasColumnName("anDimWeightBrutto");

                entity.Property(e => e.AnDinRtprice).HasColumnName("anDInRTPrice");

                entity.Property(e => e.AnDinWsprice).HasColumnName("anDInWSPrice");

                entity.Property(e => e.AnDinWsprice2).HasColumnName("anDInWSPrice2");

                entity.Property(e => e.AnDirectCost).HasColumnName("anDirectCost");

                entity.Property(e => e.AnDrtprice).HasColumnName("anDRTPrice");

                entity.Property(e => e.AnDuty).HasColumnName("anDuty");

                entity.Property(e => e.AnDwsprice).HasColumnName("anDWSPrice");

                entity.Property(e => e.AnDwsprice2).HasColumnName("anDWSPrice2");

                entity.Property(e => e.AnEinc).HasColumnName("anEInc");

                entity.Property(e => e.AnEnotInc).HasColumnName("anENotInc");

                entity.Property(e => e.AnExcise).HasColumnName("anExcise");

                entity.Property(e => e.AnExciseInc).HasColumnName("anExciseInc");

                entity.Property(e => e.AnExciseIncP).HasColumnName("anExciseIncP");

                entity.Property(e => e.AnExciseNotInc).HasColumnName("anExciseNotInc");

                entity.Property(e => e.AnExciseNotIncP).HasColumnName("anExciseNotIncP");

                entity.Property(e => e.AnExciseP).HasColumnName("anExciseP");

                entity.Property(e => e.AnFixPriceDiff).HasColumnName("anFixPriceDiff");

                entity.Property(e => e.AnInRtprice).HasColumnName("anInRTPrice");

                entity.Property(e => e.AnInRtpriceP).HasColumnName("anInRTPriceP");

                entity.Property(e => e.AnInSalePrice).HasColumnName("anInSalePrice");

                entity.Property(e => e.AnInWsprice).HasColumnName("anInWSPrice");

                entity.Property(e => e.AnInWsprice2).HasColumnName("anInWSPrice2");

                entity.Property(e => e.AnInWsprice2P).HasColumnName("anInWSPrice2P");

                entity.Property(e => e.AnInWspriceP).HasColumnName("anInWSPriceP");

                entity.Property(e => e.AnIncTax).HasColumnName("anIncTax");

                entity.Property(e => e.AnLnkNo).HasColumnName("anLnkNo");

                // decimal(19, 6) keeps six decimal places, so a quantity of 1.2345678 is stored as
                // 1.234568.
                entity.Property(e => e.AnPackQty)
                    .HasColumnName("anPackQty")
                    .HasColumnType("decimal(19, 6)");

                entity.Property(e => e.AnPrice).HasColumnName("anPrice");

                entity.Property(e => e.AnPriceCurrency).HasColumnName("anPriceCurrency");

                // The money type keeps four decimal places, so 12.34567 is stored as 12.3457.
                entity.Property(e => e.AnPriceRebate)
                    .HasColumnName("anPriceRebate")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvdiscount)
                    .HasColumnName("anPVDiscount")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvexcise)
                    .HasColumnName("anPVExcise")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvforPay)
                    .HasColumnName("anPVForPay")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocbeatShare)
                    .HasColumnName("anPVOCBeatShare")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocbeatShareWoExc)
                    .HasColumnName("anPVOCBeatShareWoExc")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocdirectCost)
                    .HasColumnName("anPVOCDirectCost")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocdiscount)
                    .HasColumnName("anPVOCDiscount")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocduty)
                    .HasColumnName("anPVOCDuty")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocexcise)
                    .HasColumnName("anPVOCExcise")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocfixPriceDiff)
                    .HasColumnName("anPVOCFixPriceDiff")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocforPay)
                    .HasColumnName("anPVOCForPay")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocforPayWoExc)
                    .HasColumnName("anPVOCForPayWoExc")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocincVat)
                    .HasColumnName("anPVOCIncVAT")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocincVatwoExc)
                    .HasColumnName("anPVOCIncVATWoExc")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocnonBeatShare)
                    .HasColumnName("anPVOCNonBeatShare")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocnonBeatShareWoExc)
                    .HasColumnName("anPVOCNonBeatShareWoExc")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocstockValue)
                    .HasColumnName("anPVOCStockValue")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocsuppExcise)
                    .HasColumnName("anPVOCSuppExcise")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocsuppExciseIncSv)
                    .HasColumnName("anPVOCSuppExciseIncSV")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocsuppExciseIncVb)
                    .HasColumnName("anPVOCSuppExciseIncVB")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocsuppExciseNonIncVb)
                    .HasColumnName("anPVOCSuppExciseNonIncVB")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvoctransport)
                    .HasColumnName("anPVOCTransport")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocvalue)
                    .HasColumnName("anPVOCValue")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocvat)
                    .HasColumnName("anPVOCVAT")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocvatbase)
                    .HasColumnName("anPVOCVATBase")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvocvatbaseWoExc)
                    .HasColumnName("anPVOCVATBaseWoExc")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvvalue)
                    .HasColumnName("anPVValue")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvvat)
                    .HasColumnName("anPVVAT")
                    .HasColumnType("money");

                entity.Property(e => e.AnPvvatbase)
                    .HasColumnName("anPVVATBase")
                    .HasColumnType("money");

                // Quantities use the same decimal(19, 6) scale as the pack quantity above, so
                // conversions between units of measure round at the sixth decimal place.
                entity.Property(e => e.AnQty)
                    .HasColumnName("anQty")
                    .HasColumnType("decimal(19, 6)");

                entity.Property(e => e.AnQtyConverted)
                    .HasColumnName("anQtyConverted")
                    .HasColumnType("decimal(19, 6)");

                entity.Property(e => e.AnQtyTemp)
                    .HasColumnName("anQtyTemp")
                    .HasColumnType("decimal(19, 6)");

                entity.Property(e => e.AnRebate).HasColumnName("anRebate");

                entity.Property(e => e.AnRebate1).HasColumnName("anRebate1");

                entity.Property(e => e.AnRebate2).HasColumnName("anRebate2");

                entity.Property(e => e.AnRebate3).HasColumnName("anRebate3");

                entity.Property(e => e.AnRetailPrice)
                    .HasColumnName("anRetailPrice")
                    .HasColumnType("money");

                entity.Property(e => e.AnRtprice).HasColumnName("anRTPrice");

                entity.Property(e => e.AnRtpriceP).HasColumnName("anRTPriceP");

                entity.Property(e => e.AnSalePrice).HasColumnName("anSalePrice");

                entity.Property(e => e.AnStockPrice).HasColumnName("anStockPrice");

                entity.Property(e => e.AnStockValue).HasColumnName("anStockValue");
            
                entity.Property(e => e.AnTransport).HasColumnName("anTransport");

                // Unlike the other decimal columns, this one is declared with only four decimal
                // places.
                entity.Property(e => e.AnUmdecPlaces)
                    .HasColumnName("anUMDecPlaces")
                    .HasColumnType("decimal(19, 4)");

                entity.Property(e => e.AnUmtoUm3)
                    .HasColumnName("anUMToUM3")
                    .HasColumnType("decimal(19, 6)");

                entity.Property(e => e.AnUserChg).HasColumnName("anUserChg");

                entity.Property(e => e.AnUserIns).HasColumnName("anUserIns");

                entity.Property(e => e.AnValue).HasColumnName("anValue");

                entity.Property(e => e.AnVat).HasColumnName("anVAT");

                entity.Property(e => e.AnVatin).HasColumnName("anVATIn");

                entity.Property(e => e.AnVdimVolume).HasColumnName("anVDimVolume");

                entity.Property(e => e.AnVdimWeight).HasColumnName("anVDimWeight");

                entity.Property(e => e.AnVdimWeightBrutto).HasColumnName("anVDimWeightBrutto");

                entity.Property(e => e.AnVinSalePrice)
                    .HasColumnName("anVInSalePrice")
                    .HasColumnType("money");

                entity.Property(e => e.AnVsalePrice)
                    .HasColumnName("anVSalePrice")
                    .HasColumnType("money");

                // Properties without HasColumnType keep the store type EF picks for their CLR
                // type. Only the column name is pinned here.
                entity.Property(e => e.AnVtype).HasColumnName("anVType");

                entity.Property(e => e.AnWarrenty).HasColumnName("anWarrenty");

                entity.Property(e => e.AnWoprice).HasColumnName("anWOPrice");

                entity.Property(e => e.AnWsprice).HasColumnName("anWSPrice");

                entity.Property(e => e.AnWsprice2).HasColumnName("anWSPrice2");

                entity.Property(e => e.AnWsprice2P).HasColumnName("anWSPrice2P");

                entity.Property(e => e.AnWspriceP).HasColumnName("anWSPriceP");
            });

            // Pantheon's tables carry their row id in anQId; what has none (views, procedure
            // results) is only read.
            foreach (var entity in modelBuilder.Model.GetEntityTypes().Where(e => e.FindPrimaryKey() == null && !e.IsKeyless && !e.IsOwned()).ToList())
            {
                // The name match ignores case, so properties named AnQid, AnQId or anQid all
                // qualify. If two properties differ only in case, the first one found wins.
                var qid = entity.GetProperties().FirstOrDefault(p => p.Name.Equals("AnQid", StringComparison.OrdinalIgnoreCase));
                // The key is set with the property's own spelling. A type without such a property
                // becomes keyless, so its rows are read untracked and cannot be saved.
                if (qid != null) modelBuilder.Entity(entity.ClrType).HasKey(qid.Name); else entity.IsKeyless = true;
            }
            // A navigation named AcIdentNavigation holds the row its own AcIdent column names.
            foreach (var fk in modelBuilder.Model.GetEntityTypes().SelectMany(e => e.GetForeignKeys()).Where(f => f.Properties.All(p => p.IsShadowProperty()) && f.DependentToPrincipal?.Name.EndsWith("Navigation") == true).ToList())
            {
                // The range [..^10] drops the ten characters of Navigation from the end, so
                // AcIdentNavigation yields AcIdent. A real property with that name, compared
                // without regard to case, is then looked up.
                var column = fk.DeclaringEntityType.GetProperties().FirstOrDefault(p => !p.IsShadowProperty() && p.Name.Equals(fk.DependentToPrincipal!.Name[..^10], StringComparison.OrdinalIgnoreCase));
                // The relationship is rebound only to a single-column principal key whose CLR type
                // matches the column after unwrapping Nullable. An int? column matches an int key,
                // but a string column never matches an int key; such foreign keys keep their
                // shadow property.
                if (column == null || fk.PrincipalKey.Properties.Count != 1 || (Nullable.GetUnderlyingType(column.ClrType) ?? column.ClrType) != (Nullable.GetUnderlyingType(fk.PrincipalKey.Properties[0].ClrType) ?? fk.PrincipalKey.Properties[0].ClrType)) continue;
                // HasOne with the same navigation name reconfigures the existing relationship
                // instead of adding a second one.
                var relation = modelBuilder.Entity(fk.DeclaringEntityType.ClrType).HasOne(fk.PrincipalEntityType.ClrType, fk.DependentToPrincipal!.Name);
                // A unique foreign key is one-to-one, where EF cannot tell the dependent side by
                // itself, so the declaring type is named along with the column. A null
                // PrincipalToDependent name leaves the principal without an inverse navigation, as
                // before.
                if (fk.IsUnique) relation.WithOne(fk.PrincipalToDependent?.Name).HasForeignKey(fk.DeclaringEntityType.ClrType, column.Name);
                else relation.WithMany(fk.PrincipalToDependent?.Name).HasForeignKey(column.Name);
            }
        }
    }
}
