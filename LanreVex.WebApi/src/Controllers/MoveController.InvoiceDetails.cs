/*
 * Builds the printable invoice model for one document key. It loads the move record, attaches its
 * outgoing-document views, and maps it to PaMoveInvoice using the caller's localization. It then
 * fills in company print texts and logo, a refund-cancellation flag, per-method paid amounts, the
 * statement list, and country-specific QR codes and fiscal references. After that it adds
 * linked-document attachments, item serial numbers and GTINs, and document link collections. All
 * enrichment happens only when the mapped invoice is non-null. Failures in the final link-lookup
 * block are logged and swallowed, so the invoice is still returned with everything set before the
 * failure.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SELTATIX.Contracts.Enums;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WFApi.Contracts;
using LanreVex.WFClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Controllers
{
    public partial class MoveController : ControllerBase
    {
        /// <summary>
        /// NonAction stops MVC from exposing this public method as a routed endpoint; other
        /// controller code calls it with the document key.
        /// </summary>
        [NonAction]
        public async Task<ActionResult<PaMoveInvoice>> GetInvoiceDetails(string acKey)
        {
            // Only the first system-parameter row is used. When there is none, sysParams is null
            // and the company fields set later stay null through the null-conditional reads.
            var sysParams = _vpaSysParamManager.Get()
                            .Select(c => new
                            {
                                c.AcCompanyPrtTextA,
                                c.AcCompanyPrtTextB,
                                c.AcCompanyImage,
                                c.AcPrimCurrency,
                                AcCode = c.AcOurCompanyNavigation.AcCode.Trim(),
                                c.AcOurCompanyNavigation.AcJibcode
                            }).FirstOrDefault();

            // The entity may be null. The navigation assignments below guard against that before
            // touching it.
            THeMove invoiceDetails = _theMoveManager.GetInvoice(acKey);

            // These three lookups use the same key and run whether or not the invoice entity was
            // found.
            var veze = _vHeMoveOutManager.GetById(acKey);
            var check = _vHeMoveOutPosManager.GetById(acKey);
            var getotc = _tHeRefundManager.GetByAcKey(acKey);

            if (invoiceDetails != null && veze != null)
            {
                // The views are attached before mapping so the mapping profile can read them from
                // the entity's navigation properties.
                invoiceDetails.VHeMoveOutNavigation = veze;
            }

            if (invoiceDetails != null && check != null)
            {
                invoiceDetails.VHeMoveOutPosNavigation = check;
            }

            // The user's localization code is passed through the mapping options' Items under the
            // Localization key, so mapping profiles can vary output by country.
            var invoice = _mapper.Map<PaMoveInvoice>(invoiceDetails, options => { options.Items[LanreVex.WebApiDomain.Enums.AutomapperOptVariables.Localization] = UserClaimsHelper.Localization(User); options.AfterMap((src, dest) =>
            {
            }); });

            if (invoice != null)
            {
                // The document type is derived from the raw entity, not from the mapped model.
                invoice.InvoiceDocumentType = InvoiceHelper.GetInvoiceDocumentType(invoiceDetails);

                invoice.CompanyPrtTextA = sysParams?.AcCompanyPrtTextA;
                invoice.CompanyPrtTextB = sysParams?.AcCompanyPrtTextB;
                invoice.AcJibcode = sysParams?.AcJibcode;
                // The logo bytes are Base64-encoded so they can travel as a string; the logo is
                // null when there is no image or no parameter row.
                invoice.CompanyLogo = sysParams?.AcCompanyImage != null ? Convert.ToBase64String(sysParams.AcCompanyImage) : null;

                // The refund's related-document value is used as a JIR to find a fiscalisation
                // record. The flag is set only when that record's invoice amount is negative;
                // otherwise it keeps its mapped value.
                if (getotc != null)
                {
                    var gettot = _tHeMoveFiscalisationManager.GetByJIR(getotc.AcRelatedDoc);
                    if (gettot != null)
                    {
                        if (gettot.AnInvoiceAmount < 0)
                        {
                            invoice.IsRefundRelatedDocCancel = true;
                        }
                    }
                }

                if (invoice.PaymentMethods != null && invoice.PaymentMethods.Count > 0)
                {
                    invoice.PaymentMethods.ForEach(pm =>
                    {
                        // Each payment method's Paid value is computed from the invoice total, the
                        // cash amount (0 when null), the key and that method's payment dimension
                        // as a double.
                        pm.Paid = InvoiceHelper.GetInvoicePaid(invoiceDetails.AnTotalInvoice, invoice.CashAmount ?? 0, invoiceDetails.AcKey, pm.Acpaymentdimen.DoubleValue()).Value;
                    });
                }
                if (!string.IsNullOrEmpty(invoice.StatementId))
                {
                    // StatementId is comma-separated with no trimming. For example, "12,15" gives
                    // ["12","15"], "12, 15" keeps the leading space on "15", and "12,,15" keeps an
                    // empty middle entry.
                    var statements = invoice.StatementId.Split(',').ToList();
                    invoice.Statements = new List<string>();
                    statements.ForEach(z =>
                    {
                        invoice.Statements.Add(z);
                    });                               
                }

                // Localization is one value per user, so at most one of the HR, ME and RS branches
                // runs.
                if (UserClaimsHelper.Localization(User) == Localization.Code.HR)
                {
                    invoice.QRCode = _theMoveManager.CreateQRCodeHR(invoice.AcKey);
                }

                if (UserClaimsHelper.Localization(User) == Localization.Code.ME)
                {
                    // For ME, the cancelled document's fiscal number is its ZIK value. RS below
                    // uses the JIR together with the SDC time.
                    invoice.QRCode = _theMoveManager.CreateQRCodeME(invoice.AcKey);

                    if (!string.IsNullOrEmpty(invoice.CancelationLinkAcKey))
                    {
                        var move = _theMoveManager.GetById(invoice.CancelationLinkAcKey);
                        if (move != null && move.THeMoveFiscalisation != null)
                        {
                            invoice.CanceledInvoiceFiscalNumber = move.THeMoveFiscalisation.AcZik;
                        }
                    }
                }

                // For RS, both directions of a cancellation are resolved: the document this
                // invoice cancels, and the document that cancelled it.
                if (UserClaimsHelper.Localization(User) == Localization.Code.RS)
                {
                    if (!string.IsNullOrEmpty(invoice.CancelationLinkAcKey))
                    {
                        var move = _theMoveManager.GetById(invoice.CancelationLinkAcKey);
                        if (move != null && move.THeMoveFiscalisation != null)
                        {
                            invoice.CanceledInvoiceFiscalNumber = move.THeMoveFiscalisation.AcJir;
                            invoice.CanceledInvoiceSDCTime = move.THeMoveFiscalisation.AdSdctime;
                        }
                    }
                    if (!string.IsNullOrEmpty(invoice.CanceledByAcKey))
                    {
                        var move = _theMoveManager.GetById(invoice.CanceledByAcKey);
                        if (move != null && move.THeMoveFiscalisation != null)
                        {
                            invoice.CanceledByInvoiceFiscalNumber = move.THeMoveFiscalisation.AcJir;
                            invoice.CanceledByInvoiceSDCTime = move.THeMoveFiscalisation.AdSdctime;
                        }
                    }
                }


                if (invoice.LinkedDocuments != null)
                {
                    // Linked documents are processed one after another, with one awaited
                    // attachment-list call per document.
                    for (int i = 0; i < invoice.LinkedDocuments.Count; i++)
                    {
                        DocumentAttachmentsResponse documentAttachmentsResponse = await _pAASApiDocumentClient.GetDocumentAttachments(UserClaimsHelper.WFApiData(User, _sessionCache), invoice.LinkedDocuments[i].Id.ToString());
                        if (documentAttachmentsResponse != null)
                        {

                            // The Files list is replaced only when the attachment response is
                            // non-null; otherwise the mapped value stays.
                            invoice.LinkedDocuments[i].Files = new List<PaFile>();
                            foreach (var attachment in documentAttachmentsResponse.Attachments)
                            {
                                byte[] fileByteArray = null;
                                // Print bytes are requested only while the list is still empty, so
                                // only the first attachment can carry content. For example, with
                                // three attachments, the first gets its printed stream and the
                                // second and third are added with a null ByteArray. If the first
                                // print fails, it is still added with null bytes, and no later
                                // attachment is fetched.
                                if (invoice.LinkedDocuments[i].Files.Count == 0)
                                {
                                    var printResult = await _pAASApiDocumentClient.GetDocumentAttachmentPrint(UserClaimsHelper.WFApiData(User, _sessionCache), new DocumentPrintingRequest()
                                    {
                                        DocumentKey = invoice.LinkedDocuments[i].Id,
                                        AttachmentId = attachment.AttachmentId,
                                        AttachmentGuid = attachment.AttachmentGuid
                                    });
                                    // Bytes are used only when the print result exists and reports
                                    // no error text.
                                    if (printResult != null && string.IsNullOrEmpty(printResult.Error))
                                    {
                                        fileByteArray = printResult.Stream;
                                    }

                                }
                                invoice.LinkedDocuments[i].Files.Add(new PaFile()
                                {
                                    Id = attachment.AttachmentId,
                                    DocumentKey = invoice.LinkedDocuments[i].Id,
                                    DocumentAcKey = invoice.LinkedDocuments[i].AcKey,
                                    Name = attachment.AttachmentName,
                                    AttachmentId = attachment.AttachmentId,
                                    AttachmentGuid = attachment.AttachmentGuid,
                                    ByteArray = fileByteArray
                                });
                            }

                        }
                    }
                }

                for (int i = 0; i < invoice.Items.Count(); i++)
                {
                    // An empty value or "N" means the item has no serial tracking. Otherwise,
                    // serial numbers are looked up by invoice key and line number.
                    if (!string.IsNullOrEmpty(invoice.Items[i].SerialNo) && invoice.Items[i].SerialNo != "N")
                    {

                        var serialNumbers = _tHeOrderItemSerialNoManager.GetByAcKeyAndIdent(invoice.AcKey, invoice.Items[i].AnNo).ToList();
                        invoice.Items[i].SerialNumbers = _mapper.Map<List<MoveItemSerialNumber>>(serialNumbers);
                    }
                    if (UserClaimsHelper.Localization(User) == Localization.Code.BA)
                    {
                        // GTINs are filled only for BA, per item ident and receiver subject. A
                        // missing receiver passes null as the subject.
                        invoice.Items[i].Gtin = _theMoveItemManager.MoveItemGetGtin(invoice.Items[i].Ident, invoice.Receiver?.AcSubject);
                    };
                }

                // Everything in this block is optional enrichment. An exception here is logged
                // with the key serialized as JSON, and the invoice is returned without the
                // remaining link data.
                try
                {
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
                    if (invoiceDetails.THeLinkMoveMove != null)
                    {
                        // Links of type "A" or "G" are collected into MoveAdvancePayment; the
                        // property is left unset when there are none.
                        if (invoiceDetails.THeLinkMoveMove.Any(a => a.Actype == "A" || a.Actype == "G"))
                        {
                            invoice.MoveAdvancePayment = _mapper.Map<List<PaLinkMoveMove>>(invoiceDetails.THeLinkMoveMove.Where(x => x.Actype == "A" || x.Actype == "G"));
                        }
                    }

                    var orderConnections = _tHeLinkMoveItemOrderItemManager.GetByAcKey(invoiceDetails.AcKey);
                    if (orderConnections != null)
                    {
                        invoice.OrderConnections = _mapper.Map<List<PaConnectionData>>(orderConnections);
                        invoice.OrderConnections.ForEach(o =>
                        {
                            // For each connected order item, serial numbers are loaded only when
                            // the order item's serial setting has a value other than NONE.
                            for (int i = 0; i < o.Items.Count; i++)
                            {
                                //check if item has serial numbers
                                THeOrderItem theOrderItem = _tHeOrderItemManager.GetById(o.Items[i].AcKey,
                                    Convert.ToInt16(o.Items[i].AnNo));
                                if (theOrderItem != null && theOrderItem.AnSerialNo.HasValue && (SerialNo) theOrderItem.AnSerialNo != SerialNo.NONE)
                                {
                                    var serialNumbers = _tHeOrderItemSerialNoManager
                                        .GetByAcKeyAndIdent(o.Items[i].AcKey, o.Items[i].AnNo).ToList();
                                    o.Items[i].SerialNumbers =
                                        _mapper.Map<List<OrderItemSerialNo>>(serialNumbers);
                                }

                                //get txt attachments for order
                                var txtAttachments = _vHeSetDocAttachM2Manager.GetByAcKeyListAndGuidList(
                                    new List<THeSetDocAttachM2Key>()
                                    {
                                        new THeSetDocAttachM2Key()
                                        {
                                            // Text attachments are keyed by the order document's
                                            // key, attachment type "W", and the item's table and
                                            // GUID.
                                            AcKey = o.DocumentAcKey,
                                            AcType = "W",
                                            AcLink = o.Items[i].ItemTable,
                                            AcLinkGuid = o.Items[i].ItemGuid
                                        }
                                    });
                                o.Items[i].TxtAttachments = _mapper.Map<List<DocumentAttachment>>(txtAttachments);
                            }
                        });
                    }


                    // Documents already present in either cancellation-link list are excluded, so
                    // they are not shown twice as ordinary connections.
                    var docMoveConnections = _vHeViewDocMoveManager.GetByWhereKey(invoiceDetails.AcKey)
                        .ToList().Where(x =>
                                 !invoiceCanceledWith.Any(a => a.Aclnkkey == x.AcKey) &&
                                 !invoiceCanceledFrom.Any(a => a.Ackey == x.AcKey));
                    if (docMoveConnections != null)
                    {
                        invoice.DocMoveConnections = _mapper.Map<List<PaConnectionData>>(docMoveConnections);
                    }

                }
                catch (Exception ex)
                {
                    _logger.LogError(new LogModelOut()
                    {
                        Action = "Move.Invoice",
                        Area = (int)LogAreaType.API,
                        Domain = UserClaimsHelper.Domain(User),
                        LogLevel = NLog.LogLevel.Error.Ordinal,
                        Message = ex.Message,
                        Request = JsonConvert.SerializeObject(acKey),
                        Status = 0,
                        UserName = UserClaimsHelper.Username(User)
                    });
                }
            }

            // The model is converted implicitly to the action result and may be null when no
            // invoice was found or mapped.
            return invoice;
        }
    }
}
