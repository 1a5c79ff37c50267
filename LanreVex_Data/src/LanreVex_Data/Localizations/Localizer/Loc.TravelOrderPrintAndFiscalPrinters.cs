/*
 * Supplies read-only static text properties for Loc, a nested part of the partial Localizer class.
 * The keys name travel orders and their printouts, buyer and supplier orders, cash accounting,
 * inventory, password mails, pay orders and fiscal printers. Each getter passes one fixed key
 * literal to GetTranslation and returns that result unchanged, adding no formatting or checks of
 * its own. Nothing is cached or stored in this part, so there is no shared state and no required
 * order of calls. Every read makes a fresh call, and the class holds no numbers, counts or limits,
 * only keys.
 */
using System.Resources;

namespace LanreVex_Data.Localizations { public static partial class Localizer
{
    public static partial class Loc
    {
        /// <summary>
        /// Like each property below, this is static and has only a getter, so callers read it as
        /// Loc.CalculationOfTransportationCosts and can never assign it. No backing field exists,
        /// so the value comes from the call each time it is read, not from a copy kept here.
        /// </summary>
        public static string CalculationOfTransportationCosts
        {
            get
            {
                // The key is the property name in lower case: CalculationOfTransportationCosts
                // becomes calculationoftransportationcosts. The properties below follow the same
                // rule, so a new member that keeps to it lets a reader match name and key by eye.
                return GetTranslation("calculationoftransportationcosts");
            }
        }

        public static string Relation
        {
            get
            {
                // The argument is a plain literal, separate from the property name. Renaming the
                // property leaves the key relation untouched, while editing the literal changes
                // which entry GetTranslation is asked for.
                return GetTranslation("relation");
            }
        }

        public static string VehicleType
        {
            get
            {
                // Reading VehicleType twice calls GetTranslation twice. Nothing here remembers the
                // first result, so whatever GetTranslation returns at the moment of the read is
                // what the caller gets.
                return GetTranslation("vehicletype");
            }
        }

        public static string ClassInKm
        {
            get
            {
                // Only label text comes back under classinkm. No distance or kilometre class is
                // computed or checked in this getter or anywhere in this class.
                return GetTranslation("classinkm");
            }
        }

        public static string ForTransportationAmount
        {
            get
            {
                // The result is a string, not an amount. Any sum a screen or report shows beside
                // this label is produced outside these properties.
                return GetTranslation("fortransportationamount");
            }
        }

        public static string CalculationOfOtherCostsDescriptionOfCosts
        {
            get
            {
                // The key keeps the full joined name in lower case, with no separator between the
                // two parts the name seems to join.
                return GetTranslation("calculationofothercostsdescriptionofcosts");
            }
        }

        public static string AdvancePaymentReceived
        {
            get
            {
                // The key advancepaymentreceived differs by one letter from
                // advancedpaymentreceived, which AdvancedPaymentReceived reads further down. They
                // are two separate lookups, so making one literal match the other would make both
                // properties return the same entry.
                return GetTranslation("advancepaymentreceived");
            }
        }

        public static string ByOrder
        {
            get
            {
                return GetTranslation("byorder");
            }
        }

        public static string RemainsForPaymentReturnAmount
        {
            get
            {
                // The key remainsforpaymentreturnamount is distinct from remainstobepayedrefund,
                // which RemainsToBePayedRefund reads later. Each property keeps its own literal,
                // so neither can be removed in favour of the other without changing what its
                // callers receive.
                return GetTranslation("remainsforpaymentreturnamount");
            }
        }

        public static string Applicant
        {
            get
            {
                // The key applicant is a separate lookup from signatureofapplicant, which
                // SignatureOfApplicant reads in the report keys. They share a word but not an
                // entry.
                return GetTranslation("applicant");
            }
        }

        public static string IConfirmThatTheOfficialTravelUnderThisOrderHasBeenMadeAndThePaymentCanBeMade
        {
            get
            {
                // Long sentence-like names still map to a single key, the whole name lowered, not
                // an abbreviation. A text search for this property name finds the key only when
                // the search ignores case.
                return GetTranslation("iconfirmthattheofficialtravelunderthisorderhasbeenmadeandthepaymentcanbemade");
            }
        }

        public static string Min
        {
            get
            {
                // Inside Loc the identifier Min refers to this property, not to Math.Min. It
                // returns a string under the key min and takes no arguments.
                return GetTranslation("min");
            }
        }

        public static string PlanOfInflowsAndOutflows
        {
            get
            {
                // A plan label is only fetched here. No inflow or outflow figures are read or
                // totalled by this getter.
                return GetTranslation("planofinflowsandoutflows");
            }
        }

        public static string FromOneToSix
        {
            get
            {
                // FromOneToSix through AboveSixty return five separate labels. The getters contain
                // no bounds and compare nothing, so the band a value belongs to is not decided
                // anywhere in this class.
                return GetTranslation("fromonetosix");
            }
        }

        public static string FromSevenToFourteen
        {
            get
            {
                // The key fromseventofourteen is the lowered name. A change to one of these band
                // labels affects only this property, because each band reads its own key.
                return GetTranslation("fromseventofourteen");
            }
        }

        public static string FromFifteenToTwentynine
        {
            get
            {
                // Lowering keeps word boundaries out of the key: FromFifteenToTwentynine becomes
                // fromfifteentotwentynine. The spelling of Twentynine in the name carries over
                // unchanged.
                return GetTranslation("fromfifteentotwentynine");
            }
        }

        public static string FromThirtyToFiftynine
        {
            get
            {
                // Like the other band labels, this getter takes no input. The same key
                // fromthirtytofiftynine is passed on every read, whatever number a caller is
                // dealing with.
                return GetTranslation("fromthirtytofiftynine");
            }
        }

        public static string AboveSixty
        {
            get
            {
                // The open upper end appears only in the property name. The getter carries no
                // number at all and passes the same key abovesixty every time.
                return GetTranslation("abovesixty");
            }
        }

        public static string OutflowAccount
        {
            get
            {
                // OutflowAccount and InflowAccount read two separate keys. Swapping their literals
                // would swap the texts on every screen that uses them, without any compiler error.
                return GetTranslation("outflowaccount");
            }
        }

        public static string InflowAccount
        {
            get
            {
                // Both account labels are plain strings. No account number or account data is
                // looked up here.
                return GetTranslation("inflowaccount");
            }
        }

