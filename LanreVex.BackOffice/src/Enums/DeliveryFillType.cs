namespace LanreVex.BackOffice.Enums
{
    /// <summary>
    /// Scenario of delivery
    /// </summary>
    public static class DeliveryFillType
    {
        /// <summary>
        /// Delivery by first person in company (pickup, in kind)
        /// </summary>
        public const string FirstPerson = "1";
        /// <summary>
        /// Delivery by third person (different carrier)
        /// </summary>
        public const string ThirdPerson = "3";
    }
}
