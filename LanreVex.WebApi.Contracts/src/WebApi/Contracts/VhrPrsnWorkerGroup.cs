/*
 * Row that links a worker group to workers, with audit fields, ids and the worker's first and last
 * name.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApi.Contracts
{
    public class VhrPrsnWorkerGroup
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

        public string acName { get; set; }

        public string acSurName { get; set; }

        /// <summary>
        /// Computed on each read and excluded from mapping by NotMapped; a null part counts as
        /// empty text, so acName "X" with a null acSurName gives "X " with a trailing space.
        /// </summary>
        [NotMapped] public string FullName => acName + " " + acSurName;
    }
}