        public static string PrintoutOfTravelOrder
        {
            get
            {
                // The key printoutoftravelorder is a different lookup from printtravelorder below.
                // The two properties cannot stand in for each other, since each asks
                // GetTranslation for its own entry.
                return GetTranslation("printoutoftravelorder");
            }
        }

        public static string PrintTravelOrder
        {
            get
            {
                // Reading this label prints nothing. The getter only returns text.
                return GetTranslation("printtravelorder");
            }
        }

        public static string ImportFromAjpes
        {
            get
            {
                // The name and its key importfromajpes are used as they stand. The getter starts
                // no import; it passes the key on and returns the result.
                return GetTranslation("importfromajpes");
            }
        }

        public static string ValidUntil
        {
            get
            {
                // ValidUntil, OrderValidity and Validity read three distinct keys. Choosing the
                // wrong property shows different text even where the names look alike.
                return GetTranslation("validuntil");
            }
        }

        public static string OrdersNavMenu
        {
            get
            {
                // The orders keys below are each a separate entry: ordersnavmenu, ordersbuyer,
                // orderssupplier and the issued and list variants. Changing one entry affects only
                // the property that reads it.
                return GetTranslation("ordersnavmenu");
            }
        }

        public static string OrdersBuyer
        {
            get
            {
                // The plural OrdersBuyer reads ordersbuyer, while OrderBuyer further down reads
                // orderbuyer. They differ by one letter and are separate lookups.
                return GetTranslation("ordersbuyer");
            }
        }

        public static string OrdersSupplier
        {
            get
            {
                return GetTranslation("orderssupplier");
            }
        }

        public static string OrdersBuyersIssued
        {
            get
            {
                // The key ordersbuyersissued pairs with orderssuppliersissued below. The two
                // getters share their form but not their key.
                return GetTranslation("ordersbuyersissued");
            }
        }

        public static string OrdersSuppliersIssued
        {
            get
            {
                return GetTranslation("orderssuppliersissued");
            }
        }

        public static string Orders
        {
            get
            {
                return GetTranslation("orders");
            }
        }

        public static string OrderValidity
        {
            get
            {
                // The getter returns text for the key ordervalidity only. No date or period is
                // checked against any validity here.
                return GetTranslation("ordervalidity");
            }
        }

        public static string DeliveryDeadline
        {
            get
            {
                // DeliveryDeadline, DeliveryTime and ChangeDeliveryDeadlineOnPositions each read
                // their own key. None of them computes or compares dates.
                return GetTranslation("deliverydeadline");
            }
        }

        public static string DaysForPayment
        {
            get
            {
                // The result is label text. Any count of days a caller displays next to it comes
                // from elsewhere, not from this getter.
                return GetTranslation("daysforpayment");
            }
        }

        public static string Orderer
        {
            get
            {
                return GetTranslation("orderer");
            }
        }

        public static string Shipped
        {
            get
            {
                return GetTranslation("shipped");
            }
        }

        public static string CashAccountingByPaymentMethod
        {
            get
            {
                // The two cash accounting views read cashaccountingbypaymentmethod and
                // cashaccountingbysubjects. The shorter keys bypaymentmethod and bysubjects below
                // are different entries again.
                return GetTranslation("cashaccountingbypaymentmethod");
            }
        }

        public static string CashAccountingBySubjects
        {
            get
            {
                return GetTranslation("cashaccountingbysubjects");
            }
        }

        public static string DDW
        {
            get
            {
                // The name DDW is kept as it stands. Lowering gives the key ddw, the same letters
                // in lower case.
                return GetTranslation("ddw");
            }
        }

        public static string Receipt
        {
            get
            {
                // Receipt and Expenditure return one label each. No document or amount is read, so
                // calling them has no effect beyond the lookup.
                return GetTranslation("receipt");
            }
        }

        public static string Expenditure
        {
            get
            {
                return GetTranslation("expenditure");
            }
        }

        public static string MoneyAndCashRegister
        {
            get
            {
                return GetTranslation("moneyandcashregister");
            }
        }

        public static string CashAccounting
        {
            get
            {
                // The key cashaccounting is a separate lookup from the longer cashaccounting...
                // keys above. A shared prefix does not link their texts.
                return GetTranslation("cashaccounting");
            }
        }

        public static string ByPaymentMethod
        {
            get
            {
                return GetTranslation("bypaymentmethod");
            }
        }

        public static string BySubjects
        {
            get
            {
                return GetTranslation("bysubjects");
            }
        }

        public static string AddVehicle
        {
            get
            {
                // The key addvehicle is passed with nothing added. Reading the property creates no
                // vehicle.
                return GetTranslation("addvehicle");
            }
        }

        public static string NewEmployee
        {
            get
            {
                return GetTranslation("newemployee");
            }
        }

        public static string StillOpen
        {
            get
            {
                // The key is stillopen. The property reports nothing about whether any item is
                // open; it only fetches the label.
                return GetTranslation("stillopen");
            }
        }

        public static string Offer
        {
            get
            {
                return GetTranslation("offer");
            }
        }

        public static string EnteredSubjectDoesNotExist
        {
            get
            {
                // The getter returns the message text under enteredsubjectdoesnotexist. It does
                // not itself look up any subject.
                return GetTranslation("enteredsubjectdoesnotexist");
            }
        }

        public static string CreatePayOrder
        {
            get
            {
                // Reading CreatePayOrder creates nothing. It returns the text under
                // createpayorder, which is a separate entry from confirmpayorder and
                // payorderisalreadycreated further down.
                return GetTranslation("createpayorder");
            }
        }

        public static string SendEInvoice
        {
            get
            {
                // SendEInvoice, ErrorSendingEInvoice and SuccessSendingEInvoice read three
                // separate keys. Which one a caller shows depends on code outside these
                // properties, since none of them sends anything.
                return GetTranslation("sendeinvoice");
            }
        }

        public static string ErrorSendingEInvoice
        {
            get
            {
                return GetTranslation("errorsendingeinvoice");
            }
        }

        public static string SuccessSendingEInvoice
        {
            get
            {
                return GetTranslation("successsendingeinvoice");
            }
        }

