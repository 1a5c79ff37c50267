/*
 * Chooses between the SE and MF status sets according to the product type.
 */
using LanreVex.BackOffice.Models;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Enums
{
    public class WorkOrderStatus
    {
        /// <summary>
        /// Only an exact, case-sensitive "SE" selects the SE set; "se", null or any other value
        /// falls to the MF set. So "I" means Reserved unless prodType is "SE", where it means
        /// FinishedSE.
        /// </summary>
        public static string ToString(string data, string prodType)
        {
            return prodType == "SE" ? WorkOrderSEStatus.ToString(data) : WorkOrderMFStatus.ToString(data);
        }

        public static List<DropdownModel> GetStatusLookup(string prodType)
        {
            return prodType == "SE" ? WorkOrderSEStatus.StatusSELookup : WorkOrderMFStatus.StatusMFLookup;
        }
    }
}
