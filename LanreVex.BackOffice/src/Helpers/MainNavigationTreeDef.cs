/*
 * Computes per-user navigation state once and builds the whole menu tree from it. Define must run
 * first: it fills the cached granule flags and licence from AuthInfo and the current user. It then
 * builds the root, whose section definitions each receive this instance and read those flags while
 * defining their items. The returned model wraps the root, a children lookup built from it, and
 * copies of most of the flags.
 */
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Enums;
using static LanreVex.BackOffice.Enums.LicenseTypes;
using LanreVex.BackOffice.Models;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Helpers
{
    public class MainNavigationTreeDef
    {
        /// <summary>
        /// Section definitions run their permission checks through this, via TreeDef.AuthInfo.
        /// </summary>
        public IAuthInfo AuthInfo { get; private set; }

        #region Sacuvane vrednosti

        /// <summary>
        /// These fields hold 0 and false until Define runs, and section definitions read them
        /// through the getters below.
        /// </summary>
        private int _granulesCount;

        public int GranulesCount
        {
            get { return _granulesCount; }
        }

        private bool _hasAnyGranule;

        public bool HasAnyGranule
        {
            get { return _hasAnyGranule; }
        }

        private bool _hasDashboardGranule;

        public bool HasDashboardGranule
        {
            get { return _hasDashboardGranule; }
        }

        private bool _hasInventoryFixedAssetsGranule;

        public bool HasInventoryFixedAssetsGranule
        {
            get { return _hasInventoryFixedAssetsGranule; }
        }

        private bool _hasWorkRosterGranule;

        public bool HasWorkRosterGranule
        {
            get { return _hasWorkRosterGranule; }
        }

        private bool _hasTravelOrdersGranule;

        public bool HasTravelOrdersGranule
        {
            get { return _hasTravelOrdersGranule; }
        }

        private bool _hasB2BGranule;

        public bool HasB2BGranule
        {
            get { return _hasB2BGranule; }
        }

        private bool _hasDocumentTasksGranule;

        public bool HasDocumentTasksGranule
        {
            get { return _hasDocumentTasksGranule; }
        }
        private bool _hasInventoryGranule;

        public bool HasInventoryGranule
        {
            get { return _hasInventoryGranule; }
        }
        private bool _hasServiceFieldGranule;

        public bool HasServiceFieldGranule
        {
            get { return _hasServiceFieldGranule; }
        }

        /// <summary>
        /// The licence and the document-tasks flag are available to section definitions but are not
        /// copied into the returned tree model.
        /// </summary>
        private LicenseType _licence;

        public LicenseType License
        {
            get { return _licence; }
        }

        #endregion

        public MainNavigationTreeDef(IAuthInfo authInfo)
        {
            AuthInfo = authInfo;
        }

        /// <summary>
        /// The flags must be set before DefineRoot is called, because each section's Define reads
        /// them.
        /// </summary>
        public MainNavigationTreeModel Define()
        {
            // HasAnyGranule reflects the count of all active granules. Each specific flag below is
            // checked separately by its code. Example: a user whose only active granule is "GR_TO"
            // gets HasAnyGranule true and HasTravelOrdersGranule true, with every other specific
            // flag false.
            _granulesCount = GranulesHelper.GetAllActiveGranules(AuthInfo).Count;
            _hasAnyGranule = _granulesCount > 0;
            _hasDashboardGranule = AuthInfo.HasGranule("GR_BI");
            _hasInventoryFixedAssetsGranule = AuthInfo.HasGranule("GR_IOS");
            _hasWorkRosterGranule = AuthInfo.HasGranule("GR_WR");
            _hasTravelOrdersGranule = AuthInfo.HasGranule("GR_TO");
            _hasB2BGranule = AuthInfo.HasGranule("GR_B2B");
            _hasDocumentTasksGranule = AuthInfo.HasGranule("GR_DT");
            _hasInventoryGranule = AuthInfo.HasGranule("GR_IN");
            _hasServiceFieldGranule = AuthInfo.HasGranule("GR_ST");
            // The licence comes from the current user rather than from AuthInfo.
            _licence = CurrentUser.LicenseType();

            var defRoot = DefineRoot();

            return new MainNavigationTreeModel(
                defRoot,
                MainNavigationTreeModel.ChildrenLookup(defRoot),
                _granulesCount,
                _hasAnyGranule,
                _hasDashboardGranule,
                _hasInventoryFixedAssetsGranule,
                _hasWorkRosterGranule,
                _hasTravelOrdersGranule,
                _hasB2BGranule,
                _hasInventoryGranule,
                _hasServiceFieldGranule);
        }

        /// <summary>
        /// The root is always granted, carries no link or licences, and lists the top-level
        /// sections in menu order. Each section is defined with this instance. The fixed-assets
        /// section is built with DefineWithGranules instead of Define.
        /// </summary>
        private MainNavigationItemModel DefineRoot()
        {
            return new MainNavigationItemModel
            (
                MainNavigationItemId.Root,
                true,
                null,
                null,
                null,
                null,
                null,
                new List<MainNavigationItemModel>
                {
                    new MainNavigationDashboardDef(this).Define(),
                    new MainNavigationMaterialBusinessDef(this).Define(),
                    new MainNavigationOrdersDef(this).Define(),
                    new MainNavigationCashRegisterDef(this).Define(),
                    new MainNavigationWholesaleDef(this).Define(),
                    new MainNavigationTransferDef(this).Define(),
                    new MainNavigationInventoryDef(this).Define(),
                    new MainNavigationPriceChangeDef(this).Define(),
                    new MainNavigationMoneyDef(this).Define(),
                    new MainNavigationInventoryFixedAssetsDef(this).DefineWithGranules(),
                    new MainNavigationHumanResourcesDef(this).Define(),
                    new MainNavigationManufacturingDef(this).Define(),
                    new MainNavigationDocumentsTasksDef(this).Define(),
                    new MainNavigationManufacturingServicesDef(this).Define(),
                    new MainNavigationReportsDef(this).Define(),
                    new MainNavigationMasterDataDef(this).Define(),
                    new MainNavigationSettingsDef(this).Define()
                });
        }
    }

}