        public static string EmailPasswordResetRequestSent
        {
            get
            {
                // The password mail keys that follow are fetched one at a time. Any mail assembled
                // from them is built by a caller, because no property here joins two keys.
                return GetTranslation("emailpasswordresetrequestsent");
            }
        }

        public static string EmailPasswordRequestSubject
        {
            get
            {
                // The subject key emailpasswordrequestsubject is separate from
                // newuserpasswordsubject below. The two kinds of mail can therefore carry
                // different subjects.
                return GetTranslation("emailpasswordrequestsubject");
            }
        }

        public static string NewUserPassword
        {
            get
            {
                return GetTranslation("newuserpassword");
            }
        }

        public static string NewUserPasswordSubject
        {
            get
            {
                return GetTranslation("newuserpasswordsubject");
            }
        }

        public static string NewPasswordReset
        {
            get
            {
                return GetTranslation("newpasswordreset");
            }
        }

        public static string Pozdravljeni
        {
            get
            {
                // The property name and its key pozdravljeni are used as they stand. It reads a
                // separate entry from mailhello, which MailHello reads further down.
                return GetTranslation("pozdravljeni");
            }
        }

        public static string IfPasswordLost
        {
            get
            {
                return GetTranslation("ifpasswordlost");
            }
        }

        public static string ToResetPassword
        {
            get
            {
                // The key toresetpassword is distinct from resetpassword and newpasswordreset.
                // Each of the three properties returns only its own entry.
                return GetTranslation("toresetpassword");
            }
        }

        public static string ForgotPassword
        {
            get
            {
                return GetTranslation("forgotpassword");
            }
        }

        public static string ResetPassword
        {
            get
            {
                return GetTranslation("resetpassword");
            }
        }

        public static string ForgotPasswordError
        {
            get
            {
                // The key forgotpassworderror is passed verbatim. The getter reports no actual
                // error; it returns whatever text is stored for that key.
                return GetTranslation("forgotpassworderror");
            }
        }

        public static string DidYouForgotPassword
        {
            get
            {
                return GetTranslation("didyouforgotpassword");
            }
        }

        public static string InvalidEmail
        {
            get
            {
                // InvalidEmail and InvalidUserName return message text only. No address or name is
                // validated in this class.
                return GetTranslation("invalidemail");
            }
        }

        public static string InvalidUserName
        {
            get
            {
                return GetTranslation("invalidusername");
            }
        }

        public static string InvoiceHasAlreadyBeenFiscalized
        {
            get
            {
                // This returns a message and checks no invoice. Whether an invoice was fiscalized
                // is not known to this getter.
                return GetTranslation("invoicehasalreadybeenfiscalized");
            }
        }

        public static string InventoryQuantity
        {
            get
            {
                return GetTranslation("inventoryquantity");
            }
        }

        public static string InventoryShortage
        {
            get
            {
                // InventoryShortage and InventoryExcess read two keys. No quantity difference is
                // computed here, so the sign of any difference plays no part in this code.
                return GetTranslation("inventoryshortage");
            }
        }

        public static string InventoryExcess
        {
            get
            {
                return GetTranslation("inventoryexcess");
            }
        }

        public static string ForCountry
        {
            get
            {
                // The key forcountry takes no country argument. The same entry is requested
                // whatever country a caller has in mind.
                return GetTranslation("forcountry");
            }
        }

        public static string FixQuantity
        {
            get
            {
                return GetTranslation("fixquantity");
            }
        }

        public static string GoogleSearch
        {
            get
            {
                // The name and its key googlesearch are only text. No search is started by reading
                // the property.
                return GetTranslation("googlesearch");
            }
        }

        public static string PayOrderIsAlreadyCreated
        {
            get
            {
                // The message under payorderisalreadycreated is fetched on request. This getter
                // does not check whether a pay order exists.
                return GetTranslation("payorderisalreadycreated");
            }
        }

        public static string AddNewDestination
        {
            get
            {
                return GetTranslation("addnewdestination");
            }
        }

        public static string CreateNewPost
        {
            get
            {
                // CreateNewPost, EditPost and PostDoesNotExist read separate keys. None of them
                // loads or stores a post.
                return GetTranslation("createnewpost");
            }
        }

        public static string DateOfOrder
        {
            get
            {
                return GetTranslation("dateoforder");
            }
        }

        public static string AccountCard
        {
            get
            {
                return GetTranslation("accountcard");
            }
        }

        public static string TrafficPerDay
        {
            get
            {
                return GetTranslation("trafficperday");
            }
        }

        public static string PrintoutByChartOfAccounts
        {
            get
            {
                return GetTranslation("printoutbychartofaccounts");
            }
        }

        public static string TypeOfAmounts
        {
            get
            {
                return GetTranslation("typeofamounts");
            }
        }

        public static string PrimaryCurrency
        {
            get
            {
                // PrimaryCurrency returns a label string, not a currency code or rate.
                // CurrencyAndRate below is a separate key.
                return GetTranslation("primarycurrency");
            }
        }

        public static string EditPost
        {
            get
            {
                return GetTranslation("editpost");
            }
        }

        public static string ZipCodes
        {
            get
            {
                return GetTranslation("zipcodes");
            }
        }

        public static string DeleteOrderConfirm
        {
            get
            {
                // Reading this confirmation text deletes nothing. The same holds for
                // DeletePriceChangeConfirm, DeleteTravelOrder and the other delete texts.
                return GetTranslation("deleteorderconfirm");
            }
        }

        public static string DefaultPaymentMethod
        {
            get
            {
                return GetTranslation("defaultpaymentmethod");
            }
        }

        public static string DefaultPaymentMethodRefund
        {
            get
            {
                // The key defaultpaymentmethodrefund differs from defaultpaymentmethod only by its
                // suffix. They are separate entries.
                return GetTranslation("defaultpaymentmethodrefund");
            }
        }

        public static string PostDoesNotExist
        {
            get
            {
                return GetTranslation("postdoesnotexist");
            }
        }

        public static string New
        {
            get
            {
                return GetTranslation("new");
            }
        }

        public static string ChangeDeliveryDeadlineOnPositions
        {
            get
            {
                return GetTranslation("changedeliverydeadlineonpositions");
            }
        }

        public static string DeliveryTime
        {
            get
            {
                return GetTranslation("deliverytime");
            }
        }

