/*
 * Contract returning the THeSetFxrate for a bank and currency pair.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHeSetFxrateManager
{
    THeSetFxrate Get(string bank, string currency);
}
