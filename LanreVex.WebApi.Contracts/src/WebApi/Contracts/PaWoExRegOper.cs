/*
 * One registered operation event for a worker on a work order, holding timing, quantities, linked
 * scrap, repair and hold-up ids, and serialized detail strings. Three members are derived.
 * UsedTime turns Milliseconds into hours, while Icon and Color map the two-letter EventType code
 * to a Font Awesome class and a CSS color for display.
 */
using System;

namespace LanreVex.WebApi.Contracts
{
    public class PaWoExRegOper
    {
        public DateTime Date { get; set; }
        public string Worker { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime EventTime { get; set; }
        public string EventType { get; set; }
        public string EventTypeCaption { get; set; }
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string Ident { get; set; }
        public string Descr { get; set; }
        public string UM { get; set; }
        public string ResursID { get; set; }
        public string Finished { get; set; }
        public string ConfirmReceive { get; set; }
        public string ParentWorker { get; set; }
        public int QId { get; set; }
        public int ResourceQId { get; set; }
        public byte Priority { get; set; }
        public int CalendarQId { get; set; }
        public string Shift { get; set; }
        public string KeyView { get; set; }
        public int Milliseconds { get; set; }
        /// <summary>
        /// The division is done in decimal so fractions survive: 5,400,000 ms gives 1.5 hours,
        /// where integer division would give 1. The setter ignores any assigned value, so the
        /// result always follows Milliseconds.
        /// </summary>
        public decimal UsedTime { get { return ((decimal)Milliseconds / 1000) / 60 / 60; } set { } }
        public decimal GoodPcs { get; set; }
        public decimal ScrapPcs { get; set; }
        public int ScrapId { get; set; }
        public decimal WastePcs { get; set; }
        public decimal RepairQty { get; set; }
        public int RepairId { get; set; }
        public decimal HoldUps { get; set; }
        public int HoldUpId { get; set; }
        public string Note { get; set; }
        public string ProdType { get; set; }
        public string WareHouse { get; set; }
        public string Icon
        {
            get
            {
                // Codes are matched exactly, and an unknown or null EventType returns an empty
                // class string.
                switch (EventType)
                {
                    case "OW": return "fa fa-lg fa-hourglass-clock";
                    case "OB": return "fa fa-lg fa-play";
                    case "OP": return "fa fa-lg fa-pause-circle";
                    case "OC": return "fa fa-lg fa-play-circle";
                    case "OE": return "fa fa-lg fa-stop-circle";
                    default: return "";
                }
            }
        }
        public string Color
        {
            get
            {
                // OW, OB and OC share one color. Unlike Icon, the default here is a real color
                // value, so unknown or null codes still get a non-empty result.
                switch (EventType)
                {
                    case "OW": return "#7EAF3F";
                    case "OB": return "#7EAF3F";
                    case "OP": return "goldenrod";
                    case "OC": return "#7EAF3F";
                    case "OE": return "#BB5534";
                    default: return "#faaf14";
                }
            }
        }

        public string OperationData { get; set; }
        public string MaterialsData { get; set; }
        public string ScrapRepairData { get; set; }
        public string HoldUpData { get; set; }

        public bool ConfirmWork { get; set; }
        public bool ConfirmMaterials { get; set; }
        public bool ConfirmReceiving { get; set; }

    }
}
