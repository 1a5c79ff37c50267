/*
 * Reads and writes document-type settings through the base manager's DbEntitySet and Context.
 * Lookups find a document type by its AcDocType code and eager-load related data. Create and
 * Update stamp audit fields and mark the entity in the context, but no call here saves changes.
 * CanFiscalize applies rules that depend on the localization, and the fiscal server methods fall
 * back from per-document settings to global ones. Methods that return IQueryable are deferred, so
 * their SQL runs only when the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using Microsoft.EntityFrameworkCore;
using SELTATIX.Contracts.Enums;

namespace LanreVex.WebApiDomain.Managers
{
    public class DocTypeManager : BaseManager<TPaSetDocType>, IDocTypeManager
    {
        public DocTypeManager(PantheonDbContext context) : base(context)
        {
            
        }

        IQueryable<TPaSetDocType> IDocTypeManager.GetDocumentTypes(string deviceUid)
        {
            // Filters on the related device's DeviceUid; the Include also loads that device onto
            // each returned doc type.
            return DbEntitySet.Include(e => e.AnDevice).Where(e => e.AnDevice.DeviceUid == deviceUid);
        }

        TPaSetDocType IDocTypeManager.GetById(string id)
        {
            // Loads the full navigation graph needed for editing, including the certificates under
            // each fiscal settings row; returns null when no code matches.
            return DbEntitySet
                .Include(e => e.AcWorkPlaceNavigation)
                .Include(e => e.AcReceiverNavigation)
                .Include(e => e.AnDevice)
                .Include(i => i.TPaSetDocTypeHeNavigation)
                .Include(i => i.TPaSetDocTypeWorkingPlaceNavigation)
                .Include(i => i.TheFiskSettingsRs)
                .ThenInclude(x => x.TPaCertificates)
                .FirstOrDefault(e => e.AcDocType == id);
        }

        TRwRefPosDevice IDocTypeManager.DeviceByDocType(string docType)
        {
            // Queries devices rather than doc types. TPaSetDocType is included again so that a
            // second ThenInclude can start from it. SingleOrDefault throws if two devices share
            // the code.
            return Context.TRwRefPosDevice.Include(device => device.TPaSetDocType)
                .ThenInclude(a => a.AcWorkPlaceNavigation).Include(device => device.TPaSetDocType)
                .ThenInclude(a => a.AcReceiverNavigation).Include(device => device.TPaSetDocType)
                .SingleOrDefault(d => d.AcDocType == docType);
        }
        void IDocTypeManager.Create(TPaSetDocType docType, int userId)
        {
            // Both the insert and change stamps get the same user, with UTC times taken a moment
            // apart.
            docType.AdTimeIns = DateTime.UtcNow;
            docType.AnUserIns = userId;
            docType.AdTimeChg = DateTime.UtcNow;
            docType.AnUserChg = userId;
            // AcSetOf is forced to "F" whatever the caller passed.
            docType.AcSetOf = "F";

            // Add only marks the entity as Added; the AnQid modified flag is cleared on its entry.
            DbEntitySet.Add(docType).Property(x => x.AnQid).IsModified = false;
        }

        void IDocTypeManager.Update(TPaSetDocType docType, int userId)
        {
            // Insert stamps are not touched, so they keep whatever values the passed entity
            // carries.
            docType.AdTimeChg = DateTime.UtcNow;
            docType.AnUserChg = userId;
            // Update marks every property as modified; clearing AnQid keeps it out of the UPDATE's
            // SET list.
            DbEntitySet.Update(docType).Property(x => x.AnQid).IsModified = false;
        }

        bool IDocTypeManager.HasFiscalizedInvoices(string docType)
        {
            // Single throws when the code does not exist. All related movement rows are loaded and
            // then checked in memory for fiscal status "4".
            return DbEntitySet.Include(i => i.THeMoveNavigation).Single(s => s.AcDocType == docType)
                       .THeMoveNavigation.Any(a => a.AcFiscStatus == "4");
        }

        public TPaSetDocType GetDocType(string docType)
        {
            return DbEntitySet.FirstOrDefault(s => s.AcDocType == docType);
        }
        public PayOrderSignSettings GetPayOrderSignSettings(string docType, int userId)
        {
            // A missing doc type yields PayOnlyApproved false, IsUserSigner false and null signer
            // ids, because of the null-conditional reads.
            var setDocType = DbEntitySet.FirstOrDefault(s => s.AcDocType == docType);

            var signerSettings = new PayOrderSignSettings
            {
                PayOnlyApproved =
                    setDocType?.AcPayOrdPayOnlyApproved ==
                    "T"
            };

            // The user is a signer if they sit in any of the three slots; for example, AnSigner2 =
            // 7 and userId = 7 gives true.
            signerSettings.IsUserSigner = setDocType?.AnSigner1 == userId || setDocType?.AnSigner2 == userId || setDocType?.AnSigner3 == userId;
            signerSettings.Signer1Id = setDocType?.AnSigner1;
            signerSettings.Signer2Id = setDocType?.AnSigner2;
            signerSettings.Signer3Id = setDocType?.AnSigner3;

            return signerSettings;
        }

        bool IDocTypeManager.CheckFiscalWorkplaceDuplicate(string docType, string fiscalWorkplace, string device)
        {
	        // Excludes the doc type being saved, so re-saving a record with its own workplace and
	        // device does not count as a duplicate.
	        return DbEntitySet.Any(a => a.AcDocType != docType && a.AcWorkPlace == fiscalWorkplace && a.AcFiscalDevice == device);
        }

        public IQueryable<TPaSetDocType> GetDocTypes(string docType)
        {
            return DbEntitySet.Where(q => q.AcDocType == docType);
        }

        public IEnumerable<LookupItemResponse> GetDocTypesLookups(string docType)
        {
            // ToList runs the query first, so the LookupItemResponse constructor is called in
            // memory; the key is AcPayOrdBankAcctDebitor2 and the text is AcName.
            return DbEntitySet.Where(q => q.AcDocType == docType).ToList().Select(q => new LookupItemResponse(q.AcPayOrdBankAcctDebitor2, q.AcName));
        }
        public IQueryable<VHeSetPayMet> GetDocTypeFiscalPrinterValidPaymentMethods(int docTypeTemplateQId)
        {
            // Walks the template-to-payment-method link rows and returns only the linked payment
            // methods.
            return Context.THeLinkFiscTemplatePayMet
                          .Include(i => i.VHeSetPayMetNavigation)
                          .Where(x => x.AnFiscTemplateQid == docTypeTemplateQId)
                          .Select(s => s.VHeSetPayMetNavigation);
        }

        public IQueryable<THeSetTax> GetDocTypeFiscalPrinterValidTax(int docTypeTemplateQId)
        {
            return Context.THeLinkFiscTemplateTax
                          .Include(i => i.VHeSetTaxNavigation)
                          .Where(x => x.AnFiscTemplateQid == docTypeTemplateQId)
                          .Select(s => s.VHeSetTaxNavigation);
        }

        public IQueryable<THeSetUm> GetDocTypeFiscalPrinterValidMeasurementUnits(int docTypeTemplateQId)
        {
            // Link rows with a null or empty AcUm are skipped, so they contribute no unit.
            return Context.THeLinkFiscTemplateUm
                          .Include(i => i.THeSetUmNavigation)
                          .Where(x => x.AnFiscTemplateQid == docTypeTemplateQId && !string.IsNullOrEmpty(x.AcUm))
                          .Select(s => s.THeSetUmNavigation);
        }
        string IDocTypeManager.GetDocTypeDefaultFiscalDevice(string id, string machineName)
        {
            var docType = DbEntitySet
                .Include(i => i.TPaSetDocTypeWorkingPlaceNavigation)
                .FirstOrDefault(e => e.AcDocType == id);
            // Returns the default printer of the working place whose name equals machineName. It
            // gives null when the doc type is missing, has no working places, or none matches.
            if (docType?.TPaSetDocTypeWorkingPlaceNavigation != null &&
                docType.TPaSetDocTypeWorkingPlaceNavigation.Any())
                return docType.TPaSetDocTypeWorkingPlaceNavigation.FirstOrDefault(x => x.AcWorkingPlace == machineName)
                    ?.AcDefaultPrinter;
            else
                return null;
        }
        bool IDocTypeManager.CanFiscalize(string doctype, Localization.Code loc)
        {
            TPaSetDocType docType = null;
            // RS localization accepts four combinations of AcSetOf, AcType, AcTypeOfDoc and
            // document flags, with no further exclusions.
            if (loc == Localization.Code.RS)
            {
                docType = DbEntitySet.FirstOrDefault(x => x.AcDocType == doctype && (
            /*Is Fiscal && Set of Movements && Is Issue */            (x.AcSetOf == "F" && x.AcType == "M")
            /*Is Fiscal && Is Internal && (Is Working or Realization) && (Is Document or Is Internal Movement)*/
            || (x.AcSetOf == "F" && x.AcType == "I" && (x.AcTypeOfDoc == "M" || x.AcTypeOfDoc == "Z") && (x.AcIsDoc == "T" || x.AcIsInternalMovmnt == "T"))
          /*Is Fiscal && Is Advance (Is Invoice) && Is Set of Movements*/
            || (x.AcSetOf == "F" && x.AcTypeOfDoc == "A" && x.AcType == "I")
                 /*Is Payments && Is set of cash movements */
            || (x.AcSetOf == "N" && x.AcType == "P")
            ));
            }
            else
            {
                // Other localizations first need one of four alternatives, and the last two apply
                // only on a secondary fiscalization server. The result must also have AcType "I"
                // or "M" (or be a payment with AcFiscalDocs "T" on such a server), and all four
                // flags below must be "F". Example: AcSetOf "Q", AcIsDoc "T", AcType "I" and every
                // flag "F" passes.
                docType = DbEntitySet.FirstOrDefault(x => x.AcDocType == doctype && (
               /*Is Fiscal && Is Document*/         (x.AcSetOf == "F" && x.AcIsDoc == "T")
                        /*Is OutOfSet && Is Document && Is Issue*/
               || (x.AcSetOf == "Q" && x.AcIsDoc == "T" && x.AcType == "I")
                  /*Is Server of secondary fiscalization && is Contracts template*/
               || (loc.IsInSecondaryServerFiscalization() && x.AcSetOf == "C" && x.AcTypeOfDoc == "T")
                   /*Is Server of secondary fiscalization && Is Payments && Is set of cash movements*/
               || (loc.IsInSecondaryServerFiscalization() && x.AcSetOf == "N" && x.AcType == "P")
            )
             /*Buisness transaction type is: Issue, movement or Payment*/
               && (x.AcType == "I" || x.AcType == "M" || loc.IsInSecondaryServerFiscalization() && x.AcSetOf == "N" && x.AcType == "P" && x.AcFiscalDocs == "T")
            /*Is Fiscal Doc Inventory Entry*/
             && x.AcIsBuyerRma == "F"
               /*Is Fiscal Doc Release*/
             && x.AcIsSupplRma == "F"
               /*Is document for internal evidence*/
             && x.AcEvidence == "F"
               /*Is Fiscal Doc Internal Movement*/
             && x.AcIsInternalMovmnt == "F"
         );
            }

            // Eligibility is just whether any row matched the rules for the localization.
            if (docType != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public LPFRConnectionData GetLPFRServer(string acDocType)
        {
            var fiscServer = new LPFRConnectionData();
            // SingleOrDefault throws on duplicate codes; a missing code leaves both fields empty
            // so the global fallback can apply.
            TPaSetDocType setDocType = DbEntitySet.Include(i => i.TheFiskSettingsRs)
                .SingleOrDefault(x => x.AcDocType == acDocType);
            if (setDocType?.TheFiskSettingsRs != null)
            {
                // Only the last loaded settings row is used, and only when its LPFR flag is "T".
                var feh = setDocType.TheFiskSettingsRs.LastOrDefault();
                if (feh != null && feh.AcIsLPFREnabled == "T")
                {
                    fiscServer.FiscalServer = feh.AcFiscalServerByDoc?.Trim();
                    fiscServer.CheckConnection = feh.AcFiscalCheckConnectionServerByDoc?.Trim();
                }
            }

            var sp = Context.TPaSysParam.FirstOrDefault();
            // The global settings row is the one with a null AcDocType; SingleOrDefault throws if
            // there are several.
            var fehs = Context.THeFiskSettingsRs.SingleOrDefault(x => x.AcDocType == null);
            // Each field falls back on its own, and only if it is still empty: the fiscal server
            // from the system parameters, the check-connection server from the global settings.
            // Example: per-document server set, check empty → only the check comes from the global
            // row.
            if (sp != null && fehs != null && fehs.AcIsLPFREnabled == "T")
            {
                if (string.IsNullOrEmpty(fiscServer.FiscalServer))
                {
                    fiscServer.FiscalServer = sp.AcFiscalServer?.Trim();
                }
                if (string.IsNullOrEmpty(fiscServer.CheckConnection))
                {
                    fiscServer.CheckConnection =
                        fehs.AcFiscalCheckConnectionServer?.Trim();
                }
            }

            // With neither address resolved, the caller gets null rather than an empty object.
            if (string.IsNullOrEmpty(fiscServer.FiscalServer) && string.IsNullOrEmpty(fiscServer.CheckConnection))
            {
                return null;
            }

            if (!string.IsNullOrEmpty(fiscServer.FiscalServer))
            {
                // PinUrl replaces every "invoices" substring with "pin", so a path ending in
                // invoices becomes one ending in pin.
                fiscServer.PinUrl = fiscServer.FiscalServer.Replace("invoices", "pin");
            }

            return fiscServer;
        }

        public string GetPFRAttentionUrl(string acDocType)
        {
            TPaSetDocType setDocType = DbEntitySet.Include(i => i.TheFiskSettingsRs)
                .SingleOrDefault(x => x.AcDocType == acDocType);

            // An unknown code returns null at once, with no global fallback, unlike GetLPFRServer.
            if (setDocType is null)
            {
                return null;
            }

            // Any per-document settings row wins, even if its value is null and regardless of its
            // LPFR flag; the global value is used only when there are no rows.
            if (setDocType.TheFiskSettingsRs != null && setDocType.TheFiskSettingsRs.LastOrDefault() != null)
            {
                return setDocType.TheFiskSettingsRs.Last().AcFiscalCheckConnectionServerByDoc?.Trim();
            }

            var sp = Context.TPaSysParam.FirstOrDefault();
            var fehs = Context.THeFiskSettingsRs.SingleOrDefault(x => x.AcDocType == null);

            // The system parameter row must exist even though only the global settings value is
            // returned.
            return sp == null || fehs == null ? null : fehs.AcFiscalCheckConnectionServer?.Trim();
        }

        public bool GetExpenseNotForPaymentByDocType(string docType)
        {
            // A missing doc type passes null to ToBool.
            return (DbEntitySet.Where(x => x.AcDocType.Equals(docType))
                                        .FirstOrDefault()
                                        ?.AcTrvlNotForPay)
                                        .ToBool();
        }
    }
}
