/*
 * A single asynchronous Update returns an MVC ActionResult of bool; skipTimeCheck defaults to
 * false.
 */
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace LanreVex.WebApi.Services.Interfaces.v2
{
    public interface IGranuleV2Service
    {
        Task<ActionResult<bool>> Update(bool skipTimeCheck = false);
    }
}
