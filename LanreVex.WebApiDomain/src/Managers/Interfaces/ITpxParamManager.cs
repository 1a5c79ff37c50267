/*
 * Reads the single TPxSetParam record and updates it for a user id.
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
