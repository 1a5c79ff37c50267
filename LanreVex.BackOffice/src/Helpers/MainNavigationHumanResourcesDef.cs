/*
 * Builds the human-resources entry of the main navigation tree and its child entries, deciding for
 * each whether it is granted from the permission codes checked through TreeDef.AuthInfo and from
 * the granule flags on TreeDef. Define picks one of two builders by licence type. The CM builder
 * grants children inline and makes the first granted child the parent's target. The standard
 * builder first derives grant flags, then uses them both to pick the parent's default controller
 * action and to decide which children show. Both builders read TreeDef and return a new model tree
 * on each call.
 */
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace LanreVex.BackOffice.Helpers
{
    public class MainNavigationHumanResourcesDef : MainNavigationItemDef
    {
        public MainNavigationHumanResourcesDef(MainNavigationTreeDef treeDef): base(treeDef)
        {
        }

        /// <summary>
        /// Only the CM licence gets the reduced menu; every other licence value falls through to
        /// the standard menu.
        /// </summary>
        public override MainNavigationItemModel Define()
        {
            if (TreeDef.License == LicenseTypes.LicenseType.CM)
            {
                return DefineCM();
            }
            else
            {
                return DefineStandard();
            }
        }
        /// <summary>
        /// Grants are worked out in three layers: raw permission flags first, then the parent's
        /// default action chosen from those flags in priority order, then per-child flags masked by
        /// which granules are present.
        /// </summary>
        public MainNavigationItemModel DefineStandard()
        {
            // True when any one of the five codes is accessible; it serves as the time-records
            // index grant under the work-roster granule and as one of the default-action choices.
            var hasEmployeesProbationGranting = TreeDef.AuthInfo.CanAccess("HRKEDLVCDELCAS")
                || TreeDef.AuthInfo.CanAccess("HRKEDLVCDELCASPLAN")
                || TreeDef.AuthInfo.CanAccess("HRKEDLVCDELCASDEJ")
                || TreeDef.AuthInfo.CanAccess("HRKEDLVCDOPUSTPODATKI")
                || TreeDef.AuthInfo.CanAccess("HRKEDLVCDOPUSTPREGLED");

            // Access and update rights on the two travel-order codes are read once here; the
            // travel-order grants below combine them differently depending on whether the
            // travel-orders granule is present.
            bool ras = TreeDef.AuthInfo.CanAccess("DENARPNSS");
            bool obr = TreeDef.AuthInfo.CanAccess("DENARPOTNAL");
            bool rasEdit = TreeDef.AuthInfo.CanUpdate("DENARPNSS");
            bool obrEdit = TreeDef.AuthInfo.CanUpdate("DENARPOTNAL");

            // Grant of the parent entry itself. The first disjunct grants it for a roster or
            // travel-orders granule without checking any code, e.g. HasAnyGranule and
            // HasTravelOrdersGranule true with no codes yields true. With granules but neither of
            // those two, both disjuncts are false, so only with no granules does the result rest
            // on the code checks.
            var timeRecordsGranted = (TreeDef.HasAnyGranule && (TreeDef.HasWorkRosterGranule || TreeDef.HasTravelOrdersGranule)) || ((!TreeDef.HasAnyGranule || TreeDef.HasTravelOrdersGranule || TreeDef.HasWorkRosterGranule) &&
                ((TreeDef.AuthInfo.CanAccess("HRKE")
                    || TreeDef.AuthInfo.CanAccess("HRKEDELAVCISS")
                    || TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDELCASPLAN")
                    || TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDELCASDEJ")
                    || TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDOPUSTPODATKI")
                    || TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDOPUSTPREGLED")
                    || TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDOPUSTPODATKIBRISI")
                    || TreeDef.AuthInfo.TimeRecordsRequestsAccess())
                || hasEmployeesProbationGranting
                || TreeDef.AuthInfo.CanAccess("HRKEDLVCDOPUSTPODATKIBRISI")
                || TreeDef.AuthInfo.CanAccess("DENARPOTNAL") || ras));

            // Always false under the work-roster granule; otherwise "HRKEDELAVCISS" grants it
            // alone, while "HRKEDELAVCI" counts only when no granule is present.
            bool employeesIndexIsGranted = !TreeDef.HasWorkRosterGranule && (
                (!TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("HRKEDELAVCI")) ||
                TreeDef.AuthInfo.CanAccess("HRKEDELAVCISS"));

            // Under the work-roster granule only "HRKEDELAVCISS" opens the own-employee page, so
            // that page can be granted there while the index never is.
            bool employeeIsGranted = TreeDef.HasWorkRosterGranule ? TreeDef.AuthInfo.CanAccess("HRKEDELAVCISS") : employeesIndexIsGranted;

            bool timeRecordsIndexIsGranted = TreeDef.HasWorkRosterGranule ? hasEmployeesProbationGranting :
                 !TreeDef.HasAnyGranule && (TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDELCAS") || TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDELCASPLAN") ||
                 TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDELCASDEJ") || TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDOPUSTPODATKI") ||
                 TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDOPUSTPREGLED") || hasEmployeesProbationGranting);

            // In the roster branch && binds before ||, so own access grants alone and access to
            // others counts only when the person is flagged as leader only. Without the roster
            // granule, any other granule makes it false.
            var evaluationsIndexIsGranted = TreeDef.HasWorkRosterGranule ?
                TreeDef.AuthInfo.EvaluationsOwnAccess() || (TreeDef.AuthInfo as Authorization.AuthInfo).UserPersonSettings.PersonOnlyLeader && TreeDef.AuthInfo.EvaluationsOthersAccess() :
                (!TreeDef.HasAnyGranule && (TreeDef.AuthInfo.EvaluationsOwnAccess() || TreeDef.AuthInfo.EvaluationsOthersAccess()));

            // Under the travel-orders granule only read access to "DENARPNSS" counts; with no
            // granule either code suffices; with only other granules it is false.
            var travelOrdersCreateIsGranted = TreeDef.HasTravelOrdersGranule ? ras :
                !TreeDef.HasAnyGranule && (TreeDef.AuthInfo.CanAccess("DENARPOTNAL") || TreeDef.AuthInfo.CanAccess("DENARPNSS"));

            // Same pattern as creation but on update rights; it picks the travel-orders parent
            // target and grants the create child.
            var transLimitEditIsGranted = TreeDef.HasTravelOrdersGranule ? rasEdit :
             !TreeDef.HasAnyGranule && (obrEdit || rasEdit);

            var travelOrdersIndexIsGranted = (!TreeDef.HasAnyGranule || TreeDef.HasTravelOrdersGranule) && (TreeDef.AuthInfo.CanAccess("DENARPNSS") || TreeDef.AuthInfo.CanAccess("DENARPOTNAL"));
            bool timeRecordsCreateIsGranted = TreeDef.HasWorkRosterGranule ? TreeDef.AuthInfo.CanAccess("HRKEDLVCIZOBRAZBA") :
                !TreeDef.HasAnyGranule && (TreeDef.AuthInfo.CanAccess("HRKEDLVCIZOBRAZBA") || TreeDef.AuthInfo.CanAccess("HRKEDELAVCIIZOBRAZBA"));

            // Starting target of the parent; the branches below may replace it, and if none fires
            // it stays the employees index even when that index is not granted.
            var defaulEmployeesAction = new MainNavigationControllerAction("Employees", Actions.Employees.INDEX, null);
            // With edit rights the travel-orders entry opens the create page, otherwise the list.
            var defaulTravelOrdersAction = new MainNavigationControllerAction(transLimitEditIsGranted ? "TravelOrderAllData" : "TravelOrders", transLimitEditIsGranted ? Actions.TravelOrderAllData.CREATE : Actions.TravelOrders.INDEX, null);

            // Child grants start false so that a granule set with neither roster nor travel orders
            // leaves every child hidden.
            bool employeesIndexGrantedInDefault = false;
            bool employeeGrantedInDefault = false;
            bool timeRecordsIndexGrantedInDefault = false;
            bool evaluationsIndexGrantedInDefault = false;
            bool travelOrdersCreateGrantedInDefault = false;
            bool timeRecordsCreateGrantedInDefault = false;
            // Because employeesIndexIsGranted is always false under the roster granule, the first
            // branch there reduces to the own-employee grant.
            if (TreeDef.HasAnyGranule)
            {
                // Branch order sets priority: own employee page first, then time records, then
                // travel-order creation, then the travel-order list.
                if (TreeDef.HasWorkRosterGranule && employeeIsGranted && employeesIndexIsGranted == false)
                {
                    // The route id is the worker code returned by AuthInfo, the same value the
                    // own-employee child uses.
                    defaulEmployeesAction = new MainNavigationControllerAction("Employees", Actions.Employees.EDIT, new { id = TreeDef.AuthInfo.WorkerCode() });
                }
                else if (TreeDef.HasWorkRosterGranule && hasEmployeesProbationGranting)
                {
                    defaulEmployeesAction = new MainNavigationControllerAction("TimeRecords", Actions.TimeRecords.INDEX, null);
                }
                else if (TreeDef.HasTravelOrdersGranule && ras)
                {
                    defaulEmployeesAction = new MainNavigationControllerAction("TravelOrderAllData", Actions.TravelOrderAllData.CREATE, null);
                }
                else if (TreeDef.HasTravelOrdersGranule && travelOrdersIndexIsGranted)
                {
                    defaulEmployeesAction = new MainNavigationControllerAction("TravelOrders", Actions.TravelOrders.INDEX, null);
                }
            }
            else
            {
                // Without granules the fallback runs only when the employees index is denied,
                // trying time records, evaluations, travel-order creation and education in that
                // order; the education page is guarded by timeRecordsCreateIsGranted here and in
                // its child entry.
                if (employeesIndexIsGranted == false)
                {

                    if (timeRecordsIndexIsGranted)
                    {
                        defaulEmployeesAction = new MainNavigationControllerAction("TimeRecords", Actions.TimeRecords.INDEX, null);
                    }
                    else if (evaluationsIndexIsGranted)
                    {
                        defaulEmployeesAction = new MainNavigationControllerAction("Evaluation", Actions.Evaluation.INDEX, null);
                    }
                    else if (travelOrdersCreateIsGranted)
                    {
                        defaulEmployeesAction = new MainNavigationControllerAction("TravelOrderAllData", Actions.TravelOrderAllData.CREATE, null);
                    }
                    else if (timeRecordsCreateIsGranted)
                    {
                        defaulEmployeesAction = new MainNavigationControllerAction("Education", Actions.Education.INDEX, null);
                    }

                }
            }
            // Masks the derived flags to the granules present. Example: travel-orders granule only
            // plus "HRKEDELAVCISS" access gives employeesIndexIsGranted true, but ANDing with the
            // absent roster granule hides the employees index.
            if (!TreeDef.HasAnyGranule)
            {
                employeesIndexGrantedInDefault = employeesIndexIsGranted;
                employeeGrantedInDefault = employeeIsGranted;
                timeRecordsIndexGrantedInDefault = timeRecordsIndexIsGranted;
                evaluationsIndexGrantedInDefault = evaluationsIndexIsGranted;
                travelOrdersCreateGrantedInDefault = travelOrdersCreateIsGranted;
                timeRecordsCreateGrantedInDefault = timeRecordsCreateIsGranted;
            }
            else if (TreeDef.HasWorkRosterGranule || TreeDef.HasTravelOrdersGranule)
            {
                employeesIndexGrantedInDefault = employeesIndexIsGranted && TreeDef.HasWorkRosterGranule;
                employeeGrantedInDefault = employeeIsGranted && TreeDef.HasWorkRosterGranule;
                timeRecordsIndexGrantedInDefault = timeRecordsIndexIsGranted && TreeDef.HasWorkRosterGranule;
                evaluationsIndexGrantedInDefault = evaluationsIndexIsGranted && TreeDef.HasWorkRosterGranule;
                travelOrdersCreateGrantedInDefault = travelOrdersCreateIsGranted && TreeDef.HasTravelOrdersGranule;
                timeRecordsCreateGrantedInDefault = timeRecordsCreateIsGranted && TreeDef.HasWorkRosterGranule;
            }

            // One licence list is shared by the parent and every child built here.
            var licences = LicenseHelper.StandardLicencesPlus(LicenseTypes.LicenseType.WT);

            // The parent is granted by timeRecordsGranted rather than by any child flag, so it can
            // show with every child hidden, e.g. under the roster granule with no codes. The
            // travel-orders child is shown by the masked creation flag, while its two sub-entries
            // use the unmasked edit and list grants.
            return new MainNavigationItemModel(Enums.MainNavigationItemId.HumanResources, timeRecordsGranted, null, defaulEmployeesAction.Controller,  defaulEmployeesAction.Action, defaulEmployeesAction.RouteParams, licences,
                 new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel(Enums.MainNavigationItemId.EmployeesIndex, employeesIndexGrantedInDefault, null, Controllers.Employees, Actions.Employees.INDEX, null, licences, null),

                    new MainNavigationItemModel(Enums.MainNavigationItemId.EmployeeIndex, employeeGrantedInDefault, null, Controllers.Employees, Actions.Employees.EDIT, new { id = TreeDef.AuthInfo.WorkerCode() }, licences, null),

                    new MainNavigationItemModel(Enums.MainNavigationItemId.TimeRecordsIndex, timeRecordsIndexGrantedInDefault, null, Controllers.TimeRecords, Actions.TimeRecords.INDEX, null, licences, null),

                    new MainNavigationItemModel(Enums.MainNavigationItemId.EvaluationIndex, evaluationsIndexGrantedInDefault, null, Controllers.Evaluation, Actions.Evaluation.INDEX, null, licences, null),

                    new MainNavigationItemModel(Enums.MainNavigationItemId.TravelOrdersIndex, travelOrdersCreateGrantedInDefault, null, defaulTravelOrdersAction.Controller, defaulTravelOrdersAction.Action, null, licences, new List<MainNavigationItemModel>
                    {
                        new MainNavigationItemModel(Enums.MainNavigationItemId.TravelOrdersCreate, transLimitEditIsGranted, null, Controllers.TravelOrderAllData, Actions.TravelOrderAllData.CREATE, null, licences, null),
                        new MainNavigationItemModel(Enums.MainNavigationItemId.TravelOrdersIndex, travelOrdersIndexIsGranted, null, Controllers.TravelOrders, Actions.TravelOrders.INDEX, null, licences, null)
                    }),
                    new MainNavigationItemModel(Enums.MainNavigationItemId.EducationIndex, timeRecordsCreateGrantedInDefault, null, Controllers.Education, Actions.Education.INDEX, null,licences, null)
            });
        }

        /// <summary>
        /// Each child's grant is an inline expression, and the parent is always granted.
        /// </summary>
        public MainNavigationItemModel DefineCM()
        {
            // Unlike the standard menu, the parent and children here carry only the CM licence.
            List<LicenseTypes.LicenseType> licences = new List<LicenseTypes.LicenseType>
            {
                LicenseTypes.LicenseType.CM
            };
            // List order is the priority for the parent's default target. The employees grant
            // parses as (no granule and "HRKEDELAVCI") or "HRKEDELAVCISS"; tasks need no granule,
            // roster or document-tasks; jobs need no granule at all.
            var children = new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel(Enums.MainNavigationItemId.EmployeesIndex,
                        !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("HRKEDELAVCI") || TreeDef.AuthInfo.CanAccess("HRKEDELAVCISS"), null,
                        Controllers.Employees,
                        Actions.Employees.INDEX,
                        null,
                        licences, null),

                    new MainNavigationItemModel(Enums.MainNavigationItemId.TimeRecordsIndex,
                        (!TreeDef.HasAnyGranule || TreeDef.HasWorkRosterGranule) && (
                            TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDELCAS") ||
                            TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDELCASPLAN") ||
                            TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDELCASDEJ") ||
                            TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDOPUSTPODATKI") ||
                            TreeDef.AuthInfo.CanAccess("HRKEDELAVCIDOPUSTPREGLED")||
                            TreeDef.AuthInfo.CanAccess("HRKEDLVCDELCAS")||
                            TreeDef.AuthInfo.CanAccess("HRKEDLVCDELCASPLAN")), null,
                        Controllers.TimeRecords,
                        Actions.TimeRecords.INDEX,
                        null,
                        licences, null),

                    new MainNavigationItemModel(Enums.MainNavigationItemId.TravelOrdersCreate, 
                     ( !TreeDef.HasAnyGranule || TreeDef.HasTravelOrdersGranule ) && (TreeDef.AuthInfo.CanAccess("DENARPOTNAL") || TreeDef.AuthInfo.CanAccess("DENARPNSS")), null, Controllers.TravelOrderAllData, Actions.TravelOrderAllData.CREATE, null, licences, null),

                    new MainNavigationItemModel(Enums.MainNavigationItemId.TasksIndex, (!TreeDef.HasAnyGranule || TreeDef.HasWorkRosterGranule || TreeDef.HasDocumentTasksGranule) && TreeDef.AuthInfo.CanAccess("TODO"), null,  Controllers.Task, Actions.Task.INDEX, null,licences, null),
                    new MainNavigationItemModel(Enums.MainNavigationItemId.JobsIndex, !TreeDef.HasAnyGranule && TreeDef.AuthInfo.CanAccess("SIF"), null,  Controllers.Jobs, Actions.Jobs.INDEX, null, licences, null)

                };

            // First granted child in list order, or null when none is granted.
            var defaultChild = children.Where(x => x.IsGranted).FirstOrDefault();

            // With no granted child the parent still shows, and the null-conditional leaves its
            // controller and action null.
            return new MainNavigationItemModel(Enums.MainNavigationItemId.HumanResources, true, null, defaultChild?.Controller, defaultChild?.ControllerAction, null, licences, children);
        }
    }
}
