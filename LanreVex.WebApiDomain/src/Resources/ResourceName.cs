/*
 * Holds the names of embedded SQL scripts as string constants, grouped by region, for
 * SqlResourceHelper.GetResourceContent, which turns a name into a manifest resource path and
 * returns the script text. Each value joins a leading segment, such as TravelOrders or
 * Manufacturing, and a script name with a dot. Field names and values often differ, and only the
 * value reaches the lookup. The members are const, so they are compile-time literals with no
 * runtime state and no order of access. The class performs no lookup itself, so a mistyped value
 * compiles cleanly and fails only when the script is read.
 */
namespace LanreVex.WebApiDomain.Resources
{
    /// <summary>Sql Resource Names</summary>
    public sealed class ResourceName
    {
        #region Common

        /// <summary>Common_15</summary>
        public const string GetNewAcKey = "_Shared.GetNewAcKey";

        /// <summary>Common_16</summary>
        public const string GetAcKeysView = "_Shared.GetAcKeysView";

        /// <summary>Common_17</summary>
        public const string SetGoogleApiKey = "_Shared.SetGoogleApiKey";
        #endregion

        #region Employees

        /// <summary>Employees_18</summary>
        public const string EmployeesGetAutoIds = "Employees.GetAutoIds";

        /// <summary>Employees_19</summary>
        public const string EmployeesGetFromLeader = "Employees.GetFromLeader";
        #endregion

        #region Employees / Contacts

        /// <summary>Employees_Contacts_20</summary>
        public const string EmployeesGetContact = "Employees.GetContact";

        /// <summary>Employees_Contacts_21</summary>
        public const string EmployeesGetVATValidState = "Employees.GetVATValidState";

        /// <summary>Employees_Contacts_22</summary>
        public const string EmployeesGetIdentificationNumberValidState = "Employees.GetIdentificationNumberValidState";

        /// <summary>Employees_Contacts_23</summary>
        public const string EmployeesAddContact = "Employees.AddContact";
        #endregion

        #region Accounting / Receiving payments

        /// <summary>PayOrder_24</summary>
        public const string PayOrdersGetOurAccounts = "PayOrders.GetOurAccounts";

        /// <summary>PayOrder_25</summary>
        public const string PayOrdersGetXml = "PayOrders.GetXml";

        /// <summary>PayOrder_26</summary>
        public const string PayOrdersGetXmlFileName = "PayOrders.GetXmlFileName";

        /// <summary>PayOrder_27</summary>
        public const string PayOrdersGetDebitors = "PayOrders.GetDebitors";

        /// <summary>PayOrder_28</summary>
        public const string PayOrdersGetMoveAmount = "PayOrders.GetMoveAmount";

        /// <summary>PayOrder_29</summary>
        public const string PayOrdersCreatePayOrderFromMove = "PayOrders.CreatePayOrderFromMove";

        /// <summary>PayOrder_30</summary>
        public const string PayOrdersCheckDocType = "PayOrders.CheckDocType";
        #endregion

        #region Materials / Receive bill / Labels / 60

        /// <summary>ReceivedBill_31</summary>
        public const string ReceivedBillsMovePosting = "ReceivedBills.MovePosting";

        /// <summary>ReceivedBill_32</summary>
        public const string ReceivedBillsMoveIssuedPosting = "ReceivedBills.MoveIssuedPosting";

        /// <summary>ReceivedBill_33</summary>
        public const string ReceivedBillsGetMoveStatus = "ReceivedBills.GetMoveStatus";

        /// <summary>ReceivedBill_34</summary>
        public const string ReceivedBillsGetMoveTransItems = "ReceivedBills.GetMoveTransItems";
        #endregion

        #region Accounting / Balance Accounts

        /// <summary>Accounting_35</summary>
        public const string AccountingGetDebts = "Accounting.GetDebts";

        /// <summary>Accounting_36</summary>
        public const string AccountingPHeCollOpenTransNew = "Accounting.PHeCollOpenTransNew";

        /// <summary>Accounting_37</summary>
        public const string AccountingPHeCollExpireTransNew = "Accounting.PHeCollExpireTransNew";

        /// <summary>Accounting_38</summary>
        public const string AccountingPHeGLAccountCard = "Accounting.PHeGLAccountCard";

