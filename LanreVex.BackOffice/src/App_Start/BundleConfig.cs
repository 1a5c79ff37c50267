/*
 * Registers every CSS and JavaScript bundle of the back office in the BundleCollection it is
 * given, each under a virtual path that a page renders by name. A few shared BundleTransformer
 * objects are made first: a null builder, a null orderer, one style transformer and one script
 * transformer. They are then attached to the bundles. Most script bundles take only the script
 * transformer, while a handful also take the null builder and null orderer so their files stay in
 * listed order. Two stylesheet bundles use the framework's StyleBundle instead, and one style
 * bundle has no transform. Many script files sit in more than one bundle, so rendering overlapping
 * bundles on one page loads those files twice. The method ends by forcing optimizations on.
 */
using System.Web;
using System.Web.Optimization;
using BundleTransformer.Core.Builders;
using BundleTransformer.Core.Orderers;
using BundleTransformer.Core.Transformers;

namespace LanreVex.BackOffice.App_Start
{
    /// <summary>
    /// Holds one static method, RegisterBundles, which builds every bundle and adds it to the given
    /// collection in a single pass; the class keeps no state of its own.
    /// </summary>
    public class BundleConfig
    {
        // For more information on bundling, visit https://go.microsoft.com/fwlink/?LinkId=254725
        public static void RegisterBundles(BundleCollection bundles)
        {
            // With UseCdn on, a bundle that was given a CDN path is rendered with that address
            // while optimizations are enabled; a bundle without a CDN path keeps its local virtual
            // path, so this setting alone changes nothing for it.
            bundles.UseCdn = true; // enable CDN support
            // One instance of each BundleTransformer helper is made here and reused by every
            // bundle below that names it. The null builder skips the framework's own concatenation
            // step, since the BundleTransformer transforms read and combine the files themselves.
            NullBuilder nullBuilder = new NullBuilder();
            // The style transformer runs BundleTransformer's CSS pipeline (its translators,
            // postprocessors and whatever minifier is configured for it) over the files of each
            // bundle it is attached to.
            StyleTransformer styleTransformer = new StyleTransformer();
            // The script transformer does the same for JavaScript; nearly every script bundle
            // below is built with this one instance.
            ScriptTransformer scriptTransformer = new ScriptTransformer();
            // The null orderer hands the files back unchanged, so they are emitted in exactly the
            // order given to Include. The framework's default orderer, by contrast, may move files
            // that match its built-in ordering lists.
            NullOrderer nullOrderer = new NullOrderer();

            //START: INSPINIA
            Bundle inspiniaStyles = new Bundle("~/Content/inspinia/css")
                .Include(
                    "~/Content/inspinia/bootstrap.min.css",                   
                    "~/Content/toastr.css",
                    "~/Content/inspinia/style.css"
                );
            // These settings come after Include, which is fine because they only configure the
            // bundle; its content is produced when the bundle is first requested.
            inspiniaStyles.Builder = nullBuilder;
            inspiniaStyles.Transforms.Add(styleTransformer);
            // Keeping the listed order matters for the cascade. bootstrap.min.css comes first,
            // toastr.css next and style.css last, so where two rules have equal specificity the
            // one in style.css wins.
            inspiniaStyles.Orderer = nullOrderer;
            bundles.Add(inspiniaStyles);

            // The jQuery core sits alone in a bundle whose virtual path carries no version, so
            // only this Include changes when the file is upgraded. The plugin and validation
            // bundles below leave jQuery out, so this bundle has to reach the page before the ones
            // that use it.
            Bundle inspiniaScripts = new Bundle("~/Scripts/jquery")
                .Include("~/Scripts/jquery-3.5.0.min.js")
                ;
            // Same BundleTransformer setup as the stylesheet bundle above: null builder, script
            // transformer and null orderer.
            inspiniaScripts.Builder = nullBuilder;
            inspiniaScripts.Transforms.Add(scriptTransformer);
            inspiniaScripts.Orderer = nullOrderer;
            bundles.Add(inspiniaScripts);
            //END: INSPINIA
            bundles.Add(new StyleBundle("~/Styles/sitecss")
                .Include("~/Content/Themes/Default/Style/Layout.css",
                "~/Content/Themes/Default/Style/Menu.css",
                "~/Content/Themes/Default/Style/EditForm.css",
                "~/Content/Themes/Default/Style/View.css",
                "~/Content/Themes/Default/Style/Page.css",
                "~/Content/Themes/Default/Style/EditGrid.css",
                "~/Content/Themes/Default/Style/ChartJs.css",
                "~/Content/Themes/Default/Style/Dashboard.css",
                "~/Content/Themes/Default/Style/Header.css",
                "~/Content/Themes/Default/Style/Misc.css"
                )
            );

            // StyleBundle is the framework's own CSS bundle and minifies through its built-in CSS
            // transform, not through the shared style transformer. No URL rewrite transform is
            // added here or to the theme StyleBundle just above. Any relative url() in these files
            // therefore resolves in the browser against the bundle path's folder, not the folder
            // of the source file.
            bundles.Add(new StyleBundle("~/Content/bundles/Redesign")
                .Include("~/Content/Redesign/Main.css")               
                );
            // From here on most bundles pass the script transformer to the constructor rather than
            // adding it to Transforms, which has the same effect. They keep the framework's
            // default builder and orderer, so their file order is left to the default orderer
            // instead of being fixed by the null orderer.
            bundles.Add(new Bundle("~/inspiniaBundles/bootstrap", scriptTransformer)
                .Include(
                    "~/Scripts/inspinia/bootstrap.min.js"
                ));

            // inspiniaHelper.js is listed ahead of inspinia.js, and the two are combined in that
            // order.
            bundles.Add(new Bundle("~/inspiniaBundles/inspinia", scriptTransformer)
                .Include(
                    "~/Scripts/custom/inspiniaHelper.js",
                    "~/Scripts/inspinia/app/inspinia.js"
                ));
            // Each jQuery plugin gets a bundle of its own, so a page pulls in only the plugins it
            // needs; the path must be referenced exactly as written here.
            bundles.Add(new Bundle("~/inspiniaPlugins/slimScroll", scriptTransformer)
                .Include(
                    "~/Scripts/inspinia/plugins/slimScroll/jquery.slimscroll.min.js"
                ));
            bundles.Add(new Bundle("~/inspiniaPlugins/metsiMenu", scriptTransformer)
                .Include(
                    "~/Scripts/inspinia/plugins/metisMenu/metisMenu.min.js"
                ));

            bundles.Add(new Bundle("~/inspiniaPlugins/pace", scriptTransformer)
                .Include(
                    "~/Scripts/inspinia/plugins/pace/pace.min.js"
                ));

            // The bootgrid converters file is listed after jquery.bootgrid.js, in the same bundle,
            // so both arrive in one response.
            bundles.Add(new Bundle("~/plugins/bootgrid", scriptTransformer)
            .Include("~/Scripts/jquery.bootgrid.js",
            "~/Scripts/Custom/bootgridConverters/bootgridConverters.js"));

            // Unlike the stylesheet bundle at the top, these style bundles take the style
            // transformer through the constructor and keep the default builder and orderer.
            bundles.Add(new Bundle("~/font-awesome/css", styleTransformer)
            .Include(
                "~/Content/plugins/font-awesome/css/font-awesome.min.css"
            ));

            // basic.css comes before dropzone.css, so at equal specificity the rules in
            // dropzone.css override those in basic.css.
            bundles.Add(new Bundle("~/Content/plugins/dropzone/dropZoneStyles", styleTransformer)
            .Include(
                "~/Content/plugins/dropzone/basic.css",
                "~/Content/plugins/dropzone/dropzone.css"
            ));

            // The dropzone script is bundled apart from its two stylesheets above, which live
            // under a ~/Content bundle path.
            bundles.Add(new Bundle("~/plugins/dropZone", scriptTransformer)
            .Include(
                "~/Scripts/plugins/dropzone/dropzone.js"
            ));

            bundles.Add(new Bundle("~/plugins/toastr", scriptTransformer)
            .Include(
                "~/Scripts/toastr.js"
            ));

            // moment.js is also included at the end of the services bundle further down, so a page
            // rendering both bundles loads it twice.
            bundles.Add(new Bundle("~/bundles/moment", scriptTransformer)
            .Include(
                "~/Scripts/moment.js"
            ));


            // purify.js is not part of any larger bundle here, so a page that needs it renders
            // this bundle by name.
            bundles.Add(new Bundle("~/bundles/purify", scriptTransformer)
            .Include(
                "~/Scripts/purify.js"
            ));

            bundles.Add(new Bundle("~/bundles/app/cash_register", scriptTransformer)
            .Include(
                "~/Scripts/app/cash_register.js"
            ));

            bundles.Add(new Bundle("~/bundles/qrcode", scriptTransformer)
            .Include(
                "~/Scripts/jquery.qrcode.min.js"
            ));

            bundles.Add(new Bundle("~/bundles/tabs", scriptTransformer)
            .Include(
                "~/Scripts/custom/tabs.js"
            ));

            // The product bundle mixes the codebook scripts with two shared files.
            // global-helpers.js also appears in the admin, globalHelpers, calculatevacation,
            // employees, dailyWages, manufacturing, services and travelorders bundles.
            // google-map.js also sits in employees and googlemaps.
            bundles.Add(new Bundle("~/bundles/product", scriptTransformer)
            .Include(
                "~/Scripts/custom/products/productList.js",
                "~/Scripts/custom/products/productClassif.js",
                "~/Scripts/custom/products/productTypes.js",
                "~/Scripts/custom/products/measurementUnits.js",
                "~/Scripts/custom/products/taxes.js",
                "~/Scripts/custom/products/paymentTypes.js",
                "~/Scripts/custom/products/subjects.js",
                "~/Scripts/custom/products/documentTexts.js",
                "~/Scripts/custom/products/deliveryTypes.js",
                "~/Scripts/custom/products/custTariffs.js",
                "~/Scripts/custom/products/duty.js",
                "~/Scripts/custom/global-helpers.js",
                "~/Scripts/custom/travelorders/google-map.js"
            ));


            // All report screens share one bundle, which also carries documentsEditLinked.js from
            // the documents folder; a page rendering it loads every report script, not only its
            // own.
            bundles.Add(new Bundle("~/bundles/reports", scriptTransformer)
            .Include(
                "~/Scripts/custom/reports/reportsIssuedBills.js",
                "~/Scripts/custom/reports/reportsIssuedBillsSummary.js",
                "~/Scripts/custom/reports/reportsIssuedBillsDetailed.js",
                "~/Scripts/custom/reports/reportsIssuedBillsByItems.js",
                "~/Scripts/custom/reports/reportsIssuedBillsByCategories.js",
                "~/Scripts/custom/reports/reportsIssuedBillsByCashiers.js",
                "~/Scripts/custom/reports/reportsIssuedBillsByPaymentMethods.js",
                "~/Scripts/custom/reports/reportsReceivedDocuments.js",
                "~/Scripts/custom/reports/reportsReceivedCashDocuments.js",
                "~/Scripts/custom/reports/reportsIssuedSlipsSummary.js",
                "~/Scripts/custom/documents/documentsEditLinked.js",
                "~/Scripts/custom/reports/reportsPackaging.js",
                "~/Scripts/custom/reports/reportsIssuedBillsChronologicallyByCopiesWithFisc.js",
                "~/Scripts/custom/reports/reportsIssuedBillsUnconfirmed.js",
                "~/Scripts/custom/reports/reportsTipsUnconfirmed.js"
                ));

            // journals.js and subjects.js here are also bundled alone as ~/bundles/journals and
            // ~/bundles/subjects. subjects.js also appears in product, receivedBills and
            // travelorders, so pairing this bundle with any of those loads it twice.
            bundles.Add(new Bundle("~/bundles/cashRegister", scriptTransformer)
            .Include("~/Scripts/custom/cashRegister/cashRegisterInvoiceList.js",
                           "~/Scripts/custom/journal/journals.js",
                            "~/Scripts/custom/products/subjects.js"
                ));

            bundles.Add(new Bundle("~/bundles/journals", scriptTransformer)
            .Include(
                "~/Scripts/custom/journal/journals.js"

            ));

            // The admin bundle lists username-verification.js after users.js and ends with the
            // shared global-helpers.js.
            bundles.Add(new Bundle("~/bundles/admin", scriptTransformer)
            .Include("~/Scripts/custom/administrator/company.js",
            "~/Scripts/custom/administrator/companyUnits.js",
            "~/Scripts/custom/administrator/devices.js",
            "~/Scripts/custom/administrator/documentType.js",
            "~/Scripts/custom/administrator/users.js",
            "~/Scripts/custom/administrator/username-verification.js",
            "~/Scripts/custom/global-helpers.js"
            ));

            bundles.Add(new Bundle("~/bundles/tasks", scriptTransformer)
            .Include(
            "~/Scripts/custom/tasks/tasksEdit.js",
            "~/Scripts/custom/tasks/taskMetadata.js")
            );

            // employees.js and travelorders.js are grouped here and appear again in the employees
            // and travelorders bundles.
            bundles.Add(new Bundle("~/bundles/cadres", scriptTransformer)
            .Include("~/Scripts/custom/employees/employees.js",
                "~/Scripts/custom/vehicles/vehicles.js",
                "~/Scripts/custom/travelorders/travelorders.js"
            ));

            // subjects.js is listed before receivedBills.js, so it is already defined when the
            // received-bills script runs.
            bundles.Add(new Bundle("~/bundles/receivedBills", scriptTransformer)
            .Include(
                "~/Scripts/custom/products/subjects.js",
                "~/Scripts/custom/receivedBills/receivedBills.js"
            ));

            bundles.Add(new Bundle("~/bundles/orders", scriptTransformer)
            .Include(
                "~/Scripts/custom/orders/ordersReport.js"
            ));

            bundles.Add(new Bundle("~/bundles/payOrders", scriptTransformer)
            .Include(
                "~/Scripts/custom/payorders/payorders.js",
                "~/Scripts/custom/payorders/bankaccounts.js"
            ));

            bundles.Add(new Bundle("~/bundles/setworkhours", scriptTransformer)
            .Include(
                "~/Scripts/custom/workhours/setworkhours.js"
            ));

            bundles.Add(new Bundle("~/bundles/cashTransactions", scriptTransformer)
            .Include(
                "~/Scripts/custom/cashtransactions/cashtransactions.js"
            ));

            // helpers.js, customModal.js and customCheckbox.js are all also in ~/bundles/custom,
            // so these two bundles are alternatives for a page rather than a pair.
            bundles.Add(new Bundle("~/bundles/login", scriptTransformer)
            .Include(
                "~/Scripts/custom/helpers.js",
                "~/Scripts/custom/customModal.js",
                "~/Scripts/custom/customCheckbox.js"
            ));

            // jquery.validate.unobtrusive.min.js comes after jquery.validate.min.js because the
            // unobtrusive adapter registers itself on the validator plugin. All three files expect
            // jQuery from ~/Scripts/jquery to be loaded already.
            bundles.Add(new Bundle("~/bundles/validation", scriptTransformer)
            .Include(
                "~/Scripts/jquery.unobtrusive-ajax.min.js",
                "~/Scripts/jquery.validate.min.js",
                "~/Scripts/jquery.validate.unobtrusive.min.js"
            ));

            // The custom bundle is set up in separate statements: the builder and orderer are set
            // on the variable, then Include returns that same bundle, and that is the object
            // added.
            Bundle customBundle = new Bundle("~/bundles/custom", scriptTransformer);
            customBundle.Builder = nullBuilder;
            customBundle.Orderer = nullOrderer;
            // With the null orderer, these 41 files run strictly top to bottom. Each seltatix
            // component file comes before its matching .jquery.js wrapper, for example
            // docx.component.js before docx.jquery.js. localStorageFilters.js here also appears in
            // the manufacturing and services bundles.
            bundles.Add(customBundle.Include(
                "~/Scripts/custom/initializers.js",
                "~/Scripts/custom/datatablesHelper.js",
                "~/Scripts/custom/datepickerHelper.js",
                "~/Scripts/custom/numberInput.js",
                "~/Scripts/custom/typeaheadHelper.js",
                "~/Scripts/custom/fiscalizationHelper.js",
                "~/Scripts/custom/seltatix/com/docx/docx.component.js",
                "~/Scripts/custom/seltatix/com/xlsx/xlsx.component.js",
                "~/Scripts/custom/seltatix/com/csv/csv.component.js",
                "~/Scripts/custom/seltatix/com/audio-file/audio-file.component.js",
                "~/Scripts/custom/docx.jquery.js",
                "~/Scripts/custom/xlsx.jquery.js",
                "~/Scripts/custom/csv.jquery.js",
                "~/Scripts/custom/audio-file.jquery.js",
                "~/Scripts/custom/mediaViewer.js",
                "~/Scripts/custom/dividedContent.js",
                "~/Scripts/custom/inputValidationGlobal.js",
                "~/Scripts/custom/inputSelection.js",
                "~/Scripts/custom/localizationHelper.js",
                "~/Scripts/custom/pageMemorizer.js",
                "~/Scripts/custom/helpers.js",
                "~/Scripts/custom/selectepickerHelper.js",
                "~/Scripts/custom/customCheckbox.js",
                "~/Scripts/custom/customRadio.js",
                "~/Scripts/custom/customSelect.js",
                "~/Scripts/custom/customModal.js",
                "~/Scripts/custom/customScrollableTabs.js",
                "~/Scripts/custom/customDropdown.js",
                "~/Scripts/custom/customTypeahead.js",
                "~/Scripts/custom/customToast.js",
                "~/Scripts/custom/customCodebookImport.js",
                "~/Scripts/custom/hideColumnTablesHelper.js",
                "~/Scripts/custom/menuReorder.js",
                "~/Scripts/custom/collapsableFormButtons.js",
                "~/scripts/custom/customDirtyChecker.js",
                "~/scripts/custom/localStorageFilters.js",
                "~/Scripts/custom/ColResize.js",
                "~/Scripts/custom/docTypePermissionCtrl.js",
                "~/Scripts/custom/mobile-menu-settings.component.js",
                "~/Scripts/custom/mobile-menu-settings.jquery.js",
                "~/Scripts/custom/mobile-menu.jquery.js"
            ));

            bundles.Add(new Bundle("~/bundles/invoiceIdent", scriptTransformer).Include(
                "~/Scripts/custom/invoiceIdentsTable.js",
                "~/Scripts/custom/invoiceIdentInput.js"
                ));

            bundles.Add(new Bundle("~/bundles/wizardHelper", scriptTransformer).Include(
                "~/Scripts/custom/wizardHelper.js"));

            bundles.Add(new Bundle("~/bundles/customSignature", scriptTransformer).Include(
                "~/Scripts/custom/customSignature.js"));

            // subjects.js on its own, for pages that need none of the larger bundles already
            // carrying it: product, cashRegister, receivedBills and travelorders.
            bundles.Add(new Bundle("~/bundles/subjects", scriptTransformer).Include(
                "~/Scripts/custom/products/subjects.js"));

            bundles.Add(new Bundle("~/bundles/depositModal", scriptTransformer).Include(
                "~/Scripts/custom/depositModal.js"));

            bundles.Add(new Bundle("~/bundles/fileDisplay", scriptTransformer).Include(
                "~/Scripts/custom/documents/fileDisplay.js"));

            bundles.Add(new Bundle("~/bundles/browserChecker", scriptTransformer).Include(
                "~/Scripts/custom/browserChecker.js"));

            // global-helpers.js alone, the same file that several feature bundles include;
            // rendering this with one of them loads it twice.
            bundles.Add(new Bundle("~/bundles/globalHelpers", scriptTransformer).Include(
                "~/Scripts/custom/global-helpers.js"));

            // Builder and orderer are set in an object initializer before Include is called on the
            // result, which gives the same setup as the custom bundle. The null orderer keeps the
            // stopwatch and touch-punch plugins ahead of timerecords.js, with the other workhours
            // scripts after it.
            bundles.Add(new Bundle("~/bundles/timerecords", scriptTransformer)
            {
                Builder = nullBuilder,
                Orderer = nullOrderer
            }.Include(
                    "~/Scripts/jquery.stopwatch.js",
                    "~/Scripts/jquery.ui.touch-punch.js",
                    "~/Scripts/custom/workhours/timerecords.js",
                    "~/Scripts/custom/workhours/tabs-shared.js",
                    "~/Scripts/custom/workhours/new-record-modal.component.js",
                    "~/Scripts/custom/workhours/time-records-exporter.js"
                ));

            // tabs-shared.js and new-record-modal.component.js are shared with timerecords.
            // tabs-shared.js is also in calculatevacation, calendarrequests and orderCalendar.
            bundles.Add(new Bundle("~/bundles/timeattendance", scriptTransformer)
            .Include(
                "~/Scripts/custom/workhours/attendance.js",
                "~/Scripts/custom/workhours/tabs-shared.js",
                "~/Scripts/custom/workhours/new-record-modal.component.js"
            ));

            // global-script.js comes from the Scripts root, not Scripts/custom, and is listed
            // before global-helpers.js, as it is in the employees bundle.
            bundles.Add(new Bundle("~/bundles/calculatevacation", scriptTransformer).Include(
                "~/Scripts/global-script.js",
                "~/Scripts/custom/global-helpers.js",
                "~/Scripts/custom/workhours/calculatevacation.js",
                "~/Scripts/custom/workhours/tabs-shared.js",
                "~/Scripts/custom/workhours/calculate-vacations-exporter.js"
                ));

            bundles.Add(new Bundle("~/bundles/employees", scriptTransformer).Include(
                 "~/Scripts/custom/employees/employees.js",
                 "~/Scripts/custom/employees/workBook.js",
                 "~/Scripts/custom/employees/personalmap-helpers.js",
                 "~/Scripts/global-script.js",
                 "~/Scripts/custom/global-helpers.js",
                 "~/Scripts/custom/collapse-table.js",
                 "~/Scripts/custom/travelorders/google-map.js"
                 ));

            bundles.Add(new Bundle("~/bundles/calendarrequests", scriptTransformer).Include(
                "~/Scripts/custom/workhours/calendar-requests.js",
                "~/Scripts/custom/workhours/tabs-shared.js"
                ));

            bundles.Add(new Bundle("~/bundles/jobs", scriptTransformer)
            .Include(
                "~/Scripts/custom/products/jobs.js"
            ));

            bundles.Add(new Bundle("~/bundles/dailyWages", scriptTransformer).Include(
                "~/Scripts/custom/global-helpers.js",
                "~/Scripts/custom/products/dailyWages.js"
                ));

            bundles.Add(new Bundle("~/bundles/bills", scriptTransformer)
         .Include(
            "~/Scripts/custom/cashRegister/issuedBillsSum.js"
         ));

            bundles.Add(new Bundle("~/bundles/lpfr", scriptTransformer)
         .Include(
            "~/Scripts/custom/lpfrFiscalization.js"
         ));


            // The manufacturing and services bundles share helpers.js, jquery.stopwatch.js,
            // timerecords.js, global-helpers.js and localStorageFilters.js. timerecords.js and the
            // stopwatch are also in ~/bundles/timerecords, so combining these bundles on one page
            // repeats them.
            bundles.Add(new Bundle("~/bundles/manufacturing", scriptTransformer).Include(
               "~/Scripts/custom/manufacturing/helpers.js",
               "~/Scripts/custom/manufacturing/workOrders.js",
               "~/Scripts/custom/manufacturing/workOrderProcessing.js",
               "~/Scripts/custom/manufacturing/workOrderEditMat.js",
               "~/Scripts/custom/manufacturing/workOrderReceiving.js",
               "~/Scripts/custom/manufacturing/workRegistration.js",
               "~/Scripts/jquery.stopwatch.js",
               "~/Scripts/custom/workhours/timerecords.js",
               "~/Scripts/custom/global-helpers.js",
               "~/scripts/custom/localStorageFilters.js"
            ));

            // Services carries the same shared files as manufacturing and additionally ends with
            // moment.js, the file in ~/bundles/moment.
            bundles.Add(new Bundle("~/bundles/services", scriptTransformer).Include(
              "~/Scripts/custom/manufacturing/helpers.js",
              "~/Scripts/custom/manufacturing/services.js",
              "~/Scripts/custom/manufacturing/servicesProcessing.js",
              "~/Scripts/custom/manufacturing/servicesReceiving.js",
              "~/Scripts/custom/manufacturing/servicesRegistration.js",
              "~/Scripts/custom/manufacturing/servicesMaterials.js",
              "~/Scripts/jquery.stopwatch.js",
              "~/Scripts/custom/workhours/timerecords.js",
              "~/Scripts/custom/global-helpers.js",
              "~/scripts/custom/localStorageFilters.js",
              "~/Scripts/moment.js"
           ));

            // jquery-ui-snap.js is listed first, ahead of tabs-shared.js and the order calendar
            // script.
            bundles.Add(new Bundle("~/bundles/orderCalendar", scriptTransformer).Include(
                "~/Scripts/jquery-ui-snap.js",
                "~/Scripts/custom/workhours/tabs-shared.js",
                "~/Scripts/custom/orders/calendar.js"
            ));

            bundles.Add(new Bundle("~/bundles/googlemaps", scriptTransformer).Include(
                "~/Scripts/custom/travelorders/google-map.js"
            ));

            // Like timerecords, this bundle sets the null builder and orderer in an initializer.
            // global-helpers.js and tablesLogic.js are therefore emitted ahead of travelorders.js,
            // subjects.js and tablesHelper.js, in the listed order.
            bundles.Add(new Bundle("~/bundles/travelorders", scriptTransformer)
            {
                Builder = nullBuilder,
                Orderer = nullOrderer
            }.Include(
                "~/Scripts/custom/global-helpers.js",
                "~/Scripts/custom/tablelogic/tablesLogic.js",
                "~/Scripts/custom/travelorders/travelorders.js",
                "~/Scripts/custom/products/subjects.js",
                "~/Scripts/custom/travelorders/tablesHelper.js"
            ));

            bundles.Add(new Bundle("~/bundles/installments", scriptTransformer).Include(
                "~/Scripts/custom/installments.js"
            ));

            bundles.Add(new Bundle("~/bundles/serialnumbers", scriptTransformer).Include(
                "~/Scripts/custom/serialNumbers/serialNumbersIssue.js"
            ));

            // The settings page script is grouped with the classifications, mailboxes and
            // workflow-overview scripts in one bundle.
            bundles.Add(new Bundle("~/bundles/settings", scriptTransformer).Include(
                "~/Scripts/custom/settings/settings.js",
                "~/Scripts/custom/settings/classifications.js",
                "~/Scripts/custom/settings/mailboxes.js",
                "~/Scripts/custom/settings/workflow-overview.js"
            ));

            // The create bundle lists the two service scripts before the list, idents and create
            // scripts. It already carries inventory-fixed-assets-list.js, which is also the whole
            // of the list bundle below.
            bundles.Add(new Bundle("~/bundles/inventoryFixedAssetsCreate", scriptTransformer).Include(
                "~/Scripts/custom/inventoryFixedAssets/inventory-fixed-assets.service.js",
                "~/Scripts/custom/inventoryFixedAssets/inventory-fixed-assets-ident.service.js",
                "~/Scripts/custom/inventoryFixedAssets/inventory-fixed-assets-list.js",
                "~/Scripts/custom/inventoryFixedAssets/inventory-fixed-assets-idents.js",
                "~/Scripts/custom/inventoryFixedAssets/inventory-fixed-assets-create.js"
           ));

            bundles.Add(new Bundle("~/bundles/inventoryFixedAssetsList", scriptTransformer).Include(
                "~/Scripts/custom/inventoryFixedAssets/inventory-fixed-assets-list.js"
           ));

            bundles.Add(new Bundle("~/bundles/documents", scriptTransformer).Include(
                "~/Scripts/custom/documents/document-iris-def-1000000482.js"
            ));

            // These libraries share one bundle, with jszip.js first and the Jcrop plugin last.
            bundles.Add(new Bundle("~/bundles/libs", scriptTransformer).Include(
                "~/Scripts/jszip.js",
                "~/Scripts/docx-preview.js",
                "~/Scripts/exceljs.min.js",
                "~/Scripts/xlsx-preview.min.js",
                "~/Scripts/jquery.Jcrop.min.js"

            ));
            // This bundle has no transform at all, so the Jcrop stylesheet is served as read from
            // disk, neither minified nor passed through the style transformer.
            bundles.Add(new Bundle("~/bundles/libStyles").Include(
            "~/Content/css/jquery.Jcrop.min.css"));

            // The login pages get a reduced copy of the seltatix core. The core files seltatix.js,
            // seltatix-lang.js and the utils load first, followed by the components that build on them.
            // Most of these overlap with seltatix-js, so a page should render only one of the two
            // bundles.
            bundles.Add(new Bundle("~/bundles/seltatix-login-js", scriptTransformer).Include(
                "~/Scripts/custom/seltatix/seltatix.js",
                "~/Scripts/custom/seltatix/seltatix-lang.js",
                "~/Scripts/custom/seltatix/utils/value.utils.js",
                "~/Scripts/custom/seltatix/utils/iterable.utils.js",
                "~/Scripts/custom/seltatix/utils/async.utils.js",
                "~/Scripts/custom/seltatix/utils/color.utils.js",
                "~/Scripts/custom/seltatix/seltatix-datetime.js",

                "~/Scripts/custom/seltatix/com/input/seltatix-input-selectpicker.component.js",
                "~/Scripts/custom/seltatix/com/seltatix-input.js",
                "~/Scripts/custom/seltatix/com/seltatix-popup.js",

                "~/Scripts/custom/seltatix/com/pa-news/pa-host-upgrade-news.component.js",
                "~/Scripts/custom/pa-host-upgrade-news.jquery.js",
                "~/Scripts/custom/seltatix/com/login/login-user-licence-selection.component.js",
                "~/Scripts/custom/seltatix/com/fa2/fa2-form.component.js",
                "~/Scripts/custom/seltatix/com/fa2/fa2-base.js",
                "~/Scripts/custom/seltatix/com/fa2/fa2-auth.js",

                "~/Scripts/custom/seltatix/com/finder/finder-filters.component.js",
                "~/Scripts/custom/seltatix/com/login/host-support/host-support-sessions-filters.js",
                "~/Scripts/custom/seltatix/com/login/host-support/host-support-sessions-grid.js",
                "~/Scripts/custom/seltatix/com/login/host-support/host-support-sessions.component.js",
                "~/Scripts/custom/seltatix/com/login/host-support/host-support-login.js"
            ));

            // Carries only the second-factor files. fa2-form.component.js and fa2-base.js are also
            // inside seltatix-login-js, so pairing the two bundles on one page loads them twice.
            bundles.Add(new Bundle("~/bundles/seltatix-2fa-js", scriptTransformer)
            .Include(
                "~/Scripts/custom/seltatix/com/fa2/fa2-form.component.js",
                "~/Scripts/custom/seltatix/com/fa2/fa2-base.js",
                "~/Scripts/custom/seltatix/com/fa2/fa2-approve.js"
            ));

            // The full seltatix bundle for the main application. It adds dom.utils.js and the modules,
            // and lists the base files before the components and modules that use them.
            bundles.Add(new Bundle("~/bundles/seltatix-js", scriptTransformer).Include(
                "~/Scripts/custom/seltatix/seltatix.js",
                "~/Scripts/custom/seltatix/seltatix-lang.js",
                "~/Scripts/custom/seltatix/utils/value.utils.js",
                "~/Scripts/custom/seltatix/utils/iterable.utils.js",
                "~/Scripts/custom/seltatix/utils/async.utils.js",
                "~/Scripts/custom/seltatix/utils/color.utils.js",
                "~/Scripts/custom/seltatix/utils/dom.utils.js",
                "~/Scripts/custom/seltatix/seltatix-datetime.js",

                "~/Scripts/custom/seltatix/helper/main-menu-scanner.helper.js",
                "~/Scripts/custom/seltatix/com/input/seltatix-input-selectpicker.component.js",
                "~/Scripts/custom/seltatix/helper/seltatix-select2-multiselect.helper.js",
                "~/Scripts/custom/seltatix/com/seltatix-input.js",
                "~/Scripts/custom/seltatix/com/seltatix-popup.js",
                "~/Scripts/custom/seltatix/com/seltatix-document-viewer.component.js",
                "~/Scripts/custom/seltatix/com/seltatix-attachment-upload-error-message.js",

                "~/Scripts/custom/seltatix/mod/seltatix-excel/seltatix-excel.js",
                "~/Scripts/custom/seltatix/mod/seltatix-aion/seltatix-aion.js",
                "~/Scripts/custom/seltatix/mod/seltatix-excel/seltatix-excel-compiler.js",
                "~/Scripts/custom/seltatix/mod/seltatix-excel/seltatix-excel-style.js",

                "~/Scripts/custom/seltatix/mod/seltatix-camera-capture/seltatix-camera-capture.js",

                "~/Scripts/custom/seltatix/mod/seltatix-iris/seltatix-iris.component.js",
                "~/Scripts/custom/seltatix/mod/seltatix-iris/seltatix-iris.js",

                "~/Scripts/custom/seltatix/com/camera-capture/camera-capture.component.js",
                "~/Scripts/custom/seltatix/com/mobile-menu/mobile-menu-bar.component.js",
                "~/Scripts/custom/seltatix/com/mobile-menu/mobile-menu.component.js",
                "~/Scripts/custom/seltatix/com/finder/finder-filters.component.js",
                "~/Scripts/custom/seltatix/com/finder/finder.component.js",
                "~/Scripts/custom/seltatix/com/finder/finder-popup.js",
                "~/Scripts/custom/seltatix/com/document-metadata/document-metadata-lookup-tpl.js",
                "~/Scripts/custom/seltatix/com/document-metadata/tpl/tpl-ltDobavitelj.js",
                "~/Scripts/custom/seltatix/com/document-metadata/tpl/tpl-ltKupec.js",
                "~/Scripts/custom/seltatix/com/document-metadata/tpl/tpl-ltMNClassification.js",
                "~/Scripts/custom/seltatix/com/document-metadata/tpl/tpl-ltOddelekAct.js",
                "~/Scripts/custom/seltatix/com/document-metadata/tpl/tpl-ltPoslDog.js",
                "~/Scripts/custom/seltatix/com/document-metadata/tpl/tpl-ltSubj.js",
                "~/Scripts/custom/seltatix/com/document-metadata/document-metadata.component.js",
                "~/Scripts/custom/seltatix/com/trace/trace-toggle.component.js",

                "~/Scripts/custom/seltatix/mod/seltatix-employee-list/seltatix-employee-list.js",
                "~/Scripts/custom/seltatix/com/view-switch/view-switch.component.js"
            ));

            // The ident-search table and field scripts come before ident-search.component.js, and
            // the popup script is last.
            bundles.Add(new Bundle("~/bundles/ident-search", scriptTransformer).Include(
                "~/Scripts/custom/seltatix/com/ident-search/ident-search-table.js",
                "~/Scripts/custom/seltatix/com/ident-search/ident-search-stock-table.js",
                "~/Scripts/custom/seltatix/com/ident-search/ident-search-review-table.js",
                "~/Scripts/custom/seltatix/com/ident-search/ident-search-fields.js",
                "~/Scripts/custom/seltatix/com/ident-search/ident-search.component.js",
                "~/Scripts/custom/seltatix/com/ident-search/ident-search-popup.js"
            ));

            // The note-editor component comes first, then its popup, then the jQuery trigger file
            // from Scripts/custom.
            bundles.Add(new Bundle("~/bundles/note-editor", scriptTransformer).Include(
                "~/Scripts/custom/seltatix/com/note-editor/note-editor.component.js",
                "~/Scripts/custom/seltatix/com/note-editor/note-editor-popup.js",
                "~/Scripts/custom/note-editor-popup-trigger.jquery.js"
            ));

            bundles.Add(new Bundle("~/bundles/document-finder", scriptTransformer).Include(
                "~/Scripts/custom/seltatix/mod/seltatix-document-finder/seltatix-document-finder.js"
            ));

            bundles.Add(new Bundle("~/bundles/task-chat-comment", scriptTransformer).Include(
                "~/Scripts/custom/seltatix/com/task-chat-comment/task-chat-comment.component.js",
                "~/Scripts/custom/seltatix/com/task-chat-comment/task-chat-comment-popup.js"
            ));

            // Forcing EnableOptimizations on makes the framework serve each bundle as one
            // combined, transformed response even when the application runs with debug
            // compilation. It is also the condition under which UseCdn takes effect for bundles
            // that have a CDN path.
            BundleTable.EnableOptimizations = true;
        }
    }
}
