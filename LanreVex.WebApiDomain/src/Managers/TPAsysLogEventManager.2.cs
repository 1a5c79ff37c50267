/*
 * Saves one log event row. Add stamps it with the local time and with the connected database's
 * name cut to 30 characters, then inserts and saves it. It then reloads the row so that values the
 * database filled in come back to the caller.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPAsysLogEventManager : BaseManager<TPAsysLogEvent>, ITPAsysLogEventManager
    {
        public TPAsysLogEventManager(PantheonDbContext context) : base(context)
        {
        }

        public TPAsysLogEvent Add(TPAsysLogEvent tPAsysLogEvent)
        {
            try
            {
                tPAsysLogEvent.adTime = System.DateTime.Now;
                tPAsysLogEvent.acDatabaseName = StringHelper.Trunc(Context.Database.GetDbConnection().Database, 30);
                Context.TPAsysLogEvent.Add(tPAsysLogEvent);
                Context.SaveChanges();
                Context.Entry(tPAsysLogEvent).Reload();
                return tPAsysLogEvent;
            }
            catch (Exception)
            {
                // Any failure while stamping, saving or reloading is swallowed, so callers must
                // treat null as "not logged".
                return null;
            }
        }
    }
}
