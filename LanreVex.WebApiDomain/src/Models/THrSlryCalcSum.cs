/*
 * Holds one flat record keyed by AcKey. It carries text fields, many nullable decimal amounts,
 * dates and audit stamps, and a navigation back to the THrSlryPrep row that AcKey names. The class
 * has no behaviour: every value is read and written through auto-properties, so any rule about
 * what the amounts mean lives in the code that fills or reads them. AcKey is the join point, and
 * THrSlryPrep.THrSlryCalcSum is the collection on the other side of the same link.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;


namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// The class overrides neither Equals nor GetHashCode, so equality is reference equality. In
    /// the HashSet that THrSlryPrep creates, adding the same instance twice keeps one entry, while
    /// two separate instances with identical AcKey and AcWorker both stay.
    /// </summary>
    public class THrSlryCalcSum
    {
        /// <summary>
        /// The [ForeignKey("AcKey")] attribute on AcKeyNavigation names this property as the one
        /// carrying the parent's key. Whatever it holds is what ties this row to a THrSlryPrep, and
        /// the class itself checks nothing.
        /// </summary>
        public string AcKey { get; set; }
        public string AcWorker { get; set; }
        public string AcPeriod { get; set; }
        public string AcRegNo { get; set; }
        /// <summary>
        /// Amounts are decimal? so that null stays distinct from 0. C# lifted arithmetic propagates
        /// null: with AnGross = 1000m and AnExtras = null, AnGross + AnExtras is null, not 1000.
        /// Code that totals these fields must use GetValueOrDefault() or ?? 0m when a missing
        /// amount should count as zero.
        /// </summary>
        public decimal? AnHourFund { get; set; }
        public decimal? AnGross { get; set; }
        public decimal? AnContrPrsn { get; set; }
        public decimal? AnInTax { get; set; }
        public decimal? AnContrComp { get; set; }
        public decimal? AnNet { get; set; }
        public decimal? AnExtras { get; set; }
        public decimal? AnDeduction { get; set; }
        public decimal? AnLoans { get; set; }
        public decimal? AnForPayment { get; set; }
        public decimal? AnForTrans { get; set; }
        public string AcDocType { get; set; }
        /// <summary>
        /// The numbered AnWrk, AnFac, AnJob and AnZ properties are independent auto-properties.
        /// Nothing here ties them together, so any relation between them, such as one being a total
        /// of others, exists only in the code that fills them.
        /// </summary>
        public decimal? AnWrk01 { get; set; }
        public decimal? AnWrk02 { get; set; }
        public decimal? AnWrk03 { get; set; }
        public decimal? AnWrk04 { get; set; }
        public decimal? AnWrk05 { get; set; }
        public decimal? AnWrk06 { get; set; }
        public decimal? AnWrk07 { get; set; }
        public decimal? AnWrk08 { get; set; }
        public decimal? AnWrk09 { get; set; }
        public decimal? AnWrk10 { get; set; }
        public decimal? AnWrk11 { get; set; }
        public decimal? AnWrk12 { get; set; }
        public decimal? AnWrk13 { get; set; }
        public decimal? AnWrk14 { get; set; }
        public decimal? AnWrk15 { get; set; }
        public decimal? AnWrk16 { get; set; }
        public decimal? AnWrk17 { get; set; }
        public decimal? AnWrk18 { get; set; }
        public decimal? AnWrk19 { get; set; }
        public decimal? AnWrk20 { get; set; }
        public decimal? AnWrk21 { get; set; }
        public decimal? AnFac1 { get; set; }
        public decimal? AnFac2 { get; set; }
        public decimal? AnFac3 { get; set; }
        public decimal? AnFac4 { get; set; }
        public decimal? AnFac5 { get; set; }
        public decimal? AnFac6 { get; set; }
        public decimal? AnFac7 { get; set; }
        public decimal? AnFac8 { get; set; }
        public decimal? AnFac9 { get; set; }
        public decimal? AnWrk22 { get; set; }
        public decimal? AnWrk23 { get; set; }
        public decimal? AnWrk24 { get; set; }
        public decimal? AnWrk25 { get; set; }
        public decimal? AnWrk26 { get; set; }
        public decimal? AnWrk27 { get; set; }
        public decimal? AnJob01 { get; set; }
        public decimal? AnJob02 { get; set; }
        public decimal? AnJob03 { get; set; }
        public decimal? AnJob04 { get; set; }
        public decimal? AnJob05 { get; set; }
        public decimal? AnJob06 { get; set; }
        public decimal? AnJob07 { get; set; }
        public decimal? AnJob08 { get; set; }
        public decimal? AnJob09 { get; set; }
        public decimal? AnJob10 { get; set; }
        public string AcPublicWork { get; set; }
        public decimal? AnSurTax { get; set; }
        public decimal? AnReduction { get; set; }
        /// <summary>
        /// byte? limits the value to 0–255, and assigning an int needs an explicit cast. In an
        /// unchecked context (byte)300 silently becomes 44, while a checked context throws
        /// OverflowException.
        /// </summary>
        public byte? AnTreineeYr { get; set; }
        public decimal? AnWrk28 { get; set; }
        /// <summary>
        /// These four stamps are plain nullable values. Nothing in this class sets them, so a new
        /// instance holds null in each until the code that saves it assigns them.
        /// </summary>
        public DateTime? AdTimeChg { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public int? AnUserChg { get; set; }
        public int? AnUserIns { get; set; }
        public string AcValid { get; set; }
        public decimal? AnValueMnd { get; set; }
        public decimal? AnWrk29 { get; set; }
        public decimal? AnBaseP { get; set; }
        public decimal? AnBaseH { get; set; }
        public decimal? AnSickLeaveRefund { get; set; }
        public string AcZ010 { get; set; }
        public decimal? AnZ020 { get; set; }
        public decimal? AnZ030 { get; set; }
        public string AcZ040 { get; set; }
        public decimal? AnZ050 { get; set; }
        public decimal? AnZ051 { get; set; }
        public decimal? AnZ080 { get; set; }
        public decimal? AnZ090 { get; set; }
        public decimal? AnZ100 { get; set; }
        public decimal? AnZ110 { get; set; }
        public decimal? AnZ111 { get; set; }
        public decimal? AnZ130 { get; set; }
        public decimal? AnZ140 { get; set; }
        public decimal? AnZ150 { get; set; }
        public decimal? AnZ160 { get; set; }
        public decimal? AnZ170 { get; set; }
        public decimal? AnZ180 { get; set; }
        public string AcZ190 { get; set; }
        public decimal? AnZ200 { get; set; }
        public decimal? AnZ210 { get; set; }
        public decimal? AnZ220 { get; set; }
        public decimal? AnZ230 { get; set; }
        public decimal? AnZ240 { get; set; }
        public decimal? AnZ250 { get; set; }
        public decimal? AnZ260 { get; set; }
        public decimal? AnZ261 { get; set; }
        public decimal? AnZ270 { get; set; }
        public decimal? AnZ271 { get; set; }
        public decimal? AnZ280 { get; set; }
        public decimal? AnZ290 { get; set; }
        public decimal? AnZ300 { get; set; }
        public decimal? AnZ310 { get; set; }
        public decimal? AnZ320 { get; set; }
        public decimal? AnZ330 { get; set; }
        public decimal? AnZ340 { get; set; }
        public string AcZ350 { get; set; }
        public string AcZ360 { get; set; }
        public string AcZ370 { get; set; }
        public decimal? AnZ400 { get; set; }
        public decimal? AnZ410 { get; set; }
        public decimal? AnZ420 { get; set; }
        public decimal? AnZ421 { get; set; }
        public decimal? AnZ430 { get; set; }
        public decimal? AnZ440 { get; set; }
        public decimal? AnZ450 { get; set; }
        public decimal? AnZ460 { get; set; }
        public decimal? AnZ470 { get; set; }
        public decimal? AnZ480 { get; set; }
        public decimal? AnZ490 { get; set; }
        public string AcZ380 { get; set; }
        public string AcZ390 { get; set; }
        public string AcPayLoc { get; set; }
        public string AcBnkAcctParty { get; set; }
        public string AcJob { get; set; }
        public string AcDept { get; set; }
        public string AcNotice { get; set; }
        public string AcPaymentType { get; set; }
        public string AcCreatePayOrd { get; set; }
        public string AcBank { get; set; }
        /// <summary>
        /// int? holds at most 2,147,483,647, so a number with more than ten digits does not fit
        /// here.
        /// </summary>
        public int? AnBnkAcctNo { get; set; }
        public string AcBankUnit { get; set; }
        public string AcSlryByCa { get; set; }
        public string AcIgroup { get; set; }
        public string AcOccup { get; set; }
        public DateTime? AdDate { get; set; }
        public DateTime? AdDateEnd { get; set; }
        public string AcBeneLosinc { get; set; }
        public string AcBeneLos { get; set; }
        public string AcEmploymentContract { get; set; }
        public string AcDetached { get; set; }
        public decimal? AnZ052 { get; set; }
        public decimal? AnZ053 { get; set; }
        public decimal? AnZ054 { get; set; }
        public decimal? AnZ121 { get; set; }
        public decimal? AnZ131 { get; set; }
        public decimal? AnZ132 { get; set; }
        public decimal? AnZ133 { get; set; }
        public decimal? AnZ134 { get; set; }
        public decimal? AnZ151 { get; set; }
        public decimal? AnZ161 { get; set; }
        public decimal? AnZ171 { get; set; }
        public decimal? AnZ172 { get; set; }
        public decimal? AnZ500 { get; set; }
        public string AcZ510 { get; set; }
        public string AcZ520 { get; set; }
        public string AcZ530 { get; set; }
        public string AcYuformOd { get; set; }
        public string AcBaseContr { get; set; }
        public decimal? AnRevalue { get; set; }
        public decimal? AnIncomHr { get; set; }
        public decimal? AnDisabilityDegree { get; set; }
        public decimal? AnInTax0 { get; set; }
        public decimal? AnSurTax0 { get; set; }
        public decimal? AnStandardCost { get; set; }
        public string AcSecondEmployer { get; set; }
        public string AcCategoryInsure { get; set; }
        public string AcDisableQuota { get; set; }
        public decimal? AnZ071 { get; set; }
        public decimal? AnZ105 { get; set; }
        public decimal? AnZ106 { get; set; }
        public string AcCostDrv { get; set; }
        public string AcBaseContrib { get; set; }
        public decimal? AnGeneReduction { get; set; }
        public decimal? AnPersReduction { get; set; }
        public decimal? AnSpecReduction { get; set; }
        public decimal? AnFac10 { get; set; }
        public decimal? AnFac11 { get; set; }
        public decimal? AnFac12 { get; set; }
        public decimal? AnFac13 { get; set; }
        public decimal? AnFac14 { get; set; }
        public decimal? AnFac15 { get; set; }
        public decimal? AnEvalRevalue { get; set; }
        public string AcLocalization { get; set; }
        public string AcFromRs { get; set; }
        public string AcVspiperiod { get; set; }
        public decimal? AnVspiminBonus { get; set; }
        public decimal? AnVspiaddBonus { get; set; }
        public decimal? AnVspisumBonus { get; set; }
        public string AcVersion { get; set; }
        public decimal? AnBaseContrActual { get; set; }
        public decimal? AnBaseContrPayed { get; set; }
        public decimal? AnGrossFromFormula { get; set; }
        public decimal? AnGrossFull { get; set; }
        public decimal? AnNetNoReduction { get; set; }
        public decimal? AnReductionValue { get; set; }
        public string AcSendedByEmail { get; set; }
        public string AcEmailPayroll { get; set; }
        public decimal? AnFac3Plan { get; set; }
        /// <summary>
        /// Unlike most fields, AnQid is a non-nullable int, so it always has a value: 0 on a new
        /// instance until it is assigned or read back from storage.
        /// </summary>
        public int AnQid { get; set; }
        public DateTime? AdEmailSend { get; set; }
        public string AcPrmuni { get; set; }
        public string AcPartRek { get; set; }
        public string AcWorRekFirst { get; set; }
        public decimal? AnPercentReduction { get; set; }
        public decimal? AnZdoh245Reduc { get; set; }
        public string AcZdoh245 { get; set; }
        public string AcEmailReport { get; set; }
        public decimal? AnFac16 { get; set; }
        public decimal? AnFac17 { get; set; }
        public decimal? AnFac18 { get; set; }

        /// <summary>
        /// Navigation to the parent THrSlryPrep. It is null on a new instance and stays null until
        /// code assigns it or the data layer loads it. When both are set, AcKey has to hold the
        /// parent's key value, which nothing in this class enforces.
        /// </summary>
        [ForeignKey("AcKey")]
        public THrSlryPrep AcKeyNavigation { get; set; }
    }
}
