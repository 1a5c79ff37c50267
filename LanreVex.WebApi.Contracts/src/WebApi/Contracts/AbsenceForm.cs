/*
 * Holds a Result string and a list of dataset entries, each carrying one string value, acSelected.
 */
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class AbsenceForm
    {
        public string Result { get; set; }
        public List<AbsenceFormDataset> Dataset { get; set; }
    }

    public class AbsenceFormDataset
    {
        public string acSelected { get; set; }
    }
}
