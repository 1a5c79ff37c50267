/*
 * Serves pay-order reads and two write operations, duplicate and split, over the pay-order
 * managers, and commits writes through the shared unit of work. The listing enriches each page
 * item with a bank label and attaches totals for the same search as JSON. The reference lookups
 * share one builder that puts the "LI00" document-type reference first, then the subject's UPN
 * references for a bank, and the public lookups append "RF" and, for HR, "NCR". Duplicate and
 * split both start from a stored order whose status is "Z", build a new order with no key, save
 * once, and reload from storage for the response.
 */
using System.Globalization;
using Newtonsoft.Json;
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Services.v2.Interfaces;
using LanreVex.WebApiDomain;
using LanreVex.WebApiDomain.Extensions.Entities;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.v2.Implementations;

public class PayOrdersV2Service : IPayOrdersV2Service
{
    private readonly IVHePayOrderManager _vHePayOrderManager;
    private readonly ILHePayOrderOPBankManager _lHePayOrderOPBankManager;
    private readonly ITHePayOrderManager _tHePayOrderManager;
    private readonly IVHeSetSubjBankManager _vHeSetSubjBankManager;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IDocTypeManager _docTypeManager;
    private readonly IVpaSysParamManager _vpaSysParamManager;

    public PayOrdersV2Service(
        IVHePayOrderManager vHePayOrderManager,
        ILHePayOrderOPBankManager lHePayOrderOPBankManager,
        ITHePayOrderManager tHePayOrderManager,
        IVHeSetSubjBankManager vHeSetSubjBankManager,
        IUnitOfWork unitOfWork,
        IDocTypeManager docTypeManager,
        IVpaSysParamManager vpaSysParamManager)
    {
        _vHePayOrderManager = vHePayOrderManager;
        _lHePayOrderOPBankManager = lHePayOrderOPBankManager;
        _tHePayOrderManager = tHePayOrderManager;
        _vHeSetSubjBankManager = vHeSetSubjBankManager;
        _unitOfWork = unitOfWork;
        _docTypeManager = docTypeManager;
        _vpaSysParamManager = vpaSysParamManager;
    }

    public PagedResult<PayOrderResponse> GetPayOrders(PayOrderSearchModel search)
    {
        // Totals are computed from the same search model, so they cover the whole filter, not just
        // the returned page, and travel as serialized JSON in OtherDataJson.
        var result = _vHePayOrderManager.GetPayOrders(search);
        result.OtherDataJson = JsonConvert.SerializeObject(
            _vHePayOrderManager.GetPayOrderTotals(search));

        // Bank accounts are loaded once and searched in memory for each item, rather than queried
        // per row.
        var bankAccounts = _lHePayOrderOPBankManager.GetBankAccounts().ToList();
        if (result.Items != null)
        {
            foreach (var item in result.Items)
            {
                if (item.BankNo != null)
                {
                    var bankAccount = bankAccounts.FirstOrDefault(b => b.BankNo == item.BankNo.Value);
                    if (bankAccount != null)
                    {
                        // For bank number 7 named "Main", the label is "7 - Main", and a blank
                        // name gives just "7". Items with no BankNo, or with no matching account,
                        // keep whatever BankName they already had.
                        item.BankName = string.IsNullOrWhiteSpace(bankAccount.Bank)
                            ? $"{bankAccount.BankNo}"
                            : $"{bankAccount.BankNo} - {bankAccount.Bank}";
                    }
                }
            }
        }

        return result;
    }

    public IEnumerable<LookupItemResponse> GetOurCompanyReferences(Code userLocalization)
    {
        // Only the first system-parameter row is read. If there is none, a null company id is
        // passed on to the reference builder.
        var sysParam = _vpaSysParamManager
            .Get()
            .Select(c => new { c.AcOurCompany })
            .FirstOrDefault();

        var items = BuildSubjectReferences(sysParam?.AcOurCompany, null).ToList();
        items.Add(new LookupItemResponse("RF", "RF"));
        if (userLocalization == Code.HR)
        {
            items.Add(new LookupItemResponse("NCR", "NCR"));
        }
        // Distinct uses LookupItemResponse equality, so a builder entry equal to "RF" or "NCR"
        // collapses into one.
        return items.Distinct().ToList();
    }

