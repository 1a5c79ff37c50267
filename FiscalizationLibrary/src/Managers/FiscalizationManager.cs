/*
 * Talks SOAP over HTTPS to a fiscalization service: an echo check, registration of immovable and
 * movable business premises, and bill fiscalization. Each sending method sets process-wide TLS
 * settings and builds an HttpWebRequest with _createSloFiscalizationServiceWebRequest, which picks
 * the test or live URL and the SOAPAction. It then attaches the client certificate and gets the
 * request XmlDocument from SloFiscalizationServiceRequestTemplateHelper, signing it with the same
 * certificate for every call except echo. The document is written as UTF-8 and the reply is mapped
 * to a result object. Errors while building or writing the request propagate to the caller, while
 * errors from getting or parsing the response become an unsuccessful result instead of an
 * exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Configuration;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Xml.Schema;
using System.IO;
using System.Globalization;
using FiscalizationLibrary.Common;
using FiscalizationLibrary.Contracts.SLO;
using FiscalizationLibrary.Helpers;

namespace FiscalizationLibrary.Managers
{
    public class FiscalizationManager
    {
        public EchoResponseSlo EchoSlo(EchoRequestSlo echoRequestData, X509Certificate2 clientCertificate)
        {
            // ServicePointManager settings are static, so they affect every later request in the
            // process; assigning SecurityProtocol replaces any other enabled protocols with TLS
            // 1.2 alone.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var request = _createSloFiscalizationServiceWebRequest(RequestType.ECHO, echoRequestData.IsTestRequest);
            // The certificate is offered for TLS client authentication on this connection.
            request.ClientCertificates.Add(clientCertificate);

            var sloFiscalizationServiceRequestTemplateHelper = new SloFiscalizationServiceRequestTemplateHelper();
            XmlDocument requestXmlDoc = sloFiscalizationServiceRequestTemplateHelper._generateEchoRequest();

            using (Stream stream = request.GetRequestStream())
            using (var sw = new StreamWriter(stream, new UTF8Encoding(false, true)))
            {
                // Disposing the writer closes the request stream, which has to happen before
                // GetResponse is called.
                requestXmlDoc.Save(sw);
            }

            try
            {
                XmlDocument responseXmlDoc = new XmlDocument();
                using (WebResponse response = request.GetResponse())
                using (StreamReader srReader = new StreamReader((response.GetResponseStream())))
                {
                    responseXmlDoc.Load(srReader);
                    // GetElementsByTagName matches the qualified name, so the prefix must be
                    // exactly fu; a missing element makes [0] null and InnerText throw, which
                    // reports the service as unavailable.
                    var responseMsg = responseXmlDoc.GetElementsByTagName("fu:EchoResponse")[0].InnerText;
                    return new EchoResponseSlo { IsFiscalizationServiceAvailable = true };
                }
            }
            catch (Exception)
            {
                // Any failure, including the WebException GetResponse throws for an HTTP error
                // status, is reported only as the service being unavailable.
                return new EchoResponseSlo { IsFiscalizationServiceAvailable = false };
            }
        }

        public RegisterBusinessPremiseResponseSlo RegisterImmovableBusinessPremise(RegisterImmovableBusinessPremiseSlo businessPremiseData, X509Certificate2 clientCertificate)
        {
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
           
            var request = _createSloFiscalizationServiceWebRequest(RequestType.COMPANY_UNIT_REGISTRATION_IMMOVABLE, businessPremiseData.IsTestRequest);
            request.ClientCertificates.Add(clientCertificate);

            var sloFiscalizationServiceRequestTemplateHelper = new SloFiscalizationServiceRequestTemplateHelper();
            XmlDocument requestXmlDoc1 = sloFiscalizationServiceRequestTemplateHelper._generateRegisterImmovableBusinessPremiseSloRequest(businessPremiseData, false);
            // The document returned by SignXmlRequest, not the unsigned one, is what gets sent.
            XmlDocument requestXmlDoc = sloFiscalizationServiceRequestTemplateHelper.SignXmlRequest(requestXmlDoc1, clientCertificate, RequestType.COMPANY_UNIT_REGISTRATION_IMMOVABLE);
            

            using (Stream stream = request.GetRequestStream())
            using (var sw = new StreamWriter(stream, new UTF8Encoding(false, true)))
            {
                requestXmlDoc.Save(sw);
            }

            try
            {
                XmlDocument responseXmlDoc = new XmlDocument();
                using (WebResponse response = request.GetResponse())
                using (StreamReader rd = new StreamReader((response.GetResponseStream())))
                {
                    // Elements are looked up by local name in the service's namespace; Descendants
                    // finds them at any depth inside the SOAP envelope.
                    var fu = (XNamespace)"http://www.fu.gov.si/";
                    var docParsed = XDocument.Load(rd);

                    XElement header = docParsed.Descendants(fu + "Header").FirstOrDefault();
                    XElement error = docParsed.Descendants(fu + "Error").FirstOrDefault();

                    var businessPremiseResponse = new RegisterBusinessPremiseResponseSlo();
                    businessPremiseResponse.MsgId = header.Element(fu + "MessageID").Value;
                    // DateTime.Parse uses the current culture and, when the text carries an
                    // offset, converts it to local time.
                    businessPremiseResponse.DateTime = DateTime.Parse(header.Element(fu + "DateTime").Value);
                    
                    // Any Error element marks failure; its ErrorCode and ErrorMessage children
                    // must exist, or .Value throws and the catch result replaces this one,
                    // dropping MsgId.
                    if (error != null)
                    {
                        businessPremiseResponse.IsSuccess = false;
                        businessPremiseResponse.ErrorCode = error.Element(fu + "ErrorCode").Value;
                        businessPremiseResponse.ErrorMessage = error.Element(fu + "ErrorMessage").Value;
                    }
                    else
                    {
                        businessPremiseResponse.IsSuccess = true;
                    }

                    
                    return businessPremiseResponse;
                }
            }
            catch (Exception generalEx)
            {
                // This result has no MsgId, DateTime or ErrorCode; an HTTP error status from the
                // service also lands here through WebException.
                var businessPremiseResponse = new RegisterBusinessPremiseResponseSlo();
                businessPremiseResponse.IsSuccess = false;
                businessPremiseResponse.ErrorMessage = "General error happened while registering the immovable business premise. || " + generalEx.Message + " || " + generalEx.StackTrace;

                
                return businessPremiseResponse;
            }
        }

        /// <summary>
        /// Same flow as RegisterImmovableBusinessPremise, differing only in the request type passed
        /// to the helpers and the template method; both types use the same SOAPAction.
        /// </summary>
        public RegisterBusinessPremiseResponseSlo RegisterMovableBusinessPremise(RegisterMovableBusinessPremiseSlo businessPremiseData, X509Certificate2 clientCertificate)
        {
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var request = _createSloFiscalizationServiceWebRequest(RequestType.COMPANY_UNIT_REGISTRATION_MOVABLE, businessPremiseData.IsTestRequest);
            request.ClientCertificates.Add(clientCertificate);

            var sloFiscalizationServiceRequestTemplateHelper = new SloFiscalizationServiceRequestTemplateHelper();
            XmlDocument requestXmlDoc1 = sloFiscalizationServiceRequestTemplateHelper._generateRegisterMovableBusinessPremiseSloRequest(businessPremiseData, false);
            XmlDocument requestXmlDoc = sloFiscalizationServiceRequestTemplateHelper.SignXmlRequest(requestXmlDoc1, clientCertificate, RequestType.COMPANY_UNIT_REGISTRATION_MOVABLE);


            using (Stream stream = request.GetRequestStream())
            using (var sw = new StreamWriter(stream, new UTF8Encoding(false, true)))
            {
                requestXmlDoc.Save(sw);
            }

            try
            {
                XmlDocument responseXmlDoc = new XmlDocument();
                using (WebResponse response = request.GetResponse())
                using (StreamReader rd = new StreamReader((response.GetResponseStream())))
                {
                    var fu = (XNamespace)"http://www.fu.gov.si/";
                    var docParsed = XDocument.Load(rd);

                    XElement header = docParsed.Descendants(fu + "Header").FirstOrDefault();
                    XElement error = docParsed.Descendants(fu + "Error").FirstOrDefault();

                    var businessPremiseResponse = new RegisterBusinessPremiseResponseSlo();
                    businessPremiseResponse.MsgId = header.Element(fu + "MessageID").Value;
                    businessPremiseResponse.DateTime = DateTime.Parse(header.Element(fu + "DateTime").Value);

                    if (error != null)
                    {
                        businessPremiseResponse.IsSuccess = false;
                        businessPremiseResponse.ErrorCode = error.Element(fu + "ErrorCode").Value;
                        businessPremiseResponse.ErrorMessage = error.Element(fu + "ErrorMessage").Value;
                    }
                    else
                    {
                        businessPremiseResponse.IsSuccess = true;
                    }


                    return businessPremiseResponse;
                }
            }
            catch (Exception generalEx)
            {
                var businessPremiseResponse = new RegisterBusinessPremiseResponseSlo();
                businessPremiseResponse.IsSuccess = false;
                businessPremiseResponse.ErrorMessage = "General error happened while registering the movable business premise. || " + generalEx.Message + " || " + generalEx.StackTrace;


                return businessPremiseResponse;
            }
        }

        /// <summary>
        /// Builds the unsigned bill document without network access or ProtectedID calculation, so
        /// the XML reflects requestData exactly as given.
        /// </summary>
        public XmlDocument generateXMLSlo(FiscalizeBillRequestSlo requestData)
        {
            var sloFiscalizationServiceRequestTemplateHelper = new SloFiscalizationServiceRequestTemplateHelper();
            XmlDocument requestXmlDoc = sloFiscalizationServiceRequestTemplateHelper._generateFiscalizeBillSloRequest(requestData);

            return requestXmlDoc;
        }

        public FiscalizeBillResponseSlo FiscalizeBillSlo(FiscalizeBillRequestSlo requestData, X509Certificate2 clientCertificate)
        {
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var request = _createSloFiscalizationServiceWebRequest(RequestType.INVOICE_SECURITY_CODE_GENERATION, requestData.IsTestRequest);
            request.ClientCertificates.Add(clientCertificate);

            var sloFiscalizationServiceRequestTemplateHelper = new SloFiscalizationServiceRequestTemplateHelper();

            if (string.IsNullOrWhiteSpace(requestData.ProtectedID))
            {
                requestData.ProtectedID = ZoiCalculator.Calculate(requestData.TaxNumber, requestData.IssueDateTime, requestData.InvoiceNumber,
                          requestData.BusinessPremiseID, requestData.ElectronicDeviceID,
                          requestData.InvoiceAmount.ToString("0.00", CultureInfo.InvariantCulture), clientCertificate);
            }
            
            XmlDocument requestXmlDoc1 = sloFiscalizationServiceRequestTemplateHelper._generateFiscalizeBillSloRequest(requestData);
            XmlDocument requestXmlDoc = sloFiscalizationServiceRequestTemplateHelper.SignXmlRequest(requestXmlDoc1, clientCertificate, RequestType.INVOICE_SECURITY_CODE_GENERATION);

            using (Stream stream = request.GetRequestStream())
            using (var sw = new StreamWriter(stream, new UTF8Encoding(false, true)))
            {
                requestXmlDoc.Save(sw);
            }

            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader rd = new StreamReader((response.GetResponseStream())))
                {
                    var fu = (XNamespace)"http://www.fu.gov.si/";
                    var docParsed = XDocument.Load(rd);
                    
                    XElement header = docParsed.Descendants(fu + "Header").FirstOrDefault();
                    // UniqueInvoiceID supplies the EOR value on success.
                    XElement uniqueInvoiceIDEl = docParsed.Descendants(fu + "UniqueInvoiceID").FirstOrDefault();
                    XElement error = docParsed.Descendants(fu + "Error").FirstOrDefault();

                    var fiscalizedBillResponse = new FiscalizeBillResponseSlo();
                    // Holds the signed document that was actually sent.
                    fiscalizedBillResponse.OriginalRequest = requestXmlDoc;
                    fiscalizedBillResponse.MsgId = header.Element(fu + "MessageID").Value;
                    fiscalizedBillResponse.DateTime = DateTime.Parse(header.Element(fu + "DateTime").Value);

                    // The parsed XDocument is copied into an XmlDocument before the outcome is
                    // decided, so error responses also keep OriginalResponse.
                    var responseXmlDoc = new XmlDocument();
                    using (var reader = docParsed.CreateReader())
                    {
                        responseXmlDoc.Load(reader);
                    }
                    fiscalizedBillResponse.OriginalResponse = responseXmlDoc;
                    // Three outcomes: an Error element fails with its code and message, no Error
                    // and no UniqueInvoiceID also fails, otherwise success with the EOR.
                    if (error != null)
                    {
                        fiscalizedBillResponse.IsSuccess = false;
                        fiscalizedBillResponse.ErrorCode = error.Element(fu + "ErrorCode").Value;
                        using (var sww = new StringWriter())
                        {
                            using (XmlWriter writer = XmlWriter.Create(sww))
                            {
                                requestXmlDoc.WriteTo(writer);
                                writer.Flush();
                                // The service message is followed by " ||| " and the serialized
                                // signed request; it is read after Flush so the StringWriter holds
                                // the whole document, whose declaration names utf-16 because
                                // StringWriter is UTF-16.
                                fiscalizedBillResponse.ErrorMessage = error.Element(fu + "ErrorMessage").Value + " ||| " + sww.GetStringBuilder().ToString();
                            }
                        }
                        
                    }
                    else if(uniqueInvoiceIDEl == null) {
                        fiscalizedBillResponse.IsSuccess = false;
                        fiscalizedBillResponse.ErrorMessage = "Unexpected fiscalize bill response data - no error and no EOR!";
                    }
                    else
                    {
                        fiscalizedBillResponse.EOR = uniqueInvoiceIDEl.Value;
                        fiscalizedBillResponse.IsSuccess = true;
                    }

                    
                    return fiscalizedBillResponse;
                }
            }
            catch (Exception generalEx)
            {
                var fiscalizedBillResponse = new FiscalizeBillResponseSlo();
                // Keeps the sent request for diagnosis, but there is no response, MsgId or EOR.
                fiscalizedBillResponse.OriginalRequest = requestXmlDoc;
                fiscalizedBillResponse.IsSuccess = false;
                fiscalizedBillResponse.ErrorMessage = "Error happened while trying to fiscalize the bill! || " + generalEx.Message + " || " + generalEx.StackTrace;


                return fiscalizedBillResponse;
            }
        }

        /// <summary>
        /// The URL comes from FiscalizationTestServiceUrl or FiscalizationServiceUrl depending on
        /// isTest; request types outside the switch get no SOAPAction header. Both registration
        /// types share /invoices/register, bills use /invoices and echo uses /echo.
        /// </summary>
        private HttpWebRequest _createSloFiscalizationServiceWebRequest(RequestType requestType, bool isTest)
        {
            var request = (HttpWebRequest)WebRequest.Create(isTest ? ConfigurationManager.AppSettings["FiscalizationTestServiceUrl"] : ConfigurationManager.AppSettings["FiscalizationServiceUrl"]);

            switch (requestType)
            {
                case RequestType.COMPANY_UNIT_REGISTRATION_IMMOVABLE:
                case RequestType.COMPANY_UNIT_REGISTRATION_MOVABLE:
                    // This overload of Headers.Add splits the "name: value" string at the colon.
                    request.Headers.Add("SOAPAction: /invoices/register");
                    break;
                case RequestType.INVOICE_SECURITY_CODE_GENERATION:
                    request.Headers.Add("SOAPAction: /invoices");
                    break;
                case RequestType.ECHO:
                    request.Headers.Add("SOAPAction: /echo");
                    break;
            }

            
            request.ContentType = "text/xml; charset=UTF-8";
            request.Accept = "text/xml";
            request.Method = "POST";
            // The setting is parsed on every call; a missing or non-numeric value throws before
            // any data is sent, so the caller gets the exception. Example: "30000" allows 30
            // seconds for GetRequestStream and GetResponse.
            request.Timeout = int.Parse(ConfigurationManager.AppSettings["FiscalizationServiceTimeoutMilliseconds"]);

            request.KeepAlive = true;

            return request;
        }
    }
}
