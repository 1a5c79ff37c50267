/*
 * Pairs a Result string with a list of AbsencePAASFormDataset rows.
 */
using System.Collections.Generic;

namespace LanreVex.WFApi.Contracts
{
    public class AbsencePAASForm
    {
        public string Result { get; set; }
        public List<AbsencePAASFormDataset> Dataset { get; set; }
    }
}
