/*
 * Contract for looking up one THeFadeprecItem by acInventNum and a type string.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeFadeprecItemManager
{
    THeFadeprecItem GetByInventNumAndType(string acInventNum, string type);
}
