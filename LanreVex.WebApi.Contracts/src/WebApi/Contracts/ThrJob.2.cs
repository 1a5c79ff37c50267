using System;
using System.ComponentModel.DataAnnotations;
using LanreVex.WebApi.Common;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Create model for employee
    /// A model for adding an employee to the Thr table in the database pantheon.
    /// </summary>
    public class ThrJob
    {
        /// <summary>
        /// Employee first name
        /// Non- mandatory
        /// String
        /// </summary>
        public string acName { get; set; }
        /// <summary>
        /// Employee last name
        /// Non - mandatory
        /// String
        /// </summary>
        public string acName2 { get; set; }
        /// <summary>
        /// Department ID
        /// Id in the central table Qclass where we define departments in the company structure.
        /// Non-mandatory
        /// Int
        /// </summary>
        public int anQId { get; set; }
        /// <summary> 
        /// Job Code
        /// First two digits indicate qualification level.
        /// The third digit indicates the complexity of the job.
        /// Fourth and fifth are a detail specifying the job more accurately.
        /// Code has to be unique.
        /// </summary>
        public string acDeptId { get; set; }
        /// <summary>
        /// Is Active
        /// Indicates if the job is active or not.
        /// Values "1" or "0".
        /// </summary>
        public string acActive { get; set; }
        /// <summary>
        /// Id of superior.
        /// Non-mandatory
        /// </summary>
        public string acNameSuperior { get; set; }
    }
}
