/*
 * Builds the Documents/Tasks menu group with one child for documents and one for tasks, each gated
 * separately. The parent is granted when either child is, and its link moves to the task list when
 * only tasks are allowed. Parent and both children share the standard licences plus WP.
 */
using LanreVex.BackOffice.Enums;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Models;
using static LanreVex_Data.Localizations.Localizer;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Helpers
{
    public class MainNavigationDocumentsTasksDef : MainNavigationItemDef
    {
        public MainNavigationDocumentsTasksDef(MainNavigationTreeDef treeDef) : base(treeDef)
        {
        }

        public override MainNavigationItemModel Define()
        {
            // Documents are allowed when no granule is active, or when a work roster, document
            // tasks or B2B granule is present. The "SIFMNEMODOCS" check must also pass.
            var isDocumentAuthorized =
                 (!TreeDef.HasAnyGranule || TreeDef.HasWorkRosterGranule || TreeDef.HasDocumentTasksGranule || TreeDef.HasB2BGranule) &&
                 TreeDef.AuthInfo.CanAccess("SIFMNEMODOCS");

            var isTaskAuthorized =
                 (!TreeDef.HasAnyGranule || TreeDef.HasWorkRosterGranule || TreeDef.HasDocumentTasksGranule) &&
                 TreeDef.AuthInfo.CanAccess("TODO");

            #region Definicije stavki top navigacije

            #region Documents

            // The parent link defaults to the documents list.
            var topActionTask = new MainNavigationControllerAction("Documents", "Index");

            // Example: tasks allowed, documents denied. Without this switch the parent would link
            // to Documents/Index, which this user is not granted.
            if (isTaskAuthorized && !isDocumentAuthorized)
            {
                topActionTask = new MainNavigationControllerAction("Task", "Index");
            }

            // One licence list is reused by the parent and both children.
            var licencesDocument = LicenseHelper.StandardLicencesPlus(LicenseType.WP);

            var documnetNav = new MainNavigationItemModel
            (
                MainNavigationItemId.DocumentsTasks,
                isDocumentAuthorized || isTaskAuthorized,
                null,
                topActionTask.Controller,
                topActionTask.Action,
                null,
                licencesDocument,
                new List<MainNavigationItemModel>
                {
                    new MainNavigationItemModel
                    (
                        MainNavigationItemId.DocumentsIndex,
                        isDocumentAuthorized,
                        null,
                        "Documents",
                        "Index",
                        null,
                        licencesDocument,
                        null
                    ),
                    new MainNavigationItemModel
                    (
                        MainNavigationItemId.TasksIndex,
                        isTaskAuthorized,
                        null,
                        "Task",
                        "Index",
                        null,
                        licencesDocument,
                        null
                    )
                }
            );
            #endregion

            return documnetNav;

            #endregion
        }
    }
}
