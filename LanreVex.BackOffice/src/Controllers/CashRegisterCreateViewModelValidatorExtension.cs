/*
 * Validates a posted invoice model for cash register creation by adding errors to the controller's
 * ModelState, keyed by property name, instead of returning a result. The checks run independently,
 * so one call can record several errors, some under the same key. Item rules run only on a
 * non-empty list. The fiscal sales book rules depend on the current user's localization code. The
 * same-day date rule applies only when no fiscal sales book is selected and AcKey is empty.
 */
using System;
using System.Linq;
using System.Web.Mvc;

using LanreVex.BackOffice.Models;

using Code = SELTATIX.Contracts.Enums.Localization.Code;

using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Controllers
{
    public static class CashRegisterCreateViewModelValidatorExtension
    {
        public static void ValidateCashRegisterCreateInstance(this Controller controller, InvoiceViewModel viewModel)
        {
            // A null or empty item list gets a single required error, and the discount and VAT
            // checks are skipped because they enumerate Items. All later checks still run.
            if (viewModel.Items == null || viewModel.Items.Count == 0)
            {
                controller.ModelState.AddModelError(nameof(viewModel.Items), Localizer.Loc.IdentsRequired);
            }
            else
            {
                // Exactly 100 passes and 100.5 fails; any number of offending items still produce
                // only one error under Items.
                if (viewModel.Items.Any(a => a.Discount > 100))
                {
                    controller.ModelState.AddModelError(nameof(viewModel.Items), Localizer.Loc.RabateAmountValidation);
                }

                if (viewModel.IsTaxPayer)
                {
                    // For tax payers every item needs both a VAT code and a VAT value, so a line
                    // with a code but a null VAT still fails.
                    if (viewModel.Items.Any(a => a.VATCode == null || !a.VAT.HasValue))
                    {
                        controller.ModelState.AddModelError(nameof(viewModel.Items), Localizer.Loc.RequiredInput + " " + Localizer.Loc.VAT);
                    }
                }
            }

            if (string.IsNullOrEmpty(viewModel.PartnerId))
            {
                controller.ModelState.AddModelError(nameof(viewModel.PartnerId), Localizer.Loc.RequiredInput + " " + Localizer.Loc.Partner);
            }

            // The trim only decides whether the note is blank; the 4096 limit counts the untrimmed
            // text, including surrounding whitespace.
            if (!string.IsNullOrEmpty(viewModel.Note?.Trim()) && viewModel.Note.Length > 4096)
            {
                controller.ModelState.AddModelError(nameof(viewModel.Note), string.Format(Localizer.Loc.MaxLength, 4096));
            }

            if (viewModel.IsFiscalSalesBookSelected)
            {
                if (CurrentUser.Localization == Code.EN)
                {
                    // The set number must be exactly 2 characters and the serial number exactly
                    // 12; a blank value fails the same test and gets the same expected-length
                    // message.
                    if (string.IsNullOrWhiteSpace(viewModel.FiscSalesBookSetNo) || viewModel.FiscSalesBookSetNo.Length != 2)
                    {
                        controller.ModelState.AddModelError(nameof(viewModel.FiscSalesBookSetNo), Localizer.Loc.FiscalSalesBookSetNumber + ": " + string.Format(Localizer.Loc.ExpectedLength, 2));
                    }

                    if (string.IsNullOrWhiteSpace(viewModel.FiscSalesBookSerNo) || viewModel.FiscSalesBookSerNo.Length != 12)
                    {
                        controller.ModelState.AddModelError(nameof(viewModel.FiscSalesBookSerNo), Localizer.Loc.FiscalSalesBookSerialNumber + ": " + string.Format(Localizer.Loc.ExpectedLength, 12));
                    }

                    // This check and the next one exclude each other, so the document number gets
                    // at most one error: blank gets the minimum-length message, and 21 or more
                    // characters gets the 20-character maximum.
                    if (!string.IsNullOrWhiteSpace(viewModel.FiscSalesBookDocNo) && viewModel.FiscSalesBookDocNo.Length > 20)
                    {
                        controller.ModelState.AddModelError(nameof(viewModel.FiscSalesBookDocNo), Localizer.Loc.FiscalSalesBookDocumentNumber + ": " + string.Format(Localizer.Loc.MaxLength, 20));
                    }

                    if (string.IsNullOrWhiteSpace(viewModel.FiscSalesBookDocNo))
                    {
                        controller.ModelState.AddModelError(nameof(viewModel.FiscSalesBookDocNo), Localizer.Loc.FiscalSalesBookDocumentNumber + ": " + string.Format(Localizer.Loc.MinLength, 1));
                    }
                }
                else if (CurrentUser.Localization == Code.Intl)
                {
                    // The document number is checked, and the error is attached to the
                    // document-number field.
                    if (string.IsNullOrWhiteSpace(viewModel.FiscSalesBookDocNo) || viewModel.FiscSalesBookDocNo.Length > 100)
                    {
                        controller.ModelState.AddModelError(nameof(viewModel.FiscSalesBookDocNo), Localizer.Loc.FiscalSalesBookDocumentNumber + ": " + string.Format(Localizer.Loc.MaxLength, 100));
                    }
                }
            }
            else
            {
                // The comparison uses only the Date parts of server local time, so an invoice
                // dated yesterday at 23:59 fails and one dated today at 00:01 passes.
                if (string.IsNullOrEmpty(viewModel.AcKey))
                {
                    if (viewModel.InvoiceDate.Date != DateTime.Now.Date)
                    {
                        controller.ModelState.AddModelError(nameof(viewModel.InvoiceDate), Localizer.Loc.InvoiceCanOnlyBeCreatedForCurrentDay);
                    }
                }
            }

            // This limit is independent of the fiscal branch above and applies only under ME
            // localization; a null or empty value passes.
            if (CurrentUser.Localization == Code.ME)
            {
                if (!string.IsNullOrEmpty(viewModel.BuyerCostCenterId) && viewModel.BuyerCostCenterId.Length > 50)
                {
                    controller.ModelState.AddModelError(nameof(viewModel.BuyerCostCenterId), string.Format(Localizer.Loc.MaxLength, 50));
                }
            }
        }
    }
}
