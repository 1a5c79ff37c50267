/*
 * Keeps the set of user ids linked to a cost-driver code, taking ids as strings and storing them
 * as integers. Add stages one row per id. UpdateWorkers brings the stored set for one cost driver
 * into line with a requested list. Both methods only stage changes on the context, and the caller
 * saves them.
 */
using LanreVex.WebApi.Contracts;
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers
{
    public class TTmCostDrvTmUsersManager : BaseManager<TTmCostDrvTmUsers>, ITTmCostDrvTmUsersManager
    {

        public TTmCostDrvTmUsersManager(PantheonDbContext context) : base(context)
        {
        }

        /// <summary>
        /// Each entry goes through int.Parse, so a non-numeric string throws partway through, after
        /// the earlier rows are already staged.
        /// </summary>
        public List<string> Add(List<string> users, string costDrv)
        {
            if (users != null) {
                foreach (var worker in users)
                {
                    DbEntitySet.Add(new TTmCostDrvTmUsers
                    {
                        AcCostDrv = costDrv,
                        AnUserId = int.Parse(worker)
                    });
                }
            }
            
            return users;
        }
        public IQueryable<string> UpdateWorkers(List<string> users, string costDrv)
        {
            //retrieving the db data
            var dataDb = DbEntitySet.Where(s => s.AcCostDrv == costDrv).ToList();
            // Stored ids are compared in their ToString form, so requested strings must be plain
            // decimal numbers to match. A null list removes every stored user for this cost
            // driver.
            var usersSet = new HashSet<string>(users ?? new List<string>());


            //add new participant
            foreach (var user in usersSet.Except(dataDb.Select(s => s.AnUserId.ToString())).ToList())
            {

                DbEntitySet.Add(new TTmCostDrvTmUsers
                {
                    AcCostDrv = costDrv,
                    AnUserId = int.Parse(user)

                });
            }

            //remove participants
            foreach (var dbWorker in dataDb.Where(dbWorker => !usersSet.Contains(dbWorker.AnUserId.ToString())).ToList())
            {
                DbEntitySet.Remove(dbWorker);
            }

            //return entries from db
            return DbEntitySet.Where(s => s.AcCostDrv == costDrv).Select(s => s.AnUserId.ToString());
        }
    }
}
