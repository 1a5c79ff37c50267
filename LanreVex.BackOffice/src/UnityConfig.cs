/*
 * Builds one Unity dependency-injection container for the whole application and fills it with
 * interface-to-class mappings. The container is created lazily: the first read of Container runs
 * the Lazy factory, which constructs a UnityContainer and passes it to RegisterTypes before
 * handing it out, so callers only ever receive a fully registered container. RegisterTypes maps
 * service and API client interfaces to their implementations. Most mappings give no lifetime
 * manager, so each resolution yields a new instance. A few are scoped to the HTTP request, built
 * by a factory, or constructed with a configuration value.
 */
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Services.Implementation;
using LanreVex.BackOffice.Services.Implementations;
using LanreVex.BackOffice.Services.Interfaces;
using LanreVex.Contracts.ServiceContracts;
using LanreVex.Services;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using Unity;
using Unity.AspNet.Mvc;
using Unity.Injection;
using System;

namespace LanreVex.BackOffice
{
    /// <summary>
    /// Specifies the Unity configuration for the main container.
    /// </summary>
    public static class UnityConfig
    {
        #region Unity Container
        /// <summary>
        /// Lazy built with only a factory uses its default thread-safe mode, so the factory runs at
        /// most once even when several threads read Container at the same moment. Concurrent first
        /// requests therefore cannot build two containers or run RegisterTypes twice. The field
        /// holds the Lazy rather than the container, so nothing is built until first use. If
        /// RegisterTypes throws, Lazy caches that exception and every later read of Container
        /// rethrows it instead of retrying.
        /// </summary>
        private static Lazy<IUnityContainer> container =
          new Lazy<IUnityContainer>(() =>
          {
              // Inside the lambda this local hides the static field of the same name, so the two
              // lines below work on the new UnityContainer and not on the Lazy.
              var container = new UnityContainer();
              // All mappings are added before the container is returned, so Container never
              // exposes a partly configured instance.
              RegisterTypes(container);
              // The static Lazy keeps a reference to the returned container, so it stays alive for
              // the life of the application domain.
              return container;
          });

        /// <summary>
        /// Gets the configured Unity container.
        /// </summary>
        public static IUnityContainer Container
        {
            // There is no setter, so the shared container cannot be replaced once built. Code that
            // needs different mappings can create its own UnityContainer and pass it to the public
            // RegisterTypes.
            get
            {
                // The first call triggers construction and registration through the Lazy factory.
                // Every later call returns the same cached container.
                return container.Value;
            }
        }
        #endregion

