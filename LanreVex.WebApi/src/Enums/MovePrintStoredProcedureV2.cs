/*
 * Stored procedure names for print data. The first three are schema-qualified and bracketed, while
 * the last two come from nameof and so are bare, unqualified names.
 */
namespace LanreVex.WebApi.Enums
{
    public class MovePrintStoredProcedureV2
    {
        public const string pHE_FillIssueReportDataVP = "[dbo].[pHE_FillIssueReportDataVP]";
        public const string pHE_PrometIzdDobIzpisRac = "[dbo].[pHE_PrometIzdDobIzpisRac]";
        public const string pHE_FillBuyerOrder = "[dbo].[pHE_FillBuyerOrder]";

        public const string pHE_FillIssueReportDataPOS = nameof(pHE_FillIssueReportDataPOS);
        public const string pHE_FillIssueReportDataFiscRSPOS = nameof(pHE_FillIssueReportDataFiscRSPOS);
    }
}
