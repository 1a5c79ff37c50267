/*
 * Contract returning the single THfSetParam record through a parameterless Get.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITHfSetParamManager
    {
        THfSetParam Get();
    }
}
