/*
 * Declares per-document-type working place settings keyed by the doc type qid: the default fiscal
 * device per machine name, and the default report.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IDocTypeWorkingPlaceManager
    {
        /// <summary>
        /// fiscalDeviceId is nullable, so a null value is accepted by the signature.
        /// </summary>
        void UpdateDefaultFiscalDevice(int docTypeQid, int? fiscalDeviceId, string machineName);

        void UpdateDefaultReportByDocTypeQid(int anQid, string defaultReport);

        TPaSetDocTypeWorkingPlace GetByDocTypeQid(int anQid);
    }
}
