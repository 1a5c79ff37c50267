/*
 * Groups a worker id and a contact string with sequences of residences and contact addresses.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class EmployeeContactData
    {
        public string WorkerCodeId { get; set; }

        public string SubjectContact { get; set; }

        public IEnumerable<PersonResidence> Residences { get; set; }

        public IEnumerable<SubjectContactAddress> ContactAddresses { get; set; }

        /// <summary>
        /// Both collections start as empty lists, so a fresh instance can be enumerated without
        /// null checks.
        /// </summary>
        public EmployeeContactData()
        {
            Residences = new List<PersonResidence>();
            ContactAddresses = new List<SubjectContactAddress>();
        }
    }
}
