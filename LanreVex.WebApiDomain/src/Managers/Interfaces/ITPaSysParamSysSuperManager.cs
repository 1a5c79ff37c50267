/*
 * Takes no arguments and answers with one bool through IsHostDb.
 */
namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITPaSysParamSysSuperManager
    {
        bool IsHostDb();
    }
}
