using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public sealed class PayOrderCreateType
    {
        public const string TypeF = "F";
    }

    public sealed class PayOrderDefaultExistNote
    {
        public const string NoteT = "T";
    }

    /// <summary>
    /// Allowed codes for the debtor reference on a pay order.
    /// </summary>
    public sealed class PayOrderBankAcctDebitorRef
    {
        public const string Purpose_I = "I";
        public const string One = "1";
        public const string Two = "2";
        public const string Three = "3";
        public const string Four = "4";
    }

    /// <summary>
    /// Tells whether a pay order already exists for the document with this key.
    /// </summary>
    public class PayOrderMoveCheck
    {
        public string AcKey { get; set; }
        public bool IsPayorderExist { get; set; }
    }

    /// <summary>
    /// Allowed codes for the purpose reference on a pay order.
    /// </summary>
    public sealed class PayOrderPurposeRef
    {
        public const string Purpose_I = "I";
        public const string One = "1";
        public const string Two = "2";
    }

    /// <summary>
    /// Payment order, with dates carried both as strings and as nullable DateTime values.
    /// </summary>
    public class PayOrder
    {
        public string AcKey { get; set; }
        public string AcKeyView { get; set; }
        public string DocType { get; set; }
        /// <summary>
        /// Text form of Date, set alongside it.
        /// </summary>
        public string DateString { get; set; }
        public DateTime? Date { get; set; }

        /// <summary>
        /// Identifikator smjera prometa:
        /// I - izlazni
        /// U - ulazni
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Tekstualni opis acType polja
        /// </summary>
        public string TypeText { get; set; }

        /// <summary>
        /// Status naloga
        /// N - u pripremi
        /// R - na ispravku
        /// P - na plaćanju
        /// O - poslan
        /// M - sadrži greške
        /// S - realiziran
        /// T - sadrži upozorenja
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Tekstualni opis acStatus polja
        /// </summary>
        public string StatusText { get; set; }

        /// <summary>
        /// Identifikator poslovnog partnera
        /// </summary>
        public string SubjectId { get; set; }
        /// <summary>
        /// Non-nullable, so it binds as 0 when absent.
        /// </summary>
        public int SubjAcct { get; set; }
        public string SubjAcctText { get; set; }

        public string DateDueString { get; set; }

        /// <summary>
        /// Datum valute na koji se vrši plaćanje obveze
        /// </summary>
        public DateTime? DateDue { get; set; }

        /// <summary>
        /// Banka
        /// </summary>
        public string BankBranch { get; set; }

        /// <summary>
        /// Dužnik platitelj
        /// </summary>
        public string Debitor1 { get; set; }

        /// <summary>
        /// Dužnik ulica i kućni broj
        /// </summary>
        public string Debitor2 { get; set; }

        /// <summary>
        /// Dužnik mjesto
        /// </summary>
        public string Debitor3 { get; set; }

        /// <summary>
        /// Dužnik - osnivač
        /// </summary>
        public string Debitor23 { get; set; }

        /// <summary>
        /// Broj računa dužnika
        /// </summary>
        public string DebtorAcct1 { get; set; }

        /// <summary>
        /// Opis računa dužnika
        /// </summary>
        public string DebtorAcct1Text { get; set; }

        /// <summary>
        /// Poziv na broj dužnika pozivatelja
        /// </summary>
        public string DebtorAcct2 { get; set; }

        /// <summary>
        /// Poziv na broj dužnika primatelja
        /// </summary>
        public string DebtorAcct3 { get; set; }

        /// <summary>
        /// Svrha doznake - riječima
        /// </summary>
        public string PayPurpose1 { get; set; }

        /// <summary>
        /// Svrha doznake - brojem
        /// </summary>
        public string PayPurpose2 { get; set; }

        /// <summary>
        /// Svrha doznake - nabava
        /// </summary>
        public string PayPurpose3 { get; set; }

        /// <summary>
        /// Primatelj
        /// </summary>
        public string Creditor1 { get; set; }

        /// <summary>
        /// Primatelj ulica i kućni broj
        /// </summary>
        public string Creditor2 { get; set; }

        /// <summary>
        /// Primatelj mjesto
        /// </summary>
        public string Creditor3 { get; set; }

        /// <summary>
        /// Broj računa primatelja, IBAN
        /// </summary>
        public string CreditorAcct1 { get; set; }

        /// <summary>
        /// Pozivatelj na broj
        /// </summary>
        public string CreditorAcct2 { get; set; }

        /// <summary>
        /// Primatelj poziva na broj
        /// </summary>
        public string CreditorAcct3 { get; set; }

        /// <summary>
        /// Šifra namjene
        /// </summary>
        public string Code1 { get; set; }

        /// <summary>
        /// Šifra namjene
        /// </summary>
        public string Code2 { get; set; }

        /// <summary>
        /// Šifra namjene
        /// </summary>
        public string Code3 { get; set; }

        /// <summary>
        /// Iznos plaćanja
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Riječima iznos
        /// </summary>
        public string AmountTxt { get; set; }

        /// <summary>
        /// Mjesto plaćanja
        /// </summary>
        public string PlaceDate { get; set; }

        /// <summary>
        /// Ključ za povezivanje datoteka PayOrder/PayOrderLink/PayOrderDistrib
        /// </summary>
        public string LnkKey { get; set; }

        /// <summary>
        /// Prioritet trasiranja plaćanja: 1-9
        /// </summary>
        public string Priority { get; set; }

        /// <summary>
        /// Datum valutiranja
        /// </summary>
        public string DateOfApprString { get; set; }

        /// <summary>
        /// Datum valutiranja
        /// </summary>
        public DateTime? DateOfAppr { get; set; }

        /// <summary>
        /// Dan od kojeg prihodi kasne
        /// </summary>
        public DateTime? DateStart { get; set; }

        /// <summary>
        /// Dan do kojeg se bilježe kašnjenja prihoda
        /// </summary>
        public DateTime? DateEnd { get; set; }

        /// <summary>
        /// Broj dokumenta
        /// </summary>
        public string LinkDoc { get; set; }

        /// <summary>
        /// Registarski broj dužnika
        /// </summary>
        public string RegNo { get; set; }

        /// <summary>
        /// Sifr. autonomije ili grada iz koje prihod dolazi ili
        /// u koju se prihod uplaćuje
        /// </summary>
        public string SetOfIncome { get; set; }

        /// <summary>
        /// Sifra primitaka/izdataka iz nadleznog proračuna;
        /// precrtava se tamo gdje ne ide
        /// </summary>
        public string MunicipCode { get; set; }

        /// <summary>
        /// Sifra primitaka iz nadležnog proracuna
        /// </summary>
        public string LnkKeySetOff { get; set; }

        /// <summary>
        /// Valuta
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// Šifra banke
        /// </summary>
        public int? BankNo { get; set; }

        /// <summary>
        /// Prebačen u stavke na plaćanju
        /// N - ne
        /// D - da
        /// </summary>
        public string Grouped { get; set; }

        /// <summary>
        /// Prethodni status naloga
        /// </summary>
        public string OldStatus { get; set; }

        /// <summary>
        /// Postoji napomena
        /// P - postoji napomena
        /// N - ne postoji napomena
        /// T - jedna je stavka templated
        /// </summary>
        public string ExistsNote { get; set; }

        /// <summary>
        /// Napomena stavke
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// Transaction reference of the linked document.
        /// </summary>
        public string LinkDocTrans { get; set; }

        /// <summary>
        /// Loko/non-loko
        /// </summary>
        public string TypeOfPayOrd { get; set; }

        /// <summary>
        /// Broj računa naručioca
        /// </summary>
        public string InputAccount { get; set; }

        /// <summary>
        /// Broj računa korisnika proračuna
        /// </summary>
        public string BudgetUserAccount { get; set; }

        /// <summary>
        /// Šifra unosa
        /// </summary>
        public string InputCode { get; set; }

        /// <summary>
        /// Način izvršenja
        /// </summary>
        public string Way { get; set; }

        /// <summary>
        /// Referenca modela na strani duznika
        /// </summary>
        public string ReferenceDebt { get; set; }

        /// <summary>
        /// Referenca modela na strani primatelja
        /// </summary>
        public string ReferenceCred { get; set; }

        /// <summary>
        /// Kontrolna referenca na strani duznika
        /// </summary>
        public string RefControlDebt { get; set; }

        /// <summary>
        /// Kontrolna referenca na strani primatelja
        /// </summary>
        public string RefControlCred { get; set; }

        /// <summary>
        /// Oznaka definicije specijalnih svrha uplate HUB
        /// </summary>
        public string UpnRFCode { get; set; }

        /// <summary>
        /// ID naloga
        /// </summary>
        public int QId { get; set; }

        /// <summary>
        /// Identifikacija stranke - primatelja (OIB) za nacionalno plaćanje
        /// </summary>
        public string PrsnIncome { get; set; }

        /// <summary>
        /// Extra routing and display fields.
        /// </summary>
        public string MethodOfExecution { get; set; }
        public string UJPDocID { get; set; }
        public string CreditorAcct3Orig { get; set; }
        public string SwiftCode { get; set; }
        public string SubjectSwiftCode { get; set; }
        public string IBANprefix { get; set; }
        public string PrimCurrency { get; set; }
        public string Localization { get; set; }
        /// <summary>
        /// Today's date already formatted for display.
        /// </summary>
        public string TodayDateFormatted { get; set; }
    }

    /// <summary>
    /// Code "SI" for the creditor control reference.
    /// </summary>
    public sealed class PayOrderRefControlCred
    {
        public const string SI = "SI";
    }

    /// <summary>
    /// Debtor address parts.
    /// </summary>
    public class PayOrderDebitor
    {
        public string AcDebitor2 { get; set; }
        public string AcDebitor3 { get; set; }
        public string AcCity { get; set; }
    }

    /// <summary>
    /// Account type codes, where "D" means domestic.
    /// </summary>
    public sealed class PayOrderAccountType
    {
        public const string Domestic = "D";
        public const string TypeZ = "Z";
        public const string TypeS = "S";
    }

    /// <summary>
    /// A subject's bank account data as used on a pay order.
    /// </summary>
    public class PayOrderSubjectBankResponse
    {
        public int BankNo { get; set; }
        public string BankName { get; set; }
        public string IbanPrefix { get; set; }
        public string SwiftCode { get; set; }
        public string BankAccountNo1 { get; set; }
        public string BankAccountNo2 { get; set; }
        public string BankAccountNo3 { get; set; }
        public string BankAccountNo23 { get; set; }
        public string Acct2 { get; set; }
        public string Acct3 { get; set; }
    }

    /// <summary>
    /// Priority used when none is chosen; Priority runs from 1 to 9.
    /// </summary>
    public class PayOrderPriority
    {
        public const string DefaultPriority = "9";
    }

    /// <summary>
    /// Pay order counts per status, plus the amount and count for the selected status.
    /// </summary>
    public class PayOrderTotals
    {
        public int InProgress { get; set; }
        public int OnPayment { get; set; }
        public int Sent { get; set; }
        public int Realized { get; set; }
        public string Currency { get; set; }
        public decimal StatusTotalAmount { get; set; }
        /// <summary>
        /// The amount is formatted with two decimals and the current culture's separators; for
        /// example 1234.5 with "EUR" gives "1,234.50 EUR" in an English culture.
        /// </summary>
        public string StatusTotalAmountString
        {
            get
            {
                return StatusTotalAmount.ToString("N2") + " " + Currency;
            }
        }
        /// <summary>
        /// Count matching StatusTotalAmount.
        /// </summary>
        public int StatusTotalCount { get; set; }
    }

    public sealed class PayOrderTypeCode
    {
        public const string V = "V";
    }

    public sealed class PayOrderTypeOfPo
    {
        public const string TypeO = "O";
    }

    /// <summary>
    /// One validation error of the pay order XML, tied to the document key; the position fields are
    /// nullable.
    /// </summary>
    public class PayOrderXmlError
    {
        public string AcKey { get; set; }
        public int? Iris { get; set; }
        public int? OrdinalNumber { get; set; }
        public string ErrorText { get; set; }
    }

    /// <summary>
    /// Generated pay order XML with its file name and any errors found.
    /// </summary>
    public class PayOrderXmlResponse
    {
        public string FileName { get; set; }
        public string XmlContent { get; set; }
        public IEnumerable<PayOrderXmlError> Errors { get; set; }
    }
}
