/*
 * Manages pay-order rows: it creates and updates them from a PayOrder contract, changes their
 * status, bank and subject account, deletes them, and runs embedded SQL resources through SpCall
 * for move checks, creation from a move, XML export and lookups. AddPayOrder and UpdatePayOrder
 * copy the contract through the private Update and then pass the entity to the set with Add or
 * Update. The changer methods only edit the tracked entity, and no method calls SaveChanges, so
 * the caller persists the work. ChangeStatus does no checking itself; ValidateModel tests a
 * proposed move against the _statusMap transition table.
 */
namespace LanreVex.WebApiDomain.Managers
{
    using System.Linq;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Extensions.Entities;
    using Helpers;
    using Models;
    using LanreVex.WebApi.Contracts;
    using LanreVex.WebApiLibs.Extensions;
    using LanreVex.WebApiLibs.Validations;
    using LanreVex.WebApiDomain.Managers.Interfaces;
    using Resources;

    public class THePayOrderManager : BaseManager<THePayOrder>, ITHePayOrderManager
    {
        /// <summary>
        /// Status transition table: each key is a current AcStatus and its value lists the statuses
        /// it may move to. For example, "O" may move to "P" or "R", while "R" may only move to "O".
        /// A status that is not a key allows no move at all.
        /// </summary>
        private readonly IDictionary<string, IEnumerable<string>> _statusMap = new Dictionary<string, IEnumerable<string>>
        {
            { "Z", new List<string> { "P" } },
            { "P", new List<string> { "Z" } },
            { "O", new List<string> { "P", "R" } },
            { "R", new List<string> { "O" } }
        };

        public THePayOrderManager(PantheonDbContext context) : base(context)
        {
        }

        public THePayOrder GetPayOrder(string acKey)
        {
            // Returns null when no pay order has this key.
            return DbEntitySet.FirstOrDefault(q => q.AcKey == acKey);
        }

        public THePayOrder AddPayOrder(PayOrder document, int userId)
        {
            // A missing or default date is replaced by the current time, so the Date.Value read
            // during key generation below always has a value.
            if (document.Date == null || document.Date == default(System.DateTime))
            {
                document.Date = System.DateTime.Now;
            }

            // The key, link key, document type and insert stamps are set only here at creation.
            // Update then copies the rest of the contract and adds the change stamps.
            var payOrder = new THePayOrder()
            {
                AcKey = GetNewAcKey(document.DocType, document.Date.Value, "tHE_PayOrder"),
                AcLnkKey = document.LnkKey,
                AcDocType = document.DocType,
                AcType = document.Type,
                AnUserIns = userId,
                AdTimeIns = System.DateTime.Now
            };

            // Update runs before Add so the entity is fully populated before the set starts
            // tracking it.
            Update(payOrder, document, userId);
            DbEntitySet.Add(payOrder);
            return payOrder;
        }

        public bool CheckDocType(string moveAcKey)
        {
            // Returns true only when the query's first row has a non-blank AcKey. Returning no
            // rows, or a first row with a null or whitespace key, gives false.
            var sql = SqlResourceHelper.GetResourceContent("PayOrders.CheckDocType");
            var isEmpty = string.IsNullOrWhiteSpace(SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("MoveAcKey", moveAcKey)
                .Execute<AcKeyResult>()
                .FirstOrDefault()?.AcKey);
            return !isEmpty;
        }

        public string CreatePayOrderFromMove(string moveAcKey)
        {
            // Creation is done entirely by the SQL resource. The AcKey of its first result row is
            // returned, or null when the query returns no rows.
            var sql = SqlResourceHelper.GetResourceContent("PayOrders.CreatePayOrderFromMove");
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("MoveAcKey", moveAcKey)
                .Execute<AcKeyResult>()
                .FirstOrDefault();

            return result?.AcKey;
        }

        public void UpdatePayOrder(THePayOrder payOrder, PayOrder document, int userId)
        {
            // Only contract fields are copied onto the existing entity, so its key, link key,
            // document type and insert stamps stay as they were.
            Update(payOrder, document, userId);
            DbEntitySet.Update(payOrder);
        }

