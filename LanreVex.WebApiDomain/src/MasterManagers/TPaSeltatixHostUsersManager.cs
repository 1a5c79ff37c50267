/*
 * Stages new host-user rows on the injected context and writes them in a separate step. Add only
 * queues a row; nothing reaches the database until SaveChanges is called on the same instance.
 */
using System;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using Microsoft.EntityFrameworkCore;

namespace LanreVex.WebApiDomain.MasterManagers
{
    public class TPaSeltatixHostUsersManager : ITPaSeltatixHostUsersManager
    {

        private readonly MasterContext _context;

        public TPaSeltatixHostUsersManager(MasterContext context)
        {
            _context = context;
        }

        /// <summary>
        /// AnUserIns is fixed at -1 for every row this adds.
        /// </summary>
        public void Add(string userId, string database, string host, string localization)
        {
            _context.TPaPawostUsers.Add(new TPaSeltatixHostUsers()
            {
                AcUserId = userId,
                AcDatabase = database,
                AcHostIp = host,
                AcInHostDb = "F",
                AcLocalisation = localization,
                AdTimeIns = DateTime.Now,
                AnUserIns = -1
            });
        }

        public int SaveChanges()
        {
            // Returns the number of entries EF Core wrote, which covers every change pending on
            // the shared context, not only rows from Add.
            return _context.SaveChanges();
        }
    }
}
