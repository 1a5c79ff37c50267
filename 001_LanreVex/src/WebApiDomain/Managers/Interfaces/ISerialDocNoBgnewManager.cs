/*
 * Declares one lookup returning the TPaSerialDocNoBgnew record for a document type.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ISerialDocNoBgnewManager
    {
        TPaSerialDocNoBgnew GetByDocType(string docType);
    }
}
