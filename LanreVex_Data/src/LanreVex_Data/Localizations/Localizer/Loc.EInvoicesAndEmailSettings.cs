/*
 * Exposes translated UI text as read-only static string properties on the nested Loc class. The
 * texts cover e-invoice sending, receiving and document types, absences and work plans, serial
 * numbers, delivery types, daily wages and e-mail server settings. Each getter passes one fixed
 * key to GetTranslation and returns that call's result unchanged. This file adds no caching,
 * formatting or fallback. Loc and the enclosing Localizer are both static partial classes, so
 * these members merge with the other parts of those classes. Callers reach them as
 * Localizer.Loc.PropertyName.
 */
using System.Web;

namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {
        /// <summary>
        /// Keys follow the property name written in lower case, so PickColor reads "pickcolor". A
        /// maintainer can usually find the stored text from the property name alone. Where a key
        /// departs from this pattern, the comment on that property says so.
        /// </summary>
        public static string PickColor
        {
            get
            {
                // GetTranslation is called without a qualifier, so it resolves to a static member
                // of Loc or of the enclosing Localizer. The result is not stored. Two reads make
                // two calls, and each read gets whatever that call returns at that moment.
                return GetTranslation("pickcolor");
            }
        }

        /// <summary>
        /// This label is a separate key from the price-source labels that follow. No price is
        /// looked up or chosen here; only the text is returned.
        /// </summary>
        public static string HowToFindSalePrice
        {
            get
            {
                return GetTranslation("howtofindsaleprice");
            }
        }

        /// <summary>
        /// "pricefrompricelist" and "pricefromdocumentposition" are independent keys. Changing the
        /// stored text for one has no effect on the other, or on "actualsellingprice".
        /// </summary>
        public static string PriceFromPriceList
        {
            get
            {
                return GetTranslation("pricefrompricelist");
            }
        }

        public static string PriceFromDocumentPosition
        {
            get
            {
                return GetTranslation("pricefromdocumentposition");
            }
        }

        public static string ActualSellingPrice
        {
            get
            {
                return GetTranslation("actualsellingprice");
            }
        }

        /// <summary>
        /// "deleteabsence" is a different key from "deleteabsencecompleted" further down. The
        /// action label and the completion message can be translated separately.
        /// </summary>
        public static string DeleteAbsence
        {
            get
            {
                return GetTranslation("deleteabsence");
            }
        }

        /// <summary>
        /// Only the message text is returned. Nothing here inspects a period or decides whether
        /// there is data to delete; the caller decides when to show it.
        /// </summary>
        public static string NoDataToDeleteInThisPeriod
        {
            get
            {
                return GetTranslation("nodatatodeleteinthisperiod");
            }
        }

        public static string SuccessWorkMsg
        {
            get
            {
                return GetTranslation("successworkmsg");
            }
        }

        /// <summary>
        /// The work-plan and absence headers and messages are stored under separate keys. A caller
        /// that shows a header with its message reads two properties.
        /// </summary>
        public static string NoWorkPlanHeader
        {
            get
            {
                return GetTranslation("noworkplanheader");
            }
        }

        public static string NoWorkPlanAndAbsenceExistMessage
        {
            get
            {
                return GetTranslation("noworkplanandabsenceexistmessage");
            }
        }

        public static string AbsenceExistHeader
        {
            get
            {
                return GetTranslation("absenceexistheader");
            }
        }

        public static string WriteItDown
        {
            get
            {
                return GetTranslation("writeitdown");
            }
        }

        /// <summary>
        /// "complete" and "overwrite" are short general keys. Any caller that reads them gets the
        /// same stored text, so changing it affects every place they are used.
        /// </summary>
        public static string Complete
        {
            get
            {
                return GetTranslation("complete");
            }
        }

        public static string Overwrite
        {
            get
            {
                return GetTranslation("overwrite");
            }
        }

        #region Help Access Urls

        /// <summary>
        /// Despite the HelpUrl suffix, these getters treat their keys like any other. The stored
        /// text is returned as is, with no parsing, encoding or check that it forms a valid
        /// address.
        /// </summary>
        public static string AbsenceExistHelpUrl
        {
            get
            {
                return GetTranslation("absenceexisthelpurl");
            }
        }

        public static string NoWorkPlanHelpUrl
        {
            get
            {
                return GetTranslation("noworkplanhelpurl");
            }
        }

        /// <summary>
        /// The key is the full lowered name, "multiplyingabsenceshelpurl". It belongs to the same
        /// help-address group as the two keys above.
        /// </summary>
        public static string MultiplyingAbsencesHelpUrl
        {
            get
            {
                return GetTranslation("multiplyingabsenceshelpurl");
            }
        }

        #endregion

        /// <summary>
        /// "errortype" is independent of "warningtype" and "receipttype" further down. Each label
        /// has its own entry.
        /// </summary>
        public static string ErrorType
        {
            get
            {
                return GetTranslation("errortype");
            }
        }

        /// <summary>
        /// The header and message for multiplied absences are separate keys,
        /// "multiplyingabsencesheader" and "multiplyingabsencesmessage". Their help text is reached
        /// through MultiplyingAbsencesHelpUrl.
        /// </summary>
        public static string MultiplyingAbsencesHeader
        {
            get
            {
                return GetTranslation("multiplyingabsencesheader");
            }
        }

        public static string MultiplyingAbsencesMessage
        {
            get
            {
                return GetTranslation("multiplyingabsencesmessage");
            }
        }

        public static string PrintErrors
        {
            get
            {
                return GetTranslation("printerrors");
            }
        }

        /// <summary>
        /// Only the message text is returned. No absence check runs here.
        /// </summary>
        public static string AbsenceControlModalErrorMessage
        {
            get
            {
                return GetTranslation("absencecontrolmodalerrormessage");
            }
        }

        

        /// <summary>
        /// The mixed-case prefix is lowered in full, so MEReInvoiceSend reads "mereinvoicesend".
        /// Word boundaries between the letters are lost in the key, which matters when searching
        /// the stored texts.
        /// </summary>
        public static string MEReInvoiceSend
        {
            get
            {
                return GetTranslation("mereinvoicesend");
            }
        }

        /// <summary>
        /// Lowered the same way, SEFeInvoiceSend reads "sefeinvoicesend".
        /// </summary>
        public static string SEFeInvoiceSend
        {
            get
            {
                return GetTranslation("sefeinvoicesend");
            }
        }

        /// <summary>
        /// "checkstatusmer" and "checkstatuseinvoice" are separate keys. No status is queried here.
        /// </summary>
        public static string CheckStatusMER
        {
            get
            {
                return GetTranslation("checkstatusmer");
            }
        }

        public static string CheckStatusEInvoice
        {
            get
            {
                return GetTranslation("checkstatuseinvoice");
            }
        }

        /// <summary>
        /// This getter returns only the success text. It does not report whether any document
        /// status actually changed.
        /// </summary>
        public static string DocumentStatusesHaveBeenSuccessfullyUpdated
        {
            get
            {
                return GetTranslation("documentstatuseshavebeensuccessfullyupdated");
            }
        }

        public static string DocumentVerificationForMyAccount
        {
            get
            {
                return GetTranslation("documentverificationformyaccount");
            }
        }

        public static string OpenLogin
        {
            get
            {
                return GetTranslation("openlogin");
            }
        }

        /// <summary>
        /// The sending labels each have their own key: "myeaccountsending", "einvoicesending" and
        /// "finaeaccountsending". The matching receive labels appear further down under different
        /// keys.
        /// </summary>
        public static string MyEAccountSending
        {
            get
            {
                return GetTranslation("myeaccountsending");
            }
        }

        public static string EInvoiceSending
        {
            get
            {
                return GetTranslation("einvoicesending");
            }
        }

        /// <summary>
        /// FINAEAccountSending reads "finaeaccountsending". Its receive counterpart,
        /// FINAEAccountReceive, reads "finaeaccountreceive".
        /// </summary>
        public static string FINAEAccountSending
        {
            get
            {
                return GetTranslation("finaeaccountsending");
            }
        }

        public static string SendingDocuments
        {
            get
            {
                return GetTranslation("sendingdocuments");
            }
        }

        public static string DocumentVerificationForEInvoice
        {
            get
            {
                return GetTranslation("documentverificationforeinvoice");
            }
        }

        public static string Granules
        {
            get
            {
                return GetTranslation("granules");
            }
        }

        /// <summary>
        /// Underscores survive lowering, so GR_DT reads "gr_dt". Likewise GR_WR reads "gr_wr",
        /// GR_TO reads "gr_to", GR_B2B reads "gr_b2b" and GR_BI reads "gr_bi". Each suffix is kept
        /// exactly as written in the name.
        /// </summary>
        public static string GR_DT
        {
            get
            {
                return GetTranslation("gr_dt");
            }
        }

        public static string GR_WR
        {
            get
            {
                return GetTranslation("gr_wr");
            }
        }

        public static string GR_TO
        {
            get
            {
                return GetTranslation("gr_to");
            }
        }

        /// <summary>
        /// The digit inside the name is kept as well: GR_B2B becomes "gr_b2b", not a form with the
        /// digit removed.
        /// </summary>
        public static string GR_B2B
        {
            get
            {
                return GetTranslation("gr_b2b");
            }
        }

        public static string GR_BI
        {
            get
            {
                return GetTranslation("gr_bi");
            }
        }

        /// <summary>
        /// "updategranules" and "updategranulesandlicences" are distinct keys. A label that also
        /// mentions licences is translated on its own.
        /// </summary>
        public static string UpdateGranules
        {
            get
            {
                return GetTranslation("updategranules");
            }
        }

        public static string UpdateGranulesAndLicences
        {
            get
            {
                return GetTranslation("updategranulesandlicences");
            }
        }

        public static string OrderGranules
        {
            get
            {
                return GetTranslation("ordergranules");
            }
        }

        /// <summary>
        /// Like the help-address properties, this getter returns the stored text unchecked. No
        /// address is built or validated here.
        /// </summary>
        public static string OrderGranulesUrl
        {
            get
            {
                return GetTranslation("ordergranulesurl");
            }
        }

        public static string OrderAdditionalServices
        {
            get
            {
                return GetTranslation("orderadditionalservices");
            }
        }

        public static string VATCalculationAdvancePayments
        {
            get
            {
                return GetTranslation("vatcalculationadvancepayments");
            }
        }

        public static string BudgedUser
        {
            get
            {
                return GetTranslation("budgeduser");
            }
        }

        /// <summary>
        /// The all-capitals name is simply lowered, giving "jbkjs".
        /// </summary>
        public static string JBKJS
        {
            get
            {
                return GetTranslation("jbkjs");
            }
        }

        /// <summary>
        /// "direct" and "indirect" are two independent keys. Nothing here links one to the other or
        /// picks between them.
        /// </summary>
        public static string Direct
        {
            get
            {
                return GetTranslation("direct");
            }
        }

        public static string Indirect
        {
            get
            {
                return GetTranslation("indirect");
            }
        }

        /// <summary>
        /// Completion messages for propagating and deleting absences use separate keys. Showing one
        /// never reads the other.
        /// </summary>
        public static string AbsencePropagationCompleted
        {
            get
            {
                return GetTranslation("absencepropagationcompleted");
            }
        }

        public static string DeleteAbsenceCompleted
        {
            get
            {
                return GetTranslation("deleteabsencecompleted");
            }
        }

        /// <summary>
        /// The e-payments menu has a separate title key and description key. A caller that shows
        /// both reads two properties.
        /// </summary>
        public static string SubjectMenuEPaymentsTitle
        {
            get
            {
                return GetTranslation("subjectmenuepaymentstitle");
            }
        }

        public static string SubjectMenuEPaymentsDescription
        {
            get
            {
                return GetTranslation("subjectmenuepaymentsdescription");
            }
        }

        public static string SubjectEPaymentParams
        {
            get
            {
                return GetTranslation("subjectepaymentparams");
            }
        }

        public static string SubjectWebShops
        {
            get
            {
                return GetTranslation("subjectwebshops");
            }
        }

        public static string Mailbox
        {
            get
            {
                return GetTranslation("mailbox");
            }
        }

        /// <summary>
        /// The four mailbox parameter keys differ only by their final letter: "mailboxparamp",
        /// "mailboxparami", "mailboxparamc" and "mailboxparame". A typo in that letter selects a
        /// different entry.
        /// </summary>
        public static string MailboxParamP
        {
            get
            {
                return GetTranslation("mailboxparamp");
            }
        }

        public static string MailboxParamI
        {
            get
            {
                return GetTranslation("mailboxparami");
            }
        }

        public static string MailboxParamC
        {
            get
            {
                return GetTranslation("mailboxparamc");
            }
        }

        public static string MailboxParamE
        {
            get
            {
                return GetTranslation("mailboxparame");
            }
        }

        public static string EInvoiceBizBox
        {
            get
            {
                return GetTranslation("einvoicebizbox");
            }
        }

        /// <summary>
        /// "classificationqid" and "loginqid" keep the lowered form of the name as their key.
        /// </summary>
        public static string ClassificationQId
        {
            get
            {
                return GetTranslation("classificationqid");
            }
        }

        public static string LoginQid
        {
            get
            {
                return GetTranslation("loginqid");
            }
        }

        public static string TaxReceiving
        {
            get
            {
                return GetTranslation("taxreceiving");
            }
        }

        public static string DuplicateRecord
        {
            get
            {
                return GetTranslation("duplicaterecord");
            }
        }

        /// <summary>
        /// Only the message is returned. The rule that only documents with services can be
        /// duplicated is not enforced here.
        /// </summary>
        public static string OnlyDocumentsContainingServicesCanBeDuplicated
        {
            get
            {
                return GetTranslation("onlydocumentscontainingservicescanbeduplicated");
            }
        }

        /// <summary>
        /// Only text is returned. No conversion rate is stored and no amount is converted in this
        /// getter.
        /// </summary>
        public static string ConvertedUsingFixedConversionRateEURToHRK
        {
            get
            {
                return GetTranslation("convertedusingfixedconversionrateeurtohrk");
            }
        }

        /// <summary>
        /// "exporttypeedocument" is separate from "orderformexporttype", "einvoiceexporttype" and
        /// the plain "exporttype" further down.
        /// </summary>
        public static string ExportTypeEDocument
        {
            get
            {
                return GetTranslation("exporttypeedocument");
            }
        }

        public static string GeneralDocument
        {
            get
            {
                return GetTranslation("generaldocument");
            }
        }

        /// <summary>
        /// The order and account document-type labels that follow each have their own key.
        /// </summary>
        public static string AnswerConsentOrRefusal
        {
            get
            {
                return GetTranslation("answerconsentorrefusal");
            }
        }

        public static string OrderFormExportType
        {
            get
            {
                return GetTranslation("orderformexporttype");
            }
        }

        public static string OrderRevocation
        {
            get
            {
                return GetTranslation("orderrevocation");
            }
        }

        public static string OrderChange
        {
            get
            {
                return GetTranslation("orderchange");
            }
        }

        public static string OrderResponse
        {
            get
            {
                return GetTranslation("orderresponse");
            }
        }

        public static string PartialAccount
        {
            get
            {
                return GetTranslation("partialaccount");
            }
        }

        public static string CommercialFinalAccount
        {
            get
            {
                return GetTranslation("commercialfinalaccount");
            }
        }

        public static string Approval
        {
            get
            {
                return GetTranslation("approval");
            }
        }

        public static string Indebtedness
        {
            get
            {
                return GetTranslation("indebtedness");
            }
        }

        public static string CorrectiveAccount
        {
            get
            {
                return GetTranslation("correctiveaccount");
            }
        }

        public static string LeasingAccount
        {
            get
            {
                return GetTranslation("leasingaccount");
            }
        }

        public static string WarningType
        {
            get
            {
                return GetTranslation("warningtype");
            }
        }

        public static string ReceiptType
        {
            get
            {
                return GetTranslation("receipttype");
            }
        }

        /// <summary>
        /// Only the error text is returned. Nothing here counts tax rates.
        /// </summary>
        public static string TaxWithMultipleTaxRatesExistError
        {
            get
            {
                return GetTranslation("taxwithmultipletaxratesexisterror");
            }
        }

        public static string SeeExamplesInInstructions
        {
            get
            {
                return GetTranslation("seeexamplesininstructions");
            }
        }

        /// <summary>
        /// The daily-wage labels and messages use their own keys. "dailywagecodemustnotbeempty" is
        /// a message only; the code value itself is not checked here.
        /// </summary>
        public static string NewDailyWage
        {
            get
            {
                return GetTranslation("newdailywage");
            }
        }

        public static string FieldSupplement
        {
            get
            {
                return GetTranslation("fieldsupplement");
            }
        }

        public static string EffectiveDateFrom
        {
            get
            {
                return GetTranslation("effectivedatefrom");
            }
        }

        /// <summary>
        /// "priceupto" and "priceabove" are separate keys. No threshold value is held or compared
        /// here.
        /// </summary>
        public static string PriceUpTo
        {
            get
            {
                return GetTranslation("priceupto");
            }
        }


        public static string PriceAbove
        {
            get
            {
                return GetTranslation("priceabove");
            }
        }

        public static string DailyWagesMileage
        {
            get
            {
                return GetTranslation("dailywagesmileage");
            }
        }

        /// <summary>
        /// KmUpperCase reads "kmuppercase". The getter does not change the case of the returned
        /// text; it returns whatever is stored under this key.
        /// </summary>
        public static string KmUpperCase
        {
            get
            {
                return GetTranslation("kmuppercase");
            }
        }


        public static string DailyWageCode
        {
            get
            {
                return GetTranslation("dailywagecode");
            }
        }

        public static string DailyWageBasicInfo
        {
            get
            {
                return GetTranslation("dailywagebasicinfo");
            }
        }

        public static string DailyWageCodeMustNotBeEmpty
        {
            get
            {
                return GetTranslation("dailywagecodemustnotbeempty");
            }
        }

        public static string DailyWageWasDeleted
        {
            get
            {
                return GetTranslation("dailywagewasdeleted");
            }
        }

        public static string DailyWage
        {
            get
            {
                return GetTranslation("dailywage");
            }
        }

        public static string CheckSamples
        {
            get
            {
                return GetTranslation("checksamples");
            }
        }

        public static string CheckInstructions
        {
            get
            {
                return GetTranslation("checkinstructions");
            }
        }

        /// <summary>
        /// The key keeps the name's spelling, "dailyallowsandmileage". It is independent of
        /// "dailywagesmileage" above.
        /// </summary>
        public static string DailyAllowsAndMileage
        {
            get
            {
                return GetTranslation("dailyallowsandmileage");
            }
        }

        /// <summary>
        /// "eslogaccounttype" and "einvoiceexporttype" are separate keys. Neither chooses a format.
        /// </summary>
        public static string ESlogAccountType
        {
            get
            {
                return GetTranslation("eslogaccounttype");
            }
        }

        public static string EInvoiceExportType
        {
            get
            {
                return GetTranslation("einvoiceexporttype");
            }
        }

        public static string CreditNotification
        {
            get
            {
                return GetTranslation("creditnotification");
            }
        }

        public static string Charge
        {
            get
            {
                return GetTranslation("charge");
            }
        }

        /// <summary>
        /// The receive labels use their own keys, "receivefrombizbox", "myaccountreceive" and
        /// "einvoicereceive". These are distinct from the matching sending keys above.
        /// </summary>
        public static string ReceiveFromBizBox
        {
            get
            {
                return GetTranslation("receivefrombizbox");
            }
        }

        public static string MyAccountReceive
        {
            get
            {
                return GetTranslation("myaccountreceive");
            }
        }

        public static string EInvoiceReceive
        {
            get
            {
                return GetTranslation("einvoicereceive");
            }
        }

        public static string CalendarName
        {
            get
            {
                return GetTranslation("calendarname");
            }
        }

        /// <summary>
        /// This is the one property in the file whose key is not its lowered name. It reads
        /// "dashboardpawnonconfigured", so a search for the stored text must use that key rather
        /// than the property name.
        /// </summary>
        public static string DashboardSeltatixNonConfigured
        {
            get
            {
                return GetTranslation("dashboardpawnonconfigured");
            }
        }

        /// <summary>
        /// The numeric suffix passes straight into the key, so EInvoiceType82 reads
        /// "einvoicetype82". There is no lookup by number. A caller picks the property, and a new
        /// type needs its own property and key.
        /// </summary>
        public static string EInvoiceType82
        {
            get
            {
                return GetTranslation("einvoicetype82");
            }
        }

        public static string EInvoiceType83
        {
            get
            {
                return GetTranslation("einvoicetype83");
            }
        }

        public static string EInvoiceType84
        {
            get
            {
                return GetTranslation("einvoicetype84");
            }
        }

        public static string EInvoiceType130
        {
            get
            {
                return GetTranslation("einvoicetype130");
            }
        }

        public static string EInvoiceType325
        {
            get
            {
                return GetTranslation("einvoicetype325");
            }
        }

        public static string EInvoiceType380
        {
            get
            {
                return GetTranslation("einvoicetype380");
            }
        }

        public static string EInvoiceType381
        {
            get
            {
                return GetTranslation("einvoicetype381");
            }
        }

        public static string EInvoiceType382
        {
            get
            {
                return GetTranslation("einvoicetype382");
            }
        }

        public static string EInvoiceType383
        {
            get
            {
                return GetTranslation("einvoicetype383");
            }
        }

        public static string EInvoiceType384
        {
            get
            {
                return GetTranslation("einvoicetype384");
            }
        }

        public static string EInvoiceType385
        {
            get
            {
                return GetTranslation("einvoicetype385");
            }
        }

        public static string EInvoiceType386
        {
            get
            {
                return GetTranslation("einvoicetype386");
            }
        }

        public static string EInvoiceType387
        {
            get
            {
                return GetTranslation("einvoicetype387");
            }
        }

        public static string EInvoiceType389
        {
            get
            {
                return GetTranslation("einvoicetype389");
            }
        }

        /// <summary>
        /// A letter in the suffix is lowered too, so EInvoiceType38P reads "einvoicetype38p". This
        /// key sits beside "einvoicetype389" and does not replace it.
        /// </summary>
        public static string EInvoiceType38P
        {
            get
            {
                return GetTranslation("einvoicetype38p");
            }
        }

        public static string EInvoiceType390
        {
            get
            {
                return GetTranslation("einvoicetype390");
            }
        }

        public static string EInvoiceType393
        {
            get
            {
                return GetTranslation("einvoicetype393");
            }
        }

        /// <summary>
        /// Only the message is returned. No subject field is checked here.
        /// </summary>
        public static string SubjectIsRequired
        {
            get
            {
                return GetTranslation("subjectisrequired");
            }
        }

        public static string SendEInvoiceAndInDocumentation
        {
            get
            {
                return GetTranslation("sendeinvoiceandindocumentation");
            }
        }

        public static string EInvoice
        {
            get
            {
                return GetTranslation("einvoice");
            }
        }

        /// <summary>
        /// "showstockwithyesno" and "dontshowstockinqty" are independent labels. Neither getter
        /// reads stock.
        /// </summary>
        public static string ShowStockWithYesNo
        {
            get
            {
                return GetTranslation("showstockwithyesno");
            }
        }

        public static string RotationNumber
        {
            get
            {
                return GetTranslation("rotationnumber");
            }
        }

        public static string DontShowStockInQty
        {
            get
            {
                return GetTranslation("dontshowstockinqty");
            }
        }

        /// <summary>
        /// "showactive" and "activestatus" are separate keys even though both names mention being
        /// active.
        /// </summary>
        public static string ShowActive
        {
            get
            {
                return GetTranslation("showactive");
            }
        }

        public static string ActiveStatus
        {
            get
            {
                return GetTranslation("activestatus");
            }
        }

        public static string FINAEAccountReceive
        {
            get
            {
                return GetTranslation("finaeaccountreceive");
            }
        }

        /// <summary>
        /// Only the message text is returned. Whether the setting can be changed is decided
        /// elsewhere.
        /// </summary>
        public static string CannotChangeCanFiscalizeSetting
        {
            get
            {
                return GetTranslation("cannotchangecanfiscalizesetting");
            }
        }

        public static string TaskOwner
        {
            get
            {
                return GetTranslation("taskowner");
            }
        }

        /// <summary>
        /// This property takes no argument and returns the stored text unformatted. Any number of
        /// characters must be filled in by the caller if the text expects one.
        /// </summary>
        public static string AtLeastNCharacters
        {
            get
            {
                return GetTranslation("atleastncharacters");
            }
        }

        public static string UpperAndLowerCaseLetters
        {
            get
            {
                return GetTranslation("upperandlowercaseletters");
            }
        }

        /// <summary>
        /// The three password-rule labels are separate keys. None of them checks a password.
        /// </summary>
        public static string AtLeast1SpecialCharacter
        {
            get
            {
                return GetTranslation("atleast1specialcharacter");
            }
        }
        /// <summary>
        /// These getters return labels for the mail server settings. None of them reads, stores or
        /// checks a server name, port, timeout or security option.
        /// </summary>
        public static string EmailSettings
        {
            get
            {
                return GetTranslation("emailsettings");
            }
        }

        public static string EmailSettingsForSendingAndReceiving
        {
            get
            {
                return GetTranslation("emailsettingsforsendingandreceiving");
            }
        }

        public static string ServerType
        {
            get
            {
                return GetTranslation("servertype");
            }
        }

        public static string ServerName
        {
            get
            {
                return GetTranslation("servername");
            }
        }

        /// <summary>
        /// The port labels are lowered with their digits kept, so POP3Port reads "pop3port".
        /// SMTPPort and IMAPPort become "smtpport" and "imapport".
        /// </summary>
        public static string POP3Port
        {
            get
            {
                return GetTranslation("pop3port");
            }
        }

        public static string EmailTimeout
        {
            get
            {
                return GetTranslation("emailtimeout");
            }
        }

        /// <summary>
        /// UseTLSOrSSL reads "usetlsorssl". This is a different key from SSLorTLS further down,
        /// which reads "sslortls", so the two cannot be swapped.
        /// </summary>
        public static string UseTLSOrSSL
        {
            get
            {
                return GetTranslation("usetlsorssl");
            }
        }

        public static string UseSASL
        {
            get
            {
                return GetTranslation("usesasl");
            }
        }

        /// <summary>
        /// The key keeps the name's letters and underscore exactly as written, "forcetsl1_2".
        /// Searches for the stored text must use that spelling.
        /// </summary>
        public static string ForceTSL1_2
        {
            get
            {
                return GetTranslation("forcetsl1_2");
            }
        }

        /// <summary>
        /// The test labels use keys that match their names letter for letter: "testpop3",
        /// "teststmp" and "testimap".
        /// </summary>
        public static string TestPOP3
        {
            get
            {
                return GetTranslation("testpop3");
            }
        }

        public static string POP3Server
        {
            get
            {
                return GetTranslation("pop3server");
            }
        }

        public static string SMTPServer
        {
            get
            {
                return GetTranslation("smtpserver");
            }
        }

        public static string IMAPServer
        {
            get
            {
                return GetTranslation("imapserver");
            }
        }

        public static string SMTPPort
        {
            get
            {
                return GetTranslation("smtpport");
            }
        }

        public static string EHLO
        {
            get
            {
                return GetTranslation("ehlo");
            }
        }

        public static string IMAPPort
        {
            get
            {
                return GetTranslation("imapport");
            }
        }

        public static string Outbox
        {
            get
            {
                return GetTranslation("outbox");
            }
        }

        public static string Inbox
        {
            get
            {
                return GetTranslation("inbox");
            }
        }

        /// <summary>
        /// The key is "teststmp", matching the property name exactly. Lookups must use that
        /// spelling rather than the protocol name.
        /// </summary>
        public static string TestSTMP
        {
            get
            {
                return GetTranslation("teststmp");
            }
        }

        public static string TestIMAP
        {
            get
            {
                return GetTranslation("testimap");
            }
        }

        /// <summary>
        /// The digits are kept in the key, "pagedoesnotexist404". Nothing here sets a response
        /// status.
        /// </summary>
        public static string PageDoesNotExist404
        {
            get
            {
                return GetTranslation("pagedoesnotexist404");
            }
        }

        public static string LoginPage
        {
            get
            {
                return GetTranslation("loginpage");
            }
        }

        public static string ThePageYouAreLookingForDoesNotExist
        {
            get
            {
                return GetTranslation("thepageyouarelookingfordoesnotexist");
            }
        }

        /// <summary>
        /// The key is the whole lowered name, spelling included, with no shortening. A search for
        /// it must match every character.
        /// </summary>
        public static string SelectAModulInTheMenuOrClickButtonBellowToNavigateToLlginPage
        {
            get
            {
                return GetTranslation("selectamodulinthemenuorclickbuttonbellowtonavigatetollginpage");
            }
        }

        /// <summary>
        /// "without", "sslortls" and "automatic" are three separate short keys. Nothing here maps
        /// them to connection settings.
        /// </summary>
        public static string Without
        {
            get
            {
                return GetTranslation("without");
            }
        }

        public static string SSLorTLS
        {
            get
            {
                return GetTranslation("sslortls");
            }
        }

        public static string Automatic
        {
            get
            {
                return GetTranslation("automatic");
            }
        }

        public static string ConnectWithPreviousAdvancePayment
        {
            get
            {
                return GetTranslation("connectwithpreviousadvancepayment");
            }
        }

        /// <summary>
        /// Only the message is returned. No advance payment, number or time of issuance is read or
        /// checked here.
        /// </summary>
        public static string AdvancePaymentHasNotBeenFiscalizedEnterTheNumberAndTimeOfIssuance
        {
            get
            {
                return GetTranslation("advancepaymenthasnotbeenfiscalizedenterthenumberandtimeofissuance");
            }
        }

        /// <summary>
        /// The one-document rule lives wherever this message is shown. This getter returns text
        /// only.
        /// </summary>
        public static string OnlyOneDocumentCanBeSelected
        {
            get
            {
                return GetTranslation("onlyonedocumentcanbeselected");
            }
        }

        public static string SpecialTraffic
        {
            get
            {
                return GetTranslation("specialtraffic");
            }
        }

        public static string TrafficFreeOfCharge
        {
            get
            {
                return GetTranslation("trafficfreeofcharge");
            }
        }

        public static string SinglePurposeVouchers
        {
            get
            {
                return GetTranslation("singlepurposevouchers");
            }
        }

        /// <summary>
        /// The _C suffix gives a separate key, "trafficfreeofcharge_c", so it is not the same entry
        /// as "trafficfreeofcharge" above.
        /// </summary>
        public static string TrafficFreeOfCharge_C
        {
            get
            {
                return GetTranslation("trafficfreeofcharge_c");
            }
        }

        /// <summary>
        /// Only the message is returned. No link to an advance payment is checked here.
        /// </summary>
        public static string DocumentIsConnectedWithAdvancePaymentCannotChangeData
        {
            get
            {
                return GetTranslation("documentisconnectedwithadvancepaymentcannotchangedata");
            }
        }

        public static string FilterSummary
        {
            get
            {
                return GetTranslation("filtersummary");
            }
        }

        public static string EmailSender
        {
            get
            {
                return GetTranslation("emailsender");
            }
        }

        public static string FullName
        {
            get
            {
                return GetTranslation("fullname");
            }
        }

        /// <summary>
        /// "Empty" is part of the key's name here. The key is "identtypeepdataempty", not an empty
        /// string.
        /// </summary>
        public static string IdentTypeEPDataEmpty
        {
            get
            {
                return GetTranslation("identtypeepdataempty");
            }
        }

        public static string IdentTypeEPDataD
        {
            get
            {
                return GetTranslation("identtypeepdatad");
            }
        }

        public static string IdentTypeEPDataI
        {
            get
            {
                return GetTranslation("identtypeepdatai");
            }
        }

        public static string IdentTypeEPDataS
        {
            get
            {
                return GetTranslation("identtypeepdatas");
            }
        }

        /// <summary>
        /// Like the traffic key above, the _C suffix is lowered to "othernoncashpayment_c". It
        /// stays a key of its own.
        /// </summary>
        public static string OtherNonCashPayment_C
        {
            get
            {
                return GetTranslation("othernoncashpayment_c");
            }
        }

        public static string ShowMobileMenuInstances
        {
            get
            {
                return GetTranslation("showmobilemenuinstances");
            }
        }

        public static string MenuViewMobile
        {
            get
            {
                return GetTranslation("menuviewmobile");
            }
        }

        public static string DocTypeName
        {
            get
            {
                return GetTranslation("doctypename");
            }
        }

        public static string DocumentNumberHeader
        {
            get
            {
                return GetTranslation("documentnumberheader");
            }
        }

        public static string CompletionNumber
        {
            get
            {
                return GetTranslation("completionnumber");
            }
        }

        public static string WorkRegistration
        {
            get
            {
                return GetTranslation("workregistration");
            }
        }

        /// <summary>
        /// The price-refresh messages are returned as text. No date or price is compared in these
        /// getters.
        /// </summary>
        public static string DateChangedSearchForNewPrices
        {
            get
            {
                return GetTranslation("datechangedsearchfornewprices");
            }
        }

        public static string OperationFinishedDocumentHasNewPrices
        {
            get
            {
                return GetTranslation("operationfinisheddocumenthasnewprices");
            }
        }

        /// <summary>
        /// The rejection texts each have their own key: "einvoicerejection", "reject",
        /// "rejectdocument" and "documentrejectedsuccessfully". The success message does not
        /// confirm that anything was rejected.
        /// </summary>
        public static string EInvoiceRejection
        {
            get
            {
                return GetTranslation("einvoicerejection");
            }
        }

        public static string Reject
        {
            get
            {
                return GetTranslation("reject");
            }
        }

        public static string RejectDocument
        {
            get
            {
                return GetTranslation("rejectdocument");
            }
        }
        
        public static string DocumentRejectedSuccessfully
        {
            get
            {
                return GetTranslation("documentrejectedsuccessfully");
            }
        }

        /// <summary>
        /// The work-state labels "workactivate", "workpause", "workcontinue" and "workdone" are
        /// separate from the operation labels that follow. They are also separate from the bare
        /// "pause" key.
        /// </summary>
        public static string WorkActivate
        {
            get
            {
                return GetTranslation("workactivate");
            }
        }

        public static string WorkPause
        {
            get
            {
                return GetTranslation("workpause");
            }
        }

        public static string WorkContinue
        {
            get
            {
                return GetTranslation("workcontinue");
            }
        }

        public static string WorkDone
        {
            get
            {
                return GetTranslation("workdone");
            }
        }

        /// <summary>
        /// The operation labels "operationstart", "operationpause", "operationcontinue" and
        /// "operationend" are independent keys. No order between the steps is enforced here.
        /// </summary>
        public static string OperationStart
        {
            get
            {
                return GetTranslation("operationstart");
            }
        }

        public static string OperationPause
        {
            get
            {
                return GetTranslation("operationpause");
            }
        }

        public static string OperationContinue
        {
            get
            {
                return GetTranslation("operationcontinue");
            }
        }

        public static string OperationEnd
        {
            get
            {
                return GetTranslation("operationend");
            }
        }

        /// <summary>
        /// "pause" is a shared short key, separate from both "workpause" and "operationpause".
        /// </summary>
        public static string Pause
        {
            get
            {
                return GetTranslation("pause");
            }
        }

        public static string WorkHistory
        {
            get
            {
                return GetTranslation("workhistory");
            }
        }

        public static string SerialNumberReview
        {
            get
            {
                return GetTranslation("serialnumberreview");
            }
        }

        public static string FinishOperationTracking
        {
            get
            {
                return GetTranslation("finishoperationtracking");
            }
        }

        /// <summary>
        /// The delivery-type labels and each transport mode name are separate keys. No transport
        /// code is assigned to a mode here.
        /// </summary>
        public static string DeliveryTypes
        {
            get
            {
                return GetTranslation("deliverytypes");
            }
        }

        public static string TransportCode
        {
            get
            {
                return GetTranslation("transportcode");
            }
        }

        public static string NewDeliveryType
        {
            get
            {
                return GetTranslation("newdeliverytype");
            }
        }

        public static string MaritimeTransport
        {
            get
            {
                return GetTranslation("maritimetransport");
            }
        }

        public static string RailwayTransport
        {
            get
            {
                return GetTranslation("railwaytransport");
            }
        }

        public static string RoadTransport
        {
            get
            {
                return GetTranslation("roadtransport");
            }
        }

        public static string AirTransport
        {
            get
            {
                return GetTranslation("airtransport");
            }
        }

        public static string PostalTraffic
        {
            get
            {
                return GetTranslation("postaltraffic");
            }
        }

        public static string TransportInstallations
        {
            get
            {
                return GetTranslation("transportinstallations");
            }
        }

        public static string TrafficOnTheWaterways
        {
            get
            {
                return GetTranslation("trafficonthewaterways");
            }
        }
    
        /// <summary>
        /// "owndrive" is one more transport label with its own key.
        /// </summary>
        public static string OwnDrive
        {
            get
            {
                return GetTranslation("owndrive");
            }
        }
    
        /// <summary>
        /// "ceinvoice" keeps the lowered prefix and is unrelated to the plain "einvoice" key.
        /// </summary>
        public static string CEInvoice
        {
            get
            {
                return GetTranslation("ceinvoice");
            }
        }
        
        public static string ExportType
        {
            get
            {
                return GetTranslation("exporttype");
            }
        }

        /// <summary>
        /// "cndatefrom" and "cndateto" form a pair of labels. No date range is validated here.
        /// </summary>
        public static string CNDateFrom
        {
            get
            {
                return GetTranslation("cndatefrom");
            }
        }
        public static string CNDateTo
        {
            get
            {
                return GetTranslation("cndateto");
            }
        }

        /// <summary>
        /// "gtincode", "defaultcode", "exportgtin" and "sku" are separate labels. No code is
        /// generated or checked.
        /// </summary>
        public static string GtinCode
        {
            get
            {
                return GetTranslation("gtincode");
            }
        }

        public static string DefaultCode
        {
            get
            {
                return GetTranslation("defaultcode");
            }
        }

        public static string ExportGtin
        {
            get
            {
                return GetTranslation("exportgtin");
            }
        }

        public static string SKU
        {
            get
            {
                return GetTranslation("sku");
            }
        }

        public static string SubjectCodes
        {
            get
            {
                return GetTranslation("subjectcodes");
            }
        }

        public static string WhichSubjectsAreConnected
        {
            get
            {
                return GetTranslation("whichsubjectsareconnected");
            }
        }

        public static string Shrinkage
        {
            get
            {
                return GetTranslation("shrinkage");
            }
        }

        /// <summary>
        /// Only the confirmation text is returned. No tax percent or retail price is changed by
        /// these getters.
        /// </summary>
        public static string ConfirmChangeTaxPercent
        {
            get
            {
                return GetTranslation("confirmchangetaxpercent");
            }
        }

        public static string InItemPricingRetailPriceWillBeChanged
        {
            get
            {
                return GetTranslation("initempricingretailpricewillbechanged");
            }
        }

        public static string CreateReceipt
        {
            get
            {
                return GetTranslation("createreceipt");
            }
        }

        public static string CreateReceiptForSubject
        {
            get
            {
                return GetTranslation("createreceiptforsubject");
            }
        }

        /// <summary>
        /// These three validation messages are text only. The caller compares arrival and departure
        /// dates and times, and checks that they are present.
        /// </summary>
        public static string ArrivalDateMustBeAfterDepartureDate
        {
            get
            {
                return GetTranslation("arrivaldatemustbeafterdeparturedate");
            }
        }

        public static string ArrivalTimeMustBeAfterDepartureTime
        {
            get
            {
                return GetTranslation("arrivaltimemustbeafterdeparturetime");
            }
        }

        public static string ArrivalDateAndDepartureDateMustNotBeEmpty
        {
            get
            {
                return GetTranslation("arrivaldateanddeparturedatemustnotbeempty");
            }
        }

        public static string SerialNumberTemplate
        {
            get
            {
                return GetTranslation("serialnumbertemplate");
            }
        }

        /// <summary>
        /// "numberfilter", "weeks", "monthsfilter" and "yearsfilter" are independent keys for the
        /// filter labels.
        /// </summary>
        public static string NumberFilter
        {
            get
            {
                return GetTranslation("numberfilter");
            }
        }

        public static string Weeks
        {
            get
            {
                return GetTranslation("weeks");
            }
        }

        public static string MonthsFilter
        {
            get
            {
                return GetTranslation("monthsfilter");
            }
        }

        public static string YearsFilter
        {
            get
            {
                return GetTranslation("yearsfilter");
            }
        }

        /// <summary>
        /// Only the message is returned. No stock is checked before the serial-number setting
        /// changes.
        /// </summary>
        public static string CannotChangeSerialNumbersManagmentStockExists
        {
            get
            {
                return GetTranslation("cannotchangeserialnumbersmanagmentstockexists");
            }
        }

        /// <summary>
        /// Each document reference label has its own key, from "originatordocumentreference" to
        /// "rotationnumberreference".
        /// </summary>
        public static string OriginatorDocumentReference
        {
            get
            {
                return GetTranslation("originatordocumentreference");
            }
        }

        public static string OrderReference
        {
            get
            {
                return GetTranslation("orderreference");
            }
        }

        public static string ContractDocumentReference
        {
            get
            {
                return GetTranslation("contractdocumentreference");
            }
        }

        public static string ProjectReference
        {
            get
            {
                return GetTranslation("projectreference");
            }
        }

        public static string RotationNumberReference
        {
            get
            {
                return GetTranslation("rotationnumberreference");
            }
        }

        public static string ObjectCode
        {
            get
            {
                return GetTranslation("objectcode");
            }
        }

        /// <summary>
        /// The serial-number labels from here on each have their own key. No serial number is
        /// created, counted or compared by these getters.
        /// </summary>
        public static string RestoreSerialNumbersStatus
        {
            get
            {
                return GetTranslation("restoreserialnumbersstatus");
            }
        }

        public static string EnterNumbers
        {
            get
            {
                return GetTranslation("enternumbers");
            }
        }

        public static string SerialNumberGrid
        {
            get
            {
                return GetTranslation("serialnumbergrid");
            }
        }

        public static string DeleteAll
        {
            get
            {
                return GetTranslation("deleteall");
            }
        }

        public static string ReproductionOfSerialNumbers
        {
            get
            {
                return GetTranslation("reproductionofserialnumbers");
            }
        }

        public static string SerialNumberConstant
        {
            get
            {
                return GetTranslation("serialnumberconstant");
            }
        }

        public static string NumberOfSerialNumbers
        {
            get
            {
                return GetTranslation("numberofserialnumbers");
            }
        }

        public static string Multiply
        {
            get
            {
                return GetTranslation("multiply");
            }
        }

        /// <summary>
        /// The quantity and duplicate messages are text only. Reaching the quantity, or a serial
        /// number that already exists, is detected wherever the message is shown.
        /// </summary>
        public static string SerialNumberQuantityIsReached
        {
            get
            {
                return GetTranslation("serialnumberquantityisreached");
            }
        }

        public static string SerialNumberValueAlreadyExist
        {
            get
            {
                return GetTranslation("serialnumbervaluealreadyexist");
            }
        }

        public static string NumberOfSerialNumbersIsGreaterThanOnDocument
        {
            get
            {
                return GetTranslation("numberofserialnumbersisgreaterthanondocument");
            }
        }

        public static string ReceiptCreated
        {
            get
            {
                return GetTranslation("receiptcreated");
            }
        }

        /// <summary>
        /// "identalreadyexistonposition" and "identalreadyexistonpositions" are separate singular
        /// and plural keys. The caller chooses between them.
        /// </summary>
        public static string EnterDuplicateIdentWarning
        {
            get
            {
                return GetTranslation("enterduplicateidentwarning");
            }
        }

        public static string IdentAlreadyExistOnPosition
        {
            get
            {
                return GetTranslation("identalreadyexistonposition");
            }
        }

        public static string IdentAlreadyExistOnPositions
        {
            get
            {
                return GetTranslation("identalreadyexistonpositions");
            }
        }

        /// <summary>
        /// The approval texts each have their own key: "approvedocument",
        /// "documentapprovedsuccessfully", "einvoiceapprove" and "approve".
        /// </summary>
        public static string ApproveDocument
        {
            get
            {
                return GetTranslation("approvedocument");
            }
        }

        public static string DocumentApprovedSuccessfully
        {
            get
            {
                return GetTranslation("documentapprovedsuccessfully");
            }
        }

        public static string EInvoiceApprove
        {
            get
            {
                return GetTranslation("einvoiceapprove");
            }
        }

        public static string Approve
        {
            get
            {
                return GetTranslation("approve");
            }
        }

        public static string EmployeeWorkTracking
        {
            get
            {
                return GetTranslation("employeeworktracking");
            }
        }

        /// <summary>
        /// Only the message is returned. No fixed asset is looked up here.
        /// </summary>
        public static string FixedAssetAlreadyInUse
        {
            get
            {
                return GetTranslation("fixedassetalreadyinuse");
            }
        }

        public static string DocTypeForPOS
        {
            get
            {
                return GetTranslation("doctypeforpos");
            }
        }
        
        public static string ConnectedTrafficDocDelete
        {
            get
            {
                return GetTranslation("connectedtrafficdocdelete");
            }
        }

        /// <summary>
        /// The issuing and transfer labels for serial numbers are separate keys. None of them moves
        /// any data.
        /// </summary>
        public static string IssuingNumbers
        {
            get
            {
                return GetTranslation("issuingnumbers");
            }
        }

        public static string FreeSerialNumbers
        {
            get
            {
                return GetTranslation("freeserialnumbers");
            }
        }

        public static string SelectedSerialNumbers
        {
            get
            {
                return GetTranslation("selectedserialnumbers");
            }
        }

        public static string TransferSerialNumbers
        {
            get
            {
                return GetTranslation("transferserialnumbers");
            }
        }

        /// <summary>
        /// "dashdataprepare" and "dashdatapreparesoon" are distinct keys. Nothing here tracks
        /// whether dashboard data is ready.
        /// </summary>
        public static string DashDataPrepare
        {
            get
            {
                return GetTranslation("dashdataprepare");
            }
        }

        public static string DashDataPrepareSoon
        {
            get
            {
                return GetTranslation("dashdatapreparesoon");
            }
        }

        public static string Free
        {
            get
            {
                return GetTranslation("free");
            }
        }

        public static string MaterialsForOperation
        {
            get
            {
                return GetTranslation("materialsforoperation");
            }
        }

        public static string LicenceUpgradeError
        {
            get
            {
                return GetTranslation("licenceupgradeerror");
            }
        }

        /// <summary>
        /// Only the message is returned. Whether automatic issue is possible is decided elsewhere.
        /// </summary>
        public static string AutomaticIssueOfSerialNumbersNotPossible
        {
            get
            {
                return GetTranslation("automaticissueofserialnumbersnotpossible");
            }
        }

        /// <summary>
        /// "desiredquantity" and "actualquantity" are two separate labels. No quantity is computed.
        /// </summary>
        public static string DesiredQuantity
        {
            get
            {
                return GetTranslation("desiredquantity");
            }
        }

        public static string ActualQuantity
        {
            get
            {
                return GetTranslation("actualquantity");
            }
        }

        public static string SelectedSerialNumberDoesNotExistInWarehouse
        {
            get
            {
                return GetTranslation("selectedserialnumberdoesnotexistinwarehouse");
            }
        }

        public static string DispatchNotesNumber
        {
            get
            {
                return GetTranslation("dispatchnotesnumber");
            }
        }

        public static string TrrNumber
        {
            get
            {
                return GetTranslation("trrnumber");
            }
        }

        public static string DefaultShort
        {
            get
            {
                return GetTranslation("defaultshort");
            }
        }

        public static string SumHours
        {
            get
            {
                return GetTranslation("sumhours");
            }
        }

        public static string PackQty
        {
            get
            {
                return GetTranslation("packqty");
            }
        }

        /// <summary>
        /// Only the question text is returned. Turning the option on is left to the caller.
        /// </summary>
        public static string DoYouWantToTurnOnOptionSumHours
        {
            get
            {
                return GetTranslation("doyouwanttoturnonoptionsumhours");
            }
        }

        public static string SendingEInvoiceIndividualRecords
        {
            get
            {
                return GetTranslation("sendingeinvoiceindividualrecords");
            }
        }

        /// <summary>
        /// Only the message is returned. No distance value is checked here.
        /// </summary>
        public static string NewDistanceCannotBeEmpty
        {
            get
            {
                return GetTranslation("newdistancecannotbeempty");
            }
        }

        /// <summary>
        /// The work-schedule messages and actions use separate keys. Nothing here reads or sets a
        /// schedule.
        /// </summary>
        public static string TheWorkScheduleIsNotDefinedInTheSettings
        {
            get
            {
                return GetTranslation("theworkscheduleisnotdefinedinthesettings");
            }
        }

        public static string ItIsNecessaryToDefineTheWorkSchedule
        {
            get
            {
                return GetTranslation("itisnecessarytodefinetheworkschedule");
            }
        }

        public static string DefineWorkSchedule
        {
            get
            {
                return GetTranslation("defineworkschedule");
            }
        }

        public static string OnSettingsSelectTheWorkSchedule
        {
            get
            {
                return GetTranslation("onsettingsselecttheworkschedule");
            }
        }

        public static string CancelWorkScheduleSelection
        {
            get
            {
                return GetTranslation("cancelworkscheduleselection");
            }
        }

        public static string SendAndApprove
        {
            get
            {
                return GetTranslation("sendandapprove");
            }
        }

        /// <summary>
        /// The last key follows the same rule as the rest: the lowered name,
        /// "requestfortravelordernum".
        /// </summary>
        public static string RequestForTravelOrderNum
        {
            get
            {
                return GetTranslation("requestfortravelordernum");
            }
        }

    }
}
}
