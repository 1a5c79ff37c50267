/*
 * Builds the printable invoice for one document key. It reads the company system parameters and
 * loads the move, its header, positions and refund record by that key. It maps them through
 * AutoMapper to PaMoveInvoice and then enriches the mapped object step by step: company data and
 * logo, refund-cancel flag, loyalty prices, statements, localization-specific fiscal data,
 * linked-document files, item serial numbers and GTINs, and cancellation, advance-payment, order
 * and document connections. Only the final connection block is guarded by try/catch. An exception
 * there is logged and the partly filled invoice is still returned; exceptions in the earlier steps
 * leave the action unhandled.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using SELTATIX.Abstract.Enums;
using SELTATIX.Contracts.Enums;
using SELTATIX.Exports;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Abstract.Interfaces;
using LanreVex.WebApiDomain.Interfaces;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiLibs.Extensions;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient.Interfaces;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        /// <summary>
        /// When the mapper produces no invoice, the action returns a null value rather than a
        /// not-found result.
        /// </summary>
        [HttpGet("invoice")]
        [ProducesResponseType(StatusCodes.Status200OK, Type = typeof(PaMoveInvoice))]
        [ProducesResponseType(StatusCodes.Status400BadRequest)]
        public async Task<ActionResult<PaMoveInvoice>> Invoice(string acKey)
        {
            // Only the first system parameter row is used. With no rows, sysParams is null and the
            // company texts, JIB code and logo below stay null through the null-conditional reads.
            var sysParams = _vpaSysParamManager.Get()
                .Select(c => new
                {
                    c.AcCompanyPrtTextA,
                    c.AcCompanyPrtTextB,
                    c.AcCompanyImage,
                    c.AcPrimCurrency,
                    AcCode = c.AcOurCompanyNavigation.AcCode.Trim(),
                    c.AcOurCompanyNavigation.AcJibcode
                })
                .FirstOrDefault();

            // All four lookups use the same acKey. The header and positions are attached to the
            // move before mapping so the mapper can read them from its navigations.
            var documentMove = _theMoveManager.GetInvoice(acKey);
            var header = _vHeMoveOutManager.GetById(acKey);
            var pos = _vHeMoveOutPosManager.GetById(acKey);
            var refund = _tHeRefundManager.GetByAcKey(acKey);
            
            if (documentMove != null && header != null)
                documentMove.VHeMoveOutNavigation = header;

            if (documentMove != null && pos != null)
                documentMove.VHeMoveOutPosNavigation = pos;

            // AfterMap copies the receiver's comment into CustomerCard, leaving it null when the
            // source is not a THeMove or has no receiver.
            var invoice = _mapper.Map<PaMoveInvoice>(documentMove, opts => opts.AfterMap((src, dest) =>
            {
                dest.CustomerCard = (src as THeMove)?.Receiver?.AcComment;
            }));

            // Every later step assumes a non-null invoice, so a null mapping result ends the
            // action here.
            if (invoice == null) return invoice;

            // The document type is derived from the source move, not from the mapped invoice.
            invoice.InvoiceDocumentType = InvoiceHelper.GetInvoiceDocumentType(documentMove);
            invoice.CompanyPrtTextA = sysParams?.AcCompanyPrtTextA;
            invoice.CompanyPrtTextB = sysParams?.AcCompanyPrtTextB;
            invoice.AcJibcode = sysParams?.AcJibcode;

            // The logo bytes are sent as a Base64 string so the invoice can be serialized to JSON
            // as text.
            invoice.CompanyLogo = sysParams?.AcCompanyImage != null
                ? Convert.ToBase64String(sysParams.AcCompanyImage)
                : null;

            // Dali je storno izdat GTS/GTK?
            if (refund != null)
            {
                // The refund's related document is looked up as a fiscalisation JIR. A negative
                // fiscalised amount on that document marks the refund's related document as a
                // cancellation.
                var moveFiscal = _tHeMoveFiscalisationManager.GetByJIR(refund.AcRelatedDoc);

                if (moveFiscal != null && moveFiscal.AnInvoiceAmount < 0)
                    invoice.IsRefundRelatedDocCancel = true;
            }

            if (invoice.PaymentMethods is { Count: > 0 })
            {
                invoice.PaymentMethods.ForEach(p =>
                {
                    p.PaPaymentDocument.ForEach(pd =>
                    {
                        // Every payment document in one method gets the same unit price: the
                        // method's total amount divided by its total loyalty quantity. For amounts
                        // 30 and 20 with quantities 2 and 3, both documents get 50 / 5 = 10.
                        pd.AnLoyaltyUnitPrice =
                            p.PaPaymentDocument.Sum(pdp => pdp.AnAmount) /
                            p.PaPaymentDocument.Sum(pdp => pdp.AnLoyaltyQuantity);
                    });
                });
            }

            if (!string.IsNullOrEmpty(invoice.StatementId))
            {
                // StatementId is a comma-separated list, for example "12,15" becomes "12" and
                // "15". Parts are not trimmed and empty parts are kept, so "12,,15" yields an
                // empty entry.
                var statements = invoice.StatementId.Split(',').ToList();
                invoice.Statements = new List<string>();
                statements.ForEach(s => { invoice.Statements.Add(new string(s)); });
            }

            // HR specific data
            if (UserClaimsHelper.Localization(User) == Localization.Code.LOCALIZATION_HR)
            {
                // The localization comes from the user's claims, so the same document can produce
                // different QR codes for different users.
                invoice.QRCode = _theMoveManager.CreateQRCodeHR(invoice.AcKey);
            }

            if (UserClaimsHelper.Localization(User) == Localization.Code.LOCALIZATION_ME)
            {
                // For ME the cancelled invoice's number is taken from the fiscalisation AcZik
                // field. It is filled only when the linked move exists and has a fiscalisation
                // record.
                invoice.QRCode = _theMoveManager.CreateQRCodeME(invoice.AcKey);

                if (!string.IsNullOrEmpty(invoice.CancelationLinkAcKey))
                {
                    var canceled = _theMoveManager.GetById(invoice.CancelationLinkAcKey);

                    if (canceled is { THeMoveFiscalisation: { } })
                    {
                        invoice.CanceledInvoiceFiscalNumber = canceled.THeMoveFiscalisation.AcZik;
                    }
                }
            }

            // SLO specific data
            if (UserClaimsHelper.Localization(User) == Localization.Code.LOCALIZATION_SI)
            {
                // For SI the cancelled invoice is identified by its JIR and SDC time, not by AcZik
                // as in ME.
                if (!string.IsNullOrEmpty(invoice.CancelationLinkAcKey))
                {
                    var canceled = _theMoveManager.GetById(invoice.CancelationLinkAcKey);

                    if (canceled is { THeMoveFiscalisation: { } })
                    {
                        invoice.CanceledInvoiceFiscalNumber = canceled.THeMoveFiscalisation.AcJir;
                        invoice.CanceledInvoiceSDCTime = canceled.THeMoveFiscalisation.AdSdctime;
                    }
                }

                // This is the reverse link: the document that cancelled this invoice, filled under
                // the same fiscalisation-record condition.
                if (!string.IsNullOrEmpty(invoice.CanceledByAcKey))
                {
                    var canceledBy = _theMoveManager.GetById(invoice.CanceledByAcKey);

                    if (canceledBy is { THeMoveFiscalisation: { } })
                    {
                        invoice.CanceledByInvoiceFiscalNumber = canceledBy.THeMoveFiscalisation.AcJir;
                        invoice.CanceledByInvoiceSDCTime = canceledBy.THeMoveFiscalisation.AdSdctime;
                    }
                }
            }

            // LINKED DOCUMENTS
            if (invoice.LinkedDocuments != null)
            {
                // For each linked document, its attachment list is fetched from the workflow API.
                // Files is replaced only when a response arrives, otherwise the mapped value
                // stays. These awaits run outside the try block.
                for (var i = 0; i < invoice.LinkedDocuments.Count; i++)
                {
                    // Fetch files of linked order document.
                    DocumentAttachmentsResponse result =
                        await _pAASApiDocumentClient.GetDocumentAttachments(
                            UserClaimsHelper.WFApiData(User, _sessionCache),
                            invoice.LinkedDocuments[i].Id.ToString());

                    if (result != null)
                    {
                        invoice.LinkedDocuments[i].Files = new List<PaFile>();

                        foreach (Attachment attachment in result.Attachments)
                        {
                            byte[] linkedDocumentFileData = null;

                            // Files is empty only before the first Add, so only the first
                            // attachment's content is downloaded. Later attachments are listed
                            // with a null ByteArray.
                            if (invoice.LinkedDocuments[i].Files.Count == 0)
                            {
                                PrintingErrorResponse printingErrorResponse =
                                    await _pAASApiDocumentClient.GetDocumentAttachmentPrint(
                                        UserClaimsHelper.WFApiData(User, _sessionCache),
                                        new DocumentPrintingRequest()
                                        {
                                            DocumentKey = invoice.LinkedDocuments[i].Id,
                                            AttachmentId = attachment.AttachmentId,
                                            AttachmentGuid = attachment.AttachmentGuid
                                        });

                                // A missing print response or a non-empty error still adds the
                                // file entry, just without bytes.
                                if (printingErrorResponse != null && String.IsNullOrEmpty(printingErrorResponse.Error))
                                {
                                    linkedDocumentFileData = printingErrorResponse.Stream;
                                }
                            }

                            invoice.LinkedDocuments[i].Files.Add(new PaFile
                            {
                                Id = attachment.AttachmentId,
                                DocumentKey = invoice.LinkedDocuments[i].Id,
                                DocumentAcKey = invoice.LinkedDocuments[i].AcKey,
                                Name = attachment.AttachmentName,
                                AttachmentId = attachment.AttachmentId,
                                AttachmentGuid = attachment.AttachmentGuid,
                                ByteArray = linkedDocumentFileData
                            });

                            linkedDocumentFileData = null;
                        }
                    }
                }
            }

            for (var i = 0; i < invoice.Items.Count(); i++)
            {
                // Serial numbers are loaded only when SerialNo is set and is not "N". They are
                // looked up by the invoice key and the item's AnNo.
                if (!string.IsNullOrEmpty(invoice.Items[i].SerialNo) && invoice.Items[i].SerialNo != "N")
                {
                    var serialNumbers = _tHeOrderItemSerialNoManager.GetByAcKeyAndIdent(
                        invoice.AcKey,
                        invoice.Items[i].AnNo
                    ).ToList();

                    invoice.Items[i].SerialNumbers = _mapper.Map<List<MoveItemSerialNumber>>(serialNumbers);
                }

                // For RS, each item's GTIN is resolved per item ident and receiver subject; a
                // missing receiver passes null as the subject.
                if (UserClaimsHelper.Localization(User) == Localization.Code.LOCALIZATION_RS)
                {
                    string gtin = _theMoveItemManager.MoveItemGetGtin(invoice.Items[i].Ident, invoice.Receiver?.AcSubject);
                    invoice.Items[i].Gtin = gtin;
                }
            }

            try
            {
                // Cancellation links are read in both directions: where this invoice is the key,
                // and where it is the linked key.
                var invoiceCanceledWith = _linkMoveMove.GetMoveCancelByAcKey(invoice.AcKey).ToList();
                var invoiceCanceledFrom = _linkMoveMove.GetMoveCancelByAcKeyLnk(invoice.AcKey).ToList();

                if (invoiceCanceledWith != null)
                {
                    invoice.PaLinkAcKeyMove = _mapper.Map<List<PaLinkMoveMove>>(invoiceCanceledWith);
                }

                if (invoiceCanceledFrom != null)
                {
                    invoice.PaLinkAcKeyLnkMove = _mapper.Map<List<PaLinkMoveMove>>(invoiceCanceledFrom);
                }


                if (documentMove.THeLinkMoveMove != null)
                {
                    // Only links of type "A" or "G" are mapped as advance payments.
                    // MoveAdvancePayment keeps its mapped value when none exist.
                    if (documentMove.THeLinkMoveMove.Any(a => a.Actype == "A" || a.Actype == "G"))
                    {
                        invoice.MoveAdvancePayment = _mapper.Map<List<PaLinkMoveMove>>(documentMove.THeLinkMoveMove
                            .Where(x => x.Actype == "A" || x.Actype == "G"));
                    }
                }

                // Order connections are looked up by the source move's key, which equals acKey.
                var orderConnections = _tHeLinkMoveItemOrderItemManager.GetByAcKey(documentMove.AcKey);

                if (orderConnections != null)
                {
                    invoice.OrderConnections = _mapper.Map<List<PaConnectionData>>(orderConnections);
                    // Each connection's task lookup is awaited in turn, so task numbers and statuses
                    // are filled before the invoice is returned, and exceptions from these calls are
                    // caught by the surrounding catch.
                    foreach (var r in invoice.OrderConnections)
                    {
                        var result = await _pAASApiTaskClient.GetTaskByDocumentKey(UserClaimsHelper.WFApiData(User, _sessionCache), new TaskByDocumentKeyRequest() { RelatedDocumentKey = r.Id });
                        // A task is considered present only when the API returns a positive
                        // TaskKey. Otherwise TaskNumber and TaskStatus stay as mapped.
                        if (result != null && result.Data != null && result.Data.TaskKey > 0)
                        {
                            r.TaskNumber = result.Data?.TaskId;

                            TaskStatusData taskStatusData = await _pAASApiTaskClient.GetTaskStatus(UserClaimsHelper.WFApiData(User, _sessionCache),
                                new TaskStatusRequest()
                                {
                                    TaskKey = result.Data.TaskKey,
                                    WebUserCode = UserClaimsHelper.Username(User)
                                });


                            if (taskStatusData != null && taskStatusData.TaskStatus != null)
                            {
                                // A status Id of 0 is treated as no status and exposed as null
                                // instead of its name.
                                r.TaskStatus = taskStatusData.TaskStatus.Id == 0 ? null : taskStatusData.TaskStatus.Name;
                            }
                        }
                    }
                }

                // Document connections exclude any move already listed as a cancellation link: the
                // Aclnkkey of outgoing links and the Ackey of incoming ones. This keeps each
                // related move from appearing twice.
                var docMoveConnections = _vHeViewDocMoveManager.GetByWhereKey(documentMove.AcKey).ToList()
                    .Where(x => !invoiceCanceledWith.Any(a => a.Aclnkkey == x.AcKey) &&
                                !invoiceCanceledFrom.Any(a => a.Ackey == x.AcKey));

                if (docMoveConnections != null)
                {
                    invoice.DocMoveConnections = _mapper.Map<List<PaConnectionData>>(docMoveConnections);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the action name, user, domain and the serialized key.
                // It is not rethrown, so the caller receives the invoice as filled up to the
                // failing step.
                _logger.LogError(new LogModelOut
                {
                    Action = "Move.Invoice",
                    Area = SELTATIX.Contracts.Enums.LogArea.Code.WEB_API,
                    Domain = UserClaimsHelper.Domain(User),
                    LogLevel = SELTATIX.Abstract.Enums.LogLevel.Code.LOG_LEVEL_ERROR,
                    Message = ex.Message,
                    Request = JsonConvert.SerializeObject(acKey),
                    Status = 0,
                    UserName = UserClaimsHelper.Username(User),
                });
            }

            return invoice;
        }
    }
}