        /// <summary>Accounting_39</summary>
        public const string AccountingVAccountCard = "Accounting.VAccountCard";
        #endregion

        #region E-commerce / eShop manager

        /// <summary>ECommerce_40</summary>
        public const string ECommerceGetPoslDog = "ECommerce.GetPoslDog";

        /// <summary>ECommerce_41</summary>
        public const string ECommerceGetPAStoredProc = "ECommerce.GetPAStoredProc";

        /// <summary>ECommerce_42</summary>
        public const string ECommerceGetMnMailBox = "ECommerce.GetMnMailBox";
        #endregion

        #region Accounting / Cash registers

        /// <summary>CashRegister_43</summary>
        public const string CashRegisterGetDocuments = "CashRegister.GetDocuments";

        /// <summary>CashRegister_44</summary>
        public const string CashRegisterGetTotalLinkedItems = "CashRegister.GetTotalLinkedItems";

        /// <summary>CashRegister_45</summary>
        public const string CashRegisterDeleteCashReg = "CashRegister.DeleteCashReg";

        /// <summary>CashRegister_46</summary>
        public const string CashRegisterDeleteCashRegBPBI = "CashRegister.DeleteCashRegBPBI";

        /// <summary>CashRegister_47</summary>
        public const string CashRegisterGetInCashReceipts = "CashRegister.GetInCashReceipts";

        /// <summary>CashRegister_48</summary>
        public const string CashRegisterGetOutCashReceipts = "CashRegister.GetOutCashReceipts";

        /// <summary>CashRegister_49</summary>
        public const string CashReportPaymentMethod = "CashRegister.GetCashReportPaymentMethod";

        /// <summary>CashRegister_50</summary>
        public const string CashReportSubject = "CashRegister.GetCashReportSubject";

        /// <summary>CashRegister_51</summary>
        public const string CashRegisterGetPaymentMethods = "CashRegister.GetPaymentMethods";
        #endregion

        #region Dashboard

        /// <summary>Dahboard_51</summary>
        public const string DashElements = "Dashboard.GetDashElements";

        #endregion Dashboard

        #region TravelOrders / TimeAttendance

        /// <summary>TravelOrders_51</summary>
        public const string SearchFxRate = "TravelOrders.SearchFxRate";

        /// <summary>TravelOrders_52</summary>
        public const string TravelOrderIsPosted = "TravelOrders.CheckIsPosted";

        /// <summary>TravelOrders_53</summary>
        public const string TravelOrderIsConfirmed = "TravelOrders.CheckIsConfirmed";

        /// <summary>TravelOrders_53</summary>
        public const string TravelOrderIsCashFlow = "TravelOrders.CheckIsCashFlow";

        /// <summary>TravelOrders_54</summary>
        public const string TravelOrderIsPayOrder = "TravelOrders.CheckIsPayOrder";

        /// <summary>TravelOrders_54</summary>
        public const string TravelOrderHasAnyPayoutLink = "TravelOrders.CheckHasAnyTravelOrderPayoutLink";

        /// <summary>TravelOrders_55</summary>
        public const string TravelOrderTransportCosts = "TravelOrders.ReportTransportCosts";

        /// <summary>TravelOrders_56</summary>
        public const string TravelOrderOvernightCosts = "TravelOrders.ReportOvernightCosts";

        /// <summary>TravelOrders_56</summary>
        public const string TravelOrderOtherCosts = "TravelOrders.ReportOtherCosts";

        /// <summary>TravelOrders_57</summary>
        public const string TravelOrderCostDailyAllow = "TravelOrders.CostDailyAllow";

        /// <summary>TravelOrders_58</summary>
        public const string TravelOrderCheckMaxDailyAllow = "TravelOrders.CheckMaxDailyAllow";

        /// <summary>TravelOrders_59</summary>
        public const string TravelOrderDailyAllowAmount = "TravelOrders.DailyAllowAmount";

        /// <summary>TravelOrders_60</summary>
        public const string TravelOrderPriceKmFactor = "TravelOrders.GetPriceKmFactor";

        /// <summary>TravelOrders_61</summary>
        public const string TravelOrderGoogleApiKey = "TravelOrders.GetGoogleApiKey";

