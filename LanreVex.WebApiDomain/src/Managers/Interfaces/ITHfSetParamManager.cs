/*
 * Contract returning the single THfSetParam record, with no key.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces;
public interface ITHfSetParamManager
{
    THfSetParam Get();
}
