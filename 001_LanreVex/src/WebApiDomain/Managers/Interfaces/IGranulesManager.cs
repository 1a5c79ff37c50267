/*
 * Declares reading granules for a user, a nullable update date, and replacing the granules in
 * bulk.
 */
using LanreVex.WebApiDomain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanreVex.WebApiDomain.Managers.Interfaces
{
    public interface IGranulesManager
    {
        /// <summary>
        /// Get is module granules
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        IQueryable<TPaGranules> GetById(int userId);
        DateTime? GetUpdateDate();
        /// <summary>
        /// Takes the whole list and the acting user's id in one call.
        /// </summary>
        void UpdateAllGranules(List<TPaGranules> granules, int currentUser);
    }
}
