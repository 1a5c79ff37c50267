/*
 * Holds a packaging report's period, company details and packaging data; DateFrom and DateTo are
 * non-nullable, so unset values read as DateTime.MinValue.
 */
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using LanreVex.Contracts.DataContracts;
using LanreVex.WebApi.Contracts;
using System;
using System.Web;

namespace LanreVex.BackOffice.Models
{
    public class PackagingReportModel
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public CompanyInfoData CompanyInfoData { get; set; }
        public PaArsoPackaging PackagingData { get; set; }
    }

    
}
