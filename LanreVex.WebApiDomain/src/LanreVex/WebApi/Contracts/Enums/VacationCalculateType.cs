namespace LanreVex.WebApi.Contracts.Enums
{
    public static class VacationCalculateType
    {
        /// <summary>
        /// Automatic calculation of leave days
        /// </summary>
        public const string AutomaticCalculation = "F";
        /// <summary>
        /// Manual data entry
        /// </summary>
        public const string ManualDataEntry = "V";
    }
}
