/*
 * Contract returning one THeSetFxrate record chosen by a bank and currency pair.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHeSetFxrateManager
    {
        THeSetFxrate Get(string bank, string currency);
    }
}
