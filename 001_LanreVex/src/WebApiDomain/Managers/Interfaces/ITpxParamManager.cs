/*
 * Declares reading the single TPxSetParam object and saving it with the acting user's id.
 */
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface ITpxParamManager
    {
        TPxSetParam Get();
        void Update(TPxSetParam model, int userId);
    }
}
