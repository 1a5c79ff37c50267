/*
 * Defines a search request by text and department, and the cost driver record itself. The record
 * carries identity, descriptive and status strings, optional start and end dates, people by name
 * plus one integer person id, a nested object of extra fields and four string lists of related
 * parties.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class SearchCostDrvRequest
    {
        public string Search { get; set; }

        public string Department { get; set; }
    }

    public class PaCostDrv
    {
        public string CostDrv { get; set; }

        public string CostDrvView { get; set; }

        public string Name { get; set; }

        public string Department { get; set; }

        public string Consignee { get; set; }

        public string Classif { get; set; }

        public string Status { get; set; }

        public string StatusName { get; set; }

        public string Note { get; set; }

        public DateTime? DateStart { get; set; }

        public DateTime? DateEnd { get; set; }

        public string SuprCostDrv { get; set; }

        public string ResponsiblePerson { get; set; }

        public string Witness { get; set; }

        public string Expert { get; set; }

        public int ResponsiblePersonId { get; set; }

        /// <summary>
        /// Null when no extra fields are sent.
        /// </summary>
        public PaCostDrvTm CostDrvTmAdditionalFields { get; set; }

        /// <summary>
        /// Each of these four lists is null, not empty, until assigned.
        /// </summary>
        public List<string> CostDrvTmCustomers { get; set; }

        public List<string> CostDrvTmOppositeParties { get; set; }

        public List<string> CostDrvTmRepresentatives { get; set; }

        public List<string> CostDrvTmParticipants { get; set; }
    }
}
