/*
 * Maintains the user links of a calendar entry, with AcType separating participant rows from
 * organizer rows. AddLinks and UpdateLinks write participant rows only, UpdateLinks diffing stored
 * against requested users, while DeleteLinks removes links of every type. Changes are staged on
 * DbEntitySet without saving.
 */
using LanreVex.WebApiDomain.Managers.Interfaces;
using LanreVex.WebApiDomain.Models;

namespace LanreVex.WebApiDomain.Managers
{
    public class TPaLinkCalendarUserManager(PantheonDbContext context) : BaseManager<TPaLinkCalendarUser>(context), ITPaLinkCalendarUserManager
    {
        /// <summary>
        /// Participant reads and updates filter on this code, so rows of other types stay
        /// untouched.
        /// </summary>
        private readonly string ParticipantsType = "A";
        private readonly string OrganizerType = "C";

        public void AddLinks(int calendarQId, IEnumerable<int> participants)
        {
            if (participants == null || !participants.Any())
                return;

            var links = participants.Select(participant => new TPaLinkCalendarUser
            {
                AnCalendarQid = calendarQId,
                AnUserId = participant,
                AcType = ParticipantsType
            }).ToList();

            DbEntitySet.AddRange(links);
        }

        public void UpdateLinks(int calendarQId, IEnumerable<int> participants)
        {
            // A null list counts as empty, removing every participant link; the set also collapses
            // duplicate ids.
            var participantsSet = new HashSet<int>(participants ?? []);

            var existingLinks = DbEntitySet
                .Where(x => x.AnCalendarQid == calendarQId && x.AcType == ParticipantsType)
                .ToList();

            var existingLinksSet = existingLinks.Select(x => x.AnUserId).ToHashSet();

            // Example: stored {1,2} and requested {2,3} adds user 3, removes user 1 and leaves
            // user 2.
            var participantsToAdd = participantsSet.Except(existingLinksSet).Select(participant => new TPaLinkCalendarUser
            {
                AnCalendarQid = calendarQId,
                AnUserId = participant,
                AcType = ParticipantsType
            }).ToList();

            if (participantsToAdd.Any())
                DbEntitySet.AddRange(participantsToAdd);

            var participantsToRemove = existingLinks.Where(link => !participantsSet.Contains(link.AnUserId)).ToList();
            if (participantsToRemove.Any())
                DbEntitySet.RemoveRange(participantsToRemove);
        }

        public void DeleteLinks(int calendarQId)
        {
            var links = DbEntitySet.Where(q => q.AnCalendarQid == calendarQId);
            // The Any check runs its own query before RemoveRange enumerates the set again.
            if (links == null || !links.Any()) return;
            DbEntitySet.RemoveRange(links);
        }

        public IEnumerable<int> GetParticipantIds(int calendarQId) => 
            DbEntitySet
                .Where(x => x.AnCalendarQid == calendarQId && x.AcType == ParticipantsType)
                .Select(x => x.AnUserId)
                .ToList();
    }
}
