/*
 * Carries a set of settings for one document type, keyed by the string AcDocType: mostly account
 * group codes, captions and other strings. It has no logic, since every value is read and written
 * through auto-properties. Its only relationship is the navigation to VPaSetDocType, which the
 * ForeignKey attribute binds to AcDocType. Numeric settings are nullable, so an unset value stays
 * null, except AnQid and AnStructureIop, which default to 0.
 */
using System;

using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models;

public class TPaSetDocTypeDe
{
    public int AnQid { get; set; }

    public string AcDocType { get; set; }

    public int AnStructureIop { get; set; }

    public string AcPayOrdAddInstallmNo { get; set; }

    public string AcAcctInsuranceCrgrp { get; set; }

    public string AcAcctInsuranceDbgrp { get; set; }

    public string AcAcctIntGrp { get; set; }

    public string AcAcctIntConGrp { get; set; }

    public string AcAcctOutCgrp { get; set; }

    public string AcAcctPrinGrp { get; set; }

    public string AcAcctRatesGrp { get; set; }

    public string AcAcctRedGrp { get; set; }

    public string AcAcctRedCrgrp { get; set; }

    public string AcAcctVatgrp { get; set; }

    /// <summary>
    /// Each insert and change pair is a nullable DateTime plus a nullable int, so a row may carry
    /// either half without the other.
    /// </summary>
    public DateTime? AdTimeIns { get; set; }

    public int? AnUserIns { get; set; }

    public DateTime? AdTimeChg { get; set; }

    public int? AnUserChg { get; set; }

    public string AcSisBonPath { get; set; }

    public string AcDirectCommissionPosting { get; set; }

    public string AcCommissionPostingType { get; set; }

    public string AcAcctManipulationCostsDb { get; set; }

    public string AcAcctManipulationCostsCr { get; set; }

    public string AcAcctManipulationCostsDbgrp { get; set; }

    public string AcAcctManipulationCostsCrgrp { get; set; }

    public string AcDateOfAccruals { get; set; }

    public int? AnDefPeriodCount { get; set; }

    public int? AnAccrualsPeriod { get; set; }

    public string AcAccrualsItems { get; set; }

    public string AcUseDateDocIfEmpty { get; set; }

    public string AcDateDocPostFill { get; set; }

    public string AcPayOrdUseDefForNonInvoicePosts { get; set; }

    /// <summary>
    /// This is a nullable decimal, so a missing amount is null rather than 0; the same holds for
    /// AnLastDeprecMaxRoundingDiff below.
    /// </summary>
    public decimal? AnManipulationCosts { get; set; }

    public string AcLlcurrency { get; set; }

    public int? AnAccrulasMaxDateDiff { get; set; }

    public string AcAcctPrinLlcaption { get; set; }

    public string AcAcctIntLlcaption { get; set; }

    public string AcAcctRedLlcaption { get; set; }

    public string AcAcctRedCrcaption { get; set; }

    public string AcAcctVatllcaption { get; set; }

    public string AcAcctRatesLlcaption { get; set; }

    public string AcAcctOutLlcaption { get; set; }

    public string AcAcctInsurDbcaption { get; set; }

    public string AcAcctInsurCrcaption { get; set; }

    public string AcAcctManipCdbcaption { get; set; }

    public string AcAcctManipCcrcaption { get; set; }

    public string AcCashRegAutoPrintConfirm { get; set; }

    public string AcRemindersCurrType { get; set; }

    public string AcRemindersCurrency { get; set; }

    public string AcRemindersFeeIdent { get; set; }

    public decimal? AnLastDeprecMaxRoundingDiff { get; set; }

    public int? AnLlnoOfInstalments { get; set; }

    public string AcFacostsEntry { get; set; }

    public string AcClaimSumOthers { get; set; }

    public string AcLiabSumOthers { get; set; }

    public string AcRemindersExcludeInterests { get; set; }

    public int? AnLlfxrateSource { get; set; }

    public string AcDtpostingNoteSuffix { get; set; }

    public string AcOldPayOrdCurr { get; set; }

    public string AcAcctPrinCr { get; set; }

    public string AcAcctPrinCrgrp { get; set; }

    public string AcAcctPrinCrcaption { get; set; }

    public string AcCashRegCostDrvOblig { get; set; }

    public string AcCashRegIsTip { get; set; }

    /// <summary>
    /// ForeignKey names AcDocType as the key property for this navigation, so the related
    /// VPaSetDocType is matched on the string doc type rather than on AnQid. The initializer
    /// assigns null with the null-forgiving operator, which only silences nullable warnings; the
    /// property stays null until something sets or loads it.
    /// </summary>
    [ForeignKey(nameof(AcDocType))]
    public VPaSetDocType VpaSetDocType { get; set; } = null!;
}
