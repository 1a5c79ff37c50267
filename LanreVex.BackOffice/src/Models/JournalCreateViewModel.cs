/*
 * Wraps one JournalData instance, which stays null until it is set.
 */
using LanreVex.Contracts.DataContracts;

namespace LanreVex.BackOffice.Models
{
    public class JournalCreateViewModel
    {
        public JournalData Journal { get; set; }
    }
}
