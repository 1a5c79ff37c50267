namespace LanreVex.Contracts.DataContracts
{
    /// <summary>
    /// The journal that the create form binds to; the code reads none of its fields yet.
    /// </summary>
    public class JournalData
    {
    }
}
