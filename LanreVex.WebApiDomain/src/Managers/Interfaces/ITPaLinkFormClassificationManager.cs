using LanreVex.WebApiDomain.Models;
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Links between forms and classifications.
    /// </summary>
    public interface ITPaLinkFormClassificationManager
    {
        /// <summary>
        /// Get form classification
        /// </summary>
        /// <returns>Form classification</returns>
        IQueryable<TPaLinkFormClassification> Get();
    }
}
