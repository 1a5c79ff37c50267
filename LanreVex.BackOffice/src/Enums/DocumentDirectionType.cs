namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Document direction type
    /// </summary>
    public enum DocumentDirectionType
    {
        /// <summary>
        /// Output
        /// </summary>
        Output = 1,
        /// <summary>
        /// Input
        /// </summary>
        Input = 2,
    }
}
