/*
 * Adds one log row holding name, value, type and client IP, and saves it at once; when insertLog
 * is false nothing is written.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaLogManager : BaseManager<TpaLog>, ITPaLogManager
    {
        public TPaLogManager(PantheonDbContext context) : base(context)
        {
        }
        
        public void InsertLog(string name, string value, string type, string userIP, int userId, bool insertLog)
        {
            if (!insertLog)
            {
                return;
            }

            DbEntitySet.Add(new TpaLog
            {
                AcName = name,
                AcValue = value,
                AcType = type,
                AcUserIp = userIP
            });

            // Saves immediately, so the row is stored without the caller saving the context.
            Context.SaveChanges();
        }
    }
}
