/*
 * Pairs a travel order's AcKey with the list of its attached files.
 */
using LanreVex.WebApi.Contracts;
using System.Collections.Generic;

namespace LanreVex.BackOffice.Models
{
    public class TravelOrderAttachmentsViewModel
    {
        public string AcKey { get; set; }
        public List<PaFile> Files { get; set; }
    }
}
