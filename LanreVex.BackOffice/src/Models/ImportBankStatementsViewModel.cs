/*
 * Inherits all of its grid column filter fields and adds nothing.
 */
namespace LanreVex.BackOffice.Models
{
    public class ImportBankStatementsViewModel : GridColumnFilterModel
    {
    }
}