        public static string IdForDDV
        {
            get
            {
                // Mixed capitals lower the same way as other names: IdForDDV becomes idforddv. The
                // key shows no trace of where the acronym started.
                return GetTranslation("idforddv");
            }
        }

        public static string ConclusionOfTheCashier
        {
            get
            {
                return GetTranslation("conclusionofthecashier");
            }
        }

        public static string PlaceOfReceipt
        {
            get
            {
                return GetTranslation("placeofreceipt");
            }
        }

        public static string Validity
        {
            get
            {
                return GetTranslation("validity");
            }
        }

        public static string CurrencyAndRate
        {
            get
            {
                return GetTranslation("currencyandrate");
            }
        }

        public static string Hide
        {
            get
            {
                return GetTranslation("hide");
            }
        }

        public static string Show
        {
            get
            {
                // Hide and Show return label text for the keys hide and show. Reading them changes
                // no visibility.
                return GetTranslation("show");
            }
        }

        public static string AddSubjectFast
        {
            get
            {
                return GetTranslation("addsubjectfast");
            }
        }

        public static string TotalSalePrice
        {
            get
            {
                return GetTranslation("totalsaleprice");
            }
        }

        public static string TotalRetailprice
        {
            get
            {
                // Lowering removes case differences: TotalRetailprice gives totalretailprice, the
                // same key that a name spelled TotalRetailPrice would give. A second property with
                // only a case change would therefore read the same entry.
                return GetTranslation("totalretailprice");
            }
        }

        public static string InventoryDate
        {
            get
            {
                return GetTranslation("inventorydate");
            }
        }

        public static string InventoryNumber
        {
            get
            {
                return GetTranslation("inventorynumber");
            }
        }

        public static string Staff
        {
            get
            {
                return GetTranslation("staff");
            }
        }

        public static string DeletePriceChangeConfirm
        {
            get
            {
                return GetTranslation("deletepricechangeconfirm");
            }
        }

        public static string NewInventory
        {
            get
            {
                return GetTranslation("newinventory");
            }
        }

        public static string TypeOfSubject
        {
            get
            {
                return GetTranslation("typeofsubject");
            }
        }

        public static string TypeOfView
        {
            get
            {
                return GetTranslation("typeofview");
            }
        }

        public static string NumberOfInvoices
        {
            get
            {
                // The NumberOf... properties return label strings, not counts. Nothing numeric is
                // produced by these getters.
                return GetTranslation("numberofinvoices");
            }
        }

        public static string NumberOfPaymentMethods
        {
            get
            {
                return GetTranslation("numberofpaymentmethods");
            }
        }

        public static string NumberOfIdents
        {
            get
            {
                return GetTranslation("numberofidents");
            }
        }

        public static string NumberOfCashiers
        {
            get
            {
                return GetTranslation("numberofcashiers");
            }
        }

        public static string NumberOfRows
        {
            get
            {
                return GetTranslation("numberofrows");
            }
        }

        public static string DisplayType
        {
            get
            {
                return GetTranslation("displaytype");
            }
        }

        public static string PriceChangeNumber
        {
            get
            {
                return GetTranslation("pricechangenumber");
            }
        }

        public static string InventoryList
        {
            get
            {
                return GetTranslation("inventorylist");
            }
        }

        public static string AddIdentProduct
        {
            get
            {
                return GetTranslation("addidentproduct");
            }
        }

        public static string EnterIdentProduct
        {
            get
            {
                return GetTranslation("enteridentproduct");
            }
        }

        public static string NewWholesaleInvoice
        {
            get
            {
                return GetTranslation("newwholesaleinvoice");
            }
        }

        public static string NewOrdersBuyer
        {
            get
            {
                return GetTranslation("newordersbuyer");
            }
        }

        public static string OrdersBuyersList
        {
            get
            {
                return GetTranslation("ordersbuyerslist");
            }
        }

        public static string NewOrdersSupplier
        {
            get
            {
                return GetTranslation("neworderssupplier");
            }
        }

        public static string OrdersSuppliersList
        {
            get
            {
                return GetTranslation("orderssupplierslist");
            }
        }

        public static string PasswordTooShort
        {
            get
            {
                // No password length is checked here. The property only returns the text stored
                // under passwordtooshort.
                return GetTranslation("passwordtooshort");
            }
        }

        public static string FinalStateShort
        {
            get
            {
                // The Short-suffixed keys, such as finalstateshort, retailpriceshort and
                // salepriceshort, are separate entries from any longer forms. The suffix is part
                // of the key, not a setting passed to GetTranslation.
                return GetTranslation("finalstateshort");
            }
        }

        public static string ReferenceCred
        {
            get
            {
                return GetTranslation("referencecred");
            }
        }

        public static string NewPriceChange
        {
            get
            {
                return GetTranslation("newpricechange");
            }
        }

        public static string PriceChangeList
        {
            get
            {
                return GetTranslation("pricechangelist");
            }
        }

        public static string RetailPriceShort
        {
            get
            {
                return GetTranslation("retailpriceshort");
            }
        }

        public static string SalePriceShort
        {
            get
            {
                return GetTranslation("salepriceshort");
            }
        }

        public static string WarehousePrice
        {
            get
            {
                // The key warehouseprice holds label text only. No price is read or calculated
                // here.
                return GetTranslation("warehouseprice");
            }
        }

        public static string OrderInvoiceDate
        {
            get
            {
                return GetTranslation("orderinvoicedate");
            }
        }

        public static string OrderDateLong
        {
            get
            {
                // The key orderdatelong differs from dateoforder and orderinvoicedate above. These
                // are three separate date labels, none of which formats a date.
                return GetTranslation("orderdatelong");
            }
        }

        public static string RecievedBillsPlaceholder
        {
            get
            {
                // The key keeps the spelling of the name, recievedbillsplaceholder. Correcting the
                // spelling in the literal alone would make GetTranslation look for a different key
                // than before.
                return GetTranslation("recievedbillsplaceholder");
            }
        }

        public static string ListOfReceiptsAndExpenses
        {
            get
            {
                return GetTranslation("listofreceiptsandexpenses");
            }
        }

        public static string ConfirmPayorder
        {
            get
            {
                return GetTranslation("confirmpayorder");
            }
        }

        public static string ReturnToPreparation
        {
            get
            {
                // The Return... keys below, returntopreparation, returntopayment and
                // returntoshipped, are labels only. Reading them moves no document between states.
                return GetTranslation("returntopreparation");
            }
        }

