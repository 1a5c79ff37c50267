/*
 * Carries the input for creating an operation line on a work order, with nested lists of resources
 * and work entries.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApi.Contracts
{
    public class WorkOrderItemOperCreateData
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Ident { get; set; }
        public string UM { get; set; }
        public DateTime? Date { get; set; }
        public decimal Qty { get; set; }
        public bool IssueFinished { get; set; }
        /// <summary>
        /// Both lists stay null unless the caller sets them.
        /// </summary>
        public List<PaWoExItemResources> WoExItemResources { get; set; }
        public List<PaWoExItemWork> WoExItemWork { get; set; }
    }
}
