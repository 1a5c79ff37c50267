namespace LanreVex.WebApiDomain.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Microsoft.EntityFrameworkCore;
    using SELTATIX.Contracts.Enums;
    using static SELTATIX.Contracts.Enums.Localization;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiDomain.Helpers;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using LanreVex.WebApiDomain.Models;
    using LanreVex.WebApiDomain.Models.DocumentSystem;
    using LanreVex.WebApiDomain.Resources;

    /// <summary>
    /// Manager for a document-type.
    /// </summary>
    public class DocTypeManager : BaseManager<TPaSetDocType>, IDocTypeManager
    {
        public DocTypeManager(PantheonDbContext context)
            : base(context)
        {
        }

        /// <summary>
        /// This method eagerly loads classification, fiscal settings with certificates, working
        /// places and navigations, which is costly for simple lookups.
        /// </summary>
        [Obsolete("Do not use eagerloads the complete tree. Use IDocTypeManager.Get().SingleOrDefault()")]
        TPaSetDocType IDocTypeManager.GetById(string id)
        {
            return Context.TPaSetDocType
                .Include(i => i.AnClassification)
                .Include(i => i.TheFiskSettingsRs)
                    .ThenInclude(x => x.TPaCertificates)
                .Include(i => i.TPaSetDocTypeWorkingPlaceNavigation)
                // Many-to-one
                .Include(i => i.AcDocTypeDmsNavigation)
                .Include(e => e.AcWorkPlaceNavigation)
                .Include(e => e.AcReceiverNavigation)
                .FirstOrDefault(e => e.AcDocType == id);
        }

        IQueryable<TPaSetDocType> IDocTypeManager.Get()
        {
            // Returns the unfiltered tracked set so callers can compose queries.
            return Context.TPaSetDocType;
        }

        /// <summary>
        /// Get details about doc type by given document ac key.
        /// </summary>
        /// <param name="acKey">Document ac key.</param>
        /// <returns>DocType details, otherwise NULL.</returns>
        TPaSetDocType IDocTypeManager.GetByDocumentAcKey(string acKey)
        {
            // Check if acKey is provided, NULL means we dont work with document.
            if (string.IsNullOrEmpty(acKey))
            {
                // Null or empty keys short-circuit without querying.
                return null;
            }

            // Select by THeMove.
            var docDetails = Context.THeMove.Include(x => x.AcDocTypeNavigation).SingleOrDefault(x => x.AcKey == acKey);
            if (docDetails != null)
            {
                return docDetails.AcDocTypeNavigation;
            }

            // Select by THeOrder.
            var orderDocDetails = Context.THeOrder.Include(x => x.AcDocTypeNavigation).SingleOrDefault(x => x.AcKey == acKey);
            if (orderDocDetails != null)
            {
                return orderDocDetails.AcDocTypeNavigation;
            }

            return null;
        }

        /// <summary>
        /// Get device for doc type.
        /// </summary>
        /// <param name="docType">Document type key.</param>
        /// <returns>Device.</returns>
        TRwRefPosDevice IDocTypeManager.DeviceByDocType(string docType)
        {
            // SingleOrDefault throws if more than one device is linked to the same document type.
            return Context.TRwRefPosDevice
                          .Include(device => device.TPaSetDocType)
                                .ThenInclude(a => a.AcWorkPlaceNavigation)
                          .Include(device => device.TPaSetDocType)
                                .ThenInclude(a => a.AcReceiverNavigation)
                          .SingleOrDefault(d => d.AcDocType == docType);
        }

        /// <summary>
        /// Create doc type and set sutible values.
        /// </summary>
        /// <param name="docType">Document type to be modified.</param>
        /// <param name="userId">User id user for updating.</param>
        void IDocTypeManager.Create(TPaSetDocType docType, int userId)
        {
            // Insert and change stamps are both set on create, using UTC; the two reads of the
            // clock may differ slightly.
            docType.AdTimeIns = DateTime.UtcNow;
            docType.AnUserIns = userId;

            docType.AdTimeChg = DateTime.UtcNow;
            docType.AnUserChg = userId;

            // AnQid is marked unmodified so that a key-like value sent by the caller is not
            // written on insert. Nothing is saved here; the caller must call SaveChanges.
            this.DbEntitySet.Add(docType).Property(x => x.AnQid).IsModified = false;
        }

        /// <summary>
        /// Update doc type and set sutible values.
        /// </summary>
        /// <param name="docType">Document type to be modified.</param>
        /// <param name="userId">User id user for updating.</param>
        void IDocTypeManager.Update(TPaSetDocType docType, int userId)
        {
            docType.AdTimeChg = DateTime.UtcNow;
            docType.AnUserChg = userId;

            // X-SELTATIX validation overlap issue.
            if (docType.AcPayMethod == null)
            {
                docType.AcPayMethod = string.Empty;
            }

            // Update marks the whole graph modified; AnQid is excluded so it is never overwritten.
            // Saving is left to the caller.
            DbEntitySet.Update(docType).Property(x => x.AnQid).IsModified = false;
        }

        /// <summary>
        /// Check if document type has fiscalized invoices.
        /// </summary>
        /// <param name="docType">Document type.</param>
        /// <returns>True if document type has fiscalized invoices.</returns>
        bool IDocTypeManager.HasFiscalizedInvoices(string docType)
        {
            // Single throws when the document type does not exist; the document's moves are loaded
            // into memory before the status check.
            var result = this.DbEntitySet.Include(i => i.THeMoveNavigation).Single(s => s.AcDocType == docType);

            // Status "4" is the value this method treats as fiscalized.
            return result.THeMoveNavigation.Any(a => a.AcFiscStatus == "4");
        }

        /// <summary>
        /// Get all doc types by name.
        /// </summary>
        /// <param name="docType">Document type.</param>
        /// <returns>DocType result.</returns>
        public IQueryable<TPaSetDocType> GetDocType(string docType)
        {
            return DbEntitySet.Where(s => s.AcDocType == docType);
        }

        /// <summary>
        /// Gets pay-order sign settings.
        /// </summary>
        /// <param name="docType">Document type key.</param>
        /// <param name="userId">User id.</param>
        /// <returns>Whether to generate only approved pay-orders and whether logged user is the authorized payment order signer.</returns>
        public PayOrderSignSettings GetPayOrderSignSettings(string docType, int userId)
        {
            // An unknown document type yields PayOnlyApproved false, IsUserSigner false and null
            // signer ids, because every access is null-conditional.
            var docTypeTable = this.DbEntitySet.FirstOrDefault(s => s.AcDocType == docType);

            return new PayOrderSignSettings
            {
                PayOnlyApproved = docTypeTable?.AcPayOrdPayOnlyApproved == "T",
                IsUserSigner = userId == docTypeTable?.AnSigner1 || userId == docTypeTable?.AnSigner2 || userId == docTypeTable?.AnSigner3,
                Signer1Id = docTypeTable?.AnSigner1,
                Signer2Id = docTypeTable?.AnSigner2,
                Signer3Id = docTypeTable?.AnSigner3,
            };
        }

        /// <summary>
        /// Checks if fiscal work place and device is already used by other document.
        /// </summary>
        /// <param name="docType">Checked document type.</param>
        /// <param name="fiscalWorkplace">Fiscal work place.</param>
        /// <param name="device">Fiscal device.</param>
        /// <returns>True if its used by other document.</returns>
        bool IDocTypeManager.CheckFiscalWorkplaceDuplicate(string docType, string fiscalWorkplace, string device)
        {
            // The document type itself is excluded so that re-saving it with its own workplace and
            // device does not count as a duplicate.
            return this.DbEntitySet.Any(a => a.AcDocType != docType && a.AcWorkPlace == fiscalWorkplace && a.AcFiscalDevice == device);
        }

        /// <summary>
        /// Get all doc types.
        /// </summary>
        /// <param name="docType">Document type.</param>
        /// <returns>All DocTypes.</returns>
        public IQueryable<TPaSetDocType> GetDocTypes(string docType)
        {
            return this.DbEntitySet.Where(q => q.AcDocType == docType);
        }

        /// <summary>
        /// Gets doc type datasource.
        /// </summary>
        /// <param name="docType">Document type.</param>
        /// <returns>Doc type for lookup response.</returns>
        public IEnumerable<LookupItemResponse> GetDocTypesLookups(string docType)
        {
            // Rows are materialized before projection because the response constructor cannot be
            // translated to SQL. The lookup key is the debitor bank account, not the document
            // type.
            return this.DbEntitySet.Where(q => q.AcDocType == docType).ToList().Select(q => new LookupItemResponse(q.AcPayOrdBankAcctDebitor2, q.AcName));
        }

        /// <summary>
        /// Gets doc types by set of field and type.
        /// </summary>
        /// <param name="setOf">Set of field.</param>
        /// <param name="type">Type.</param>
        /// <returns>Doc type result.</returns>
        public IQueryable<TPaSetDocType> GetDocTypesBySetOfAndType(string setOf, string type)
        {
            return this.DbEntitySet.Where(q => q.AcSetOf == setOf && q.AcType == type);
        }

        /// <summary>
        /// Gets Doc Type Fiscal Printer Valid Payment Methods.
        /// </summary>
        /// <param name="docTypeTemplateQId">Doc Type Template QId.</param>
        /// <returns>Doc Type Fiscal Printer Valid Payment Methods.</returns>
        public IQueryable<VHeSetPayMet> GetDocTypeFiscalPrinterValidPaymentMethods(int docTypeTemplateQId)
        {
            return Context.THeLinkFiscTemplatePayMet
                                    .Where(x => x.AnFiscTemplateQid == docTypeTemplateQId)
                                    .Select(s => s.VHeSetPayMetNavigation);
        }

        /// <summary>
        /// Gets Doc Type Fiscal Printer Valid Taxes.
        /// </summary>
        /// <param name="docTypeTemplateQId">Doc Type Template QId.</param>
        /// <returns>Doc Type Fiscal Printer Valid Taxes.</returns>
        public IQueryable<THeSetTax> GetDocTypeFiscalPrinterValidTax(int docTypeTemplateQId)
        {
            return Context.THeLinkFiscTemplateTax
                        .Where(x => x.AnFiscTemplateQid == docTypeTemplateQId)
                        .Select(s => s.VHeSetTaxNavigation);
        }

        /// <summary>
        /// Gets Doc Type Fiscal Printer Valid Measurement Units.
        /// </summary>
        /// <param name="docTypeTemplateQId">Doc Type Template QId.</param>
        /// <returns>Doc Type Fiscal Printer Valid Measurement Units.</returns>
        public IQueryable<THeSetUm> GetDocTypeFiscalPrinterValidMeasurementUnits(int docTypeTemplateQId)
        {
            // Links with a null or empty unit are skipped.
            return Context.THeLinkFiscTemplateUm
                        .Where(x => x.AnFiscTemplateQid == docTypeTemplateQId && string.IsNullOrEmpty(x.AcUm) == false)
                        .Select(s => s.THeSetUmNavigation);
        }

        /// <summary>
        /// Get document type default fiscal printer.
        /// </summary>
        /// <param name="id">Document type id.</param>
        /// <param name="machineName">Machine name</param>
        /// <returns>Fiscal printer name.</returns>
        string IDocTypeManager.GetDocTypeDefaultFiscalDevice(string id, string machineName)
        {
            var docType = this.DbEntitySet.FirstOrDefault(e => e.AcDocType == id);

            // FirstOrDefault returns null for an unknown id, which makes this line throw. The
            // working-place collection is not included, so it is filled only if already loaded or
            // lazily loaded.
            if (docType.TPaSetDocTypeWorkingPlaceNavigation != null && docType.TPaSetDocTypeWorkingPlaceNavigation.Any())
            {
                // Returns null when no working place matches the machine name.
                return docType.TPaSetDocTypeWorkingPlaceNavigation.FirstOrDefault(x => x.AcWorkingPlace == machineName)
                    ?.AcDefaultPrinter;
            }

            return null;
        }

        /// <summary>
        /// Check if document type can be fiscalized. Sarajevian implementation
        /// </summary>
        /// <param name="doctype">Document type.</param>
        /// <param name="loc">Current application localization following SELTATIX.Contracts.Enums.Localization.Code.</param>
        /// <returns>True if doc type can be fiscalized.</returns>
        bool IDocTypeManager.CanFiscalize(string doctype, Code loc)
        {
            if (loc == Code.BA)
            {
                // Sarajevo rules: F/M, F/I with type of document M or Z that is a document or an
                // internal movement, F/I with type of document A, and N/P. No RMA, evidence or
                // internal-movement filters apply here.
                return this.DbEntitySet.Any(x => x.AcDocType == doctype
                    && (x.AcSetOf == "F" && x.AcType == "M" // invoice
                    || x.AcSetOf == "F" && x.AcType == "I" && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z") && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T") //// invoice dodatni || interni dokument materijalno
                    || x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "I" // faktura dodatni troskovi
                    || (x.AcSetOf == "N" && x.AcType == "P"))); /// privremena faktura - narudzba
            }
            else
            {
                return this.DbEntitySet.Any(x => x.AcDocType == doctype
                    && ((x.AcSetOf == "F" && x.AcIsDoc == "T")
                    || (x.AcSetOf == "Q" && x.AcIsDoc == "T" && x.AcType == "I") // otprema
                    || (Localization.IsInSecondaryServerFiscalization(loc) && (x.AcSetOf == "C" && x.AcTypeOfDoc == "T")) // cijena koštanja move - ulaz u lager
                    || (Localization.IsInSecondaryServerFiscalization(loc) && (x.AcSetOf == "N" && x.AcType == "P"))) // privremena faktura - narudzba
                    && (x.AcType == "I" || x.AcType == "M" || (Localization.IsInSecondaryServerFiscalization(loc) && (x.AcSetOf == "N" && x.AcType == "P" && x.AcFiscalDocs == "T"))) // otprema, pro forma faktura
                    && x.AcIsBuyerRma == "F" // only normal otprema
                    && x.AcIsSupplRma == "F" // only normal otprema
                    && x.AcEvidence == "F" // only normal finansijska
                    && x.AcIsInternalMovmnt == "F"); // only normal otprema
            }
        }

        /// <summary>
        /// Gets document LPFR connection servers.
        /// </summary>
        /// <param name="acDocType">Document type key.</param>
        /// <returns>Document connection servers. Null is document type/settings missing.</returns>
        public LPFRConnectionData GetLPFRServer(string acDocType)
        {
            var result = new LPFRConnectionData();

            var docSetting = this.DbEntitySet.Include(i => i.TheFiskSettingsRs).SingleOrDefault(x => x.AcDocType == acDocType);

            if (docSetting != null && docSetting.TheFiskSettingsRs != null)
            {
                // When several per-document fiscal settings exist, the last one returned wins; no
                // ordering is applied, so which row counts as last is up to the database.
                var fiscSet = docSetting.TheFiskSettingsRs.LastOrDefault();
                if (fiscSet != null)
                {
                    result.FiscalServer = fiscSet.AcFiscalServerByDoc?.Trim();
                    result.CheckConnection = fiscSet.AcFiscalCheckConnectionServerByDoc?.Trim();
                    result.IsLPFREnabled = fiscSet.AcIsLPFREnabled == "T";
                }
            }

            // First PA settings, after that RS settings
            var sysSetting = this.Context.TPaSysParam.FirstOrDefault();
            // SingleOrDefault throws if more than one global row (null document type) exists, so
            // at most one such row is expected.
            var fiscSetGlobal = this.Context.THeFiskSettingsRs.SingleOrDefault(x => x.AcDocType == null);
            // Global values are used only when system parameters exist and the global row has LPFR
            // enabled; otherwise only per-document values can fill the result.
            if (sysSetting != null && fiscSetGlobal != null && fiscSetGlobal.AcIsLPFREnabled == "T")
            {
                // Per-document values take priority; global values fill only fields that are still
                // null or empty.
                if (string.IsNullOrEmpty(result.FiscalServer))
                {
                    result.FiscalServer = sysSetting.AcFiscalServer?.Trim();
                }

                // The enabled flag is taken from the global row only when the check-connection
                // server also falls back, so a per-document check server keeps its own flag.
                if (string.IsNullOrEmpty(result.CheckConnection))
                {
                    result.CheckConnection = fiscSetGlobal.AcFiscalCheckConnectionServer?.Trim();
                    result.IsLPFREnabled = fiscSetGlobal.AcIsLPFREnabled == "T";
                }
            }

            // Null is returned only when both servers are empty, so a result may carry just one of
            // them.
            if (string.IsNullOrEmpty(result.FiscalServer) && string.IsNullOrEmpty(result.CheckConnection))
            {
                return null;
            }

            if (!string.IsNullOrEmpty(result.FiscalServer))
            {
                // The PIN address comes from the fiscal server address by replacing every
                // "invoices" with "pin", for example ".../api/v3/invoices" becomes
                // ".../api/v3/pin".
                result.PinUrl = result.FiscalServer.Replace("invoices", "pin");
            }

            return result;
        }

        /// <summary>
        /// Gets document LPFR PFR Attention service connection server.
        /// </summary>
        /// <param name="acDocType">Document type key.</param>
        /// <returns>Document connection servers. Otherwise Null if document type/settings missing.</returns>
        public string GetPFRAttentionUrl(string acDocType)
        {
            var docSetting = this.DbEntitySet.Include(i => i.TheFiskSettingsRs).SingleOrDefault(x => x.AcDocType == acDocType);

            if (docSetting == null)
            {
                return null;
            }

            // Once any per-document setting exists, its check server is returned even when it is
            // null or blank, and the global setting is not consulted.
            if (docSetting.TheFiskSettingsRs != null && docSetting.TheFiskSettingsRs.LastOrDefault() != null)
            {
                return docSetting.TheFiskSettingsRs.Last().AcFiscalCheckConnectionServerByDoc?.Trim();
            }

            // First PA settings, after that RS settings
            var sysSetting = this.Context.TPaSysParam.FirstOrDefault();
            var fiscSetGlobal = this.Context.THeFiskSettingsRs.SingleOrDefault(x => x.AcDocType == null);
            // A missing system parameter row also yields null, even though only the global fiscal
            // row supplies the address.
            if (sysSetting == null || fiscSetGlobal == null)
            {
                return null;
            }

            return fiscSetGlobal.AcFiscalCheckConnectionServer?.Trim();
        }

        /// <summary>
        /// Gets notfor payment by given document type.
        /// </summary>
        /// <param name="docType">Given document type.</param>
        /// <returns>Returns true|false.</returns>
        public bool GetExpenseNotForPaymentByDocType(string docType)
        {
            var result = this.DbEntitySet.Where(x => x.AcDocType.Equals(docType)).FirstOrDefault();
            // A missing document type passes null to the converter.
            return SqlDataConverter.ToBool(result?.AcTrvlNotForPay);
        }

        /// <summary>
        /// Delete doc type.
        /// </summary>
        /// <param name="id">Provides id for delete.</param>
        /// <returns>Returns true if method passes successfully.</returns>
        public bool Delete(string id)
        {
            // Deleting an unknown id is a no-op, and the method still returns true. Unlike Create
            // and Update, this saves immediately.
            var doctype = this.DbEntitySet.FirstOrDefault(s => s.AcDocType == id);

            if (doctype != null)
            {
                this.DbEntitySet.Remove(doctype);
                this.Context.SaveChanges();
            }

            return true;
        }

        /// <summary>
        /// Set Doc Type Authorizations.
        /// </summary>
        /// <param name="docType">Doctype id.</param>
        public void SetDocTypeAuthorizations(string docType)
        {
            // The document type is sent as a SQL parameter rather than concatenated into the
            // command.
            SpCall.WithContext(Context)
                .WithSql("exec pPA_SetDocType_Authorizations @DocType")
                .WithParameter("DocType", (object)docType)
                .ExecuteCommand();
        }

        /// <summary>
        /// Copy status from one doc type to another.
        /// </summary>
        /// <param name="docTypeFrom">Copy status from.</param>
        /// <param name="docTypeTo">Copy status to.</param>
        /// <param name="userId">User Id.</param>
        /// <param name="overlap">True executes overlap code instead of the usual copy code.</param>
        public void CopyStatus(string docTypeFrom, string docTypeTo, int userId, bool overlap)
        {
            string sql;

            // Overlap and copy use different SQL resources with the same three parameters, so both
            // scripts must accept @DocTypeFrom, @DocTypeTo and @UserId.
            if (overlap)
            {
                sql = SqlResourceHelper.GetResourceContent("DocumentType.OverlapStatus");
            }
            else
            {
                sql = SqlResourceHelper.GetResourceContent("DocumentType.CopyStatus");
            }

            SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("DocTypeFrom", (object)docTypeFrom)
                .WithParameter("DocTypeTo", (object)docTypeTo)
                .WithParameter("UserId", (object)userId)
                .ExecuteCommand();
        }

        /// <summary>
        /// Get Doc Type.
        /// </summary>
        /// <param name="docType">Doc type not tracking.</param>
        /// <returns>Doc Type value.</returns>
        public string GetAcIdentByDocType(string docType)
        {
            // Read without tracking. FirstOrDefault followed by .AcIdent throws when the document
            // type does not exist.
            return this.DbEntitySet
                 .AsNoTracking()
                 .FirstOrDefault(x => x.AcDocType == docType)
                 .AcIdent;
        }
    }
}
