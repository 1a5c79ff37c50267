/*
 * Builds an employee payroll statement as PDF bytes with iTextSharp. Generate is the only public
 * entry point: it assigns the shared static fonts, opens a Document over a MemoryStream and adds
 * blocks from top to bottom. The blocks are a header with logo and employee details, a title, name
 * and dates, then side-by-side payments/deductions and bonuses/additions tables, a half-width Pdpz
 * table, paired contribution tables, a rule and a seven-column summary. Each block is a PdfPTable
 * built from the view model, and the paired blocks nest two inner tables in borderless cells.
 * Small cell factories at the end supply the borders, padding, fonts and alignment every table
 * reuses, so the fonts must be set before any builder runs.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;
using LanreVex.BackOffice.Helpers.Print;
using LanreVex.BackOffice.Models;
using LanreVex.WebApi.Contracts;
using LanreVex_Data.Localizations;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Document = iTextSharp.text.Document;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;

namespace LanreVex.BackOffice.PdfReports
{
  public class EmployeePayroll
  {
    /// <summary>
    /// Fonts shared by every builder and cell factory; they are static and are only assigned at the
    /// start of Generate, so a builder called on its own would see whatever the last Generate call
    /// left here.
    /// </summary>
    private static Font _textFont;
    private static Font _textFontBold;
    private static Font _textFontSmall;
    private static Font _largeFont;
    private static Font _largeFontBold;

    private static BaseColor LIGHT_SHADE = new BaseColor(240, 240, 240);

    /// <summary>
    /// Multiplied leading factors: a paragraph's line height is factor times font size, e.g. 1.3 ×
    /// 7.7 = 10.01 points for body text and 1.3 × 16 = 20.8 for the employee name.
    /// </summary>
    private static float _textLeading = 1.3f;
    private static float _textLeadingSmall = 1f;

    /// <summary>
    /// Returns the finished PDF as a byte array, or null when no model is given; blocks are added
    /// in a fixed order, which is the top-to-bottom order on the page.
    /// </summary>
    public static byte[] Generate(EmployeePayrollReportViewModel model)
    {
      if (model == null)
      {
        return null;
      }

      using (MemoryStream stream = new MemoryStream())
      {
        Document doc = new Document();
        // Left, right, top and bottom margins in points, in the order iText's SetMargins takes
        // them.
        doc.SetMargins(55f, 28f, 22f, 22f);
        PdfWriter writer = PdfWriter.GetInstance(doc, stream);

        // Fonts are set before doc.Open and before any block is built, because every Generate*
        // helper and cell factory reads these fields.
        _textFont = FontHelper.GetUnicodeFont(7.7f);
        _textFontSmall = FontHelper.GetUnicodeFont(6.5f);
        _textFontBold = FontHelper.GetUnicodeFont(7.7f, Font.BOLD);
        _largeFont = FontHelper.GetUnicodeFont(16f);
        _largeFontBold = FontHelper.GetUnicodeFont(16f, Font.BOLD);

        // Keeps the MemoryStream open when the document and writer close, so the bytes can still
        // be read from it afterwards.
        writer.CloseStream = false;

        doc.Open();

        // Header block first, then the title row with PeriodMax as the number, then the name,
        // account and date block.
        doc.Add(GeneratePayrollTopInfo(model));
        doc.Add(GeneratePayrollTitle(model.PeriodMax));
        doc.Add(GeneratePayrollData(model));

        doc.Add(GeneratePaymentsAndDeductionsTables(model));
        doc.Add(GenerateBonusesAndAdditionsTables(model));
        doc.Add(GeneratePdpzTable(model));

        doc.Add(GenerateContributionsTables(model));

        // A 1-point black rule across 100% of the text width separates the detail tables from the
        // summary.
        LineSeparator line = new LineSeparator(1, 100, BaseColor.Black, Element.ALIGN_LEFT, 1);
        doc.Add(line);

        doc.Add(GenerateSummaryTable(model));

        // The PDF is only complete once the document is closed, so the bytes are copied out with
        // ToArray after Close and not before.
        doc.Close();

        byte[] result = stream.ToArray();

        stream.Position = 0;

        stream.Dispose();

        writer.Close();

        return result;
      }
    }

    /// <summary>
    /// Three equal columns: the logo, the fixed employee fields, and the employee's custom salary
    /// fields.
    /// </summary>
    private static IElement GeneratePayrollTopInfo(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(3) { WidthPercentage = 100 };

      PdfPCell cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
      PdfPCell cellLogo = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
      // ScaleAbsolute sets the final size to 120 × 155.25 points, overriding whatever scaling
      // GetLogoImage applied.
      Image logo = GetLogoImage(model.CompanyLogo);
      logo.ScaleAbsolute(120f, 155.25f);
      cellLogo.AddElement(logo);
      tbl.AddCell(cellLogo);
      cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_RIGHT, Border = 0 };
      cell.AddElement(GenerateEmployeeDataTable(model));
      tbl.AddCell(cell);
      cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_RIGHT, Border = 0 };
      cell.AddElement(GenerateEmployeeSalaryDataTable(model));
      tbl.AddCell(cell);

      return tbl;
    }

    /// <summary>
    /// Label/value pairs in two equal columns: bold localized label on the left, model value on the
    /// right.
    /// </summary>
    private static IElement GenerateEmployeeDataTable(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(new float[] { .5f, .5f });
      tbl.HorizontalAlignment = Element.ALIGN_LEFT;
      tbl.WidthPercentage = 100;

      // Entries are passed as the horizontalAlignment argument; under iText's Element constants 0
      // is left, 1 is center and 2 is right.
      int[] colSpans = new int[] { 0, 2 };

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.InvoiceInternalNumber, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell(model.RegNo, colSpans[0], false));

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.IdentificationNumber, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell(model.IdentificationNumber, colSpans[0], false));

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.GridVatNumber, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell(model.TaxId, colSpans[0], false));

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.IndividualRelief, colSpans[0], false, _textFontBold));
      // Relief amounts use the n2 format: two decimals with group separators from the current
      // culture.
      tbl.AddCell(GeneratePayrollBodyCell($"{model.PersonalReduction:n2}", colSpans[0], false));

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.GeneralRelief, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{model.GeneralReduction:n2}", colSpans[0], false));

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.AdditionalRelief, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{model.AdditionalReduction:n2}", colSpans[0], false));

      // Total holidays add this year's and last year's days, and remaining subtracts the used
      // days, e.g. 20 + 5 − 8 = 17; N0 prints whole numbers with group separators.
      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.AllHolidays, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell((model.Vacation + model.VacationLastYear).ToString("N0"), colSpans[0], false));

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.UsedHolidays, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell(model.VacationUsed.ToString("N0"), colSpans[0], false));

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.RemainingHolidays, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell((model.Vacation + model.VacationLastYear - model.VacationUsed).ToString("N0"), colSpans[0], false));

      return tbl;
    }
    /// <summary>
    /// One row per custom field, with the name bold on the left and the value right-aligned;
    /// EmployeeCustomData is iterated directly, so the model must supply a non-null collection.
    /// </summary>
    private static IElement GenerateEmployeeSalaryDataTable(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(new float[] { .5f, .5f });
      tbl.HorizontalAlignment = Element.ALIGN_LEFT;
      tbl.WidthPercentage = 100;

      int[] colSpans = new int[] { 0, 2 };

      foreach (PaEmployeeSalaryCustomData emp in model.EmployeeCustomData)
      {
        tbl.AddCell(GeneratePayrollBodyCell(emp.Name, colSpans[0], false, _textFontBold));

        // A numeric entry is rounded to its own Precision with Decimal.Round's default banker's
        // rounding, e.g. 12.3456 at precision 2 gives 12.35 but 12.345 gives 12.34; without a
        // number the stored text Value is shown as is.
        string value = emp.Number.HasValue ? Decimal.Round(emp.Number.Value, emp.Precision).ToString() : emp.Value;
        tbl.AddCell(GeneratePayrollBodyCell(value, colSpans[1], false));
      }

      return tbl;
    }

    /// <summary>
    /// Title row: the localized label in large bold followed by the number in large regular type,
    /// in a table split 4.5 : 6.5.
    /// </summary>
    private static IElement GeneratePayrollTitle(string number)
    {
      Chunk textChunk = new Chunk(Localizer.Loc.PayrollAccounting + " ", _largeFontBold);
      Chunk numberChunk = new Chunk(number, _largeFont);
      float textWidth = textChunk.GetWidthPoint();
      float numberWidth = numberChunk.GetWidthPoint();

      PdfPTable tbl = new PdfPTable(new float[] { 4.5f, 6.5f });
      tbl.WidthPercentage = 100;

      // Both chunks go into one phrase so label and number share a line in a single cell.
      Phrase phrase = new Paragraph() as Phrase;
      phrase.Add(textChunk as IElement);
      phrase.Add(numberChunk as IElement);

      PdfPCell invoiceTitle = new PdfPCell(phrase) { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidthBottom = 1, PaddingTop = 20, PaddingBottom = 8 };
      tbl.AddCell(invoiceTitle);
      // The empty cell also gets a bottom border, so the line under the title runs across both
      // columns.
      PdfPCell emptyCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidthBottom = 1 };
      tbl.AddCell(emptyCell);
      // A second row of two empty cells follows the title; the left one carries a 6-point top
      // border width.
      tbl.AddCell(new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidthTop = 6});
      tbl.AddCell(new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 });

      return tbl;
    }

    /// <summary>
    /// Employee name in large type on the left; on the right a nested two-column table holds
    /// accounting number and cost center, accounting and payment dates, and then the personal
    /// account.
    /// </summary>
    private static IElement GeneratePayrollData(EmployeePayrollReportViewModel model)
    {
      PdfPTable outerTbl = new PdfPTable(new float[] { 4.5f, 5.5f }) { WidthPercentage = 100, SpacingBefore = 0 };

      PdfPCell cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
      Paragraph nameTitle = new Paragraph($"{model.Name} {model.Surname}", _largeFont) { MultipliedLeading = _textLeading };
      cell.AddElement(nameTitle as IElement);
      outerTbl.AddCell(cell);

      // Each cell of the nested table stacks two header paragraphs, so four fields fill the first
      // row.
      PdfPTable tbl = new PdfPTable(2) { WidthPercentage = 100, SpacingBefore = 0, HorizontalAlignment = Element.ALIGN_RIGHT };      
      cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
      cell.AddElement(GeneratePayrollHeaderCell(Localizer.Loc.AccountingNumber, model.AcKey));
      cell.AddElement(GeneratePayrollHeaderCell(Localizer.Loc.CostCenter, model.DepartmentName));
      tbl.AddCell(cell);
      cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_RIGHT, Border = 0 };
      cell.AddElement(GeneratePayrollHeaderCell(Localizer.Loc.AccountingDate, model.CalcDate));
      cell.AddElement(GeneratePayrollHeaderCell(Localizer.Loc.DateOfPayment, model.PaymentDate));
      tbl.AddCell(cell);
      // The personal account row and its empty partner both get a top border, giving a line across
      // the full nested table above it.
      cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidthTop = 1 };
      cell.AddElement(GeneratePayrollHeaderCell(Localizer.Loc.PersonalAccount, model.PersonalAccount));
      tbl.AddCell(cell);
      cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0, BorderWidthTop = 1 };
      tbl.AddCell(cell);

      PdfPCell outerCell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_RIGHT, Border = 0 };
      outerCell.AddElement(tbl as IElement);
      outerTbl.AddCell(outerCell);

      return outerTbl;
    }

    /// <summary>
    /// Places the payments table in the left column and the deductions table in the right; the
    /// outer cells have no borders, so only the inner tables' lines show.
    /// </summary>
    private static IElement GeneratePaymentsAndDeductionsTables(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(2) { WidthPercentage = 100, SpacingBefore = 0, HorizontalAlignment = Element.ALIGN_RIGHT };

      PdfPCell cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
      cell.AddElement(GeneratePaymentsTable(model));
      tbl.AddCell(cell);
      cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_RIGHT, Border = 0 };
      cell.AddElement(GenerateDeductionsTable(model));
      tbl.AddCell(cell);

      return tbl;
    }
    /// <summary>
    /// Payments table with columns in the ratio 2 : 1 : 1 for item name, hours and gross amount,
    /// followed by a bold total row.
    /// </summary>
    private static IElement GeneratePaymentsTable(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(new float[] { .5f, .25f, .25f });
      tbl.HorizontalAlignment = Element.ALIGN_LEFT;
      tbl.WidthPercentage = 100;
      tbl.SpacingBefore = 20;

      int[] colSpans = new int[] { 0, 2, 2 };

      int i = 0;
      List<string> headers = new List<string>()
      {
        Localizer.Loc.Payments,
        Localizer.Loc.Hours,
        Localizer.Loc.GrossAmount
      };
      // Every header cell gets a right divider except the last, because i equals headers.Count − 1
      // only on the final header.
      foreach (string header in headers)
      {
        tbl.AddCell(GenerateInvoiceHeaderCell(header, colSpans[i], i != headers.Count - 1));
        i++;        
      }

      // The counter restarts at 1 so it equals Payments.Count on the last item, which gets the
      // bottom line that sets the items off from the total row; an empty or null list draws no
      // such line.
      i = 1;

      if (model.Payments != null)
      {
        foreach (PayrollPayment payment in model.Payments)
        {
          tbl.AddCell(GeneratePayrollBodyCell(payment.Payment, colSpans[0], i == model.Payments.Count));
          tbl.AddCell(GeneratePayrollBodyCell($"{payment.Hours:n2}", colSpans[1], i == model.Payments.Count));
          tbl.AddCell(GeneratePayrollBodyCell($"{payment.GrossAmount:n2}", colSpans[2], i == model.Payments.Count));

          i++;
        }
      }
          

      // Totals are summed from the listed payments, and a null list shows 0.00, e.g. rows of 8 and
      // 4 hours with 100 and 50 gross give 12.00 and 150.00.
      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.Total, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{(model.Payments != null ? model.Payments.Sum(x => x.Hours) : 0M):n2}", colSpans[1], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{(model.Payments != null ? model.Payments.Sum(x => x.GrossAmount) : 0M):n2}", colSpans[2], false, _textFontBold));

      return tbl;
    }
    /// <summary>
    /// Same layout as the payments table with two columns in the ratio 3 : 1: deduction name and
    /// amount.
    /// </summary>
    private static IElement GenerateDeductionsTable(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(new float[] { .75f, .25f });
      tbl.HorizontalAlignment = Element.ALIGN_RIGHT;
      tbl.WidthPercentage = 100;
      tbl.SpacingBefore = 20;

      int[] colSpans = new int[] { 0, 2 };

      int i = 0;
      List<string> headers = new List<string>()
      {
        Localizer.Loc.Deductions,
        Localizer.Loc.Amount
      };
      foreach (string header in headers)
      {
        tbl.AddCell(GenerateInvoiceHeaderCell(header, colSpans[i], i != headers.Count - 1));
        i++;
      }

      i = 1;

      if (model.Deductions != null)
      {
        foreach (PayrollItem deduction in model.Deductions)
        {
          tbl.AddCell(GeneratePayrollBodyCell(deduction.Name, colSpans[0], i == model.Deductions.Count));
          tbl.AddCell(GeneratePayrollBodyCell($"{deduction.Amount:n2}", colSpans[1], i == model.Deductions.Count));

          i++;
        }
      }

      // The total is the sum of the deduction amounts, or 0.00 when Deductions is null.
      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.Total, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{(model.Deductions != null ? model.Deductions.Sum(x => x.Amount) : 0M):n2}", colSpans[1], false, _textFontBold));

      return tbl;
    }

    /// <summary>
    /// Places bonuses on the left and additions on the right, in the same borderless two-column
    /// wrapper as payments and deductions.
    /// </summary>
    private static IElement GenerateBonusesAndAdditionsTables(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(2) { WidthPercentage = 100, SpacingBefore = 0, HorizontalAlignment = Element.ALIGN_RIGHT };

      PdfPCell cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
      cell.AddElement(GenerateBonusesTable(model));
      tbl.AddCell(cell);
      cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_RIGHT, Border = 0 };
      cell.AddElement(GenerateAdditionsTable(model));
      tbl.AddCell(cell);

      return tbl;
    }

    /// <summary>
    /// Bonus name and gross amount in the ratio 3 : 1; colSpans has a third entry here, but only
    /// the first two are read because there are two headers.
    /// </summary>
    private static IElement GenerateBonusesTable(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(new float[] { .75f, .25f });
      tbl.HorizontalAlignment = Element.ALIGN_LEFT;
      tbl.WidthPercentage = 100;
      tbl.SpacingBefore = 20;

      int[] colSpans = new int[] { 0, 2, 2 };

      int i = 0;
      List<string> headers = new List<string>()
      {
        Localizer.Loc.Bonuses,
        Localizer.Loc.GrossAmount
      };
      foreach (string header in headers)
      {
        tbl.AddCell(GenerateInvoiceHeaderCell(header, colSpans[i], i != headers.Count - 1));
        i++;
      }

      i = 1;

      if (model.Bonuses != null)
      {
        foreach (PayrollItem bonus in model.Bonuses)
        {
          tbl.AddCell(GeneratePayrollBodyCell(bonus.Name, colSpans[0], i == model.Bonuses.Count));
          tbl.AddCell(GeneratePayrollBodyCell($"{bonus.Amount:n2}", colSpans[1], i == model.Bonuses.Count));

          i++;
        }
      }

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.Total, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{(model.Bonuses != null ? model.Bonuses.Sum(x => x.Amount) : 0M):n2}", colSpans[1], false, _textFontBold));

      return tbl;
    }
    /// <summary>
    /// Addition name and amount in the ratio 3 : 1, with the total summed from Additions and 0.00
    /// when the list is null.
    /// </summary>
    private static IElement GenerateAdditionsTable(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(new float[] { .75f, .25f });
      tbl.HorizontalAlignment = Element.ALIGN_RIGHT;
      tbl.WidthPercentage = 100;
      tbl.SpacingBefore = 20;

      int[] colSpans = new int[] { 0, 2 };

      int i = 0;
      List<string> headers = new List<string>()
      {
        Localizer.Loc.Additions,
        Localizer.Loc.Amount
      };
      foreach (string header in headers)
      {
        tbl.AddCell(GenerateInvoiceHeaderCell(header, colSpans[i], i != headers.Count - 1));
        i++;
      }

      i = 1;

      if (model.Additions != null)
      {
        foreach (PayrollItem addition in model.Additions)
        {
          tbl.AddCell(GeneratePayrollBodyCell(addition.Name, colSpans[0], i == model.Additions.Count));
          tbl.AddCell(GeneratePayrollBodyCell($"{addition.Amount:n2}", colSpans[1], i == model.Additions.Count));

          i++;
        }
      }

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.Total, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{(model.Additions != null ? model.Additions.Sum(x => x.Amount) : 0M):n2}", colSpans[1], false));

      return tbl;
    }

    /// <summary>
    /// Pdpz items with a summed total; the table is 50% wide and left-aligned, so it lines up with
    /// the left column of the paired blocks above it.
    /// </summary>
    private static IElement GeneratePdpzTable(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(new float[] { .75f, .25f });
      tbl.HorizontalAlignment = Element.ALIGN_LEFT;
      tbl.WidthPercentage = 50;
      tbl.SpacingBefore = 20;

      int[] colSpans = new int[] { 0, 2, 2 };

      int i = 0;
      List<string> headers = new List<string>()
      {
        Localizer.Loc.Pdpz,
        Localizer.Loc.GrossAmount
      };
      foreach (string header in headers)
      {
        tbl.AddCell(GenerateInvoiceHeaderCell(header, colSpans[i], i != headers.Count - 1));
        i++;
      }

      i = 1;

      if (model.Pdpz != null)
      {
        foreach (PayrollItem pdpz in model.Pdpz)
        {
          tbl.AddCell(GeneratePayrollBodyCell(pdpz.Name, colSpans[0], i == model.Pdpz.Count));
          tbl.AddCell(GeneratePayrollBodyCell($"{pdpz.Amount:n2}", colSpans[1], i == model.Pdpz.Count));

          i++;
        }
      }

      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.Total, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{(model.Pdpz != null ? model.Pdpz.Sum(x => x.Amount) : 0M):n2}", colSpans[1], false, _textFontBold));

      return tbl;
    }
    /// <summary>
    /// Places contributions taken from salary on the left and contributions added to salary on the
    /// right.
    /// </summary>
    private static IElement GenerateContributionsTables(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(2) { WidthPercentage = 100, SpacingBefore = 0, HorizontalAlignment = Element.ALIGN_RIGHT };

      PdfPCell cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_LEFT, Border = 0 };
      cell.AddElement(GenerateContributionsFromSalaryTable(model));
      tbl.AddCell(cell);
      cell = new PdfPCell() { HorizontalAlignment = Element.ALIGN_RIGHT, Border = 0 };
      cell.AddElement(GenerateContributionsToSalaryTable(model));
      tbl.AddCell(cell);

      return tbl;
    }

    /// <summary>
    /// Contributions from salary in columns 2 : 1 : 1 for name, rate and amount, followed by two
    /// bold total rows.
    /// </summary>
    private static IElement GenerateContributionsFromSalaryTable(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(new float[] { .5f, .25f, .25f });
      tbl.HorizontalAlignment = Element.ALIGN_LEFT;
      tbl.WidthPercentage = 100;
      tbl.SpacingBefore = 20;

      int[] colSpans = new int[] { 0, 2, 2 };

      int i = 0;
      List<string> headers = new List<string>()
      {
        Localizer.Loc.ContributionsFromSalary
      ,
        Localizer.Loc.Rate,
        Localizer.Loc.Amount
      };
      foreach (string header in headers)
      {
        tbl.AddCell(GenerateInvoiceHeaderCell(header, colSpans[i], i != headers.Count - 1));
        i++;
      }

      i = 1;

      if (model.ContributionsFromSalary != null)
      {
        foreach (Contribution contribution in model.ContributionsFromSalary)
        {
          tbl.AddCell(GeneratePayrollBodyCell(contribution.Name, colSpans[0], i == model.ContributionsFromSalary.Count));
          tbl.AddCell(GeneratePayrollBodyCell($"{contribution.Rate:n2}", colSpans[1], i == model.ContributionsFromSalary.Count));
          tbl.AddCell(GeneratePayrollBodyCell($"{contribution.Amount:n2}", colSpans[2], i == model.ContributionsFromSalary.Count));

          i++;
        }
      }

      // Unlike the other tables, these totals are not summed from the rows; they show the model's
      // ContributionsRate and Contributions as given.
      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.Total, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{model.ContributionsRate:n2}", colSpans[1], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{model.Contributions:n2}", colSpans[2], false, _textFontBold));
      // The second total row adds income tax to the contribution totals, e.g. a rate of 22.00 plus
      // 20.00 shows 42.00, with the amounts added the same way.
      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.TogetherWithIncomeTax, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{model.ContributionsRate + model.IncomeTaxRate:n2}", colSpans[1], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{model.Contributions + model.IncomeTax:n2}", colSpans[2], false, _textFontBold));

      return tbl;
    }
    /// <summary>
    /// Contributions to salary use the same three columns, but both totals are summed from the
    /// listed rows.
    /// </summary>
    private static IElement GenerateContributionsToSalaryTable(EmployeePayrollReportViewModel model)
    {
      PdfPTable tbl = new PdfPTable(new float[] { .5f, .25f, .25f });
      tbl.HorizontalAlignment = Element.ALIGN_LEFT;
      tbl.WidthPercentage = 100;
      tbl.SpacingBefore = 20;

      int[] colSpans = new int[] { 0, 2, 2 };

      int i = 0;
      List<string> headers = new List<string>()
      {
        Localizer.Loc.ContributionsToSalary,
        Localizer.Loc.Rate,
        Localizer.Loc.Amount
      };
      foreach (string header in headers)
      {
        tbl.AddCell(GenerateInvoiceHeaderCell(header, colSpans[i], i != headers.Count - 1));
        i++;
      }

      i = 1;

      if (model.ContributionsToSalary != null)
      {
        foreach (Contribution contribution in model.ContributionsToSalary)
        {
          tbl.AddCell(GeneratePayrollBodyCell(contribution.Name, colSpans[0], i == model.ContributionsToSalary.Count));
          tbl.AddCell(GeneratePayrollBodyCell($"{contribution.Rate:n2}", colSpans[1], i == model.ContributionsToSalary.Count));
          tbl.AddCell(GeneratePayrollBodyCell($"{contribution.Amount:n2}", colSpans[2], i == model.ContributionsToSalary.Count));

          i++;
        }
      }

      // Rate and amount totals are both sums over ContributionsToSalary, each falling back to 0.00
      // when the list is null.
      tbl.AddCell(GeneratePayrollBodyCell(Localizer.Loc.Total, colSpans[0], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{(model.ContributionsToSalary != null ? model.ContributionsToSalary.Sum(x => x.Rate) : 0M):n2}", colSpans[1], false, _textFontBold));
      tbl.AddCell(GeneratePayrollBodyCell($"{(model.ContributionsToSalary != null ? model.ContributionsToSalary.Sum(x => x.Amount) : 0M):n2}", colSpans[2], false, _textFontBold));

      return tbl;
    }

    /// <summary>
    /// Final summary grid: the salary figures run down the first two columns, and the additions,
    /// deductions and amount for payment sit further right.
    /// </summary>
    private static IElement GenerateSummaryTable(EmployeePayrollReportViewModel model)
    {
      // Seven equal relative widths, each one seventh of the page width.
      PdfPTable tbl = new PdfPTable(new float[] { .2f, .2f, .2f, .2f, .2f, .2f, .2f });
      tbl.HorizontalAlignment = Element.ALIGN_LEFT;
      tbl.WidthPercentage = 100;

      // Used as alignments: 0 left for labels, 2 right for amounts, 1 center for the contribution
      // rate.
      int[] colSpans = new int[] { 0, 2, 1};
           
      // Each row passes exactly seven cells, one per column, so every list fills one complete
      // table row; blank strings hold the unused positions.
      GeneratePayrollBodyRow(tbl, new List<PdfPCell>
      {
        GeneratePayrollBodyCell(Localizer.Loc.Gross, colSpans[0], false, _textFontBold),
        GeneratePayrollBodyCell($"{model.GrossSalary:n2}", colSpans[1], false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
      });
      GeneratePayrollBodyRow(tbl, new List<PdfPCell>
      {
        GeneratePayrollBodyCell(Localizer.Loc.BasisForContributions, colSpans[0], false, _textFontBold),
        GeneratePayrollBodyCell($"{model.BasisForContributions:n2}", colSpans[1], false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
      });
      // The contribution rate goes in the third column, centered, with a percent sign appended.
      GeneratePayrollBodyRow(tbl, new List<PdfPCell>
      {
        GeneratePayrollBodyCell(Localizer.Loc.Contributions, colSpans[0], false, _textFontBold),
        GeneratePayrollBodyCell($"{model.Contributions:n2}", colSpans[1], false),
        GeneratePayrollBodyCell($"{model.ContributionsRate:n2} %", colSpans[2], false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
      });
      // The amount for payment is placed in the last two columns, both in bold.
      GeneratePayrollBodyRow(tbl, new List<PdfPCell>
      {
        GeneratePayrollBodyCell(Localizer.Loc.BasisForIncomeTax, colSpans[0], false, _textFontBold),
        GeneratePayrollBodyCell($"{model.BasisForIncomeTax:n2}", colSpans[1], false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell(Localizer.Loc.ForPaymentOut, colSpans[0], false, _textFontBold),
        GeneratePayrollBodyCell($"{model.ForPayment:n2}", colSpans[1], false, _textFontBold)
      });
      // The additions total in columns four and five repeats the sum used in the additions table,
      // with 0.00 when the list is null.
      GeneratePayrollBodyRow(tbl, new List<PdfPCell>
      {
        GeneratePayrollBodyCell(Localizer.Loc.IncomeTax, colSpans[0], false, _textFontBold),
        GeneratePayrollBodyCell($"{model.IncomeTax:n2}", colSpans[1], false),
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell(Localizer.Loc.Additions, colSpans[0], false, _textFontBold),
        GeneratePayrollBodyCell($"{(model.Additions != null ? model.Additions.Sum(x => x.Amount) : 0M):n2}", 0, false),        
        GeneratePayrollBodyCell("", 0, false),
        GeneratePayrollBodyCell("", 0, false),
      });
      // Every cell in the net row has a bottom border, so a line closes the summary across all
      // seven columns.
      GeneratePayrollBodyRow(tbl, new List<PdfPCell>
      {
        GeneratePayrollBodyCell(Localizer.Loc.Net, colSpans[0], true, _textFontBold),
        GeneratePayrollBodyCell($"{model.NetSalary:n2}", colSpans[1], true),
        GeneratePayrollBodyCell("", colSpans[0], true),
        GeneratePayrollBodyCell(Localizer.Loc.Deductions, colSpans[0], true, _textFontBold),
        GeneratePayrollBodyCell($"{(model.Deductions != null ? model.Deductions.Sum(x => x.Amount) : 0M):n2}", colSpans[0], true),        
        GeneratePayrollBodyCell("", colSpans[0], true),
        GeneratePayrollBodyCell("", colSpans[0], true),
      });

      return tbl;
    }

    /// <summary>
    /// Returns a paragraph, not a cell: the bold title and a space followed by the data in regular
    /// text, stacked inside cells by GeneratePayrollData.
    /// </summary>
    private static IElement GeneratePayrollHeaderCell(string title, string data = null)
    {
      Paragraph paragraph = new Paragraph() { MultipliedLeading = _textLeading };
      paragraph.Add(new Chunk($"{title} ", _textFontBold));
      paragraph.Add(new Chunk(data, _textFont));

      return paragraph;
    }

    /// <summary>
    /// Shaded bold header cell with thin top and bottom lines, vertically centered and at least 16
    /// points tall.
    /// </summary>
    private static PdfPCell GenerateHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT)
    {
      return new PdfPCell(new Paragraph(text, _textFontBold))
      {
        Border = 0,
        BorderWidthTop = .2f,
        BorderWidthBottom = .2f,
        BackgroundColor = BaseColor.LightGray,
        HorizontalAlignment = horizontalAlignment,
        VerticalAlignment = Element.ALIGN_MIDDLE,
        MinimumHeight = 16
      };
    }

    /// <summary>
    /// Base body cell: borderless, padded 1 point above and 3 below, with an optional thin bottom
    /// line and _textFont when no font is passed.
    /// </summary>
    private static PdfPCell GenerateBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
    {
      PdfPCell cell = new PdfPCell()
      {
        Border = 0,
        HorizontalAlignment = horizontalAlignment,
        VerticalAlignment = Element.ALIGN_MIDDLE,
        PaddingTop = 1,
        PaddingBottom = 3
      };
      cell.BorderWidthBottom = borderBottom ? .2f : 0;

      // Content added with AddElement puts the cell in composite mode, where iText takes alignment
      // from the paragraph, so the alignment is set on the paragraph as well as on the cell.
      cell.AddElement(new Paragraph(text, font ?? _textFont) { MultipliedLeading = _textLeadingSmall, Alignment = horizontalAlignment });

      return cell;
    }

    /// <summary>
    /// Header cell with a 0.2-point right divider, which the table builders switch off for the last
    /// column.
    /// </summary>
    private static PdfPCell GenerateInvoiceHeaderCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderRight = true)
    {
      PdfPCell cell = GenerateHeaderCell(text, horizontalAlignment);
      cell.BorderWidthRight = borderRight ? .2f : 0;

      return cell;
    }
    /// <summary>
    /// Body cell used by all the payroll tables: built by GenerateBodyCell, then set to align
    /// content to the top so cells in a row start level when a name wraps to several lines.
    /// </summary>
    private static PdfPCell GeneratePayrollBodyCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool borderBottom = false, Font font = null)
    {
      PdfPCell cell = GenerateBodyCell(text, horizontalAlignment, borderBottom, font);
      cell.PaddingTop = 5;
      cell.PaddingTop = 3;
      cell.VerticalAlignment = Element.ALIGN_TOP;

      return cell;
    }

    private static PdfPCell GenerateTotalsTableCell(string text, int horizontalAlignment = Element.ALIGN_LEFT, bool border = false, bool backgroundShade = false)
    {
      PdfPCell cell = new PdfPCell(new Paragraph(text, _textFontBold))
      {
        Border = 0,
        BorderWidthBottom = border ? .2f : 0,
        BorderWidthTop = border ? .2f : 0,
        VerticalAlignment = Element.ALIGN_MIDDLE,
        HorizontalAlignment = horizontalAlignment,
        PaddingTop = border ? 6 : 3,
        PaddingBottom = border ? 6 : 3,
      };
      if (backgroundShade)
      {
        cell.BackgroundColor = LIGHT_SHADE;
        cell.PaddingLeft = 5;
      }

      return cell;
    }

    /// <summary>
    /// Adds the cells to the table in list order and returns the same table, so a full list fills
    /// one row of a table with that many columns.
    /// </summary>
    private static PdfPTable GeneratePayrollBodyRow(PdfPTable table, List<PdfPCell> cells)
    {
      cells.ForEach(cell =>
      {
        table.AddCell(cell);
      });

      return table;
    }

    /// <summary>
    /// Turns a base64 logo into an iText image, or returns a blank 16 × 16 bitmap when there is no
    /// logo so the header layout still has an image.
    /// </summary>
    private static Image GetLogoImage(string base64)
    {
      if (string.IsNullOrEmpty(base64))
      {
        Image empty = Image.GetInstance((byte[])new ImageConverter().ConvertTo(new Bitmap(16, 16), typeof(byte[])));
        return empty;
      }

      // Convert.FromBase64String throws a FormatException when the text is not valid base64.
      Image logoImage = Image.GetInstance(Convert.FromBase64String(base64));
      logoImage.SetDpi(300, 300);
      int maxWidth = 300;
      int maxHeight = 120;
      // Logos smaller than 300 × 120 are fitted 15 units inside their own size, and larger ones
      // into 285 × 105. ScaleToFit keeps the aspect ratio, e.g. 200 × 100 fits into 185 × 85 at a
      // factor of 0.85, giving 170 × 85.
      if (logoImage.Width < maxWidth && logoImage.Height < maxHeight)
      {
        logoImage.ScaleToFit(logoImage.Width - 15, logoImage.Height - 15);
        return logoImage;
      }

      logoImage.ScaleToFit(maxWidth - 15, maxHeight - 15);
      return logoImage;
    }
  }
}