    public IEnumerable<LookupItemResponse> GetSubjectReferencesExtended(
        string subjectId, int? bankNo, Code userLocalization)
    {
        // A blank subject id skips both reference lookups, so the result is just "RF", plus "NCR"
        // for HR.
        var items = string.IsNullOrWhiteSpace(subjectId) 
            ? new List<LookupItemResponse>() 
            : BuildSubjectReferences(subjectId, bankNo).ToList();
        items.Add(new LookupItemResponse("RF", "RF"));
        if (userLocalization == Code.HR)
        {
            items.Add(new LookupItemResponse("NCR", "NCR"));
        }
        return items.Distinct().ToList();
    }

    private IEnumerable<LookupItemResponse> BuildSubjectReferences(string subjectId, int? bankNo)
    {
        var docReferenceFromParams = _docTypeManager
            .GetDocType("LI00")
            .Select(x => x.AcReference).FirstOrDefault();

        // Only rows for the "D" kind with a non-empty UPN reference and an AnNo equal to bankNo
        // are kept.
        var upnReferenceFromSetSubjBank = _vHeSetSubjBankManager
            .GetSubjectBanks(subjectId, "D")
            .Where(q => !string.IsNullOrEmpty(q.AcUPNReference) && q.AnNo == bankNo).ToList();

        var items = upnReferenceFromSetSubjBank
            .Select(q => new LookupItemResponse(q.AcUPNReference?.Trim(), q.AcUPNReference?.Trim()))
            .ToList();

        if (docReferenceFromParams != null)
        {
            // The document-type reference goes in at index 0, so it leads the list. For "REF1"
            // plus UPN values "A " and "B", the result is REF1, A, B, with values trimmed.
            items.Insert(0, new LookupItemResponse(docReferenceFromParams?.Trim(), docReferenceFromParams?.Trim()));
        }

        return items.Distinct().ToList();
    }

    public PayOrderDuplicateServiceResult DuplicateInProgressPayOrder(string acKey, int userId)
    {
        var sourcePayOrder = _tHePayOrderManager.GetPayOrder(acKey);
        if (sourcePayOrder == null)
        {
            return new PayOrderDuplicateServiceResult
            {
                Problem = PayOrderDuplicateProblem.NotFound
            };
        }

        // Only orders with status "Z" can be copied. Any other status returns NotInProgress and
        // writes nothing.
        if (sourcePayOrder.AcStatus != "Z")
        {
            return new PayOrderDuplicateServiceResult
            {
                Problem = PayOrderDuplicateProblem.NotInProgress
            };
        }

        var copyModel = sourcePayOrder.ToResponseModel();
        // Clearing the key lets AddPayOrder create a new record. The copy starts as "Z" with an
        // empty OldStatus.
        copyModel.AcKey = null;
        copyModel.Status = "Z";
        copyModel.OldStatus = string.Empty;

        var subjectBanks = _vHeSetSubjBankManager
            .GetSubjectBanks(copyModel.SubjectId, "D");
        // The creditor account is looked up again from the subject's "D" bank rows that match
        // SubjAcct. It becomes null when no row matches.
        copyModel.CreditorAcct1 = subjectBanks
            .FirstOrDefault(q => q.AnNo == copyModel.SubjAcct)?.AcBnkAcctNo1;

        var debitors = _tHePayOrderManager.GetDebitors();
        // PlaceDate is the debtor city, a comma and today's date as dd.MM.yyyy. With no debtor
        // record, the text starts with ", ".
        copyModel.PlaceDate = $"{debitors?.AcCity}, {DateTime.Now:dd.MM.yyyy}";

        var created = _tHePayOrderManager.AddPayOrder(copyModel, userId);
        _unitOfWork.Save();

        // The new order is reloaded by its key after Save, so the response shows the stored
        // record.
        var action = _tHePayOrderManager.GetPayOrder(created.AcKey);
        return new PayOrderDuplicateServiceResult
        {
            Problem = PayOrderDuplicateProblem.None,
            PayOrder = action.ToResponseModel()
        };
    }

