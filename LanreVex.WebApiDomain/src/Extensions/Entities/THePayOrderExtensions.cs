/*
 * Maps one stored payment order entity onto the PayOrder contract, field by field. A null entity
 * yields a default PayOrder instead of throwing, so callers always receive an object, possibly
 * with unset properties.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Extensions.Entities
{
    public static class THePayOrderExtensions
    {
        /// <summary>
        /// Apart from Debitor23, every property is a direct assignment from the entity. A new
        /// entity field reaches the response only if a matching line is added here.
        /// </summary>
        public static PayOrder ToResponseModel(this THePayOrder payOrder)
        {
            // Debitor23 joins AcDebitor2 and AcDebitor3 with ", ". For example, "A" and "B" give
            // "A, B", and two nulls give ", " because string concatenation treats null as empty.
            // RefControlDebt and RefControlCred are read from the same AcReferenceDebt and
            // AcReferenceCred columns as ReferenceDebt and ReferenceCred, so each pair starts out
            // equal. CreditorAcct3Orig is copied from its own column, separately from
            // CreditorAcct3.
            return payOrder == null ? new PayOrder() : new PayOrder
            {
                AcKey = payOrder.AcKey,
                DocType = payOrder.AcDocType, 
                Date = payOrder.AdDate,
                Type = payOrder.AcType, 
                Status = payOrder.AcStatus, 
                SubjectId = payOrder.AcSubject,
                SubjAcct = payOrder.AnSubjAcct, 
                DateDue = payOrder.AdDateDue,
                BankBranch = payOrder.AcBankBranch, 
                Debitor1 = payOrder.AcDebitor1, 
                Debitor2 = payOrder.AcDebitor2,
                Debitor3 = payOrder.AcDebitor3, 
                Debitor23 = payOrder.AcDebitor2 + ", " + payOrder.AcDebitor3,
                DebtorAcct1 = payOrder.AcDebtorAcct1, 
                DebtorAcct2 = payOrder.AcDebtorAcct2, 
                DebtorAcct3 = payOrder.AcDebtorAcct3,
                PayPurpose1 = payOrder.AcPayPurpose1, 
                PayPurpose2 = payOrder.AcPayPurpose2, 
                PayPurpose3 = payOrder.AcPayPurpose3,
                Creditor1 = payOrder.AcCreditor1, 
                Creditor2 = payOrder.AcCreditor2, 
                Creditor3 = payOrder.AcCreditor3,
                CreditorAcct1 = payOrder.AcCreditorAcct1, 
                CreditorAcct2 = payOrder.AcCreditorAcct2, 
                CreditorAcct3 = payOrder.AcCreditorAcct3,
                Code1 = payOrder.AcCode1, 
                Code2 = payOrder.AcCode2,
                Code3 = payOrder.AcCode3, 
                Amount = payOrder.AnAmount, 
                PlaceDate = payOrder.AcPlaceDate,
                LnkKey = payOrder.AcLnkKey, 
                Priority = payOrder.AcPriority,
                DateOfAppr = payOrder.AdDateOfAppr, 
                DateStart = payOrder.AdDateStart,
                DateEnd = payOrder.AdDateEnd, 
                LinkDoc = payOrder.AcLinkDoc, 
                RegNo = payOrder.AcRegNo,
                SetOfIncome = payOrder.AcSetOfIncome, 
                MunicipCode = payOrder.AcMunicipCode, 
                LnkKeySetOff = payOrder.AcLnkKeySetOff,
                Currency = payOrder.AcCurrency,
                BankNo = payOrder.AnBankNo,
                Grouped = payOrder.AcGrouped,
                OldStatus = payOrder.AcOldStatus,
                ExistsNote = payOrder.AcExistsNote,
                Note = payOrder.AcNote,
                LinkDocTrans = payOrder.AcLinkDocTrans,
                TypeOfPayOrd = payOrder.AcTypeOfPayOrd,
                InputAccount = payOrder.AcInputAccount,
                BudgetUserAccount = payOrder.AcBudgetUserAccount,
                InputCode = payOrder.AcInputCode,
                Way = payOrder.AcWay,
                ReferenceDebt = payOrder.AcReferenceDebt,
                ReferenceCred = payOrder.AcReferenceCred,
                RefControlDebt = payOrder.AcReferenceDebt,
                RefControlCred = payOrder.AcReferenceCred,
                UpnRFCode = payOrder.AcUpnRFCode,
                QId = payOrder.AnQId,
                PrsnIncome = payOrder.AcPrsnIncome,
                MethodOfExecution = payOrder.AcMethodOfExecution,
                UJPDocID = payOrder.AcUJPDocID,
                CreditorAcct3Orig = payOrder.AcCreditorAcct3Orig                
            };
        }



    }
}
