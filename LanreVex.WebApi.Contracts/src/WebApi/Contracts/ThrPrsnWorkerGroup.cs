/*
 * Holds worker group, worker and acWorkerDest strings, an int anId and anQId, and nullable insert
 * and change stamps. Its member names start lower-case, unlike most types here.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System;
using System.Web;

namespace LanreVex.WebApi.Contracts
{
    public class ThrPrsnWorkerGroup
    {
        public string acWorkerGroup { get; set; }
        public string acWorker { get; set; }
        public int anId { get; set; }
        public string acWorkerDest { get; set; }
        public int? anUserIns { get; set; }
        public DateTime? adTimeIns { get; set; }
        public int? anUserChg { get; set; }
        public DateTime? adTimeChg { get; set; }
        public int anQId { get; set; }
    }
}
