/*
 * Reports whether a journal item was created and gives the journal id as a string.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApi.Contracts
{
    public class JournalItemCreateResponse
    {
        public bool Success { get; set; }
        public string JournalId { get; set; }
    }
}
