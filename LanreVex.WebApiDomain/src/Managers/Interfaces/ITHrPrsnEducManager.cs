using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Updates and deletes a person's education entries.
    /// </summary>
    public interface ITHrPrsnEducManager
    {
        /// <summary>
        /// Writes the changed education entry and returns the stored row.
        /// </summary>
        THrPrsnEduc Update(THrPrsnEduc prsnEduc);

        /// <summary>
        /// Delete education for person
        /// </summary>
        /// <param name="worker">Employee code</param>
        /// <param name="educationId">Education ID</param>
        void Delete(string worker, int educationId);
    }
}
