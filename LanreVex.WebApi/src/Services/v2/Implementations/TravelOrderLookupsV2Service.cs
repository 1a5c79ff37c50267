/*
 * Serves lookup lists for travel orders: UPN purpose codes, payment reference templates and a
 * subject's bank accounts, each mapped to flat lookup items. Purpose codes and templates come from
 * injected managers, while bank accounts and travel orders are queried directly on the database
 * context. When a travel order key is given, the order's stored values decide which returned item
 * is flagged as default. If the order has no stored value, a fallback chain fills in: first a
 * marked default account, then the lowest-numbered unblocked one. That chain is repeated in
 * several methods, so a change to one account rule usually has to be made in each, and
 * SetDefaultBankAccountsForTravelOrder is the only method that writes, storing computed defaults
 * back onto the order.
 */
using Microsoft.Extensions.Logging;
using LanreVex.WebApi.Contracts.TravelOrders.v2.Lookups;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class TravelOrderLookupsV2Service : ITravelOrderLookupsV2Service
{
    private readonly ILogger<TravelOrderLookupsV2Service> _logger;
    private readonly ITDeUPNPurpCodeManager _upnPurpCodeManager;
    /// <summary>
    /// Used directly for travel orders and subject bank accounts, and it is the context whose
    /// SaveChanges persists the changes in SetDefaultBankAccountsForTravelOrder.
    /// </summary>
    private readonly PantheonDbContext _context;
    private readonly IVHeSetPayRefTemplateManager _payRefTemplateManager;
    private readonly IDocumentTypeManager _documentTypeManager;

    public TravelOrderLookupsV2Service(
        ILogger<TravelOrderLookupsV2Service> logger,
        ITDeUPNPurpCodeManager upnPurpCodeManager,
        PantheonDbContext context,
        IVHeSetPayRefTemplateManager payRefTemplateManager,
        IDocumentTypeManager documentTypeManager)
    {
        _logger = logger;
        _upnPurpCodeManager = upnPurpCodeManager;
        _context = context;
        _payRefTemplateManager = payRefTemplateManager;
        _documentTypeManager = documentTypeManager;
    }

    /// <summary>
    /// Returns at most 10000 active codes sorted by code, with at most one flagged IsDefault. For
    /// example, an order with no UPN code whose document type also has none gets OTHR flagged, if
    /// OTHR is among the active codes.
    /// </summary>
    public List<UPNPurposeCodeLookupItem> GetUPNPurposeCodes(string? travelOrderAcKey = null)
    {
        // Get active purpose codes ordered by code
        var purposeCodes = _upnPurpCodeManager.GetActiveCodes()
            .OrderBy(c => c.AcCode)
            .Take(10000)
            .ToList();

        // Stays null when no key is given or the order is not found, and then no item is flagged.
        string? defaultCode = null;

        if (!string.IsNullOrEmpty(travelOrderAcKey))
        {
            // Find the travel order
            var travelOrder = _context.THrTrvls.FirstOrDefault(t => t.AcKey == travelOrderAcKey);
            if (travelOrder != null)
            {
                // Priority logic for setting default:
                // 1. Travel order's UPN code if set
                if (!string.IsNullOrEmpty(travelOrder.AcUpnRfcode))
                {
                    // Taken as-is without checking the active list, so a code that is not active
                    // leaves every item unflagged.
                    defaultCode = travelOrder.AcUpnRfcode;
                }
                else
                {
                    // 2. Document type's UPN code if available
                    var docType = _documentTypeManager.GetDocumentTypeById(travelOrder.AcDocType);
                    // The document type's code is also not checked against the active list; only
                    // the OTHR fallback is.
                    if (docType != null && !string.IsNullOrEmpty(docType.AcUpnRfcode))
                    {
                        defaultCode = docType.AcUpnRfcode;
                    }
                    else
                    {
                        // 3. "OTHR" code if present
                        var othrCode = purposeCodes.FirstOrDefault(c => c.AcCode == "OTHR");
                        if (othrCode != null)
                        {
                            defaultCode = "OTHR";
                        }
                    }
                }
            }
        }

        // IsDefault is a plain string match against defaultCode, so at most the first item with
        // that code is flagged, or every item sharing it if codes repeat.
        return purposeCodes
            .Select(c => new UPNPurposeCodeLookupItem
            {
                AcCode = c.AcCode,
                AcName = c.AcName,
                AcDescription = c.AcDescription,
                AcCategory = c.AcCategory,
                IsDefault = !string.IsNullOrEmpty(defaultCode) && c.AcCode == defaultCode
            })
            .ToList();
    }

    /// <summary>
    /// Lists all of a subject's accounts whose type is in acTypes, with no row cap and no default
    /// flag; an empty acTypes list yields an empty result.
    /// </summary>
    public List<SubjectBankAccountLookupItem> GetSubjectBankAccounts(string acSubject, List<string> acTypes)
    {
        var bankAccounts = _context.THeSetSubjBank
            .Where(b => b.AcSubject == acSubject && acTypes.Contains(b.AcType))
            .OrderBy(b => b.AnNo)
            .ToList();

        // A stored "F" in AcDefault is shown as a single space, and any other value passes through
        // unchanged.
        return bankAccounts
            .Select(a => new SubjectBankAccountLookupItem
            {
                AnNo = a.AnNo,
                AcDefault = a.AcDefault == "F" ? " " : a.AcDefault,
                AcBank = a.AcBank,
                AcBnkAcctNo1 = a.AcBnkAcctNo1,
                AcBnkAcctNo2 = a.AcBnkAcctNo2,
                AcBnkAcctNo3 = a.AcBnkAcctNo3,
                AcBnkAcctNo23 = a.AcBnkAcctNo23,
                AcNote = a.AcNote,
                AcActive = a.AcActive,
                AcSubject = a.AcSubject,
                AcType = a.AcType,
                AcTypeName = GetBankAccountTypeName(a.AcType)
            })
            .ToList();
    }

    /// <summary>
    /// Codes other than D, T and Z map to an empty string, so unknown types still produce an item.
    /// </summary>
    private string GetBankAccountTypeName(string acType)
    {
        return acType switch
        {
            "D" => "Domači",
            "T" => "Tuj",
            "Z" => "Zaštićen račun",
            _ => string.Empty
        };
    }

    /// <summary>
    /// Templates are sorted by code and capped at 10000 before mapping, so any beyond that cap are
    /// dropped silently.
    /// </summary>
    public List<PaymentReferenceTemplateLookupItem> GetPaymentReferenceTemplates()
    {
        // Get payment reference templates ordered by code
        var templates = _payRefTemplateManager.Get()
            .OrderBy(t => t.AcCode)
            .Take(10000) // Ensure we don't request too many items
            .ToList();

        // Map to Lookup DTOs
        return templates
            .Select(t => new PaymentReferenceTemplateLookupItem
            {
                AcCode = t.AcCode,
                AcName = t.AcName
            })
            .ToList();
    }

    /// <summary>
    /// Returns a worker's accounts of one type, optionally narrowed to a single account number. If
    /// a travel order key is given, exactly one or no item is flagged default.
    /// </summary>
    public List<BankAccountLookupItem> GetBankAccounts(string worker, string acType, int? anNo = null, string? travelOrderAcKey = null)
    {
        // Rows whose AcCreatePayOrdHr is S or Z are excluded, and rows with a null value there are
        // kept explicitly.
        var query = _context.THeSetSubjBank
            .Where(b => b.AcSubject == worker && b.AcType == acType)
            .Where(b => b.AcCreatePayOrdHr == null || (!b.AcCreatePayOrdHr.Equals("S") && !b.AcCreatePayOrdHr.Equals("Z")));

        // Filter by anNo if provided
        if (anNo.HasValue)
        {
            // With anNo set, the result holds at most the rows with that number. For example, if
            // the order stores 3 but anNo is 5, no item is flagged.
            query = query.Where(b => b.AnNo == anNo.Value);
        }

        // Get bank accounts ordered by number
        var activeBankAccounts = query
            .OrderBy(b => b.AnNo)
            .Take(10000) // Ensure we don't request too many items
            .ToList();

        // Find default bank account
        int? defaultAnNo = null;
        // The default only applies to the listed rows; a stored number that is missing from them
        // flags nothing.
        if (!string.IsNullOrEmpty(travelOrderAcKey))
        {
            var travelOrder = _context.THrTrvls.FirstOrDefault(t => t.AcKey == travelOrderAcKey);
            // Type "D" reads the order's AnBnkAcctNo, and every other type reads AnBnkAcctNoComp.
            if (travelOrder != null)
            {
                // Get the appropriate bank account number based on type
                defaultAnNo = acType == "D" ? travelOrder.AnBnkAcctNo : travelOrder.AnBnkAcctNoComp;

                // If default not found on travel order, find bank marked as default
                if (!defaultAnNo.HasValue)
                {
                    // The fallback search covers only the rows already fetched, so an anNo filter
                    // also limits which account can become the default.
                    var firstDefaultBank = activeBankAccounts
                        .Where(b => b.AcDefault != null && b.AcDefault != "F" && b.AcDefault.Trim() != "")
                        .OrderBy(b => b.AnNo)
                        .FirstOrDefault();

                    // A row counts as a marked default when AcDefault is non-null, not "F" and not
                    // blank after trimming.
                    if (firstDefaultBank != null)
                    {
                        defaultAnNo = firstDefaultBank.AnNo;
                    }
                    else
                    {
                        // If no default marked, use first non-blocked bank account
                        var firstActiveBank = activeBankAccounts
                            .Where(b => b.AcBlocked != "T")
                            .OrderBy(b => b.AnNo)
                            .FirstOrDefault();

                        // Reached only when no listed row is marked default; rows with AcBlocked
                        // "T" are skipped.
                        if (firstActiveBank != null)
                        {
                            defaultAnNo = firstActiveBank.AnNo;
                        }
                    }
                }
            }
        }

        // Map to Lookup DTOs
        return activeBankAccounts
            .Select(a => new BankAccountLookupItem
            {
                AnNo = a.AnNo,
                AcDefault = a.AcActive == "F" ? " " : a.AcActive,
                AcBank = a.AcBank,
                AcBnkAcctNo1 = a.AcBnkAcctNo1,
                AcBnkAcctNo2 = a.AcBnkAcctNo2,
                AcBnkAcctNo3 = a.AcBnkAcctNo3,
                AcBnkAcctNo23 = a.AcBnkAcctNo23,
                AcNote = a.AcNote,
                AcBlocked = a.AcBlocked,
                IsDefault = defaultAnNo.HasValue && a.AnNo == defaultAnNo.Value
            })
            .ToList();
    }

    /// <summary>
    /// Resolves the account a travel order should use for one type, looking it up in the order's
    /// worker's accounts. It returns null if the order is missing or the worker has no usable
    /// account.
    /// </summary>
    public BankAccountLookupItem? GetDefaultBankAccountForTravelOrder(string travelOrderAcKey, string acType)
    {
        var travelOrder = _context.THrTrvls.FirstOrDefault(t => t.AcKey == travelOrderAcKey);
        if (travelOrder == null)
        {
            return null;
        }

        // For example, type "D" with AnBnkAcctNo 2 looks up the worker's account 2 first.
        var targetAnNo = acType == "D" ? travelOrder.AnBnkAcctNo : travelOrder.AnBnkAcctNoComp;

        if (targetAnNo.HasValue)
        {
            // The stored number is honored without the S/Z or blocked filters used by the
            // fallbacks below.
            var existingBank = _context.THeSetSubjBank.FirstOrDefault(b => b.AcSubject == travelOrder.AcWorker && b.AcType == acType && b.AnNo == targetAnNo.Value);

            if (existingBank != null)
            {
                return new BankAccountLookupItem
                {
                    AnNo = existingBank.AnNo,
                    AcDefault = existingBank.AcDefault == "F" ? " " : existingBank.AcDefault,
                    AcBank = existingBank.AcBank,
                    AcBnkAcctNo1 = existingBank.AcBnkAcctNo1,
                    AcBnkAcctNo2 = existingBank.AcBnkAcctNo2,
                    AcBnkAcctNo3 = existingBank.AcBnkAcctNo3,
                    AcBnkAcctNo23 = existingBank.AcBnkAcctNo23,
                    AcNote = existingBank.AcNote,
                    AcBlocked = existingBank.AcBlocked
                };
            }
        }

        // First fallback: the lowest-numbered account marked default, using the same rule as
        // GetBankAccounts.
        var defaultBank = _context.THeSetSubjBank
            .Where(b => b.AcSubject == travelOrder.AcWorker && b.AcType == acType)
            .Where(b => b.AcCreatePayOrdHr == null || (!b.AcCreatePayOrdHr.Equals("S") && !b.AcCreatePayOrdHr.Equals("Z")))
            .Where(b => b.AcDefault != null && b.AcDefault != "F" && b.AcDefault.Trim() != "")
            .OrderBy(b => b.AnNo)
            .FirstOrDefault();

        if (defaultBank != null)
        {
            return new BankAccountLookupItem
            {
                AnNo = defaultBank.AnNo,
                AcDefault = defaultBank.AcDefault == "F" ? " " : defaultBank.AcDefault,
                AcBank = defaultBank.AcBank,
                AcBnkAcctNo1 = defaultBank.AcBnkAcctNo1,
                AcBnkAcctNo2 = defaultBank.AcBnkAcctNo2,
                AcBnkAcctNo3 = defaultBank.AcBnkAcctNo3,
                AcBnkAcctNo23 = defaultBank.AcBnkAcctNo23,
                AcNote = defaultBank.AcNote,
                AcBlocked = defaultBank.AcBlocked
            };
        }

        // Second fallback: the lowest-numbered account not blocked with "T".
        var firstNonBlockedBank = _context.THeSetSubjBank
            .Where(b => b.AcSubject == travelOrder.AcWorker && b.AcType == acType)
            .Where(b => b.AcCreatePayOrdHr == null || (!b.AcCreatePayOrdHr.Equals("S") && !b.AcCreatePayOrdHr.Equals("Z")))
            .Where(b => b.AcBlocked != "T")
            .OrderBy(b => b.AnNo)
            .FirstOrDefault();

        if (firstNonBlockedBank != null)
        {
            return new BankAccountLookupItem
            {
                AnNo = firstNonBlockedBank.AnNo,
                AcDefault = firstNonBlockedBank.AcDefault == "F" ? " " : firstNonBlockedBank.AcDefault,
                AcBank = firstNonBlockedBank.AcBank,
                AcBnkAcctNo1 = firstNonBlockedBank.AcBnkAcctNo1,
                AcBnkAcctNo2 = firstNonBlockedBank.AcBnkAcctNo2,
                AcBnkAcctNo3 = firstNonBlockedBank.AcBnkAcctNo3,
                AcBnkAcctNo23 = firstNonBlockedBank.AcBnkAcctNo23,
                AcNote = firstNonBlockedBank.AcNote,
                AcBlocked = firstNonBlockedBank.AcBlocked
            };
        }

        return null;
    }

    /// <summary>
    /// Uses the same two-step fallback as GetDefaultBankAccountForTravelOrder, fixed to type "D",
    /// without looking at any travel order.
    /// </summary>
    public int? GetDefaultWorkerBankAccountNo(string worker)
    {
        var defaultBank = _context.THeSetSubjBank
            .Where(b => b.AcSubject == worker && b.AcType == "D")
            .Where(b => b.AcCreatePayOrdHr == null || (!b.AcCreatePayOrdHr.Equals("S") && !b.AcCreatePayOrdHr.Equals("Z")))
            .Where(b => b.AcDefault != null && b.AcDefault != "F" && b.AcDefault.Trim() != "")
            .OrderBy(b => b.AnNo)
            .FirstOrDefault();

        if (defaultBank != null)
        {
            return defaultBank.AnNo;
        }

        var firstNonBlockedBank = _context.THeSetSubjBank
            .Where(b => b.AcSubject == worker && b.AcType == "D")
            .Where(b => b.AcCreatePayOrdHr == null || (!b.AcCreatePayOrdHr.Equals("S") && !b.AcCreatePayOrdHr.Equals("Z")))
            .Where(b => b.AcBlocked != "T")
            .OrderBy(b => b.AnNo)
            .FirstOrDefault();

        return firstNonBlockedBank?.AnNo;
    }

    /// <summary>
    /// Unlike the worker rule, only an AcDefault of exactly "T" counts here, with no blocked or S/Z
    /// filtering and no fallback.
    /// </summary>
    public int? GetDefaultCompanyBankAccountNo(string acSubject, List<string> acTypes)
    {
        var defaultBank = _context.THeSetSubjBank
            .Where(b => b.AcSubject == acSubject && acTypes.Contains(b.AcType))
            .Where(b => b.AcDefault == "T")
            .OrderBy(b => b.AnNo)
            .FirstOrDefault();

        return defaultBank?.AnNo;
    }

    /// <summary>
    /// Overwrites both account numbers on the order, including with null when no default is found,
    /// so earlier values are lost.
    /// </summary>
    public void SetDefaultBankAccountsForTravelOrder(string acKey, string acSubject)
    {
        var travelOrder = _context.THrTrvls.FirstOrDefault(t => t.AcKey == acKey);
        if (travelOrder == null)
        {
            return;
        }

        int? workerDefault = GetDefaultWorkerBankAccountNo(travelOrder.AcWorker);
        // An empty or null acSubject skips the lookup and clears the company account.
        int? companyDefault = !string.IsNullOrEmpty(acSubject) ? GetDefaultCompanyBankAccountNo(acSubject, new List<string> { "D" }) : null;

        travelOrder.AnBnkAcctNo = workerDefault;
        travelOrder.AnBnkAcctNoComp = companyDefault;

        // Persists both assignments; a missing order returns earlier without saving.
        _context.SaveChanges();
    }
}