        public static string ReturnToPayment
        {
            get
            {
                return GetTranslation("returntopayment");
            }
        }

        public static string ReturnToShipped
        {
            get
            {
                return GetTranslation("returntoshipped");
            }
        }
        public static string OrdersBuyersPlaceholder
        {
            get
            {
                // The placeholder properties that follow each read their own ...placeholder key.
                // Editing one placeholder text leaves the others untouched.
                return GetTranslation("ordersbuyersplaceholder");
            }
        }

        public static string OrdersSuppliersPlaceholder
        {
            get
            {
                return GetTranslation("orderssuppliersplaceholder");
            }
        }

        public static string EnterSearchString
        {
            get
            {
                return GetTranslation("entersearchstring");
            }
        }

        public static string PickSubject
        {
            get
            {
                return GetTranslation("picksubject");
            }
        }

        public static string TravelOrderPlaceholder
        {
            get
            {
                // The key travelorderplaceholder is separate from listoftravelorders below. Each
                // property reads one entry.
                return GetTranslation("travelorderplaceholder");
            }
        }

        public static string DailyAllows
        {
            get
            {
                // The name DailyAllows is kept as it stands. The later DailyAllows... properties
                // read longer keys that only share this prefix.
                return GetTranslation("dailyallows");
            }
        }

        public static string OrderBuyer
        {
            get
            {
                return GetTranslation("orderbuyer");
            }
        }

        public static string DifferencePercent
        {
            get
            {
                return GetTranslation("differencepercent");
            }
        }

        public static string CompanyName
        {
            get
            {
                return GetTranslation("companyname");
            }
        }

        public static string Certificate
        {
            get
            {
                // Certificate and EditCertificates read certificate and editcertificates. Neither
                // property handles a certificate; both only fetch text.
                return GetTranslation("certificate");
            }
        }

        public static string EditCertificates
        {
            get
            {
                return GetTranslation("editcertificates");
            }
        }

        public static string CashRegPlaceholder
        {
            get
            {
                return GetTranslation("cashregplaceholder");
            }
        }

        public static string WholesalePlaceholder
        {
            get
            {
                return GetTranslation("wholesaleplaceholder");
            }
        }

        public static string InventoryPlaceholder
        {
            get
            {
                return GetTranslation("inventoryplaceholder");
            }
        }

        public static string PriceChangePlaceholder
        {
            get
            {
                return GetTranslation("pricechangeplaceholder");
            }
        }

        public static string ListOfTravelOrders
        {
            get
            {
                return GetTranslation("listoftravelorders");
            }
        }

        public static string DragAndDropAFileHereOrClick
        {
            get
            {
                // The two drag-and-drop texts read separate keys. Which one is shown is not chosen
                // here.
                return GetTranslation("draganddropafilehereorclick");
            }
        }

        public static string DragAndDropOrClickToReplace
        {
            get
            {
                return GetTranslation("draganddroporclicktoreplace");
            }
        }

        public static string CashTransReceiptPlaceholder
        {
            get
            {
                return GetTranslation("cashtransreceiptplaceholder");
            }
        }

        public static string CashTransExpPlaceholder
        {
            get
            {
                return GetTranslation("cashtransexpplaceholder");
            }
        }

        public static string UnsupportedBrowserMessage
        {
            get
            {
                // The key unsupportedbrowsermessage is passed on unchanged. No browser is detected
                // by this getter.
                return GetTranslation("unsupportedbrowsermessage");
            }
        }

        public static string RebateSmall
        {
            get
            {
                return GetTranslation("rebatesmall");
            }
        }

        public static string ChangeTheme
        {
            get
            {
                return GetTranslation("changetheme");
            }
        }
        
        public static string ChangeLanguage
        {
            get
            {
                return GetTranslation("changelanguage");
            }
        }

        public static string DetailedReview
        {
            get
            {
                return GetTranslation("detailedreview");
            }
        }

        public static string InstallRequredBrowser
        {
            get
            {
                // The key keeps the name's spelling, installrequredbrowser. Changing it in the
                // literal alone would ask GetTranslation for a different key.
                return GetTranslation("installrequredbrowser");
            }
        }

        public static string Distance
        {
            get
            {
                return GetTranslation("distance");
            }
        }

        public static string DailyAllowsAndExpenses
        {
            get
            {
                return GetTranslation("dailyallowsandexpenses");
            }
        }

        public static string TrademarkThemeName
        {
            get
            {
                // The four theme names read their own ...themename keys. Reading one does not
                // switch the theme.
                return GetTranslation("trademarkthemename");
            }
        }

        public static string BlueThemeName
        {
            get
            {
                return GetTranslation("bluethemename");
            }
        }

        public static string GreenThemeName
        {
            get
            {
                return GetTranslation("greenthemename");
            }
        }

        public static string DarkThemeName
        {
            get
            {
                return GetTranslation("darkthemename");
            }
        }

        public static string StartLocation
        {
            get
            {
                return GetTranslation("startlocation");
            }
        }

        public static string FinalLocation
        {
            get
            {
                return GetTranslation("finallocation");
            }
        }

        public static string StartCounter
        {
            get
            {
                // StartCounter, FinalCounter and DrivenKm return labels only. No counter values
                // are read or combined, so the kilometres driven are not computed here.
                return GetTranslation("startcounter");
            }
        }

        public static string FinalCounter
        {
            get
            {
                return GetTranslation("finalcounter");
            }
        }

        public static string DrivenKm
        {
            get
            {
                return GetTranslation("drivenkm");
            }
        }

        public static string FileSizeMessage
        {
            get
            {
                // FileSizeMessage returns the text under filesizemessage. No file size or limit is
                // checked here.
                return GetTranslation("filesizemessage");
            }
        }

        public static string SubjectIsBuyerOrSupplierRequired
        {
            get
            {
                // The key subjectisbuyerorsupplierrequired is a message only. Whether a subject is
                // a buyer or supplier is not tested in this getter.
                return GetTranslation("subjectisbuyerorsupplierrequired");
            }
        }

        public static string BasicDataSubject
        {
            get
            {
                return GetTranslation("basicdatasubject");
            }
        }

        public static string Vehicles
        {
            get
            {
                return GetTranslation("vehicles");
            }
        }

