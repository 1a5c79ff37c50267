/*
 * Holds a single record as a flat set of public get/set properties, with no methods, constructor
 * or attributes, so it only carries values. Blank lines split the properties into groups: the
 * An/Ac/Ad block first, then blocks whose names start with D, M, C and T, then more An/Ac fields.
 * Numeric fields mix decimal and double, and only some of them are nullable, so code that fills or
 * reads the object must convert and null-check field by field. There is no shared state and no
 * call order; each property is set and read on its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LanreVex.WebApiDomain.Models
{
    /// <summary>
    /// Every instance starts with value-type properties at zero and with strings, nullable fields
    /// and the byte array at null, because nothing is initialized. A caller that reads a string
    /// field without setting it gets null, not an empty string.
    /// </summary>
    public class VHeMovePrnItem
    {
        public string AcKey { get; set; }
        public int AnNo { get; set; }
        public string AcIdent { get; set; }
        public string AcName { get; set; }
        /// <summary>
        /// AnQty, AnQtyConverted, AnQtyTemp and AnPackQty are decimal, while AnPrice and the
        /// rebates below are double. C# has no implicit conversion between the two, so a product
        /// such as AnQty * AnPrice only compiles with a cast, for example (double)AnQty * AnPrice.
        /// That cast can drop decimal digits.
        /// </summary>
        public decimal AnQty { get; set; }
        public decimal AnQtyConverted { get; set; }
        public decimal AnQtyTemp { get; set; }
        public string AcUm { get; set; }
        public string AcUmconverted { get; set; }
        /// <summary>
        /// AnPrice and the double fields after it are binary floating point, so a value like 0.1 is
        /// stored only approximately. Two prices computed along different paths may then differ in
        /// the last bits, and an == comparison can fail where decimal values would match.
        /// </summary>
        public double AnPrice { get; set; }
        public double AnRebate { get; set; }
        public double AnRebate1 { get; set; }
        public double AnRebate2 { get; set; }
        public double AnRebate3 { get; set; }
        public string AcVatcode { get; set; }
        public double AnVat { get; set; }
        public double AnStockPrice { get; set; }
        public double AnPriceCurrency { get; set; }
        public string AcLnkKey { get; set; }
        public int AnLnkNo { get; set; }
        public double AnTransport { get; set; }
        public double AnNewWsprice2 { get; set; }
        public double AnDuty { get; set; }
        public double AnDirectCost { get; set; }
        public double AnIncTax { get; set; }
        public double AnOldWsprice2 { get; set; }
        public double AnRtpriceP { get; set; }
        public double AnNewSalePrice { get; set; }
        public double AnRtprice { get; set; }
        public double AnNewRtprice { get; set; }
        public double AnSalePrice { get; set; }
        public double AnOldSalePrice { get; set; }
        public double AnWspriceP { get; set; }
        public double AnOldWsprice { get; set; }
        public double AnWsprice { get; set; }
        public double AnOldRtprice { get; set; }
        public double AnWsprice2P { get; set; }
        public double AnNewWsprice { get; set; }
        public double AnWsprice2 { get; set; }
        public decimal AnPackQty { get; set; }
        public string AcPackNum { get; set; }
        public int AnWarrenty { get; set; }
        public string AcFieldL { get; set; }
        public string AcAcctCr { get; set; }
        public string AcNote { get; set; }
        public string AcContractNo { get; set; }
        public string AcNoteHead { get; set; }
        public string AcOrigin { get; set; }
        public string AcDeclarForOriginType { get; set; }
        public double AnExcise { get; set; }
        public double AnExciseP { get; set; }
        public string AcDept { get; set; }
        public string AcVatcodeTr { get; set; }
        public double AnVatin { get; set; }
        /// <summary>
        /// AdDate, AdTimeIns and AdTimeChg are nullable, so null stands apart from any real date.
        /// Reading .Value without checking HasValue throws InvalidOperationException when the field
        /// is null.
        /// </summary>
        public DateTime? AdDate { get; set; }
        public double AnFixPriceDiff { get; set; }
        public string AcCostDrv { get; set; }
        public double AnInWsprice2P { get; set; }
        public double AnInWsprice2 { get; set; }
        public double AnInWspriceP { get; set; }
        public double AnInWsprice { get; set; }
        public double AnInRtpriceP { get; set; }
        public double AnInRtprice { get; set; }
        public double AnInSalePrice { get; set; }
        /// <summary>
        /// The AnPv… and AnPvoc… fields here are non-nullable decimal, but the same names on
        /// VHeOrderItem are decimal?. Copying from an item therefore needs a default, such as
        /// item.AnPvvalue ?? 0m, or the assignment will not compile. Any null becomes 0 in the
        /// copy.
        /// </summary>
        public decimal AnPvvalue { get; set; }
        public decimal AnPvdiscount { get; set; }
        public decimal AnPvexcise { get; set; }
        public decimal AnPvvatbase { get; set; }
        public decimal AnPvvat { get; set; }
        public decimal AnPvforPay { get; set; }
        public decimal AnPvocvalue { get; set; }
        public decimal AnPvocdiscount { get; set; }
        public decimal AnPvocexcise { get; set; }
        public decimal AnPvocvatbase { get; set; }
        public decimal AnPvocvat { get; set; }
        public decimal AnPvocforPay { get; set; }
        public decimal AnPvoctransport { get; set; }
        public decimal AnPvocduty { get; set; }
        public decimal AnPvocincVat { get; set; }
        public decimal AnPvocdirectCost { get; set; }
        public decimal AnPvocbeatShare { get; set; }
        public decimal AnPvocnonBeatShare { get; set; }
        public decimal AnPvocfixPriceDiff { get; set; }
        public decimal AnPvocstockValue { get; set; }
        public decimal AnPvocsuppExcise { get; set; }
        public decimal AnPvocsuppExciseIncSv { get; set; }
        public decimal AnPvocsuppExciseIncVb { get; set; }
        public decimal AnPvocsuppExciseNonIncVb { get; set; }
        public decimal AnPvocincVatwoExc { get; set; }
        public decimal AnPvocvatbaseWoExc { get; set; }
        public decimal AnPvocforPayWoExc { get; set; }
        public decimal AnPvocbeatShareWoExc { get; set; }
        public decimal AnPvocnonBeatShareWoExc { get; set; }
        public double AnDimVolume { get; set; }
        public double AnDimWeight { get; set; }
        public double AnDimWeightBrutto { get; set; }
        public DateTime? AdTimeIns { get; set; }
        public DateTime? AdTimeChg { get; set; }
        public int? AnUserIns { get; set; }
        public int? AnUserChg { get; set; }
        public double AnBeatShare { get; set; }
        public double AnFxrate { get; set; }
    
        /// <summary>
        /// Dcena is the only nullable member of this D group; Dmpcena, DprodCena, Dvpcena and
        /// Dvpcena2 are plain double and read 0 when unset. Code summing the group must handle
        /// Dcena being null, for example Dcena ?? 0.
        /// </summary>
        public double? Dcena { get; set; }
        public double Dmpcena { get; set; }
        public double DprodCena { get; set; }
        public double Dvpcena { get; set; }
        public double Dvpcena2 { get; set; }

        /// <summary>
        /// The M group mixes types: MprodCena, Mdavek and the MfieldN… fields are decimal, while
        /// Mmpcena, Mvpcena, Mcena and most other prices are double. Any arithmetic that combines
        /// members of the group needs explicit casts.
        /// </summary>
        public string Mnaziv { get; set; }
        public string Mklasif { get; set; }
        public double MklasifPod { get; set; }
        public string Mklasif2 { get; set; }
        public string Mkoda { get; set; }
        public string MvrstaMs { get; set; }
        public string Mdobavitelj { get; set; }
        public string Mformula { get; set; }
        public decimal Mdavek { get; set; }
        public string Mvaluta { get; set; }
        public decimal MprodCena { get; set; }
        public double Mmpcena { get; set; }
        public double Mvpcena { get; set; }
        public double Mvpcena2 { get; set; }
        public double Msestavnica { get; set; }
        public double MnabaCena { get; set; }
   
        public string Mem { get; set; }
        public decimal MemtoEm2 { get; set; }
        public string Mem2 { get; set; }

        public string Mts { get; set; }

        public decimal Mpopust { get; set; }

        public int Mgarancija { get; set; }

        public string MserialNo { get; set; }

        public string Maktivno { get; set; }
        public string Mhttppath { get; set; }
        public string MizracunKalk { get; set; }
        public double Mcena { get; set; }
        public double Mrabat { get; set; }
        public double Mtransport { get; set; }
        public double Mdajatve { get; set; }
        public double MnepStr { get; set; }
        
        public double MvrDavek { get; set; }
        public double Mvpcena2P { get; set; }
        public double MvpcenaP { get; set; }
        public double MmpcenaP { get; set; }

        /// <summary>
        /// MminZaloga, MmaxZaloga, MoptZaloga and the Mdim… measures are decimal, while the AnDim…
        /// fields above are double. Comparing an AnDimWeight with MdimTeza therefore needs a cast
        /// on one side.
        /// </summary>
        public decimal MminZaloga { get; set; }
        public string Mnormirano { get; set; }
        public string MposlDogProiz { get; set; }
        public decimal MdimVisina { get; set; }
        public decimal MdimSirina { get; set; }
        public decimal MdimGlobina { get; set; }
        public decimal MdimTeza { get; set; }
        public decimal MdimTezaBruto { get; set; }
        public string McarTarifa { get; set; }
        public double McenaDob { get; set; }
        public double MsestavnicaP { get; set; }
        public string MvalutaDob { get; set; }
        public string MnarocPreVproiz { get; set; }
        public string Mporeklo { get; set; }
        public string MtipIzjavePoreklo { get; set; }
        public string Mkonto { get; set; }
        public string MfieldSa { get; set; }
        public string MfieldSb { get; set; }
        public string MfieldSc { get; set; }
        public decimal MfieldNa { get; set; }
        public decimal MfieldNb { get; set; }
        public string Mevidencno { get; set; }
        public double Mtrosarina { get; set; }
        public double MtrosarinaP { get; set; }
        public decimal MmaxZaloga { get; set; }
        public decimal MoptZaloga { get; set; }
        public string MporekloTipIzjava { get; set; }
        public string Moddelek { get; set; }
        public string MkolicVkodi { get; set; }
        public string Memdim1 { get; set; }
        public string Memdim2 { get; set; }
        public decimal Mkalo { get; set; }
        public string Memsarza { get; set; }
        public decimal MkolicSarza { get; set; }
        public string Mstolpec { get; set; }
        public decimal MemtoEm3 { get; set; }
        public string Mem3 { get; set; }
        public decimal MemtoDeklaracija { get; set; }
        public string MizpisDeklaracija { get; set; }
        public decimal MfieldNc { get; set; }
        public decimal MfieldNd { get; set; }
        public decimal MfieldNe { get; set; }
        public decimal MfieldNf { get; set; }
        public decimal MfieldNg { get; set; }
        public string MfieldSd { get; set; }
        public double ModmikPc { get; set; }
        public string MfieldSe { get; set; }
        public string MfieldSf { get; set; }
        public string MfieldSg { get; set; }
        public string MfieldSh { get; set; }
        public string MfieldSi { get; set; }
        public string MfieldSj { get; set; }
        public decimal MfieldNh { get; set; }
        public decimal MfieldNi { get; set; }
        public decimal MfieldNj { get; set; }
        public string MshowAtena { get; set; }
        public string MtehPostopek { get; set; }
        /// <summary>
        /// Mslika is a byte array, a reference type. Assigning it from another object shares the
        /// same array rather than copying its bytes, so changing the contents through one object is
        /// visible through the other.
        /// </summary>
        public byte[] Mslika { get; set; }
        public string Mopis { get; set; }
        public string Mtsznizana { get; set; }
        
        public string Cnaziv { get; set; }
        public string TtarifStev { get; set; }
        /// <summary>
        /// Tdavek, AnVatpdv and AnVatinTr are decimal?, while AnVat and AnVatin are double. Moving
        /// a value between these fields needs both a cast and a null check, for example
        /// (double)(Tdavek ?? 0m).
        /// </summary>
        public decimal? Tdavek { get; set; }
        
        public decimal? AnVatpdv { get; set; }
       
        public decimal? AnVatinTr { get; set; }
        /// <summary>
        /// AnVtype is a string despite the An prefix that marks numbers elsewhere in this class, so
        /// numeric use needs parsing first.
        /// </summary>
        public string AnVtype { get; set; }
        public string Ddrzava { get; set; }

        public string MacIsReturnPack { get; set; }

        /// <summary>
        /// CenaInEmbal is double?, so null is kept apart from a zero value.
        /// </summary>
        public double? CenaInEmbal { get; set; }

        public decimal AnRoundItem { get; set; }
        public decimal AnRoundValue { get; set; }

        public decimal? AnPrsn3Price { get; set; }
        public string AcStatement { get; set; }

        public string AcIncBase { get; set; }

        /// <summary>
        /// AnRetailPrice is decimal, while AnRtprice, AnNewRtprice and AnOldRtprice are double.
        /// Comparing them needs an explicit conversion.
        /// </summary>
        public decimal AnRetailPrice { get; set; }

        public int? AnSeqWhNoIn { get; set; }
        public int? AnSeqWhNoOut { get; set; }

        public DateTime? AdDateTimePrint { get; set; }

        public string AcFiscalCode { get; set; }

        /// <summary>
        /// AnPvexciseDiff, AnExciseDiff and AnPvexciseCalc are double?, but AnPvvatdiffCalc and
        /// AnVatdiffCalc below are plain double. For the last two, an unset value and a real 0 look
        /// the same, while the first three can be null.
        /// </summary>
        public double? AnPvexciseDiff { get; set; }

        public double? AnExciseDiff { get; set; }

        public double? AnPvexciseCalc { get; set; }

        public double AnPvvatdiffCalc { get; set; }

        public double AnVatdiffCalc { get; set; }

        /// <summary>
        /// AnRtpriceConverted is a plain double and reads 0 until set.
        /// </summary>
        public double AnRtpriceConverted { get; set; }

    }
}
