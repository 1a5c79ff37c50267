/*
 * Fills a DbCommand's parameter collection for two SQL Server stored-procedure calls about a move
 * document. AddParamsUpdate builds the full set sent when a document is saved, and
 * AddParamsGetDefaults builds the set through which the server returns default values for a
 * document type. Both only append SqlParameter objects and never run the command, so the caller
 * executes it and then reads InputOutput and Output values back from command.Parameters by name.
 * AddParamsUpdate draws on request values in InvoiceUpdateData, fixed literals, and values in
 * MoveDefaultsModel and VpaSysParam; several of their fields share names with outputs of
 * AddParamsGetDefaults, such as @cIssuerStock or @nRoundItem. IsSale maps the document author to
 * the one-character flag sent as @ciSale.
 */
using Microsoft.Data.SqlClient;
using static SELTATIX.Contracts.Enums.Localization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Models;
using System;
using System.Data;
using System.Data.Common;


namespace LanreVex.WebApiDomain.Helpers;

public static class MoveUpdateProcedureParams
{
    /// <summary>
    /// Appends the parameters for the save procedure. The data, defaults and sysParam objects are
    /// dereferenced without checks, so a null for any of them throws NullReferenceException, and
    /// parameters added before that point stay in the collection. The method only appends, so
    /// calling it twice on one command leaves every name in the collection twice; use a fresh
    /// command or clear Parameters first. Each name must match the procedure's own parameter name
    /// exactly.
    /// </summary>
    public static void AddParamsUpdate(DbCommand command, InvoiceUpdateData data, MoveDefaultsModel defaults, int clerkId, Code loc, VpaSysParam sysParam, bool isInsert = false)
    {
        // These first parameters use new SqlParameter(name, value), so SqlClient infers type and
        // size from the value and the direction stays Input. isInsert defaults to false, so a
        // caller that omits it sends "F"; passing true sends "T".
        command.Parameters.Add(new SqlParameter("@ciIsInsertItem", isInsert ? "T" : "F"));
        // The cast to object lets ?? choose DBNull.Value, so a null Author reaches SQL as NULL.
        // The same Author also decides @ciSale through IsSale a few lines below.
        command.Parameters.Add(new SqlParameter("@ciAuthor", data.Author ?? (object)DBNull.Value));
        command.Parameters.Add(new SqlParameter("@ciCheckAuthor", "T"));
        // clerkId is sent here, again as @nClerk, and as @nNoteClerk when data.UpdateNoteClerk is
        // true, so one argument sets all three user parameters.
        command.Parameters.Add(new SqlParameter("@niUserId", clerkId));
        command.Parameters.Add(new SqlParameter("@ciDocType", data.DocType));
        // Like @ciCheckAuthor, @ciCheckWayOfSale, @ciOL and @ciBuyerLimitCtrl, this flag is a
        // fixed literal. None of them is exposed as an argument, so changing one changes the call
        // for every caller.
        command.Parameters.Add(new SqlParameter("@ciSetDateVAT", "F"));
        // IsSale compares exactly and case-sensitively: an Author of "PrometPOS" yields "T", while
        // "prometpos", null or any unlisted author yields "F".
        command.Parameters.Add(new SqlParameter("@ciSale", IsSale(data.Author)));
        command.Parameters.Add(new SqlParameter("@ciCheckWayOfSale", "T"));
        command.Parameters.Add(new SqlParameter("@ciOL", "T"));
        command.Parameters.Add(new SqlParameter("@ciBuyerLimitCtrl", "F"));
        // CreateParameter takes the name, SQL type, size, value and direction in that order. This
        // typed Float input is fixed at 0 with size 0, the same size passed for the other
        // fixed-width numeric types.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@niLimit", SqlDbType.Float, 0, 0, ParameterDirection.Input));
        // A constant date, the same on every call, is sent here; nothing from data reaches this
        // parameter.
        command.Parameters.Add(new SqlParameter("@diDateVATOld", new DateTime(1899, 12, 30)));
        // The loc code is turned into text with Localization.CodeToString, the same conversion
        // AddParamsGetDefaults uses, so both calls send the same localization text for the same
        // code.
        command.Parameters.Add(new SqlParameter("@ciLocalisation", Localization.CodeToString(loc)));
        command.Parameters.Add(new SqlParameter("@ciAddForm", "F"));
        // Receiver and issuer ids go to two parameters each: this Input pair and the InputOutput
        // @cReceiver and @cIssuer further down. A null id becomes an empty string rather than NULL
        // in all four.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@ciReceiver", SqlDbType.NVarChar, 30, data.ReceiverId != null ? data.ReceiverId : string.Empty, ParameterDirection.Input));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@ciIssuer", SqlDbType.NVarChar, 30, data.IssuerId != null ? data.IssuerId : string.Empty, ParameterDirection.Input));

        // InputOutput parameters send a value and can hold a different one after execution, so the
        // caller reads the resulting @cKey from command.Parameters. A null AcKey is sent as NULL.
        // @cKeyView always starts empty, so any text it holds afterwards was set by the procedure.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cKey", SqlDbType.NVarChar, 13, data.AcKey ?? (object)DBNull.Value, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cKeyView", SqlDbType.NVarChar, 15, "", ParameterDirection.InputOutput));
        // WayOfSale falls back to "K" only when it is null; an empty string is not null and is
        // sent as it is. The parameter is Char with size 1.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cWayOfSale", SqlDbType.Char, 1, data.WayOfSale != null ? data.WayOfSale : "K", ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCurrency", SqlDbType.NVarChar, 3, data.Currency ?? (object)DBNull.Value, ParameterDirection.InputOutput));
        // An exchange rate that is null or 0 is replaced by 1, so zero never reaches the procedure
        // here. For example FxRate 0 sends 1, FxRate null sends 1, and FxRate 2.5 sends 2.5
        // unchanged.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFXRate", SqlDbType.Float, 0, data.FxRate == null || data.FxRate == 0 ? (object)1 : data.FxRate, ParameterDirection.InputOutput));
        // data.Date is the only date here with no fallback, and it is the last fallback for the
        // VAT, invoice and due dates below. The size argument is null for these DateTime
        // parameters.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDate", SqlDbType.DateTime, null, data.Date, ParameterDirection.InputOutput));
        // The VAT date falls back twice: TaxDate, else InvoiceDate, else Date. With TaxDate null
        // and InvoiceDate set, the invoice date is sent; with both null, Date is sent. @dDateInv
        // uses the shorter InvoiceDate-then-Date chain, so the two parameters carry the same value
        // whenever TaxDate is null.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateVAT", SqlDbType.DateTime, null, data.TaxDate ?? (data.InvoiceDate ?? data.Date), ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateInv", SqlDbType.DateTime, null, data.InvoiceDate ?? data.Date, ParameterDirection.InputOutput));
        // Status drives two parameters. Here only "P" gives "T" and every other value, null
        // included, gives "F"; @cVerifyStatus later sends Status itself, or "N" when it is null.
        // So Status "P" sends the pair "T" and "P", and a null Status sends "F" and "N".
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cVerifiedPrices", SqlDbType.Char, 1, data.Status == "P" ? "T" : "F", ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cIssuer", SqlDbType.NVarChar, 30, data.IssuerId != null ? data.IssuerId : string.Empty, ParameterDirection.InputOutput));
        // Issuer and receiver stock, price rate, retail sale and the six money totals come from
        // defaults rather than from the request, so the MoveDefaultsModel must be filled before
        // this method is called.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cIssuerStock", SqlDbType.Char, 1, defaults.IssuerStock, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cReceiver", SqlDbType.NVarChar, 30, data.ReceiverId != null ? data.ReceiverId : string.Empty, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cReceiverStock", SqlDbType.Char, 1, defaults.ReceiverStock, ParameterDirection.InputOutput));
        // ThirdPartyId follows the issuer and receiver rule: null becomes an empty string.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPrsn3", SqlDbType.NVarChar, 30, data.ThirdPartyId != null ? data.ThirdPartyId : string.Empty, ParameterDirection.InputOutput));
        // @cContactPrsn always starts empty; any value after execution comes from the procedure.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cContactPrsn", SqlDbType.NVarChar, 255, "", ParameterDirection.InputOutput));

        // Department uses IsNullOrWhiteSpace, so text made only of spaces, such as "   ", is sent
        // as an empty string. Issuer, receiver and third-party ids only test for null, so spaces
        // in them pass through unchanged.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDept", SqlDbType.NVarChar, 30, !string.IsNullOrWhiteSpace(data.Department) ? data.Department : string.Empty, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDeptOut", SqlDbType.NVarChar, 30, "", ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCostDrvOut", SqlDbType.NVarChar, 16, "", ParameterDirection.InputOutput));
        // Order and order-form numbers use ?? with DBNull, so null goes as NULL while an empty
        // string goes as an empty string. Their dates on the following lines do the same through
        // an explicit null test.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDoc1", SqlDbType.NVarChar, 50, data.Order ?? (object)DBNull.Value, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateDoc1", SqlDbType.DateTime, null, data.OrderDate != null ? data.OrderDate : DBNull.Value, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDoc2", SqlDbType.NVarChar, 50, data.OrderForm ?? (object)DBNull.Value, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateDoc2", SqlDbType.DateTime, null, data.OrderFormDate != null ? data.OrderFormDate : DBNull.Value, ParameterDirection.InputOutput));
        // Statement uses IsNullOrEmpty, so both null and "" become NULL, while whitespace-only
        // text is still sent. @cRefNo1 and @cRefNo2 further down follow the same rule.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cStatement", SqlDbType.NVarChar, 400, string.IsNullOrEmpty(data.Statement) ? DBNull.Value : data.Statement, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPriceRate", SqlDbType.Char, 1, defaults.PriceRate, ParameterDirection.InputOutput));
        // A null payment method goes as NULL, whereas a null delivery type on the next line goes
        // as an empty string.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPayMethod", SqlDbType.NVarChar, 3, data.PaymentMethodId ?? (object)DBNull.Value, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDelivery", SqlDbType.NVarChar, 2, data.DeliveryType != null ? data.DeliveryType : string.Empty, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cForm", SqlDbType.NVarChar, 3, "", ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cInvoiceForm", SqlDbType.NVarChar, 3, "", ParameterDirection.InputOutput));
        // data.Days is sent as given, with no fallback or range check in this method.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nDaysForPayment", SqlDbType.Int, 0, data.Days, ParameterDirection.InputOutput));
        // The due date falls back to the document date when DateDue is null, so such a document is
        // sent as due on its own date.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateDue", SqlDbType.DateTime, null, data.DateDue ?? data.Date, ParameterDirection.InputOutput));
        // Rounding settings come from sysParam: AnRoundT goes to @nRoundItem and AnRoundValue to
        // @nRoundValue, and later AnRoundTfc, AnRoundValueOc and AnRoundPrice go to their own
        // parameters. This method sets no precision or scale on them, unlike the money parameters.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoundItem", SqlDbType.Decimal, 0, sysParam.AnRoundT, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoundValue", SqlDbType.Decimal, 0, sysParam.AnRoundValue, ParameterDirection.InputOutput));

        // Local helper for the six money totals. It makes each an InputOutput Decimal and then
        // sets precision 19 and scale 4, which allows up to 15 digits before the decimal point and
        // 4 after. The lambda captures command, so it appends to the same collection as the calls
        // around it.
        Action<string, object> AddMoneyParam = (name, value) =>
        {
            var param = ProcedureHelper.CreateParameter(name, SqlDbType.Decimal, 0, value, ParameterDirection.InputOutput);
            // Precision and scale are assigned after CreateParameter returns, so they hold
            // whatever that call set. A value with more than four decimal places, such as
            // 12.34567, cannot be held exactly at scale 4.
            param.Precision = 19; param.Scale = 4;
            command.Parameters.Add(param);
        };

        // Each total starts from defaults and, being InputOutput, may hold a different value once
        // the command has run.
        AddMoneyParam("@nValue", defaults.Value);
        AddMoneyParam("@nVAT", defaults.VAT);
        AddMoneyParam("@nDiscount", defaults.Discount);
        AddMoneyParam("@nForPay", defaults.ForPay);
        AddMoneyParam("@nCurrValue", defaults.CurrValue);
        AddMoneyParam("@nRebate", defaults.Rebate);

        command.Parameters.Add(ProcedureHelper.CreateParameter("@cLimitDuty", SqlDbType.NVarChar, 8, "", ParameterDirection.InputOutput));
        // @nClerk sends clerkId and, as an InputOutput parameter, may hold a different value after
        // execution.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nClerk", SqlDbType.Int, 0, clerkId, ParameterDirection.InputOutput));
        // Output parameters send no value; the "" or DBNull given only fills the slot until
        // execution. For text outputs the declared size bounds how much returned text the
        // parameter can hold, for example 3 characters for @cCode1.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCode1", SqlDbType.NVarChar, 3, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCode2", SqlDbType.NVarChar, 3, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCode3", SqlDbType.NVarChar, 3, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPayPurpose1", SqlDbType.NVarChar, 25, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPayPurpose2", SqlDbType.NVarChar, 25, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPayPurpose3", SqlDbType.NVarChar, 25, "", ParameterDirection.Output));
        // RefCode goes to @cRefNo1 and RefNumber to @cRefNo2, while @cRefNo3 and @cRefNo4 further
        // down are Output only.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRefNo1", SqlDbType.NVarChar, 35, string.IsNullOrEmpty(data.RefCode) ? DBNull.Value : data.RefCode, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRefNo2", SqlDbType.NVarChar, 35, string.IsNullOrEmpty(data.RefNumber) ? DBNull.Value : data.RefNumber, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cContactPrsn3", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        // @nTransport, @nDuty, @nDirectCost, @nIncTax, @nVATIn and @nVATBase all start at 0 as
        // Money InputOutput values, so the request never supplies them; any other figure in them
        // after execution was set by the procedure.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nTransport", SqlDbType.Money, 0, 0, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nDuty", SqlDbType.Money, 0, 0, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nDirectCost", SqlDbType.Money, 0, 0, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nIncTax", SqlDbType.Money, 0, 0, ParameterDirection.InputOutput));
        // @cPosted always starts as "F".
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPosted", SqlDbType.Char, 1, "F", ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cTransPaperForm", SqlDbType.NVarChar, 3, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nVATIn", SqlDbType.Money, 0, 0, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cParity", SqlDbType.NVarChar, 3, string.Empty, ParameterDirection.InputOutput));
        // DeliveryPlace goes to @cParityPost, with null becoming an empty string, while @cParity
        // itself always starts empty.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cParityPost", SqlDbType.NVarChar, 13, data.DeliveryPlace != null ? data.DeliveryPlace : string.Empty, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cParityType", SqlDbType.Char, 1, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDutyTran", SqlDbType.Char, 1, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nVATBase", SqlDbType.Money, 0, 0, ParameterDirection.InputOutput));
        // @nBnkAcctNo is sent as 1 on every call.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nBnkAcctNo", SqlDbType.Int, 0, 1, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCreatFromWO", SqlDbType.Char, 1, "", ParameterDirection.Output));
        // ExpectedDeliveryDate is sent through @dDateBeforeVAT, and a null date goes as NULL.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateBeforeVAT", SqlDbType.DateTime, null, data.ExpectedDeliveryDate != null ? data.ExpectedDeliveryDate : DBNull.Value, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cISOCountry", SqlDbType.NVarChar, 3, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cTriangTrans", SqlDbType.Char, 1, 0, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cAcctClaimLiab", SqlDbType.NVarChar, 13, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cVATAttType", SqlDbType.NVarChar, 2, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dVATAttDate", SqlDbType.DateTime, null, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCreatePayOrd", SqlDbType.Char, 1, "", ParameterDirection.Output));
        // When UpdateNoteClerk is false the parameter is NULL, and otherwise it carries clerkId.
        // The (object) cast lets the conditional mix an int with DBNull.Value. For example clerkId
        // 42 with UpdateNoteClerk true sends 42.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nNoteClerk", SqlDbType.Int, 0, data.UpdateNoteClerk ? (object)clerkId : DBNull.Value, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateDDVPay", SqlDbType.DateTime, null, DBNull.Value, ParameterDirection.Output));
        // Size -1 is the SqlClient marker for nvarchar(max), so the note text has no length cap
        // here. @cNote2 and @cNote3 are always empty inputs, and @cInternalNote below uses -1 as
        // an output.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cNote", SqlDbType.NVarChar, -1, data.Note ?? (object)DBNull.Value, ParameterDirection.Input));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cNote2", SqlDbType.NVarChar, -1, "", ParameterDirection.Input));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cNote3", SqlDbType.NVarChar, -1, "", ParameterDirection.Input));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cContractNo", SqlDbType.NVarChar, 30, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cIDBCState", SqlDbType.NVarChar, 2, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRoundVATOnDoc", SqlDbType.Char, 1, "F", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRefNo3", SqlDbType.NVarChar, 35, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRefNo4", SqlDbType.NVarChar, 35, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPackNum", SqlDbType.NVarChar, 30, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDocTypePayOrd", SqlDbType.NVarChar, 4, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDocTypePayOrdFgn", SqlDbType.NVarChar, 4, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nOurBankAcctNo", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cInternalNote", SqlDbType.NVarChar, -1, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFgnBankNo", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cVerifyStatus", SqlDbType.Char, 1, data.Status ?? "N", ParameterDirection.InputOutput));
        // Signers are sent as 0 in both directions' starting values, and their signing dates are
        // Output only.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nSigner1", SqlDbType.Int, 0, 0, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dSigned1", SqlDbType.DateTime, null, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nSigner2", SqlDbType.Int, 0, 0, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dSigned2", SqlDbType.DateTime, null, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nSigner3", SqlDbType.Int, 0, 0, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dSigned3", SqlDbType.DateTime, null, DBNull.Value, ParameterDirection.Output));

        // The ten @cFieldS, ten @nFieldN and four @dFieldD parameters are all Output, so this call
        // never lets the request set them.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFieldSA", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFieldSB", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFieldSC", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFieldSD", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFieldSE", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFieldSF", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFieldSG", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFieldSH", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFieldSI", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFieldSJ", SqlDbType.NVarChar, 255, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFieldNA", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFieldNB", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFieldNC", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFieldND", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFieldNE", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFieldNF", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFieldNG", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFieldNH", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFieldNI", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFieldNJ", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dFieldDA", SqlDbType.DateTime, null, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dFieldDB", SqlDbType.DateTime, null, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dFieldDC", SqlDbType.DateTime, null, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dFieldDD", SqlDbType.DateTime, null, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFiskPrintNo", SqlDbType.NVarChar, 20, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFiskPrintNoS", SqlDbType.NVarChar, 20, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cTransportCalcType", SqlDbType.Char, 1, "", ParameterDirection.Output));
        // @cError starts as NULL with room for 1024 characters, and @cStatus starts as "T". Both
        // are InputOutput, so after execution they must be read from command.Parameters rather
        // than assumed from these starting values.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cError", SqlDbType.NVarChar, 1024, DBNull.Value, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", SqlDbType.NVarChar, 2, "T", ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cUPNReference", SqlDbType.NVarChar, 3, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cUPNCode", SqlDbType.NVarChar, 4, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cUPNControlNum", SqlDbType.NVarChar, 2, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cProc", SqlDbType.NVarChar, 3, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoundItemFC", SqlDbType.Decimal, 0, sysParam.AnRoundTfc, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@pcDeliveryUnderART163A", SqlDbType.NVarChar, 2, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoundValueOC", SqlDbType.Decimal, 0, sysParam.AnRoundValueOc, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoundPrice", SqlDbType.Decimal, 0, sysParam.AnRoundPrice, ParameterDirection.InputOutput));
        // These four inputs are always sent as NULL.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nLicensesBase", SqlDbType.Money, 0, DBNull.Value, ParameterDirection.Input));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nLicensesVAT", SqlDbType.Money, 0, DBNull.Value, ParameterDirection.Input));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cECL", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Input));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cUJPDocId", SqlDbType.NVarChar, 140, DBNull.Value, ParameterDirection.Input));
        // The three fiscal sales-book values, like @cProtocol further down, are passed straight
        // from data with no fallback.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFiscSalesBookDocNo", SqlDbType.NVarChar, 20, data.FiscSalesBookDocNo, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFiscSalesBookSerNo", SqlDbType.NVarChar, 12, data.FiscSalesBookSerNo, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cFiscSalesBookSetNo", SqlDbType.NVarChar, 2, data.FiscSalesBookSetNo, ParameterDirection.InputOutput));
        // @p_HasNoAuthorisation, @p_EntityType, @p_UniqueId and @p_PermissionName are Output only,
        // so they can be read from command.Parameters after execution.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_HasNoAuthorisation", SqlDbType.Char, 1, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_EntityType", SqlDbType.NVarChar, 50, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_UniqueId", SqlDbType.NVarChar, 50, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_PermissionName", SqlDbType.NVarChar, 50, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nReversechargeCoefficient", SqlDbType.Float, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cTransporter", SqlDbType.NVarChar, 30, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cVehicleRegistrationNumber", SqlDbType.NVarChar, 30, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cTrailerRegistrationNumber", SqlDbType.NVarChar, 30, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cLoyaltyCard", SqlDbType.NVarChar, 30, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRetailSale", SqlDbType.Char, 1, defaults.RetailSale, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoomTableID", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nOurBankAcctNoFgn", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));

        // The plain new SqlParameter form returns here for several inputs: @p_cOldIssuer is always
        // empty and @p_cInsertedFrom is always "W".
        command.Parameters.Add(new SqlParameter("@p_cOldIssuer", ""));
        command.Parameters.Add(new SqlParameter("@p_cInsertedFrom", "W"));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cMoveTranType", SqlDbType.NVarChar, 20, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCostDutyCalcType", SqlDbType.Char, 1, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dTransportDate", SqlDbType.DateTime, null, DBNull.Value, ParameterDirection.Output));
        // CorrType, BuyerCostCenterId, BuyerID and SpecPayment use IsNullOrEmpty with an
        // empty-string fallback, so null goes as "" rather than NULL. BuyerIdDef,
        // BuyerCostCenterIdDef and AdvancePaymentDate instead use a null test with DBNull, so null
        // goes as NULL.
        command.Parameters.Add(new SqlParameter("@cCorrType", !string.IsNullOrEmpty(data.CorrType) ? data.CorrType : string.Empty));
        command.Parameters.Add(new SqlParameter("@cVATPaidByOurComp", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cDutyPaidByOurComp", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cBuyerCostCenterId", !string.IsNullOrEmpty(data.BuyerCostCenterId) ? data.BuyerCostCenterId : string.Empty));
        // @nQid is an InputOutput Int that starts as NULL, while @p_nMoveQId and the other QId
        // parameters further down are Output only.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nQid", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.InputOutput));
        command.Parameters.Add(new SqlParameter("@cExcisePaidByOurComp", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cTaxIdentificationCardNum", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cBuyerId", !string.IsNullOrEmpty(data.BuyerID) ? data.BuyerID : string.Empty));
        command.Parameters.Add(new SqlParameter("@cBuyerIdDef", data.BuyerIdDef != null ? data.BuyerIdDef : DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cBuyerCostCenterIdDef", data.BuyerCostCenterIdDef != null ? data.BuyerCostCenterIdDef : DBNull.Value));
        command.Parameters.Add(new SqlParameter("@dAdvancePaymentDate", data.AdvancePaymentDate != null ? data.AdvancePaymentDate : DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cSpecPayment", !string.IsNullOrEmpty(data.SpecPayment) ? data.SpecPayment : string.Empty));
        command.Parameters.Add(new SqlParameter("@cStockStartInventory", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cSetOfDeal", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@nVATPart", DBNull.Value));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@p_nMoveQId", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cProtocol", SqlDbType.NVarChar, 10, data.Protocol, ParameterDirection.InputOutput));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cAddress", SqlDbType.NVarChar, 256, "", ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPost", SqlDbType.NVarChar, 13, "", ParameterDirection.Output));
        // @cIsVATCorrection is always "F".
        command.Parameters.Add(new SqlParameter("@cIsVATCorrection", "F"));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nIssuerQId", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nReceiverQId", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nPrsn3QId", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nDeptQId", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nDeptOutQId", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nCostDrvOutQId", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nSelfInvoice", SqlDbType.SmallInt, 0, DBNull.Value, ParameterDirection.Output));
        // The inputs from @cInvoiceType to @dDateStart are all sent as NULL on every call.
        command.Parameters.Add(new SqlParameter("@cInvoiceType", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cTransactionType", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cFlammable", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cEscortRequired", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cOwnVehicle", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@nWeightBrutto", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@nVolume", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cDriver", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cDriverEmail", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cDriverPhone", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@cDriversLicenceNo", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@dDeliveryTime", DBNull.Value));
        command.Parameters.Add(new SqlParameter("@dDateStart", DBNull.Value));
    }
    /// <summary>
    /// Appends the parameters for the defaults procedure: four inputs with document type, user id,
    /// user name and localization, then a long list of Output parameters that all start as
    /// DBNull.Value. After execution the caller reads the returned defaults from command.Parameters
    /// by name. Like AddParamsUpdate it only appends, so it needs a command that does not already
    /// hold these names.
    /// </summary>
    public static void AddParamsGetDefaults(DbCommand command, string docType, int clerkId, string clerkUsername, Code loc)
    {
        // docType here and data.DocType in AddParamsUpdate both go to the input @ciDocType, while
        // @cDocType below is an output that returns a document type value.
        command.Parameters.Add(new SqlParameter("@ciDocType", docType));
        command.Parameters.Add(new SqlParameter("@niUserID", clerkId));
        command.Parameters.Add(new SqlParameter("@ciUserName", clerkUsername));
        command.Parameters.Add(new SqlParameter("@ciLocalisation", Localization.CodeToString(loc)));
        // The sizes on these Output strings bound each returned value, for example 13 characters
        // for @cKey and 15 for @cKeyView, the same sizes AddParamsUpdate uses when it sends those
        // keys as InputOutput.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDocType", SqlDbType.NVarChar, 4, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cKey", SqlDbType.NVarChar, 13, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cKeyView", SqlDbType.NVarChar, 15, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nClerk", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDept", SqlDbType.NVarChar, 30, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDeptOut", SqlDbType.NVarChar, 30, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cIssuer", SqlDbType.NVarChar, 30, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cReceiver", SqlDbType.NVarChar, 30, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPrsn3", SqlDbType.NVarChar, 30, DBNull.Value, ParameterDirection.Output));
        // @cNote is capped at 4000 characters here, whereas AddParamsUpdate sends @cNote with size
        // -1.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cNote", SqlDbType.NVarChar, 4000, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDate", SqlDbType.DateTime, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateInv", SqlDbType.DateTime, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateVAT", SqlDbType.DateTime, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateDue", SqlDbType.DateTime, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCurrency", SqlDbType.NVarChar, 3, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nNoteClerk", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nFxRate", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nBnkAcctNo", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nDaysForPayment", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPriceRate", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cWayOfSale", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPosted", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cTriangTrans", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cVATAttType", SqlDbType.NVarChar, 2, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cAcctClaimLiab", SqlDbType.NVarChar, 13, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRoundVATOnDoc", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoundValue", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoundItem", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cReceiverStock", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cIssuerStock", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cVerifiedPrices", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRefNo3", SqlDbType.NVarChar, 35, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRefNo4", SqlDbType.NVarChar, 35, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cIsoCountry", SqlDbType.NVarChar, 3, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cStatement", SqlDbType.NVarChar, 400, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cPayMethod", SqlDbType.NVarChar, 3, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDelivery", SqlDbType.NVarChar, 2, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cParity", SqlDbType.NVarChar, 3, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cParityPost", SqlDbType.NVarChar, 13, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cParityType", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDoc1", SqlDbType.NVarChar, 50, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateDoc1", SqlDbType.DateTime, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDoc2", SqlDbType.NVarChar, 50, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@dDateDoc2", SqlDbType.DateTime, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRefNo1", SqlDbType.NVarChar, 35, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRefNo2", SqlDbType.NVarChar, 35, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDutyTran", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCode1", SqlDbType.NVarChar, 2, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCode2", SqlDbType.NVarChar, 2, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCode3", SqlDbType.NVarChar, 2, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cInvoiceForm", SqlDbType.NVarChar, 3, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDocTypePayOrd", SqlDbType.NVarChar, 4, DBNull.Value, ParameterDirection.Output));
        // The money outputs from @nValue to @nCurrValue are plain Decimal, with no precision or
        // scale set in this method, unlike the 19,4 money parameters in AddParamsUpdate. The list
        // also includes @nExcise, @nCalcSum and @nCalcDiscPrc, which AddParamsUpdate does not
        // send.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nValue", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nVAT", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nExcise", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nDiscount", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nCalcSum", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nCalcDiscPrc", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nForPay", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nCurrValue", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCreatePayOrd", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cDocTypePayOrdFgn", SqlDbType.NVarChar, 4, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nOurBankAcctNo", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cTransportCalcType", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        // @cError and @cStatus are Output here, with the same 1024 and 2 sizes as in
        // AddParamsUpdate, so the caller can inspect them after running the defaults procedure.
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cError", SqlDbType.NVarChar, 1024, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cStatus", SqlDbType.NVarChar, 2, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoundItemFC", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoundValueOC", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nRoundPrice", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nReversechargeCoefficient", SqlDbType.Float, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cRetailSale", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nOurBankAcctNoFgn", SqlDbType.Int, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCostDrvOut", SqlDbType.NVarChar, 30, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cMoveTranType", SqlDbType.NVarChar, 20, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cCostDutyCalcType", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@cStockStartInventory", SqlDbType.Char, 1, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nVATPart", SqlDbType.Decimal, 0, DBNull.Value, ParameterDirection.Output));
        command.Parameters.Add(ProcedureHelper.CreateParameter("@nSelfInvoice", SqlDbType.SmallInt, 0, DBNull.Value, ParameterDirection.Output));
    }

    public static string IsSale(string author)
    {
        if (author == "PrometIzd" || author == "PrometPOS" || author == "OrdersBuyer" || author == "PrometDaniAvansi") {
            return "T";
        } else {
            return "F";
        }
    }
}
