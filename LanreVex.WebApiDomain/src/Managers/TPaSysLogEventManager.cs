/*
 * Writes a log event immediately, stamped with local time and the current database name. It
 * returns the entity reloaded from the database, or null if any step fails.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPAsysLogEventManager : BaseManager<TPAsysLogEvent>, Interfaces.ITPAsysLogEventManager
    {
        public TPAsysLogEventManager(PantheonDbContext context) : base(context) { }

        public TPAsysLogEvent Add(TPAsysLogEvent tPAsysLogEvent)
        {
            try
            {
                tPAsysLogEvent.adTime = DateTime.Now;
                // The connection's database name is cut to 30 characters before it is stored.
                tPAsysLogEvent.acDatabaseName = StringHelper.Trunc(Context.Database.GetDbConnection().Database, 30, false);
               
                Context.TPAsysLogEvent.Add(tPAsysLogEvent);
                // Unlike the other managers, this saves at once. SaveChanges also writes any other
                // pending changes tracked by the same context.
                Context.SaveChanges();
                // Reload refreshes the entity from its stored row, so values set by the database
                // are visible to the caller.
                Context.Entry(tPAsysLogEvent).Reload();

                return tPAsysLogEvent;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
