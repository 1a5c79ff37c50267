/*
 * Declares work book records for a worker: reading, saving in bulk, creating, updating and
 * deleting work experiences, a length-of-service calculation, and cause and benefit lookups.
 * Single experiences are passed as whole objects, while deletion needs only the worker and id.
 */
using System.Collections.Generic;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Contracts.Common;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface IWorkBookV2Service
    {
        public void SaveWorkerExperiences(List<EmployeeWorkExperience> experiences);

        public IEnumerable<EmployeeWorkExperience> GetWorkBookRecords(string worker);

        public IEnumerable<Select2Response> GetBenefitedExperinecesInc();
        public EmployeeWorkExperience UpdateWorkerExperience(EmployeeWorkExperience experience);
        /// <summary>
        /// Returns bool rather than the deleted record.
        /// </summary>
        public bool DeleteWorkerExperience(string worker, int id);
        public EmployeeWorkExperience CreateWorkerExperience(EmployeeWorkExperience experience);

        /// <summary>
        /// Takes a single experience and returns its LOSCalculation.
        /// </summary>
        public LOSCalculation CalculateExperienceLOS(EmployeeWorkExperience experience);

        /// <summary>
        /// These lookups take a search string defaulting to null, while GetBenefitedExperinecesInc
        /// takes none.
        /// </summary>
        public IEnumerable<Select2Response> GetEntranceCauses(string search = null);
        public IEnumerable<Select2Response> GetCeaseCauses(string search = null);
        public IEnumerable<BenefitedExperienceLookupItems> GetBenefitedExperineces(string search = null);
    }
}
