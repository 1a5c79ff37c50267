/*
 * One-letter codes for warehouse issue and receipt movements of goods, scrap and waste, including
 * negative issues. The letters run from A to G, then M to O, then R, and no two constants share a
 * value.
 */
namespace LanreVex.WebApi.Contracts.Enums;

public class DocumentTypeMoveAcType
{
    public const string IssueFromWarehouse = "A";
    public const string IssueScrap = "B";
    public const string IssueWaste = "C";
    public const string ReceiveToWarehouse = "D";
    public const string ReceiveScrap = "E";
    public const string ReceiveWaste = "F";
    public const string ReceiveIssuedScrap = "G";
    public const string NegativeIssueFromWarehouse = "M";
    public const string NegativeIssueOfScrapFromWarehouse = "N";
    public const string NegativeIssueOfWasteFromWarehouse = "O";
    public const string ReceiveScrapIntoRepair = "R";
}
