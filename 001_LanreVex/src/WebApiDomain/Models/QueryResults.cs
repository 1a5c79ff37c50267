/*
 * Defines plain row and result shapes for dashboards, panels, captions, cash register pairings and
 * cost driver permissions. None of the types has behaviour; each is a set of settable properties
 * that a query or table row fills. Many of them share an integer AnQid and nullable insert and
 * change user and time fields. Several dashboard types come in pairs: a base row and a Local row
 * that repeats the name or title fields next to an AcLangId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Minimal identification row: an integer id with name and subject text.
    /// </summary>
    public class AnQidResult
    {
        public int AnQid { get; set; }
        public string AcName { get; set; }
        public string AcSubject { get; set; }
    }

    /// <summary>
    /// Pairs a VHeCashRegDocYearNo row with a THeCashReg entity, so that one result carries both.
    /// </summary>
    public class CashRegDocYearDto
    {
        public VHeCashRegDocYearNo CashRegDocYearNo { get; set; }
        public THeCashReg CashReg { get; set; }
    }

    /// <summary>
    /// Pairs a THeCashReg with a THeCashRegItem in one result object.
    /// </summary>
    public class CashRegItemDto
    {
        public THeCashReg CashReg { get; set; }
        public THeCashRegItem CashRegItem { get; set; }
    }

    /// <summary>
    /// Permission flags for one cost driver, identified by both an integer id and a string code,
    /// with a nullable update-period date.
    /// </summary>
    public class CostDrvSecurity
    {
        public int AnCostDrvId { get; set; }
        public string AcCostDrv { get; set; }
        public bool AnPermissionSelect { get; set; }
        public bool AnPermissionUpdate { get; set; }
        public bool AnPermissionDelete { get; set; }
        public DateTime? AdPermissionUpdatePeriod { get; set; }
    }

    /// <summary>
    /// Caption row for a variable name, with a second caption, a Cyrillic form and a language id;
    /// its audit fields are nullable.
    /// </summary>
    public class TZeAnlyCaptions
    {
        public int AnQid { get; set; }

        public string AcVarName { get; set; }

        public string AcCaption { get; set; }

        public string AcCaption2 { get; set; }

        public string AcLangId { get; set; }

        public string AcCaptionCyrillic { get; set; }

        public DateTime? AdDateIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdDateChg { get; set; }

        public int? AnUserChg { get; set; }
    }

    /// <summary>
    /// Dashboard row; TZeDashLocal carries AcName and AnNo again together with an AcLangId.
    /// </summary>
    public class TZeDash
    {
        public int AnQid { get; set; }

        public string AcName { get; set; }

        public int AnNo { get; set; }

        public string AcLt { get; set; }

        public string AcFa { get; set; }

        public string AcPa { get; set; }

        public string AcLangId { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }
    }

    /// <summary>
    /// Per-language counterpart of TZeDash, with name, number and audit fields but without AcLt,
    /// AcFa or AcPa.
    /// </summary>
    public class TZeDashLocal
    {
        public int AnQid { get; set; }

        public string AcLangId { get; set; }

        public string AcName { get; set; }

        public int AnNo { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }
    }

    /// <summary>
    /// Map point for an integer Buyer, with a latitude and a longitude.
    /// </summary>
    public class TZeMapResult
    {
        public int Buyer { get; set; }

        public decimal Latitude { get; set; }

        public string Longitude { get; set; }
    }

    /// <summary>
    /// One labelled decimal value with a filter string and its Qid.
    /// </summary>
    public class TZePanelDataResult
    {
        public int Qid { get; set; }

        public string Label { get; set; }

        public decimal Value { get; set; }

        public string Filter { get; set; }
    }

    /// <summary>
    /// Flattened panel definition in one row: dashboard identity (DashId, DashName) together with
    /// the panel type, chart, axis, table, SQL text, column mapping, colour and filter settings.
    /// </summary>
    public class TZePanelResult
    {
        public int Qid { get; set; }

        public int DashId { get; set; }

        public string DashName { get; set; }

        public string ColSpan { get; set; }

        public string AcKey { get; set; }

        public string PanelName { get; set; }

        public string PanelDescription { get; set; }

        public string PanelType { get; set; }

        public string PanelTypeWeb { get; set; }

        public string PanelTypeChart { get; set; }

        public string PanelAxis { get; set; }

        public string PanelTable { get; set; }

        public string PanelSql { get; set; }

        public string ColType { get; set; }

        public string ColLabel { get; set; }

        public string ColValue { get; set; }

        public string Caption { get; set; }

        public string ColorRgb { get; set; }

        public bool FilterAddSummary { get; set; }

        public string FilterColumn { get; set; }

        public string FilterSort { get; set; }

    }

    /// <summary>
    /// Dashboard item definition keyed by the string AcKey, with type, title, description, a
    /// preparation string and AcLt, AcFa and AcPa values.
    /// </summary>
    public class TZeSetDash
    {
        public int AnQid { get; set; }

        public string AcKey { get; set; }

        public string AcType { get; set; }

        public string AcTitle { get; set; }

        public string AcItemDesc { get; set; }

        public string AcPrepare { get; set; }

        public string AcLt { get; set; }

        public string AcFa { get; set; }

        public string AcPa { get; set; }

        public DateTime? AdDateIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdDateChg { get; set; }

        public int? AnUserChg { get; set; }
    }

    /// <summary>
    /// Per-language title and description for an AcKey, together with AnQid and AcLangId.
    /// </summary>
    public class TZeSetDashLocal
    {
        public int AnQid { get; set; }

        public string AcKey { get; set; }

        public string AcLangId { get; set; }

        public string AcTitle { get; set; }

        public string AcItemDesc { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }
    }

    /// <summary>
    /// Column parameters for each AcKey and AnNo: column type, label and value with their titles,
    /// colour as both RGB and hex strings, and an integer AnElemDefs.
    /// </summary>
    public class TZeSetDashWebParams
    {
        public int AnQid { get; set; }

        public string AcKey { get; set; }

        public int AnNo { get; set; }

        public string AcColType { get; set; }

        public string AcLabel { get; set; }

        public string AcLabelTitle { get; set; }

        public string AcValue { get; set; }

        public string AcValueTitle { get; set; }

        public string AcColorRgb { get; set; }

        public string AcColorHex { get; set; }

        public int AnElemDefs { get; set; }

        public DateTime? AdTimeIns { get; set; }

        public int? AnUserIns { get; set; }

        public DateTime? AdTimeChg { get; set; }

        public int? AnUserChg { get; set; }
    }

}
