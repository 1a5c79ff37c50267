namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Represents the response for inventory confirmation.
    /// </summary>
    public class InventoryConfirmResponse
    {
        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the confirmation was successful.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Gets or sets the inventory link information.
        /// </summary>
        public PaInventoryLink Inventory { get; set; }
    }
}
