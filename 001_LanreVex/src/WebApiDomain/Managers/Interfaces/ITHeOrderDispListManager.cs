using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    /// <summary>
    /// Contract for an order's dispatch list.
    /// </summary>
    public interface ITHeOrderDispListManager
    {
        THeOrderDispList GetByAcKey(
            string acKey
        );
    }
}
