/*
 * Declares an asynchronous version info read and a synchronous read of SysVersions.
 */
using LanreVex.WebApi.Contracts.v2;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.v2.Interfaces
{
    public interface ISysInfoV2Service
    {
        Task<SysInfoV2> GetVersionInfo();

        SysVersions GetSysVersions();
    }
}
