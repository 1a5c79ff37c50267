/*
 * Declares one lookup of a THeFadeprecItem by its acInventNum together with a type string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeFadeprecItemManager
    {
        THeFadeprecItem GetByInventNumAndType(
            string acInventNum,
            string type
        );
    }
}