        /// <summary>TravelOrders_62</summary>
        public const string TravelOrderTicketCosts = "TravelOrders.GetTicketCosts";

        /// <summary>TravelOrders_63</summary>
        public const string TravelOrderCachReg = "TravelOrders.GetCachReg";

        /// <summary>TravelOrders_64</summary>
        public const string TravelOrderGetCashRegistersForTravelOrder = "TravelOrders.GetCashRegistersForTravelOrder";

        /// <summary>TravelOrders_65</summary>
        public const string TravelOrderGetPaymentOrdersForTravelOrder = "TravelOrders.GetPaymentOrdersForTravelOrder";

        /// <summary>TravelOrders_66</summary>
        public const string TravelOrderGetCashRegisterItemsForTravelOrder = "TravelOrders.GetCashRegisterItemsForTravelOrder";

        /// <summary>TravelOrders_67</summary>
        public const string TravelOrderGetCashRegisterDistributionItems = "TravelOrders.GetTravelOrderCashRegisterDistributionItems";

        /// <summary>TravelOrders_68</summary>
        public const string DailyAllowInsert = "TravelOrders.DailyAllowInsert";

        /// <summary>TravelOrders_69</summary>
        public const string DailyAllowUpdate = "TravelOrders.DailyAllowUpdate";

        /// <summary>TravelOrders_70</summary>
        public const string CheckIfVehicleInUse = "TravelOrders.CheckIfVehicleInUse";

        /// <summary>TravelOrders_71</summary>
        public const string TravelOrderGetFromLeader = "TravelOrders.GetFromLeader";

        /// <summary>TravelOrders_72</summary>
        public const string TravelOrderGetCostTypesByDocType = "TravelOrders.GetCostTypesByDocType";

        /// <summary>TravelOrders_73</summary>
        public const string TravelOrderStatuses = "TravelOrders.GetTravelOrderStatuses";

        /// <summary>TravelOrders_74</summary>
        public const string TravelOrderGetDomesticPayOrdersForTravelOrder = "TravelOrders.GetDomesticPayOrdersForTravelOrder";

        /// <summary>TravelOrders_75</summary>
        public const string TravelOrderGetPaymentOrdersForTravelOrderVI = "TravelOrders.GetPaymentOrdersForTravelOrderVI";

        /// <summary>TravelOrders_76</summary>
        public const string TravelOrderTransferFilter = "TravelOrders.TransferFilter";

        /// <summary>TravelOrders_77</summary>
        public const string TravelOrderGetTravelOrderValues = "TravelOrders.GetTravelOrderValues";

        /// <summary>TimeAttendance_77</summary>
        public const string TaGetWorkHoursM = "TimeAttendance.GetWorkHoursM";

        /// <summary>TimeAttendance_78</summary>
        public const string TaGetTimeRecords = "TimeAttendance.GetTimeRecords";

        /// <summary>TimeAttendance_79</summary>
        public const string TaGetPersonCalendarTotal = "TimeAttendance.GetPersonCalendarTotal";

        /// <summary>TimeAttendance_80</summary>
        public const string TaCheckCalendarEntryType = "TimeAttendance.CheckCalendarEntryType";

        /// <summary>TimeAttendance_81</summary>
        public const string TaGetCalendarEntryType = "TimeAttendance.GetCalendarEntryType";

        /// <summary>TimeAttendance_82</summary>
        public const string TaGetCalendarEntryTypeFiltered = "TimeAttendance.GetCalendarEntryTypeFiltered";

        /// <summary>TimeAttendance_83</summary>
        public const string TaGetSalaryEntryTypesFiltered = "TimeAttendance.GetSalaryEntryTypesFiltered";

        /// <summary>TimeAttendance_84</summary>
        public const string TaGetVacation = "TimeAttendance.GetVacation";

        /// <summary>TimeAttendance_85</summary>
        public const string TaGetUsedVacation = "TimeAttendance.GetUsedVacation";

        /// <summary>TimeAttendance_86</summary>
        public const string TaGetCalendarLeaderApproves = "TimeAttendance.GetCalendarLeaderApproves";

        /// <summary>TimeAttendance_87</summary>
        public const string TaGetTpaTimeRecords = "TimeAttendance.GetTpaTimeRecords";