        public static string Map
        {
            get
            {
                return GetTranslation("map");
            }
        }

        public static string DocTypeNoFiscPaymentMethodCashWarning
        {
            get
            {
                // The long warning key is passed as one literal. The getter checks no document
                // type or payment method.
                return GetTranslation("doctypenofiscpaymentmethodcashwarning");
            }
        }

        // pay order
        public static string PayOrderTitle
        {
            // The pay-order keys share the payorder prefix, except purposecode, which has none. A
            // search for payorder keys therefore misses PurposeCode.
            get
            {
                return GetTranslation("payordertitle");
            }
        }

        public static string PayOrderAcKey
        {
            get
            {
                return GetTranslation("payorderackey");
            }
        }

        public static string PayOrderDebtorAcct1
        {
            get
            {
                // Digits in the name stay in the key: PayOrderDebtorAcct1 gives
                // payorderdebtoracct1, and PayOrderDebtorAcct3 gives payorderdebtoracct3.
                return GetTranslation("payorderdebtoracct1");
            }
        }

        public static string PayOrderReferenceDebt
        {
            get
            {
                return GetTranslation("payorderreferencedebt");
            }
        }

        public static string PayOrderDebtorAcct3
        {
            get
            {
                return GetTranslation("payorderdebtoracct3");
            }
        }

        public static string PayOrderDebitor
        {
            get
            {
                // The name PayOrderDebitor and its key payorderdebitor are used as they stand. The
                // key is separate from the ...DebtorAcct keys above.
                return GetTranslation("payorderdebitor");
            }
        }

        public static string PurposeCode
        {
            get
            {
                return GetTranslation("purposecode");
            }
        }

        public static string PayOrderSubjAcct
        {
            get
            {
                return GetTranslation("payordersubjacct");
            }
        }

        public static string PayOrderCreditorAcct3
        {
            get
            {
                // The key payordercreditoracct3 keeps its trailing digit like the debtor keys.
                // Each of these account labels reads its own entry.
                return GetTranslation("payordercreditoracct3");
            }
        }

        public static string ActiveShort
        {
            get
            {
                // ActiveShort and UsersCount return label text. No user is counted and no active
                // state is read.
                return GetTranslation("activeshort");
            }
        }

        public static string UsersCount
        {
            get
            {
                return GetTranslation("userscount");
            }
        }

        public static string DeleteTravelOrder
        {
            get
            {
                return GetTranslation("deletetravelorder");
            }
        }

        public static string DeleteTravelOrders
        {
            get
            {
                return GetTranslation("deletetravelorders");
            }
        }

        public static string YouShouldNotModifyDocument
        {
            get
            {
                return GetTranslation("youshouldnotmodifydocument");
            }
        }

        public static string YouCanNotDeleteTravelOrderCashFlow
        {
            get
            {
                // These YouCanNotDelete... getters return text only. Reading them neither blocks
                // nor allows a deletion.
                return GetTranslation("youcannotdeletetravelordercashflow");
            }
        }

        public static string YouCanNotDeleteTravelOrderPayOrder
        {
            get
            {
                return GetTranslation("youcannotdeletetravelorderpayorder");
            }
        }

        public static string DocumentIsAlreadyConfirmedContinue
        {
            get
            {
                // The key documentisalreadyconfirmedcontinue is one entry. No confirmation state
                // is checked here.
                return GetTranslation("documentisalreadyconfirmedcontinue");
            }
        }

        // Reports
        public static string OtherDocumentData
        {
            // Each report property yields a single lookup result. Nothing here joins two keys, so
            // text that a printout builds from several properties is put together in order by the
            // caller.
            get
            {
                return GetTranslation("otherdocumentdata");
            }
        }

        public static string JourneyTravelReport
        {
            get
            {
                return GetTranslation("journeytravelreport");
            }
        }

        public static string SignatureOfApplicant
        {
            get
            {
                return GetTranslation("signatureofapplicant");
            }
        }

        public static string ArticleOfTheDecreeOnFees
        {
            get
            {
                return GetTranslation("articleofthedecreeonfees");
            }
        }

        public static string OfficialTravelOrder
        {
            get
            {
                return GetTranslation("officialtravelorder");
            }
        }

        public static string ByWhichACivilServant
        {
            get
            {
                // Keys such as bywhichacivilservant and allocatedtoposition are passed whole. The
                // getter adds no name, position or other value to the text.
                return GetTranslation("bywhichacivilservant");
            }
        }

        public static string AllocatedToPosition
        {
            get
            {
                return GetTranslation("allocatedtoposition");
            }
        }

        public static string PointsToOfficialTripTo
        {
            get
            {
                return GetTranslation("pointstoofficialtripto");
            }
        }

        public static string ForThePurpose
        {
            get
            {
                return GetTranslation("forthepurpose");
            }
        }

        public static string OfficialTripWillLastFrom
        {
            get
            {
                return GetTranslation("officialtripwilllastfrom");
            }
        }

        public static string Years
        {
            get
            {
                // Years returns label text under the key years. No number of years is computed.
                return GetTranslation("years");
            }
        }

        public static string CostsOfOvernightStays
        {
            get
            {
                return GetTranslation("costsofovernightstays");
            }
        }

        public static string UseIsApproved
        {
            get
            {
                return GetTranslation("useisapproved");
            }
        }

       public static string AsMeansOfTransportForBusinessTripOnRoute
        {
            get
            {
                return GetTranslation("asmeansoftransportforbusinesstriponroute");
            }
        }

        public static string PaymentOfAdvancedPayment
        {
            get
            {
                return GetTranslation("paymentofadvancedpayment");
            }
        }

        public static string TheCivilServanShallPrepareReport
        {
            get
            {
                return GetTranslation("thecivilservanshallpreparereport");
            }
        }

        public static string MP
        {
            get
            {
                // The name MP is kept as it stands. Its key is mp.
                return GetTranslation("mp");
            }
        }

        public static string AuthorizedPerson
        {
            get
            {
                return GetTranslation("authorizedperson");
            }
        }

        public static string CertificateOfCompletionOfOrders
        {
            get
            {
                return GetTranslation("certificateofcompletionoforders");
            }
        }

        public static string ItIsConfirmedThat
        {
            get
            {
                return GetTranslation("itisconfirmedthat");
            }
        }

