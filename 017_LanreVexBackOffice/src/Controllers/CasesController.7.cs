namespace LanreVex.BackOffice.Controllers
{
    public partial class CasesController : SeltatixController
    {
    }
}