    public PayOrderSplitServiceResult SplitInProgressPayOrder(
        string acKey,
        PayOrderSplitRequest request,
        int userId)
    {
        if (request == null)
        {
            // A missing body is reported under InvalidDates, with its own message.
            return new PayOrderSplitServiceResult
            {
                Problem = PayOrderSplitProblem.InvalidDates,
                Message = "Request body is required."
            };
        }

        var sourcePayOrder = _tHePayOrderManager.GetPayOrder(acKey);
        if (sourcePayOrder == null)
        {
            return new PayOrderSplitServiceResult
            {
                Problem = PayOrderSplitProblem.NotFound
            };
        }

        if (sourcePayOrder.AcStatus != "Z")
        {
            return new PayOrderSplitServiceResult
            {
                Problem = PayOrderSplitProblem.NotInProgress
            };
        }

        if (!request.OriginalDateDue.HasValue || !request.CopyDateDue.HasValue)
        {
            return new PayOrderSplitServiceResult
            {
                Problem = PayOrderSplitProblem.InvalidDates,
                Message = "Both due dates are required."
            };
        }

        // All three amounts are rounded to two decimals, midpoint away from zero, before
        // comparing. On a total of 100.00, a 60.004 / 39.996 request rounds to 60.00 / 40.00 and
        // passes, while 60 / 39.99 fails the sum check.
        var total = Math.Round(sourcePayOrder.AnAmount, 2, MidpointRounding.AwayFromZero);
        var originalAmount = Math.Round(request.OriginalAmount, 2, MidpointRounding.AwayFromZero);
        var copyAmount = Math.Round(request.CopyAmount, 2, MidpointRounding.AwayFromZero);

        if (originalAmount <= 0
            || copyAmount <= 0
            || originalAmount + copyAmount != total)
        {
            return new PayOrderSplitServiceResult
            {
                Problem = PayOrderSplitProblem.InvalidAmounts,
                Message = "Original and copy amounts must be positive and sum to the order total."
            };
        }

        // Ignoring reference loops lets the model serialize even if its object graph refers back
        // to itself.
        var jsonSettings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };

        var sourceModel = sourcePayOrder.ToResponseModel();
        var jsonFromAuto = JsonConvert.SerializeObject(sourceModel, jsonSettings);
        // Deserializing the same JSON twice yields two independent PayOrder objects, so editing
        // the copy cannot change the original's values.
        var originalModel = JsonConvert.DeserializeObject<PayOrder>(jsonFromAuto, jsonSettings);
        var copyModel = JsonConvert.DeserializeObject<PayOrder>(jsonFromAuto, jsonSettings);

        if (originalModel == null || copyModel == null)
        {
            return new PayOrderSplitServiceResult
            {
                Problem = PayOrderSplitProblem.InvalidAmounts,
                Message = "Could not prepare split models."
            };
        }

        originalModel.Amount = originalAmount;
        originalModel.DateDue = request.OriginalDateDue;
        originalModel.Status = "Z";

        // The stored order is updated in place with the reduced amount and its own due date, and
        // it keeps status "Z".
        _tHePayOrderManager.UpdatePayOrder(sourcePayOrder, originalModel, userId);

        copyModel.AcKey = null;
        copyModel.Amount = copyAmount;
        copyModel.DateDue = request.CopyDateDue;
        // Only the copy can move on. CopyGoesToPayment gives it "P", otherwise it stays "Z".
        copyModel.Status = request.CopyGoesToPayment
            ? "P"
            : "Z";
        copyModel.OldStatus = string.Empty;

        var subjectBanks = _vHeSetSubjBankManager
            .GetSubjectBanks(copyModel.SubjectId, "D");
        copyModel.CreditorAcct1 = subjectBanks
            .FirstOrDefault(q => q.AnNo == copyModel.SubjAcct)?.AcBnkAcctNo1;

        var debitors = _tHePayOrderManager.GetDebitors();
        copyModel.PlaceDate =
            debitors?.AcCity + ", " + DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);

        var created = _tHePayOrderManager.AddPayOrder(copyModel, userId);
        // One Save follows both the update and the add, so neither change is committed before the
        // other has been staged.
        _unitOfWork.Save();

        // Both orders are reloaded after saving, so the response carries the stored state of each.
        var originalAction = _tHePayOrderManager.GetPayOrder(acKey);
        var copyAction = _tHePayOrderManager.GetPayOrder(created.AcKey);

        return new PayOrderSplitServiceResult
        {
            Problem = PayOrderSplitProblem.None,
            Result = new PayOrderSplitResponse
            {
                Original = originalAction.ToResponseModel(),
                Copy = copyAction.ToResponseModel()
            }
        };
    }
}
