/*
 * Answers an order delete check through separate boolean flags plus related keys; every flag is
 * false unless set, and DocumentPlanItems is null rather than empty unless it is filled.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class CanDeleteOrderResponse
    {
        public string AcKey { get; set; }

        public bool ShowError { get; set; }

        public bool HasCashExpenditureOrTransfer { get; set; }

        public bool MissingDeletePermission { get; set; }

        public bool HasLinkMnemoOrder { get; set; }

        public bool HasWorkOrder { get; set; }

        public string WorkOrderAcKey { get; set; }

        public bool DocumentAddedToThePlan { get; set; }

        public List<PaPlanItemSi> DocumentPlanItems { get; set; }

        public bool DocumentAddedToDispatchList { get; set; }

        public bool DocumentAddedToDispatchListWithoutQuantity { get; set; }

        public bool IsLastDoc { get; set; }
    }

    /// <summary>
    /// Identifies one plan item by key, display key and integer number.
    /// </summary>
    public class PaPlanItemSi
    {
        public string AcKey { get; set; }

        public string AcKeyView { get; set; }

        public int AnNo { get; set; }
    }
}
