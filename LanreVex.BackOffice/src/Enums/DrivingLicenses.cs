/*
 * Holds the driving licence category codes as one list in a fixed order.
 */
using System.Collections.Generic;

namespace LanreVex.BackOffice.Enums 
{
    public static class DrivingLicenses 
    {
        /// <summary>
        /// The list is a single shared instance, so adding or removing entries affects every later
        /// reader.
        /// </summary>
        public static List<string> Categories = new List<string>() { "A", "A1", "A2", "B", "B1", "BE", "C", "C1", "CE", "C1E", "D", "D1", "DE", "D1E", "E", "F", "G", "H/AM" };

    }
}
