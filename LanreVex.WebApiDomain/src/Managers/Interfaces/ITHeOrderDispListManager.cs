/*
 * Contract for fetching the THeOrderDispList record for an acKey.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;

public interface ITHeOrderDispListManager
{
    public THeOrderDispList GetByAcKey(string acKey);
}
