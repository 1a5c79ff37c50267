namespace LanreVex.BackOffice
{
    /// <summary>
    /// Enum for Toast types
    /// </summary>
    public enum ToastType
    {
        /// <summary>
        /// Members have no explicit values, so reordering them changes their underlying numbers.
        /// </summary>
        Error,
        Info,
        Success,
        Warning
    }
}
