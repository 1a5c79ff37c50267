using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface IDocTypeWorkingPlaceManager
{
    /// <summary>
    /// A null device id is allowed, and the default is stored per machine name.
    /// </summary>
    void UpdateDefaultFiscalDevice(int docTypeQid, int? fiscalDeviceId, string machineName);

    void UpdateDefaultReportByDocTypeQid(int anQid, string defaultReport);
    
    /// <summary>
    /// Workplace settings are keyed by the qid of the document type.
    /// </summary>
    IQueryable<TPaSetDocTypeWorkingPlace> GetByDocTypeQid(int anQid);
}
