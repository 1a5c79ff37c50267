/*
 * Stages host-user records in the master context and saves them. Add only queues an insert, and
 * nothing reaches the database until SaveChanges is called on the same instance.
 */
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using System;

namespace LanreVex.WebApiDomain.MasterManagers
{
    public class TPaSeltatixHostUsersManager : ITPaSeltatixHostUsersManager
    {
        private readonly RaMasterDbContext _context;

        public TPaSeltatixHostUsersManager(RaMasterDbContext context)
        {
            _context = context;
        }

        public void Add(string userId, string database, string host, string localization)
        {
            // AcInHostDb is always "F" and AnUserIns always -1. The insert time uses local
            // DateTime.Now rather than UTC.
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
            // Returns the number of rows written by the context.
            return _context.SaveChanges();
        }        
    }
}
