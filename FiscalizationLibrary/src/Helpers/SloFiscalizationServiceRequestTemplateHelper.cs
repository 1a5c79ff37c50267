/*
 * Builds, signs and hashes the XML requests sent to the fu service. Each generator loads an
 * unsigned template file from the directory in the FileStorageRequestsDirectory app setting. It
 * fills placeholder fu: elements by tag name, inserts optional elements at fixed positions and
 * returns the document. SignXmlRequest then appends an enveloped RSA-SHA256 signature under the
 * request root element, chosen by request type, so the caller must pass the RequestType the
 * document was built for. GetZoiFromXmlRequest reads fields back from a filled invoice request and
 * hands them to ZoiCalculator, which signs their concatenation with the certificate's private key
 * and returns the MD5 of that signature as 32 hex digits.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Configuration;
using System.Deployment.Internal.CodeSigning;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using FiscalizationLibrary.Common;
using FiscalizationLibrary.Contracts.SLO;
using System.Linq;
using System.Globalization;

namespace FiscalizationLibrary.Helpers
{
    class SloFiscalizationServiceRequestTemplateHelper
    {
        /// <summary>
        /// Needs no input data: loads the echo template and puts a fixed text into the first
        /// fu:EchoRequest element.
        /// </summary>
        internal XmlDocument _generateEchoRequest()
        {
            string echoRequestTemplateFileName = _getRequestTemplateFileName(RequestType.ECHO);
            // Each call loads a fresh copy of the template from disk, so a returned document can
            // be changed and signed without affecting later requests.
            XmlDocument echoRequest = _getXmlRequestTemplate(echoRequestTemplateFileName);

            echoRequest.GetElementsByTagName("fu:EchoRequest")[0].InnerText = "Tester";

            return echoRequest;
        }

        /// <summary>
        /// Fills the immovable premise template from registerCompanyUnitData, and isDeregister adds
        /// a closing tag. Every GetElementsByTagName(...)[0] assumes the template contains that
        /// element. If it is missing, the indexer yields null and the assignment throws
        /// NullReferenceException.
        /// </summary>
        internal XmlDocument _generateRegisterImmovableBusinessPremiseSloRequest(RegisterImmovableBusinessPremiseSlo registerCompanyUnitData, bool isDeregister)
        {
            string registrationCompanyUnitRequestTemplateFileName = _getRequestTemplateFileName(RequestType.COMPANY_UNIT_REGISTRATION_IMMOVABLE);
            XmlDocument registerCompanyUnitRequest = _getXmlRequestTemplate(registrationCompanyUnitRequestTemplateFileName);

            // The first fu:TaxNumber in document order is taken as the company's. The supplier's
            // TaxNumber is only created further down, so this lookup has to run before it exists.
            registerCompanyUnitRequest.GetElementsByTagName("fu:TaxNumber")[0].InnerText = registerCompanyUnitData.companyVat;
            registerCompanyUnitRequest.GetElementsByTagName("fu:MessageID")[0].InnerText = registerCompanyUnitData.MessageId;
            registerCompanyUnitRequest.GetElementsByTagName("fu:DateTime")[0].InnerText = registerCompanyUnitData.MessageTime.ToString("yyyy-MM-ddTHH:mm:ss");

            XmlNode softwareSupplier = registerCompanyUnitRequest.GetElementsByTagName("fu:SoftwareSupplier")[0];

            // A blank supplier name selects the tax-number form, otherwise only the foreign name
            // is sent. Exactly one of the two children is appended to fu:SoftwareSupplier.
            if (string.IsNullOrWhiteSpace(registerCompanyUnitData.softwareSupplierName))
            {
                XmlNode softwareSupplierTaxNumber = registerCompanyUnitRequest.CreateNode(XmlNodeType.Element, "fu:TaxNumber", "http://www.fu.gov.si/");
                softwareSupplierTaxNumber.InnerText = registerCompanyUnitData.softwareSupplierTaxNumber;
                softwareSupplier.AppendChild(softwareSupplierTaxNumber);
            }
            else
            {
                XmlNode softwareSupplierNameForeign = registerCompanyUnitRequest.CreateNode(XmlNodeType.Element, "fu:NameForeign", "http://www.fu.gov.si/");
                softwareSupplierNameForeign.InnerText = registerCompanyUnitData.softwareSupplierName;
                softwareSupplier.AppendChild(softwareSupplierNameForeign);
            }

            registerCompanyUnitRequest.GetElementsByTagName("fu:BusinessPremiseID")[0].InnerText = registerCompanyUnitData.companyUnitRef;
            registerCompanyUnitRequest.GetElementsByTagName("fu:CadastralNumber")[0].InnerText = registerCompanyUnitData.cadastralNumber.ToString();
            registerCompanyUnitRequest.GetElementsByTagName("fu:BuildingNumber")[0].InnerText = registerCompanyUnitData.buildingNumber.ToString();
            registerCompanyUnitRequest.GetElementsByTagName("fu:BuildingSectionNumber")[0].InnerText = registerCompanyUnitData.buildingSectionNumber.ToString();

            registerCompanyUnitRequest.GetElementsByTagName("fu:Street")[0].InnerText = registerCompanyUnitData.street;
            registerCompanyUnitRequest.GetElementsByTagName("fu:HouseNumber")[0].InnerText = registerCompanyUnitData.houseNumber;
            // When the additional house number is blank, the template's placeholder is removed
            // rather than left empty. RemoveChild throws if that element is not a direct child of
            // the first fu:Address.
            if (!string.IsNullOrWhiteSpace(registerCompanyUnitData.houseNumberAdditional))
            {
                registerCompanyUnitRequest.GetElementsByTagName("fu:HouseNumberAdditional")[0].InnerText = registerCompanyUnitData.houseNumberAdditional;
            }
            else
            {
                XmlNode houseNumberAdditional = registerCompanyUnitRequest.GetElementsByTagName("fu:HouseNumberAdditional")[0];
                registerCompanyUnitRequest.GetElementsByTagName("fu:Address")[0].RemoveChild(houseNumberAdditional);
            }
            registerCompanyUnitRequest.GetElementsByTagName("fu:Community")[0].InnerText = registerCompanyUnitData.community;
            registerCompanyUnitRequest.GetElementsByTagName("fu:City")[0].InnerText = registerCompanyUnitData.city;
            registerCompanyUnitRequest.GetElementsByTagName("fu:PostalCode")[0].InnerText = registerCompanyUnitData.postalCode;

            // Only the date part is written, as yyyy-MM-dd.
            registerCompanyUnitRequest.GetElementsByTagName("fu:ValidityDate")[0].InnerText = registerCompanyUnitData.validityDate.ToString("yyyy-MM-dd");
            // Deregistration appends fu:ClosingTag, whose text is the enum name of
            // ClosingTagType.Z, after the existing children of the first fu:BusinessPremise.
            if (isDeregister)
            {
                XmlNode closingTag = registerCompanyUnitRequest.CreateNode(XmlNodeType.Element, "fu:ClosingTag", "http://www.fu.gov.si/");
                closingTag.InnerText = ClosingTagType.Z.ToString();
                registerCompanyUnitRequest.GetElementsByTagName("fu:BusinessPremise")[0].AppendChild(closingTag);
            }
            // When both the closing tag and notes are present, the notes come last, because both
            // are appended to the end in this order.
            if (!string.IsNullOrWhiteSpace(registerCompanyUnitData.specialNotes))
            {
                XmlNode specialNotes = registerCompanyUnitRequest.CreateNode(XmlNodeType.Element, "fu:SpecialNotes", "http://www.fu.gov.si/");
                specialNotes.InnerText = registerCompanyUnitData.specialNotes;
                registerCompanyUnitRequest.GetElementsByTagName("fu:BusinessPremise")[0].AppendChild(specialNotes);
            }

            return registerCompanyUnitRequest;
        }

        /// <summary>
        /// Same steps as the immovable request, but this template has no address block. It carries
        /// fu:PremiseType instead, filled from premiseType.ToString().
        /// </summary>
        internal XmlDocument _generateRegisterMovableBusinessPremiseSloRequest(RegisterMovableBusinessPremiseSlo registerCompanyUnitData, bool isDeregister)
        {
            string registrationCompanyUnitRequestTemplateFileName = _getRequestTemplateFileName(RequestType.COMPANY_UNIT_REGISTRATION_MOVABLE);
            XmlDocument registerCompanyUnitRequest = _getXmlRequestTemplate(registrationCompanyUnitRequestTemplateFileName);

            registerCompanyUnitRequest.GetElementsByTagName("fu:TaxNumber")[0].InnerText = registerCompanyUnitData.companyVat;
            registerCompanyUnitRequest.GetElementsByTagName("fu:MessageID")[0].InnerText = registerCompanyUnitData.MessageId.ToString();
            registerCompanyUnitRequest.GetElementsByTagName("fu:DateTime")[0].InnerText = registerCompanyUnitData.MessageTime.ToString("yyyy-MM-ddTHH:mm:ss");

            // Same either-or choice between the supplier tax number and the foreign name as in the
            // immovable request.
            XmlNode softwareSupplier = registerCompanyUnitRequest.GetElementsByTagName("fu:SoftwareSupplier")[0];

            if (string.IsNullOrWhiteSpace(registerCompanyUnitData.softwareSupplierName))
            {
                XmlNode softwareSupplierTaxNumber = registerCompanyUnitRequest.CreateNode(XmlNodeType.Element, "fu:TaxNumber", "http://www.fu.gov.si/");
                softwareSupplierTaxNumber.InnerText = registerCompanyUnitData.softwareSupplierTaxNumber;
                softwareSupplier.AppendChild(softwareSupplierTaxNumber);
            }
            else
            {
                XmlNode softwareSupplierNameForeign = registerCompanyUnitRequest.CreateNode(XmlNodeType.Element, "fu:NameForeign", "http://www.fu.gov.si/");
                softwareSupplierNameForeign.InnerText = registerCompanyUnitData.softwareSupplierName;
                softwareSupplier.AppendChild(softwareSupplierNameForeign);
            }
            registerCompanyUnitRequest.GetElementsByTagName("fu:BusinessPremiseID")[0].InnerText = registerCompanyUnitData.companyUnitRef;
            registerCompanyUnitRequest.GetElementsByTagName("fu:PremiseType")[0].InnerText = registerCompanyUnitData.premiseType.ToString();
            registerCompanyUnitRequest.GetElementsByTagName("fu:ValidityDate")[0].InnerText = registerCompanyUnitData.validityDate.ToString("yyyy-MM-dd");
            if (isDeregister)
            {
                XmlNode closingTag = registerCompanyUnitRequest.CreateNode(XmlNodeType.Element, "fu:ClosingTag", "http://www.fu.gov.si/");
                closingTag.InnerText = ClosingTagType.Z.ToString();
                registerCompanyUnitRequest.GetElementsByTagName("fu:BusinessPremise")[0].AppendChild(closingTag);
            }
            if (!string.IsNullOrWhiteSpace(registerCompanyUnitData.specialNotes))
            {
                XmlNode specialNotes = registerCompanyUnitRequest.CreateNode(XmlNodeType.Element, "fu:SpecialNotes", "http://www.fu.gov.si/");
                specialNotes.InnerText = registerCompanyUnitData.specialNotes;
                registerCompanyUnitRequest.GetElementsByTagName("fu:BusinessPremise")[0].AppendChild(specialNotes);
            }

            return registerCompanyUnitRequest;
        }

        /// <summary>
        /// Fills the invoice template. Required fields go into placeholder elements. Optional ones
        /// are created and placed with InsertAfter next to a tracked node, so the output keeps the
        /// template's element order even when some optional elements are absent. Every amount is
        /// written with the pattern 0.00 in invariant culture, so 12.5 becomes 12.50 and 3 becomes
        /// 3.00, with a dot whatever the machine culture.
        /// </summary>
        internal XmlDocument _generateFiscalizeBillSloRequest(FiscalizeBillRequestSlo generateSecurityCodeData)
        {
            string fiscalizeBillRequestTemplateFileName = _getRequestTemplateFileName(RequestType.INVOICE_SECURITY_CODE_GENERATION);
            XmlDocument fiscalizeBillRequest = _getXmlRequestTemplate(fiscalizeBillRequestTemplateFileName);

            fiscalizeBillRequest.GetElementsByTagName("fu:MessageID")[0].InnerText = generateSecurityCodeData.MessageId;
            fiscalizeBillRequest.GetElementsByTagName("fu:DateTime")[0].InnerText = generateSecurityCodeData.MessageTime.ToString("yyyy-MM-ddTHH:mm:ss");
            fiscalizeBillRequest.GetElementsByTagName("fu:TaxNumber")[0].InnerText = generateSecurityCodeData.TaxNumber;
            // IssueDateTime is later read back by GetZoiFromXmlRequest, so its text must stay
            // parseable by DateTime.Parse.
            fiscalizeBillRequest.GetElementsByTagName("fu:IssueDateTime")[0].InnerText = generateSecurityCodeData.IssueDateTime.ToString("yyyy-MM-ddTHH:mm:ss");
            fiscalizeBillRequest.GetElementsByTagName("fu:NumberingStructure")[0].InnerText = generateSecurityCodeData.NumberingStructure.ToString();
            fiscalizeBillRequest.GetElementsByTagName("fu:BusinessPremiseID")[0].InnerText = generateSecurityCodeData.BusinessPremiseID;
            fiscalizeBillRequest.GetElementsByTagName("fu:ElectronicDeviceID")[0].InnerText = generateSecurityCodeData.ElectronicDeviceID;
            fiscalizeBillRequest.GetElementsByTagName("fu:InvoiceNumber")[0].InnerText = generateSecurityCodeData.InvoiceNumber;

            // Every optional element below is inserted into this first fu:Invoice. InsertAfter
            // throws if the reference node is not a direct child of it.
            XmlNode invoice = fiscalizeBillRequest.GetElementsByTagName("fu:Invoice")[0];

            // When given, the customer VAT number is placed directly after fu:InvoiceIdentifier.
            // With no VAT number nothing is inserted.
            if (!String.IsNullOrWhiteSpace(generateSecurityCodeData.CustomerVATNumber))
            {
                XmlNode invoiceIdentifier = fiscalizeBillRequest.GetElementsByTagName("fu:InvoiceIdentifier")[0];

                XmlNode customerVATNumber = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:CustomerVATNumber", "http://www.fu.gov.si/");
                customerVATNumber.InnerText = generateSecurityCodeData.CustomerVATNumber;
                invoice.InsertAfter(customerVATNumber, invoiceIdentifier);
            }

            XmlNode invoiceAmount = fiscalizeBillRequest.GetElementsByTagName("fu:InvoiceAmount")[0];
            invoiceAmount.InnerText = generateSecurityCodeData.InvoiceAmount.ToString("0.00", CultureInfo.InvariantCulture);

            // When set, ReturnsAmount lands between the template's InvoiceAmount and
            // PaymentAmount.
            if (generateSecurityCodeData.ReturnsAmount != null)
            {
                XmlNode returnsAmount = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:ReturnsAmount", "http://www.fu.gov.si/");
                returnsAmount.InnerText = generateSecurityCodeData.ReturnsAmount.Value.ToString("0.00", CultureInfo.InvariantCulture);
                invoice.InsertAfter(returnsAmount, invoiceAmount);
            }
            XmlNode paymentAmount = fiscalizeBillRequest.GetElementsByTagName("fu:PaymentAmount")[0];
            paymentAmount.InnerText = generateSecurityCodeData.PaymentAmount.ToString("0.00", CultureInfo.InvariantCulture);

            // lastElement tracks the most recently placed node. Each optional block inserts after
            // it and then advances it, so blocks appear in the order they are processed here.
            var lastElement = paymentAmount;

            if (generateSecurityCodeData.TaxesPerSeller != null)
            {
                // Each entry yields one fu:TaxesPerSeller. Its children are appended in a fixed
                // order: seller tax number, each VAT, each flat-rate compensation, then the other
                // amounts that have values. An entry with none of these still produces an empty
                // TaxesPerSeller element.
                foreach (var tax in generateSecurityCodeData.TaxesPerSeller)
                {
                    XmlNode taxesPerSeller = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:TaxesPerSeller", "http://www.fu.gov.si/");

                    if (!string.IsNullOrWhiteSpace(tax.SellerTaxNumber))
                    {
                        XmlNode sellerTaxNumber = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:SellerTaxNumber", "http://www.fu.gov.si/");
                        sellerTaxNumber.InnerText = tax.SellerTaxNumber;
                        taxesPerSeller.AppendChild(sellerTaxNumber);
                    }
                    if (tax.VATs != null && tax.VATs.Any())
                    {
                        foreach (var vat in tax.VATs)
                        {
                            // Each VAT group is built as TaxRate, TaxableAmount, TaxAmount. For
                            // example, rate 22, base 100 and tax 22 produce 22.00, 100.00 and
                            // 22.00.
                            XmlNode taxRate = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:TaxRate", "http://www.fu.gov.si/");
                            taxRate.InnerText = vat.TaxRate.ToString("0.00", CultureInfo.InvariantCulture);
                            XmlNode taxableAmount = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:TaxableAmount", "http://www.fu.gov.si/");
                            taxableAmount.InnerText = vat.TaxableAmount.ToString("0.00", CultureInfo.InvariantCulture);
                            XmlNode taxAmount = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:TaxAmount", "http://www.fu.gov.si/");
                            taxAmount.InnerText = vat.TaxAmount.ToString("0.00", CultureInfo.InvariantCulture);
                            XmlNode vatElement = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:VAT", "http://www.fu.gov.si/");
                            vatElement.AppendChild(taxRate);
                            vatElement.AppendChild(taxableAmount);
                            vatElement.AppendChild(taxAmount);
                            taxesPerSeller.AppendChild(vatElement);
                        }
                    }
                    if (tax.FlatRateCompensations != null && tax.FlatRateCompensations.Any())
                    {
                        foreach (var flatCompensation in tax.FlatRateCompensations)
                        {
                            // Flat-rate compensations follow the same three-child pattern: rate,
                            // taxable amount, amount.
                            XmlNode flatRateRate = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:FlatRateRate", "http://www.fu.gov.si/");
                            flatRateRate.InnerText = flatCompensation.FlatRateRate.ToString("0.00", CultureInfo.InvariantCulture);
                            XmlNode flatRateTaxableAmount = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:FlatRateTaxableAmount", "http://www.fu.gov.si/");
                            flatRateTaxableAmount.InnerText = flatCompensation.FlatRateTaxableAmount.ToString("0.00", CultureInfo.InvariantCulture);
                            XmlNode flatRateAmount = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:FlatRateAmount", "http://www.fu.gov.si/");
                            flatRateAmount.InnerText = flatCompensation.FlatRateAmount.ToString("0.00", CultureInfo.InvariantCulture);
                            XmlNode flatRateCompensation = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:FlatRateCompensation", "http://www.fu.gov.si/");
                            flatRateCompensation.AppendChild(flatRateRate);
                            flatRateCompensation.AppendChild(flatRateTaxableAmount);
                            flatRateCompensation.AppendChild(flatRateAmount);
                            taxesPerSeller.AppendChild(flatRateCompensation);
                        }
                    }
                    // Nullable amounts are emitted only when they have a value. A zero value is
                    // still emitted, as 0.00.
                    if (tax.OtherTaxesAmount != null)
                    {
                        XmlNode otherTaxesAmount = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:OtherTaxesAmount", "http://www.fu.gov.si/");
                        otherTaxesAmount.InnerText = tax.OtherTaxesAmount.Value.ToString("0.00", CultureInfo.InvariantCulture);
                        taxesPerSeller.AppendChild(otherTaxesAmount);
                    }
                    if (tax.ExemptVATTaxableAmount != null)
                    {
                        XmlNode exemptVATTaxableAmount = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:ExemptVATTaxableAmount", "http://www.fu.gov.si/");
                        exemptVATTaxableAmount.InnerText = tax.ExemptVATTaxableAmount.Value.ToString("0.00", CultureInfo.InvariantCulture);
                        taxesPerSeller.AppendChild(exemptVATTaxableAmount);
                    }
                    if (tax.ReverseVATTaxableAmount != null)
                    {
                        XmlNode reverseVATTaxableAmount = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:ReverseVATTaxableAmount", "http://www.fu.gov.si/");
                        reverseVATTaxableAmount.InnerText = tax.ReverseVATTaxableAmount.Value.ToString("0.00", CultureInfo.InvariantCulture);
                        taxesPerSeller.AppendChild(reverseVATTaxableAmount);
                    }
                    if (tax.NontaxableAmount != null)
                    {
                        XmlNode nontaxableAmount = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:NontaxableAmount", "http://www.fu.gov.si/");
                        nontaxableAmount.InnerText = tax.NontaxableAmount.Value.ToString("0.00", CultureInfo.InvariantCulture);
                        taxesPerSeller.AppendChild(nontaxableAmount);
                    }
                    if (tax.SpecialTaxRulesAmount != null)
                    {
                        XmlNode specialTaxRulesAmount = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:SpecialTaxRulesAmount", "http://www.fu.gov.si/");
                        specialTaxRulesAmount.InnerText = tax.SpecialTaxRulesAmount.Value.ToString("0.00", CultureInfo.InvariantCulture);
                        taxesPerSeller.AppendChild(specialTaxRulesAmount);
                    }

                    // Inserting after the previous seller block keeps the sellers in their list
                    // order.
                    invoice.InsertAfter(taxesPerSeller, lastElement);
                    lastElement = taxesPerSeller;
                }
            }
            // Operator tax number and then the foreign-operator flag follow the seller blocks. A
            // blank tax number is left out.
            if (!string.IsNullOrWhiteSpace(generateSecurityCodeData.OperatorTaxNumber))
            {
                XmlNode operatorTaxNumber = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:OperatorTaxNumber", "http://www.fu.gov.si/");
                operatorTaxNumber.InnerText = generateSecurityCodeData.OperatorTaxNumber;
                invoice.InsertAfter(operatorTaxNumber, lastElement);
                lastElement = operatorTaxNumber;
            }
            if (generateSecurityCodeData.ForeignOperator != null)
            {
                XmlNode foreignOperator = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:ForeignOperator", "http://www.fu.gov.si/");
                // The nullable flag is written as 1 or 0 and omitted when null.
                foreignOperator.InnerText = generateSecurityCodeData.ForeignOperator.Value ? "1" : "0";
                invoice.InsertAfter(foreignOperator, lastElement);
                lastElement = foreignOperator;
            }
            // ProtectedID is a template element. Positioning restarts from it, so subsequent
            // submit, reference invoices and notes land after it regardless of what was inserted
            // earlier.
            XmlNode protectedID = fiscalizeBillRequest.GetElementsByTagName("fu:ProtectedID")[0];
            protectedID.InnerText = generateSecurityCodeData.ProtectedID;
            lastElement = protectedID;

            if (generateSecurityCodeData.SubsequentSubmit != null)
            {
                XmlNode subsequentSubmit = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:SubsequentSubmit", "http://www.fu.gov.si/");
                subsequentSubmit.InnerText = generateSecurityCodeData.SubsequentSubmit.Value ? "1" : "0";
                invoice.InsertAfter(subsequentSubmit, lastElement);
                lastElement = subsequentSubmit;
            }

            if (generateSecurityCodeData.ReferenceInvoices != null && generateSecurityCodeData.ReferenceInvoices.Any())
            {
                // Each reference invoice becomes a ReferenceInvoice holding a
                // ReferenceInvoiceIdentifier (premise, device, number) and its issue time. These
                // children reuse the names BusinessPremiseID, ElectronicDeviceID and
                // InvoiceNumber. Because they come after ProtectedID, first-match lookups still
                // find the main identifier.
                foreach (var referenceInvoice in generateSecurityCodeData.ReferenceInvoices)
                {
                    XmlNode referenceInvoiceBusinessPremise = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:BusinessPremiseID", "http://www.fu.gov.si/");
                    referenceInvoiceBusinessPremise.InnerText = referenceInvoice.BusinessPremiseID;
                    XmlNode referenceInvoiceDevice = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:ElectronicDeviceID", "http://www.fu.gov.si/");
                    referenceInvoiceDevice.InnerText = referenceInvoice.ElectronicDeviceID;
                    XmlNode referenceInvoiceNumber = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:InvoiceNumber", "http://www.fu.gov.si/");
                    referenceInvoiceNumber.InnerText = referenceInvoice.InvoiceNumber;
                    XmlNode referenceInvoiceIdentifier = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:ReferenceInvoiceIdentifier", "http://www.fu.gov.si/");
                    referenceInvoiceIdentifier.AppendChild(referenceInvoiceBusinessPremise);
                    referenceInvoiceIdentifier.AppendChild(referenceInvoiceDevice);
                    referenceInvoiceIdentifier.AppendChild(referenceInvoiceNumber);
                    XmlNode referenceInvoiceIssueDateTime = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:ReferenceInvoiceIssueDateTime", "http://www.fu.gov.si/");
                    // Uses the same time pattern as the main IssueDateTime.
                    referenceInvoiceIssueDateTime.InnerText = referenceInvoice.ReferenceInvoiceIssueDateTime.ToString("yyyy-MM-ddTHH:mm:ss");
                    XmlNode referenceInvoiceElement = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:ReferenceInvoice", "http://www.fu.gov.si/");
                    referenceInvoiceElement.AppendChild(referenceInvoiceIdentifier);
                    referenceInvoiceElement.AppendChild(referenceInvoiceIssueDateTime);
                    invoice.InsertAfter(referenceInvoiceElement, lastElement);
                    lastElement = referenceInvoiceElement;
                }
            }
            // Notes go last, so lastElement is not advanced.
            if (!string.IsNullOrWhiteSpace(generateSecurityCodeData.SpecialNotes))
            {
                XmlNode specialNotes = fiscalizeBillRequest.CreateNode(XmlNodeType.Element, "fu:SpecialNotes", "http://www.fu.gov.si/");
                specialNotes.InnerText = generateSecurityCodeData.SpecialNotes;
                invoice.InsertAfter(specialNotes, lastElement);
            }

            return fiscalizeBillRequest;
        }

        /// <summary>
        /// Maps a request type to its template file under the configured directory, joined with a
        /// backslash. A type without a case keeps the empty name, so only the directory path is
        /// returned and the later file read throws.
        /// </summary>
        private static string _getRequestTemplateFileName(RequestType requestType)
        {
            // A missing app setting is null, which concatenates as empty, leaving a path that
            // starts with a bare backslash.
            string fileStorageRequestDirectory = ConfigurationManager.AppSettings["FileStorageRequestsDirectory"] + "\\";

            string fileName = "";

            switch (requestType)
            {
                case RequestType.ECHO:
                    {
                        fileName = "ECHO_unsigned_request.xml";

                        break;
                    }
                case RequestType.INVOICE_SECURITY_CODE_GENERATION:
                    {
                        fileName = "RACUN_unsigned_request.xml";

                        break;
                    }
                case RequestType.COMPANY_UNIT_REGISTRATION_IMMOVABLE:
                    {
                        fileName = "BUSINESS_PREMISE_IMMOVABLE_unsigned_request.xml";

                        break;
                    }
                case RequestType.COMPANY_UNIT_REGISTRATION_MOVABLE:
                    {
                        fileName = "BUSINESS_PREMISE_MOVABLE_unsigned_request.xml";

                        break;
                    }
            }

            return string.Join("", fileStorageRequestDirectory, fileName);
        }

        private XmlDocument _getXmlRequestTemplate(string requestTemplateFileName)
        {
            // The second UTF8Encoding flag makes invalid byte sequences throw instead of being
            // silently replaced.
            string xmlRequestAsString = File.ReadAllText(requestTemplateFileName, new UTF8Encoding(false, true));
            XmlDocument xmlRequest = new XmlDocument();
            // Keeps the template's whitespace, which becomes part of the content that
            // SignXmlRequest later digests.
            xmlRequest.PreserveWhitespace = true;

            using (TextReader reader = new StringReader(xmlRequestAsString))
            {
                xmlRequest.Load(reader);
            }
            return xmlRequest;
        }

        /// <summary>
        /// The ZOI code, computed from the tax number, issue date and time, invoice number,
        /// business premise, electronic device and invoice amount of the request.
        /// </summary>
        public string GetZoiFromXmlRequest(XmlDocument xmlRequest, string companyVAT, X509Certificate2 clientCertificate)
        {
            // The issue time is parsed back with DateTime.Parse in the current culture. It is
            // reformatted as dd.MM.yyyy HH:mm:ss, the pattern the DateTime overload of
            // ZoiCalculator.Calculate also uses. Each lookup takes the first match in document
            // order, which is the main invoice identifier.
            string issuedDate = DateTime.Parse(xmlRequest.GetElementsByTagName("fu:IssueDateTime")[0].InnerText).ToString("dd.MM.yyyy HH:mm:ss");
            string invoiceNumber = xmlRequest.GetElementsByTagName("fu:InvoiceNumber")[0].InnerText;
            string businessPremiseId = xmlRequest.GetElementsByTagName("fu:BusinessPremiseID")[0].InnerText;
            string deviceId = xmlRequest.GetElementsByTagName("fu:ElectronicDeviceID")[0].InnerText;
            // The amount is passed as the text already in the document, in its 0.00 invariant
            // form, so the hashed text is the same as what is sent.
            string amount = xmlRequest.GetElementsByTagName("fu:InvoiceAmount")[0].InnerText;

            return ZoiCalculator.Calculate(companyVAT, issuedDate, invoiceNumber, businessPremiseId, deviceId, amount, clientCertificate);
        }

        /// <summary>
        /// Adds an enveloped RSA-SHA256 signature over the referenced element, changing xmlDocument
        /// in place and returning it. Each call registers the algorithm again before signing.
        /// </summary>
        public XmlDocument SignXmlRequest(XmlDocument xmlDocument, X509Certificate2 certificate, RequestType requestType)
        {
            // Registers the RSA-SHA256 signature description under the algorithm URI set as
            // SignatureMethod below, so SignedXml can resolve it.
            CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256");

            //https://msdn.microsoft.com/en-us/library/bb629668%28v=vs.110%29.aspx
            SignedXml signXml = new SignedXml(xmlDocument);

            byte[] exportedCertificatePublicKey = certificate.GetPublicKey();
            string base64String = Convert.ToBase64String(exportedCertificatePublicKey);

            //Get RSACryptoServiceProvider
            //https://msdn.microsoft.com/en-us/library/da8es7sd(v=vs.110).aspx
            RSACryptoServiceProvider cryptoServiceProvider = (RSACryptoServiceProvider)certificate.PrivateKey;

            // A new provider is opened on the same key container and key number, with Exchange
            // mapped to 1 and anything else to 2. SignedXml signs with this provider.
            CspParameters cspParameters = new CspParameters();
            cspParameters.KeyContainerName = cryptoServiceProvider.CspKeyContainerInfo.KeyContainerName;
            cspParameters.KeyNumber = cryptoServiceProvider.CspKeyContainerInfo.KeyNumber == KeyNumber.Exchange ? 1 : 2;
            RSACryptoServiceProvider exportedCertificatePrivateKey = new RSACryptoServiceProvider(cspParameters);

            signXml.SigningKey = exportedCertificatePrivateKey;

            //Create KeyInfo
            //https://msdn.microsoft.com/pl-pl/library/system.security.cryptography.xml.keyinfo(v=vs.110).aspx
            KeyInfo keyInfo = new KeyInfo();
            // KeyInfo identifies the certificate by issuer, serial number and subject name,
            // without embedding the certificate itself.
            KeyInfoX509Data clause = new KeyInfoX509Data();
            clause.AddIssuerSerial(certificate.Issuer, certificate.SerialNumber);

            X509Extension v3Extension = certificate.Extensions[1];
            AsnEncodedData asnData = new AsnEncodedData(v3Extension.Oid, v3Extension.RawData);

            //Get subject
            clause.AddSubjectName(certificate.SubjectName.Name);

            //Create Reference
            //https://msdn.microsoft.com/pl-pl/library/system.security.cryptography.xml.reference(v=vs.110).aspx
            Reference signReference = new Reference();
            // SignedXml resolves this fragment to the element whose Id attribute has that value.
            // The template must contain such an element, or ComputeSignature fails.
            signReference.Uri = "#Telbevia";
            signReference.DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";

            //Create Transform
            //https://msdn.microsoft.com/pl-pl/library/system.security.cryptography.xml.xmldsigenvelopedsignaturetransform(v=vs.110).aspx
            XmlDsigEnvelopedSignatureTransform xmlDsigEnvelopedSignatureTransform = new XmlDsigEnvelopedSignatureTransform();
            // The enveloped transform leaves the Signature element out of the digest. This is
            // needed because the signature is inserted inside the document it signs.
            signReference.AddTransform(xmlDsigEnvelopedSignatureTransform);

            //Add reference to signReference
            signXml.AddReference(signReference);
            keyInfo.AddClause(clause);
            signXml.KeyInfo = keyInfo;
            // Must name the same algorithm registered at the top of the method.
            signXml.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";

            //Compute signature
            signXml.ComputeSignature();

            string xmlRequestElementName = "";

            // Only invoice requests use fu:InvoiceRequest; every other type is treated as a
            // business premise request.
            if (requestType == RequestType.INVOICE_SECURITY_CODE_GENERATION)
            {
                xmlRequestElementName = "fu:InvoiceRequest";
            }
            else
            {
                xmlRequestElementName = "fu:BusinessPremiseRequest";
            }

            // The Signature element is appended as the last child of the first matching request
            // element. It is added after ComputeSignature, so the enveloped transform covers it.
            xmlDocument.GetElementsByTagName(xmlRequestElementName)[0].AppendChild(signXml.GetXml());

            return xmlDocument;
        }
    }

    /// <summary>
    /// Computes the ZOI. The six fields are concatenated and their ASCII bytes signed with the
    /// certificate's RSA key over SHA-256. That signature is then MD5-hashed into lowercase hex.
    /// </summary>
    public static class ZoiCalculator
    {
        public static string Calculate(string vat, DateTime issuedDate, string invoiceNumber, string businessPremiseId, string deviceId, string amount, X509Certificate2 certificate)
        {
            // Formats the time as dd.MM.yyyy HH:mm:ss before delegating, so both overloads hash
            // the same text for the same instant.
            return Calculate(vat, issuedDate.ToString("dd.MM.yyyy HH:mm:ss"), invoiceNumber, businessPremiseId, deviceId, amount, certificate);
        }

        public static string Calculate(string vat, string issuedDate, string invoiceNumber, string businessPremiseId, string deviceId, string amount, X509Certificate2 certificate)
        {
            try
            {
                //Calculate MD5 for ZOI
                string valueForSign = string.Join(string.Empty, vat, issuedDate, invoiceNumber, businessPremiseId, deviceId, amount);

                // Fields are joined with no separator, so tax number, time text, invoice number,
                // premise, device and an amount like 12.50 run together into one string. ASCII
                // encoding turns every non-ASCII character into a question mark, which then
                // becomes part of the hash input.
                byte[] sourceBytes = ASCIIEncoding.ASCII.GetBytes(valueForSign);

                // Reopens the key container of the certificate's private key with a new provider,
                // as SignXmlRequest does.
                using (RSACryptoServiceProvider cryptoServiceProvider = (RSACryptoServiceProvider)certificate.PrivateKey)
                {
                    CspParameters cspParameters = new CspParameters();
                    cspParameters.KeyContainerName = cryptoServiceProvider.CspKeyContainerInfo.KeyContainerName;
                    cspParameters.KeyNumber = cryptoServiceProvider.CspKeyContainerInfo.KeyNumber == KeyNumber.Exchange ? 1 : 2;
                    using (RSACryptoServiceProvider csp = new RSACryptoServiceProvider(cspParameters))
                    {
                        using (MD5 md5Hash = MD5.Create())
                        {
                            // Produces a PKCS#1 v1.5 RSA signature over the SHA-256 of the bytes.
                            // Its length equals the key size, for example 256 bytes for a 2048-bit
                            // key.
                            byte[] encryptedBytes = csp.SignData(sourceBytes, CryptoConfig.MapNameToOID("SHA256"));

                            // The MD5 of that signature, 32 lowercase hex characters, is the
                            // returned value. Exceptions from any step reach the caller unchanged.
                            string md5Result = GetMd5Hash(md5Hash, encryptedBytes);
                            return md5Result;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Hashes input and writes each of the 16 result bytes as two lowercase hex digits, for
        /// example byte 0x0A as 0a.
        /// </summary>
        private static string GetMd5Hash(MD5 md5Hash, byte[] input)
        {
            // Compute the hash of the input bytes.
            byte[] data = md5Hash.ComputeHash(input);

            // Create a new Stringbuilder to collect the bytes  
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data   
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string. 
            return sBuilder.ToString();
        }
    }
}
