/*
 * Builds the printable form of a cash register document and returns it as bytes. GetDocumentBytes
 * first stores the system parameters in a field. It then assembles one PrintDocumentData from the
 * helper methods: a top header from those parameters, subject notes on the left, cashier notes on
 * the right, a title, a four-column item table with a totals row, and three signature captions.
 * PrintHelper.GetPrintedData renders that data. The parameters live in an instance field that each
 * call overwrites.
 */
using LanreVex.BackOffice.Helpers.Print;
using LanreVex_Data.Localizations;
using System.Collections.Generic;
using System.Linq;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.WebApi.Contracts;

namespace LanreVex.BackOffice.Services.Implementations
{
    public class CashTransactionReportService : ICashTransactionReportService
    {
        /// <summary>
        /// Set at the start of each GetDocumentBytes call and read only by GetTopHeader.
        /// </summary>
        private PaSysParams _sysParams;

        public byte[] GetDocumentBytes(CashRegDocument document, PaSysParams sysParams)
        {
            // Must come before the initializer below, because GetTopHeader reads this field while
            // the print data is being built.
            _sysParams = sysParams;

            var printedDoc = PrintHelper.GetPrintedData(new PrintDocumentData()
            {
                ShowTopHeader = true,
                TopHeader = GetTopHeader(),
                ShowLeftSubHeader = true,
                LeftSubheaderNotes = GetLeftNotes(document),
                ShowRightSubHeader = true,
                RightSubheaderNotes = GetRightNotes(document),
                Descriptor = GetDocumentDescriptor(document),
                Table = GetTable(document),
                SignatureTopLine = true,
                Signatures = new List<string>()
                    {Localizer.Loc.PlaceOfReceipt, Localizer.Loc.Cashier,  Localizer.Loc.Payer},
                Comment = document.Note
            });
            return printedDoc;
        }

        private PrintDocumentTopHeader GetTopHeader()
        {
            return new PrintDocumentTopHeader()
            {
                Logo = _sysParams.CompanyLogo,
                TextA = _sysParams.AcCompanyPrtTextA,
                TextB = _sysParams.AcCompanyPrtTextB
            };
        }

        private PrintDocumentDescriptor GetDocumentDescriptor(CashRegDocument document)
        {
            // Type "P" selects the receipt title, and every other value, including null, selects
            // the cash flow title; the document key follows after a space.
            var transName = document.Type == "P" ? Localizer.Loc.CashReceipt : Localizer.Loc.CashFlow;

            return new PrintDocumentDescriptor()
            {
                ModuleLineWidth = 5.5f,
                ModuleName = string.Empty,
                ShowModuleName = false,
                DocumentName = transName + " " + document.AcKeyView
            };
        }

        /// <summary>
        /// Six lines in order: subject id, name (width 7), the IdForDDV value after its localized
        /// label, address, a blank spacer line, and postal code with city.
        /// </summary>
        private IEnumerable<PrintDocumentNote> GetLeftNotes(CashRegDocument document)
        {
            return new List<PrintDocumentNote>()
            {
                new PrintDocumentNote() {Name = document.SubjectId, TitleBold = false},
                new PrintDocumentNote() {Name = document.Name, TitleBold = false, Width = 7},
                new PrintDocumentNote() { Name = $"{Localizer.Loc.IdForDDV}: {document.IdForDDV}", TitleBold = false},
                new PrintDocumentNote() {Name = document.SubjectAddress, TitleBold = false},
                new PrintDocumentNote() {Name = "   ", TitleBold = false},
                new PrintDocumentNote() {Name = $"{document.SubjectPost}   {document.SubjectCity}", TitleBold = false}

            };
        }

        private IEnumerable<PrintDocumentNote> GetRightNotes(CashRegDocument document)
        {
            return new List<PrintDocumentNote>()
            {
                new PrintDocumentNote()
                    {Name = Localizer.Loc.ConclusionOfTheCashier, Description = string.Empty},
                new PrintDocumentNote()
                    {Name = Localizer.Loc.Date, Description = document.Date?.ToString(Localizer.Loc.DateFormat)},
                new PrintDocumentNote() {Name = Localizer.Loc.Clerk, Description = document.Clerk},
            };
        }

        private PrintDocumentTable GetTable(CashRegDocument document)
        {
            return new PrintDocumentTable()
            {
                IsFirstColumnTitle = false,
                Headers = GetDocumentHeaders(),
                Subtables = GetSubtables(document),
                Totals = GetTotals(document)
            };
        }

        /// <summary>
        /// Four columns with widths 4, 1.5, 3.5 and 1. The row cells in GetSubtablePartData and
        /// GetTotals follow this same order, so adding or moving a column means changing all three
        /// methods.
        /// </summary>
        private IEnumerable<PrintDocumentTableHeader> GetDocumentHeaders()
        {
            return new List<PrintDocumentTableHeader>()
            {
                new PrintDocumentTableHeader()
                {
                    Name = Localizer.Loc.Name,
                    Width = 4
                },
                new PrintDocumentTableHeader()
                {
                    Name = Localizer.Loc.Document,
                    Width = 1.5f
                },
                new PrintDocumentTableHeader()
                {
                    Name = Localizer.Loc.PaymentMethod,
                    Width = 3.5f
                },
                new PrintDocumentTableHeader()
                {
                    Name = Localizer.Loc.Amount,
                    Width = 1,
                    IsRightAlligned = true
                }
            };
        }

        /// <summary>
        /// The whole item list goes into a single subtable that holds a single part, so items are
        /// not grouped.
        /// </summary>
        private IEnumerable<PrintDocumentSubtable> GetSubtables(CashRegDocument document)
        {
            return new List<PrintDocumentSubtable>()
            {
                new PrintDocumentSubtable
                {
                    Parts = GetSubtableParts(document)
                }
            };
        }

        private IEnumerable<PrintDocumentSubtablePart> GetSubtableParts(CashRegDocument document)
        {
            return new List<PrintDocumentSubtablePart>()
            {
                new PrintDocumentSubtablePart()
                {
                    Data = GetSubtablePartData(document),
                }
            };
        }

        private IEnumerable<IEnumerable<string>> GetSubtablePartData(CashRegDocument document)
        {
            var subtableData = new List<List<string>>();
            // One row per item, kept in item order, with cells for name, linked document key,
            // payment method and amount.
            foreach (var documentItem in document.Items)
            {
                // The amount uses the n2 format: two decimals with the current culture's group
                // separator, so 1234.5 becomes 1,234.50 under an English culture.
                var itemData = new List<string>()
                {
                    documentItem.Name,
                    documentItem.LinkDocumentKey,
                    documentItem.PaymentMethod,
                    string.Format("{0:n2}", documentItem.Amount)
                };

                subtableData.Add(itemData);
            }

            return subtableData;
        }

        private IEnumerable<string> GetTotals(CashRegDocument document)
        {
            // Sums the same amounts that the rows show, and a null item list gives zero. For items
            // of 10.50 and 2.25 the total is 12.75.
            var total = document.Items?.Sum(q=>q.Amount) ?? decimal.Zero;
            // Two empty cells leave the name and document columns blank, so the label falls under
            // payment method and the total under amount.
            return new List<string>() {string.Empty, string.Empty, Localizer.Loc.TotalEur, $"{total:n2}"};
        }
    }
}
