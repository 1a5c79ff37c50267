/*
 * One async call that returns the currently active announcements for the caller's token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;

namespace LanreVex.WebClient.PantheonApi.Interfaces
{
   public interface IPantheonApiAnnouncementClient
    {
        Task<List<PaAnnouncement>> GetActiveAnnouncements(string token);
    }
}