        /// <summary>TimeAttendance_88</summary>
        public const string TaCalendarInsert200 = "TimeAttendance.CalendarInsert200";

        /// <summary>TimeAttendance_89</summary>
        public const string TaCalendarUpdate200 = "TimeAttendance.CalendarUpdate200";

        /// <summary>TimeAttendance_89</summary>
        public const string TaCalendarInsert201 = "TimeAttendance.CalendarInsert201";

        /// <summary>TimeAttendance_90</summary>
        public const string TaCalendarUpdate201 = "TimeAttendance.CalendarUpdate201";

        /// <summary>TimeAttendance_91</summary>
        public const string TaCalendar202Edited = "TimeAttendance.Calendar202Edited";

        /// <summary>TimeAttendance_92</summary>
        public const string TaGetTimeAttendances = "TimeAttendance.GetTimeAttendances";

        /// <summary>TimeAttendance_93</summary>
        public const string TaGetOpenRecordsForAttendances = "TimeAttendance.GetOpenRecordsForAttendances";

        /// <summary>TimeAttendance_94</summary>
        public const string TaGetWorkHoursByDate = "TimeAttendance.GetWorkHoursByDate";

        /// <summary>TimeAttendance_95</summary>
        public const string TaGetPlannedWorkHours = "TimeAttendance.GetPlannedWorkHours";

        /// <summary>TimeAttendance_95</summary>
        public const string TaDeleteAbsence = "TimeAttendance.DeleteAbsence";

        /// <summary>TimeAttendance_96</summary>
        public const string TaGetLeadersFromLastActiveJob = "TimeAttendance.GetLeadersFromLastActiveJob";

        /// <summary>TimeAttendance_97</summary>
        public const string TaGetHolidays = "TimeAttendance.GetHolidays";

        /// <summary>TimeAttendance_98</summary>
        public const string TaGetCalendarEntryTypeKLookup = "TimeAttendance.GetCalendarEntryTypeKLookup";

        /// <summary>TimeAttendance_99</summary>
        public const string TaGetCalendarConflictsTempTable = "TimeAttendance.GetCalendarConflictsTempTable";
        #endregion

        #region t(A)Calendar

        /// <summary>CaseEvents_100</summary>
        public const string CeGetEvents = "CaseEvents.GetEvents";

        /// <summary>CaseEvents_101</summary>
        public const string CeCalendarInsert = "CaseEvents.CalendarInsert";

        /// <summary>CaseEvents_102</summary>
        public const string CeCalendarUpdate = "CaseEvents.CalendarUpdate";

        /// <summary>CaseEvents_103</summary>
        public const string CeCalendarDocumentInsert = "CaseEvents.CalendarDocumentInsert";

        /// <summary>CaseEvents_104</summary>
        public const string CeCalendarDocumentUpdate = "CaseEvents.CalendarDocumentUpdate";
        #endregion

        #region Products

        /// <summary>Products_105</summary>
        public const string ProductsGetSetSubjPriceItemExtToday = "Products.GetSetSubjPriceItemExtToday";

        /// <summary>Products_106</summary>
        public const string ProductsCopyPartList = "Products.CopyPartList";

        /// <summary>Products_107</summary>
        public const string ProductsCopyOnlyNewPartList = "Products.CopyOnlyNewPartList";
        #endregion

        #region Orders

        /// <summary>Orders_100</summary>
        public const string DeleteOrderItemConnections = "Orders.DeleteOrderItemConnections";

        /// <summary>Orders_101</summary>
        public const string DeleteOrderConnections = "Orders.DeleteOrderConnections";

        /// <summary>Orders_102</summary>
        public const string OrderDepartmentDeletePermission = "Orders.OrderDepartmentDeletePermission";

        /// <summary>Orders_102</summary>
        public const string OrderWarehouseDeletePermission = "Orders.OrderWarehouseDeletePermission";

        #endregion Orders

        #region OrderItem

        /// <summary>OrderItem_103</summary>
        public const string OrderItemCancel = "OrderItem.OrderItemCancel";

        #endregion OrderItem

        #region AdvancePayment

        /// <summary>AdvancePayment_104</summary>
        public const string AdvancePaymentMoveWizClose = "AdvancePayment.MoveWizCloseAvans";

        #endregion AdvancePayment

        #region MoveItem

