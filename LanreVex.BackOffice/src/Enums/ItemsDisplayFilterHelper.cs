/*
 * Turns a display filter choice into a start date, counting back from today's date.
 */
using System;

namespace LanreVex.BackOffice.Enums
{
    public static class ItemsDisplayFilterHelper
    {
        /// <summary>
        /// For LastMonth and LastQuarter the date argument is ignored, and the result is today at
        /// local midnight minus one or three months. AddMonths clamps the day to the target month's
        /// length, so starting from a 31st it can land on the 30th or earlier. Any other filter
        /// returns date unchanged.
        /// </summary>
        public static DateTime GetStartDate(ItemsDisplayFilterType itemDisplayFilterType, DateTime date)
        {
            switch (itemDisplayFilterType)
            {
                case ItemsDisplayFilterType.LastMonth:
                    return DateTime.Now.Date.AddMonths(-1);
                case ItemsDisplayFilterType.LastQuarter:
                    return DateTime.Now.Date.AddMonths(-3);
                default:
                    return date;
            }
        }
    }
}