        public static string ResidedInConnectionWithTravelOrder
        {
            get
            {
                return GetTranslation("residedinconnectionwithtravelorder");
            }
        }

        public static string SignatureOfAuthorizedPerson
        {
            get
            {
                return GetTranslation("signatureofauthorizedperson");
            }
        }

        public static string TravelCostAccount
        {
            get
            {
                return GetTranslation("travelcostaccount");
            }
        }

        public static string InRelationToTravelOrder
        {
            get
            {
                return GetTranslation("inrelationtotravelorder");
            }
        }

        public static string ISetOffOnRoad
        {
            get
            {
                return GetTranslation("isetoffonroad");
            }
        }

        public static string IAmBackInDay
        {
            get
            {
                return GetTranslation("iambackinday");
            }
        }

        public static string ISpentDaysTraveling
        {
            get
            {
                // ISpentDaysTraveling returns only text. No number of days is worked out in this
                // getter.
                return GetTranslation("ispentdaystraveling");
            }
        }

        public static string BillingFiled
        {
            get
            {
                // The name BillingFiled and its key billingfiled are used as they stand.
                return GetTranslation("billingfiled");
            }
        }

        public static string LiquidatedBy
        {
            get
            {
                return GetTranslation("liquidatedby");
            }
        }

        public static string ControlledBy
        {
            get
            {
                return GetTranslation("controlledby");
            }
        }

        public static string Concurrent
        {
            get
            {
                return GetTranslation("concurrent");
            }
        }

        public static string DailyAllowsTotal
        {
            get
            {
                // The DailyAllows... report keys below, dailyallowstotal, dailyallowsby and
                // dailyallowsaddedvalue, are labels only. No allowance or bonus is calculated
                // here.
                return GetTranslation("dailyallowstotal");
            }
        }

        public static string DailyAllowsBy
        {
            get
            {
                return GetTranslation("dailyallowsby");
            }
        }

        public static string DailyAllowsAddedValue
        {
            get
            {
                return GetTranslation("dailyallowsaddedvalue");
            }
        }

        public static string PercentageBonus
        {
            get
            {
                return GetTranslation("percentagebonus");
            }
        }

        public static string TransportationCost
        {
            get
            {
                return GetTranslation("transportationcost");
            }
        }

        public static string TransportationTotal
        {
            get
            {
                return GetTranslation("transportationtotal");
            }
        }

        public static string OvernightExpenses
        {
            get
            {
                return GetTranslation("overnightexpenses");
            }
        }

        public static string OvernightTotal
        {
            get
            {
                return GetTranslation("overnighttotal");
            }
        }

        public static string OtherExpenses
        {
            get
            {
                return GetTranslation("otherexpenses");
            }
        }

        public static string ExpensesTotal
        {
            get
            {
                return GetTranslation("expensestotal");
            }
        }

        public static string ExpensesTotal1234
        {
            get
            {
                // Digits stay in the key: ExpensesTotal1234 reads expensestotal1234, an entry
                // separate from expensestotal above.
                return GetTranslation("expensestotal1234");
            }
        }

        public static string AdvancedPaymentReceived
        {
            get
            {
                // This is the second of two similar keys; advancedpaymentreceived is read here,
                // while AdvancePaymentReceived near the top reads advancepaymentreceived.
                return GetTranslation("advancedpaymentreceived");
            }
        }

        public static string RemainsToBePayedRefund
        {
            get
            {
                // The key keeps the name's spelling, remainstobepayedrefund. It is separate from
                // remainsforpaymentreturnamount near the top.
                return GetTranslation("remainstobepayedrefund");
            }
        }

        public static string FixedAssets
        {
            get
            {
                return GetTranslation("fixedassets");
            }
        }

        public static string Rent
        {
            get
            {
                return GetTranslation("rent");
            }
        }

        public static string PayOrderV
        {
            get
            {
                // The name PayOrderV is kept as it stands. Its key is payorderv.
                return GetTranslation("payorderv");
            }
        }

        public static string Report
        {
            get
            {
                return GetTranslation("report");
            }
        }

        public static string AboutTheAccomplished
        {
            get
            {
                return GetTranslation("abouttheaccomplished");
            }
        }

        public static string Travel
        {
            get
            {
                return GetTranslation("travel");
            }
        }

        public static string NoType
        {
            get
            {
                return GetTranslation("notype");
            }
        }

        public static string BuyersAndSuppliers
        {
            get
            {
                return GetTranslation("buyersandsuppliers");
            }
        }

        public static string BuyerAndSupplier
        {
            get
            {
                return GetTranslation("buyerandsupplier");
            }
        }

        public static string ContinueAnyways
        {
            get
            {
                return GetTranslation("continueanyways");
            }
        }

        public static string PluCode
        {
            get
            {
                // PluCode returns label text, not a code value.
                return GetTranslation("plucode");
            }
        }

        public static string FiscalPrinter
        {
            get
            {
                // FiscalPrinter and FiscalPrinters read two keys, singular and plural. Neither
                // talks to a printer.
                return GetTranslation("fiscalprinter");
            }
        }

        public static string FiscalPrinters
        {
            get
            {
                return GetTranslation("fiscalprinters");
            }
        }

        public static string Device
        {
            get
            {
                return GetTranslation("device");
            }
        }

        public static string DeviceName
        {
            get
            {
                return GetTranslation("devicename");
            }
        }

        public static string Template
        {
            get
            {
                return GetTranslation("template");
            }
        }

        public static string InputDirectory
        {
            get
            {
                // InputDirectory, OutputDirectory and BackupDirectory are labels. No directory is
                // opened or checked by these getters.
                return GetTranslation("inputdirectory");
            }
        }

        public static string OutputDirectory
        {
            get
            {
                return GetTranslation("outputdirectory");
            }
        }

        public static string Backup
        {
            get
            {
                return GetTranslation("backup");
            }
        }

        public static string BackupDirectory
        {
            get
            {
                return GetTranslation("backupdirectory");
            }
        }

        public static string ComPort
        {
            get
            {
                // ComPort returns text only. No port is opened or listed.
                return GetTranslation("comport");
            }
        }

        public static string HrFiscalGroupCash
        {
            get
            {
                // The name HrFiscalGroupCash and its key hrfiscalgroupcash are used as they stand.
                return GetTranslation("hrfiscalgroupcash");
            }
        }