        /// <summary>MoveItem_105</summary>
        public const string MoveItemCancel = "MoveItem.MoveItemCancel";

        #endregion MoveItem

        #region THE_MoveItem

        /// <summary>THE_MoveItem_106</summary>
        public const string GetMoveItemsWithExcise = "THE_MoveItem.GetMoveItemsWithExcise";

        /// <summary>THE_MoveItem_107</summary>
        public const string GetMoveItemWithExcise = "THE_MoveItem.GetMoveItemWithExcise";

        #endregion THE_MoveItem

        #region Move

        /// <summary>Move_108</summary>
        public const string GetAvailableWholesaleConnections = "Move.GetAvailableWholesaleConnections";

        /// <summary>Move_109</summary>
        public const string GetAvailableReceivedBillsConnections = "Move.GetAvailableReceivedBillsConnections";

        /// <summary>Move_110</summary>
        public const string MoveCreateLinkPos = "Move.lHE_MoveCreateLinkPos";

        /// <summary>Move_111</summary>
        public const string MoveCreateLinkPosLink = "Move.lHE_MoveCreateLinkPosLink";

        /// <summary>Move_112</summary>
        public const string MoveCreateLinkPosSummaryAndInternal = "Move.lHE_MoveCreateLinkPosSummaryAndInternal";

        /// <summary>Move_113</summary>
        public const string MoveGetLinkedDocuments = "Move.GetLinkedDocuments";

        #endregion Move

        #region FixedAssets

        /// <summary>FixedAssets_114</summary>
        public const string FixedAssetsGetList = "FixedAsset.GetFixedAssets";

        #endregion FixedAssets

        #region SetItem

        /// <summary>SetItem_115</summary>
        public const string SetItemSerialNumbersStock = "SetItem.SetItemSerialNumbersStock";

        /// <summary>SetItem_116</summary>
        public const string SetItemStock = "SetItem.SetItemStock";

        #endregion SetItem

        #region SerialNumbers

        /// <summary>SerialNumbers_117</summary>
        public const string FreeSerialNumbersIssue = "SerialNumbers.FreeSerialNumbersIssue";

        /// <summary>SerialNumbers_118</summary>
        public const string UpdateMoveSerialNumbers = "SerialNumbers.UpdateMoveSerialNumbers";

        /// <summary>
        /// The value resolves to
        /// LanreVex.WebApiDomain.Resources.SerialNumbers.UpdateOrderSerialNumbers.sql. The plural
        /// file name comes from the string while the field name is singular, so renaming the field
        /// changes nothing at runtime, but editing the string changes which script is read.
        /// </summary>
        public const string UpdateOrderSerialNumber = "SerialNumbers.UpdateOrderSerialNumbers";

        #endregion SerialNumbers

        /// <summary>
        /// Each value is the script's path below the Resources folder, with dots as separators and
        /// no .sql suffix. SqlResourceHelper adds the namespace prefix and the extension. For
        /// example, Education.GetPrsnFuncKnow resolves to
        /// LanreVex.WebApiDomain.Resources.Education.GetPrsnFuncKnow.sql. Manifest resource
        /// lookup is case-sensitive, so the casing here must match the embedded file exactly.
        /// </summary>
        public const string GetPrsnFuncKnow = "Education.GetPrsnFuncKnow";

        /// <summary>
        /// The five Manufacturing constants sit outside any region, and each resolves by plain
        /// concatenation. For example, GetWOExItemWork becomes
        /// LanreVex.WebApiDomain.Resources.Manufacturing.GetWOExItemWork.sql.
        /// </summary>
        public const string GetWOExItemWork = "Manufacturing.GetWOExItemWork";
        /// <summary>
        /// In all five Manufacturing entries the field name equals the script name after the dot,
        /// so searching for the identifier finds the .sql file by name. That does not hold for
        /// every constant in the class: CashReportSubject, for instance, maps to
        /// CashRegister.GetCashReportSubject.
        /// </summary>
        public const string GetWOCloseCheckings = "Manufacturing.GetWOCloseCheckings";
        /// <summary>
        /// Despite its general name, this value reads from the Manufacturing segment. A
        /// report-permission script under another segment would need its own constant with a
        /// different prefix, because the lookup key is the full string, not the field name.
        /// </summary>
        public const string GetReportPermissions = "Manufacturing.GetReportPermissions";
        /// <summary>
        /// GetResourceMaintenanceType and GetResourceMaintenance differ only by the Type suffix,
        /// and each needs its own embedded file. A value edited to drop or add the suffix still
        /// finds a resource, so it silently loads the other script instead of throwing.
        /// </summary>
        public const string GetResourceMaintenanceType = "Manufacturing.GetResourceMaintenanceType";
        /// <summary>
        /// Resolves to LanreVex.WebApiDomain.Resources.Manufacturing.GetResourceMaintenance.sql.
        /// The resource lookup matches the whole name, so this never picks up the Type script by
        /// prefix.
        /// </summary>
        public const string GetResourceMaintenance = "Manufacturing.GetResourceMaintenance";

