using System;

namespace LanreVex.WebApi.Contracts
{
    /// <summary>
    /// Request for Travel order report
    /// </summary>
    public class TravelOrdersPrintRequest
    {
        /// <summary>
        /// Report Option
        /// </summary>
        public string PrintType { get; set; }

        /// <summary>
        /// Travel Order From
        /// </summary>
        public string KeyFrom { get; set; }

        /// <summary>
        /// Travel Order To
        /// </summary>
        public string KeyTo { get; set; }

        /// <summary>
        /// Document types
        /// </summary>
        public string DocumentTypes { get; set; }

        /// <summary>
        /// Expense Type
        /// </summary>
        public string ExpenseType { get; set; }

        /// <summary>
        /// Workers
        /// </summary>
        public string Workers { get; set; }

        /// <summary>
        /// Car registration number
        /// </summary>
        public string CarRegNo { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Confirmed
        /// </summary>
        public string Confirmed { get; set; }

        /// <summary>
        /// Approved
        /// </summary>
        public string Approved { get; set; }

        /// <summary>
        /// Company vehicles
        /// </summary>
        public string CompanyVehicles { get; set; }

        /// <summary>
        /// Payoutable
        /// </summary>
        public string NotForPayout { get; set; }

        /// <summary>
        /// Date limit from
        /// </summary>
        public DateTime? DateFrom { get; set; }

        /// <summary>
        /// Date limit to
        /// </summary>
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// Calendar period from
        /// </summary>
        public DateTime? DateCalcFrom { get; set; }

        /// <summary>
        /// Calendar period to
        /// </summary>
        public DateTime? DateCalcTo { get; set; }

        /// <summary>
        /// Arrivals from
        /// </summary>
        public DateTime? ArrivalsFrom { get; set; }

        /// <summary>
        /// Arrivals to
        /// </summary>
        public DateTime? ArrivalsTo { get; set; }

        /// <summary>
        /// Payouts from
        /// </summary>
        public DateTime? PayoutsFrom { get; set; }

        /// <summary>
        /// Payouts to
        /// </summary>
        public DateTime? PayoutsTo { get; set; }

        /// <summary>
        /// Costs from
        /// </summary>
        public DateTime? CostsFrom { get; set; }

        /// <summary>
        /// Costs to
        /// </summary>
        public DateTime? CostsTo { get; set; }

        /// <summary>
        /// Departures from
        /// </summary>
        public DateTime? DeparturesFrom { get; set; }

        /// <summary>
        /// Departures to
        /// </summary>
        public DateTime? DeparturesTo { get; set; }

        /// <summary>
        /// Return Report
        /// </summary>
        public bool ReturnReport { get; set; }

        /// <summary>
        /// Currency from
        /// </summary>
        public string ForCurrency { get; set; }

        /// <summary>
        /// Currency to
        /// </summary>
        public string ToCurrency { get; set; }

        /// <summary>
        ///  Country
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Cost carrier
        /// </summary>
        public string CostCarrier { get; set; }

        /// <summary>
        /// Department
        /// </summary>
        public string Department { get; set; }

        /// <summary>
        /// Irek
        /// </summary>
        public string IREK { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Trip to
        /// </summary>
        public string TripTo { get; set; }

        /// <summary>
        /// Costs
        /// </summary>
        public string Costs { get; set; }

        /// <summary>
        /// Place
        /// </summary>
        public string Place { get; set; }

        /// <summary>
        /// Daily Allow
        /// </summary>
        public string DailyAllow { get; set; }

        /// <summary>
        /// Tolerance
        /// </summary>
        public string Tolerance { get; set; }

        /// <summary>
        /// Payment date to
        /// </summary>
        public DateTime? PaymentDateTo { get; set; }
    }
}
