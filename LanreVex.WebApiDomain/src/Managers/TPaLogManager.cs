/*
 * Adds one TpaLog row per call when insertLog is true, then saves the context immediately.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaLogManager(PantheonDbContext context) : BaseManager<TpaLog>(context), ITPaLogManager
    {
        public void InsertLog(string name, string value, string type, string userIP, int userId, bool insertLog)
        {
            // Logowanie może być mega często wyłączone!
            if (!insertLog) return;

            DbEntitySet.Add(new TpaLog()
            {
                AcName = name,
                AcValue = value,
                AcType = type,
                AcUserIp = userIP
            });
            // This commits every pending change on the shared context, not just the log row.
            Context.SaveChanges();
        }
    }
}