        public IQueryable<THePayOrder> GetPayOrders(IEnumerable<string> acKeys)
        {
            // Only rows whose AcKey appears in the list match. The IsNonEmpty check is placed
            // before the Contains call.
            Expression<System.Func<THePayOrder, bool>> func = q => acKeys.IsNonEmpty() && acKeys.Contains(q.AcKey);
            return DbEntitySet.Where(func);
        }

        public IEnumerable<ValidationMessage> ValidateModel(THePayOrder payOrder, PayOrderChangeStatus changeStatus)
        {
            // The required-field checks run first, then the transition check. All messages go into
            // one list, and an empty list means the change is allowed.
            ModelValidator validator = new ModelValidator(changeStatus);
            ValidateRequireds(validator);
            ValidateStatus(validator, payOrder, changeStatus);
            return validator.ValidationMessages;
        }

        public void ChangeStatus(THePayOrder payOrder, PayOrderChangeStatus changeStatus, int userId)
        {
            // The previous status is copied into AcOldStatus before it is overwritten, so only one
            // step of status history is kept.
            payOrder.AcOldStatus = payOrder.AcStatus;
            payOrder.AcStatus = changeStatus.NextStatus;
            payOrder.AdTimeChg = System.DateTime.Now;
            payOrder.AnUserChg = userId;
        }

        public void ChangeStatus(IEnumerable<THePayOrder> payOrdersList, string nextStatus, int userId)
        {
            // Every order in the list gets the same next status without any _statusMap check,
            // unlike the path through ValidateModel.
            foreach (var payOrder in payOrdersList)
            {
                payOrder.AcOldStatus = payOrder.AcStatus;
                payOrder.AcStatus = nextStatus;
                payOrder.AdTimeChg = System.DateTime.Now;
                payOrder.AnUserChg = userId;
            }
        }

        public void ChangeBank(THePayOrder payOrder, PayOrderChangeBank changeBank, int userId)
        {
            // Only the bank number and the change stamps are touched; the rest of the order is
            // left as it is.
            payOrder.AnBankNo = changeBank.BankNo;
            payOrder.AdTimeChg = System.DateTime.Now;
            payOrder.AnUserChg = userId;
        }

        public void ChangeSubjectAcct(THePayOrder payOrder, PayOrderChangeBank changeBank, int userId)
        {
            // The account number goes to AnSubjAcct, and its display text overwrites
            // AcCreditorAcct1.
            payOrder.AnSubjAcct = changeBank.SubjectAcct;
            payOrder.AcCreditorAcct1 = changeBank.SubjectAcctText;
            payOrder.AdTimeChg = System.DateTime.Now;
            payOrder.AnUserChg = userId;
        }

