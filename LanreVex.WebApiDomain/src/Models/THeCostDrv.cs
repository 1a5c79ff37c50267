/*
 * Record with an AcCostDrv code that can name a parent of the same type through AcSuprCostDrv,
 * forming a tree whose parent and children are reachable through the two self-referencing
 * navigations. It also carries generic slots for extra text, number and date values, and links to
 * TTmCostDrvTm and TTmCostDrvTmSubj records.
 */
using System;
using System.Collections.Generic;

namespace LanreVex.WebApiDomain.Models
{
    public class THeCostDrv
    {
        /// <summary>
        /// Only the child collection is created here; CostDrvTmSubj stays null on a new instance
        /// until it is assigned or loaded, so code adding to it must create it first.
        /// </summary>
        public THeCostDrv()
        {
            this.InverseAcSuprCostDrvNavigation = new HashSet<THeCostDrv>();
        }

        public string AcCostDrv { get; set; }
        public string AcName { get; set; }
        public string AcClassif { get; set; }
        public string AcStatus { get; set; }
        public string AcConsignee { get; set; }
        public DateTime? AdDateStart { get; set; }
        public DateTime? AdDateEnd { get; set; }
        public int? AnClerk { get; set; }
        public string AcContactPrsn { get; set; }
        public string AcDept { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public string AcNote { get; set; }
        /// <summary>
        /// Generic slots: ten text fields Sa to Sj, ten nullable decimals Na to Nj and four
        /// nullable dates Da to Dd, with no meaning fixed by this class.
        /// </summary>
        public string AcFieldSa { get; set; }
        public string AcFieldSb { get; set; }
        public string AcFieldSc { get; set; }
        public string AcFieldSd { get; set; }
        public string AcFieldSe { get; set; }
        public string AcFieldSf { get; set; }
        public string AcFieldSg { get; set; }
        public string AcFieldSh { get; set; }
        public string AcFieldSi { get; set; }
        public string AcFieldSj { get; set; }
        public decimal? AnFieldNa { get; set; }
        public decimal? AnFieldNb { get; set; }
        public decimal? AnFieldNc { get; set; }
        public decimal? AnFieldNd { get; set; }
        public decimal? AnFieldNe { get; set; }
        public decimal? AnFieldNf { get; set; }
        public decimal? AnFieldNg { get; set; }
        public decimal? AnFieldNh { get; set; }
        public decimal? AnFieldNi { get; set; }
        public decimal? AnFieldNj { get; set; }
        public DateTime? AdFieldDa { get; set; }
        public DateTime? AdFieldDb { get; set; }
        public DateTime? AdFieldDc { get; set; }
        public DateTime? AdFieldDd { get; set; }
        public int AnQid { get; set; }
        public string AcSuprCostDrv { get; set; }
        public string AcProjectNumber { get; set; }
        public string AcProjectName { get; set; }
        /// <summary>
        /// Parent record named by AcSuprCostDrv; the collection below holds the records that name
        /// this one as their parent, so a null parent marks a top-level record.
        /// </summary>
        public THeCostDrv AcSuprCostDrvNavigation { get; set; }
        public ICollection<THeCostDrv> InverseAcSuprCostDrvNavigation { get; set; }
        public TTmCostDrvTm CostDrvTmNavigation { get; set; }
        public ICollection<TTmCostDrvTmSubj> CostDrvTmSubj { get; set; }
    }
}
