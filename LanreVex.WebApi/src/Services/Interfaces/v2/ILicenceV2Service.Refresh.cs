/*
 * Declares one part of a partial interface: a parameterless async Refresh that returns no result.
 */
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public partial interface ILicenceV2Service
    {
        Task Refresh();
    }
}
