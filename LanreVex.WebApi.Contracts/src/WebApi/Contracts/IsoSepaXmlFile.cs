/*
 * Maps a camt.053.001.02 bank-to-customer statement XML document onto classes for XmlSerializer,
 * and adds extension methods that read common strings from a statement entry. Under the Document
 * root, BkToCstmrStmt holds a group header and a Stmt with the account, balances, transaction
 * summary and entries. Each entry nests its details as NtryDtls, then TxDtls, then references,
 * parties, agents, purpose, remittance and dates. The NtryExtensions methods walk that chain with
 * null-conditional access and return an empty string when any link below the entry is missing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// XmlSerializer matches the root by both element name and namespace, so deserializing a
    /// document whose root has another name or namespace throws InvalidOperationException.
    /// </summary>
    [XmlRoot(ElementName = "Document", Namespace = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.02")]
    public class IsoSepaXmlFile
    {
        [XmlElement(ElementName = "BkToCstmrStmt")]
        public BkToCstmrStmt BkToCstmrStmt { get; set; }
    }

    public class BkToCstmrStmt
    {
        [XmlElement(ElementName = "GrpHdr")]
        public GrpHdr GrpHdr { get; set; }

        [XmlElement(ElementName = "Stmt")]
        public Stmt Stmt { get; set; }
    }

    public class GrpHdr
    {
        [XmlElement(ElementName = "MsgId")]
        public string MsgId { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so the element text must parse as an xs:dateTime value; a
        /// missing element leaves DateTime's default.
        /// </summary>
        [XmlElement(ElementName = "CreDtTm")]
        public DateTime CreDtTm { get; set; }
    }

    public class Stmt
    {
        [XmlElement(ElementName = "Id")]
        public string Id { get; set; }

        /// <summary>
        /// Parsed as an int, so non-numeric text makes deserialization throw.
        /// </summary>
        [XmlElement(ElementName = "LglSeqNb")]
        public int LglSeqNb { get; set; }

        [XmlElement(ElementName = "CreDtTm")]
        public DateTime CreDtTm { get; set; }

        [XmlElement(ElementName = "Acct")]
        public Acct Acct { get; set; }

        /// <summary>
        /// XmlElement on a List maps repeated sibling Bal elements straight into the list, in
        /// document order, with no wrapping element.
        /// </summary>
        [XmlElement(ElementName = "Bal")]
        public List<Bal> Balances { get; set; }

        [XmlElement(ElementName = "TxsSummry")]
        public TxsSummry TxsSummry { get; set; }

        /// <summary>
        /// Entries work the same way: each Ntry element directly under Stmt becomes one list item,
        /// in document order.
        /// </summary>
        [XmlElement(ElementName = "Ntry")]
        public List<Ntry> Entries { get; set; }
    }

    public class Acct
    {
        [XmlElement(ElementName = "Id")]
        public Id Id { get; set; }

        [XmlElement(ElementName = "Ownr")]
        public Ownr Ownr { get; set; }
    }

    public class Id
    {
        [XmlElement(ElementName = "IBAN")]
        public string IBAN { get; set; }
    }

    public class Ownr
    {
        [XmlElement(ElementName = "Nm")]
        public string Name { get; set; }

        [XmlElement(ElementName = "PstlAdr")]
        public PstlAdr PostalAddress { get; set; }
    }

    public class PstlAdr
    {
        [XmlElement(ElementName = "Ctry")]
        public string Country { get; set; }

        /// <summary>
        /// Each repeated AdrLine element becomes one string in the list.
        /// </summary>
        [XmlElement(ElementName = "AdrLine")]
        public List<string> AddressLines { get; set; }
    }

    public class Bal
    {
        [XmlElement(ElementName = "Tp")]
        public Tp Type { get; set; }

        [XmlElement(ElementName = "Amt")]
        public Amt Amount { get; set; }

        /// <summary>
        /// Kept as the raw indicator string; these classes do not combine it with Amount, so a
        /// signed amount has to be built by the caller.
        /// </summary>
        [XmlElement(ElementName = "CdtDbtInd")]
        public string CreditDebitIndicator { get; set; }

        [XmlElement(ElementName = "Dt")]
        public Dt Date { get; set; }
    }

    public class Tp
    {
        [XmlElement(ElementName = "CdOrPrtry")]
        public CdOrPrtry CodeOrProprietary { get; set; }
    }

    public class CdOrPrtry
    {
        [XmlElement(ElementName = "Cd")]
        public string Code { get; set; }
    }

    /// <summary>
    /// The currency comes from the Ccy attribute and the amount from the element text; for example,
    /// &lt;Amt Ccy="EUR"&gt;12.50&lt;/Amt&gt; gives Currency "EUR" and Value 12.50m, and decimal
    /// keeps the cents exact.
    /// </summary>
    public class Amt
    {
        [XmlAttribute(AttributeName = "Ccy")]
        public string Currency { get; set; }

        [XmlText]
        public decimal Value { get; set; }
    }

    /// <summary>
    /// The outer element is named by the referencing property and the date sits in a nested Dt, for
    /// example &lt;BookgDt&gt;&lt;Dt&gt;…&lt;/Dt&gt;&lt;/BookgDt&gt;; the inner text is parsed as a
    /// DateTime.
    /// </summary>
    public class Dt
    {
        [XmlElement(ElementName = "Dt")]
        public DateTime Date { get; set; }
    }

    public class TxsSummry
    {
        [XmlElement(ElementName = "TtlCdtNtries")]
        public TtlCdtNtries TotalCreditEntries { get; set; }

        [XmlElement(ElementName = "TtlDbtNtries")]
        public TtlDbtNtries TotalDebitEntries { get; set; }
    }

    /// <summary>
    /// TtlCdtNtries and TtlDbtNtries have identical members; in each, the count is parsed as an int
    /// and the sum as a decimal.
    /// </summary>
    public class TtlCdtNtries
    {
        [XmlElement(ElementName = "NbOfNtries")]
        public int NumberOfEntries { get; set; }

        [XmlElement(ElementName = "Sum")]
        public decimal Sum { get; set; }
    }

    public class TtlDbtNtries
    {
        [XmlElement(ElementName = "NbOfNtries")]
        public int NumberOfEntries { get; set; }

        [XmlElement(ElementName = "Sum")]
        public decimal Sum { get; set; }
    }

    public class Ntry
    {
        [XmlElement(ElementName = "Amt")]
        public Amt Amount { get; set; }

        [XmlElement(ElementName = "CdtDbtInd")]
        public string CreditDebitIndicator { get; set; }

        [XmlElement(ElementName = "Sts")]
        public string Status { get; set; }

        [XmlElement(ElementName = "BookgDt")]
        public Dt BookingDate { get; set; }

        [XmlElement(ElementName = "ValDt")]
        public Dt ValueDate { get; set; }

        [XmlElement(ElementName = "AcctSvcrRef")]
        public string AccountServicerReference { get; set; }

        [XmlElement(ElementName = "BkTxCd")]
        public BkTxCd BankTransactionCode { get; set; }

        /// <summary>
        /// Charges reuses Amt, so it reads a Ccy attribute and amount text directly inside Chrgs.
        /// </summary>
        [XmlElement(ElementName = "Chrgs")]
        public Amt Charges { get; set; }

        [XmlElement(ElementName = "NtryDtls")]
        public NtryDtls EntryDetails { get; set; }
    }

    public class BkTxCd
    {
        /// <summary>
        /// Only the proprietary code is mapped for the bank transaction code; Purp, by contrast,
        /// keeps its Prtry as plain text rather than as a nested type.
        /// </summary>
        [XmlElement(ElementName = "Prtry")]
        public Prtry Proprietary { get; set; }
    }

    public class Prtry
    {
        [XmlElement(ElementName = "Cd")]
        public string Code { get; set; }
    }

    public class NtryDtls
    {
        [XmlElement(ElementName = "TxDtls")]
        public TxDtls TransactionDetails { get; set; }
    }

    public class TxDtls
    {
        [XmlElement(ElementName = "Refs")]
        public Refs References { get; set; }

        [XmlElement(ElementName = "RltdPties")]
        public RltdPties RelatedParties { get; set; }

        [XmlElement(ElementName = "RltdAgts")]
        public RltdAgts RelatedAgents { get; set; }

        [XmlElement(ElementName = "Purp")]
        public Purp Purpose { get; set; }

        [XmlElement(ElementName = "RmtInf")]
        public RmtInf RemittanceInformation { get; set; }

        [XmlElement(ElementName = "RltdDts")]
        public RltdDts RelatedDates { get; set; }
    }

    public class Refs
    {
        [XmlElement(ElementName = "InstrId")]
        public string InstructionId { get; set; }

        [XmlElement(ElementName = "EndToEndId")]
        public string EndToEndId { get; set; }

        [XmlElement(ElementName = "TxId")]
        public string TransactionId { get; set; }
    }

    public class RltdPties
    {
        [XmlElement(ElementName = "Dbtr")]
        public Dbtr Debtor { get; set; }

        /// <summary>
        /// Both account types reuse Id, so the IBAN is read from DbtrAcct/Id/IBAN or
        /// CdtrAcct/Id/IBAN.
        /// </summary>
        [XmlElement(ElementName = "DbtrAcct")]
        public DbtrAcct DebtorAccount { get; set; }

        [XmlElement(ElementName = "Cdtr")]
        public Cdtr Creditor { get; set; }

        [XmlElement(ElementName = "CdtrAcct")]
        public CdtrAcct CreditorAccount { get; set; }
    }

    public class Dbtr
    {
        [XmlElement(ElementName = "Nm")]
        public string Name { get; set; }

        [XmlElement(ElementName = "PstlAdr")]
        public PstlAdr PostalAddress { get; set; }
    }

    public class DbtrAcct
    {
        [XmlElement(ElementName = "Id")]
        public Id Id { get; set; }
    }

    public class Cdtr
    {
        [XmlElement(ElementName = "Nm")]
        public string Name { get; set; }

        [XmlElement(ElementName = "PstlAdr")]
        public PstlAdr PostalAddress { get; set; }
    }

    public class CdtrAcct
    {
        [XmlElement(ElementName = "Id")]
        public Id Id { get; set; }
    }

    public class RltdAgts
    {
        [XmlElement(ElementName = "DbtrAgt")]
        public DbtrAgt DebtorAgent { get; set; }

        [XmlElement(ElementName = "CdtrAgt")]
        public CdtrAgt CreditorAgent { get; set; }
    }

    public class DbtrAgt
    {
        [XmlElement(ElementName = "FinInstnId")]
        public FinInstnId FinancialInstitutionId { get; set; }
    }

    public class CdtrAgt
    {
        [XmlElement(ElementName = "FinInstnId")]
        public FinInstnId FinancialInstitutionId { get; set; }
    }

    public class FinInstnId
    {
        [XmlElement(ElementName = "BIC")]
        public string BIC { get; set; }
    }

    public class Purp
    {
        [XmlElement(ElementName = "Cd")]
        public string Code { get; set; }

        [XmlElement(ElementName = "Prtry")]
        public string Proprietary { get; set; }
    }

    /// <summary>
    /// XmlRoot applies only when RmtInf is itself the document root; nested under TxDtls, the
    /// element name comes from that property's XmlElement.
    /// </summary>
    [XmlRoot("RmtInf")]
    public class RmtInf
    {
        [XmlElement("Strd")]
        public Strd Strd { get; set; }
    }

    public class Strd
    {
        [XmlElement("CdtrRefInf")]
        public CdtrRefInf CdtrRefInf { get; set; }

        [XmlElement("AddtlRmtInf")]
        public string AddtlRmtInf { get; set; }
    }

    public class CdtrRefInf
    {
        [XmlElement("Ref")]
        public string Ref { get; set; }
    }

    public class RltdDts
    {
        /// <summary>
        /// A non-nullable DateTime, so a missing AccptncDtTm leaves the default value rather than
        /// null.
        /// </summary>
        [XmlElement(ElementName = "AccptncDtTm")]
        public DateTime AcceptanceDateTime { get; set; }
    }

    public static class NtryExtensions
    {
        /// <summary>
        /// Follows entry, details, transaction, related parties, creditor account and Id down to
        /// the IBAN; a null at any step, including a null entry, gives "".
        /// </summary>
        public static string ToCreditorAccount(this Ntry entry)
        {
            return entry?.EntryDetails?.TransactionDetails?.RelatedParties?.CreditorAccount?.Id?.IBAN ?? string.Empty;
        }

        /// <summary>
        /// Same chain, ending at the creditor's Nm; an entry without NtryDtls, for example, returns
        /// "".
        /// </summary>
        public static string ToCreditorName(this Ntry entry)
        {
            return entry?.EntryDetails?.TransactionDetails?.RelatedParties?.Creditor?.Name ?? string.Empty;
        }

        /// <summary>
        /// Returns Refs/EndToEndId, or "" when any link below the entry is missing.
        /// </summary>
        public static string ToEndToEndReference(this Ntry entry)
        {
            return entry.EntryDetails?.TransactionDetails?.References?.EndToEndId ?? string.Empty;
        }

        /// <summary>
        /// Reads only the structured reference Strd/CdtrRefInf/Ref, so remittance information
        /// without Strd yields "".
        /// </summary>
        public static string ToRemittanceRefInfo(this Ntry entry)
        {
            return entry.EntryDetails?.TransactionDetails?.RemittanceInformation?.Strd?.CdtrRefInf?.Ref ?? string.Empty;
        }

        /// <summary>
        /// Returns only Purp/Cd; a purpose given only as Prtry leaves Code null, so the result is
        /// "".
        /// </summary>
        public static string ToPurposeCode(this Ntry entry)
        {
            return entry?.EntryDetails?.TransactionDetails?.Purpose?.Code ?? string.Empty;
        }

        /// <summary>
        /// Returns the AddtlRmtInf text from the structured remittance block, or "" when it is
        /// absent.
        /// </summary>
        public static string ToDescription(this Ntry entry)
        {
            return entry.EntryDetails?.TransactionDetails?.RemittanceInformation?.Strd?.AddtlRmtInf ?? string.Empty;
        }
    }
}