        /// <summary>Registers the type mappings with the Unity container.</summary>
        /// <param name="container">The unity container to configure.</param>
        /// <remarks>There is no need to register concrete types such as controllers or
        /// API controllers (unless you want to change the defaults), as Unity
        /// allows resolving a concrete type even if it was not previously registered.</remarks>
        public static void RegisterTypes(IUnityContainer container)
        {
            #region Interfaces
            // With no lifetime manager the mapping is transient. Unity builds a fresh
            // FiscalizationCertificateService, resolving its constructor dependencies, each time
            // the interface is requested.
            container.RegisterType<IFiscalizationCertificateService, FiscalizationCertificateService>();
            // PerRequestLifetimeManager keeps one ApiUrlProvider per HTTP request. Every object
            // resolved during the same request that depends on IApiUrlProvider gets the same
            // instance, and the next request starts with a new one.
            container.RegisterType<IApiUrlProvider, ApiUrlProvider>(new PerRequestLifetimeManager());
            // Like most mappings here, the Pantheon API clients are transient, so two services
            // resolved in the same request each receive their own client object.
            container.RegisterType<IPantheonApiUserClient, PantheonApiUserClient>();
            container.RegisterType<IPantheonApiTaskClient, PantheonApiTaskClient>();
            container.RegisterType<IPantheonApiDocumentClient, PantheonApiDocumentClient>();
            container.RegisterType<IPantheonApiClassificationClient, PantheonApiClassificationClient>();
            container.RegisterType<IPantheonApiDocumentTypeClient, PantheonApiDocumentTypeClient>();
            container.RegisterType<IPantheonApiDocumentTypeMoveClient, PantheonApiDocumentTypeMoveClient>();
            container.RegisterType<IPantheonApiSubjectClient, PantheonApiSubjectClient>();
            container.RegisterType<IPantheonApiDepartmentClient, PantheonApiDepartmentClient>();
            container.RegisterType<IPantheonApiTheMoveClient, PantheonApiTheMoveClient>();
            container.RegisterType<IPantheonApiTheMoveItemClient, PantheonApiTheMoveItemClient>();
            container.RegisterType<IPantheonApiCountryClient, PantheonApiCountryClient>();
            container.RegisterType<IPantheonApiCurrencyClient, PantheonApiCurrencyClient>();
            container.RegisterType<IPantheonApiPaymentMethodClient, PantheonApiPaymentMethodClient>();
            container.RegisterType<IPantheonApiTpxSettingsClient, PantheonApiTpxSettingsClient>();
            container.RegisterType<IPantheonApiPostClient, PantheonApiPostClient>();
            container.RegisterType<IPantheonApiDocTextClient, PantheonApiDocTextClient>();
            container.RegisterType<IPantheonApiTheSetItemClient, PantheonApiTheSetItemClient>();
            container.RegisterType<IPantheonApiMeasurementUnitClient, PantheonApiMeasurementUnitClient>();
            container.RegisterType<IPantheonApiTheSetItemTypeClient, PantheonApiTheSetItemTypeClient>();
            container.RegisterType<IPantheonApiTheSetItemCategoryClient, PantheonApiTheSetItemCategoryClient>();
            container.RegisterType<IPantheonApiTaxClient, PantheonApiTaxClient>();
            container.RegisterType<IPantheonApiAssPackClient, PantheonApiAssPackClient>();
            container.RegisterType<IPantheonApiDocTypeStatusClient, PantheonApiDocTypeStatusClient>();
            container.RegisterType<IPantheonApiSettingsClient, PantheonApiSettingsClient>();
            container.RegisterType<IPantheonApiCashRegJournalClient, PantheonApiCashRegJournalClient>();
            container.RegisterType<IPantheonApiCashRegClient, PantheonApiCashRegClient>();
            container.RegisterType<IPantheonApiFiscalWorkPlaceClient, PantheonApiFiscalWorkPlaceClient>();
            container.RegisterType<IPantheonApiPosMoveReceiptClient, PantheonApiPosMoveReceiptClient>();
            container.RegisterType<IPantheonApiCompanyDataClient, PantheonApiCompanyDataClient>();
            container.RegisterType<IPantheonApiRefPosDeviceClient, PantheonApiRefPosDeviceClient>();
            container.RegisterType<IPantheonApiEmployeeClient, PantheonApiEmployeeClient>();
            container.RegisterType<IPantheonApiPrsnStatusClient, PantheonApiPrsnStatusClient>();
            container.RegisterType<IPantheonApiFaBaseClient, PantheonApiFaBaseClient>();
            container.RegisterType<IPantheonApiSlryPrepClient, PantheonApiSlryPrepClient>();
            container.RegisterType<IPantheonApiAuthorizationClient, PantheonApiAuthorizationClient>();
            container.RegisterType<IPantheonApiSetPayRefTemplateClient, PantheonApiSetPayRefTemplateClient>();
            container.RegisterType<IPantheonApiAnnouncementClient, PantheonApiAnnouncementClient>();
            container.RegisterType<IPantheonApiSysParamClient, PantheonApiSysParamClient>();
            container.RegisterType<IPantheonApiVehiclesClient, PantheonApiVehiclesClient>();
            // Service mappings are interleaved with client mappings. Their relative order does not
            // affect resolution, because Unity looks up a dependency only when an object is built,
            // after RegisterTypes has finished.
            container.RegisterType<IVehiclesService, VehiclesService>();
            container.RegisterType<IEventHandlerService, EventHandlerService>();
            container.RegisterType<IEmployeesService, EmployeesService>();
            container.RegisterType<IFamilyMembersService, FamilyMembersService>();
            container.RegisterType<IVariousBookletsService, VariousBookletsService>();
            container.RegisterType<IPantheonApiPayOrdersClient, PantheonApiPayOrdersClient>();
            container.RegisterType<IPayOrdersService, PayOrdersService>();
            // The implementation is written with its full namespace, so the mapping binds to the
            // type in LanreVex.WebClient.PantheonApi.Interfaces whatever the using directives
            // above bring into scope.
            container.RegisterType<IPantheonApiTravelOrdersClient, LanreVex.WebClient.PantheonApi.Interfaces.PantheonApiTravelOrdersClient>();
            // A travel-order service can be listed before or after the client it uses; as long as
            // both are registered by the time of resolution, Unity can wire them together.
            container.RegisterType<ITravelOrdersService, TravelOrdersService>();
            container.RegisterType<ITravelOrdersReportService, TravelOrdersReportService>();
            container.RegisterType<IPantheonApiTravelOrderDistancesClient, PantheonApiTravelOrderDistancesClient>();
            container.RegisterType<ITravelOrdersDistancesService, TravelOrdersDistancesService>();
            container.RegisterType<ITravelOrdersExpensesService, TravelOrdersExpensesService>();
            container.RegisterType<IPantheonApiTravelOrdersExpensesClient, PantheonApiTravelOrdersExpensesClient>();
            // As with the travel-orders client above, the implementation is named with its full
            // namespace, so this mapping is fixed to the class in
            // LanreVex.WebClient.PantheonApi.Interfaces.
            container.RegisterType<IPantheonApiTravelOrderAttachmentsClient, LanreVex.WebClient.PantheonApi.Interfaces.PantheonApiTravelOrderAttachmentsClient>();
            container.RegisterType<ITravelOrdersAttachmentsService, TravelOrdersAttachmentsService>();
            container.RegisterType<ITravelOrdersDailyAllowsService, TravelOrdersDailyAllowsService>();
            container.RegisterType<IPantheonApiTravelOrdersDailyAllowsClient, PantheonApiTravelOrdersDailyAllowsClient>();
            // IPantheonApiHelper is transient, so any per-instance state a PantheonApiHelper holds
            // lasts only as long as the object it was injected into.
            container.RegisterType<IPantheonApiHelper, PantheonApiHelper>();
            container.RegisterType<IOutstandingItemsService, OutstandingItemsService>();
            container.RegisterType<IOutstandingItemsReportService, OutstandingItemsReportService>();
            container.RegisterType<IDebtStructuresService, DebtStructuresService>();
            container.RegisterType<ICashTransactionService, CashTransactionService>();
            container.RegisterType<ICashTransactionReportService, CashTransactionReportService>();
            container.RegisterType<IPantheonApiUsersClient, PantheonApiUsersClient>();
            container.RegisterType<ISubjectsService, SubjectsService>();
            container.RegisterType<IPantheonApiUsersClient, PantheonApiUsersClient>();
            container.RegisterType<IPantheonApiCustTariffClient, PantheonApiCustTariffClient>();
            container.RegisterType<IPantheonApiDutyClient, PantheonApiDutyClient>();
            container.RegisterType<IPantheonApiCustTariffSaleExClient, PantheonApiCustTariffSaleExClient>();
            container.RegisterType<IPantheonApiDocTypePrChClient, PantheonApiDocTypePrChClient>();
            container.RegisterType<IPantheonApiInventoryClient, PantheonApiInventoryClient>();
            container.RegisterType<ITravelOrdersHRReportService, TravelOrdersHRReportService>();
            container.RegisterType<IDebtStructuresReportService, DebtStructuresReportService>();
            container.RegisterType<IPantheonApiTheOrderClient, PantheonApiTheOrderClient>();
            container.RegisterType<IPantheonApiLicencesClient, PantheonApiLicencesClient>();
            container.RegisterType<ICashReportService, CashReportService>();
            container.RegisterType<IEmailService, EmailService>();
            container.RegisterType<IForgotPasswordService, ForgotPasswordService>();
            container.RegisterType<IAccountCardService, AccountCardService>();
            container.RegisterType<IAccountCardReportService, AccountCardReportService>();
            container.RegisterType<ITravelOrderAllDataService, TravelOrderAllDataService>();
            container.RegisterType<IPantheonApiMunicipClient, PantheonApiMunicipClient>();
            container.RegisterType<ITravelOrdersBAReportService, TravelOrdersBAReportService>();
            container.RegisterType<IPantheonApiTheFiscDeviceClient, PantheonApiTheFiscDeviceClient>();
            container.RegisterType<IPantheonApiTheFiscTemplateClient, PantheonApiTheFiscTemplateClient>();
            container.RegisterType<IPantheonApiFiscalDeviceClient, PantheonApiFiscalDeviceClient>();
            container.RegisterType<ISetWorkHoursService, SetWorkHoursService>();
            container.RegisterType<IPantheonApiSubjectCisClient, PantheonApiSubjectCisClient>();
            container.RegisterType<IPantheonApiSubjectNaceClient, PantheonApiSubjectNaceClient>();
            container.RegisterType<ITimeRecordService, TimeRecordService>();
            container.RegisterType<ICalEntryTypesService, CalEntryTypesService>();
            container.RegisterType<ITimeRecordReportService, TimeRecordReportService>();
            container.RegisterType<ICalendarEntryTypeGroupService, CalendarEntryTypeGroupService>();
            container.RegisterType<ISetTimeRecordService, SetTimeRecordService>();
            container.RegisterType<IPantheonApiSubjectContactClient, PantheonApiSubjectContactClient>();
            container.RegisterType<IPantheonApiDeliveryTypeClient, PantheonApiDeliveryTypeClient>();
            container.RegisterType<IPantheonApiTHeSetFillSalesClient, PantheonApiTHeSetFillSalesClient>();
            container.RegisterType<ITravelOrdersMKReportService, TravelOrdersMKReportService>();
            container.RegisterType<IProductPriceItemsService, ProductPriceItemsService>();
            container.RegisterType<IWorkHoursExcelService, WorkHoursExcelService>();
            container.RegisterType<IPantheonApiSetParam2Client, PantheonApiSetParam2Client>();
            container.RegisterType<IPantheonApiUserTemplateClient, PantheonApiUserTemplateClient>();
            container.RegisterType<IPantheonApiTPaReportsClient, PantheonApiTPaReportsClient>();
            container.RegisterType<IPantheonApiSuperUserClient, PantheonApiSuperUserClient>();
            container.RegisterType<IPantheonApiCostDrvClient, PantheonApiCostDrvClient>();
            container.RegisterType<IPantheonApiSetParamClient, PantheonApiSetParamClient>();
            container.RegisterType<IJobsService, JobsService>();
            container.RegisterType<IDailyWagesService, DailyWagesService>();
            container.RegisterType<ITableGridService, TableGridService>();
            container.RegisterType<IPantheonApiSysParamPrimCurrClient, PantheonApiSysParamPrimCurrClient>();
            container.RegisterType<IEvaluationService, EvaluationService>();
            container.RegisterType<ISubjectApprovalsService, SubjectApprovalService>();
            container.RegisterType<IPantheonApiWorkOrderClient, PantheonApiWorkOrderClient>();
            container.RegisterType<IPAntheonApiWorkOrderItemClient, PantheonApiWorkOrderItemClient>();
            container.RegisterType<IPantheonApiWorkOrderItemResourcesClient, PantheonApiWorkOrderItemResourcesClient>();
            container.RegisterType<IPantheonApiWorkOrderRegOperClient, PantheonApiWorkOrderRegOperClient>();
            container.RegisterType<IPantheonApiWorkOrderSerialNoClient, PantheonApiWorkOrderSerialNoClient>();
            container.RegisterType<IPantheonApiWorkOrderItemSerialNoClient, PantheonApiWorkOrderItemSerialNoClient>();
            container.RegisterType<IPantheonApiDailyPlanClient, PantheonApiDailyPlanClient>();
            container.RegisterType<IPantheonApiThfSetResursClient, PantheonApiThfSetResursClient>();
            container.RegisterType<IPantheonApiTHfSetParamClient, PantheonApiTHfSetParamClient>();
            container.RegisterType<IPantheonApiMailboxClient, PantheonApiMailboxClient>();
            container.RegisterType<IPantheonApiLoginsClient, PantheonApiLoginsClient>();
            container.RegisterType<IFixedAssetsService, FixedAssetsService>();
            container.RegisterType<IPantheonApiBalanceClient, PantheonApiBalanceClient>();
            container.RegisterType<IPantheonApiWorkflowDefinitionClient, PantheonApiWorkflowDefinitionClient>();
            container.RegisterType<IPantheonApiGranulesClient, PantheonApiGranulesClient>();
            container.RegisterType<IPantheonApiInstallmentsClient, PantheonApiInstallmentsClient>();
            container.RegisterType<ISubjectECommerceService, SubjectECommerceService>();
            container.RegisterType<ISubjectWebShopService, SubjectWebShopService>();
            container.RegisterType<IDashboardService, DashboardService>();
            container.RegisterType<IPantheonApiSerialNoClient, PantheonApiSerialNoClient>();
            container.RegisterType<IEducationService, EducationService>();
            container.RegisterType<IPantheonApiEducationClient, PantheonApiEducationClient>();
            container.RegisterType<ICalculateVacationService, CalculateVacationService>();
            container.RegisterType<IPantheonCalculateVacationClient, PantheonCalculateVacationClient>();
            container.RegisterType<ISetCalendarService, SetCalendarService>();
            container.RegisterType<IPantheonApiMoveTipFiscalizationClient, PantheonApiMoveTipFiscalizationClient>();
            container.RegisterType<IPasswordService, PasswordService>();
            container.RegisterType<IClassificationService, ClassificationService>();
            container.RegisterType<IWorkBookService, WorkBookService>();
            container.RegisterType<IAionService, AionService>();
            container.RegisterType<IPantheonApiTheSetProdStClient, PantheonApiTheSetProdStClient>();
            container.RegisterType<IPantheonApiOrderPrStClient, PantheonApiOrderPrStClient>();
            container.RegisterType<IPantheonApiMovePrStClient, PantheonApiMovePrStClient>();
            container.RegisterType<IFileService, FileService>();
            container.RegisterType<IPantheonApiFileClient, PantheonApiFileClient>();
            container.RegisterType<IPantheonApiStorageClient, PantheonApiStorageClient>();
            container.RegisterType<IIdentSearchService, IdentSearchService>();
            container.RegisterType<IPaNewsService, PaNewsService>();
            container.RegisterType<IImportBankStatementsService, ImportBankStatementsService>();
            container.RegisterType<ISysLicenceService, SysLicenceService>();
            container.RegisterType<IUserLicenceService, UserLicenceService>();
            container.RegisterType<IInventoryFixedAssetsService, InventoryFixedAssetsService>();
            container.RegisterType<ICasesService, CasesService>();
            container.RegisterType<IPerformedTasksService, PerformedTasksService>();
            container.RegisterType<ICaseEventService, CaseEventService>();
            container.RegisterType<IPantheonApiCasesClient, PantheonApiCasesClient>();
            container.RegisterType<IPantheonApiPerformedTasksService, PantheonApiPerformedTasksService>();
            container.RegisterType<IPantheonApiCaseEventClient, PantheonApiCaseEventClient>();
            container.RegisterType<IPantheonApiCaseDocumentsClient, PantheonApiCaseDocumentsClient>();
            container.RegisterType<IForeignersService, ForeignersService>();
            container.RegisterType<IEmployeeHealthService, EmployeeHealthService>();
            container.RegisterType<IGranuleSettingsService, GranuleSettingsService>();
            container.RegisterType<IPantheonApiTraceClient, PantheonApiTraceClient>();
            container.RegisterType<IPantheonApiMFAClient, PantheonApiMFAClient>();
            container.RegisterType<IAccountService, AccountService>();
            container.RegisterType<ILoginService, LoginService>();
            container.RegisterType<IEmployeeEducationsService, EmployeeEducationsService>();
            // The factory defers the read of HttpContext.Current until resolution. Each resolved
            // HttpContextBase therefore wraps the request active at that moment, not a context
            // captured at startup, when no request exists. Outside a request HttpContext.Current
            // is null, and the HttpContextWrapper constructor throws ArgumentNullException. No
            // lifetime manager is given, so the factory runs on every resolution.
            container.RegisterFactory<System.Web.HttpContextBase>(c => { return new System.Web.HttpContextWrapper(System.Web.HttpContext.Current); });
            // AuthInfo is transient, so each consumer gets its own instance, built at resolution
            // time inside whatever request is current.
            container.RegisterType<IAuthInfo, AuthInfo>();
            container.RegisterType<IIrisService, IrisService>();
            container.RegisterType<ICloudSupportService, CloudSupportService>();
            // The API address is read from appSettings once, when the container is built, so
            // changing "SELTATIXMasterWebApiUrl" takes effect only after the application restarts. If
            // the key is absent, Get returns null and null is passed to the constructor.
            // InjectionConstructor with one string argument makes Unity pick the constructor that
            // takes a single string, not the one it would choose on its own.
            container.RegisterType<LanreVex.WebClient.PantheonApi.Interfaces.IPantheonApiLoggerClient, LanreVex.WebClient.PantheonApi.PantheonApiLoggerClient>(new PerRequestLifetimeManager(), new InjectionConstructor(System.Configuration.ConfigurationManager.AppSettings.Get("SELTATIXMasterWebApiUrl")));
            // Same pattern as the logger client: one instance per HTTP request, built with the
            // address read once at startup from "SELTATIXMasterWebApiUrl".
            container.RegisterType<LanreVex.WebClient.PantheonApi.Interfaces.IPantheonApiSiteClient, LanreVex.WebClient.PantheonApi.PantheonApiSiteClient>(new PerRequestLifetimeManager(), new InjectionConstructor(System.Configuration.ConfigurationManager.AppSettings.Get("SELTATIXMasterWebApiUrl")));
            // IEncParamService is transient like the other service mappings, so every resolution
            // builds a new EncParamService with its dependencies resolved from this same
            // container.
            container.RegisterType<IEncParamService, EncParamService>();
            // This registers HttpContextBase again with no name. Unity keeps one registration per
            // type and name, so this InjectionFactory mapping replaces the RegisterFactory one
            // above and is the one used whenever HttpContextBase is resolved. It also reads
            // HttpContext.Current at resolution time and has no lifetime manager, so each
            // resolution wraps the current request.
            container.RegisterType<System.Web.HttpContextBase>(new InjectionFactory(_ => new System.Web.HttpContextWrapper(System.Web.HttpContext.Current)));
            // For every mapping here, a dependency that the implementation's constructor needs
            // must either be registered or be a concrete class Unity can build. Otherwise
            // resolving the interface throws a ResolutionFailedException at request time, not
            // while RegisterTypes runs.
            container.RegisterType<IPocProxyService, PocProxyService>();

            #endregion
        }
    }
}
