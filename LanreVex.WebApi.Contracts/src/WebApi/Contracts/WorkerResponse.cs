/*
 * A worker summary with identity and tax numbers, name, job and department, an optional exit date
 * and the integer QIdGDPRLogP.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class WorkerResponse
    {
        public string Worker { get; set; }
        public string RegNo { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string Ucn { get; set; }
        public string TaxId { get; set; }
        public string Job { get; set; }
        public string Dept { get; set; }
        public DateTime? DateExit { get; set; }
        public int QIdGDPRLogP { get; set; }
    }
}
