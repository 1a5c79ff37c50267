namespace LanreVex.BackOffice.Models
{
    /// <summary>The option lists of the received-bill form (sent as the form's meta data).</summary>
    public class ReceivedBillPOCFormViewModel
    {
    }
}
