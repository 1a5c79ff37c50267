/*
 * Describes one booking of a worker's time and pieces on a work order operation. The length of the
 * work is entered as the time of day of the Duration value. GetHours turns that time of day into
 * decimal hours in Time, and End is then Begin plus those hours. TimeHour, TimeMin and TimeSec
 * expose the parts of Duration, and their empty setters, like End's, ignore posted values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using LanreVex.WebApi.Contracts;
using LanreVex.Base.LocalizedResources;

namespace LanreVex.BackOffice.Models
{
    public class WorkOrderOperWorkCreateModel
    {
        public int ID { get; set; }

        [Display(Name = "Transaction", ResourceType = typeof(EntityColumn))]
        public string RegNo { get; set; }

        [Display(Name = "Worker", ResourceType = typeof(EntityColumn))]
        public string Worker { get; set; }
        /// <summary>
        /// Workers holds the PaEmployee entries to pick from. Worker holds the chosen value.
        /// </summary>
        public IEnumerable<PaEmployee> Workers { get; set; }

        [Display(Name = "WorkDate", ResourceType = typeof(EntityColumn))]
        [DataType(DataType.Date)]
        public DateTime WorkDate { get; set; }

        /// <summary>
        /// The format yyyy-MM-ddTHH:mm is the value format of an HTML datetime-local input, and
        /// ApplyFormatInEditMode applies it to edit fields too.
        /// </summary>
        [Display(Name = "DocTimeFrom", ResourceType = typeof(EntityColumn))]
        [DataType(DataType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-ddTHH:mm}", ApplyFormatInEditMode = true)]
        public DateTime Begin { get; set; }

        /// <summary>
        /// End follows Begin and Duration. For example, Begin 08:00 with Duration 01:30:00 gives
        /// End 09:30.
        /// </summary>
        [Display(Name = "DocTimeUntil", ResourceType = typeof(EntityColumn))]
        [DataType(DataType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-ddTHH:mm}", ApplyFormatInEditMode = true)]
        public DateTime End { get => Begin.AddHours(Time); set { } }

        /// <summary>
        /// Only the time-of-day part of Duration counts, and its date part is ignored by every
        /// member that reads it.
        /// </summary>
        [Display(Name = "Duration", ResourceType = typeof(EntityColumn))]
        [DataType(DataType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:yyyy-MM-ddTHH:mm}", ApplyFormatInEditMode = true)]
        public DateTime Duration { get; set; }

        /// <summary>
        /// Time is derived from Duration through GetHours. For example, 02:15:00 gives 2.25.
        /// </summary>
        public double Time { get => GetHours(Duration); set { } }

        public int TimeHour { get => Duration.Hour; set { } }

        public int TimeMin { get => Duration.Minute; set { } }

        public int TimeSec { get => Duration.Second; set { } }

        [Display(Name = "Quantity", ResourceType = typeof(EntityColumn))]
        [DisplayFormat(DataFormatString = "{0:n0}")]
        public decimal GoodPcs { get; set; }

        [Display(Name = "KolLom", ResourceType = typeof(EntityColumn))]
        [DisplayFormat(DataFormatString = "{0:n0}")]
        public decimal ScrapPcs { get; set; }

        [Display(Name = "Stoplighted", ResourceType = typeof(EntityColumn))]
        [DisplayFormat(DataFormatString = "{0:n0}")]
        public decimal HoldUp { get; set; }

        [Display(Name = "KS", ResourceType = typeof(EntityColumn))]
        public string WorkType { get; set; }

        [Display(Name = "RT", ResourceType = typeof(EntityColumn))]
        public string WorkTimeType { get; set; }

        [Display(Name = "Tn", ResourceType = typeof(EntityColumn))]
        [DisplayFormat(DataFormatString = "{0:n3}")]
        public decimal Tn { get; set; }

        [Display(Name = "Tpz", ResourceType = typeof(EntityColumn))]
        [DisplayFormat(DataFormatString = "{0:n3}")]
        public decimal Tpf { get; set; }

        [Display(Name = "RatifyPcs", ResourceType = typeof(EntityColumn))]
        [DisplayFormat(DataFormatString = "{0:n3}")]
        public decimal RatifyPcs { get; set; }

        [Display(Name = "RatifyTime", ResourceType = typeof(EntityColumn))]
        [DisplayFormat(DataFormatString = "{0:n3}")]
        public decimal RatifyTime { get; set; }

        [Display(Name = "Price", ResourceType = typeof(EntityColumn))]
        [DisplayFormat(DataFormatString = "{0:n3}")]
        public decimal Price { get; set; }

        [Display(Name = "Notes", ResourceType = typeof(EntityColumn))]
        public string Note { get; set; }

        [Display(Name = "YPType", ResourceType = typeof(EntityColumn))]
        public int Variant { get; set; }

        [Display(Name = "WorkTickets", ResourceType = typeof(EntityColumn))]
        public int No { get; set; }

        [Display(Name = "RepairQty", ResourceType = typeof(EntityColumn))]
        [DisplayFormat(DataFormatString = "{0:n0}")]
        public decimal RepairPcs { get; set; }

        [Display(Name = "Number", ResourceType = typeof(EntityColumn))]
        public int ResourceQId { get; set; }

        /// <summary>
        /// The number of decimal places is stored as a decimal. No member of this class reads it.
        /// </summary>
        public decimal DecimalPlacesOperation { get; set; }

        /// <summary>
        /// GetHours builds a TimeSpan from hour, minute and second, dropping the date and
        /// milliseconds, so the result is always below 24 hours. For example, 01:30:36 gives 1.51.
        /// </summary>
        private double GetHours(DateTime time)
        {
            TimeSpan span = new TimeSpan(time.Hour, time.Minute, time.Second);
            return span.TotalHours;
        }

    }
}