        /// <summary>
        /// Copies the contract onto the entity field by field, turning null strings into empty
        /// strings, and refreshes the change user and time on every call.
        /// </summary>
        private void Update(THePayOrder payOrder, PayOrder document, int userId)
        {
            // A null date leaves the stored AdDate unchanged instead of clearing it.
            if (document.Date.HasValue) { payOrder.AdDate = document.Date; }
            payOrder.AcType = document.Type;
            payOrder.AcStatus = document.Status;
            payOrder.AcSubject = document.SubjectId;
            payOrder.AnSubjAcct = document.SubjAcct;
            payOrder.AdDateDue = document.DateDue;
            payOrder.AcBankBranch = document.BankBranch ?? string.Empty;
            payOrder.AcDebitor1 = document.Debitor1 ?? string.Empty;
            payOrder.AcDebitor2 = document.Debitor2 ?? string.Empty;
            // Debitor3 passes through SubstringSecure with a limit of 35 before it is stored, and
            // a null result becomes an empty string.
            payOrder.AcDebitor3 = document.Debitor3.SubstringSecure(35) ?? string.Empty;
            payOrder.AcDebtorAcct1 = document.DebtorAcct1 ?? string.Empty;
            payOrder.AcDebtorAcct2 = document.DebtorAcct2 ?? string.Empty;
            payOrder.AcDebtorAcct3 = document.DebtorAcct3 ?? string.Empty;
            payOrder.AcPayPurpose1 = document.PayPurpose1 ?? string.Empty;
            payOrder.AcPayPurpose2 = document.PayPurpose2 ?? string.Empty;
            payOrder.AcPayPurpose3 = document.PayPurpose3 ?? string.Empty;
            payOrder.AcCreditor1 = document.Creditor1 ?? string.Empty;
            payOrder.AcCreditor2 = document.Creditor2 ?? string.Empty;
            payOrder.AcCreditor3 = document.Creditor3 ?? string.Empty;
            payOrder.AcCreditorAcct1 = document.CreditorAcct1 ?? string.Empty;
            payOrder.AcCreditorAcct2 = document.CreditorAcct2 ?? string.Empty;
            payOrder.AcCreditorAcct3 = document.CreditorAcct3 ?? string.Empty;
            payOrder.AcCode1 = document.Code1 ?? string.Empty;
            payOrder.AcCode2 = document.Code2 ?? string.Empty;
            payOrder.AcCode3 = document.Code3 ?? string.Empty;
            payOrder.AnAmount = document.Amount;
            payOrder.AcPriority = document.Priority ?? string.Empty;
            payOrder.AdDateOfAppr = document.DateOfAppr;
            payOrder.AdDateStart = document.DateStart;
            payOrder.AdDateEnd = document.DateEnd;
            payOrder.AcRegNo = document.RegNo ?? string.Empty;
            payOrder.AcSetOfIncome = document.SetOfIncome ?? string.Empty;
            payOrder.AcMunicipCode = document.MunicipCode ?? string.Empty;
            payOrder.AcCurrency = document.Currency ?? string.Empty;
            payOrder.AnBankNo = document.BankNo;
            payOrder.AcGrouped = document.Grouped ?? string.Empty;
            payOrder.AcOldStatus = document.OldStatus ?? string.Empty;
            // AcExistsNote is derived rather than copied. It becomes "F" when ExistsNote is null,
            // empty or whitespace, and "T" otherwise; for example, " " gives "F" and "x" gives
            // "T".
            payOrder.AcExistsNote = string.IsNullOrWhiteSpace(document.ExistsNote) ? "F" : "T";
            payOrder.AcNote = document.Note ?? string.Empty;
            payOrder.AcLinkDocTrans = document.LinkDocTrans ?? string.Empty;
            payOrder.AcTypeOfPayOrd = document.TypeOfPayOrd ?? string.Empty;
            payOrder.AcInputAccount = document.InputAccount ?? string.Empty;
            payOrder.AcBudgetUserAccount = document.BudgetUserAccount ?? string.Empty;
            payOrder.AcInputCode = document.InputCode ?? string.Empty;
            payOrder.AcWay = document.Way ?? string.Empty;
            payOrder.AcReferenceDebt = document.ReferenceDebt ?? string.Empty;
            payOrder.AcReferenceCred = document.ReferenceCred ?? string.Empty;
            // The two control reference fields take the same ReferenceDebt and ReferenceCred
            // values as the reference fields just above.
            payOrder.AcRefControlDebt = document.ReferenceDebt ?? string.Empty;
            payOrder.AcRefControlCred = document.ReferenceCred ?? string.Empty;
            payOrder.AcUpnRFCode = document.UpnRFCode ?? string.Empty;
            payOrder.AcPrsnIncome = document.PrsnIncome ?? string.Empty;
            payOrder.AcMethodOfExecution = document.MethodOfExecution ?? string.Empty;
            payOrder.AcUJPDocID = document.UJPDocID ?? string.Empty;
            payOrder.AcCreditorAcct3Orig = document.CreditorAcct3Orig ?? string.Empty;

            // AcPlaceDate is written only while it is still empty, so once a place-date is stored,
            // later updates keep it.
            if (string.IsNullOrEmpty(payOrder.AcPlaceDate))
            {
                payOrder.AcPlaceDate = document.PlaceDate ?? string.Empty;
            }

            payOrder.AnUserChg = userId;
            payOrder.AdTimeChg = System.DateTime.Now;
        }