        public static string UnfiscalizedTextBeforeInvoice
        {
            get
            {
                // The before and after texts read two separate keys. Their placement around an
                // invoice is not decided in this class.
                return GetTranslation("unfiscalizedtextbeforeinvoice");
            }
        }

        public static string UnfiscalizedTextAfterInvoice
        {
            get
            {
                return GetTranslation("unfiscalizedtextafterinvoice");
            }
        }

        public static string FiscalPrinterRounding
        {
            get
            {
                // FiscalPrinterRounding returns a label. No amount is rounded here.
                return GetTranslation("fiscalprinterrounding");
            }
        }

        public static string LocationData
        {
            get
            {
                return GetTranslation("locationdata");
            }
        }

        public static string DifferentDevices
        {
            get
            {
                return GetTranslation("differentdevices");
            }
        }

        public static string Confirmation
        {
            get
            {
                return GetTranslation("confirmation");
            }
        }

        public static string DeleteSubjectText
        {
            get
            {
                return GetTranslation("deletesubjecttext");
            }
        }

        public static string DeleteWorkerText
        {
            get
            {
                return GetTranslation("deleteworkertext");
            }
        }

        public static string ThisIsNotFiscalizedInvoice
        {
            get
            {
                // The key thisisnotfiscalizedinvoice returns text only. This getter inspects no
                // invoice.
                return GetTranslation("thisisnotfiscalizedinvoice");
            }
        }

        public static string NumberOfOrders
        {
            get
            {
                return GetTranslation("numberoforders");
            }
        }

        public static string BasicDataIdent
        {
            get
            {
                return GetTranslation("basicdataident");
            }
        }

        public static string InvoicePrintSuccess
        {
            get
            {
                return GetTranslation("invoiceprintsuccess");
            }
        }

        public static string SearchFilter
        {
            get
            {
                return GetTranslation("searchfilter");
            }
        }

        public static string NewProduct
        {
            get
            {
                return GetTranslation("newproduct");
            }
        }

        public static string AjpesSearchNoResults
        {
            get
            {
                // The key ajpessearchnoresults is used as it stands. No search is run by reading
                // it.
                return GetTranslation("ajpessearchnoresults");
            }
        }

        public static string CreateDocument
        {
            get
            {
                return GetTranslation("createdocument");
            }
        }

        public static string TransferCriteria
        {
            get
            {
                // The transfer keys that follow are separate labels and messages. No document is
                // transferred or counted by reading them.
                return GetTranslation("transfercriteria");
            }
        }

        public static string FillSubject
        {
            get
            {
                return GetTranslation("fillsubject");
            }
        }

        public static string ConfirmTransferedDocuments
        {
            get
            {
                return GetTranslation("confirmtransfereddocuments");
            }
        }

        public static string FillAccountTransferDataFromSubject
        {
            get
            {
                return GetTranslation("fillaccounttransferdatafromsubject");
            }
        }

        public static string TransferStatistic
        {
            get
            {
                return GetTranslation("transferstatistic");
            }
        }

        public static string DocumentOn
        {
            get
            {
                return GetTranslation("documenton");
            }
        }

        public static string PositionOn
        {
            get
            {
                return GetTranslation("positionon");
            }
        }

        public static string RequiredQuantity
        {
            get
            {
                // RequiredQuantity and AddedQuantity return labels, not quantities.
                return GetTranslation("requiredquantity");
            }
        }

        public static string AddedQuantity
        {
            get
            {
                return GetTranslation("addedquantity");
            }
        }

        public static string MessageType
        {
            get
            {
                return GetTranslation("messagetype");
            }
        }

        public static string AddingCompletedTransfered
        {
            get
            {
                return GetTranslation("addingcompletedtransfered");
            }
        }

        public static string Continue
        {
            get
            {
                return GetTranslation("continue");
            }
        }

        public static string CreatedDocumentWithNumber
        {
            get
            {
                // The getter takes no argument, so it inserts no document number. It returns the
                // text under createddocumentwithnumber as it is.
                return GetTranslation("createddocumentwithnumber");
            }
        }

        /// <summary>
        /// The key is "mailtelbeviadata", taken from the name as it stands.
        /// </summary>
        public static string MailTelbeviaData
        {
            // The mail keys below are fetched one per property. A mail assembled from them is
            // built by whatever code reads these properties.
            get
            {
                return GetTranslation("mailtelbeviadata");
            }
        }

        public static string MailFacebookTitle
        {
            get
            {
                // Each Title and Link key is a separate entry. The getter returns the stored text
                // as it is and builds or checks nothing.
                return GetTranslation("mailfacebooktitle");
            }
        }

        public static string MailFacebookLink
        {
            get
            {
                return GetTranslation("mailfacebooklink");
            }
        }

        public static string MailLinkedInTitle
        {
            get
            {
                return GetTranslation("maillinkedintitle");
            }
        }

        public static string MailLinkedInLink
        {
            get
            {
                return GetTranslation("maillinkedinlink");
            }
        }

        public static string MailInstagramTitle
        {
            get
            {
                return GetTranslation("mailinstagramtitle");
            }
        }

        public static string MailInstagramLink
        {
            get
            {
                // Like the other mail entries, this key is passed verbatim. The returned string is
                // not altered.
                return GetTranslation("mailinstagramlink");
            }
        }

        public static string MailHello
        {
            get
            {
                // MailHello reads mailhello, a separate entry from pozdravljeni above.
                return GetTranslation("mailhello");
            }
        }

        public static string MailResetButtonText
        {
            get
            {
                return GetTranslation("mailresetbuttontext");
            }
        }

        public static string MailText01
        {
            get
            {
                // The MailText keys carry two-digit numbers: MailText01 reads mailtext01. A
                // further property in the series would keep the padding so that its key sorts with
                // these.
                return GetTranslation("mailtext01");
            }
        }

        public static string MailText02
        {
            get
            {
                return GetTranslation("mailtext02");
            }
        }

        public static string MailText03
        {
            get
            {
                return GetTranslation("mailtext03");
            }
        }

        public static string MailText04
        {
            get
            {
                return GetTranslation("mailtext04");
            }
        }

        public static string MailText05
        {
            get
            {
                // MailText05 is the last member of Loc in this part. It reads mailtext05 and
                // follows the same lowering rule as the rest.
                return GetTranslation("mailtext05");
            }
        }
    }
}
}
