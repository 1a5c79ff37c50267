/*
 * Carries one worker's contact data, with residences and contact addresses as collections.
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
        /// Both collections start as empty lists, so a new instance reads none as null until a
        /// setter assigns null.
        /// </summary>
        public EmployeeContactData()
        {
            Residences = new List<PersonResidence>();
            ContactAddresses = new List<SubjectContactAddress>();
        }
    }
}