        public PayOrderXmlResponse GetXml(int bankNo, System.DateTime date, string localization)
        {
            var sql = SqlResourceHelper.GetResourceContent("PayOrders.GetXml");
            var xmlFileNameSql = SqlResourceHelper.GetResourceContent("PayOrders.GetXmlFileName");

            // The file-name query must run first, because its AcKey becomes the MsgId parameter of
            // the XML query and also the returned FileName.
            var xmlFileNameResult = SpCall.WithContext(Context)
                .WithSql(xmlFileNameSql)
                .Execute<AcKeyResult>()
                .FirstOrDefault();
            // Passing date.Date drops the time of day, so for example 14:30 on a given day is sent
            // as midnight of that day.
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("BankNo", bankNo)
                .WithParameter("Date", date.Date)
                .WithParameter("Loc", localization)
                .WithParameter("MsgId", xmlFileNameResult.AcKey)
                .Execute<PayOrderXmlResult>();

            return new PayOrderXmlResponse
            {
                FileName = xmlFileNameResult.AcKey,
                XmlContent = result.ToXmlContent(),
                Errors = result.ToXmlErrors()
            };
        }

        public PayOrderResponse GetMoveAmount(string moveAcKey)
        {
            var sql = SqlResourceHelper.GetResourceContent("PayOrders.GetMoveAmount");
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .WithParameter("AcKey", moveAcKey)
                .Execute<DecimalResult>()
                .FirstOrDefault();

            // The amount comes from the first DecimalResult row, and it is 0 when the query
            // returns no rows.
            return new PayOrderResponse { Amount = result?.DecimalValue ?? default(decimal) };
        }

        public PayOrderDebitor GetDebitors()
        {
            var sql = SqlResourceHelper.GetResourceContent("PayOrders.GetDebitors");
            // Returns the first PayOrderDebitor row from the query, or null when the query returns
            // no rows.
            var result = SpCall.WithContext(Context)
                .WithSql(sql)
                .Execute<PayOrderDebitor>()
                .FirstOrDefault();
            return result;
        }

        public PayOrderMoveCheck CheckIfMoveIdUsed(string acLnkKey)
        {
            // Two queries run here. Any supplies the existence flag, and FirstOrDefault supplies
            // the key of the first linked order, which is null when none is linked.
            var docExist = DbEntitySet.Any(q => q.AcLnkKey == acLnkKey);
            var payorder = DbEntitySet.FirstOrDefault(s => s.AcLnkKey == acLnkKey);
            return new PayOrderMoveCheck
            {
                AcKey = payorder?.AcKey,
                IsPayorderExist = docExist
            };
        }

        public void Delete(string acKey)
        {
            // An unknown key is ignored. A found order is only marked for removal, and it is
            // deleted when the caller saves the context.
            var payOrder = DbEntitySet.Where(q => q.AcKey == acKey).FirstOrDefault();
            if (payOrder != null)
            {
                DbEntitySet.Remove(payOrder);
            }
        }

        private void ValidateRequireds(ModelValidator validator)
        {
            validator.Required(nameof(THePayOrder.AcKey))
                     .Required(nameof(PayOrderChangeStatus.NextStatus));
        }

        private void ValidateStatus(ModelValidator validator, THePayOrder payOrder, PayOrderChangeStatus changeStatus)
        {
            // The change passes only when the current status is non-null, is a key in _statusMap,
            // and lists NextStatus. For example, "Z" to "P" passes, while "Z" to "O", or any move
            // from an unmapped status, adds a notPossible message on NextStatus.
            if (payOrder?.AcStatus != null && _statusMap.TryGetValue(payOrder.AcStatus, out var map) && map.Any(q => q == changeStatus.NextStatus))
            {
                return;
            }

            validator.AddValidationMessage(nameof(PayOrderChangeStatus.NextStatus), "notPossible");
        }
    }
}
