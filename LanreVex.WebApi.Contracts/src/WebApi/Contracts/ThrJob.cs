/*
 * A job record with two names, a numeric anQId, a department id, an active string and a superior's
 * name.
 */
using System.ComponentModel.DataAnnotations;

namespace LanreVex.WebApi.Contracts
{
    public class ThrJob
    {
        public string acName { get; set; }
        public string acName2 { get; set; }
        public int anQId { get; set; }
        public string acDeptId { get; set; }
        public string acActive { get; set; }
        public string acNameSuperior { get; set; }
    }
}
