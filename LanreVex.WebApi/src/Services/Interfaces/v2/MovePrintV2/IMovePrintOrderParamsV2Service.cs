/*
 * Builds a stored-procedure parameter object for a named report procedure from a VHeOrder order.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApi.Services.Interfaces.v2.MovePrintV2
{
    public interface IMovePrintOrderParamsV2Service
    {
        object CompileStoredProcedureParams(string reportStoredProcedure, VHeOrder order);
    }
}
