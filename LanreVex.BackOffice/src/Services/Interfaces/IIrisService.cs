/*
 * Declares one asynchronous read of an IrisModel by its integer id.
 */
using LanreVex.WebApi.Contracts;
using System.Threading.Tasks;

namespace LanreVex.BackOffice.Services.Interfaces
{
    public interface IIrisService
    {
        Task<IrisModel> Get(int irisId);
    }
}
