/*
 * Single lookup returning a TPaSerialDocNoBgnew record for a document type string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISerialDocNoBgnewManager
    {
        TPaSerialDocNoBgnew GetByDocType(string docType);
    }
}
