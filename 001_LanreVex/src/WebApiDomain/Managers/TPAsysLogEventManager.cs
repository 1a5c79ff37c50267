/*
 * Writes one system log event at once, stamping it with local time, saving, and reloading the row
 * so the returned object shows values set by the database.
 */
using Microsoft.EntityFrameworkCore;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPAsysLogEventManager : BaseManager<TPAsysLogEvent>, ITPAsysLogEventManager
    {
        public TPAsysLogEventManager(PantheonDbContext context)
            : base(context)
        {
        }

        public TPAsysLogEvent Add(TPAsysLogEvent tPAsysLogEvent)
        {
            try
            {
                tPAsysLogEvent.adTime = DateTime.Now;
                Context.TPAsysLogEvent.Add(tPAsysLogEvent);
                Context.SaveChanges();
                Context.Entry(tPAsysLogEvent).Reload();

                return tPAsysLogEvent;
            }
            catch (Exception)
            {
                // Any failure while adding, saving or reloading returns null instead of throwing,
                // so callers must check the result.
                return null;
            }
        }
    }
}