        /// <summary>
        /// Resolves to LanreVex.WebApiDomain.Resources.Jobs.PhrJob01.sql; it is the only constant
        /// under the Jobs segment and sits outside any region.
        /// </summary>
        public const string PhrJob01 = "Jobs.PhrJob01";

        /// <summary>
        /// GetAutoLogoffValue and SetAutoLogoffValue are separate scripts under Settings. The
        /// helper only returns text and never executes it, so whether a script reads or writes
        /// depends on the SQL and on the caller that runs it, not on the Get or Set in the name.
        /// </summary>
        public const string GetAutoLogoffValue = "Settings.GetAutoLogoffValue";
        /// <summary>
        /// Resolves to LanreVex.WebApiDomain.Resources.Settings.SetAutoLogoffValue.sql, next to its
        /// Get counterpart under the same Settings prefix.
        /// </summary>
        public const string SetAutoLogoffValue = "Settings.SetAutoLogoffValue";

        /// <summary>
        /// Resolves to LanreVex.WebApiDomain.Resources.BankStatements.ImportIsoSepaXml.sql. As with
        /// every name here, the text is read fresh on each GetResourceContent call, since the
        /// helper keeps no cache. The reader assumes UTF-8 unless the file starts with a byte order
        /// mark, which StreamReader detects and follows.
        /// </summary>
        public const string ImportIsoSepaXml = "BankStatements.ImportIsoSepaXml";

        #region DocumentType

        /// <summary>
        /// Both DocumentType values resolve under LanreVex.WebApiDomain.Resources.DocumentType, for
        /// example DocumentType.CopyStatus.sql. Here the region name and the value prefix agree,
        /// which is not true of every region: Accounting / Cash registers uses the CashRegister
        /// prefix.
        /// </summary>
        public const string DocumentTypeCopyStatus = "DocumentType.CopyStatus";
        /// <summary>
        /// The field name is the value with its dot removed: DocumentType plus OverlapStatus gives
        /// DocumentTypeOverlapStatus, the same pattern as DocumentTypeCopyStatus.
        /// </summary>
        public const string DocumentTypeOverlapStatus = "DocumentType.OverlapStatus";

        #endregion DocumentType

        #region Vacation

        /// <summary>Vacation</summary>
        public const string VacationPartialPrepare = "Vacation.VacaCalcPartialPrepare";

        #endregion Vacation

        #region Documentation

        /// <summary>
        /// Resolves to LanreVex.WebApiDomain.Resources.Documentation.GetDocumentQidFromInvoice.sql,
        /// and the field name matches the script name after the Documentation prefix.
        /// </summary>
        public const string GetDocumentQidFromInvoice = "Documentation.GetDocumentQidFromInvoice";
        /// <summary>
        /// The value ends in Command while the field does not, so the script read is
        /// LanreVex.WebApiDomain.Resources.Documentation.MapSearchResultToDocumentIdsCommand.sql. A
        /// file named after the field alone would not be found, and the read would throw.
        /// </summary>
        public const string MapSearchResultToDocumentIds = "Documentation.MapSearchResultToDocumentIdsCommand";

        #endregion Documentation

        /// <summary>
        /// Every member is const, which C# treats as static, so callers use ResourceName.X without
        /// an instance and a constructed object carries no data. Const strings are copied into each
        /// calling assembly at compile time, so a changed value takes effect elsewhere only after
        /// those assemblies are rebuilt.
        /// </summary>
        public ResourceName()
        {
        }
    }
}
